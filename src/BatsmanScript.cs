/*
 * Runs the batsman in a cricket match as a state machine. setCurrentStateTo picks a per-state
 * delegate that FixedUpdate calls each physics tick, starts the matching animation clip and turns
 * on the collider for the chosen shot. Shots come from arrow keys, on-screen button names or
 * swipes. When the opponent bats, setopponentState picks a stroke from the ball's line, length and
 * spin. While a shot plays, SetShotspeed speeds the clip up so the swing meets the incoming ball.
 * Running moves the batsman between four run positions, and crease triggers count, end or reverse
 * the run, using state shared with the game manager, in-game controller, ball, runner and keeper
 * singletons.
 */
using UnityEngine;
using System.Collections;

public class BatsmanScript : MonoBehaviour 
{
	/// <summary>
	/// Cached singleton. Awake and OnEnable clear it, so SharedInstance looks the scene up again
	/// after the object is created or re-enabled.
	/// </summary>
	private static BatsmanScript _instance = null;
	
	public Transform batsManIdlePos;
	/// <summary>
	/// The enum state picks the animation clip and shot collider by its integer value, while
	/// _currentState holds the per-tick method for it. setCurrentStateTo sets both together.
	/// </summary>
	public BATSMAN_STATES currentState;
	public BATSMAN_TYPE batsManType;
	public delegate void CurrentState();
	/// <summary>
	/// Called from FixedUpdate once per physics tick. It stays null until the first
	/// setCurrentStateTo, and FixedUpdate does nothing until then.
	/// </summary>
	public CurrentState _currentState;
	public Animation animation_Child;
	private Animation animation_Parent;
	/// <summary>
	/// Speed given to the clip that setCurrentStateTo starts. Most non-shot cases set it first,
	/// shot states reuse the last value, and SetShotspeed recomputes it while a shot tracks the
	/// ball.
	/// </summary>
	public float animationShotSpeed;
	public float idleAnimationSpeed;
	private float sideStepsspeed = 0.3f;

	public SwipeControl objSwipe;
	public Vector3 shotDirection;
	/// <summary>
	/// Per-shot trigger colliders, found by name in loadShotColliders and indexed by the integer
	/// value of the shot state.
	/// </summary>
	private Transform[] shotColliders;
	public Transform batCollider;
	public Transform AccuracyBatCollider;
	/// <summary>
	/// Index into InGamecontroller.RunPositons for the end the batsman is running to. It is -1
	/// before the first run, 0 or 2 with a left-side bowler and 1 or 3 otherwise; 0 and 1 are the
	/// keeper end.
	/// </summary>
	public int currentRunIndex;
	public bool isBatsmanAtKeeperEnd;
	public bool isBatsManOut;
	public Player_Details BatsmanObject;
	public Player_Details RunnerObject;
	/// <summary>
	/// Runs completed on the current ball. The IDLE_TAP state resets it each tick, and the RUN
	/// guard refuses a new run once it reaches four.
	/// </summary>
	public int RunningRuns;
	public float SideMin;
	public float SideMax;
	/// <summary>
	/// Set just before ArcadeModeControls for each key or button shot; the value depends on hand,
	/// camera view and fun mode.
	/// </summary>
	public int CurrenShotDirection;
	public bool isShotButtonVisible;
	/// <summary>
	/// True only for the shot states. It tells the tail of setCurrentStateTo to queue the follow-up
	/// clip and run the accuracy checks.
	/// </summary>
	bool queuesReverseShot;
	public Mesh FlipMesh;
	public Mesh NormalMesh;
	public SkinnedMeshRenderer skinnedMeshRenderer;
	public Transform LEFT;
	public Transform RIGHT;
	/// <summary>
	/// Shot chosen by a swipe inside the accuracy zone, held until setCurrentStateAfter sees
	/// setShotSpeed.
	/// </summary>
	public BATSMAN_STATES TempState;
	public bool isEnableSwipeHandler;
	public Transform DisctanceCollider;
	private int tempX = 43;
	private int tempRX = 108;
	/// <summary>
	/// Raised by BallTriggerEvent. SetShotspeed clears it once the ball's distance from the cursor
	/// reaches the cursor-to-pos distance; while it is true, the playing shot state keeps retiming
	/// its clip.
	/// </summary>
	public bool setShotSpeed;
	public float straightDriveLength;
	public float onDriveLength;
	public float pullLength;
	public float hookLength;
	public float legGlanceLength;
	public float squareCutLength;
	public float coverDriveLength;
	public float offDriveLength;
	/// <summary>
	/// Ball cursor found by tag in StartBatsMan; SetShotspeed measures its distances from it.
	/// </summary>
	private Transform BallCursor;
	private Transform Ball;
	/// <summary>
	/// Point whose distance from the ball cursor sets the time a shot clip is stretched to.
	/// </summary>
	public Transform pos;
	bool isreadyToPlayshot = true;
	public RaycastHit hit;
	/// <summary>
	/// Bit mask selecting physics layer 11 only, used by the opponent raycast.
	/// </summary>
	int layerMask = 1 << 11;
	/// <summary>
	/// True while the batsman stands in a crease. While it is set, a run cannot be cancelled and a
	/// crease line counts no run.
	/// </summary>
	public bool insideCrease;
	public Transform CreaseLineAtWK;
	public Transform CreaseLineAtUmpire;
	public bool isStrikeChanged;
	public bool isBatsmanAtCreaseEndLine;
	/// <summary>
	/// Set by a cancelled run so the next crease line reached counts no run; that line clears it
	/// again.
	/// </summary>
	private bool runCancel;

		
	/// <summary>
	/// Returns the cached instance or, if there is none, the first BatsmanScript Unity finds in the
	/// scene. The result is null when the scene has none.
	/// </summary>
	public static BatsmanScript SharedInstance {
		get {
	        if(_instance == null) {
	            _instance = FindObjectOfType(typeof(BatsmanScript)) as BatsmanScript;
	        }
	        return _instance;
	    }
	}

	void Awake()
	{
		_instance = null;
		insideCrease = true;
		isStrikeChanged = false;
	}

	/// <summary>
	/// Prepares the batsman and sends him onto the ground. loadShotColliders, objSwipe and
	/// animation_Child must be ready before the first setCurrentStateTo, because its tail clears
	/// the shot colliders, reads the swipe direction and plays a clip. Then, unless fun mode is off
	/// and the controller is at match end, innings end, batsman entry or batsman select, the entry
	/// state is replaced at once by IDLE_TAP in fun mode or IDLE_STAND otherwise.
	/// </summary>
	public void StartBatsMan()
	{	
		loadShotColliders();
		if(objSwipe == null)
			objSwipe = new SwipeControl(false);
		if(animation_Parent == null)
			animation_Parent = GetComponent<Animation>();
		if(animation_Child == null){
			animation_Child = gameObject.transform.GetChild(0).GetComponent<Animation>();	
		}
		setCurrentStateTo (BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1);

		if(GameManager.SharedInstance.isFunMode ||(InGamecontroller.SharedInstance.currentState != INGAME_STATES.MATCH_END &&
			InGamecontroller.SharedInstance.currentState != INGAME_STATES.INNING_END &&
	      	InGamecontroller.SharedInstance.currentState != INGAME_STATES.BATSMAN_ENTERING_GROUND && 
	      	InGamecontroller.SharedInstance.currentState != INGAME_STATES.START_BATSMAN_SELECT_SCREEN)){
			setCurrentStateTo((GameManager.SharedInstance.isFunMode)?BATSMAN_STATES.IDLE_TAP:BATSMAN_STATES.IDLE_STAND);
		}
		 
		if(BallCursor == null){
			BallCursor = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
		}
		// -1 marks that no run has started, so the first RUN places the batsman at his starting
		// run position.
		currentRunIndex = -1;
	}
	
	public void setBatsManDetailsObject()
	{
		// The runner is taken from the team only the first time. Later entries replace only the
		// striker who is out, so the partner at the other end stays.
		if(BatsmanObject == null){
			if(InGamecontroller.SharedInstance.isPlayerBatting){
					BatsmanObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex];
					RunnerObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.RunnerIndex];
					
				} else { 
					BatsmanObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex];	
					RunnerObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.RunnerIndex];
				}
		} else if(isBatsManOut) {
			if(InGamecontroller.SharedInstance.isPlayerBatting){
					BatsmanObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex];
				} else { 
					BatsmanObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex];
				}
		}
		// The incoming striker is not out; setOutStatus then marks both current batsmen as
		// batting.
		isBatsManOut = false;
		setOutStatus();
		setBatsManType(BatsmanObject.batsManType);
		// A strike change left pending by runs swaps striker and runner before the new ball.
		if(isStrikeChanged){
			StrikeChange();
		}
		// Replaces the stumps: removes the object named Stumps_Batsman(Clone) and spawns a new
		// copy of the controller's stumps prefab.
		DestroyImmediate(GameObject.Find("Stumps_Batsman(Clone)"));
		Instantiate(InGamecontroller.SharedInstance.stumps);
	}

	/// <summary>
	/// Marks both striker and runner as not out and unavailable in the batting side's team list,
	/// using each PlayerId as the list index.
	/// </summary>
	void setOutStatus (){

		if(InGamecontroller.SharedInstance.isPlayerBatting){
			GameManager.SharedInstance.PlayerTeam[BatsmanObject.PlayerId].outStatus="Not out";
			GameManager.SharedInstance.PlayerTeam[BatsmanObject.PlayerId].isAvailable=false;
			GameManager.SharedInstance.PlayerTeam[RunnerObject.PlayerId].outStatus="Not out";
			GameManager.SharedInstance.PlayerTeam[RunnerObject.PlayerId].isAvailable=false;
		}else{
			GameManager.SharedInstance.OpponentTeam[BatsmanObject.PlayerId].outStatus="Not out";
			GameManager.SharedInstance.OpponentTeam[BatsmanObject.PlayerId].isAvailable=false;
			GameManager.SharedInstance.OpponentTeam[RunnerObject.PlayerId].outStatus="Not out";
			GameManager.SharedInstance.OpponentTeam[RunnerObject.PlayerId].isAvailable=false;
		}

	}

	void OnEnable()
	{
		_instance = null;
	}

	/// <summary>
	/// Acts only in the INGAME game state and once a state delegate exists. Each tick runs the
	/// current state method, then advances the runner, then checks the arrow keys.
	/// </summary>
	void FixedUpdate()
	{
		if(_currentState == null || GameStates.currentState != GAME_STATE.INGAME)
			return;
		
		_currentState();

		if(Runner.SharedInstance != null){
			Runner.SharedInstance.RunnerUpdate();
		}

		// Releasing an arrow key maps it to the same direction number and shot state as the
		// back-view right-hander buttons righttop, rightmiddle, lefttop and leftbottom.
		if(Input.GetKeyUp(KeyCode.UpArrow))
		{ 
			CurrenShotDirection = (GameManager.SharedInstance.isFunMode)?7:6;
			ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
		}
		if(Input.GetKeyUp(KeyCode.DownArrow))
		{
			CurrenShotDirection = (GameManager.SharedInstance.isFunMode)?6:5;
			ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
		}
		if(Input.GetKeyUp(KeyCode.LeftArrow))
		{
			CurrenShotDirection = (GameManager.SharedInstance.isFunMode)?8:8;
			ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
		}
		if(Input.GetKeyUp(KeyCode.RightArrow))
		{
			CurrenShotDirection = (GameManager.SharedInstance.isFunMode)?9:10;
			ArcadeModeControls(BATSMAN_STATES.ON_DRIVE);
		}
	}
		

	 /// <summary>
	 /// Started after each shot in fun or button mode. After 0.8 seconds it shows the shot buttons
	 /// again, which setCurrentStateTo hid.
	 /// </summary>
	 IEnumerator tapWait ()
	{
		yield return new WaitForSeconds(0.8f);
		isreadyToPlayshot = true;
		isShotButtonVisible = true;
	}

	/// <summary>
	/// Turns an on-screen button name into a shot, only while the player bats in fun or button
	/// mode. The six names map to a direction number and shot state that depend on the batsman's
	/// hand and on isBackview. Each branch needs isShotButtonVisible, and the shot it starts clears
	/// that flag. So at most one press acts until an idle state or tapWait shows the buttons again.
	/// </summary>
	public void BatsManOnGUI(string buttonPressed)
	{
		
		if(InGamecontroller.SharedInstance.isPlayerBatting){
			
			if(GameManager.SharedInstance.isFunMode||GameManager.SharedInstance.isButtonMode ){
				
				switch(batsManType){
					
					case BATSMAN_TYPE.RH_BATSMAN:
					if(GameManager.SharedInstance.isBackview){

						if(buttonPressed == "righttop"&&isShotButtonVisible)
						{
							CurrenShotDirection = (GameManager.SharedInstance.isFunMode)?7:6;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						} 
						if(buttonPressed == "rightmiddle"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = (GameManager.SharedInstance.isFunMode)?6:5;
							ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
						}

						// In fun mode the two bottom buttons start no shot for a right-hander in
						// back view.
						if(!GameManager.SharedInstance.isFunMode){
							if(buttonPressed == "rightbottom"&&isShotButtonVisible){
								CurrenShotDirection = (GameManager.SharedInstance.isFunMode)?6:4;
								ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
							}
						}
						if(buttonPressed == "lefttop"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = (GameManager.SharedInstance.isFunMode)?8:8;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						} 
						if(buttonPressed == "leftmiddle"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = (GameManager.SharedInstance.isFunMode)?8:9;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						}

						if(!GameManager.SharedInstance.isFunMode){
							if(buttonPressed == "leftbottom"&&isShotButtonVisible)
							{  
								CurrenShotDirection = (GameManager.SharedInstance.isFunMode)?9:10;
								ArcadeModeControls(BATSMAN_STATES.ON_DRIVE);
							}
						}

					} else {
						if(buttonPressed == "lefttop"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 4;
							ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
						} 
						if(buttonPressed == "leftmiddle"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 5;
							ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
						}
						if(buttonPressed == "leftbottom"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 6;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						} 
						if(buttonPressed == "righttop"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 10;
							ArcadeModeControls(BATSMAN_STATES.ON_DRIVE);
						}
						if(buttonPressed == "rightmiddle"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 9;
							ArcadeModeControls(BATSMAN_STATES.ON_DRIVE);
						}
						if(buttonPressed == "rightbottom"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 8;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						}
					}
					break;
					
					case BATSMAN_TYPE.LH_BATSMAN:
					if(GameManager.SharedInstance.isBackview){
						if(buttonPressed == "lefttop"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 8;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						} 
						if(buttonPressed == "leftmiddle"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 9;
							ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
						}
						if(buttonPressed == "leftbottom"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 10;
							ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
						} 
						if(buttonPressed == "righttop"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 6;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						}
						if(buttonPressed == "rightmiddle"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 5;
							ArcadeModeControls(BATSMAN_STATES.ON_DRIVE);
						}
						if(buttonPressed == "rightbottom"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 4;
							ArcadeModeControls(BATSMAN_STATES.ON_DRIVE);
						}
					} else {
						if(buttonPressed == "righttop"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 8;
							ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
						} 
						if(buttonPressed == "rightmiddle"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 9;
							ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
						}
						if(buttonPressed == "rightbottom"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 10;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						} 
						if(buttonPressed == "lefttop"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 6;
							ArcadeModeControls(BATSMAN_STATES.ON_DRIVE);
						}
						if(buttonPressed == "leftmiddle"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 5;
							ArcadeModeControls(BATSMAN_STATES.ON_DRIVE);
						}
						if(buttonPressed == "leftbottom"&&isShotButtonVisible)
						{ 
							CurrenShotDirection = 4;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						}
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Shared path for key and button shots: stops the accuracy ball, rolls the accuracy collider
	/// for the difficulty, then starts the shot state.
	/// </summary>
	public void ArcadeModeControls(BATSMAN_STATES state)
    {
		BallScript.SharedInstance.moveAccuracyBall = false;
		setDifficultyModeAccuracy();
		setCurrentStateTo(state);
    }

	/// <summary>
	/// Polled by InvokeRepeating from SwipeHandler every 0.01 seconds. It waits until
	/// BallTriggerEvent raises setShotSpeed, then starts TempState and stops the polling.
	/// </summary>
	public void setCurrentStateAfter() 
	{
		if(setShotSpeed)
		{
			setCurrentStateTo(TempState);
			CancelInvoke("setCurrentStateAfter");
		}
	}
	IEnumerator setCurrentStateAfter(BATSMAN_STATES state, float sec)
	{
		yield return new WaitForSeconds(sec);
		setCurrentStateTo(state);
	}

	void creaseDeley()
	{
		insideCrease = false;
	}

	/// <summary>
	/// Central state switch. It records the state, clears queuesReverseShot and hides the shot
	/// buttons, and lets the case set the delegate and side effects. For non-negative states it
	/// plays that index of BatsmanAnimationClips and, for shots, queues a second clip; last it
	/// enables the shot collider for any non-idle delegate. A case that returns early skips the
	/// clip and collider steps but still keeps the new currentState and the hidden buttons.
	/// </summary>
	public void setCurrentStateTo(BATSMAN_STATES state)
	{
		currentState = state;
		queuesReverseShot = false;
		isShotButtonVisible = false;
		
		switch(currentState)
		{
			// Standing idle applies a strike change pending from runs unless the batsman is out,
			// re-applies the hand, turns the batsman to y 270 and shows the shot buttons.
			case BATSMAN_STATES.IDLE_STAND:
				_currentState = new CurrentState (idle);
				animationShotSpeed = idleAnimationSpeed;
				if(isStrikeChanged && !isBatsManOut){
					StrikeChange();
				}
				if(BatsmanObject != null){
					setBatsManType(BatsmanObject.batsManType);
				}
				transform.eulerAngles = new Vector3(0,270,0);
				isShotButtonVisible = true;
				AccuracyBatCollider.GetComponent<Collider>().enabled = false;
				break;
			// Both tap states reset the run bookkeeping for the next ball: no run index, at the
			// crease end, inside the crease, runner standing and swipes off.
			case BATSMAN_STATES.IDLE_TAP:
			case BATSMAN_STATES.IDLE_STAND_TO_TAP:
				_currentState = new CurrentState (idle);
				animationShotSpeed = idleAnimationSpeed;
				currentRunIndex = -1;
				isBatsmanAtCreaseEndLine = true;
				insideCrease = true;
				Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
				SharedInstance.isEnableSwipeHandler = false;
				isShotButtonVisible = true;
				AccuracyBatCollider.GetComponent<Collider>().enabled = false;
				break;
			// Each shot case only sets its delegate and queuesReverseShot; the clip, accuracy and
			// collider steps follow after the switch.
			case BATSMAN_STATES.BYE_AREA:
				_currentState = new CurrentState (byeArea);
				queuesReverseShot = true;
				break;
			case BATSMAN_STATES.LEG_GLANCE:
				_currentState = new CurrentState (legGlance);
				queuesReverseShot = true;
				break;
			case BATSMAN_STATES.HOOK:
				_currentState = new CurrentState (hook);
				queuesReverseShot = true;
				break;
			case BATSMAN_STATES.PULL:
				_currentState = new CurrentState (pull);
				queuesReverseShot = true;
				break;
			case BATSMAN_STATES.BIG_SHOT:
				_currentState = new CurrentState (bigShot);
				queuesReverseShot = true;
				break;
			case BATSMAN_STATES.ON_DRIVE:
				_currentState = new CurrentState (onDrive);
				queuesReverseShot = true;
				break;
			case BATSMAN_STATES.STRAIGHT_DRIVE:
				_currentState = new CurrentState (straightDrive);
				queuesReverseShot = true;
				break;
			case BATSMAN_STATES.OFF_DRIVE:
				_currentState = new CurrentState (offDrive);
				queuesReverseShot = true;
				break;
			case BATSMAN_STATES.COVER_DRIVE:
				_currentState = new CurrentState (coverDrive);
				queuesReverseShot = true;
				break;
			case BATSMAN_STATES.SQUARE_CUT:
				_currentState = new CurrentState (squareCut);
				queuesReverseShot = true;
				break;
			case BATSMAN_STATES.LATE_CUT:
				_currentState = new CurrentState (lateCut);
				queuesReverseShot = true;
				break;
			case BATSMAN_STATES.RUN:
				// Delegates compare equal when they wrap the same method on the same object. This
				// returns when a run is already in progress or four runs are done. After a cancel
				// the delegate is cancelRun, so the turn-back run passes.
				if(_currentState == (new CurrentState (run)) && _currentState != (new CurrentState (creaseBatAction)) || (RunningRuns >= 4))
					return;
				
				isBatsmanAtCreaseEndLine = false;
				transform.localScale = new Vector3(1,1,1);
				_currentState = new CurrentState (run);
				animationShotSpeed = Runner.SharedInstance.runAnimationspeed;
				// First run of the ball: the batsman starts at run position 0 with a left-side
				// bowler and at 1 otherwise.
				if(currentRunIndex == -1){
					currentRunIndex = (InGamecontroller.SharedInstance.isLeftSideBowler)?0:1;
					transform.position = InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position;
				}
			
				// Flip to the other end: 0 and 2 swap with a left-side bowler, 1 and 3 otherwise.
				// Example: with a right-side bowler on the first run, index -1 becomes 1 and then
				// 3, so the batsman faces position 3 and the umpire-end crease line shows. A
				// cancel runs this again and sends him back toward 1.
				if(InGamecontroller.SharedInstance.isLeftSideBowler){
					currentRunIndex = 2-currentRunIndex;
				} else {
					currentRunIndex = 4-currentRunIndex;
				}
				transform.LookAt(InGamecontroller.SharedInstance.RunPositons[currentRunIndex]);
				insideCrease = false;
				// Only the crease line at the target end is active, and isBatsmanAtKeeperEnd
				// follows the target index, not the end just left.
				CreaseLineAtWK.gameObject.SetActive((currentRunIndex == 0||currentRunIndex == 1)?true:false);
				CreaseLineAtUmpire.gameObject.SetActive((currentRunIndex == 2||currentRunIndex == 3)?true:false);
				isBatsmanAtKeeperEnd = (currentRunIndex == 0||currentRunIndex == 1)?true:false;
				Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
				CameraManager.SharedInstance.BatsManRunningCamera.enabled = true;
				// Starting a run also sends the bowler toward the ball if fielding has not begun.
				if(Fielder.fieldingActivated == false && Fielder.MoveBowlerTowardBall == false){
					Fielder.MoveBowlerTowardBall = true;
				}
				// Toggled on each run start, including the restart after a cancel. An out-and-back
				// run therefore leaves no pending strike change, while a single run leaves one for
				// IDLE_STAND or the next entry.
				isStrikeChanged = !isStrikeChanged;
				
				break;
			case BATSMAN_STATES.RUNNER_STAND:
				_currentState = new CurrentState (runnerStand);
				animationShotSpeed = Runner.SharedInstance.idleAnimationSpeed;
				Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
				animation_Child.Stop();
				break;
			case BATSMAN_STATES.CANCEL_RUN:
				
				// A cancel applies only mid-run outside the crease. cancelRun then calls RUN again
				// on the next tick, which reverses the target end.
				if(_currentState != (new CurrentState (run)) || insideCrease)
					return;
				
				_currentState = new CurrentState (cancelRun);
				animationShotSpeed = Runner.SharedInstance.cancelAnimationSpeed;
				// Makes the next crease line reached count no run.
				runCancel = true;
				Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
				
				break;
			case BATSMAN_STATES.SKIP_SHOT:
				animationShotSpeed = 1;
				_currentState = new CurrentState (skipShot);
				break;
			// Reached from a CreasePoint trigger. The batsman keeps moving forward while the
			// runner gets the same state.
			case BATSMAN_STATES.CREASE_BAT:
				
				_currentState = new CurrentState (creaseBatAction);
				Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CREASE_BAT);
				break;
			case BATSMAN_STATES.DISSAPOINTMENT:
				_currentState = new CurrentState (dissapointMent);
				animationShotSpeed = 1.0f;
				setBatsManType(BatsmanObject.batsManType);
				Runner.SharedInstance.StartRunner();
				break;
			// Leaving the field resets mesh and scale and moves the batsman to the exit point. It
			// stops all coroutines and pending Invoke calls, so no delayed shot, button or
			// collider timer fires, then starts skipGroundExiting.
			case BATSMAN_STATES.EXIT_GROUND:
				_currentState = new CurrentState (ExitGround);
				animationShotSpeed = 1.0f;
				skinnedMeshRenderer.sharedMesh = NormalMesh;
				transform.localScale = new Vector3(1,1,1);
				transform.position = InGamecontroller.SharedInstance.ExitPosition.position;
				transform.rotation = InGamecontroller.SharedInstance.ExitPosition.rotation;
				Runner.SharedInstance.StartRunner();
				GameManager.SharedInstance.selectBatsman = true;
				StopAllCoroutines();
				CancelInvoke();
				StartCoroutine("skipGroundExiting");
				break;
			// Both entry states load the next striker first, since the pose and hand depend on the
			// new BatsmanObject. They then place him at the entry point with the unflipped mesh
			// and scale.
			case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
				setBatsManDetailsObject();
				transform.position = InGamecontroller.SharedInstance.BatsManEnterPosition.position;
				transform.eulerAngles = InGamecontroller.SharedInstance.BatsManEnterPosition.eulerAngles;
				_currentState = new CurrentState (EnterGround);
				animationShotSpeed = 1.0f;
				skinnedMeshRenderer.sharedMesh = NormalMesh;
				transform.localScale = new Vector3(1,1,1);
				break;
			case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
				setBatsManDetailsObject();
				transform.position = InGamecontroller.SharedInstance.BatsManEnterPosition.position;
				transform.eulerAngles = InGamecontroller.SharedInstance.BatsManEnterPosition.eulerAngles;
				_currentState = new CurrentState (EnterGround);
				animationShotSpeed = 1.0f;
				skinnedMeshRenderer.sharedMesh = NormalMesh;
				transform.localScale = new Vector3(1,1,1);
				break;
		}

		// Negative state values have no clip. The clip at the state's integer value is added to
		// the child Animation under its own name the first time it is used.
		if((int)state >=0 )
		{						
			string clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].name;
			if(animation_Child[clipName]==null){	
				animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state], clipName);
			}

			animation_Child.Stop();
			animation_Child[clipName].speed = animationShotSpeed;
			animation_Child.CrossFade(clipName);
			// The swipe direction is read on every state change that has a clip, not just for
			// swipes.
			shotDirection=objSwipe.getSwipeDirection();
			
			// Shot states queue a follow-up clip stored 19 entries after the shot's clip, which
			// plays at normal speed once the shot clip completes. With the fire-ball power in use
			// the accuracy roll is skipped, and in fun or button mode tapWait brings the buttons
			// back.
			if(queuesReverseShot)
			{
				BallScript.SharedInstance.setShotAccuracyType();
				clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state+19].name;
				if(animation_Child[clipName] == null){
					animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state+19],clipName);
				}
				animation_Child[clipName].speed = 1.0f;
				animation_Child.CrossFadeQueued(clipName,0.1f,QueueMode.CompleteOthers);
				if(!InGamecontroller.SharedInstance.use_Power_FireBall){
					setDifficultyModeAccuracy();
				}
				isEnableSwipeHandler = false;
				if(GameManager.SharedInstance.isFunMode || GameManager.SharedInstance.isButtonMode){
					StartCoroutine(tapWait());
				}
			}
		}
		// Idle delegates leave the shot colliders as they are. Every other state goes through
		// enableShotCollider, which first clears them.
		if(_currentState != (new CurrentState (idle)))
		{
			if(!InGamecontroller.SharedInstance.isPlayerBatting || InGamecontroller.SharedInstance.isPlayerBatting)
			{
				enableShotCollider(state);
			}
		}
	}

	/// <summary>
	/// Runs after EXIT_GROUND. After one second it asks for the batsman select screen unless the
	/// match is done. After a further 0.03 seconds it finishes the exit through the controller only
	/// if the game state is still INGAME. Touch input is unblocked at the end in either case.
	/// </summary>
	IEnumerator skipGroundExiting()
	{
		yield return new WaitForSeconds(1);
		
		if(InGamecontroller.SharedInstance.ifMatchDone())
		{
		}
		else
			GameManager.SharedInstance.setGameStateAfter(GAME_STATE.BATSMAN_SELECT_SCREEN, 0);
		yield return new WaitForSeconds(0.03f);
		if(GameStates.currentState == GAME_STATE.INGAME && GameStates.currentState != GAME_STATE.INNINGS_END)
		{
			InGamecontroller.SharedInstance.exitGroundFinish();
			StopCoroutine("skipGroundExiting");
		}
		else
			StopCoroutine("skipGroundExiting");

		GameManager.SharedInstance.blockTouch = false;

	}

	/// <summary>
	/// Applies the batsman's hand; fun mode forces right-handed. A left-hander is the right-hand
	/// model mirrored by a negative z scale with a flipped mesh. For the opponent object named
	/// Opp_BatsMan_RH, the LEFT and RIGHT markers are renamed LEG_SIDE or OFF_SIDE, the names
	/// setopponentState's raycast looks for. It ends by moving to that hand's idle position and
	/// respawning the fielders.
	/// </summary>
	public void setBatsManType(BATSMAN_TYPE type)
	{
		batsManType = (GameManager.SharedInstance.isFunMode)?BATSMAN_TYPE.RH_BATSMAN:type;
		switch(batsManType){
		case BATSMAN_TYPE.RH_BATSMAN:
			transform.localScale = new Vector3(1,1,1);	
			batsManIdlePos = GameObject.FindGameObjectWithTag("RH_BatsMan_idle_Pos").transform;
			skinnedMeshRenderer.sharedMesh = NormalMesh;
			if(!InGamecontroller.SharedInstance.isPlayerBatting){
				if(_instance.transform.name == "Opp_BatsMan_RH"){
						LEFT.transform.name = "LEG_SIDE";
						RIGHT.transform.name = "OFF_SIDE";
				}
			}
			break;
		case BATSMAN_TYPE.LH_BATSMAN:
			transform.localScale = new Vector3(1,1,-1);
			batsManIdlePos = GameObject.FindGameObjectWithTag("LH_BatsMan_idle_Pos").transform;	
			skinnedMeshRenderer.sharedMesh = FlipMesh;
			if(!InGamecontroller.SharedInstance.isPlayerBatting){
				if(_instance.transform.name == "Opp_BatsMan_RH"){
					LEFT.transform.name = "OFF_SIDE";
					RIGHT.transform.name = "LEG_SIDE";
				}
			}
			break;
		}	
		transform.position = batsManIdlePos.position;	
		InGamecontroller.SharedInstance.spawnFielders();	
	}
		
	/// <summary>
	/// Reads one swipe and, if it gives a shot state, rolls the accuracy collider. Inside the
	/// accuracy zone the shot waits for the ball trigger through setCurrentStateAfter polling;
	/// elsewhere it starts at once.
	/// </summary>
	void SwipeHandler()
	{
		BATSMAN_STATES state = objSwipe.GetSwipe();
		if(state != BATSMAN_STATES.NONE)
		{
			BallScript.SharedInstance.moveAccuracyBall = false;
			setDifficultyModeAccuracy();
			if(BallScript.SharedInstance != null && BallScript.SharedInstance.isInAccuracyZone)
			{
				TempState = state;
				InvokeRepeating("setCurrentStateAfter",0,0.01f);
			}
			else
			{
				setCurrentStateTo (state);
			}
		}
	}

		/// <summary>
		/// Decides whether the accuracy bat collider turns on for this shot. When the player bats,
		/// difficulties 0, 1 and 2 from PlayerPrefs accept SHOT_ACCURACY from EARLY to LATE, from
		/// GOOD_LEFT to GOOD_RIGHT, or PERFECT only, and being in the accuracy zone passes at any
		/// of them. Other difficulty values change nothing. When the opponent bats it is a random
		/// roll, and AccuracyColliderWait turns an enabled collider off half a second later.
		/// </summary>
		void setDifficultyModeAccuracy()
		{
			if(InGamecontroller.SharedInstance.isPlayerBatting)
			{
				switch (PlayerPrefs.GetInt ("DifficultyIndex")) {
			
					case 0://Easy
						if (BallScript.SharedInstance.shotAccuracyType >= SHOT_ACCURACY.EARLY && BallScript.SharedInstance.shotAccuracyType <= SHOT_ACCURACY.LATE || BallScript.SharedInstance.isInAccuracyZone)
								AccuracyBatCollider.GetComponent<Collider> ().enabled = true;
					break;
					case 1://Normal
						if (BallScript.SharedInstance.shotAccuracyType >= SHOT_ACCURACY.GOOD_LEFT && BallScript.SharedInstance.shotAccuracyType <= SHOT_ACCURACY.GOOD_RIGHT || BallScript.SharedInstance.isInAccuracyZone)
							AccuracyBatCollider.GetComponent<Collider> ().enabled = true;
					break;
					case 2://Hard
						if (BallScript.SharedInstance.shotAccuracyType == SHOT_ACCURACY.PERFECT || BallScript.SharedInstance.isInAccuracyZone)
							AccuracyBatCollider.GetComponent<Collider> ().enabled = true;
					break;
				}

			}
			else
			{
				switch (PlayerPrefs.GetInt ("DifficultyIndex")) {

					case 0://Easy
						// Random.Range with int bounds returns 0 to 99, so these are 60, 80 and
						// 100 percent chances.
						if (Random.Range (0, 100) < 60)
							AccuracyBatCollider.GetComponent<Collider> ().enabled = true;
						break;
					case 1://Normal
						if (Random.Range (0, 100) < 80)
							AccuracyBatCollider.GetComponent<Collider> ().enabled = true;
						break;
					case 2://Hard
						if (Random.Range (0, 100) < 100)
							AccuracyBatCollider.GetComponent<Collider> ().enabled = true;
						break;
				}
			}

			if(AccuracyBatCollider.GetComponent<Collider> ().enabled){
				StartCoroutine(AccuracyColliderWait());
			}
		}

		IEnumerator AccuracyColliderWait ()
		{
			yield return new WaitForSeconds(0.5f);
				AccuracyBatCollider.GetComponent<Collider> ().enabled = false;
		}

	/// <summary>
	/// Per-tick method for the three idle states. IDLE_STAND waits for a tap, a release on device
	/// or a press in the editor, to go to IDLE_STAND_TO_TAP. That state waits for its clip to end,
	/// then goes to IDLE_TAP and readies the keeper. IDLE_TAP clears the AI run decision and run
	/// count each tick and, in fun mode, starts play once the pitch is shown.
	/// </summary>
	public void idle()
	{
		switch (currentState) {
		case BATSMAN_STATES.IDLE_STAND:
				if(!GameManager.SharedInstance.isFunMode){
					if(!Application.isEditor){
						if(Input.GetMouseButtonUp(0) && !InGamecontroller.SharedInstance.MatchEnd){
							setCurrentStateTo(BATSMAN_STATES.IDLE_STAND_TO_TAP);
						}
					} else {
						if(Input.GetMouseButtonDown(0) && !InGamecontroller.SharedInstance.MatchEnd){
							setCurrentStateTo(BATSMAN_STATES.IDLE_STAND_TO_TAP);
						}
					}	
				}
				break;
			case BATSMAN_STATES.IDLE_STAND_TO_TAP:
				
					if(!animation_Child.isPlaying){
						setCurrentStateTo(BATSMAN_STATES.IDLE_TAP);
						WicketKeeper.SharedInstance.setCurrentStateTo(WICKET_KEEPER_STATES.GET_READY);
					}
			break;
			case BATSMAN_STATES.IDLE_TAP:
				if(GameManager.SharedInstance.isFunMode && !isBatsManOut && InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH && InGamecontroller.SharedInstance.isStartPlayingFunMode && GameManager.SharedInstance.moveOut < 0){
					setBatsManType(batsManType);
					InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_GAMEPLAY);
				}
				
				InGamecontroller.SharedInstance.AIRunDecision = false;
				RunningRuns = 0;
			break;
			}
			
			// Swipes are read only when enabled, ready to play and the player bats, and only when
			// gui.Contains reports none of the five listed screen rectangles.
			if(isEnableSwipeHandler  && InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY && InGamecontroller.SharedInstance.isPlayerBatting && BallScript.SharedInstance != null)
			{
				if(!gui.Contains(0, 0, 150, 150) && !gui.Contains(893, 533, 150, 150) && !gui.Contains(10, 228, 83, 66) && !gui.Contains(496, 155, 317, 57) && !gui.Contains(175, 561, 83, 66)){
					SwipeHandler();				
				}
			}
	}
	
	/// <summary>
	/// Per-tick shot method, the same shape as the other drives and cuts. While setShotSpeed is up
	/// and the current state's clip plays, SetShotspeed retimes it. Otherwise the colliders are
	/// cleared, which in fun or button mode also returns to idle once the clip is over.
	/// </summary>
	void straightDrive()
	{		
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.STRAIGHT_DRIVE, straightDriveLength);
		}
		else
		{
			disableShotColliders();
		}
	}
	
	void onDrive()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.ON_DRIVE, onDriveLength);
		}
		else
		{
			disableShotColliders();
		}
	}
	
	/// <summary>
	/// Redirect state: on its first tick it switches to PULL, so the BIG_SHOT clip is cross-faded
	/// and then replaced by the pull clip.
	/// </summary>
	void bigShot()
	{
		setCurrentStateTo(BATSMAN_STATES.PULL);
	}
	
	void pull()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.PULL, pullLength);
		}
		else
		{
			disableShotColliders();
		}
	}
	
	void hook()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.HOOK, hookLength);
		}
		else
		{
			disableShotColliders();
		}
	}
	
	void legGlance()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.LEG_GLANCE, legGlanceLength);
		}
		else
		{
			disableShotColliders();
		}
	}
	
	/// <summary>
	/// Redirect state: its first tick switches to LEG_GLANCE.
	/// </summary>
	void byeArea()
	{
		setCurrentStateTo(BATSMAN_STATES.LEG_GLANCE);
	}
	
	/// <summary>
	/// Redirect state: its first tick switches to SQUARE_CUT.
	/// </summary>
	void lateCut()
	{
		setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
	}
	
	void squareCut()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.SQUARE_CUT, squareCutLength);
		}
		else
		{
			disableShotColliders();
		}
	}
	
	void coverDrive()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.COVER_DRIVE, coverDriveLength);
		}
		else
		{
			disableShotColliders();
		}
	}
	
	void offDrive()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.OFF_DRIVE, offDriveLength);
		}
		else
		{
			disableShotColliders();
		}
	}
	
	/// <summary>
	/// Clears the colliders every tick, which in fun or button mode returns to idle once the clip
	/// ends.
	/// </summary>
	void skipShot()
	{
		disableShotColliders();
	}
	
	/// <summary>
	/// Moves the batsman along his facing, set by LookAt in the RUN case, at the runner's run
	/// speed.
	/// </summary>
	void run()
	{
		transform.Translate(Runner.SharedInstance.runMoveSpeed * Vector3.forward * Time.deltaTime);
	}
		
	/// <summary>
	/// One-tick state: re-enters RUN, which turns the batsman toward the opposite end.
	/// </summary>
	void cancelRun()
	{
		setCurrentStateTo(BATSMAN_STATES.RUN);
	}
	
	void creaseBatAction()
	{
		transform.Translate(Runner.SharedInstance.runMoveSpeed * Vector3.forward * Time.deltaTime);
	}

	void runnerStand()
	{
	}

	/// <summary>
	/// Waits for the out reaction clip to end, then moves the controller to its batsman exit state.
	/// </summary>
	void dissapointMent()
	{
		if(!animation_Child.isPlaying)
		{
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
		}
	}
	
	/// <summary>
	/// Walks forward at a fixed 8 units per second until skipGroundExiting ends the exit.
	/// </summary>
	void ExitGround()
	{
		transform.Translate(8.0f * Vector3.forward * Time.deltaTime);
	}

	void EnterGround()
	{
	}

	/// <summary>
	/// Finds the shot colliders once, by names built from the state enum: for values 0 to 10 the
	/// name is Collider - followed by the state name. The array has twelve slots and the loop fills
	/// the first eleven. The bat and accuracy colliders are also found by name, and all start
	/// disabled.
	/// </summary>
	void loadShotColliders()
	{
		if(shotColliders == null){
			shotColliders = new Transform[12];
			for(int S = 0;S<11; S++)
			{
				shotColliders[S] = GameObject.Find("Collider - "+(BATSMAN_STATES)S).transform;
				shotColliders[S].GetComponent<Collider>().enabled=false;
			}
		}
		if(batCollider == null){
			batCollider = GameObject.Find("Batt").transform;	
			batCollider.GetComponent<Collider>().enabled=false;
		}
		if(AccuracyBatCollider == null){
			AccuracyBatCollider = GameObject.Find("Collider - Accuracy BAT").transform;
			AccuracyBatCollider.GetComponent<Collider>().enabled=false;
		}
	}

	/// <summary>
	/// Clears every shot collider, then enables the one for the given state plus the bat collider.
	/// A state whose value is past the array length, or any state while the fire-ball power is in
	/// use, leaves all of them off.
	/// </summary>
	void enableShotCollider(BATSMAN_STATES state)
	{
		if(_currentState == (new CurrentState (idle)))
			return;
		
		disableShotColliders();
		
		if((int)state >= shotColliders.Length || InGamecontroller.SharedInstance.use_Power_FireBall)
			return;
		
		shotColliders[(int)state].GetComponent<Collider>().enabled=true;
		batCollider.GetComponent<Collider>().enabled=true;

	}

	/// <summary>
	/// Turns off the eleven shot colliders and the bat. In fun or button mode it also ends a
	/// finished shot once the clip stops. An out batsman returns to IDLE_STAND, and one whose ball
	/// touched neither bat nor body returns to IDLE_STAND_TO_TAP. Shot methods call this each tick
	/// outside their timing window.
	/// </summary>
	void disableShotColliders()
	{
		for(int S = 0;S<11; S++)
		{
			shotColliders[S].GetComponent<Collider>().enabled=false;
		}
		batCollider.GetComponent<Collider>().enabled=false;
		if(GameManager.SharedInstance.isFunMode || GameManager.SharedInstance.isButtonMode){
			if(isBatsManOut && !animation_Child.isPlaying){
				SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);	
			}else {
				if(!animation_Child.isPlaying){
					if(GameManager.SharedInstance.isFunMode || GameManager.SharedInstance.isButtonMode){
						if(!BallScript.SharedInstance.isHitToBat && !BallScript.SharedInstance.isHitToBody){
							setCurrentStateTo(BATSMAN_STATES.IDLE_STAND_TO_TAP);	
						}
					}	
				}
			}
		}
	}

	/// <summary>
	/// Raises setShotSpeed. This starts SetShotspeed retiming in the shot methods and releases a
	/// swipe shot waiting in setCurrentStateAfter.
	/// </summary>
	public void BallTriggerEvent()
	{
		setShotSpeed = true;
	}
	
	/// <summary>
	/// Retimes the shot clip so it ends as the ball covers the cursor-to-pos gap. Example: a 2 unit
	/// gap at 20 units per second gives time 0.1 s, so a 0.8 s clip gets target speed 8.
	/// normalizedSpeed moves toward that target, clamped to at least 1, by a Lerp factor of
	/// Time.deltaTime times time, and Sample applies it at once.
	/// </summary>
	void SetShotspeed(BATSMAN_STATES state, float animationLength)
	{	
		// For a yorker the speed is not changed.
		if(BallIndicatorScript.SharedInstance.ballLenghtType == BALL_LENGTH_TYPES.YORKER)
			return;
		
		float distancTop = Vector3.Distance(BallCursor.position, pos.position);
		float velocity = BallScript.SharedInstance.getBallTransform().GetComponent<Rigidbody>().velocity.magnitude;
		
		float time = distancTop/velocity;
	
		// Once the ball is at least as far from the cursor as pos is, setShotSpeed drops and the
		// retiming window closes.
		if(Vector3.Distance(BallCursor.position, BallScript.SharedInstance.getBallTransform().position)>=distancTop)
		{
			setShotSpeed = false;
		}
		else
		{
			animationShotSpeed = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].length / time;
			animation_Child[InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].name].normalizedSpeed = Mathf.Lerp(animation_Child[InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].name].normalizedSpeed, Mathf.Clamp(animationShotSpeed,1.0f,animationShotSpeed), Time.deltaTime*time);
			animation_Child.Sample();

			
		}
	}

	public void OpponentHandler()
	{
		setopponentState();
	}


	/// <summary>
	/// Chooses the opponent batsman's shot. A raycast from the ball along its forward direction on
	/// layer 11 sets the ball on line when it hits OFF_SIDE, FRONT_SIDE, LEG_SIDE or anything
	/// tagged BatsMan; otherwise the shot is skipped. MarkType is the spin direction, negated for a
	/// left-hander. The shot then comes from ball length, MarkType from -2 to 2 and legSideShot;
	/// other values choose nothing.
	/// </summary>
	public void setopponentState()
	{
		int MarkType = BallIndicatorScript.SharedInstance.getSpinDirection();
		bool isBallOnLine = false;
		bool legSideShot = false;
		if(Physics.Raycast(BallScript.SharedInstance.getBallTransform().position, BallScript.SharedInstance.getBallTransform().forward, out hit, 1000f, layerMask)){
		}
		if(hit.transform != null){
			if(hit.transform.name == "OFF_SIDE" || hit.transform.name == "FRONT_SIDE" || hit.transform.name == "LEG_SIDE" || hit.transform.tag == "BatsMan"){
				isBallOnLine = true;
			}
		}
		legSideShot = (batsManType == BATSMAN_TYPE.LH_BATSMAN)?true:false; 
		if(batsManType == BATSMAN_TYPE.LH_BATSMAN){
			MarkType = -1 * MarkType;
		}

		// legSideShot starts as the batsman's hand. It is flipped when the ball is on or
		// drifting toward the leg side, so it chooses between leg-side (true) and off-side shots.
		if(BallScript.SharedInstance.getBallTransform().position.x >= 0.0f && (hit.transform != null && hit.transform.name != "OFF_SIDE") || (hit.transform != null && hit.transform.name == "LEG_SIDE") || (BallScript.SharedInstance.getBallTransform().position.x >= -1.5f && MarkType > 0 && hit.transform != null && hit.transform.name == "FRONT_SIDE") || (BallScript.SharedInstance.getBallTransform().position.x >= -1.3f && MarkType > 0 && hit.transform != null && hit.transform.tag == "BatsMan")){	
			legSideShot = !legSideShot;
		}

		if(!isBallOnLine)
		{
			setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
			
		}
		if(isBallOnLine)
		{
			// Example: a bouncer with MarkType 2 and legSideShot true gives PULL, and a good
			// length ball with MarkType 0 is a straight drive whichever the side.
			switch(BallIndicatorScript.SharedInstance.ballLenghtType)
			{	
				case BALL_LENGTH_TYPES.BOUNCER:
					switch(MarkType)
					{
						case -2:
							if(legSideShot)
								setCurrentStateTo(BATSMAN_STATES.PULL);
							else
								setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
							break;
							
						case -1:
						case 0:
							if(legSideShot) 
								setCurrentStateTo(BATSMAN_STATES.HOOK);
							else 
								setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
							break;
	
						case 1:
							if(legSideShot)
								setCurrentStateTo(BATSMAN_STATES.HOOK);
							else 
								setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
							break;
				
						case 2:
							if(legSideShot)
								setCurrentStateTo(BATSMAN_STATES.PULL);
							else
								setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
							break;
					}
					break;
						
				case BALL_LENGTH_TYPES.SHORT_PITCHED:
					
					switch(MarkType)
					{
						case -2:
							if(legSideShot)
								setCurrentStateTo(BATSMAN_STATES.LEG_GLANCE);
							else
								setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
							break;
							
						case -1:
						case 0:
							if(legSideShot) 
								setCurrentStateTo(BATSMAN_STATES.LEG_GLANCE);
							else 
								setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
							break;
						
						case 1:
						case 2:
							if(legSideShot) 
								setCurrentStateTo(BATSMAN_STATES.LEG_GLANCE);
							else 
								setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
							break;
					}
					break;
					
				// Yorkers share the drive choices with full and good length balls, but
				// SetShotspeed leaves a yorker's clip speed alone.
				case BALL_LENGTH_TYPES.YORKER: 
				case BALL_LENGTH_TYPES.FULL_PITCHED:
				case BALL_LENGTH_TYPES.GOOD_LENGTH:
					switch(MarkType)
					{
						case -2:
						case -1:
						if(legSideShot) 
							setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
						else 
							setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
						break;

						case 0:			
							setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
							break;
							
						case 1:
							if(legSideShot)
								setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
							else 
								setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
							break;
						
						case 2:
							if(legSideShot) 
								setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
							else 
								setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
							break;
					}
					break;					
			}
		}

	}

	/// <summary>
	/// Handles crease triggers while running. A crease line counts a run only if the run was not
	/// cancelled, the batsman was outside the crease, is not out and the ball has not reached the
	/// boundary. Either way he is then inside the crease at that end, the run button flag is set
	/// and the cancel mark clears. CreasePoint starts the crease-bat state and CreaseEnd stops him
	/// standing.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{

		switch (other.tag) {

		case "CreasePoint":
			setCurrentStateTo (BATSMAN_STATES.CREASE_BAT);
			break;
		case "CreaseLine_WK":
                
                if (!runCancel && !insideCrease && !isBatsManOut && !BallScript.SharedInstance.isHitToBoundaryLine)
                {
                    RunComplete();
                }
				
				insideCrease = true;
				isBatsmanAtKeeperEnd = true;
				InGamecontroller.SharedInstance.toggleRunButton = true;
                runCancel = false;
				break;
		
		case "CreaseLine_Umpire":

                if (!runCancel && !insideCrease && !isBatsManOut && !BallScript.SharedInstance.isHitToBoundaryLine)
                {
                    RunComplete();
                }

                insideCrease = true;
                isBatsmanAtKeeperEnd = false;
                InGamecontroller.SharedInstance.toggleRunButton = true;
                runCancel = false;
                break;
        case "CreaseEnd":
				isBatsmanAtCreaseEndLine = true;
				setCurrentStateTo (BATSMAN_STATES.RUNNER_STAND);
				break;


		}

	}

	/// <summary>
	/// Adds one run to the ball's count, the match total and BatsmanObject's score.
	/// </summary>
	void RunComplete()
	{
		RunningRuns ++;
		InGamecontroller.SharedInstance.CurrentMatchRuns ++;
		BatsmanObject.BatsmanRuns ++;
	}

	void removeRuns()
	{
	}

	/// <summary>
	/// Swaps striker and runner records and clears the pending flag; the callers shown check
	/// isStrikeChanged before calling it.
	/// </summary>
	public void StrikeChange()
	{
		isStrikeChanged = false;
		Player_Details temp = BatsmanObject;
		BatsmanObject = RunnerObject;
		RunnerObject = temp;
	}
}
