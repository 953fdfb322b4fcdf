/*
 * Keeps one game controller alive across scene loads and holds the menu, match, store, achievement
 * and tournament state that the other screens read and change. Awake keeps the first instance,
 * destroys later copies and applies the saved sound setting. Start reads saved tutorial flags,
 * challenge number and coins from PlayerPrefs, builds both team rosters and registers the game
 * states, then moves to the main menu three seconds later. Screen objects are stored by name
 * through assignInstanceToObject. Delayed state changes run through setGameStateAfter and
 * StateDelay, and coin changes in the shown code go through increaseORdecreaseGold, which saves
 * the total and refreshes the coin labels.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to this object's own transform, and used there to look up or add the GUIManager
	/// component.
	/// </summary>
	public Transform myTransform;
	public Color myBlueColor;
	public bool showstartfunmodeinfo;
	
	#region Private Members
	
	private float musicSliderValue;
	private float musicThumbValue;
	private float soundSliderValue;
	private float soundThumbValue;
	
	#endregion
	
	public bool isYouWin;
	private bool isGameExitFlag;
	public bool isBackKeyPressed;
	public bool isGamePause;
	private ScrollRect scrollRect;
	#region GameObject References
	public GameObject HelpScreen;
	public GameObject InGameScreen;
	public GameObject CreditScreen;
	public GameObject ShopScreen;
	public GameObject ExitScreen;
	public GameObject MenuScreen;
	public GameObject QuickPlay;
	public GameObject Selectteam;
	public GameObject SelectTournamentteam;
	public GameObject AchievementScreen;
	public GameObject PauseScreen;
	public GameObject RateScreen;
	public GameObject SettingScreen;
	public GameObject LoadingScreen;
	public GameObject entermobilenumberscreen;

	public GameObject PurchasePopups;
	public GameObject LevelSelectionScreen;
	public GameObject SelectFormationScreen;
	public GameObject ChooseOpponentScreen;
	public GameObject ChooseOvers;
	public GameObject youwin;
	
	public GameObject loadingPrefab;
	public GameObject PausePrefab;
	public GameObject helpPrefab;
	public GameObject purchasePopPrefab;
	public GameObject loadingWheelScriptPrefab;
	
	public GameObject batsmanselectionscreen;
	public GameObject tournamentteamhierachy;
	public GameObject bowlerselectionscreen;
	public GameObject inningsendscreen;
	public GameObject questionscreen;
	public GameObject spinwheelscreen;

	public GameObject challengelevelscreen;
	public GameObject btnRetry;
	public GameObject btnPause;
	public GameObject leaderboardscreen;
	public GameObject splash;
	#endregion
	
	#region Common Variables
	public int btnnumber;
	public bool callonce;
	public bool soundStatus;
	public bool musicStatus;
	public bool calloncepurchase;
	public bool isProductNotAvailable;
	public int purchaseID;
	public int PlayerMoney;

	public bool isPurchaseNotSuccess;
	public bool isPurchaseSuccess;
	#endregion
	
	#region Common Variable / Objects
	private int isTournamentMode;
	public Texture2D[] availableTeams;
	public string[] availableFormations;
	public string[] availableTimes;
	private int p1FormationCounter;
	private int p1TeamCounter;
	private int timeCounter;
	public bool isChallengeMode;
	public int challegenumber;
	/// <summary>
	/// Twenty-five coin amounts rising by 10, so entry i holds (i + 1) * 10: index 0 gives 10 and
	/// index 24 gives 250.
	/// </summary>
	int[] challengecoins = new int[]{10,20,30,40,50,60, 70, 80, 90, 100,110,120,130,140,150,160,170,180,190,200,210,220,230,240,250};
	public int currentchallengeSelected;
	public Texture2D loadingTexture; 
	private bool isBatmanTutoFinished;
	private bool isBowlingTutoFinished;
	public bool blockTouch;
	public int goldcount;
	
	#region Playing Senario Text

	public Text playernameText;
	public Text gametimerText;
	public Text opponentNameText;
	public Text playergoalsText;
	public Text opponentgoalsText;
	public Text playerWinsText;
	public Text playerMoneyText;
	#endregion
	
	public bool ResetDataBase;
	public float StartTime;
	
	#endregion
	
	// Create Instance.
	private static GameManager _instance;
	
	#region Create Instance of Game Manager = current
	
	/// <summary>
	/// Set by the first GameManager to run Awake. Any later GameManager compares itself against it
	/// and removes its own object.
	/// </summary>
	public static GameManager current;
	/// <summary>
	/// Cleared each time setGameStateAfter starts a delay. StateDelay checks it after the wait, so
	/// setting it true during the delay keeps that delayed state change from being applied.
	/// </summary>
	public bool stopAllCoroutine;
	public int TotalCoinsEarned;
	#endregion
	
	#region Awake
	/// <summary>
	/// Enforces a single persistent instance and sets touch and audio options. The two lines at the
	/// end sit outside the if/else, so they run for a duplicate that is being destroyed as well as
	/// for the kept instance.
	/// </summary>
	public void Awake()
	{
		if (current != null && current != this) 
		{
			// Destroy takes effect at the end of the frame, so the rest of Awake still runs on
			// this copy.
			Destroy (this.gameObject);
		}
		else
		{
			// Keeps the controller and its stored screen references alive through the
			// Application.LoadLevel("MainMenu") calls made later in this class.
			DontDestroyOnLoad(this.gameObject);
			current = this;
			
			myTransform = transform;
			
			// Adds a GUIManager only when this object has none, so repeated setup never stacks a
			// second one.
			if(myTransform.gameObject.GetComponent<GUIManager> () == null)
			{	
				
				myTransform.gameObject.AddComponent<GUIManager>();
			}
		}
		// Turns off multi-touch input for the whole game, so only one touch is handled at a time.
		Input.multiTouchEnabled = false;
		// When no choice has been saved, sound counts as on. The flag is applied as full or zero
		// global volume.
		soundStatus = PlayersPrefData.GetBool (PlayersPrefData.soundStatus, true);
		if(soundStatus)
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
		}
	}
	#endregion

	#region On Scene Start
	private void Start()
	{
        // These two preferences are written on every launch, so a camera or control choice saved
        // in an earlier session does not carry over.
        PlayerPrefs.SetInt("cameraCount", 1);
        PlayerPrefs.SetInt("controlCount", 0);
		// Only the presence of the key counts here; whatever value is stored under it is never
		// read.
		if (!PlayerPrefs.HasKey ("isBatmanTutoFinished")) {
			isBatmanTutoFinished = false;
		}
		else 
			isBatmanTutoFinished = true;
		
		
		if (!PlayerPrefs.HasKey ("isBowlingTutoFinished")) {
			isBowlingTutoFinished = false;
		}
		else 
			isBowlingTutoFinished = true;
		
		// Seeds the key with 0 on first launch, so the GetInt below always reads a stored value.
		if(!PlayerPrefs.HasKey("challegenumber"))
		{
			PlayerPrefs.SetInt("challegenumber", 0);
		}

		challegenumber = PlayerPrefs.GetInt("challegenumber");



		// A first launch starts the player with 100 coins; after that, the saved total is read
		// back.
		if(!PlayerPrefs.HasKey("goldcount"))
		{
			PlayerPrefs.SetInt("goldcount", 100);
		}
		goldcount = PlayerPrefs.GetInt("goldcount");
		// Music is off until switched on; a saved choice comes back with the next launch.
		musicStatus = PlayersPrefData.GetBool (PlayersPrefData.musicStatus, false);
		if(musicStatus)
			BGSound.SharedInstance.PlayBgSound();
		setGameData ();
		// Rosters for the default sides, so a match started from the ground and mode screen has
		// both teams.
		PlayerTeam = GetTeamInfo(playerTeamIndex);
		// Uses the current values of playerTeamIndex and opponentTeamIndex, which default to 0 and
		// 1, after setGameData has run.
		OpponentTeam = GetTeamInfo(opponentTeamIndex);

		// Records Time.time at startup so elapsed time can be measured against it later.
		StartTime = Time.time;
		RegisterGameStates();
		// Started by name, which is the form StopCoroutine("gotoMainMenuAfter") needs to find it.
		StartCoroutine ("gotoMainMenuAfter");

	}
	/// <summary>
	/// Waits three seconds of scaled time, so a timeScale of 0 holds it back, then switches the
	/// game state to MAIN_MENU.
	/// </summary>
	IEnumerator gotoMainMenuAfter()
	{
		yield return new WaitForSeconds (3);
		GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
		StopCoroutine ("gotoMainMenuAfter");
	}
	#endregion
	
	#region SpinWheelResultChange
	/// <summary>
	/// Restarts the same three-second wait before the game state switches to the main menu.
	/// </summary>
	public void gotoMenu(){
		StartCoroutine ("gotoMainMenuAfter");
	}
	
	/// <summary>
	/// Shows the result panel, which is child 7 of the spin wheel screen, and writes the prize into
	/// its child 1 text. It then adds the prize to the coin total.
	/// </summary>
	public void spinWheelResult(int count){
		spinwheelscreen.transform.GetChild(7).localScale = Vector3.one;
		spinwheelscreen.transform.GetChild (7).GetChild (1).GetComponent<Text> ().text = "congratulations you have received "+count+" coins";

		increaseORdecreaseGold (count);
	}
	/// <summary>
	/// Adds count to the coin total; a negative count spends coins. The floor is applied after the
	/// add, and the result is saved. Example: 30 coins and a count of -50 give -20, which is stored
	/// as 0.
	/// </summary>
	public void increaseORdecreaseGold(int count){
		goldcount = goldcount + count;
		if(GameStates.currentState == GAME_STATE.INGAME)
		{
			// The floating text shows the raw count, not the clamped change, and it appears only
			// during the INGAME state.
			MovetheText.SharedInstance.assignText (count);
			
		}
		if (goldcount <= 0)
			goldcount = 0;
		PlayerPrefs.SetInt ("goldcount", goldcount);
		// Both labels are null-checked because a screen that shows a label may not be loaded.
		if(currencyText!=null)
			currencyText.text = goldcount+"";
		if(inGameCurrencyText!=null)
			inGameCurrencyText.text = goldcount+"";
	}
	#endregion

	#region On Scene Update
	private void OnApplicationFocus(bool hasFocus)
	{
	}
	#endregion

	#region Set New Game State After Delay
	/// <summary>
	/// Schedules a move to state after sec seconds through StateDelay. Clearing stopAllCoroutine
	/// first means a flag set before this call cannot block the new change.
	/// </summary>
	public void setGameStateAfter(GAME_STATE state , float sec)
	{
		stopAllCoroutine = false;
		// Leaving a decision or innings-end state cancels every coroutine and Invoke on this
		// object, which includes earlier delayed state changes, before the new one starts.
		if(GameStates.currentState==GAME_STATE.GAME_DECISION ||GameStates.currentState == GAME_STATE.INNINGS_END)
		{
			StopAllCoroutines();
			CancelInvoke();
		}
		StartCoroutine(StateDelay(state,sec));
	}
	#endregion
	
	#region State Delay Execution.
	/// <summary>
	/// Runs the delayed transition. It unpauses, prepares tournament or player-select data where
	/// the target needs it, applies the state, and loads the main menu scene when MAIN_MENU is the
	/// target.
	/// </summary>
	IEnumerator StateDelay(GAME_STATE state, float sec)
	{
		// Leaving a decision or innings-end state waits a frame.
		if(GameStates.currentState==GAME_STATE.GAME_DECISION ||GameStates.currentState == GAME_STATE.INNINGS_END)
		{
			yield return null;
		}
		yield return new WaitForSeconds(sec);
		isGamePause = false;
		// Tournament parameters are set before the state switch, so the group points table has
		// them when it opens.
		if(state == GAME_STATE.GROUP_POINTS_TABLE)
		{
			setTournamentParameters();
		}
		// Moving into or out of any player-select screen re-arms both batsman and bowler choice,
		// then hands the in-game state to the start selection screen or to NONE.
		if(GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN || GameStates.currentState == GAME_STATE.BOWLER_SELECT_SCREEN || state == GAME_STATE.BATSMAN_SELECT_SCREEN || state == GAME_STATE.BOWLER_SELECT_SCREEN || state == GAME_STATE.START_BATSMAN_SELECT_SCREEN|| GameStates.currentState == GAME_STATE.START_BATSMAN_SELECT_SCREEN)
		{
			selectBatsman = true;
			selectBowler = true;
			if(InGamecontroller.SharedInstance)
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(InGamecontroller.SharedInstance.showPlayerSelectScreenAtStart? INGAME_STATES.START_BATSMAN_SELECT_SCREEN:INGAME_STATES.NONE);
		}
		// The state is read again after the wait. If it is still GAME_DECISION, the change is
		// skipped; so is a change cancelled through stopAllCoroutine.
		if (GameStates.currentState != GAME_STATE.GAME_DECISION && stopAllCoroutine == false) 
		{
			GameStates.SetCurrent_State_TO (state);
		}

		// This load does not depend on the check above, so a MAIN_MENU request loads the scene
		// even when the state change was skipped.
		if(state == GAME_STATE.MAIN_MENU)Application.LoadLevel("MainMenu");
	}
	#endregion
	
	#region Open Quit Popup
	/// <summary>
	/// Draws the quit confirmation. On the first call it freezes time, pauses sound, hides every
	/// screen and shows ExitScreen. The callonce guard limits that setup to one call, and neither
	/// button below clears it.
	/// </summary>
	public void GoTO_Main_Menu_Popup()
	{
		if (callonce == false) {
			Time.timeScale = 0;
			MySound.SharedInstance.PauseSound();
			setAllScreenDisable ();
			callonce = true;

			ExitScreen.transform.localScale = Vector3.one;
			
		}
		
		
		// Draw and button positions are fixed pixel rectangles passed to the gui helper.
		gui.DrawTexture( 178,127,611,414, IMAGE_TYPE.TEX_QUIT_GAME_BG_KEY);
		gui.DrawTexture(313,168,331,71, IMAGE_TYPE.TEX_QUIT_GAME);
		gui.Label(285,190,390,280, "DO YOU WANT EXIT  \nFROM\nGAME?",24,Color.white,TextAnchor.MiddleCenter);
		
		// Yes restores normal time before leaving, so the main menu scene does not start frozen.
		if( gui.Button( 551,439, 136, 58, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE,false, null))
		{
			Time.timeScale = 1;
			gui.isBackKeyPressed = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			Application.LoadLevel("MainMenu");

		}
		
		
		
		// No, or two back-key presses, closes the popup. Time is restored and the back-key counter
		// is zeroed for the next time.
		if( gui.Button( 268,439, 136, 58, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE,false,null) || gui.backKeycount >= 2)
		{
			Time.timeScale = 1;
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			// Sets the state to the value it already has, which re-applies the current screen.
			GameStates.SetCurrent_State_TO(GameStates.currentState);
			
		}
	}
	
	/// <summary>
	/// Stores a screen object by lowercase substring match on its name. The checks run in order and
	/// the first match wins, so a name holding two keys lands in the earlier field, and a name
	/// matching none is ignored.
	/// </summary>
	public void assignInstanceToObject(string objectname, GameObject assignedObject)
	{
		objectname = objectname.ToLower();
		if(objectname.Contains("mainmenu"))MenuScreen = assignedObject;
		else if(objectname.Contains("splash"))splash = assignedObject;
		else if(objectname.Contains("help"))HelpScreen = assignedObject;
		else if(objectname.Contains("shop"))ShopScreen = assignedObject;
		else if(objectname.Contains("exit"))ExitScreen = assignedObject;
		else if(objectname.Contains("credit"))CreditScreen = assignedObject;
		else if(objectname.Contains("pause"))PauseScreen = assignedObject;
		else if(objectname.Contains("rateus"))RateScreen = assignedObject;
		else if(objectname.Contains("youwin"))youwin = assignedObject;
		else if(objectname.Contains("selectteam"))Selectteam = assignedObject;
		else if(objectname.Contains("tournamentteam"))SelectTournamentteam = assignedObject;
		else if(objectname.Contains("achievement"))AchievementScreen = assignedObject;
		else if(objectname.Contains("setting"))SettingScreen = assignedObject;
		else if(objectname.Contains("loading"))
		{
			// Only one loading screen is kept: the one stored before is destroyed before the new
			// one takes its place.
			if(LoadingScreen != null)
			{
				Destroy(LoadingScreen);
				LoadingScreen = null;
			}
			
			LoadingScreen = assignedObject;
		}
		else if(objectname.Contains("levelselection"))LevelSelectionScreen = assignedObject;
		else if(objectname.Contains("selectformation"))SelectFormationScreen = assignedObject;
		else if(objectname.Contains("selectopponent"))ChooseOpponentScreen = assignedObject;
		else if(objectname.Contains("selectover"))ChooseOvers = assignedObject;
		else if(objectname.Contains("batsmanselectionscreen"))
			batsmanselectionscreen = assignedObject;
		else if(objectname.Contains("bowlerselectionscreen"))
						bowlerselectionscreen = assignedObject;
		else if(objectname.Contains("inningsendscreen"))
												inningsendscreen = assignedObject;
		else if(objectname.Contains("tournamentteemhierachy"))
			tournamentteamhierachy = assignedObject;
		else if(objectname.Contains("question"))
			questionscreen = assignedObject;
		else if(objectname.Contains("spinwheelscreen"))
			spinwheelscreen = assignedObject;
		else if(objectname.Contains("challengelevelscreen"))
			challengelevelscreen = assignedObject;
		else if(objectname.Contains("ingame"))
			InGameScreen = assignedObject;
		else if(objectname.Contains("leaderboardscreen"))
			leaderboardscreen = assignedObject;
		else if(objectname.Contains("entermobilenumberscreen"))
			entermobilenumberscreen = assignedObject;
	}

	/// <summary>
	/// Leaves pause. It stops pending tap coroutines and tap checks, restores time and sound,
	/// returns to INGAME, restarts the looping crowd sound at volume 0.8 and hides the pause
	/// screen.
	/// </summary>
	public void resumegame()
	{
		TapControl.SharedInstance.StopAllCoroutines();
		TapControl.SharedInstance.checkTap=false;
		Time.timeScale = 1;
		MySound.SharedInstance.ResumeSound();
		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC , InGamecontroller.SharedInstance.transform , true , 0.8f);
		PauseScreen.transform.localScale = Vector3.zero;
	}
	#endregion
	#region Fields
	// Level Select
	public int selectedLevelNo = 1;
	private bool nextbuttonChallengeClicked;
	private bool nextbuttonTournamentClicked;
	private int selectedButtonNumber;
	private GAME_STATE nextAfterwinHome;
	private int tutorialcount;
	private GameObject battingTutorialObject;
	private GameObject bowlingTutorialObject;
	public bool isLoading;
	private Text currencyText;
	private Text inGameCurrencyText;
	public int playerTeamIndex;
	private Image playerFlag;
	private Image opponentFlag;
	private Text opponentText;
	private Text playerText;
	public int GroundIndex;
	public int OverIndex;
	public int DifficultyIndex;
	private bool Tournament_PopUp_Flag;
	private int TournamentplayerTeamIndex;
	public int Group_A_Index;
	public int Group_B_Index;
	private int TournamentOppenentTeamIndex;
	public int playerTeamGroupIndex;
	public int opponentTeamGroupindex;
	/// <summary>
	/// A yellow with RGB values 1.0, 0.92 and 0.024.
	/// </summary>
	private Color col1 = new Color(1.0f , 0.92f , 0.024f);
	
	// Select Formation Screen
	private int p2FormationCounter = 1;
	private int p2TeamCounter = 1;
	
	// Select Teams and Formation Screen
	Dictionary<string , string> Team = new Dictionary<string , string>();
	Dictionary<string , string> BatsMan_Type = new Dictionary<string , string>();
	Dictionary<string , string> Run_Rate = new Dictionary<string , string>();
	Dictionary<string , string> Bowler_Type = new Dictionary<string , string>();
	Dictionary<string , string> Bowler_Average = new Dictionary<string , string>();
	Dictionary<string , string> Bowler_Bowling_Type = new Dictionary<string , string>();
	public ArrayList TEAMS = new ArrayList();
	public List<string> challenges = new List<string>();
	/// <summary>
	/// Paired by index with OversLimit: index 3 gives 20 overs and a limit of 4.
	/// </summary>
	int[] overs = new int[]{2,5,10,20,50};
	int[] OversLimit = new int[]{1,2,2,4,10};
	Dictionary<string , string> Matches = new Dictionary<string , string>();
	public ArrayList GROUND = new ArrayList();
	private bool isSettingPanelOn = true;
	public int opponentTeamIndex =1;

	// Tournament Team Select.
	public  ArrayList Group_A = new ArrayList();
	public ArrayList  Group_B = new ArrayList();
	
	Rect touchZone;
	
	/// <summary>
	/// Both rosters are built in Start from GetTeamInfo; StateDelay re-arms batsman and bowler
	/// selection on them.
	/// </summary>
	public List<Player_Details> PlayerTeam = new List<Player_Details>();
	public List<Player_Details> OpponentTeam = new List<Player_Details>();
	
	int y1 = 68;
	int Country_Name_Diff = 33;
	int CountryNameDiff = 302;
	
	/// <summary>
	/// A 4 by 4 table of ints, indexed [row, column].
	/// </summary>
	public int[,] GroupTable = new int[4,4];
	
	private int otherteam1index;
	public int TempX;
	public int TempY;
	public int teamMember;
	public int PlayerCurrentIndex;
	private int otherteam2index = 1;
	
	private int y = 147;
	private bool battingScoreBoard = true;
	
	Player_Details[] TempBattingTeam;
	Player_Details[] TempBowlingTeam;
	public int[] Astrix;
	
	// Store
	private bool Store_Batting_Tab = true;
	private	bool Store_Bowling_Tab = false;
	private	bool Store_Buy_Coins_Tab = false;
	public STORE currentSelectedStore;
	
	private bool store_popup = false;	
	public int InApp_CoinsPack_Index;
	public bool store_popup_success;
	public bool store_popup_insufficient_coins;
	public bool store_popup_Not_Succesfull = false;
	
	/// <summary>
	/// Seven store items. Their order matches StoreProductDetails, StoreCoinsDetails and
	/// StoreCoinsBuyValue, so one index describes one item across all four arrays.
	/// </summary>
	public string[] StoreProducts = new string[] {"SPRING BAT",
		"VAMPIRE BATSMAN",
		"BAT MAD UMPIRE",
		"JUMP TO SEMIFINAL",
		
		"FIRE BALL",
		"SPEED BALL",
		"BALL MAD UMPIRE"};
	
	private string[] StoreProductDetails = new string[] {"Batsman Must Hit a six",
		"Batsman must Hit the ball for a Four",
		"Umpire gives decision in Batsman favour",
		"Direct jump to Semifinal of a Tournament",
		
		"Bowler must get a wicket",
		"Bowler should bowl with maximum speed",
		"Umpire gives decision in Bowler favour"};
	
	/// <summary>
	/// Coin prices by store item index: for example, index 3 costs 10000 coins.
	/// </summary>
	public int[] StoreCoinsDetails = new int[]{1500,3500,5000,10000,1500,3500,5000};
	public int[] StoreCoinsBuyValue =  new int[] {1500,3500,5000,10000,1500,3500,5000};
	/// <summary>
	/// Four display prices, one per coin pack, in the same order as IN_App_Ids.
	/// </summary>
	public string[] StoreBuyProducts = new string[]{"0.0","0.0","0.0","0.0"};
	private string currencySymbol = "$";
	
	// ACHIEVEMENT variables
	private string[] IN_App_Ids = new string[]{"com.quatano.cricket.coinpack1","com.quatano.cricket.coinpack2","com.quatano.cricket.coinpack3","com.quatano.cricket.coinpack4"};
	private bool Achievement_Batting_Tab = true;
	
	
	/// <summary>
	/// Twenty-six achievement titles, in the same order as AchievementIconsDetail and
	/// AchievementIds.
	/// </summary>
	public string[] AchievementIcons = new string[]{
		"THREESOME",
		"BOUNDARY LOVER",
		"SEXY HITTER",
		"SUPERMAN",
		"ROLLING BALLS",
		"RUNNING SUCCESSFULLY",
		"CHARGED",
		"NO MERCY",
		"MR.SPEEDY",
		"FAST AND FURIOUS",
		"RUN MACHINE",
		"THE RUN COLLECTOR",
		"THE CHAMPION",
		"WICKET HUNGRY",
		"HATRICK",
		"BALL WIZARD",
		"FOURSOME",
		"WICKET MACHINE",
		"WICKET CENTURY",
		"WICKET GREEDY",
		"NO STOPPING!",
		"BOWLED BY A MAIDEN!",
		"MAIDEN LOVER",
		"MAIDEN THREESOME",
		"DEMOLISHER!",
		"DEADLY STRIKE!"
	};
	
	
	
	
	
	
	/// <summary>
	/// Entries 0 to 12 describe batting achievements and entries 13 to 25 describe bowling ones.
	/// </summary>
	public string[] AchievementIconsDetail = new string[]{
		
		//Batting
		
		"Score 3 boundaries in an Over",
		"Score 6 boundaries in an Over",
		"Score 3 Sixes in an Over",
		"Score 6 Sixes in an Over",
		"Score more than 20 Runs in an Over",
		"Score more than 30 Runs in an Over",
		"Score a Half Century in 20 balls",
		"Score a Half Century in 10 balls",
		"Score a Century in 40 balls",
		"Score a Century in 25 balls",
		"Score a Total of 500 Runs",
		"Score a Total of 2000 Runs",
		"Collect all Gold Achievements",
		
		//Bowling
		"Get 3 wickets in same over",
		"Get a Hat-Trick of wickets",
		"Get a double Hat-Trick",
		"Get 4 wickets in same over",/*4*/
		"Get a total of 70 wickets in a Tournament",
		"Get a total of 100 wickets",
		"Get a total of 200 wickets",
		"Get a total of 500 wickets",
		"Bowl a maiden",/*9*/
		"Bowl 2 maiden overs consecutively",
		"Bowl 3 maiden overs consecutively",
		"Bowled a maiden over with a Hat-Trick",
		"Get the opponents all out in 10-20 runs",
	};
	
	/// <summary>
	/// Twenty-six ids, paired by index with AchievementIcons.
	/// </summary>
	public string[] AchievementIds = new string[]{
		//batting
		"serialhitter",/*1*/
		"boundaryblaster",
		"powerhitter",
		"thunderblade",
		"ballblaster",
		"goldenover",
		
		"quickhitter",
		"raisethebat",
		"runmachine",
		"masterblaster",
		"littlemaster",
		"blademaster", /*12*/
		"godofcricket",
		"thedesolator",
		
		"batsmensdilemma",
		
		"batsmensnightmare",
		"thewreckingball",
		"masteroftheball",
		"wicketslayer",
		"wicketmaster",
		"thegoldenhand",
		"raisetheball",
		"thebowlonator",
		"dotking",
		"bowlgoldenover",
		"nuker"
	};
	
	int selected = -1;
	
	public bool Achievement_Btn_Flag = true;
	
	public float Yposition = 850;
	
	#endregion
	
	#region Help ScreenData
	#region textVariables
	
	private bool Help_batting_Tab = true;
	
	public int battingScreenCount=1;
	public int bowlingScreenCount=7;
	
	#endregion
	
	//Playerdetails
	#region Player Details Variables
	public ArrayList Player_Available = new ArrayList();
	private int helpCount;
	private Player_Details playerObject;
	#endregion
	
	public int ReturnValue;
	public int BatsManIndex=2;
	public int RunnerIndex;
	/// <summary>
	/// StateDelay sets these and selectBowler back to true whenever a player-select screen is
	/// entered or left.
	/// </summary>
	public bool selectBatsman = true;
	public bool selectOpener = true;
	
	public bool OverChange;
	public int BowlerIndex;
	public bool selectBowler = true;
	public int OverLimit = 2;
	
	private int timer;
	
	//Store popup
	public ScrollRect storePopScrollRect;
	public GUISkin V_Slider_skin;
	
	public bool canShowQuestion = true;
	
	// Sorting Values.
	System.Collections.ArrayList bowlingTypePlayers;
	public bool fromstartscreen;
	public List<Player_Details> playerSortedBattingTeamList;
	public List<Player_Details> playerSortedBowlingTeamList;
	
	
	//placexposition
	public int Xpos;
	public int Ypos;
	public int WidhtTEX;
	public int HieghtTEX;
	public bool isMatchDraw;
	
	#region Boolean Variables 
	public bool isPlayerTeamWin;
	#endregion
	
	//TOURNAMENT
	public int playerTournamentRoundIndex;
	
	public int playerTournamentWinCount;
	public int TourGroundIndex;
	
	// YouWin offline parameters
	public string[] Teams_lowerCase = new string[]{"INDIA" , "PAKISTAN" , "SOUTH AFRICA" , "WEST INDIES" , "AUSTRALIA" , "ENGLAND" , "NEW ZEALAND" , "SRI LANKA"};
	public bool isPlayingTournament;
	public bool isPlayerInGroupA;
	public bool isPlayerBatting;
	public bool isBattingOnly,isBowlingOnly,isBattingBowling;
	public int CurrentMatchRuns;
	public int TargetRuns;
	private float setX = -723;
	public int WicketCount;
	public bool isFunMode;
	public int CurrentCoinsEarned;
	public bool isButtonMode;
	public bool isBackview;
	public int WicketCountFirstInnings;
	
	public int moveOut = -1;
	public GameObject Cheergirls;
	public GameObject stadium;
	public GameObject YouWin_Plane;
	public GameObject FadeOut;
	public GameObject LoseGround_Camera;
	public GameObject LoseTexture_Camera;
	public GameObject WinTexture_Camera;
	public GameObject YouWin_CheerGirl_Camera;
	public GameObject TieTexture_Camera;
	private bool updatePlayerTournamentRoundIndex = true;
	private bool TournamentLoseFlag;
	public int otherGroupTeam_1,otherGroupTeam_2;
	
	public int cameraCount;
	public int controlCount;
	public int soundCount;

	#endregion

	#region Choose Player in functions from winHome or LevelSelection
	/// <summary>
	/// Returns the cached instance, or finds the first GameManager in the scene on first access. It
	/// can return null when none exists yet.
	/// </summary>
	public static GameManager SharedInstance
	{
		get 
		{
			if (_instance == null) 
			{
				_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
			}
			return _instance;
		}
	}
	#endregion
	
	#region Store Page
	public Vector2 scrollPosition = Vector2.zero;
	private Rect windowRect;
	
	public int numRows;
	public Vector2 rowSize;			// Height of single Row.
	public Vector2 windowMargin;			// Height of window margin.
	public Vector2 listMargin;				// Height of list.
	
	
	#region Func V_Slider
	private float vSliderValue1;
	private float scrollVelocity;
	private float timeTouchPhaseEnded;
	private const float inertiaDuration = 0.5f;
	#endregion
	#endregion
}
