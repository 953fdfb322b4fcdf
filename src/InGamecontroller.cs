using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the match: the INGAME_STATES machine for every ball, the innings (runs, balls, overs,
/// extras, wickets and each player's figures), the ends of overs, innings and match, the in-match
/// buttons and the computer's run decisions.
/// </summary>
public class InGamecontroller : MonoBehaviour
{
	private static InGamecontroller _instance = null;

	public INGAME_STATES currentState;
	public bool isPlayerBatting;
	public bool isLeftSideBowler;
	public bool showPlayerSelectScreenAtStart = true;

	// Scene references.
	public Transform[] RunPositons;
	public Transform ExitPosition;
	public Transform BatsManEnterPosition;
	public AnimationClip[] BatsmanAnimationClips;
	public GameObject stumps;
	public GameObject ingameHUD;
	public Transform[] fielders;
	public Transform[] fieldingPositions;
	public int FieldingIndex;

	// Power-ups.
	public bool use_Power_FireBall;
	public bool use_Power_VampireBatsMan;
	public bool use_Power_BallMadUmpire;
	public bool use_Power_BatMadUmpire;
	public bool use_Power_SpringBat;
	public bool use_Power_SpeedBall;
	public bool isSelectPowerUp;

	public bool isFreeHit;
	public bool isResetFreeHitFlag;
	public bool isLaftShot;
	public bool showLaftButton;
	public bool showSideSelectionBtn = true;

	// Innings.
	public int CurrentMatchRuns;
	public int RunsAtStartOfOver;
	public int NoOfOversDone;
	public int goodBallCnt;
	public int TotalGameExtras;
	public int WicketCount;
	public int TotalOversToPlay;
	public int TotalWickets;
	public int TargetRuns;
	public int inningsCount = 1;
	public int NoOfBallsThrown;
	public List<BALL_TYPE> BallsTypeList = new List<BALL_TYPE>();
	public int CurrentCoinsEarned;
	public bool MatchEnd;
	public UMPIRE_DECISION lastDecision;

	// Fun mode.
	public bool isStartPlayingFunMode;
	public int no_FunBallsPlayed;

	// Running.
	public bool AIRunDecision;
	public bool takeRunDecision;
	public bool toggleRunButton;

	// Achievements.
	public int Achievement_RunsAtStartOfOver_20;
	public int Achievement_RunsAtStartOfOver_30;
	public int fourHitCount_serialHitter;
	public int fourHitCount_BoundaryBlaster;
	public int sixHitCount_POWER_HITTER;
	public int sixHitCount_ThunderBlade;
	public bool Check_BALL_BLASTER;
	public bool Check_GOLDEN_OVER_BAT;
	public bool Check_BATSMEN_DILEMMA;
	public bool Check_BATSMEN_NIGHTMARE;
	public int THE_DESOLATOR_overWicketCount;
	public int THE_WRECKING_BALL_overWicketCount;

	private float stateTime;
	private int runsAtStartOfBall;
	// Wickets on consecutive balls of the over, for the hat-trick checks.
	private int wicketsInARow;
	private bool ballDone;
	private bool startBatsman = true;
	private float ballAtKeeperTime = -1;

	public static InGamecontroller SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(InGamecontroller)) as InGamecontroller;
			}
			return _instance;
		}
	}

	void Start()
	{
		// The match set-up the menus saved before loading this scene.
		isPlayerBatting = PlayerPrefs.GetInt("isPlayerBatting") == 1;
		TotalOversToPlay = PlayerPrefs.GetInt("TotalOversToPlay");
		GameManager.SharedInstance.isBattingOnly = PlayerPrefs.GetInt("isBattingOnly") == 1;
		GameManager.SharedInstance.isBowlingOnly = PlayerPrefs.GetInt("isBowlingOnly") == 1;
		GameManager.SharedInstance.isBattingBowling = PlayerPrefs.GetInt("isBattingBowling") == 1;
		GameManager.SharedInstance.isPlayerTeamWin = false;
		GameManager.SharedInstance.isMatchDraw = false;
		TotalWickets = GameManager.SharedInstance.isChallengeMode ? PlayerPrefs.GetInt("TotalWicketCount") : GameManager.SharedInstance.PlayerTeam.Count - 1;
		TargetRuns = GameManager.SharedInstance.isChallengeMode ? PlayerPrefs.GetInt("TargetRuns") : 0;
		setPowerUps();
		setCurrentInGameStateTo(INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW);
		// A match entered straight from the mode screen, or replayed from the result, still opens
		// with the pair selection.
		if(GameStates.currentState == GAME_STATE.INGAME || GameStates.currentState == GAME_STATE.GAME_DECISION)
			GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
		if(GameManager.SharedInstance.isChallengeMode)
		{
			// The challenge first shows its target; continueOnTargetScreen starts the chase.
			setCurrentInGameStateTo(INGAME_STATES.TARGET_SCREEN);
		}
		else
		{
			GameManager.SharedInstance.setGameStateAfter(GAME_STATE.START_BATSMAN_SELECT_SCREEN, 4);
		}
	}

	/// <summary>
	/// The challenge's target, shown until continueOnTargetScreen starts the chase.
	/// </summary>
	void OnGUI()
	{
		if(currentState != INGAME_STATES.TARGET_SCREEN)
			return;
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_TARGET_SCREEN_BG);
		gui.Label(180, 250, 600, 140, "TARGET " + TargetRuns + " RUNS IN " + TotalOversToPlay * 6 + " BALLS", 36, Color.white, TextAnchor.MiddleCenter);
	}

	/// <summary>
	/// A power-up is in use for this match when the player owns it and it fits the player's role.
	/// </summary>
	void setPowerUps()
	{
		use_Power_SpringBat = isPlayerBatting && Store.SharedInstance.isUnLock(STORE.SPRING_BAT);
		use_Power_VampireBatsMan = isPlayerBatting && Store.SharedInstance.isUnLock(STORE.VAMPIRE_BATSMAN);
		use_Power_BatMadUmpire = isPlayerBatting && Store.SharedInstance.isUnLock(STORE.BAT_MAD_UMPIRE);
		use_Power_FireBall = !isPlayerBatting && Store.SharedInstance.isUnLock(STORE.FIRE_BALL);
		use_Power_SpeedBall = !isPlayerBatting && Store.SharedInstance.isUnLock(STORE.SPEED_BALL);
		use_Power_BallMadUmpire = !isPlayerBatting && Store.SharedInstance.isUnLock(STORE.BALL_MAD_UMPIRE);
	}

	#region State machine
	/// <summary>
	/// Entering a state runs its set-up once; setting the state it is already in does nothing, so
	/// per-frame callers may repeat it.
	/// </summary>
	public void setCurrentInGameStateTo(INGAME_STATES state)
	{
		if(currentState == state && stateTime > 0)
			return;
		currentState = state;
		stateTime = Time.time;

		switch(state)
		{
		case INGAME_STATES.SHOW_PITCH:
			if(startBatsman)
			{
				startBatsman = false;
				BatsmanScript.SharedInstance.StartBatsMan();
				Runner.SharedInstance.StartRunner();
			}
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_PITCH);
			break;
		case INGAME_STATES.SET_GAMEPLAY:
			ballDone = false;
			ballAtKeeperTime = -1;
			runsAtStartOfBall = CurrentMatchRuns;
			lastDecision = UMPIRE_DECISION.NODDING;
			takeRunDecision = false;
			AIRunDecision = false;
			isLaftShot = false;
			BowlerScript.SharedInstance.gameObject.SetActive(true);
			BowlerScript.SharedInstance.StartBowler();
			BallScript.SharedInstance.resetBallVariables();
			BallScript.SharedInstance.useTranslate = -1;
			BallIndicatorScript.SharedInstance.indicatorCurrentValue = 0;
			BatsmanScript.SharedInstance.isBatsManOut = false;
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			Runner.SharedInstance.StartRunner();
			WicketKeeper.SharedInstance.setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
			spawnFielders();
			// The computer takes its stance at once; the player taps to take it.
			if(!isPlayerBatting)
				BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND_TO_TAP);
			break;
		case INGAME_STATES.START_BOWLING:
			// The speed ball is bowled at the gauge's full speed.
			BallScript.SharedInstance.bowlingSpeed = use_Power_SpeedBall ? BallIndicatorScript.SharedInstance.bowlingMaxSpeed : BallIndicatorScript.SharedInstance.GetBowlingspeed();
			BowlerScript.SharedInstance.setCurrentStateTo(BOWLER_STATES.IDLE_TO_RUN_POSE);
			break;
		case INGAME_STATES.BOWLER_RETURN_BACK:
			endOfBall();
			break;
		case INGAME_STATES.BATSMAN_EXIT_GROUND:
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.EXIT_GROUND);
			break;
		}
	}

	/// <summary>
	/// Called every frame, in the GUI pass, while the match screen is up.
	/// </summary>
	public void UpdateState()
	{
		// The power-ups the player owns are armed again for each ball, while the bowler opens
		// the window for them.
		if(isSelectPowerUp)
			setPowerUps();
		BallIndicatorScript.SharedInstance.DisplayIndicator();
		Banners.SharedInstance.BannersGUI();
		gui.DrawTexture(10, 10, 300, 60, IMAGE_TYPE.TEX_HUD_SCORE_BOARD);
		gui.Label(20, 15, 290, 50, CurrentMatchRuns + "/" + WicketCount + "  Overs " + NoOfOversDone + "." + goodBallCnt + (TargetRuns > 0 ? "  Target " + TargetRuns : ""), 22, Color.white);

		switch(currentState)
		{
		case INGAME_STATES.SHOW_PITCH:
			if(Time.time - stateTime >= 1.0f)
				setCurrentInGameStateTo(INGAME_STATES.SET_GAMEPLAY);
			break;
		case INGAME_STATES.SET_GAMEPLAY:
			if(BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.IDLE_TAP)
				setCurrentInGameStateTo(INGAME_STATES.SET_BALL_CURSOR);
			break;
		case INGAME_STATES.SET_BALL_CURSOR:
			BallIndicatorScript.SharedInstance.setBallCursor();
			break;
		case INGAME_STATES.SET_BOWLING_SPEED:
			BallIndicatorScript.SharedInstance.setBowlingSpeed();
			break;
		case INGAME_STATES.SET_SPIN_DIR:
			BallIndicatorScript.SharedInstance.SetSpinDirection();
			break;
		case INGAME_STATES.START_BOWLING:
			// The bowler's run-up clip moves him to the crease; at its end he bowls.
			if(BowlerScript.SharedInstance.currentState == BOWLER_STATES.RUNCYCLE && !BowlerScript.SharedInstance.GetComponent<Animation>().isPlaying)
				BowlerScript.SharedInstance.setCurrentStateTo(BOWLER_STATES.THROWBALL);
			break;
		case INGAME_STATES.READY_TO_PLAY:
			readyToPlay();
			break;
		case INGAME_STATES.BOWLER_RETURN_BACK:
			if(Time.time - stateTime >= 1.5f)
				nextBall();
			break;
		case INGAME_STATES.UMPIRE_DECISION:
			if(Time.time - stateTime >= 2.0f && lastDecision != UMPIRE_DECISION.OUT)
				setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
			break;
		}
	}

	/// <summary>
	/// The ball is in play: the computer runs when the ball has been played, and a ball that the
	/// keeper holds ends the delivery once the batsmen are home.
	/// </summary>
	void readyToPlay()
	{
		if(!isPlayerBatting && AIRunDecision && takeRunDecision)
		{
			AIRunDecision = false;
			if(BatsmanScript.SharedInstance.insideCrease && BatsmanScript.SharedInstance.RunningRuns < 3 && !BallScript.SharedInstance.isBallAtWicketKeeper)
				BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
		}
		if(BallScript.SharedInstance.isBallAtWicketKeeper)
		{
			if(ballAtKeeperTime < 0)
				ballAtKeeperTime = Time.time;
			if(BatsmanScript.SharedInstance.insideCrease && WicketKeeper.SharedInstance._currentState != WicketKeeper.SharedInstance.stumping && Time.time - ballAtKeeperTime >= 1.5f)
				setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
		}
		// A ball that nobody can reach any more is dead after a while.
		if(Time.time - stateTime >= 15f && BatsmanScript.SharedInstance.insideCrease)
			setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
	}
	#endregion

	#region Scoring
	/// <summary>
	/// The umpire's call for this ball: boundaries add their runs, wides and no-balls an extra,
	/// and an out takes the batsman off.
	/// </summary>
	public void umpireDecision(UMPIRE_DECISION decision, bool withFour, bool withSix)
	{
		// One decision a ball: later calls for the same ball are ignored.
		if(ballDone || currentState == INGAME_STATES.UMPIRE_DECISION)
			return;
		lastDecision = decision;
		Player_Details batsman = BatsmanScript.SharedInstance.BatsmanObject;
		switch(decision)
		{
		case UMPIRE_DECISION.FOUR:
			addBoundary(batsman, 4);
			break;
		case UMPIRE_DECISION.SIX:
			addBoundary(batsman, 6);
			break;
		case UMPIRE_DECISION.WIDE:
		case UMPIRE_DECISION.NO_BALL:
			CurrentMatchRuns++;
			TotalGameExtras++;
			setLastBallType(decision == UMPIRE_DECISION.WIDE ? BALL_TYPE.WIDE_BALL : BALL_TYPE.NO_BALL);
			if(withFour)
				addBoundary(batsman, 4);
			if(withSix)
				addBoundary(batsman, 6);
			if(decision == UMPIRE_DECISION.NO_BALL)
				isFreeHit = true;
			break;
		case UMPIRE_DECISION.OUT:
			BatsmanScript.SharedInstance.isBatsManOut = true;
			break;
		}
		setCurrentInGameStateTo(INGAME_STATES.UMPIRE_DECISION);
		if(decision == UMPIRE_DECISION.OUT)
		{
			endOfBall();
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.DISSAPOINTMENT);
		}
	}

	void addBoundary(Player_Details batsman, int runs)
	{
		CurrentMatchRuns += runs;
		batsman.BatsmanRuns += runs;
		// THREESOME and BOUNDARY LOVER count fours and sixes alike.
		fourHitCount_serialHitter++;
		fourHitCount_BoundaryBlaster++;
		if(runs == 4)
		{
			batsman.Fours++;
		}
		else
		{
			batsman.Sixes++;
			sixHitCount_POWER_HITTER++;
			sixHitCount_ThunderBlade++;
		}
	}

	void setLastBallType(BALL_TYPE type)
	{
		if(BallsTypeList.Count > 0)
			BallsTypeList[BallsTypeList.Count - 1] = type;
	}

	/// <summary>
	/// Counts the ball once: the bowler's runs, a legal ball toward the over, the wicket, the end
	/// of the over and the free hit.
	/// </summary>
	void endOfBall()
	{
		if(ballDone)
			return;
		ballDone = true;
		Player_Details bowler = BowlerScript.SharedInstance.BowlerObject;
		Player_Details batsman = BatsmanScript.SharedInstance.BatsmanObject;
		bowler.BowlerRuns += CurrentMatchRuns - runsAtStartOfBall;
		// Runs in the over count the runs run as well as the boundaries.
		checkBattingAchievements();
		if(isResetFreeHitFlag && lastDecision != UMPIRE_DECISION.NO_BALL)
		{
			isFreeHit = false;
			isResetFreeHitFlag = false;
		}
		if(lastDecision == UMPIRE_DECISION.OUT)
		{
			WicketCount++;
			batsman.isOut = true;
			if(batsman.outStatus == "Not out")
				batsman.outStatus = "Out";
			bowler.Wickets++;
			THE_DESOLATOR_overWicketCount++;
			THE_WRECKING_BALL_overWicketCount++;
			wicketsInARow++;
			checkBowlingAchievements();
		}
		if(lastDecision != UMPIRE_DECISION.WIDE && lastDecision != UMPIRE_DECISION.NO_BALL)
		{
			if(lastDecision != UMPIRE_DECISION.OUT)
				wicketsInARow = 0;
			goodBallCnt++;
			bowler.goodBallsThrown++;
			if(goodBallCnt >= 6)
			{
				goodBallCnt = 0;
				wicketsInARow = 0;
				NoOfOversDone++;
				bowler.OverCount++;
				bowler.goodBallsThrown = 0;
				if(CurrentMatchRuns == RunsAtStartOfOver)
					bowler.Maidens++;
				if(bowler.OverCount >= GameManager.SharedInstance.OverLimit)
					bowler.isBowlerAvailable = false;
				GameManager.SharedInstance.OverChange = true;
				// The batsmen change ends at the end of an over.
				BatsmanScript.SharedInstance.isStrikeChanged = !BatsmanScript.SharedInstance.isStrikeChanged;
			}
		}
		BowlerScript.SharedInstance.gameObject.SetActive(true);
		BowlerScript.SharedInstance.setCurrentStateTo(BOWLER_STATES.BOWLER_RETURN_BACK);
	}

	/// <summary>
	/// After a ball: the innings may be over; otherwise the next over needs a bowler, or the next
	/// ball starts.
	/// </summary>
	void nextBall()
	{
		if(ifMatchDone())
		{
			endInnings();
		}
		else if(GameManager.SharedInstance.OverChange)
		{
			setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
			GameManager.SharedInstance.setGameStateAfter(GAME_STATE.BOWLER_SELECT_SCREEN, 0);
		}
		else
		{
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
	}

	/// <summary>
	/// The innings is over when the overs are bowled, the side is all out, or the target is
	/// passed.
	/// </summary>
	public bool ifMatchDone()
	{
		return NoOfOversDone >= TotalOversToPlay || WicketCount >= TotalWickets || (TargetRuns > 0 && CurrentMatchRuns >= TargetRuns);
	}

	/// <summary>
	/// Called when a dismissed batsman has left and no new batsman is needed.
	/// </summary>
	public void exitGroundFinish()
	{
		if(ifMatchDone())
			endInnings();
	}

	void endInnings()
	{
		if(MatchEnd || currentState == INGAME_STATES.INNING_END)
			return;
		if(isPlayerBatting)
			GameStates.runsByBatsman = CurrentMatchRuns;
		if(inningsCount == 1 && GameManager.SharedInstance.isBattingBowling)
		{
			setCurrentInGameStateTo(INGAME_STATES.INNING_END);
			// gotoNextScreenafterQuestionPopup opens the innings-end screen after its wait.
			GameManager.SharedInstance.StartCoroutine("gotoNextScreenafterQuestionPopup");
			return;
		}
		MatchEnd = true;
		setCurrentInGameStateTo(INGAME_STATES.MATCH_END);
		GameManager gm = GameManager.SharedInstance;
		// The quiz comes once a quick match is decided, until the result screen covers it: an
		// answer leads to the menu, which would drop a tournament's or a challenge's result.
		if(gm.isBattingBowling && !gm.isPlayingTournament && !gm.isChallengeMode)
		{
			gm.questionscreen.transform.localScale = Vector3.one;
			gm.questionscreen.GetComponent<QuestionScreenControl>().resetQuestions();
		}
		if(TargetRuns > 0)
		{
			bool chaserWon = CurrentMatchRuns >= TargetRuns;
			gm.isMatchDraw = CurrentMatchRuns == TargetRuns - 1;
			gm.isPlayerTeamWin = isPlayerBatting ? chaserWon : !chaserWon && !gm.isMatchDraw;
		}
		else
		{
			// One innings with no target: the batting side wins unless it is all out.
			bool allOut = WicketCount >= TotalWickets;
			gm.isPlayerTeamWin = isPlayerBatting ? !allOut : allOut;
		}
		gm.setGameStateAfter(GAME_STATE.GAME_DECISION, 2);
	}

	/// <summary>
	/// From the innings-end screen: the sides swap and the chase begins.
	/// </summary>
	public void SetInningEndVariables()
	{
		inningsCount = 2;
		TargetRuns = CurrentMatchRuns + 1;
		isPlayerBatting = !isPlayerBatting;
		PlayerPrefs.SetInt("isPlayerBatting", isPlayerBatting ? 1 : 0);
		CurrentMatchRuns = 0;
		WicketCount = 0;
		NoOfOversDone = 0;
		goodBallCnt = 0;
		TotalGameExtras = 0;
		isFreeHit = false;
		isResetFreeHitFlag = false;
		BallsTypeList.Clear();
		setPowerUps();
		BatsmanScript.SharedInstance.BatsmanObject = null;
		BatsmanScript.SharedInstance.RunnerObject = null;
		BatsmanScript.SharedInstance.isStrikeChanged = false;
		startBatsman = true;
		GameManager.SharedInstance.OverChange = false;
		setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
		GameManager.SharedInstance.setGameStateAfter(GAME_STATE.START_BATSMAN_SELECT_SCREEN, 0);
	}

	public void gotoInningsEndScreen()
	{
		GameStates.SetCurrent_State_TO(GAME_STATE.INNINGS_END);
	}

	public void continueOnTargetScreen()
	{
		setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
		GameManager.SharedInstance.setGameStateAfter(GAME_STATE.START_BATSMAN_SELECT_SCREEN, 0);
	}

	/// <summary>
	/// When the player bowls, the chosen pair is in and play can begin.
	/// </summary>
	public void taptoplayGame()
	{
		startBatsman = true;
	}
	#endregion

	#region Achievements
	/// <summary>
	/// Unlocks are saved under the achievement titles the achievements screen reads.
	/// </summary>
	void unlockAchievement(int index)
	{
		PlayerPrefs.SetInt(GameManager.SharedInstance.AchievementIcons[index], 1);
	}

	void checkBattingAchievements()
	{
		if(!isPlayerBatting)
			return;
		if(fourHitCount_serialHitter >= 3)
			unlockAchievement(0);
		if(fourHitCount_BoundaryBlaster >= 6)
			unlockAchievement(1);
		if(sixHitCount_POWER_HITTER >= 3)
			unlockAchievement(2);
		if(sixHitCount_ThunderBlade >= 6)
			unlockAchievement(3);
		if(Check_BALL_BLASTER && CurrentMatchRuns - Achievement_RunsAtStartOfOver_20 > 20)
			unlockAchievement(4);
		if(Check_GOLDEN_OVER_BAT && CurrentMatchRuns - Achievement_RunsAtStartOfOver_30 > 30)
			unlockAchievement(5);
	}

	void checkBowlingAchievements()
	{
		if(isPlayerBatting)
			return;
		if(THE_DESOLATOR_overWicketCount >= 3)
			unlockAchievement(13);
		if(THE_WRECKING_BALL_overWicketCount >= 4)
			unlockAchievement(16);
		if(Check_BATSMEN_DILEMMA && wicketsInARow >= 3)
			unlockAchievement(14);
		if(Check_BATSMEN_NIGHTMARE && wicketsInARow >= 6)
			unlockAchievement(15);
	}
	#endregion

	#region Buttons
	/// <summary>
	/// The run button takes a run, or cancels the one being run.
	/// </summary>
	public void RunOrCancelRun(GameObject buttonObj)
	{
		if(!isPlayerBatting || currentState != INGAME_STATES.READY_TO_PLAY || !takeRunDecision)
			return;
		if(BatsmanScript.SharedInstance.insideCrease)
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
		else
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
	}

	public void disableRunButton()
	{
		takeRunDecision = false;
	}

	public void loftButtonFunctionality(GameObject buttonObj)
	{
		isLaftShot = !isLaftShot;
	}

	public void sidechangeBtn(GameObject buttonObj)
	{
		if(currentState == INGAME_STATES.SHOW_PITCH || currentState == INGAME_STATES.SET_GAMEPLAY || currentState == INGAME_STATES.SET_BALL_CURSOR)
			isLeftSideBowler = !isLeftSideBowler;
	}

	/// <summary>
	/// Shows the shot buttons (the HUD's child 18) when the player bats.
	/// </summary>
	public void enableHitButtons()
	{
		if(ingameHUD != null)
			ingameHUD.transform.GetChild(18).localScale = (isPlayerBatting && GameManager.SharedInstance.isButtonMode) ? Vector3.one : Vector3.zero;
	}

	public void stopCrowdSounds()
	{
		MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC, transform);
		MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC, BallIndicatorScript.SharedInstance.transform);
	}
	#endregion

	#region Fielders
	/// <summary>
	/// Puts every fielder on its spot of the field setting FieldingIndex, mirrored for a
	/// left-hander.
	/// </summary>
	public void spawnFielders()
	{
		if(fielders == null || fieldingPositions == null || fieldingPositions.Length == 0)
			return;
		bool mirror = BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN;
		for(int i = 0; i < fielders.Length; i++)
		{
			Vector3 spot = fieldingPositions[(FieldingIndex + i) % fieldingPositions.Length].position;
			fielders[i].position = new Vector3(mirror ? -spot.x : spot.x, spot.y, spot.z);
			fielders[i].GetComponent<Fielder>().setCurrentStateTo(FIELDER_STATES.IDLE);
		}
	}

	/// <summary>
	/// Sends the fielder nearest to the ball after it.
	/// </summary>
	public void ActivateNearFielder()
	{
		if(fielders == null || fielders.Length == 0)
			return;
		Vector3 ballPos = BallScript.SharedInstance.transform.position;
		Fielder nearest = null;
		float best = Mathf.Infinity;
		for(int i = 0; i < fielders.Length; i++)
		{
			Fielder fielder = fielders[i].GetComponent<Fielder>();
			if(fielder.currentState != FIELDER_STATES.IDLE && fielder.currentState != FIELDER_STATES.MOVE_TOWARDS_BALL)
				return;
			float dist = Vector3.Distance(fielders[i].position, ballPos);
			if(dist < best)
			{
				best = dist;
				nearest = fielder;
			}
		}
		for(int i = 0; i < fielders.Length; i++)
		{
			Fielder fielder = fielders[i].GetComponent<Fielder>();
			fielder.setCurrentStateTo(fielder == nearest ? FIELDER_STATES.MOVE_TOWARDS_BALL : FIELDER_STATES.IDLE);
		}
	}
	#endregion
}
