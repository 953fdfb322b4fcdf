/*
 * Holds the state methods of the game's menu flow, from loading and splash through team, opponent
 * and over selection, tutorials, the challenge map, settings and the spin wheel.
 * RegisterGameStates binds each GAME_STATE value to one of these methods as a CurrentState
 * delegate, and GameStates.SetCurrent_State_TO switches between them. Most methods do their setup
 * inside a callonce guard and then run per-call code outside it, so they are built to be called
 * again while their state stays current. A screen is shown by hiding everything with
 * setAllScreenDisable and then scaling the chosen root to Vector3.one. Team indices, tournament
 * flags and PlayerPrefs keys are shared between methods.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Must run before any SetCurrent_State_TO call for these states, since that call can only
	/// reach methods registered here. Each line pairs one enum value with one method, so adding a
	/// state takes both a new method and a new line.
	/// </summary>
	public void RegisterGameStates(){
		
		GameStates.RegisterStates (GAME_STATE.LOADING,new CurrentState(Loading));
		GameStates.RegisterStates (GAME_STATE.SOUND_ONOFF,new CurrentState(SoundOnOff));
		GameStates.RegisterStates (GAME_STATE.SPLASH_SCREEN,new CurrentState(SplashScreen));
		GameStates.RegisterStates (GAME_STATE.MAIN_MENU, new CurrentState(MainMenu));
		GameStates.RegisterStates (GAME_STATE.SELECT_TEAM,new CurrentState(SelectTeam));
		GameStates.RegisterStates (GAME_STATE.SELECT_OPPONENT,new CurrentState(SelectOpponent));
		GameStates.RegisterStates (GAME_STATE.SELECT_OVER,new CurrentState(SelectOver));
		GameStates.RegisterStates (GAME_STATE.OTHER_SELECTION,new CurrentState(OtherSelection));
		GameStates.RegisterStates (GAME_STATE.PLAY_MODE,new CurrentState(Playmode));
		GameStates.RegisterStates (GAME_STATE.GAMECENTER, new CurrentState(GameCenter));
		GameStates.RegisterStates (GAME_STATE.ABOUT_US,new CurrentState(AboutUs));
		GameStates.RegisterStates (GAME_STATE.HELP,new CurrentState(help));
		GameStates.RegisterStates (GAME_STATE.INGAME,new CurrentState(InGame));
		GameStates.RegisterStates (GAME_STATE.PAUSE_MENU,new CurrentState(PauseMenu));
		GameStates.RegisterStates (GAME_STATE.SCORE_BOARD,new CurrentState(ScoreBoard));
		GameStates.RegisterStates (GAME_STATE.STORE,new CurrentState(store));
		GameStates.RegisterStates (GAME_STATE.SETTINGS,new CurrentState(SettingsMenu));
		GameStates.RegisterStates (GAME_STATE.LEADERBOARD, new CurrentState(LeaderBoard));
		GameStates.RegisterStates (GAME_STATE.ACHIEVEMENTS,new CurrentState(Achievements));
		GameStates.RegisterStates (GAME_STATE.SELECT_TEAM_TOUR,new CurrentState(SelectTeamTour));
		GameStates.RegisterStates (GAME_STATE.GROUP_POINTS_TABLE, new CurrentState(GroupsPointTable));
		GameStates.RegisterStates (GAME_STATE.OTHER_SELECTIONTOUR, new CurrentState(OtherSelectionTour));
		GameStates.RegisterStates (GAME_STATE.INNINGS_END, new CurrentState (InningsEnd));
		GameStates.RegisterStates (GAME_STATE.PAUSE_TO_MAIN_MENU, new CurrentState (Pause_Main_Menu));
		GameStates.RegisterStates (GAME_STATE.GAME_DECISION, new CurrentState (GameDecision));
		GameStates.RegisterStates (GAME_STATE.START_BATSMAN_SELECT_SCREEN, new CurrentState (StartBatsmanSelectScreen));
		GameStates.RegisterStates (GAME_STATE.BATSMAN_SELECT_SCREEN, new CurrentState (BatsmanSelectScreen));
		GameStates.RegisterStates (GAME_STATE.BOWLER_SELECT_SCREEN, new CurrentState (BowlerSelectScreen));
		GameStates.RegisterStates (GAME_STATE.POPUP_CONFIRMATION, new CurrentState (PopUp_Confirmation));
		GameStates.RegisterStates (GAME_STATE.POPUP_SUCCESS, new CurrentState (PopUP_Success));
		GameStates.RegisterStates (GAME_STATE.TOUR_TEAMS_MATCH, new CurrentState (Tour_Teams_Match));
        GameStates.RegisterStates(GAME_STATE.SPINWHEEL, new CurrentState(SpinWheel));
        GameStates.RegisterStates(GAME_STATE.CHALLENGELEVELSELECTION, new CurrentState(challengelevelSelection));
        GameStates.RegisterStates(GAME_STATE.TUTORIAL,new CurrentState(TutorialScreen));
        GameStates.RegisterStates(GAME_STATE.EXIT, new CurrentState(Exit));
        
        
    }
	
	void Loading ()
	{
	    // The callonce guard runs setup only on the first call. These methods only ever set
	    // callonce to true, so it must be false when a state is entered or the setup is skipped.
	    if (!callonce)
        {

            setAllScreenDisable();
            callonce = true;
            // This check stops a second loading overlay from being created when the state is
            // entered again while LoadingScreen still exists.
            if (LoadingScreen == null)
            {
                LoadingScreen = Instantiate(loadingPrefab);
            }
        }
        if (nextAfterwinHome != GAME_STATE.NONE)
        {
            // Unity's GUI calls only draw from inside OnGUI, so this line works only while Loading
            // is invoked during OnGUI. It draws on every call because an immediate-mode draw lasts
            // a single frame.
            GUI.DrawTexture(new Rect(0, 0, 960, 640), loadingTexture);
        }

        // This waits on every call until the MainMenu scene is loaded, then jumps once to the
        // queued state. Resetting nextAfterwinHome to NONE stops both the texture draw and a
        // second jump.
        if (nextAfterwinHome != GAME_STATE.NONE && Application.loadedLevelName == "MainMenu" )
        {
            GameStates.SetCurrent_State_TO(nextAfterwinHome);
            nextAfterwinHome = GAME_STATE.NONE;
        }
	}
    void LeaderBoard()
    {
        if (!callonce)
        {
            setAllScreenDisable();
            callonce = true;
            leaderboardscreen.transform.localScale = Vector3.one;
            // On each entry this puts the first child of child 4 back at local (10,0,0), so the
            // list starts from the same place every time the leaderboard opens.
            leaderboardscreen.transform.GetChild(4).GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(10, 0, 0);
        }
    }
    void Exit()
    {
        if (!callonce)
        {
            setAllScreenDisable();
            callonce = true;
            ExitScreen.transform.localScale = Vector3.one;
        }
    }
    void TutorialScreen()
    {
        if (!callonce)
        {
            setAllScreenDisable();
            callonce = true;

            // The prefab is picked from Resources by the batting side at entry. The per-call code
            // below reads isPlayerBatting again to decide which of the two instances to change.
            if (InGamecontroller.SharedInstance.isPlayerBatting)
            {
                battingTutorialObject = Instantiate((GameObject)Resources.Load("Prefabs/battingTutorialObj"));
            }
            else
            {
                bowlingTutorialObject = Instantiate((GameObject)Resources.Load("Prefabs/bowlingtutorialObj"));
            }
        }
        // tutorialcount selects the page: page n is child 3+n under child 0. Each step shows that
        // page and scales the earlier pages to zero. For example, count 2 shows child 5 and hides
        // children 4 and 3. Any value other than 0, 1 or 2 changes nothing.
        if (tutorialcount == 0)
        {
            if (InGamecontroller.SharedInstance.isPlayerBatting)
            {
				battingTutorialObject.transform.GetChild(0).GetChild(3).localScale = Vector3.one;

            }
            else
            {
				bowlingTutorialObject.transform.GetChild(0).GetChild(3).localScale = Vector3.one;
				
            }
        }
        else if (tutorialcount == 1)
        {
            if (InGamecontroller.SharedInstance.isPlayerBatting)
            {
				battingTutorialObject.transform.GetChild(0).GetChild(4).localScale = Vector3.one;
				battingTutorialObject.transform.GetChild(0).GetChild(3).localScale = Vector3.zero;
            }
            else 
            {
				bowlingTutorialObject.transform.GetChild(0).GetChild(4).localScale = Vector3.one;
				bowlingTutorialObject.transform.GetChild(0).GetChild(3).localScale = Vector3.zero;
            }
        }
        else if (tutorialcount == 2)
        {
            if (InGamecontroller.SharedInstance.isPlayerBatting)
            {
				battingTutorialObject.transform.GetChild(0).GetChild(5).localScale = Vector3.one;
				battingTutorialObject.transform.GetChild(0).GetChild(4).localScale = Vector3.zero;
				battingTutorialObject.transform.GetChild(0).GetChild(3).localScale = Vector3.zero;
            }
            else 
            {
				bowlingTutorialObject.transform.GetChild(0).GetChild(5).localScale = Vector3.one;
				bowlingTutorialObject.transform.GetChild(0).GetChild(4).localScale = Vector3.zero;
				bowlingTutorialObject.transform.GetChild(0).GetChild(3).localScale = Vector3.zero;
            }
        }
        

    }
    void challengelevelSelection()
    {
        if (!callonce)
        {
            setAllScreenDisable();
            callonce = true;
            challengelevelscreen.transform.localScale = Vector3.one;
			int i;
            Sprite enable = Resources.Load<Sprite>("LevelSelection/levelenable");
            Sprite disable = Resources.Load<Sprite>("LevelSelection/leveldisable");
            // There are 25 level markers at children 5 to 29. A marker is enabled when
            // challegenumber is at least its index. For example, challegenumber 3 enables markers
            // 0 to 3 (children 5 to 8) and disables the rest.
            for (i = 0; i <=24; i++)
            {
                if (challegenumber >= i)
                {
                    challengelevelscreen.transform.GetChild(5 + i).GetComponent<Image>().sprite = enable;
                }
                else
                {
                    challengelevelscreen.transform.GetChild(5 + i).GetComponent<Image>().sprite = disable;
                }
            }
            // Child 2 is moved next to the current level's marker only when challegenumber is 19
            // or less. Above 19 it stays where it was.
            if (challegenumber <= 19)
            {
                Vector3 ballPos = challengelevelscreen.transform.GetChild(5 + challegenumber).transform.position;

				// In these ranges child 2 sits 25 units right of the marker and is mirrored with x
				// scale -1. Otherwise it sits 25 units left with normal scale, always 8 units
				// lower. For example, level 7 gives (x+25, y-8) flipped, and level 2 gives (x-25,
				// y-8). The offsets are applied to world position.
				if (challegenumber>=5&&challegenumber<=10 || challegenumber>=16&&challegenumber<=20) {
					challengelevelscreen.transform.GetChild(2).transform.position = new Vector3(ballPos.x + 25, ballPos.y - 8, ballPos.z);
					challengelevelscreen.transform.GetChild(2).transform.localScale = new Vector3(-1, 1, 1);
				} else {
					challengelevelscreen.transform.GetChild(2).transform.position = new Vector3(ballPos.x - 25, ballPos.y - 8, ballPos.z);
					challengelevelscreen.transform.GetChild(2).transform.localScale = new Vector3(1, 1, 1);
				}
            }
        }
    }
    void SoundOnOff()
    {

        // Both buttons lead to the splash screen, so either one only moves the flow forward.
        // gui.Button is called on every invocation because it is an immediate-mode control.
        if (gui.Button(450, 70, 50, 30, IMAGE_TYPE.BTN_PLAY_NORMAL, IMAGE_TYPE.BTN_PLAY_ACTIVE, transform))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
            
        }
        if(gui.Button(570, 70, 50, 30, "On"))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
			
        }
		
      }
    void SplashScreen()
    {
        if (!callonce)
        {
            setAllScreenDisable();
            // callonce is set only when splash exists, so until then setAllScreenDisable runs
            // again on every call and the splash is shown as soon as splash is available.
            if (splash != null)
            {
                callonce = true;
                splash.transform.localScale = Vector3.one;
            }
        }

    }

   
	void LoadLevel(string LevelName)
	{
		// isLoading is raised before the scene change. MainMenu clears it once the MainMenu scene
		// has been set up.
		isLoading = true;
		Application.LoadLevel (LevelName);

	}

   /// <summary>
   /// Sets up a fixed quick match: team 0 against team 1, batting only, the first over option,
   /// ground 2, and the player batting. Each choice is also written to PlayerPrefs, so the InGame
   /// scene can read the same setup.
   /// </summary>
   void setFunModeParameters()
    {
        isFunMode = true;
        showstartfunmodeinfo = true;

         playerTeamIndex = 0;
        opponentTeamIndex = 1;
        isBattingOnly = true;
        OverIndex = 0;

        PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);
        PlayerPrefs.SetInt("opponentTeamIndex", opponentTeamIndex);
  
        GroundIndex = 2;
        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);
    
        PlayerPrefs.SetInt("isBattingOnly", 1);
        PlayerPrefs.SetInt("isBowlingOnly", 0);
        PlayerPrefs.SetInt("isBattingBowling", 0);
        setisPlayerBatting(1);
        PlayerPrefs.SetInt("GroundIndex", GroundIndex);
        // Two arrays are read with the same OverIndex. overs gives the stored TotalOversToPlay,
        // and OversLimit gives the OverLimit field, so both arrays must keep the same ordering.
        PlayerPrefs.SetInt("TotalOversToPlay",overs[OverIndex]);
        OverLimit = OversLimit[OverIndex];
        // DifficultyIndex is not changed here, so whatever value is current is saved.
        PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
        // The state is switched to INGAME before the scene load starts, so the in-game state is
        // already current when the InGame scene comes up.
        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        LoadLevel("InGame");

    }
    
    void MainMenu()
    {

        if (!callonce)
        {
            // All setup waits until the MainMenu scene is loaded. Until then callonce stays false
            // and the check repeats on each call.
            if (Application.loadedLevelName == "MainMenu")
            {
                setAllScreenDisable();
                currencyText = MenuScreen.transform.GetChild(3).GetChild(0).GetComponent<Text>();
                currencyText.text = goldcount + "";
                isGamePause = false;
                ResumeSound();
                if (MenuScreen != null)
                {
                    callonce = true;
                    MenuScreen.transform.localScale = Vector3.one;
                }
                // AnimationManager receives the enum name of the current state as a string, so
                // renaming a GAME_STATE value changes what it receives.
                AnimationManager.SharedInstance.Itween(GameStates.currentState.ToString());
                MySound.playSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform, true, 0.8f);
                isLoading = false;
				
                // Pending choices made on the match-end screen are handled here after returning to
                // the main menu. If both the challenge and tournament flags are set, the challenge
                // transition is requested first and the tournament code then requests its own
                // state.
                if (nextbuttonChallengeClicked)
                {
                    nextbuttonChallengeClicked = false;
                    GameStates.SetCurrent_State_TO(GAME_STATE.CHALLENGELEVELSELECTION);
                }
                if (nextbuttonTournamentClicked)
                {
                    if (isBattingBowling)
                    {
                        if (isPlayingTournament)
                        {
                            // Owning the semifinal skip in the store takes priority while the
                            // round index is 2 or lower. Otherwise a win raises the tournament win
                            // count.
                            if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL) && playerTournamentRoundIndex <= 2)
                            {
                                setJumpToSemiFinal_from_MatchEnd();
                            }
                            
                            else if(isPlayerTeamWin)
                            {
                                updateTournamentWinCount();
                            }

                            // Rounds 0 and 1 update the group table and advance to the next round.
                            // In round 2, two or more wins reset the tournament, and so does a win
                            // in round 3. Any other outcome sets TournamentLoseFlag.
                            if (playerTournamentRoundIndex < 2)
                            {
                                setGroupTablePoints();
                                updateTournamentRoundIndex();
                                setTournamentParameters();
                            }
							else if(playerTournamentWinCount>=2 && playerTournamentRoundIndex==2)
							{
								TournamentLoseFlag=false;
								resetTournament();
							}
							else if(isPlayerTeamWin && playerTournamentRoundIndex==3)        // for the finals restart the tourney
							{
								TournamentLoseFlag=false;
								resetTournament();
							}
							else 
							{
								TournamentLoseFlag=true;
							}
                            
													}
                        else
                        {

							
                        }
                    }
                    else if(!isBattingOnly && isBowlingOnly)
                    {
					
                    }

                    nextbuttonTournamentClicked = false;

                   
                    isChallengeMode = false;
                    isPlayingTournament = true;

                    // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install goes to
                    // tournament team selection. Otherwise rounds below 3 open the group table and
                    // later rounds go straight to over selection. In the tournament path above,
                    // setTournamentParameters can run twice in one pass.
                    if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
                    {

                        Tournament_PopUp_Flag = false;
                        GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);

                    }
                    else
                    {
                        setTournamentParameters();

                        Tournament_PopUp_Flag = true;
                        if (playerTournamentRoundIndex < 3)
                        {

                            GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
                        }
                        else
                        {

                            GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_OVER);
                        }

                    }
                    
                }
				
            }
        }
    }
    
    void SelectTeam()
    {
        if (!callonce)
        {
            setAllScreenDisable();
            callonce = true;
            Selectteam.transform.localScale = Vector3.one;
            // The selected team is read back from PlayerPrefs rather than from the current field,
            // so the strip matches the stored choice.
            playerTeamIndex = PlayerPrefs.GetInt("playerTeamIndex");
			AnimationManager.SharedInstance.Itween(GameStates.currentState.ToString());
			Selectteam.transform.GetChild(19).localScale=Vector3.one;
			Selectteam.transform.GetChild(20).localScale=Vector3.one;
			// The cards under child 6 are laid out 200 units apart starting at -189.63. This
			// default is the same as the team 4 layout and stays in place for any index not
			// handled below.
			for(int i=0;i<Selectteam.transform.GetChild(6).childCount;i++)
			{
				Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition=new Vector3(-189.63f+(i*200),Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
			}


			// Each team gets a starting offset of 10.37 minus 200 times its slot, which puts its
			// card at x = 10.37. The slot order in the strip is 0, 4, 2, 3, 1, 5, 6, 7. For
			// example, team 2 starts at -389.63, so card 2 lands at 10.37. Child 19 is hidden at
			// the first slot and child 20 at the last.
			if(playerTeamIndex==0)
			{
				
				for(int i=0;i<Selectteam.transform.GetChild(6).childCount;i++)
				{
					Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition=new Vector3(10.37f+(i*200),Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
				}
				Selectteam.transform.GetChild(19).localScale=Vector3.zero;
				
			}
			else if(playerTeamIndex==4) 
			{
					for(int i=0;i<Selectteam.transform.GetChild(6).childCount;i++)
					{
						Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition=new Vector3(-189.63f+(i*200),Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
					}
			}
			else if(playerTeamIndex==1)
			{
					for(int i=0;i<Selectteam.transform.GetChild(6).childCount;i++)
					{
						Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition=new Vector3(-789.63f+(i*200),Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
					}
					
			}
			else if(playerTeamIndex==2)
			{
						for(int i=0;i<Selectteam.transform.GetChild(6).childCount;i++)
						{
							Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition=new Vector3(-389.63f+(i*200),Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
						}
						
			}
			else if(playerTeamIndex==3)
			{
						for(int i=0;i<Selectteam.transform.GetChild(6).childCount;i++)
						{
							Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition=new Vector3(-589.63f+(i*200),Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
						}
			}
			else if(playerTeamIndex==5)
			{
						for(int i=0;i<Selectteam.transform.GetChild(6).childCount;i++)
						{
							Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition=new Vector3(-989.63f+(i*200),Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
						}
			}
			else if(playerTeamIndex==6)
			{
						for(int i=0;i<Selectteam.transform.GetChild(6).childCount;i++)
						{
							Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition=new Vector3(-1189.63f+(i*200),Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
						}
			}
			else if(playerTeamIndex==7)
			{
				for(int i=0;i<Selectteam.transform.GetChild(6).childCount;i++)
				{
					Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition=new Vector3(-1389.63f+(i*200),Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
				}
				Selectteam.transform.GetChild(20).localScale=Vector3.zero;
			}
        }
		
		
	}
    /// <summary>
    /// Steps to the previous opponent and skips the player's team, wrapping below 0 to 7, or to 6
    /// when the player is team 7. For example, player 0 and opponent 1 give 0, which equals the
    /// player, then -1, which wraps to 7. The flag and text fields it uses are cached by
    /// SelectOpponent, so that state must have run first.
    /// </summary>
    public void leftclickCountrySelectionOpponent()
    {

        opponentTeamIndex--;
		if(opponentTeamIndex==playerTeamIndex)
		{
			opponentTeamIndex--;		
		}
        if (opponentTeamIndex < 0)
        {
            int i = 7;
            for (; i == playerTeamIndex && i>= 0; i--) ;
            opponentTeamIndex = i;
        }
		
		PlayerPrefs.SetInt("opponentTeamIndex",opponentTeamIndex);
		// The flag sprite is loaded from Resources at "flags/" followed by the team index, so the
		// sprite names must match the indices 0 to 7 used in Teams_lowerCase.
		opponentFlag.sprite = Resources.Load<Sprite>("flags/"+opponentTeamIndex);
		opponentText.text= Teams_lowerCase[opponentTeamIndex];
    }
    /// <summary>
    /// Steps to the next opponent, skipping the player's team and wrapping above 7 to 0, or to 1
    /// when the player is team 0. For example, player 7 and opponent 6 give 7, which equals the
    /// player, then 8, which wraps to 0.
    /// </summary>
    public void rightclickCountrySelectionOpponent()
    {
        opponentTeamIndex++;
        
		if(playerTeamIndex==opponentTeamIndex)
		{
			opponentTeamIndex++;		
		}
        if (opponentTeamIndex >7)
        {
            int i = 0;
            for (; i == playerTeamIndex && i <= 7; i++) ;
            opponentTeamIndex = i;
        }
		
		PlayerPrefs.SetInt("opponentTeamIndex",opponentTeamIndex);
		opponentFlag.sprite = Resources.Load<Sprite>("flags/"+opponentTeamIndex);
		opponentText.text= Teams_lowerCase[opponentTeamIndex];
	}

    void SettingsMenu()
    {
        if (!callonce)
        {
            setAllScreenDisable();
            callonce = true;
            SettingScreen.transform.localScale = Vector3.one;
            // A missing isBatmanTutoFinished key gives the label TUTORIAL OFF, and a present key
            // gives TUTORIAL ON. The label depends only on whether the key exists, not on its
            // value.
            if (!PlayerPrefs.HasKey("isBatmanTutoFinished"))
            {
                SettingScreen.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "TUTORIAL OFF";
            }
            else
            {
                SettingScreen.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "TUTORIAL ON";
            }
            setSoundOnOff();
            
        }
    }
    
    /// <summary>
    /// The label is inverted against soundON: sound on shows SOUND OFF and sound off shows SOUND
    /// ON. Because it only reads the flag, it can be called again after a toggle to refresh the
    /// text.
    /// </summary>
    void  setSoundOnOff()
    {
        if (MySound.SharedInstance.soundON)
        {
            SettingScreen.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "SOUND OFF";
        }
        else
        {
            SettingScreen.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "SOUND ON";
            
        }
    }
  	
	void SelectOpponent()
	{
		if (!callonce) {
			setAllScreenDisable();
			callonce=true;
			ChooseOpponentScreen.transform.localScale=Vector3.one;
			

			AnimationManager.SharedInstance.Itween(GameStates.currentState.ToString());
			// These image and text references are stored in fields that the left and right
			// opponent handlers reuse. They are looked up by child index, so reordering the
			// screen's children breaks both this method and those handlers.
			playerFlag=ChooseOpponentScreen.transform.GetChild(3).GetChild(0).GetComponent<Image>();
            opponentFlag=ChooseOpponentScreen.transform.GetChild(4).GetChild(0).GetComponent<Image>();

            playerText= ChooseOpponentScreen.transform.GetChild(5).GetComponent<Text>();
            opponentText = ChooseOpponentScreen.transform.GetChild(6).GetComponent<Text>();
            
            playerText.text= Teams_lowerCase[playerTeamIndex];
            opponentText.text= Teams_lowerCase[opponentTeamIndex];
            playerFlag.sprite = Resources.Load<Sprite>("flags/"+playerTeamIndex);
            opponentFlag.sprite = Resources.Load<Sprite>("flags/"+opponentTeamIndex);
            
        }

        
    }
    void SelectOver()
    {
        if (!callonce)
        {
            setAllScreenDisable();
            callonce = true;
            ChooseOvers.transform.localScale = Vector3.one;
            
            AnimationManager.SharedInstance.Itween(GameStates.currentState.ToString());

        }
    }
    void SpinWheel()
    {
        if (!callonce)
        {
            setAllScreenDisable();
            callonce = true;
            spinwheelscreen.transform.localScale = Vector3.one;
			// The button at child 4 is enabled again on each entry, so a button left disabled on
			// an earlier visit works again. showScreen is then called on
			// SpinWheelTimerCalculation.SharedInstance while the wheel screen is shown.
			spinwheelscreen.transform.GetChild (4).GetComponent<UnityEngine.UI.Button> ().enabled = true;
            SpinWheelTimerCalculation.SharedInstance.showScreen();
            AnimationManager.SharedInstance.Itween(GameStates.currentState.ToString());
        }
    }
    
}
