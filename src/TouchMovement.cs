using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Tracks one finger: a touch on a Player collider, or any touch in touchZone when touchPad is set.
/// </summary>
public class TouchMovement : MonoBehaviour {


	public Vector2 deadZone = Vector2.zero;
	public Vector2 position = Vector2.zero;
	
	public Transform cam;
	Vector3 screenPoint;
	Vector3 offset;
	Vector3 curPos;
	
	RaycastHit hit;
	int curFinger;
	
	public bool touchPad;
	public Rect touchZone;
	public int tapCount = 0;
	
	float tapTimeWindow ;
	static float tapTimeDelta = 0.2f;
	
	int PedalFingerId;
	
	float x ;
	float y ;

	void Awake()
	{
		cam = Camera.main.transform;
	}
	void Start () {
		//initial rotation of the gameobject
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;

		if(GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;	
		}
	}
	
	void Disable()
	{
		// gameObject.active is the old API; it switches the object off like SetActive(false).
		gameObject.active = false;
	}
	
	int lastFingerId = -1;
	
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;

	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;

	public float xMinLimit = -20f;
	public float xMaxLimit = 80f;
	public bool checkTap ;

	void ResetJoystick()
	{
		lastFingerId = -1;
		position = Vector2.zero;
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
	
	// Update is called once per frame
	void Update () {
		HandleTouchEvent();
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
				if( touchZone.Contains( curTouch.position ) )
					validTouch = true;
			}

			else
			{
				// A ray that hits nothing leaves validTouch false, just like a hit on a non-Player
				// collider.
				if(Physics.Raycast( ray, out hit))
				{
					if(hit.collider.tag == "Player")
					{
						validTouch = true;
						curFinger = curTouch.fingerId;
					}
					else
					{
						validTouch = false;
					}
				}
			}
			
			if (validTouch)
			{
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
					
					// A tap is Began then Ended with no Moved or Stationary frame between, which
					// would clear checkTap.
					if( curTouch.tapCount <= 1 && checkTap  )
					{
						
						StartCoroutine(CheckForSingleTap(0.5f));
						
					}
					else if( curTouch.tapCount <= 2 && checkTap  )
					{
						
						StartCoroutine(CheckForDoubleTap(0.2f));
						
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
		checkTap =true;
	}

	public void OnTouchStationary()
	{
		checkTap =false;
	}
	
	public void OnTouchMoved( float deltaX , float deltaY)
	{
		checkTap =false;
	}
	
	public void OnTouchReleased()
	{
		ResetJoystick();
		
	}
	
	public void SimgleTap()
	{
		
		
	}
	
	public void DoubleTap()
	{
		
	}
	
	//..............TAP
	IEnumerator CheckForSingleTap (float sec)
	{
		yield return new WaitForSeconds (sec);
		
		SimgleTap();
		
	}
	
	IEnumerator CheckForDoubleTap (float sec)
	{
		yield return new WaitForSeconds (sec);
		DoubleTap();
		// Stops every coroutine on this component, including waiting single-tap checks.
		StopAllCoroutines();

	}
	
	public float ClampAngle(float angle , float min , float max) 
	{
		if (angle < -360)
			angle = angle + 360;
		if (angle > 360)
			angle = angle - 360;
		
		return Mathf.Clamp(angle, min, max);
	}
}
