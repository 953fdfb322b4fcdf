/*
 * Sets up and drives the game's menu-side flow for this manager: it fills the team, squad, fixture
 * and challenge tables, restores saved progress and settings from PlayerPrefs, and toggles sound,
 * music and tutorial flags. setdataforChallengeMode turns one '#'-separated challenge string into
 * the PlayerPrefs keys and fields that the match reads, and it fills the challenge popup.
 * playbowlerselectionScreen tears down the selection screens and switches into the in-game state.
 * loadLevel and loadingDelay pause the game around a scene load, and they also handle the loading
 * screen and the main-menu state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using UnityEngine.UI;
using System.Linq;


public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Stores the number as given, but the field flips it: 0 makes isPlayerBatting true and any
	/// other value, 1 or 5 alike, makes it false.
	/// </summary>
	public void setisPlayerBatting(int number){
		PlayerPrefs.SetInt ("isPlayerBatting", number);

		if(number == 0){
			isPlayerBatting = true;
		}else{
			isPlayerBatting = false;
		}
	}

	/// <summary>
	/// Shows or hides child 7 of the mobile-number screen, which is the same child
	/// insideUIClickField always hides.
	/// </summary>
	public void setRedErroLoginEnableDisable(bool enable){
		entermobilenumberscreen.transform.GetChild(7).gameObject.SetActive(enable);
	}

	/// <summary>
	/// Does nothing while BowlerIndex is -1. Otherwise it destroys each selection screen's parent
	/// object and clears both references so later checks see null. It loads the batsman or bowler
	/// details to match the stored isPlayerBatting key. It then enters the match.
	/// </summary>
	public void playbowlerselectionScreen(){
		if(BowlerIndex != -1){

			if(bowlerselectionscreen != null){
				Destroy(bowlerselectionscreen.transform.parent.gameObject);	
			}
			if(batsmanselectionscreen != null){
				Destroy(batsmanselectionscreen.transform.parent.gameObject);	
			}

			bowlerselectionscreen = null;
			batsmanselectionscreen = null;

			selectBatsman = true;
			// The two checks cover only stored values 1 and 0, so any other value loads neither
			// set of details.
			if(PlayerPrefs.GetInt("isPlayerBatting") == 1)
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
			if(PlayerPrefs.GetInt("isPlayerBatting") == 0)
				BowlerScript.SharedInstance.SetBowlerDetailsObject();
		

			selectBowler = true;

			stopAllCoroutine = false;
			// This stops every coroutine on this component, including a pending loadingDelay or
			// question-popup delay, before the state change.
			StopAllCoroutines ();
			// The in-game sub-state is set to SHOW_PITCH before the global state becomes INGAME.
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		}
	}
	public void insideUIClickField(){
		entermobilenumberscreen.transform.GetChild(7).gameObject.SetActive(false);
	}

	/// <summary>
	/// After 1.5 seconds this hides child 9 of the question screen and moves to the innings-end
	/// screen.
	/// </summary>
	IEnumerator gotoNextScreenafterQuestionPopup(){
		yield return new WaitForSeconds(1.5f);
		questionscreen.transform.GetChild(9).gameObject.SetActive(false);	
		StopCoroutine ("gotoNextScreenafterQuestionPopup");
		InGamecontroller.SharedInstance.gotoInningsEndScreen ();
	}

	/// <summary>
	/// Field layout is target runs # overs # wickets # player team # opponent team. For example,
	/// "20#2#9#INDIA#ENGLAND" stores a target of 20, 2 overs and 9 wickets, and names the two
	/// teams. A field that is not a number makes int.Parse throw, and an index past the list's end
	/// throws before anything is stored.
	/// </summary>
	public void setdataforChallengeMode(){
		string[] challengeFields = challenges[currentchallengeSelected].Split(new char[]{'#'});
		PlayerPrefs.SetInt("playerTeamIndex", getTeamIndex(challengeFields[3]));
		PlayerPrefs.SetInt("opponentTeamIndex", getTeamIndex(challengeFields[4]));
		playerTeamIndex = getTeamIndex(challengeFields[3]);
		opponentTeamIndex = getTeamIndex(challengeFields[4]);

		// Challenges always use the first ground.
		GroundIndex = 0;

		PlayerTeam = GetTeamInfo(playerTeamIndex);
		OpponentTeam = GetTeamInfo (opponentTeamIndex);
	
		// Challenges are batting-only, and setisPlayerBatting(1) stores 1, which sets the
		// isPlayerBatting field to false.
		PlayerPrefs.SetInt ("isBattingOnly", 1);
		PlayerPrefs.SetInt ("isBowlingOnly", 0);
		PlayerPrefs.SetInt ("isBattingBowling", 0);
		setisPlayerBatting(1);

		PlayerPrefs.SetInt ("GroundIndex", GroundIndex);
		// Field 1 gives the overs. For the 13-over challenge, OverLimit below comes to (13+4)/5 =
		// 3.
		PlayerPrefs.SetInt ("TotalOversToPlay", int.Parse(challengeFields[1]));
		PlayerPrefs.SetInt ("TargetRuns", int.Parse(challengeFields[0]));
		// A bowler may bowl a fifth of the challenge overs, rounded up, so five bowlers cover them.
		OverLimit = (int.Parse(challengeFields[1]) + 4) / 5;

		PlayerPrefs.SetInt ("DifficultyIndex", DifficultyIndex);
		PlayerPrefs.SetInt ("TotalWicketCount", int.Parse(challengeFields[2]));


		// The popup is filled only while the challenge level screen exists; the PlayerPrefs above
		// are written either way.
		if(challengelevelscreen != null){
			challengelevelscreen.transform.GetChild(30).transform.localScale = Vector3.one;
			challengelevelscreen.transform.GetChild(30).GetChild(6).GetChild(0).GetComponent<Text>().text = goldcount.ToString();
			// Shown numbers are one-based, so index 0 reads "Challenge 1".
			challengelevelscreen.transform.GetChild(30).GetChild(2).GetComponent<Text>().text = "Challenge "+(currentchallengeSelected+1);
			challengelevelscreen.transform.GetChild(30).GetChild(3).GetChild(1).GetComponent<Text>().text = "Play "+challengecoins[currentchallengeSelected];

			// The team name is read back from the key stored a few lines above.
			challengelevelscreen.transform.GetChild(30).GetChild(4).GetComponent<Text>().text = Teams_lowerCase[ PlayerPrefs.GetInt("playerTeamIndex")]+" is Playing Match ";
			// Balls are overs times six, so the first challenge reads "Score  20  Runs in 12 balls
			// to win it".
			challengelevelscreen.transform.GetChild(30).GetChild(7).GetComponent<Text>().text = "Score  "+int.Parse(challengeFields[0])+"  Runs in "+int.Parse(challengeFields[1])*6+" balls to win it";

			// With enough gold the play button and its image are enabled and child 0 is hidden.
			// Otherwise a toast appears, the button is disabled and child 0 is shown.
			if(goldcount >= challengecoins [currentchallengeSelected]){
				challengelevelscreen.transform.GetChild(30).GetChild(3).GetComponent<Button>().enabled = true;
				challengelevelscreen.transform.GetChild(30).GetChild(3).GetComponent<Image>().enabled = true;
				challengelevelscreen.transform.GetChild(30).GetChild(3).GetChild(0).gameObject.SetActive(false);
			}else{
				NativeFunctionalityIntegration.SharedInstance.showToastMessage("You dont have enough coins");
				challengelevelscreen.transform.GetChild(30).GetChild(3).GetComponent<Button>().enabled = false;
				challengelevelscreen.transform.GetChild(30).GetChild(3).GetChild(0).gameObject.SetActive(true);
				challengelevelscreen.transform.GetChild(30).GetChild(3).GetComponent<Image>().enabled = false;
			}

		}
	}

	void ResumeSound(){
	}

	/// <summary>
	/// Steps back one screen along over select, team select and opponent select. Any other state is
	/// left unchanged.
	/// </summary>
	void backButtonClicked(){
		if(GameStates.currentState == GAME_STATE.SELECT_OVER){
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}else if(GameStates.currentState == GAME_STATE.SELECT_TEAM){
			GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_OVER);
		}else if(GameStates.currentState == GAME_STATE.SELECT_OPPONENT){
			GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
		}
	}



	/// <summary>
	/// Only "InGame" gets the loading state and the long delay. Every other level uses a near-zero
	/// delay. Both paths pause the game until the load call.
	/// </summary>
	public void loadLevel(string levelName){

		if(levelName == "InGame"){
			 GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
			isGamePause = true;
			StartCoroutine(loadingDelay(4.0f,levelName));
		}else{
			isGamePause = true;
			StartCoroutine(loadingDelay(0.0001f,levelName));
		}
	}

	/// <summary>
	/// Waits half the delay, loads the level, unpauses, then waits the full delay again before it
	/// destroys the loading screen. For "InGame" that is 2 s, then the load, then 4 s. The steps
	/// after the load run only if this component survives the scene change.
	/// </summary>
	IEnumerator loadingDelay(float waitSec, string levelName){
		yield return new WaitForSeconds(waitSec/2.0f);

		Application.LoadLevel(levelName);
		isGamePause = false;
 
		yield return new WaitForSeconds(waitSec); 
		
		if(LoadingScreen != null){
			Destroy(LoadingScreen);
			LoadingScreen = null;
		}
		
		// The main-menu state is set only after the second wait, once the loading screen is gone.
		if(levelName == "MainMenu"){
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
	}



	/// <summary>
	/// Flips soundStatus and sets the global listener volume to match. On unmute, the background
	/// track restarts only when the loaded scene is "MainMenu". The new value is saved through
	/// PlayersPrefData.
	/// </summary>
	void setSoundStatus(){
		if(soundStatus){
			soundStatus = false;
			AudioListener.volume = 0;
			MySound.SharedInstance.setSoundMode(soundStatus);
		}else{
			soundStatus = true;
			AudioListener.volume = 1;

			if(Application.loadedLevelName == "MainMenu")
				BGSound.SharedInstance.PlayBgSound();

			MySound.SharedInstance.setSoundMode(soundStatus);
		}
		setSoundOnOff ();
		PlayersPrefData.SetBool(PlayersPrefData.soundStatus,soundStatus);
	}

	/// <summary>
	/// Toggles whether both tutorial keys exist. A missing key is created with value 1 for both
	/// tutorials, and an existing key is deleted for both. Only the keys' presence is read back,
	/// not their values.
	/// </summary>
	void setTutorialOnOff(){
		if(!PlayerPrefs.HasKey("isBatmanTutoFinished")){
			PlayerPrefs.SetInt("isBatmanTutoFinished",1);
			PlayerPrefs.SetInt("isBowlingTutoFinished",1);
			SettingScreen.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "TUTORIAL ON";
		}else{
			PlayerPrefs.DeleteKey("isBatmanTutoFinished");
			PlayerPrefs.DeleteKey("isBowlingTutoFinished");
			SettingScreen.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "TUTORIAL OFF";
		}
		// The flags Start read follow the keys at once, since this manager outlives the scenes.
		isBatmanTutoFinished = PlayerPrefs.HasKey("isBatmanTutoFinished");
		isBowlingTutoFinished = PlayerPrefs.HasKey("isBowlingTutoFinished");
	}

	/// <summary>
	/// Muting calls muteBGSound. Unmuting during a match stops the background track instead of
	/// playing it, and anywhere else it plays the track.
	/// </summary>
	void setMusicStatus(){
		if(musicStatus){
			musicStatus = false;
			BGSound.SharedInstance.muteBGSound();
		}else{
			musicStatus = true;
			if(GameStates.currentState == GAME_STATE.INGAME){
				BGSound.SharedInstance.stopBgSound();
			}else{
				BGSound.SharedInstance.PlayBgSound();
			}
		}

		PlayersPrefData.SetBool(PlayersPrefData.musicStatus, musicStatus);
	}

	/// <summary>
	/// Matching is case-insensitive and by substring, so a name such as "Canvas/PlayerNameText (1)"
	/// still binds playernameText. The checks are separate ifs, so a name that contains two keys
	/// binds both fields.
	/// </summary>
	public void assignTextInstanceToObject(String objectname, GameObject assignedObject){
		objectname = objectname.ToLower ();
		if(objectname.Contains("playernametext")){
			playernameText = assignedObject.GetComponent<Text>();
		}
		if(objectname.Contains("opponentnametext")){
			opponentNameText = assignedObject.GetComponent<Text>();
		}
		if(objectname.Contains("playergoalstext")){
			playergoalsText = assignedObject.GetComponent<Text>();
		}
		if(objectname.Contains("opponentgoalstext")){
			opponentgoalsText = assignedObject.GetComponent<Text>();
		}
		if(objectname.Contains("gametimertext")){
			gametimerText = assignedObject.GetComponent<Text>();
		}
		if(objectname.Contains("playerwinstext")){
			playerWinsText = assignedObject.GetComponent<Text>();
		}
		if(objectname.Contains("playermoneytext")){
			playerMoneyText = assignedObject.GetComponent<Text>();
		}
	}

	/// <summary>
	/// Fills the lookup tables by adding entries without clearing, then loads saved tournament
	/// progress and the view settings. It also resets saved progress when ResetDataBase is set in
	/// the editor.
	/// </summary>
	public void setGameData(){
		BowlerIndex = 0;
		BatsManIndex = 2;
		selectOpener = true;
		myBlueColor = new Color (0.00f, 0.37f, 0.72f);

		TEAMS.Add ("INDIA");
		TEAMS.Add ("PAKISTAN");
		TEAMS.Add ("SOUTH AFRICA");
		TEAMS.Add ("WEST INDIES");
		TEAMS.Add ("AUSTRALIA");
		TEAMS.Add ("ENGLAND");
		TEAMS.Add ("NEW ZEALAND");
		TEAMS.Add ("SRI LANKA");

		// Each squad string splits on '#' into eleven names. The batting-hand, run-rate,
		// bowling-hand and bowling-style tables that follow use the same team keys, with per-slot
		// values split the same way.
		Team.Add ("INDIA", "R. SHARMA#S. DHAWAN#V. KOHLI#V. SHANEKAR#M. DHONEE#K. JADHAV#H. PANDYA #J. BUMRAH#Y. CHAHAL#R. JADEJA#D. KARTHIK");
		Team.Add ("ENGLAND", "J. ROY#J. BAIRSTOW#J.ROOT #E. MORGAN #B.STOKES#J. BUTTLER#M. ALI#C. WOAKES #L. PLUNKETT#J. ARCHER#A. RASHID");
		Team.Add ("AUSTRALIA", "U. KHAWAJA#A. FINCH#S. MARSH#S. SMITH#G. MAXWELL #M.STOINIS#P. HANDSCOMB#A. CAREY#J. BEHRENDORFF#K. RICHARDSON#N. LYON");
		Team.Add ("SRI LANKA", "L. THIRIMANNE#D. KARUNARATNE#K. PERERA #K. MENDIS #D. DE SILVA#A. MATHEWS#J. MENDIS#T. PERERA #I.UDANA#S. LAKMAL#N. PRADEEP");
		Team.Add ("PAKISTAN", "I-U-HAQ#F. ZAMAN#B. AZAM #H. SOHAIL #S. AHMED #M. HAFEEZ#I. WASIM#S. KHAN #H. ALI\t#W. RIAZ#M. AMIR");
		Team.Add ("SOUTH AFRICA", "A.MARKRAM#D. MILLER#F.DU PLESIS #H. AMLA#R. VAN DER DUSSEN #C. MORRIS#D. PRETORIUS#J. DUMINY #Q. DE KOCK#A. PHEHLUKWAYO#K. RABADA");
		Team.Add ("NEW ZEALAND", "M. GUPTILL#H. NICHOLLS#K. WILLIAMSON#R. TAYLOR #T. BLUNDELL#J. NEESHAM#C. DE GRANDHOMME#M. SANTNER#I.SODHI#M. JAMES HENRY#L. FERGUSON");
		Team.Add ("WEST INDIES", "C. GAYLE#E. LEWIS#S. HOPE#D. BRAVO#S. HETMYER #J. HOLDER#N. POORAN#A. RUSSELL#C. BRATHWAITE#A. NURSE#S. COTTRELL");

		// Four teams go in each group, and Group_B holds the other four.
		Group_A.Add ("AUSTRALIA");
		Group_A.Add("ENGLAND");
		Group_A.Add ("NEW ZEALAND");
		Group_A.Add ("SRI LANKA");

		Group_B.Add ("INDIA");
		Group_B.Add("PAKISTAN");
		Group_B.Add ("SOUTH AFRICA");
		Group_B.Add ("WEST INDIES");


		BatsMan_Type.Add("INDIA" , "RH#LH#RH#RH#RH#RH#RH#RH#RH#LH#LH");
		BatsMan_Type.Add("ENGLAND" , "LH#RH#RH#RH#LH#RH#RH#RH#RH#RH#RH");
		BatsMan_Type.Add("AUSTRALIA" , "RH#RH#RH#LH#RH#RH#RH#RH#LH#RH#RH");
		BatsMan_Type.Add("SRI LANKA" , "LH#LH#RH#RH#LH#RH#RH#RH#RH#LH#LH");
		BatsMan_Type.Add("PAKISTAN" , "LH#RH#RH#LH#LH#RH#RH#RH#RH#LH#RH");
		BatsMan_Type.Add("SOUTH AFRICA" , "LH#RH#RH#RH#RH#LH#RH#LH#RH#RH#RH");
		BatsMan_Type.Add("NEW ZEALAND" , "RH#LH#LH#RH#RH#RH#RH#LH#LH#RH#LH");
		BatsMan_Type.Add("WEST INDIES" , "LH#RH#LH#RH#RH#RH#RH#RH#RH#RH#RH");

		Run_Rate.Add("INDIA" , "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("ENGLAND" , "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("AUSTRALIA" , "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("SRI LANKA" , "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("PAKISTAN" , "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("SOUTH AFRICA" , "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("NEW ZEALAND" , "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("WEST INDIES" , "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");


		Bowler_Type.Add("INDIA","Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Left-Hand#Left-Hand");
		Bowler_Type.Add("ENGLAND","Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand");
		Bowler_Type.Add("AUSTRALIA","Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("SRI LANKA","Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("PAKISTAN","Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("SOUTH AFRICA","Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("NEW ZEALAND","Right-Hand#Left-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand#Right-Hand#Left-Hand");
		Bowler_Type.Add("WEST INDIES","Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand");

		Bowler_Bowling_Type.Add("INDIA","No#No#No#Spin#Spin#Spin#Spin#No#MediumFast#Spin#Fast");
		Bowler_Bowling_Type.Add("ENGLAND","No#No#No#No#No#No#Medium Fast#Spin#Fast#Fast#Fast");
		Bowler_Bowling_Type.Add("AUSTRALIA","Spin#Medium Fast#Medium Fast#No#No#Spin#No#Fast#Fast#Fast#Fast");
		Bowler_Bowling_Type.Add("SRI LANKA","No#No#No#No#No#No#Medium Fast#Medium Fast#Spin#Spin#Fast");
		Bowler_Bowling_Type.Add("PAKISTAN","Spin#Spin#Spin#Spin#No#Spin#Spin#No#Fast#Fast#Spin");
		Bowler_Bowling_Type.Add("SOUTH AFRICA","No#No#Medium Fast#No#Spin#Spin#Spin#Spin#Spin#Fast#Fast");
		Bowler_Bowling_Type.Add("NEW ZEALAND","Spin#No#No#No#Medium Fast#Spin#Spin#Medium Fast#Fast#Fast#Fast");
		Bowler_Bowling_Type.Add("WEST INDIES","Spin#No#Spin#Medium Fast#Medium Fast#Spin#No#Medium Fast#Fast#Medium Fast#Fast");

		PlayerPrefs.SetInt ("GroundIndex", 0);
		GROUND.Add ("BRIT OVAL");
		GROUND.Add ("EDGBASTON");
		GROUND.Add ("SWALEC");

		// Each entry lists three opponents and then three ground names from GROUND. The first two
		// opponents are from the team's own group and the third is from the other group.
		Matches.Add ("INDIA" , "SOUTH AFRICA#WEST INDIES#AUSTRALIA#SWALEC#BRIT OVAL#EDGBASTON");
		Matches.Add ("PAKISTAN" , "WEST INDIES#SOUTH AFRICA#AUSTRALIA#BRIT OVAL#EDGBASTON#EDGBASTON");
        Matches.Add("SOUTH AFRICA", "INDIA#PAKISTAN#AUSTRALIA#SWALEC#EDGBASTON#SWALEC");
        Matches.Add ("WEST INDIES" , "PAKISTAN#INDIA#AUSTRALIA#BRIT OVAL#BRIT OVAL#SWALEC");

        Matches.Add ("AUSTRALIA" , "ENGLAND#NEW ZEALAND#INDIA#EDGBASTON#EDGBASTON#BRIT OVAL");
		Matches.Add ("ENGLAND" , "AUSTRALIA#SRI LANKA#INDIA#EDGBASTON#BRIT OVAL#SWALEC");
		Matches.Add ("NEW ZEALAND" , "SRI LANKA#AUSTRALIA#INDIA#SWALEC#EDGBASTON#SWALEC");
		Matches.Add ("SRI LANKA" , "NEW ZEALAND#ENGLAND#INDIA#SWALEC#BRIT OVAL#BRIT OVAL");

        // Twenty-five challenges follow, indexed 0 to 24 by currentchallengeSelected. Each uses
        // the layout that setdataforChallengeMode parses.
        challenges.Add("20#2#9#INDIA#ENGLAND");
        challenges.Add("24#3#9#SRI LANKA#AUSTRALIA");
        challenges.Add("32#4#9#SOUTH AFRICA#NEW ZEALAND");
        challenges.Add("44#5#8#PAKISTAN#SRI LANKA");
        challenges.Add("60#6#7#ENGLAND#SOUTH AFRICA");
        challenges.Add("80#7#8#AUSTRALIA#PAKISTAN");
        challenges.Add("104#8#7#NEW ZEALAND#WEST INDIES");
        challenges.Add("132#9#6#NEW ZEALAND#ENGLAND");

        challenges.Add("29#6#5#ENGLAND#AUSTRALIA");
        challenges.Add("50#7#4#INDIA#NEW ZEALAND");
        challenges.Add("75#8#7#SRI LANKA#INDIA");
        challenges.Add("104#13#8#SOUTH AFRICA#AUSTRALIA");
        challenges.Add("137#14#6#PAKISTAN#SRI LANKA");
        challenges.Add("174#15#5#WEST INDIES#SOUTH AFRICA");
        challenges.Add("215#16#5#ENGLAND#PAKISTAN");
        challenges.Add("309#14#5#NEW ZEALAND#ENGLAND");

        challenges.Add("362#15#5#INDIA#AUSTRALIA");
        challenges.Add("419#20#5#ENGLAND#NEW ZEALAND");
        challenges.Add("480#22#5#PAKISTAN#WEST INDIES");
        challenges.Add("545#25#5#SRI LANKA#ENGLAND");
        challenges.Add("614#26#5#SOUTH AFRICA#SRI LANKA");
        challenges.Add("687#30#5#PAKISTAN#SOUTH AFRICA");
        challenges.Add("764#30#5#WEST INDIES#PAKISTAN");
        challenges.Add("845#35#5#ENGLAND#WEST INDIES");
        challenges.Add("1200#38#5#ENGLAND#WEST INDIES");

		// The reset runs only inside the editor. It zeroes unlocks, tournament progress,
		// achievement and store keys, coins, tutorial flags and view counts, then rebuilds and
		// saves the group table.
		if (ResetDataBase && Application.isEditor) {


				PlayerPrefs.SetInt ("SPRING BAT", 0);
				PlayerPrefs.SetInt ("VAMPIRE BATSMAN", 0);
				PlayerPrefs.SetInt ("BAT MAD UMPIRE", 0);
				PlayerPrefs.SetInt ("FIRE BALL", 0);
				PlayerPrefs.SetInt ("SPEED BALL", 0);
				PlayerPrefs.SetInt ("BALL MAD UMPIRE", 0);
				PlayerPrefs.SetInt ("TournamentplayerTeamIndex", 0);
				PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 0);
				PlayerPrefs.SetInt ("playerTournamentRoundIndex", 0);
				PlayerPrefs.SetInt ("playerTournamentWinCount", 0);

				for(int i =0 ; i < AchievementIcons.Length ; i ++){
					PlayerPrefs.SetInt (AchievementIcons [i], 0);
				}

				for(int j =0 ; j < StoreProducts.Length ; j ++){
					PlayerPrefs.SetInt(StoreProducts [j], 0);
				}

				PlayerPrefs.SetInt("TotalCoinsEarned", 0);

				ResetGroupsPointTable();
				saveGroupTable();

				PlayerPrefs.SetInt("showBowlingTutorial", 0);
				PlayerPrefs.SetInt("showBattingtutorial", 0);
				PlayerPrefs.SetInt("showFunModeTutorial", 0);

				PlayerPrefs.SetInt("no_oldMatchRuns", 0);
				PlayerPrefs.SetInt("no_oldFunBallPlayed", 0);
				PlayerPrefs.SetInt("cameraCount", 0);
				PlayerPrefs.SetInt("controlCount", 0);
		}
		// Group table data is read on every call, reset or not.
		getGroupTableData();

		TournamentplayerTeamIndex = PlayerPrefs.GetInt ("TournamentplayerTeamIndex");
		playerTournamentRoundIndex = PlayerPrefs.GetInt ("playerTournamentRoundIndex");
		// A missing key reads as 0, so a new player starts in group A.
		isPlayerInGroupA = PlayerPrefs.GetInt ("isPlayerInGroupA") == 0 ? true : false;
		playerTournamentWinCount = PlayerPrefs.GetInt ("playerTournamentWinCount");
		TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned");

		// On screens wider than 1024 pixels the zone starts at (700, 244), and its size is scaled
		// by width/960 and height/640. At 1280x800 that gives 760 by 512.5. Narrower screens use a
		// fixed 570 by 410 zone.
		if(Screen.width > 1024)
			touchZone = new Rect(700, 244 , 570 * Screen.width / 960f ,  410 * Screen.height / 640f);
		else
			touchZone = new Rect(306, 122 , 570 ,  410);

		battingScreenCount = 1;
		bowlingScreenCount = 6;
		// A missing or non-positive count is stored as 2, so cameraCount becomes 1 and isBackview
		// becomes true. A saved positive count leaves both fields untouched here.
		if(PlayerPrefs.GetInt("cameraCount") <= 0){
			PlayerPrefs.SetInt("cameraCount", 2);
			cameraCount = PlayerPrefs.GetInt("cameraCount")-1;
		 	isBackview = cameraCount==0?false:true;
		}
		controlCount = PlayerPrefs.GetInt("controlCount");

		// A soundON value of 0, which is also what a missing key reads as, gives a soundCount of
		// 1, and any other value gives 0.
		soundCount = PlayerPrefs.GetInt ("soundON") == 0 ? 1 : 0;
	}

}
