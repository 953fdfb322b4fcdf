using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Confirms bowling ball placement: a single quick tap on the Ground or Ball_Cursor collider moves
/// the game to SET_BOWLING_SPEED.
/// </summary>
public class TapControl : MonoBehaviour {

	public Transform cam;
	
	RaycastHit hit;
	int curFinger;
	
	public bool touchPad;
	public Rect touchZone;
	public int tapCount = 0;
	
	static float tapTimeDelta = 0.2f;
	
	private static TapControl _instance = null;
	int PedalFingerId;
	private Rect rect = new Rect(16.35608f, 9.909038f, 11.85751f, 5.259853f);
	private Rect rectOne = new Rect(-18.06813f, 17.96484f,7.417442f, 5.259853f);
	public static TapControl SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(TapControl)) as TapControl;
			}
			
			return _instance;
		}
	}

	void Awake()
	{
		cam = Camera.main.transform;
		touchZone = new Rect(0f, 0f, Screen.width, Screen.height);
	}

	void Start ()
	{
	}

	
	int lastFingerId = -1;
	public bool checkTap ;
	
	void ResetJoystick()
	{
		lastFingerId = -1;
	}
	
	// If the finger is on the joystick.
	bool IsFingerDown()
	{
		return (lastFingerId != -1);
	}
	
	public void LatchedFinger( int fingerId )
	{
		// If another joystick has latched this finger, then we must release it.
		if( lastFingerId == fingerId )
		{
			ResetJoystick ();
		}
	}
	
	public void UpdateTap () {
		if (Camera.main != null && Camera.main.enabled)
		{
			// Taps count only while placing the ball cursor, with the game unpaused and moveOut at
			// -1.
			if( InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR && GameStates.currentState != GAME_STATE.PAUSE_MENU && GameManager.SharedInstance.moveOut == -1) {
				HandleTouchEvent();
			}
		}

	}
	
	public void HandleTouchEvent()
	{
		int touchCount = Input.touchCount;
		if (touchCount == 0)
		{
			ResetJoystick();

			return;
		}
		
		for (int i = 0; i < touchCount; i++)
		{
			Touch curTouch = Input.GetTouch(i);
			
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
			
			bool validTouch = false;
			
			if( touchPad )
			{
				// With touchPad set, any touch in touchZone is valid even if the ray hits nothing;
				// touchZone covers the full screen from Awake.
				if( touchZone.Contains( curTouch.position ) )
					validTouch = true;
				
				if(Physics.Raycast( ray, out hit))
				{
					if(hit.collider.tag  == "Ground" || hit.collider.tag  == "Ball_Cursor")
					{
						validTouch = true;
						curFinger = curTouch.fingerId;
					}
				}
			}
			else
			{
				if(Physics.Raycast( ray, out hit))
				{
				
					if(( hit.collider.tag  == "Ground" || hit.collider.tag  == "Ball_Cursor" ))
					{
						validTouch = true;
						curFinger = curTouch.fingerId;
					}


				}
			}
			
			if (validTouch)
			{
				// The newest valid finger takes over, so only that finger's phases reach the
				// switch below.
				if ((lastFingerId == -1) || (lastFingerId != curTouch.fingerId) )
				{
					if( touchPad )
					{
						
						lastFingerId = curTouch.fingerId;
					}
					
					lastFingerId = curTouch.fingerId;
				}
			}
			
			if (lastFingerId == curTouch.fingerId)
			{
				switch (curTouch.phase)
				{
				case TouchPhase.Began:
					
					OnTouchBegan();

					break;
				case TouchPhase.Moved:
					OnTouchMoved(Input.GetTouch(i).deltaPosition.x , Input.GetTouch(i).deltaPosition.y);
					
					break;
				case TouchPhase.Stationary:
					
					OnTouchStationary();
					
					break;
				case TouchPhase.Ended:
					
					// checkTap is true only in the 0.3 s after Began, so slower presses are not
					// taps; clearing it stops a second Ended from firing again.
					if( curTouch.tapCount == 1 && checkTap )
					{
						checkTap = false;
						SigleTap();
					}
					else if( curTouch.tapCount >= 2 && checkTap )
					{
						
						DoubleTap();
						
					}
					OnTouchReleased();

					break;
				case TouchPhase.Canceled:
					
					OnTouchReleased();

					break;
				}
			}
		}
	}

	public void OnTouchBegan()
	{
		// Each Began starts its own timer; an older timer can clear checkTap early for a later
		// touch.
		StartCoroutine(CheckForSingleTap(0.3f));
	}

	public void OnTouchStationary()
	{
	}
	
	public void OnTouchMoved( float deltaX , float deltaY)
	{
		
	}
	
	public void OnTouchReleased()
	{
		ResetJoystick();
		
	}
	

	
	//..............TAP
	IEnumerator CheckForSingleTap (float sec)
	{
		checkTap =true;
		yield return new WaitForSeconds (sec);
		checkTap = false;
	
	}


	public void SigleTap()
	{
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR) {				
			BallIndicatorScript.SharedInstance.ballLenghtType = BallIndicatorScript.SharedInstance.GetBallLengthType ();
			InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SET_BOWLING_SPEED);
		}
	}

	public void DoubleTap()
	{
		
	}
	
	/// <summary>
	/// Only one wrap is applied; anything beyond that is cut by Mathf.Clamp.
	/// </summary>
	public float ClampAngle(float angle , float min , float max) 
	{
		if (angle < -360)
			angle = angle + 360;
		if (angle > 360)
			angle = angle - 360;
		
		return Mathf.Clamp(angle, min, max);
	}
}
