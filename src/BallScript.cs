/*
 * Drives the cricket ball through one delivery and its aftermath, and turns its collisions and
 * trigger contacts into game events. The useTranslate field sets the stage: at 1 the ball is
 * steered toward its target each physics step; the first collision switches it to 0; the next
 * FixedUpdate then gives the Rigidbody a single launch impulse and parks the field at -1. Bat,
 * body, stump, keeper and boundary contacts set shared flags such as isHitToBat, ishitToStump and
 * isBallAtWicketKeeper. Later callbacks, coroutines and FixedUpdate read those flags to award
 * runs, call umpire decisions or start fielding. resetBallVariables clears the flags between
 * deliveries and puts the ball back at the bowler's release point.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BallScript : MonoBehaviour {

	/// <summary>
	/// Cached result of the lazy scene lookup done by SharedInstance.
	/// </summary>
	private static BallScript _instance = null;

	public TrailRenderer trailrender;
	public Transform BallCursor;
	public int bowlingSpeed;
	/// <summary>
	/// Delivery phase: 1 means steer toward target by Translate, 0 means apply the launch force on
	/// the next physics step, and -1 means the ball is left to physics.
	/// </summary>
	public int useTranslate;
	public Transform target;
	public bool isInAccuracyZone;
	public bool isBallGrounded;
	public Transform ballShadow;
	private Vector3 shadowPosition = Vector3.zero;
	public Transform Accuracy_Ball;
	public Transform PitchCollider;
	public bool moveAccuracyBall;
	public Transform ballPartical;
	public Transform ballPartical_object;
	public bool isWideBall;
	public Transform FireBallHitPoint;
	/// <summary>
	/// These three tables are indexed by (int)BowlerScript.SharedInstance.bowlerType, so that value
	/// must stay within 0 to 2.
	/// </summary>
	private float[] transLateSpeed = new float[] { 120f, 120f, 110f };
	private float[] BounceSpeed = new float[] { 0.7f, 0.6f, 0.5f };
	private float[] spinOffset = new float[] { 2f, 3f, 3f };

	private int layerMask = 1 << 9;

	/// <summary>
	/// Runs to award in fun mode; OnTriggerExit raises it to 2 or 3 as the ball leaves the run
	/// markers.
	/// </summary>
	public int runIndex = 1;

	public Transform[] shotAccuracyTypes;
	public SHOT_ACCURACY shotAccuracyType;
	public string shotAccuracyLabel;
	
	public float speed = 1f;
	public float trajectoryHeight = 10f;
	private Vector3 startPos = Vector3.zero;
	/// <summary>
	/// Finds the scene's BallScript on first use and caches it; if none exists it returns null and
	/// searches again on the next call.
	/// </summary>
	public static BallScript SharedInstance {
		
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(BallScript)) as BallScript;
			}
			return _instance;
		}
	}
	
	private void Start () {
		// The bowling speed is read once here, so every force formula below uses this start-up
		// value.
		bowlingSpeed = BallIndicatorScript.SharedInstance.GetBowlingspeed ();
		BallCursor = GameObject.FindGameObjectWithTag ("Ball_Cursor").transform;
		trailrender = gameObject.GetComponent<TrailRenderer> ();
		target = BallCursor;
		useTranslate = -1;
		
		// startSpeed keeps the inspector lob speed so resetBallVariables can restore it.
		startSpeed = speed;
	}
	
	private float startSpeed;
	private bool batBodyConflict;
	public float shotPowerPercent;

	public Transform WicketKeeperGlovesPosition;
	public bool isBallAtWicketKeeper;
	public bool throwBallOnStump;
	public bool ishitToStump;
	public bool isHitToBat;
	public bool isHitToBody;
	public bool isHitToBoundaryLine;

	/// <summary>
	/// Lob progress from 0 at startPos to 1 at the target, advanced by LobTrajectory.
	/// </summary>
	private float lerpPos;
	public bool isBallThrownAtWeeketKeeper;

	public Transform getBallTransform () {
		return (transform);
	}

	private void FixedUpdate () {

		if (useTranslate == 0) {
			isBallGrounded = false;
			isHitToBoundaryLine = false;

			Vector3 forceVector;
			// Two launch modes: the fire-ball power aims at a named scene object, while a normal
			// delivery builds its direction from length and spin.
			if (InGamecontroller.SharedInstance.use_Power_FireBall) {
				FireBallHitPoint = GameObject.Find ("FireBallHitPoint").transform;
				transform.LookAt (FireBallHitPoint);
				forceVector = FireBallHitPoint.position - transform.position;
				
				// The force grows with the distance to the hit point and with the step time,
				// applied as an instant velocity change.
				this.GetComponent<Rigidbody>().AddForce ((float)bowlingSpeed * forceVector * Time.deltaTime , ForceMode.VelocityChange);
			}
			else {
				transform.rotation = Quaternion.Euler (0, 0, 0);
				// The pitch angle uses integer division, so length types 0 to 4 give -3, -4, -6,
				// -9 and -18 degrees. The yaw is the spin direction times the bowler's spin
				// offset, for example 3 degrees for type 1.
				transform.rotation = Quaternion.Euler (-18 / (5 - (int)(BallIndicatorScript.SharedInstance.ballLenghtType)), BallIndicatorScript.SharedInstance.getSpinDirection () * spinOffset [(int)(BowlerScript.SharedInstance.bowlerType)], transform.rotation.eulerAngles.z);
				forceVector = transform.forward;
				
				// The speed change is bowlingSpeed times the bowler's bounce factor; with
				// bowlingSpeed 10 and type 0 the ball gains 7 units per second along its facing.
				this.GetComponent<Rigidbody>().AddForce ((float)bowlingSpeed * forceVector * BounceSpeed [(int)(BowlerScript.SharedInstance.bowlerType)], ForceMode.VelocityChange);
			}

			BatsmanScript.SharedInstance.BallTriggerEvent ();
			if (!InGamecontroller.SharedInstance.isPlayerBatting) {
				BatsmanScript.SharedInstance.OpponentHandler();
			}
			
			// The pitch collider is switched off once the launch is done, so the ball does not
			// collide with it again this delivery.
			PitchCollider.GetComponent<Collider>().enabled = false;
			// Returning to -1 makes the launch a one-off; later steps leave the ball to physics.
			useTranslate = -1;
		} 
		else if (useTranslate == 1) {
			transform.LookAt (target);
			transform.Translate (transLateSpeed [(int)(BowlerScript.SharedInstance.bowlerType)] * Vector3.forward * Time.deltaTime);
			moveAccuracyBall = true;
		}
		
		// The vampire power ends only while speed is in (0.1, 0.2]: 0.15 clears it, but a ball
		// already at 0.05 leaves it set.
		if (useTranslate == -1 && InGamecontroller.SharedInstance.use_Power_VampireBatsMan) {
			if (GetComponent<Rigidbody> ().velocity.magnitude > 0.1f) {
				if (GetComponent<Rigidbody> ().velocity.magnitude <= 0.2f) {
					InGamecontroller.SharedInstance.use_Power_VampireBatsMan = false;
				}
			}
		}
		
		// In fun mode a grounded, nearly stopped ball (speed at most 1) settles the delivery,
		// unless it reached the boundary, the keeper or the stumps, or the batsman is out.
		if (GameManager.SharedInstance.isFunMode && useTranslate == -1) {
			if (GetComponent<Rigidbody> ().velocity.magnitude <= 1 && isBallGrounded) {			
				if (!isHitToBoundaryLine && !isBallAtWicketKeeper && !BatsmanScript.SharedInstance.isBatsManOut && !isBallThrownAtWeeketKeeper && !ishitToStump) {
					if (isHitToBat || isHitToBody) {
						// Making the body kinematic stops the ball, and clearing the hit flag
						// below keeps this branch from firing on the next step.
						transform.GetComponent<Rigidbody> ().isKinematic = true;
						if (isHitToBat) {
							showRunsEffect (runIndex);
							isHitToBat = false;
						} else if (isHitToBody) {
							isHitToBody = false;
							InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
						}
					}
				}
			}
		}
		
		if (isBallThrownAtWeeketKeeper) {
			// Each physics step moves the thrown ball one increment along the lob; the WK_catchPos
			// trigger ends the throw.
			LobTrajectory (transform, WicketKeeperGlovesPosition);
			setRendererON ();
		} 
		
		if (isBallAtWicketKeeper) {
			// Once held, the ball is pinned to the gloves and hidden.
			transform.position = WicketKeeperGlovesPosition.position;
			setRendererOff ();
			Fielder.MoveBowlerTowardBall = false;
		} else if (Fielder.fieldingActivated) {
			InGamecontroller.SharedInstance.ActivateNearFielder ();
			Fielder.MoveBowlerTowardBall = false;
		}	
	}

	/// <summary>
	/// Roll 0 to 99: 0–20 gives 5, 21–50 gives 10, 51–90 gives 20 and 91–99 gives 40. Lofted shots
	/// and fun mode force 40, and all results then get 40 added, so the final values are 45, 50, 60
	/// or 80.
	/// </summary>
	private void setShortPercent () {
		int roll = UnityEngine.Random.Range (0, 100);
		
		if (roll <= 20) {
			shotPowerPercent = 5;
		} else if (roll <= 50) {
			shotPowerPercent = 10;
		} else if (roll <= 90) {
			shotPowerPercent = 20;
		} else {
			shotPowerPercent = 40;
		}
		
		if (InGamecontroller.SharedInstance.isLaftShot || (GameManager.SharedInstance.isFunMode)) {
			shotPowerPercent = 40;
		}

		shotPowerPercent += 40;
	}

	/// <summary>
	/// The parameter shadows the runIndex field. Values other than 1, 2, 3, 4 and 6 add no runs and
	/// show nothing.
	/// </summary>
	public void showRunsEffect (int runIndex) {
		switch (runIndex) {
		case 1:			
			InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_1_RUN);
			break;
		case 2:			
			InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_2_RUNS);
			break;
		case 3:			
			InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_3_RUNS);
			break;
		case 4:			
			InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_4_RUNS);
			// The repeating invoke cancels itself on its first call, so it works as a single
			// delayed call.
			InvokeRepeating ("waitForBallToGround_Four",0.4f, 0.1f);
			break;
		case 6:			
			InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_6_RUNS);
			InvokeRepeating ("waitForBallToGround_Six", 0.1f, 0.1f);
			break;
		default:
			break;
		}
	}

	private void LateUpdate () {
		// The shadow follows the ball's x and z but keeps its own height.
		shadowPosition.x = transform.position.x;
		shadowPosition.y = ballShadow.position.y;
		shadowPosition.z = transform.position.z;
		ballShadow.position = shadowPosition;
		
		if (moveAccuracyBall) {
			// The accuracy marker tracks the shadow's depth, clamped to ±29.46; resetBallVariables
			// puts it back at the -29.46 end.
			Accuracy_Ball.position = new Vector3 (Accuracy_Ball.position.x,Accuracy_Ball.position.y,Mathf.Clamp (ballShadow.position.z,-29.46f,29.46f));
		}
	}

	/// <summary>
	/// Picks the marker nearest the accuracy ball and casts its index to SHOT_ACCURACY, so the enum
	/// order must match the array order. Null slots are skipped, and on equal distances the first
	/// one wins because the test is strict.
	/// </summary>
	public void setShotAccuracyType () {
		float minDist = float.PositiveInfinity;
		int closest = -1;

		for (int i = 0; i <  shotAccuracyTypes.Length; i++) {
			if (shotAccuracyTypes [i] != null) {
				float dist = Vector3.Distance (shotAccuracyTypes [i].transform.position, Accuracy_Ball.position);
				if (dist < minDist) {
					minDist = dist;
					closest = i;
				}	
			}
		}
		shotAccuracyType = (SHOT_ACCURACY)closest;
		shotAccuracyLabel = shotAccuracyTypes [closest].transform.name;
	}
	
	/// <summary>
	/// After 1.2 seconds, if the ball is still loose and no fielder has taken over, the bowler is
	/// sent after it. Pending AI run timing and the vampire power are then cancelled.
	/// </summary>
	private IEnumerator ActivateBowlerAsFielder () {
		yield return new WaitForSeconds (1.2f);
		WicketKeeper.SharedInstance.runFlag = true;
		if (!Fielder.fieldingActivated && !transform.GetComponent<Rigidbody>().isKinematic && !isBallAtWicketKeeper && !BatsmanScript.SharedInstance.isBatsManOut && !isBallThrownAtWeeketKeeper && !ishitToStump) {
			Fielder.MoveBowlerTowardBall = true;
			// A string-named stop only halts coroutines started by name, which is how AIRunDelay
			// is started.
			StopCoroutine ("AIRunDelay");
			InGamecontroller.SharedInstance.AIRunDecision = false;
			InGamecontroller.SharedInstance.use_Power_VampireBatsMan = false;
		}	
	}

	public void resetBallVariables () {
		isBallThrownAtWeeketKeeper = false;
		isBallAtWicketKeeper = false;
		isBallGrounded = false;
		throwBallOnStump = false;
		isWideBall = false;
		ishitToStump = false;
		isHitToBat = false;
		isHitToBody = false;
		startPos = Vector3.zero;
		// Kinematic until the next launch, so stray physics cannot move the ball between
		// deliveries.
		GetComponent<Rigidbody>().isKinematic = true;
		
		if (this.BallCursor.childCount > 0) {
			// Shows again the cursor child that OnCollisionEnter hides on first contact.
			this.BallCursor.GetChild (0).GetComponent<Renderer> ().enabled = true;
		}	
		
		// startSpeed holds the lob speed captured in Start, undoing any
		// setNearLobTrajectoryVariables change.
		speed = startSpeed;
		
		Fielder.fieldingActivated = false;
		
		Accuracy_Ball.position = new Vector3 (Accuracy_Ball.position.x,Accuracy_Ball.position.y,-29.46f);
		shotAccuracyType = SHOT_ACCURACY.NONE;
		shotAccuracyLabel = string.Empty;
		batBodyConflict = false;
		runIndex = 1;
		
		if (BowlerScript.SharedInstance != null) {
			// With no bowler in the scene, the ball keeps its current position.
			transform.position = BowlerScript.SharedInstance.BallReleasePosition.position;
		}
		
		setRendererOff ();
	}
	
	public void setRendererOff () {
		transform.GetComponent<Renderer> ().enabled = false;
		ballShadow.GetComponent<Renderer> ().enabled = false;
	}
	
	public void setRendererON () {
		transform.GetComponent<Renderer> ().enabled = true;
		ballShadow.GetComponent<Renderer> ().enabled = true;
	}

	private void OnCollisionEnter (Collision collision) {
		// The first collision while steering hands the ball to physics; FixedUpdate applies the
		// launch force next step, and the delivery is counted as played.
		if (useTranslate == 1) {
			useTranslate = 0;
			this.BallCursor.GetChild (0).GetComponent<Renderer> ().enabled = false;
			BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed++;
		}
		
		isInAccuracyZone = false;
		switch (collision.transform.tag) {
		case "Ground":
			isBallGrounded = true;
			ballPartical_object = null;
			
			if (GameManager.SharedInstance.isFunMode && !BatsmanScript.SharedInstance.isBatsManOut && isHitToBody && !isHitToBoundaryLine) {
				InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
			}
			
			break;
		case "Stumps":
			moveAccuracyBall = false;
			
			// Only the first stump hit of a delivery counts, and it is ignored if the ball came
			// from or reached the keeper; ishitToStump is set below to enforce this.
			if (!isBallThrownAtWeeketKeeper && !ishitToStump && !isBallAtWicketKeeper) {
				throwBallOnStump = false;
				this.GetComponent<Rigidbody>().isKinematic = false;
				CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.STEADY);
				
				// The ball-umpire power always makes it out. Otherwise the batsman is out only if
				// the bat-umpire power is off, the keeper is not stumping, and it is neither a
				// free hit nor a no-ball. A free hit shows not-out; any other blocked case is
				// called a no-ball.
				if (InGamecontroller.SharedInstance.use_Power_BallMadUmpire ||
				    (!InGamecontroller.SharedInstance.use_Power_BatMadUmpire &&
				    	(WicketKeeper.SharedInstance._currentState != WicketKeeper.SharedInstance.stumping) &&
				    	!InGamecontroller.SharedInstance.isFreeHit && !BallIndicatorScript.SharedInstance.isNoBall)) {
					BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Bowled out";
					Umpire.SharedInstance.setUmpireDecisionAfter (UMPIRE_DECISION.OUT, 1.2f);	
					
					if (!GameManager.SharedInstance.isFunMode) {			
						MySound.playSound (SOUND_CLIP.COMMENTARY_OUT_ONE, this.transform, false, 0.8f);	
					}
					
					WicketKeeper.SharedInstance.setCurrentStateTo (WICKET_KEEPER_STATES.APPEAL);
				} else if (InGamecontroller.SharedInstance.isFreeHit) {
					Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_NOT_OUT);
					Umpire.SharedInstance.setUmpireDecisionAfter (UMPIRE_DECISION.NODDING, 1.2f);
				} else {
					Umpire.SharedInstance.setUmpireDecisionAfter (UMPIRE_DECISION.NO_BALL, 1.2f);
				}

				Fielder.fieldingActivated = false;
				ishitToStump = true;
				
				if (BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER) {
					// Spin bowlers roll 0 to 99: 60 or below plays SPIN_BOWLED, otherwise SPIN_BOWLED_2.
					Stumps.SharedInstance.play (UnityEngine.Random.Range (0, 100) <= 60 ? STUMPS_ANIMATION.SPIN_BOWLED : STUMPS_ANIMATION.SPIN_BOWLED_2);
				} else {
					// Both outcomes of the roll select PACE_BOWLED.
					Stumps.SharedInstance.play (UnityEngine.Random.Range (0, 100) <= 80 ? STUMPS_ANIMATION.PACE_BOWLED : STUMPS_ANIMATION.PACE_BOWLED);
				}
			}
			
			Fielder.MoveBowlerTowardBall = false;

			break;
		case "BatsMan":		
			moveAccuracyBall = false;
			
			// Body contact is handled once per delivery and not for a returning throw.
			if (!isBallThrownAtWeeketKeeper && !isHitToBat) {
				InGamecontroller.SharedInstance.takeRunDecision = true;
				if (!InGamecontroller.SharedInstance.AIRunDecision) {
					StartCoroutine ("AIRunDelay");
				}
				
				if (InGamecontroller.SharedInstance.use_Power_VampireBatsMan) {
					setBallVelocitToZero ();
					// The power percent is 75 on ground index 1 or higher, else 65. Times
					// bowlingSpeed 10 that is a 750 acceleration, applied once.
					shotPowerPercent = PlayerPrefs.GetInt ("GroundIndex") >= 1 ? 75 : 65;
					float force = shotPowerPercent * bowlingSpeed;
					
					if (BatsmanScript.SharedInstance._currentState == BatsmanScript.SharedInstance.idle) {
						GameObject go = new GameObject ();
						// When the batsman is idle, a throwaway object supplies a random heading
						// between 110 and 250 degrees of yaw.
						go.transform.rotation = Quaternion.Euler (0, UnityEngine.Random.Range (110, 250), 0);
						GetComponent<Rigidbody> ().AddForce (force * go.transform.forward, ForceMode.Acceleration);
						Destroy (go);
					} else {
						GetComponent<Rigidbody> ().AddForce (force * BatsmanScript.SharedInstance.shotDirection, ForceMode.Acceleration);
					}
				}
				
				isHitToBody = true;
				BatsmanScript.SharedInstance.isEnableSwipeHandler = false;
				BatsmanScript.SharedInstance.isShotButtonVisible = false;
				// Body contact, like a bat hit, starts the 1.2-second check for sending the bowler
				// after the ball.
				StartCoroutine (ActivateBowlerAsFielder ());
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// The push is twice shotPowerPercent times bowlingSpeed. For 50 and 10 that is 1000 along
	/// shotDirection; applied once at a 0.02 s step, it adds 20 units per second.
	/// </summary>
	public void OnBatHit () {
		float force = shotPowerPercent * bowlingSpeed;
		GetComponent<Rigidbody> ().AddForce (2 * force * BatsmanScript.SharedInstance.shotDirection, ForceMode.Acceleration);
	}
	
	private void OnTriggerEnter (Collider other) {
		// Once the batsman is out, no trigger has any effect.
		if (BatsmanScript.SharedInstance != null) {
			if (BatsmanScript.SharedInstance.isBatsManOut) {
				return;
			}
		}
		
		switch (other.tag) {
		case "Bat":					
			// A bat touch counts only once the current batting clip is at least 20% played, and
			// not after the ball has already struck the body.
			if ((BatsmanScript.SharedInstance.animation_Child [InGamecontroller.SharedInstance.BatsmanAnimationClips [(int)(BatsmanScript.SharedInstance.currentState)].name].normalizedTime >= 0.2f) && !isHitToBody) {
				MySound.playSound (SOUND_CLIP.BALL_HIT, transform, false, 0.8f);
				moveAccuracyBall = false;
				isBallGrounded = false;
				BatsmanScript.SharedInstance.setShotSpeed = false;
				
				// The ball is stopped and the shot force applied only on the first bat contact of
				// a delivery, and never after the stumps were hit.
				if (!isHitToBat && !ishitToStump) {		
					setBallVelocitToZero ();
					
					// Power order: fun mode roll, then spring bat (58 or 45), then vampire (75 or
					// 65), then 50–59 for lofted shots or a flat 50.
					if (GameManager.SharedInstance.isFunMode) {
						setShortPercent ();
					} else if (InGamecontroller.SharedInstance.use_Power_SpringBat) {
						shotPowerPercent = PlayerPrefs.GetInt ("GroundIndex") >= 1 ? 58 : 45;
						
					} else if (InGamecontroller.SharedInstance.use_Power_VampireBatsMan) {
						shotPowerPercent = PlayerPrefs.GetInt ("GroundIndex") >= 1 ? 75 : 65;
					} else {
						shotPowerPercent = InGamecontroller.SharedInstance.isLaftShot ? UnityEngine.Random.Range (50, 60) : 50;
					}
					
					if (InGamecontroller.SharedInstance.isLaftShot && shotPowerPercent >= 40) {
						trailrender.enabled = true;
					}
					
					OnBatHit ();
				}
				
				InGamecontroller.SharedInstance.takeRunDecision = true;
				isHitToBat = true;
				isHitToBody = false;
				WicketKeeper.SharedInstance.runFlag = true;
				StartCoroutine (ActivateBowlerAsFielder ());
			}
			break;
		case "Ball_Cursor":
			isInAccuracyZone = true;
			break;
		case "AccuracyZone":
			isInAccuracyZone = true;
			break;
		case "WK_catchPos":
			moveAccuracyBall = false;
			
			// Catching a throw freezes the ball at the keeper. Whether thrown or not, running is
			// then closed and the return-to-bowler state is scheduled.
			if (isBallThrownAtWeeketKeeper) {
				transform.GetComponent<Rigidbody>().isKinematic = true;
				isBallAtWicketKeeper = true;
				isBallThrownAtWeeketKeeper = false;
			}
			
			InGamecontroller.SharedInstance.takeRunDecision = false;
			InGamecontroller.SharedInstance.disableRunButton ();
			StartCoroutine (setInGameState (1.4f, INGAME_STATES.BOWLER_RETURN_BACK));
			break;
		case "Wk_Body":
			moveAccuracyBall = false;
			StopCoroutine ("AIRunDelay");
			
			InGamecontroller.SharedInstance.AIRunDecision = false;
			// A delivery that reaches the keeper directly is frozen there; a throw is handled by
			// WK_catchPos instead.
			if (!isBallThrownAtWeeketKeeper) {
				setBallVelocitToZero ();
				transform.GetComponent<Rigidbody>().isKinematic = true;
				isBallAtWicketKeeper = true;
				StartCoroutine (setInGameState (1.4f, INGAME_STATES.BOWLER_RETURN_BACK));
			}
			
			break;
		case "BackSide":
			InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.BOWLER_RETURN_BACK);
			break;
		case "StadiumBoundary":
			InGamecontroller.SharedInstance.AIRunDecision = false;
			InGamecontroller.SharedInstance.stopCrowdSounds ();
			
			// Only the first boundary contact scores, because isHitToBoundaryLine is set after
			// this block.
			if (!isHitToBoundaryLine) {
				// It is a four if the ball had touched the ground, unless the bat-umpire power is
				// on; the ball-umpire power forces a four. Anything else is a six.
				if ((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && isBallGrounded) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire) {
					Effects.SharedInstance.DisplayEffectAfter (EFFECTS.EFFECT_4_RUNS, 0.4f);
					
					if (GameManager.SharedInstance.isFunMode) {
						// Fun mode marks the ball grounded and settles at once; other modes wait
						// 0.4 s (four) or 0.5 s (six) through a self-cancelling invoke.
						isBallGrounded = true;
						waitForBallToGround_Four ();
					} else {
						// Random.Range with int arguments excludes the maximum, so this always
						// yields COMMENTARY_FOUR_ONE; the six branch likewise always yields
						// COMMENTARY_SIX_ONE.
						MySound.playSound (SOUND_CLIP.COMMENTARY_FOUR_ONE + UnityEngine.Random.Range (0, 1), transform, false, 0.8f);
						InvokeRepeating ("waitForBallToGround_Four",0.4f, 0.1f);
					}
				} else {
					Effects.SharedInstance.DisplayEffectAfter (EFFECTS.EFFECT_6_RUNS, 0.2f);
					
					if (GameManager.SharedInstance.isFunMode) {
						isBallGrounded = true;
						waitForBallToGround_Six ();
					} else {
						MySound.playSound (SOUND_CLIP.COMMENTARY_SIX_ONE + UnityEngine.Random.Range (0, 1), transform, false, 0.8f);
						InvokeRepeating ("waitForBallToGround_Six",0.5f, 0.5f);
					}
				}
				
				if (!GameManager.SharedInstance.isFunMode && GameManager.SharedInstance.isBackview) {
					CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.JUST_LOOK_AT_BALL);
				}
			}
			
			isHitToBoundaryLine = true;
			break;
		case "Fielder_DeadZone":
			Fielder.fieldingActivated = false;
			InGamecontroller.SharedInstance.AIRunDecision = false;
			break;	
		case "WK_RightSide":
			if (isBallThrownAtWeeketKeeper) {
				WicketKeeper.SharedInstance.stumpRightSide = true;
			}
			break;
		case "WK_LeftSide":
			if (isBallThrownAtWeeketKeeper) {
				WicketKeeper.SharedInstance.stumpRightSide = false;
			}
			break;
		case "NearPointToBall":
			break;
		case "Wide":
			
			// Right-handers: a wide needs x of at least 1 and at or beyond the batsman's x. For a
			// batsman at 0.8, a ball at 1.2 qualifies.
			if (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RH_BATSMAN) {
				if (transform.position.x >= 1) {
					if (transform.position.x >= BatsmanScript.SharedInstance.transform.position.x) {
						if(!BallIndicatorScript.SharedInstance.isNoBall 
						   && !ishitToStump 
						   && !isHitToBat 
						   && !isHitToBody 
						   && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire 
						   && !isBallThrownAtWeeketKeeper 
						   && !isBallAtWicketKeeper)
						{
							Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.WIDE);
						}
						// A qualifying right-hand position ends the handling whether or not a wide
						// was called.
						return;
					}
				}
			}
			if (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN) {
				if (transform.position.x <= -1) {
					// Left-handers mirror the test against the negated batsman x: a batsman at 0.8
					// makes -0.8 the limit, and the ball must also be at or below -1.
					if (transform.position.x <= -BatsmanScript.SharedInstance.transform.position.x) {
						if(!BallIndicatorScript.SharedInstance.isNoBall
						   && !ishitToStump 
						   && !isHitToBat 
						   && !isHitToBody 
						   && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire 
						   && !isBallThrownAtWeeketKeeper 
						   && !isBallAtWicketKeeper)
						{
							Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.WIDE);
						}
					}
				}
			}
			break;
		case "FunRun":
			// Crossing the fun-run marker hides and stops the ball.
			setRendererOff ();
			setBallVelocitToZero ();
			if (runIndex == 2) {
				runIndex = UnityEngine.Random.Range (2, 3);
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Runs as a one-shot from InvokeRepeating or directly in fun mode. On a no-ball the six is
	/// flagged for display with a no-ball call; otherwise the umpire signals six.
	/// </summary>
	private void waitForBallToGround_Six () {
		trailrender.enabled = false;
		
		if (BallIndicatorScript.SharedInstance.isNoBall) {	
			Umpire.SharedInstance.showSixDecision = true;	
			Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
		} else {		
			Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.SIX);
		}

		setBallVelocitToZero ();
		InGamecontroller.SharedInstance.spawnFielders ();
		CancelInvoke ("waitForBallToGround_Six");
	}

	private void waitForBallToGround_Four () {
		if (BallIndicatorScript.SharedInstance.isNoBall) {			
			Umpire.SharedInstance.showFourDecision = true;			
			Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
		} else {			
			Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.FOUR);	
		}

		setBallVelocitToZero ();
		InGamecontroller.SharedInstance.spawnFielders ();
		CancelInvoke ("waitForBallToGround_Four");
	}

	/// <summary>
	/// Gives the AI 0.8 seconds before its run decision is enabled; started by name so
	/// StopCoroutine can cancel it.
	/// </summary>
	private IEnumerator AIRunDelay () {
		yield return new WaitForSeconds (0.8f);
		InGamecontroller.SharedInstance.AIRunDecision = true;
	}



	private void OnTriggerExit(Collider other){
		switch (other.tag) {	
		case "CameraBoundary":		
			// Outside fun mode, a ball still in the air that leaves the camera area while fielding
			// is active moves the view to the nearest stadium camera.
			if (Fielder.fieldingActivated && !GameManager.SharedInstance.isFunMode && !isBallGrounded) {		
				CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.SWITCH_TO_NEAREST_STADIUM_CAMERA);
			}
			
			break;
		case "Fielder_DeadZone":	
			// Leaving the dead zone during play starts fielding, in fun mode too. The follow
			// camera and AI run timer only start outside fun mode and when the keeper is not
			// involved.
			if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY) {				
				if (!isBallAtWicketKeeper && !isBallThrownAtWeeketKeeper && !GameManager.SharedInstance.isFunMode) {					
					CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
					if (!InGamecontroller.SharedInstance.AIRunDecision) {
						StartCoroutine ("AIRunDelay");
					}
					
				}		
				Fielder.fieldingActivated = true;
			}
			
			break;
		// Passing the run markers records how many runs the fun-mode award at settle time gives.
		case "Run_1":
			runIndex = 2;
			break;
		case "Run_2":
			runIndex = 3;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// After the delay, the state changes only if play is still live, the batsman is in his crease,
	/// the keeper is not stumping and no throw hit the stumps. A no-ball instead shows the free-hit
	/// effect and a no-ball call.
	/// </summary>
	private IEnumerator setInGameState (float sec, INGAME_STATES state) {
		yield return new WaitForSeconds (sec);
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY
			&& InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION) {
			if (BatsmanScript.SharedInstance.insideCrease && WicketKeeper.SharedInstance._currentState != WicketKeeper.SharedInstance.stumping
				&& !throwBallOnStump) {
				
				if (BallIndicatorScript.SharedInstance.isNoBall) {
					Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
					Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
				} else {
					InGamecontroller.SharedInstance.setCurrentInGameStateTo (state);
				}
			}
		}
	}

	public void setBallVelocitToZero () {
		// Kinematic bodies are skipped, since their motion comes from the transform rather than
		// velocity.
		if (!this.GetComponent<Rigidbody>().isKinematic) {
			this.GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
	}


	/// <summary>
	/// startPos of zero marks a lob not yet started; resetBallVariables sets it back to zero. The
	/// target's position is read on every call, so the arc follows a moving target.
	/// </summary>
	public void LobTrajectory(Transform objectTrans, Transform target)
	{
		if (startPos == Vector3.zero)
		{
			startPos = objectTrans.position;
			lerpPos = 0f;
		}
		
		// Progress grows by speed times the step time; with speed 1 and 0.02 s steps the lob takes
		// 50 calls.
		lerpPos = Mathf.Clamp(lerpPos + Time.deltaTime * speed, 0f, 1f);
		
		objectTrans.position = Vector3.Lerp(startPos, target.position, lerpPos);
		// The added height is trajectoryHeight·sin(π·t): zero at both ends and at its peak
		// halfway, which is 10 by default.
		objectTrans.position = new Vector3(objectTrans.position.x,
		                                   objectTrans.position.y + trajectoryHeight*Mathf.Sin(lerpPos * Mathf.PI),
		                                   objectTrans.position.z);
	}

	/// <summary>
	/// Sets the lob's pace and arc height; resetBallVariables restores speed from startSpeed.
	/// </summary>
	public void setNearLobTrajectoryVariables (float Speed, float TrajectoryHeight) {
		speed = Speed;
		trajectoryHeight = TrajectoryHeight;
	}
}
