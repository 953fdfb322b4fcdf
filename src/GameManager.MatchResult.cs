/*
 * Shows the end-of-match result overlay and keeps the saved progress for tournament and challenge
 * play, as part of the GameManager MonoBehaviour. GameDecision builds or reuses the overlay while
 * callonce is false, toggles its child images by result and mode, awards gold, advances saved
 * challenge progress and fills the next-challenge panel. The challenge Next and Retry helpers
 * repeat that panel fill for a chosen index and charge its entry cost. Tournament progress lives
 * in both fields and PlayerPrefs keys, and setTournamentParameters reloads those keys before
 * GetTournamentOpponentTeam picks the opponent and ground from the Matches table. Update maps the
 * Escape key to state changes per scene and slides the settings offset setX.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour
{

	/// <summary>
	/// The block guarded by callonce runs only while it is false and then sets it, so later calls
	/// skip straight to the tournament-lose check at the end, which runs on every call.
	/// </summary>
	private void GameDecision () {
		if(callonce == false){
			GooglePlayIntegration.SharedInstance.submitScoreComputer (goldcount);
			AdmobIntegration.SharedInstance.ShowInterstitial ();
			setAllScreenDisable ();
			callonce = true;
			// An existing overlay is reused. Otherwise the prefab is instantiated from Resources
			// and only its first child is kept in youwin; the instantiated root is not stored.
			if(youwin != null)
			{		
				youwin.transform.localScale = Vector3.one;
			}
			else
			{
				GameObject youWin_obj = (GameObject)Instantiate(Resources.Load("Prefabs/youwin"));		
				youwin = youWin_obj.transform.GetChild(0).gameObject;
				youwin.transform.localScale = Vector3.one;
			}
			
			// A win enables the image on child 2 and hides child 3, and a loss does the reverse. A
			// tournament win at round index 2 then swaps child 2 for child 13 and plays a crowd
			// sound.
			if (isPlayerTeamWin) {			
				NativeFunctionalityIntegration.SharedInstance.askforReview ();
				youwin.transform.GetChild(2).GetComponent<Image>().enabled = true;
				youwin.transform.GetChild(3).GetComponent<Image>().enabled = false;
				if (isPlayingTournament) {			
					FirebaseAnalyticsIntegration.SharedInstance.LogEvent("tournamentwin","tournamentwin");
					if(playerTournamentRoundIndex==2)
					{							
						MySound.playSound(SOUND_CLIP.CROWD_MEDIUM,youwin.transform,false,0.8f);
						youwin.transform.GetChild(13).GetComponent<Image>().enabled = true;
						youwin.transform.GetChild(2).GetComponent<Image>().enabled = false;
					}
				}
				else if(isChallengeMode==true)
				{	FirebaseAnalyticsIntegration.SharedInstance.LogEvent("challengewin","challengewin");
				}
				else
				{
					// Only a quick-play win, meaning neither tournament nor challenge mode, gets
					// this fixed reward of 30 gold.
					increaseORdecreaseGold(30);
					FirebaseAnalyticsIntegration.SharedInstance.LogEvent("quickplaywin","quickplaywin");				
				}
			} else {
				youwin.transform.GetChild(2).GetComponent<Image>().enabled = false;
				youwin.transform.GetChild(3).GetComponent<Image>().enabled = true;				
			}	
			
			// Children 9 and 10 are hidden first and child 11 is set by mode. The checks below may
			// show them again, so this order decides the final state; for a challenge win, child
			// 11 ends hidden and child 9 ends shown.
			youwin.transform.GetChild(10).transform.localScale=Vector3.zero;
			youwin.transform.GetChild(9).transform.localScale=Vector3.zero;
			
            if (isChallengeMode == true)
            {
                youwin.transform.GetChild(11).transform.localScale = Vector3.one;
            }
            else
            {
                youwin.transform.GetChild(11).transform.localScale = Vector3.zero;
            }

			// A tournament win shows child 9 in every round except index 2, where child 13 was
			// shown instead.
			if(isPlayerTeamWin&&isPlayingTournament&&playerTournamentRoundIndex!=2){
				youwin.transform.GetChild(9).transform.localScale = Vector3.one;
			}
			
			if(isChallengeMode==true && isPlayerTeamWin)
			{
                youwin.transform.GetChild(11).transform.localScale = Vector3.zero;
                youwin.transform.GetChild(9).transform.localScale = Vector3.one;
                // The reward is ten times the entry cost of the challenge just played. An entry
                // cost of 50 gives 500 coins, shown in child 14 and added to gold on the next
                // line.
                youwin.transform.GetChild(14).transform.GetComponent<Text>().text = "You have also won " + challengecoins[currentchallengeSelected] * 10 + " coins";
                increaseORdecreaseGold(challengecoins[currentchallengeSelected] * 10);

                // Saved progress advances only when the challenge just won is the furthest one
                // reached. Replaying an earlier challenge leaves challegenumber unchanged.
                if(challegenumber==currentchallengeSelected)
                {
                    // Indices run 0 to 24. Winning challenge 24 wraps the saved progress back to
                    // 0.
                    if(challegenumber<=23)
                    {
                        challegenumber = challegenumber + 1;                      
                        PlayerPrefs.SetInt("challegenumber", challegenumber);
                    }
                    else
                    {
						challegenumber = 0;
						PlayerPrefs.SetInt("challegenumber", challegenumber);
                    }
                }
                // Progress reads 0 either after the wrap from 24 or when it was already 0 and a
                // different challenge was won. In both cases child 12 is shown and children 2, 3
                // and 13 are hidden.
                if(challegenumber==0)
                {
					MySound.playSound(SOUND_CLIP.CROWD_MEDIUM,youwin.transform,false,0.8f);
                    youwin.transform.GetChild(12).GetComponent<Image>().enabled = true;
                    youwin.transform.GetChild(13).GetComponent<Image>().enabled = false;
					youwin.transform.GetChild(2).GetComponent<Image>().enabled = false;
					youwin.transform.GetChild(3).GetComponent<Image>().enabled = false;
                }	
				// Each challenges entry is '#'-separated. Field 0 is the run target and field 1 is
				// multiplied by 6 for the ball count, so fields 40 and 5 give "Score  40  Runs in
				// 30 balls". int.Parse throws if either field is not a number.
				string[] challengeFields = challenges[challegenumber].Split ('#');
                // The panel under child 10 stays at zero scale, but its texts are filled here for
                // challenge challegenumber, the next one to play.
                youwin.transform.GetChild(10).transform.localScale = Vector3.zero;
				youwin.transform.GetChild(10).GetChild(6).GetChild(0).GetComponent<Text>().text=goldcount.ToString();
                youwin.transform.GetChild(10).GetChild(2).GetComponent<Text>().text = "Challenge " + (challegenumber + 1);
                youwin.transform.GetChild(10).GetChild(3).GetChild(1).GetComponent<Text>().text = "Play " + challengecoins[challegenumber];				
				// The team name comes from the "playerTeamIndex" PlayerPrefs key, not from the
				// playerTeamIndex field used for the result names below.
				youwin.transform.GetChild(10).GetChild(4).GetComponent<Text>().text = Teams_lowerCase[PlayerPrefs.GetInt("playerTeamIndex")]+" needs your help!! ";
                youwin.transform.GetChild(10).GetChild(7).GetComponent<Text>().text = "Score  " + int.Parse(challengeFields[0]) + "  Runs in " + int.Parse(challengeFields[1]) * 6 + " balls to win the match" ;
                // The gold compared here already includes the reward added above. When gold covers
                // the entry cost, the button and its image are enabled; otherwise the button's
                // first child is shown in their place.
                if (goldcount >= challengecoins[challegenumber])
                {
                    youwin.transform.GetChild(10).GetChild(3).GetComponent<Button>().enabled = true;
                    youwin.transform.GetChild(10).GetChild(3).GetComponent<Image>().enabled = true;
                    youwin.transform.GetChild(10).GetChild(3).GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    youwin.transform.GetChild(10).GetChild(3).GetComponent<Button>().enabled = false;
                    youwin.transform.GetChild(10).GetChild(3).GetChild(0).gameObject.SetActive(true);
                    youwin.transform.GetChild(10).GetChild(3).GetComponent<Image>().enabled = false;

                }				
			}	

			// These lookups run for every result in every mode.
			playerFlag   = youwin.transform.GetChild(1).GetChild(4).GetChild(0).GetComponent<Image>();
			opponentFlag = youwin.transform.GetChild(1).GetChild(5).GetChild(0).GetComponent<Image>();

			playerText  = youwin.transform.GetChild(1).GetChild(3).GetComponent<Text>();
			opponentText = youwin.transform.GetChild(1).GetChild(1).GetComponent<Text>();

			playerText.text   = Teams_lowerCase [playerTeamIndex];
			opponentText.text = Teams_lowerCase [opponentTeamIndex];

			// Sprites load from "flags/<index>", so team index 4 loads "flags/4". Resources.Load
			// returns null when no such asset exists.
			playerFlag.sprite   = Resources.Load<Sprite>("flags/"+playerTeamIndex);
			opponentFlag.sprite = Resources.Load<Sprite>("flags/"+opponentTeamIndex);

			// These stop only the coroutines and Invoke calls started on this GameManager.
			StopAllCoroutines();
			CancelInvoke ();
		}	

		// This popup draws and checks its button on each call, so it appears only while
		// GameDecision keeps being called with TournamentLoseFlag set.
		if (TournamentLoseFlag)
			Tournament_Lose_PopUp ();
	}	

	/// <summary>
	/// Advances the selection by one, calls setdataforChallengeMode, then fills child 10 the same
	/// way GameDecision does. The entry cost is taken here when gold covers it: with 120 gold and a
	/// cost of 50, the panel shows 120 and gold drops to 70.
	/// </summary>
	private void setDataForChallengeNextButton()
	{
        youwin.transform.GetChild(9).transform.localScale = Vector3.one;
        currentchallengeSelected = currentchallengeSelected + 1;
        setdataforChallengeMode();
        string[] challengeFields = challenges[currentchallengeSelected].Split('#');
        youwin.transform.GetChild(10).transform.localScale = Vector3.zero;
        youwin.transform.GetChild(10).GetChild(6).GetChild(0).GetComponent<Text>().text = goldcount.ToString();
        youwin.transform.GetChild(10).GetChild(2).GetComponent<Text>().text = "Challenge " + (currentchallengeSelected + 1);
        youwin.transform.GetChild(10).GetChild(3).GetChild(1).GetComponent<Text>().text = "Play " + challengecoins[currentchallengeSelected];
        youwin.transform.GetChild(10).GetChild(4).GetComponent<Text>().text = Teams_lowerCase[PlayerPrefs.GetInt("playerTeamIndex")] + " needs your help!! ";        
        youwin.transform.GetChild(10).GetChild(7).GetComponent<Text>().text = "Score  " + int.Parse(challengeFields[0]) + "  Runs in " + int.Parse(challengeFields[1]) * 6 + " balls to win the match";
        if (goldcount >= challengecoins[currentchallengeSelected])
        {
            youwin.transform.GetChild(10).GetChild(3).GetComponent<Button>().enabled = true;
            youwin.transform.GetChild(10).GetChild(3).GetComponent<Image>().enabled = true;
            youwin.transform.GetChild(10).GetChild(3).GetChild(0).gameObject.SetActive(false);
            increaseORdecreaseGold(-challengecoins[currentchallengeSelected]);
        }
        else
        {
            youwin.transform.GetChild(10).GetChild(3).GetComponent<Button>().enabled = false;
            youwin.transform.GetChild(10).GetChild(3).GetChild(0).gameObject.SetActive(true);
            youwin.transform.GetChild(10).GetChild(3).GetComponent<Image>().enabled = false;

        }

	}
	/// <summary>
	/// Same steps as the Next helper but keeps currentchallengeSelected, so the same challenge is
	/// prepared again and its entry cost is charged when affordable.
	/// </summary>
	private void setDataForChallengeRetryButton()
	{
        youwin.transform.GetChild(9).transform.localScale = Vector3.one;
        setdataforChallengeMode();
        string[] challengeFields = challenges[currentchallengeSelected].Split('#');
        youwin.transform.GetChild(10).transform.localScale = Vector3.zero;
        youwin.transform.GetChild(10).GetChild(6).GetChild(0).GetComponent<Text>().text = goldcount.ToString();
        youwin.transform.GetChild(10).GetChild(2).GetComponent<Text>().text = "Challenge " + (currentchallengeSelected + 1);
        youwin.transform.GetChild(10).GetChild(3).GetChild(1).GetComponent<Text>().text = "Play " + challengecoins[currentchallengeSelected];
		youwin.transform.GetChild(10).GetChild(4).GetComponent<Text>().text = Teams_lowerCase[PlayerPrefs.GetInt("playerTeamIndex")] + " needs your help!! ";        
        youwin.transform.GetChild(10).GetChild(7).GetComponent<Text>().text = "Score  " + int.Parse(challengeFields[0]) + "  Runs in " + int.Parse(challengeFields[1]) * 6 + " balls to win the match";
        if (goldcount >= challengecoins[currentchallengeSelected])
        {
            youwin.transform.GetChild(10).GetChild(3).GetComponent<Button>().enabled = true;
            youwin.transform.GetChild(10).GetChild(3).GetComponent<Image>().enabled = true;
            youwin.transform.GetChild(10).GetChild(3).GetChild(0).gameObject.SetActive(false);
            increaseORdecreaseGold(-challengecoins[currentchallengeSelected]);
        }
        else
        {
            youwin.transform.GetChild(10).GetChild(3).GetComponent<Button>().enabled = false;
            youwin.transform.GetChild(10).GetChild(3).GetChild(0).gameObject.SetActive(true);
            youwin.transform.GetChild(10).GetChild(3).GetComponent<Image>().enabled = false;

        }


	}
	
	/// <summary>
	/// Reads the count back from PlayerPrefs before adding one, so the saved key, not the field, is
	/// the running value. GetInt returns 0 for a missing key, so the first call stores 1.
	/// </summary>
	private void updateTournamentRoundIndex ()
	{
		playerTournamentRoundIndex = PlayerPrefs.GetInt ("playerTournamentRoundIndex");
		playerTournamentRoundIndex += 1;
		PlayerPrefs.SetInt ("playerTournamentRoundIndex", playerTournamentRoundIndex);
	}	
	
	/// <summary>
	/// Works the same way as the round counter above, for the win count.
	/// </summary>
	private void updateTournamentWinCount ()
	{
		playerTournamentWinCount = PlayerPrefs.GetInt ("playerTournamentWinCount");
		playerTournamentWinCount += 1;
		PlayerPrefs.SetInt ("playerTournamentWinCount", playerTournamentWinCount);
		
	}			

	/// <summary>
	/// Sets 3 wins and round index 2, marks the team-select screen as passed, and locks the store
	/// item for this jump.
	/// </summary>
	private void setJumpToSemiFinal_from_MatchEnd ()
	{
		PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 1);
		playerTournamentWinCount = 3;
		PlayerPrefs.SetInt ("playerTournamentWinCount", playerTournamentWinCount);
		playerTournamentRoundIndex      = 2;
		PlayerPrefs.SetInt ("playerTournamentRoundIndex", playerTournamentRoundIndex);	
		
		Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);				
	}
	/// <summary>
	/// Unlike the match-end version, this sets round index 3, so GetTournamentOpponentTeam takes
	/// its semifinal path. It neither sets the team-select flag nor locks the store item.
	/// </summary>
	private void setJumpToSemiFinal_From_Menu ()
	{
		playerTournamentWinCount = 3;
		PlayerPrefs.SetInt ("playerTournamentWinCount", playerTournamentWinCount);
		playerTournamentRoundIndex      = 3;
		PlayerPrefs.SetInt ("playerTournamentRoundIndex", playerTournamentRoundIndex);	
	}	


	private void Tournament_Lose_PopUp ()
	{
		gui.DrawTexture (178, 127, 611, 414, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		gui.Label (300, 210, 350, 150, "You Are Not Qualified For Next Round", 27, Color.black, TextAnchor.UpperCenter);		
		// OK clears the flag, resets all saved tournament progress, and reloads the MainMenu
		// scene.
		if (gui.Button (425, 350, 121, 67, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) {
			TournamentLoseFlag = false;
			resetTournament ();
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);	
			Application.LoadLevel ("MainMenu");						
		}		
	}		

	private void setGroupTablePoints ()
	{
	}
   
	/// <summary>
	/// The Team, BatsMan_Type and Bowler_Bowling_Type strings for a team are '#'-separated lists
	/// aligned by position. The loop runs over the name list, so the other two must have at least
	/// as many entries, or the indexing throws.
	/// </summary>
	private List<Player_Details> GetTeamInfo (int TeamIndex)
	{
		List<Player_Details> data = new List<Player_Details> ();
		char[] separator = new char[1];
		separator [0]  = '#';
		string[] teamInfo = Team [(string)TEAMS [TeamIndex]].Split (separator);
		string[] batsMan_type = BatsMan_Type [(string)TEAMS [TeamIndex]].Split (separator);
		string[] bolwer_bowling_type = Bowler_Bowling_Type [(string)TEAMS [TeamIndex]].Split (separator);		
		for (int i = 0; i < teamInfo.Length; ++i) {
			Player_Details pd = new Player_Details ();
			pd.PlayerId                  = i;
			pd.Name                      = teamInfo [i];
			pd.BatsmanTypeLabel          = batsMan_type [i];

			// Any batting label other than "RH", including an empty field, becomes a left-hand
			// batsman.
			pd.batsManType       = pd.BatsmanTypeLabel.Equals ("RH") ? BATSMAN_TYPE.RH_BATSMAN : BATSMAN_TYPE.LH_BATSMAN;
			pd.BowlerBowlingTypeLabel    = bolwer_bowling_type [i];
			// Both spellings of medium fast are accepted. A label matching none of these cases
			// leaves BowlerBowlingType at its default value.
			switch (bolwer_bowling_type [i]) {

			case "Fast":
				pd.BowlerBowlingType = BOWLER_TYPE.FAST_BOWLER;
				break;
			case "MediumFast":
			case "Medium Fast":
				pd.BowlerBowlingType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
				break;	
			case "Spin":
				pd.BowlerBowlingType = BOWLER_TYPE.SPIN_BOWLER;
				break;				

			}

			data.Add (pd);
		}
		return data;
		
		
	}	

	/// <summary>
	/// Call this after the round index is saved, because GetTournamentOpponentTeam reads the
	/// playerTournamentRoundIndex field loaded here.
	/// </summary>
	public void setTournamentParameters ()
	{
		playerTournamentRoundIndex      = PlayerPrefs.GetInt ("playerTournamentRoundIndex");		
		playerTournamentWinCount        = PlayerPrefs.GetInt ("playerTournamentWinCount");
		
		PlayerPrefs.SetInt ("TournamentplayerTeamIndex", TournamentplayerTeamIndex);
		
		if (Group_A.Contains (TEAMS [TournamentplayerTeamIndex])) {
			isPlayerInGroupA            = true;
			// The saved flag is 0 when the team is in group A and 1 when it is in group B.
			PlayerPrefs.SetInt ("isPlayerInGroupA", 0);	
			playerTeamGroupIndex        = Group_A.IndexOf (TEAMS [TournamentplayerTeamIndex]);			
		} else {	
			isPlayerInGroupA            = false;
			PlayerPrefs.SetInt ("isPlayerInGroupA", 1);	
			playerTeamGroupIndex        = Group_B.IndexOf (TEAMS [TournamentplayerTeamIndex]);
		}
		TournamentOppenentTeamIndex            =  GetTournamentOpponentTeam ((string)TEAMS [TournamentplayerTeamIndex]);		
		// TourGroundIndex is set inside GetTournamentOpponentTeam, so it must be saved after that
		// call.
		PlayerPrefs.SetInt ("GroundIndex", TourGroundIndex);
		PlayerPrefs.SetInt ("TournamentOppenentTeamIndex", TournamentOppenentTeamIndex);		
	}

	private int GetTournamentOpponentTeam (string teamName)
	{  
		updatePlayerTournamentRoundIndex = true;
		// The player's matches are taken from the player's own group, and the semifinal opponent
		// from the other group.
		ArrayList otherGroup = isPlayerInGroupA?Group_B:Group_A;
		if (playerTournamentRoundIndex <= 2) {
			// Matches[teamName] holds six '#' fields. Fields 0 to 2 are the opponents for rounds 0
			// to 2, and fields 3 to 5 are their grounds. For example, round 1 plays field 1 at the
			// ground in field 4.
			string[] matchFields       = Matches [teamName].Split ('#');
			TourGroundIndex = GROUND.IndexOf (matchFields [playerTournamentRoundIndex + 3]);
			ArrayList group      = isPlayerInGroupA ? Group_A : Group_B;
			opponentTeamGroupindex    = group.IndexOf (matchFields [playerTournamentRoundIndex]);	
			
			// Sets the two scheduled teams not faced this round, rotating through the three
			// fixtures: round 0 gives fields 1 and 2, round 1 gives fields 2 and 0, and round 2
			// gives fields 0 and 1.
			switch (playerTournamentRoundIndex) {
				
			case 0:
				otherGroupTeam_1 = group.IndexOf (matchFields [1]);
				otherGroupTeam_2 = group.IndexOf (matchFields [2]);					
				break;
			case 1:
				otherGroupTeam_1 = group.IndexOf (matchFields [2]);
				otherGroupTeam_2 = group.IndexOf (matchFields [0]);					
				break;
			case 2:
				otherGroupTeam_1 = group.IndexOf (matchFields [0]);
				otherGroupTeam_2 = group.IndexOf (matchFields [1]);					
				break;					
				
			}
			
			// During group rounds, no semifinal or final pick is saved yet, so both keys are set
			// to -1.
			PlayerPrefs.SetInt ("SemiFinalTeamIndex", -1);
			PlayerPrefs.SetInt ("FinalTeamIndex", -1);
			// Returns the opponent's index in the full TEAMS list, or -1 if the name is not found
			// there.
			return TEAMS.IndexOf (matchFields [playerTournamentRoundIndex]);
		} else {
			// Round 3 always pairs the player with position 0 of the other group.
			if (playerTournamentRoundIndex == 3) {
				PlayerPrefs.SetInt ("SemiFinalTeamIndex", 0);
				return TEAMS.IndexOf (otherGroup [PlayerPrefs.GetInt ("SemiFinalTeamIndex")]);
			} else {
				// Any round past 3 clears all saved tournament progress and returns team index 0.
				resetTournament ();
				return 0;
			}			
		}
		

	}
	
	/// <summary>
	/// Puts every saved tournament key and both counter fields back to their starting values, then
	/// clears the group points table.
	/// </summary>
	private void resetTournament ()
	{
		PlayerPrefs.SetInt ("TournamentplayerTeamIndex", 0);
		PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 0);
		
		PlayerPrefs.SetInt ("playerTournamentRoundIndex", 0);
		PlayerPrefs.SetInt ("SemiFinalTeamIndex", -1);
		PlayerPrefs.SetInt ("FinalTeamIndex", -1);
		PlayerPrefs.SetInt ("playerTournamentRoundIndex", 0);
		PlayerPrefs.SetInt ("playerTournamentWinCount", 0);
		playerTournamentWinCount = 0;
		playerTournamentRoundIndex = 0;		
		ResetGroupsPointTable ();	
		
	}	

	private void selectFromPart1 (ArrayList Group)
	{
		// Integer Random.Range(0, 100) returns 0 to 99, so "<= 50" matches 51 of 100 values. This
		// gives index 0 a 51% chance and index 1 a 49% chance; the three helpers below use the
		// same odds.
		if (UnityEngine.Random.Range (0, 100) <= 50) {
			PlayerPrefs.SetInt ("SemiFinalTeamIndex", 0);
		} else {
			PlayerPrefs.SetInt ("SemiFinalTeamIndex", 1);
		}
	}
	
	private void selectFromPart2 (ArrayList Group)
	{
		if (UnityEngine.Random.Range (0, 100) <= 50) {
			PlayerPrefs.SetInt ("SemiFinalTeamIndex", 2);
		} else {
			PlayerPrefs.SetInt ("SemiFinalTeamIndex", 3);
		}
	}
	
	private void SelectFromFinalPart1 ()
	{
		if (UnityEngine.Random.Range (0, 100) <= 50) {
			PlayerPrefs.SetInt ("FinalTeamIndex", 0);
		} else {
			PlayerPrefs.SetInt ("FinalTeamIndex", 1);
		}
	}
	
	private void selectFromFinalPart2 ()
	{
		if (UnityEngine.Random.Range (0, 100) <= 50) {
			PlayerPrefs.SetInt ("FinalTeamIndex", 2);
		} else {
			PlayerPrefs.SetInt ("FinalTeamIndex", 3);
		}
	}	

	/// <summary>
	/// The running total is persisted, but CurrentCoinsEarned receives only this call's amount, and
	/// only when an InGamecontroller instance exists.
	/// </summary>
	public void updateTotalcoinsEarned(int coinsEarned){
		TotalCoinsEarned +=coinsEarned;
		PlayerPrefs.SetInt("TotalCoinsEarned",TotalCoinsEarned);
		if(InGamecontroller.SharedInstance!=null)
			InGamecontroller.SharedInstance.CurrentCoinsEarned = coinsEarned;
	}

	public void setSettingParameters(){
		
		// Puts the slide at its retracted end of -724. A moveOut of -1 makes Update leave setX
		// alone.
		setX 			 =  -724;	
		moveOut 	     = -1;
	}	

	private void Update ()
	{						
		// Escape is handled per scene and current state. isBackKeyPressed stays true only for the
		// frame the key goes down.
		if (Input.GetKeyDown (KeyCode.Escape)) {						
			if (Application.loadedLevelName == "MainMenu") {		
				if (GameStates.currentState == GAME_STATE.MAIN_MENU) {
					GameStates.SetCurrent_State_TO (GAME_STATE.EXIT);			
				} else if (GameStates.currentState == GAME_STATE.EXIT) {					
					GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				} else if (GameStates.currentState == GAME_STATE.SELECT_TEAM) {
					GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_OVER);
				} else if (GameStates.currentState == GAME_STATE.SELECT_OVER) {
					GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				} else if (GameStates.currentState == GAME_STATE.SELECT_OPPONENT) {
					GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM);
				} else if (GameStates.currentState == GAME_STATE.SELECT_TEAM_TOUR) {
					isPlayingTournament = false;
					resetTournament ();
					GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);					
				} else if (GameStates.currentState == GAME_STATE.CHALLENGELEVELSELECTION) {
					GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);					
				
				} else if (GameStates.currentState == GAME_STATE.GROUP_POINTS_TABLE) {
					// Back does nothing while Tournament_PopUp_Flag is set.
					if (!Tournament_PopUp_Flag) {
						isPlayingTournament = false;
						// A value of 0 returns to tournament team select.
						// setJumpToSemiFinal_from_MatchEnd stores 1, which sends back to the main
						// menu instead.
						if (PlayerPrefs.GetInt ("ShowTournamentTeamSelectScreen") == 0) {
							GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM_TOUR);
						} else {
							GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);				
							if (Application.loadedLevelName != "MainMenu")
								Application.LoadLevel ("MainMenu");
						}
					}										
				} else if (GameStates.currentState == GAME_STATE.SETTINGS) {
					GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				} else if (GameStates.currentState == GAME_STATE.ABOUT_US) {
					GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				} else if (GameStates.currentState == GAME_STATE.STORE) {
					GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				} else if (GameStates.currentState == GAME_STATE.HELP) {
					GameStates.SetCurrent_State_TO (GAME_STATE.SETTINGS);
				} else if (GameStates.currentState == GAME_STATE.MAIN_MENU) {
					NativeFunctionalityIntegration.SharedInstance.showToastMessage ("You cannot go back from this screen.");
				}							
			} else if (Application.loadedLevelName == "InGame") {							
				if (GameStates.currentState == GAME_STATE.INGAME) {
					GameStates.SetCurrent_State_TO (GAME_STATE.PAUSE_MENU);					
				} else if (GameStates.currentState == GAME_STATE.PAUSE_MENU) {	
					resumegame ();					
				} else if (GameStates.currentState == GAME_STATE.SETTINGS) {
					GameStates.SetCurrent_State_TO (GAME_STATE.PAUSE_MENU);					
				} else if (GameStates.currentState == GAME_STATE.HELP && GameStates.previousState == GAME_STATE.SETTINGS) {					
					GameStates.SetCurrent_State_TO (GAME_STATE.SETTINGS);					
				} else if (GameStates.currentState == GAME_STATE.GAME_DECISION) {					
					loadLevel ("MainMenu");		
				} else if (GameStates.currentState == GAME_STATE.MAIN_MENU) {					
					NativeFunctionalityIntegration.SharedInstance.showToastMessage ("You cannot go back from this screen.");			
				}
			}
			isBackKeyPressed = true;			
		} else {
			isBackKeyPressed = false;	
		}

		// The slide moves 100 units per frame, not per second. Opening from -724 reaches 0 on the
		// eighth frame and stays there with moveOut still 1. Closing from 0 clamps at -724 on the
		// eighth frame and then sets moveOut to -1.
		if(moveOut == 1) {						
			setX +=100;					
			if (setX >= 0) {
				setX = 0;	
			}			
		}
		else if(moveOut == 0) {			
			setX -=100;		
			if(setX <= -724) {				
				setX = -724;
				moveOut = -1;
			}
			
		}		

	}
	public void settings (int bgOffset, bool isWorking = true)
	{					
	}	
}
