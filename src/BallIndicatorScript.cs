/*
 * Runs the bowling setup in steps, moving InGamecontroller through SET_BOWLING_SPEED, SET_SPIN_DIR
 * and START_BOWLING. When the player bowls, setBallCursor lets BallCursor place the marker; when
 * the player bats, the length is chosen from a delivery counter and the marker is placed near that
 * length's reference point. setBowlingSpeed moves indicatorCurrentValue up to a random target, and
 * GetBowlingspeed and isNoBall are read from that value. SetSpinDirection picks a value from -2 to
 * 2. DisplayIndicator draws both values as the gauge fill and as one of five arrows.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BallIndicatorScript : MonoBehaviour
{
	//Instance
	private static BallIndicatorScript _instance=null;
	
	/// <summary>
	/// Finds the instance lazily and caches it, the same way as BallCursor.
	/// </summary>
	public static BallIndicatorScript SharedInstance
	{
		get
		{
			if(_instance==null)
			{
				_instance = FindObjectOfType(typeof(BallIndicatorScript)) as BallIndicatorScript;
			}
			return _instance;
		}
	}

	//Indicator Values
	public float indicatorCurrentValue;
	public int bowlingMaxSpeed;
	public int bowlingMinSpeed;
	/// <summary>
	/// Set in Start from the public limits; for example, max 140 and min 100 give 40.
	/// </summary>
	private int bowlingSpeedRange;

	//Bowling Direction
	private int ballSpinDirection;

	//Ball Length
	public Transform[] BallLengthTypes;
	public Transform BallCursorTrans;
	public BALL_LENGTH_TYPES ballLenghtType;
	/// <summary>
	/// The fill is 1 minus the value, so an empty value shows a full gauge (0.3 gives 0.7).
	/// ballDirectionarrows needs at least five children: all are hidden, then at most one is shown.
	/// </summary>
	public void DisplayIndicator()
	{
		//Set Fill Amount
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH)
			indicatorCurrentValue = 0;
		// Resetting the value to 0 during SHOW_PITCH is what makes setBowlingSpeed draw a new
		// target next time.
		ballindicatorObject.fillAmount = 1 - indicatorCurrentValue;
		
		if(InGamecontroller.SharedInstance.isPlayerBatting)
		{
			ballDirectionarrows.transform.GetChild(0).gameObject.SetActive(false);
			ballDirectionarrows.transform.GetChild(1).gameObject.SetActive(false);
			ballDirectionarrows.transform.GetChild(2).gameObject.SetActive(false);
			ballDirectionarrows.transform.GetChild(3).gameObject.SetActive(false);
			ballDirectionarrows.transform.GetChild(4).gameObject.SetActive(false);
			if(ballSpinDirection == -2)
				ballDirectionarrows.transform.GetChild(0).gameObject.SetActive(true);
			if(ballSpinDirection == -1)
				ballDirectionarrows.transform.GetChild(1).gameObject.SetActive(true);
			if(ballSpinDirection == 0)
				ballDirectionarrows.transform.GetChild(2).gameObject.SetActive(true);
			if(ballSpinDirection == 1)
				ballDirectionarrows.transform.GetChild(3).gameObject.SetActive(true);
			if(ballSpinDirection ==2)
				ballDirectionarrows.transform.GetChild(4).gameObject.SetActive(true);

		}
		else
		{
			ballDirectionarrows.transform.GetChild(0).gameObject.SetActive(false);
			ballDirectionarrows.transform.GetChild(1).gameObject.SetActive(false);
			ballDirectionarrows.transform.GetChild(2).gameObject.SetActive(false);
			ballDirectionarrows.transform.GetChild(3).gameObject.SetActive(false);
			ballDirectionarrows.transform.GetChild(4).gameObject.SetActive(false);
			if(ballSpinDirection == -2)
				ballDirectionarrows.transform.GetChild(0).gameObject.SetActive(true);
			if(ballSpinDirection == -1)
				ballDirectionarrows.transform.GetChild(1).gameObject.SetActive(true);
			if(ballSpinDirection == 0)
				ballDirectionarrows.transform.GetChild(2).gameObject.SetActive(true);
			if(ballSpinDirection == 1)
				ballDirectionarrows.transform.GetChild(3).gameObject.SetActive(true);
			if(ballSpinDirection ==2)
				ballDirectionarrows.transform.GetChild(4).gameObject.SetActive(true);
		}
	}

	void Start()
	{
		size = new Vector2(29f, indicatorLength);
		bowlingSpeedRange = bowlingMaxSpeed - bowlingMinSpeed;
		// Needs an object tagged Ball_Cursor in the scene; GetBallLengthType reads it and the
		// batting branch of setBallCursor moves it.
		BallCursorTrans = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
	}
	
	public float indicatorSpeed=0.5f;
	public Vector2 size;
	public int indicatorLength=1;
	public Transform swipeIndicator;
	public bool isNoBall = false;
	public GameObject ballDirectionarrows;
	public Image ballindicatorObject;
	public int Xpos;
	public int Ypos;
	public int WD;
	public int HT;
	public Vector2 pos = new Vector2(0, 159);
	
	public float maxValue;
	/// <summary>
	/// Returns the nearest non-null length marker, cast by its index, so BallLengthTypes must
	/// follow the BALL_LENGTH_TYPES order. An empty array, or one with only nulls, gives -1.
	/// </summary>
	public BALL_LENGTH_TYPES GetBallLengthType()
	{
		//get the Ball types at the end position
		float minDis = Mathf.Infinity;
		int index=-1;
		for (int i=0; i<BallLengthTypes.Length; i++)
		{
			//Calculate distance to find
			if(BallLengthTypes[i] != null)
			{
				float dist = Vector3.Distance(BallLengthTypes[i].transform.position, BallCursorTrans.position);
				if(dist < minDis)
				{
					minDis = dist;
					index=i;
				}
			}
		}
		return (BALL_LENGTH_TYPES)index;
	}
	private int count;
	/// <summary>
	/// Starts at 1 and is raised before each use, so the first batting delivery counts as 2.
	/// </summary>
	private int deliveryCount = 1;
	public void setBallCursor()
	{
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,this.transform,true,0.8f);

		ballSpinDirection = 0;
		if(InGamecontroller.SharedInstance.isPlayerBatting==false)
		{
			BallCursor.SharedInstance.BallCursorUpdate();
			// Taps inside these screen rectangles, or while the back key is pressed, are not
			// passed to TapControl.
			if (!gui.Contains(0,0,150,150)  && 
			    !gui.Contains(893,533,150,150) &&
					!gui.Contains(10,228,83,66)  && 
					!gui.Contains(496,155,317,57) &&
			    !gui.isBackKeyPressed) 
			{
				TapControl.SharedInstance.UpdateTap ();
			}
			// In the editor, a button area takes the length from the marker's current position and
			// moves on to speed selection.
			if(Application.isEditor)
			{
				if(gui.Button(0,433,153,205,"",GUIStyle.none))
				{
					ballLenghtType = GetBallLengthType();
					InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
				}
			}
		}else
		{
			// This random length is always replaced by the deliveryCount rule below.
			ballLenghtType = (BALL_LENGTH_TYPES)UnityEngine.Random.Range(GameManager.SharedInstance.isButtonMode||GameManager.SharedInstance.isFunMode?1:1, BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER ? 2 : 4);
			deliveryCount++;
			
			// Order matters: multiples of 20 count as yorkers before the mod 4 test; e.g.
			// deliveryCount 4 and 8 give good length, 5, 10, 15, 20 give yorker, the rest short
			// pitched.
			if(deliveryCount % 5 == 0)
			{
				ballLenghtType = BALL_LENGTH_TYPES.YORKER;
			}else if(deliveryCount % 4 == 0)
			{
				ballLenghtType = BALL_LENGTH_TYPES.GOOD_LENGTH;
			}else
			{
				ballLenghtType = BALL_LENGTH_TYPES.SHORT_PITCHED;
			}
			
			Vector3 cursorPosition;
			// The enum value is used as the array index. A yorker lands within ±1 on x and z of
			// its marker and other lengths within ±2, with y set to 0.
			if (ballLenghtType == BALL_LENGTH_TYPES.YORKER) 
			{
				cursorPosition = new Vector3 (BallLengthTypes [(int)ballLenghtType].position.x + UnityEngine.Random.Range (-1f, 1f), 0, BallLengthTypes [(int)ballLenghtType].position.z + UnityEngine.Random.Range (-1f, 1f));
			} else 
			{
				cursorPosition = new Vector3 (BallLengthTypes [(int)ballLenghtType].position.x + UnityEngine.Random.Range (-2f, 2f), 0, BallLengthTypes [(int)ballLenghtType].position.z + UnityEngine.Random.Range (-2f, 2f));
			}
			BallCursorTrans.position = cursorPosition;
			
				InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SET_BOWLING_SPEED);
		}
	}
	
	public void setBowlingSpeed()
	{
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,this.transform,true,0.8f);

		if(InGamecontroller.SharedInstance.isPlayerBatting)
		{
			// A new target between 0.4 and 1 is drawn only while the value is exactly 0, which
			// means on the first call after a reset.
			if(indicatorCurrentValue == 0)
			{
				maxValue = UnityEngine.Random.Range(0.4f, 1);
			}
			// The gauge rises by 2 x indicatorSpeed a second until it reaches the target.
			indicatorCurrentValue = Mathf.MoveTowards(indicatorCurrentValue,maxValue,2f*indicatorSpeed*Time.deltaTime);
			// MoveTowards stops exactly at the target, so this test passes on arrival. At speed
			// 0.5 the gauge rises by 1 a second, so a target of 0.6 takes 0.6 s.
			if(indicatorCurrentValue >=maxValue)
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_SPIN_DIR);
			}
		}else
		{
			InGamecontroller.SharedInstance.showSideSelectionBtn = false;
			
			if(indicatorCurrentValue ==0)
			{
				maxValue = UnityEngine.Random.Range(0.4f, 1);
			}
			indicatorCurrentValue = Mathf.MoveTowards(indicatorCurrentValue,maxValue,2f*indicatorSpeed*Time.deltaTime);
			if(indicatorCurrentValue >=maxValue)
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_SPIN_DIR);
			}
		}
		// The value is checked on every call as the gauge rises, so it reads true only while the
		// value is under 0.16.
		if(indicatorCurrentValue <0.16f)
		{
			isNoBall = true;
		}else
		{
			isNoBall = false;
		}
	}
	public int GetBowlingspeed()
	{
		// A value of 0 gives the maximum speed and 1 the minimum. With max 140, min 100 and a
		// value of 0.5 this gives 120, truncated to an int.
		return (int)(bowlingMaxSpeed - bowlingSpeedRange*indicatorCurrentValue);
	}
	public void SetSpinDirection ()
	{
		MySound.playSound (SOUND_CLIP.INGAME_CROWD_MUSIC,this.transform,true,0.8f);
		if (InGamecontroller.SharedInstance.isPlayerBatting) 
		{
				// A yorker always gets direction 2. Otherwise the int overload excludes 3, so the
				// pick is -2 to 2.
				if (ballLenghtType == BALL_LENGTH_TYPES.YORKER) 
				{
				ballSpinDirection = 2;				
				} else 
				{
				ballSpinDirection = UnityEngine.Random.Range (-2, 3);
				}
				InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.START_BOWLING);
		} else 
		{
			// PingPong sweeps 0 to 5 and back every 5 s. Truncating and subtracting 2 cycles the
			// arrows until the player taps the large button area.
			ballSpinDirection = (int)Mathf.PingPong ((Time.time * 2f), 5f) - 2;
			
			if(gui.Button(0,120,960,520,"",GUIStyle.none))
			{
					InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.START_BOWLING);
			}
		}
	} 
	
	public int getSpinDirection()
	{
		return ballSpinDirection;
	}
}
