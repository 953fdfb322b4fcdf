/*
 * Lets the player drag a marker across the ground plane with a finger or the mouse, and keeps the
 * marker inside set bounds. HandleTouchEvent checks each touch against either touchZone or a
 * raycast that hits a collider tagged "Player". The last valid finger becomes the latched one in
 * lastFingerId, and only that finger's phases reach the OnTouch methods. OnTouchBegan stores the
 * marker's screen depth and its offset from the touch, and OnTouchMoved needs both, so a Began
 * must come before the Moves. The mouse handlers reuse the same methods, but only while
 * InGamecontroller reports bowling in the SET_BALL_CURSOR state.
 */
using UnityEngine;
using System.Collections;
using System;

public class BallCursor : MonoBehaviour
{
	static float tapTimeDelta = 0.2f;
	public Transform cam;
	Vector3 screenPoint;
	Vector3 offset;
	private Vector3 curPos;
	RaycastHit hit;
	int curFinger;
	public bool touchPad;
	public Rect touchZone;
	public int tapCount;
	private float tapTimeWindow;
	
	//Instance
	private static BallCursor _instance;
	
	/// <summary>
	/// Looks up the first BallCursor in the scene on first use and caches it. If none exists it
	/// returns null and searches again on the next call.
	/// </summary>
	public static BallCursor SharedInstance
	{
		get
		{
			if(_instance==null)
			{
				_instance = FindObjectOfType(typeof(BallCursor)) as BallCursor;
			}
			return _instance;
		}
	}

	//public vars
	public Vector2 position = Vector2.zero;
	public Vector2 deadZone = Vector2.zero;
	//private variables
	private int lastFingerId = -1;//finger currently dragging the joystick.
	int PedalFingerId;
	public bool checkTap;
	Vector3 markerStartPosition;
	
	void Awake()
	{
		cam = Camera.main.transform;
	}

	// Use this for initialization
	void Start ()
	{
		if(gameObject.GetComponent<Rigidbody>())
		{
			gameObject.GetComponent<Rigidbody>().freezeRotation=true;
		}
	}
	
	void Disable(){
		gameObject.active = false;
	}
	
	/// <summary>
	/// A value of -1 means no finger is latched, which is what IsFingerDown tests and what lets the
	/// next valid touch take over.
	/// </summary>
	void ResetJoystick(){
		lastFingerId = -1;//also used to reset the finger.
		position = Vector2.zero;
	}
	
	bool IsFingerDown(){
		return (lastFingerId != -1);
	}
	
	/// <summary>
	/// Clears the latch only for the finger that holds it, so any other id is ignored.
	/// </summary>
	public void LatchedFinger( int fingerId ){
		if( lastFingerId == fingerId )
			ResetJoystick();
	}
	
	private float yLimitReduction;
	
	public float xLimit;
	public float yLimit;
	
	/// <summary>
	/// Skips input when there is no enabled main camera, because every touch method calls
	/// Camera.main directly.
	/// </summary>
	public  void BallCursorUpdate()
	{
		if(Camera.main != null && Camera.main.enabled ==true)
		{
			HandleTouchEvent();
		}
	}
	
	//**---------------For touch Screens ---------------**//
	
	public  void HandleTouchEvent()
	{
		// Use touch input
		int touchCount = Input.touchCount;
		if(touchCount <= 0)
		{
			ResetJoystick();
			return;
		}
		else{
		for (var i = 0; i < touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);
			bool validTouch = false;
			if (touchPad)
			{
				if(touchZone.Contains(touch.position))
				{
					validTouch =  true;
				}
			}
			else 
			{
				if (Physics.Raycast (ray, out hit))
				{
					if (hit.collider.tag == "Player")
					{
						validTouch = true;
						curFinger = touch.fingerId;
					} 
					else
					{
						validTouch = false;
					}
				}
			}
			
			if (validTouch)
			{
				// A valid touch replaces whatever finger held the latch, so when several valid
				// touches arrive in one frame, the highest index wins.
				if (lastFingerId == -1 || lastFingerId != touch.fingerId)
				{
						if (touchPad)
						{
							lastFingerId = touch.fingerId;
						}

						lastFingerId = touch.fingerId;
				}
			}
			
			if (lastFingerId == touch.fingerId)
			{
				switch (touch.phase)
				{
					case TouchPhase.Began:
						OnTouchBegan (Input.GetTouch(i).position.x, Input.GetTouch(i).position.y);
						break;

					case TouchPhase.Moved:
						OnTouchMoved (Input.GetTouch(i).position.x, Input.GetTouch(i).position.y);
						break;
					
					case TouchPhase.Stationary:
						OnTouchStationary ();
						break;
					case TouchPhase.Ended:

						// checkTap survives only if no Moved or Stationary phase came between
						// Began and Ended. With that, tapCount 1 goes to SigleTap and tapCount 2
						// goes to DoubleTap.
						if (touch.tapCount <= 1 && checkTap)
						{
							SigleTap ();
						} 
						else if (touch.tapCount <= 2 && checkTap)
						{
							DoubleTap ();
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
	}

	/// <summary>
	/// Keeping screenPoint.z maps later touches back at the marker's depth. The offset stops the
	/// marker jumping under the finger: a marker at (0,0,10) with the touch mapping to (0.5,0,10)
	/// gives an offset of (-0.5,0,0).
	/// </summary>
	public void OnTouchBegan(float screenX, float screenY)
	{

		yLimitReduction = UnityEngine.Random.Range (0, 8);
		checkTap = true;
		markerStartPosition = gameObject.transform.position;
		screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(screenX, screenY, screenPoint.z));
	}

	public void OnTouchStationary()
	{
		checkTap = false;
	}
	
	public void OnTouchMoved(float screenX, float screenY)
	{
		checkTap = false;
		Vector3 curPosition = new Vector3(screenX, screenY, screenPoint.z);
		Vector3 curPos = Camera.main.ScreenToWorldPoint(curPosition) + offset;
		if (InGamecontroller.SharedInstance.isPlayerBatting)
		{
			// The screen-derived world y is added to the start z, so vertical drags move the
			// marker along z while y stays at 0. With start z 10 and curPos.y 4, z becomes 14,
			// clamped to the range 3 to yLimit.
			transform.position = new Vector3 (Mathf.Clamp (curPos.x, -xLimit, xLimit), 0, Mathf.Clamp (markerStartPosition.z + curPos.y, 3f, yLimit));

		} else
		{
			// When not batting the far limit shrinks by yLimitReduction, an integer 0..7 drawn on
			// each touch start, so with yLimit 20 the cap falls between 13 and 20.
			transform.position = new Vector3 (Mathf.Clamp (curPos.x, -xLimit, xLimit), 0, Mathf.Clamp (markerStartPosition.z + curPos.y, 3f, yLimit - yLimitReduction));
		}
    }

	public void OnTouchReleased()
	{
	    ResetJoystick();
	}

	public void SigleTap()
	{
	}

	public void DoubleTap()
	{
	}
	
	
	IEnumerator CheckForSingleTap(float sec)
	{
		yield return new WaitForSeconds(sec);
		SigleTap();
	}
	/// <summary>
	/// StopAllCoroutines after DoubleTap also cancels any CheckForSingleTap still waiting on this
	/// behaviour.
	/// </summary>
	IEnumerator CheckForDoubleTap(float sec)
	{
		yield return new WaitForSeconds(sec);
		DoubleTap();
		StopAllCoroutines();
	}
	/// <summary>
	/// Wraps once by 360 only when the angle lies beyond ±360, then clamps. 370 becomes 10 and -400
	/// becomes -40 before clamping to min and max.
	/// </summary>
	public float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		
		return Mathf.Clamp(angle, min, max);
	}
	//***-------------------For PC editor mode....PC button mode-------------***///
	
	void OnMouseDown()
	{
		// Unity calls the OnMouse handlers only for clicks on this object's collider.
		if(InGamecontroller.SharedInstance.isPlayerBatting==false 
		   && InGamecontroller.SharedInstance.currentState ==INGAME_STATES.SET_BALL_CURSOR)

		   {
				OnTouchBegan(Input.mousePosition.x,Input.mousePosition.y) ;
				Cursor.visible = true;
		}
	}
	
	
	void OnMouseDrag()
	{
		if(InGamecontroller.SharedInstance.isPlayerBatting==false 
		   && InGamecontroller.SharedInstance.currentState ==INGAME_STATES.SET_BALL_CURSOR)

		   {		  
				// Because the drag goes through OnTouchMoved, the mouse gets the same clamping as
				// touch.
				OnTouchMoved(Input.mousePosition.x,Input.mousePosition.y) ;
		}
	}
	
	void OnMouseUp()
	{
		if(InGamecontroller.SharedInstance.isPlayerBatting==false
			&& InGamecontroller.SharedInstance.currentState ==INGAME_STATES.SET_BALL_CURSOR)
			   
		   {
			   OnTouchReleased();
				Cursor.visible = true;
		}
	}
}
