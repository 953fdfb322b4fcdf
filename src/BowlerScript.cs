using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives the bowler through a state machine: each state sets the per-frame delegate and animation
/// speed, then cross-fades the matching clip on the child armature.
/// </summary>
public class BowlerScript : MonoBehaviour {

	private static BowlerScript _instance = null;

	// Access instance in order to access the functions and variables in other scripts
	public static BowlerScript SharedInstance {
		get {
			if(_instance == null) {
				// Lazily found on first access, so it stays null if no BowlerScript exists in the
				// scene.
				_instance = FindObjectOfType(typeof(BowlerScript)) as BowlerScript;
			}
			return _instance;
		}
	}

	public BOWLER_STATES currentState;
	/// <summary>
	/// Invoked every frame from Update while the game is in the INGAME state; null means no state
	/// has been set yet.
	/// </summary>
	public CurrentState _currentState;
	// Delegate implementation for BowlerScript Class
	public delegate void CurrentState();

	public BOWLER_TYPE bowlerType;

	public AnimationClip[] animationClip;

	private Animation animation_Child;				// Scene's armature in which animation resides
	private Animation animation_Parent;

	public Transform BallToThrow;					// Ball Object used in script
	public Transform BallReleasePosition;			// PAwn's hand (referenced)

	public float animationSpeed;					// used to make the pawn move faster and slower
	public float BallThrowAnimationSpeed;			// Ball Throw animation speed of the pawn
	public float ballReleaseNormalizedTime;			// specific time in the animation when the ball should b thrown
	public float delayForIdealToRun;				// Used to give delay before bowler Reaches to his runcycle
	// in runcycle

	public Player_Details BowlerObject;				// Gets details of the bowler from the game manager

	public GameObject Fielder;

	public SkinnedMeshRenderer SkinMeshRenderer;

	public Transform ReturnBackLeftPosition;
	public Transform ReturnBackRightPosition;

	public bool releaseBall;
	private string clipname;                        // Used to get the clipname of the current animation


	public int bowlerRunsAtStartOfOver;				// store the bowler's runs at the start of the over

	public float IdleAnimSpeed;						// Idle animation play speed in fixed update
	public float idleToRunPoseAnimSpeed;			// Idle to run animation play speed in fixed update
	public float RunCycleAnimationSpeed;			// Bowler run animation play speed in fixed update
	public bool ThrowBall = false;					// Check whether bowler can throw the ball or not

	public Transform ball;

	public Transform FastBowlerPos;					// Fast Bowler position reference
	public Transform SpinBowlerPos;					// Spin Bowler position reference

	// Start the bowler and give starting position & animation
	public void StartBowler () {

		// Animations are cached on first start, so StartBowler can be called again for each ball
		// without repeated lookups.
		if(animation_Parent == null)
		{
			animation_Parent = this.GetComponent<Animation>();
		}
		if(animation_Child == null)
		{
			// The clip-playing Animation is on the first child, so the armature must stay at child
			// index 0.
			animation_Child =  gameObject.transform.GetChild(0).GetComponent<Animation>();
		}
		transform.eulerAngles = new Vector3(0f, 0f, 0f);

		// Use to change the bowler's animation as well as its initial state
		setCurrentStateTo(BOWLER_STATES.IDLE);
	}

	/* Used to set bowlers object details and store bowlers current runs in order to check how many
	 * runs he had given in the current over after over ends
	 */	
	public void SetBowlerDetailsObject() {
		if (InGamecontroller.SharedInstance.isPlayerBatting) {
			// The bowler comes from the team that is not batting, indexed by the game manager's
			// current bowler index.
			BowlerObject = GameManager.SharedInstance.OpponentTeam [GameManager.SharedInstance.BowlerIndex];
		}
		else {
			BowlerObject = GameManager.SharedInstance.PlayerTeam [GameManager.SharedInstance.BowlerIndex];
		}


		SetBowlerType (BowlerObject.BowlerBowlingType);
		// Snapshots the match total so the runs conceded in this over can be worked out when the
		// over ends.
		InGamecontroller.SharedInstance.RunsAtStartOfOver = InGamecontroller.SharedInstance.CurrentMatchRuns;

		if (InGamecontroller.SharedInstance.isPlayerBatting) {
			InGamecontroller.SharedInstance.fourHitCount_serialHitter = 0;
			InGamecontroller.SharedInstance.fourHitCount_BoundaryBlaster = 0;
			InGamecontroller.SharedInstance.sixHitCount_POWER_HITTER = 0;
			InGamecontroller.SharedInstance.sixHitCount_ThunderBlade = 0;

			InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_20 = InGamecontroller.SharedInstance.CurrentMatchRuns;
			InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_30 = InGamecontroller.SharedInstance.CurrentMatchRuns;
			InGamecontroller.SharedInstance.Check_BALL_BLASTER = true;
			InGamecontroller.SharedInstance.Check_GOLDEN_OVER_BAT = true;
		} else {
			InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount = 0;
			InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount = 0;
			InGamecontroller.SharedInstance.Check_BATSMEN_DILEMMA = true;
			InGamecontroller.SharedInstance.Check_BATSMEN_NIGHTMARE = true;
		}

		// Bowler's own runs at the start of the over, kept to compare against once the over
		// finishes.
		bowlerRunsAtStartOfOver = BowlerObject.BowlerRuns;

		if (InGamecontroller.SharedInstance.isPlayerBatting) {
			if(GameManager.SharedInstance.isFunMode)
			{
				InGamecontroller.SharedInstance.FieldingIndex = 0;
			}
			else
			{
				// Random.Range with ints excludes the upper bound, so this picks a field setting
				// from 0 to 9.
				InGamecontroller.SharedInstance.FieldingIndex = Random.Range(0,10);
			}
			InGamecontroller.SharedInstance.spawnFielders();
		}

		BowlerObject.goodBallsThrown = 0;
		GameManager.SharedInstance.OverChange = false;
	}

	//Change the bowlers current state
	public void setCurrentStateTo(BOWLER_STATES state)
	{
		currentState = state;
		// Function pointer to a state change or animation change
		// Different animation will be invoked in the current state changed
		switch (state) 
		{

		case BOWLER_STATES.IDLE:

			// Use to set bowler type and position
			SpawnBowler();

			// Idle does nothing per frame; the bowler waits here until something else moves the
			// state on.
			_currentState = new CurrentState(idle);
			animationSpeed = IdleAnimSpeed;

			this.Fielder.gameObject.SetActive(false);
			break;
		case BOWLER_STATES.IDLE_TO_RUN_POSE:

			_currentState = new CurrentState(idleToRunPose);
			animationSpeed = idleToRunPoseAnimSpeed;

			// Handling Left handed and Right handed bowler
			if(bowlerType == BOWLER_TYPE.SPIN_BOWLER)
			{
				// Parent run-up clip: spin uses BOWLER_SPIN_RUN for a left-side bowler and the clip
				// two after it for a right-side one; pace does the same from BOWLER_FAST_RUN.
				animation_Parent.clip = animationClip
					[(int)BOWLER_STATES.BOWLER_SPIN_RUN + (InGamecontroller.SharedInstance.isLeftSideBowler ? 0: 2)];
			}
			else
			{
				animation_Parent.clip = animationClip
					[(int)BOWLER_STATES.BOWLER_FAST_RUN + (InGamecontroller.SharedInstance.isLeftSideBowler ? 0: 2)];
			}

			animation_Parent.Play();

			SkinMeshRenderer.enabled = true;

			BallReleasePosition.GetComponent<Renderer>().enabled = true;

			BallScript.SharedInstance.setRendererOff();

			InGamecontroller.SharedInstance.isSelectPowerUp = true;

			break;
		case BOWLER_STATES.RUNCYCLE:

			_currentState = new CurrentState(runCycle);
			animationSpeed = RunCycleAnimationSpeed;

			// The ball is counted when the run-up starts, not when it is released.
			InGamecontroller.SharedInstance.NoOfBallsThrown ++;

			if(InGamecontroller.SharedInstance.isPlayerBatting == false ||
			   GameManager.SharedInstance.isBackview == false)
			{
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.FOLLOW_BOWLER);
			}

			// Integer range 0 to 99, so values 0 to 70 (71 of 100) show the bowler-to-batsman
			// banner and the rest show batsman details.
			if(Random.Range(0, 100) <= 70)
			{
				Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_BOWLER_TO_BATSMAN_DETAILS);
			}
			else
			{
				Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_BATSMAN_DETAILS);
			}

			// Each delivery is recorded as a good ball when the run begins.
			InGamecontroller.SharedInstance.BallsTypeList.Add(BALL_TYPE.GOOD_BALL);

			InGamecontroller.SharedInstance.showLaftButton = true;

			MySound.playSound(SOUND_CLIP.CROWD_MEDIUM, this.transform, false, 0.8f);

			if(InGamecontroller.SharedInstance.isFreeHit)
			{
				InGamecontroller.SharedInstance.isResetFreeHitFlag = true;
			}

			break;
		case BOWLER_STATES.THROWBALL:

			_currentState = new CurrentState(throwBall);
			animationSpeed = BallThrowAnimationSpeed;

			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.READY_TO_PLAY);

			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_RUNUP);

			InGamecontroller.SharedInstance.showLaftButton = false;
			// Arms the release; throwBall creates the ball once the clip passes its release point
			// and then clears this flag.
			releaseBall = true;

			if(InGamecontroller.SharedInstance.use_Power_SpeedBall ||
			   InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
			{
				BallIndicatorScript.SharedInstance.isNoBall = false;
			}

			InGamecontroller.SharedInstance.isSelectPowerUp = false;

			break;

		case BOWLER_STATES.BODY_SETTLEMENT_1:

			_currentState = new CurrentState(bodySettlement);

			break;
		case BOWLER_STATES.WALKCYCLE:

			_currentState = new CurrentState(walkCycle);
			animationSpeed = 1.2f;

			this.transform.localEulerAngles = InGamecontroller.SharedInstance.isLeftSideBowler ? 
				ReturnBackLeftPosition.localEulerAngles: ReturnBackRightPosition.localEulerAngles;

			break;
		case BOWLER_STATES.FIELDER:

			_currentState = new CurrentState(fielder);

			this.Fielder.transform.position = this.transform.position;
			this.Fielder.transform.rotation = this.transform.rotation;

			this.Fielder.SetActive(true);

			SetBowlerType (this.bowlerType);

			this.transform.gameObject.SetActive(false);

			// Returns early so no clip is played on the bowler, who is now hidden while the
			// fielder object takes over at his position.
			return;
		case BOWLER_STATES.BOWLER_RETURN_BACK:

			_currentState = new CurrentState(bowlerReturnBack);
			SkinMeshRenderer.enabled = true;
			animationSpeed = 1.8f;
			transform.position = InGamecontroller.SharedInstance.isLeftSideBowler ? ReturnBackLeftPosition.position:
			ReturnBackRightPosition.position;
			break;


		}
		// Same funtion for both fast and spin bowler because these functions are belong to parent object clipNames
		// Use this function only when the bowler is actually sttoing at the crease and throwing the ball
		if (bowlerType == BOWLER_TYPE.SPIN_BOWLER && currentState != BOWLER_STATES.BOWLER_RETURN_BACK)
		{
			// Spin clips sit five slots after the matching pace clips, so the state value is
			// shifted by 5 to index them. The check reads currentState, which was set above to the
			// unshifted state.
			state = state+5;
		}

		// The clip is added to the child Animation on first use, so indexing it by name below
		// always finds a state.
		if(animation_Child[animationClip[(int)state].name] == null)
		{
			animation_Child.AddClip(animationClip[(int)state], animationClip[(int)state].name);
		}
		// Stopping before and after assigning the clip makes the cross-fade start the new clip
		// from its beginning.
		animation_Child.Stop();
		clipname = animationClip[(int)state].name;
		animation_Child[animationClip[(int)state].name].speed = animationSpeed;
		animation_Child.clip = animationClip[(int)state];
		animation_Child.Stop();
		animation_Child.CrossFade(animationClip[(int)state].name);
	}

	// State Machine Implementation
	private void Update() {
		if (_currentState != null) {
			if (GameStates.currentState == GAME_STATE.INGAME) {
				// Bowler logic pauses whenever the game leaves the INGAME state.
				_currentState.Invoke ();
			}
		}
	}

	// Bowler Functions

	// Idle Animation Play
	public void idle()
	{
	}

	// Move from idle to run pose
	public void idleToRunPose()
	{
		// Moves straight to the run cycle on the next frame; the parent run-up clip keeps playing
		// on its own.
		setCurrentStateTo(BOWLER_STATES.RUNCYCLE);
	}

	// Run CYCLE Animation
	public void runCycle()
	{

	}

	// Delay before the bowler is allowed to throw the ball
	IEnumerator waitToThrowBall(float sec)
	{
		yield return new WaitForSeconds(sec);

		this.ThrowBall = true;
	}

	// Throw Ball Animation
	public void throwBall()
	{
		// Normalized time of the current clip, where 0 is the start and 1 is one full play.
		float percentage = getHowMuchAnimTimefinished(clipname);

		if(bowlerType == BOWLER_TYPE.FAST_BOWLER || bowlerType == BOWLER_TYPE.MEDIUM_FAST_BOWLER)
		{

			// Pace bowlers release once more than 60% of the delivery clip has played; releaseBall
			// keeps this to one ball per delivery.
			if(releaseBall == true && percentage>0.6f) // this is flag should be set true
			{
				if(InGamecontroller.SharedInstance.isPlayerBatting) {
					SwipeAnimation.SharedInstance.playSwipeAnimation();
				}
				CreateBall();
				releaseBall = false;
				ThrowBall = false;
			}
		}
		else if(bowlerType == BOWLER_TYPE.SPIN_BOWLER) 
		{
			// Spin bowlers release later, at 83% of their delivery clip.
			if(releaseBall == true && percentage>=0.83f)  // this is flag should be set true
			{
				if(InGamecontroller.SharedInstance.isPlayerBatting) {
					SwipeAnimation.SharedInstance.playSwipeAnimation();
				}
				CreateBall();
				releaseBall = false;
				ThrowBall = false;
			}
		}
		// Change bowling state when the clip is done playing
		if(animation_Child.isPlaying == false && releaseBall == false)
		{
			setCurrentStateTo(BOWLER_STATES.BODY_SETTLEMENT_1);
		}
	}

	// Used to settle the body after the bowler has released the ball
	public void bodySettlement()
	{
		// Checks the parent Animation, not the child. In fun mode the bowler stays in settlement
		// and never becomes a fielder.
		if(this.GetComponent<Animation>().isPlaying == false && GameManager.SharedInstance.isFunMode == false)
		{
			setCurrentStateTo(BOWLER_STATES.FIELDER);
		}
	}

	// Used to change the bowler's animation from bodySettlement to fielding without changing his position
	private void fielder()
	{
		SkinMeshRenderer.enabled = false;
	}

	// Create the ball at the bowler's hand(referenced)
	void CreateBall() {

		// Swipe batting is only turned on in the normal swipe mode, not in fun or button mode.
		if (GameManager.SharedInstance.isFunMode == false && GameManager.SharedInstance.isButtonMode == false) 
		{
			BatsmanScript.SharedInstance.isEnableSwipeHandler = true;
		}
		BallReleasePosition.GetComponent<Renderer> ().enabled = false;
		BallScript.SharedInstance.PitchCollider.GetComponent<Collider> ().enabled = true;

		// The ball is created once and then reused, being reactivated and repositioned for each
		// later delivery.
		if(ball == null) {
			ball = Instantiate(BallToThrow, BallReleasePosition.position, Quaternion.identity) as Transform;
		}
		else {
			ball.gameObject.SetActive(true);
			ball.transform.position = BallReleasePosition.position;
			ball.transform.GetComponent<Rigidbody>().isKinematic = false;
			// The reused ball is turned to face its target again, since the instance keeps its
			// last rotation.
			BallScript.SharedInstance.useTranslate = 1;
			BallScript.SharedInstance.transform.LookAt(BallScript.SharedInstance.target);
			BallScript.SharedInstance.setRendererON();
		}

		if(GameManager.SharedInstance.isFunMode) {
			InGamecontroller.SharedInstance.no_FunBallsPlayed ++;
		}
	}

	// Used to set bowler type and position
	public void SetBowlerType(BOWLER_TYPE Type) {
		// Fun mode always uses a spin bowler whatever type is passed in.
		bowlerType = GameManager.SharedInstance.isFunMode?BOWLER_TYPE.SPIN_BOWLER : Type;

		switch(bowlerType)
		{
		case BOWLER_TYPE.FAST_BOWLER:
		case BOWLER_TYPE.MEDIUM_FAST_BOWLER:

			this.transform.position = FastBowlerPos.position;
			break;

		case BOWLER_TYPE.SPIN_BOWLER:

			this.transform.position = SpinBowlerPos.position;
			break;
		}
	}

	// Move the bowler back to his initial position
	public void BowlertoInitialPosition()
	{
		switch(bowlerType)
		{
		case BOWLER_TYPE.FAST_BOWLER:
		case BOWLER_TYPE.MEDIUM_FAST_BOWLER:

			this.transform.position = FastBowlerPos.position;
			break;

		case BOWLER_TYPE.SPIN_BOWLER:

			this.transform.position = SpinBowlerPos.position;
			break;

		}
	}

	// check whether the bowler has reached the initial position or not
	public bool checkatinitialPosition()
	{
		// Exact Vector3 equality, which Unity treats as approximate, so this holds only after a
		// position was set directly, not after movement.
		if(bowlerType == BOWLER_TYPE.FAST_BOWLER)
		{
			if(this.transform.position == FastBowlerPos.position)
			{
				return true;
			}
			else{
				return false;
			}
		}
		else if(bowlerType == BOWLER_TYPE.MEDIUM_FAST_BOWLER)
		{
			if(this.transform.position == FastBowlerPos.position)
			{
				return true;
			}
			else{
				return false;
			}
		}
		if(this.transform.position == SpinBowlerPos.position)
		{
			return true;
		}
		else{
			return false;
		}
	}

	// Use to set bowler type and position
	public void SpawnBowler()
	{
		SetBowlerType (this.bowlerType);
	}

	// Bowler returning back after bowling
	void bowlerReturnBack()
	{
	}

	// Move the bowler off to side of the crease after bowling
	void walkCycle()
	{
		// Walks forward at 9 units per second regardless of frame rate.
		transform.Translate(9f * Vector3.forward * Time.deltaTime);
	}

	// Return how much of the clip has been played (normalized)
	public float getHowMuchAnimTimefinished(string animationName) {
		// Throws if the clip name has not yet been added to the child Animation.
		return animation_Child [animationName].normalizedTime;
	}
}
