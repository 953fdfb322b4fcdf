/*
 * These GameManager methods draw the tournament, pause, scoreboard and coin-store screens in
 * immediate mode, so each one runs every frame and reacts to button presses on the same pass.
 * Presses change shared fields and switch GameStates, and the selected state decides which screen
 * draws next. The tournament path runs from Tour_Teams_Match, where overs are picked, to
 * OtherSelectionTour, where difficulty is picked and choices are written to PlayerPrefs before the
 * InGame scene loads. The store keeps three tab flags and four popup flags across frames, and
 * ScoreBoard keeps cached team copies until its back button is pressed.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class GameManager: MonoBehaviour
{ 
	/// <summary>
	/// Sets otherteam1index and otherteam2index to the two group teams (0 to 3) that are neither
	/// the player nor the opponent, lower index first. For example, opponent 2 and player 0 give 1
	/// and 3. If both indices are equal, or either is outside 0 to 3, no branch matches and both
	/// fields keep their previous values.
	/// </summary>
	private void otherplayeropponentIndex()
	{
		if(TournamentOppenentTeamIndex == 0)
		{
			if(TournamentplayerTeamIndex == 1)
			{
				otherteam1index = 2;
				otherteam2index = 3;
			}
			else if(TournamentplayerTeamIndex == 2)
			{
				otherteam1index = 1;
				otherteam2index = 3;
			}
			else if(TournamentplayerTeamIndex == 3)
			{
				otherteam1index = 1;
				otherteam2index = 2;
			}
		}
		else if(TournamentOppenentTeamIndex == 1)
		{
			if(TournamentplayerTeamIndex == 0)
			{
				otherteam1index = 2;
				otherteam2index = 3;
			}
			else if(TournamentplayerTeamIndex == 2)
			{
				otherteam1index = 0;
				otherteam2index = 3;
			}
			else if(TournamentplayerTeamIndex == 3)
			{
				otherteam1index = 0;
				otherteam2index = 2;
			}
		}
		else if(TournamentOppenentTeamIndex == 2)
		{
			if(TournamentplayerTeamIndex == 0)
			{
				otherteam1index = 1;
				otherteam2index = 3;
			}
			else if(TournamentplayerTeamIndex == 1)
			{
				otherteam1index = 0;
				otherteam2index = 3;
			}
			else if(TournamentplayerTeamIndex == 3)
			{
				otherteam1index = 0;
				otherteam2index = 1;
			}
		}
		else if(TournamentOppenentTeamIndex == 3)
		{
			if(TournamentplayerTeamIndex == 0)
			{
				otherteam1index = 1;
				otherteam2index = 2;
			}
			else if(TournamentplayerTeamIndex == 1)
			{
				otherteam1index = 0;
				otherteam2index = 2;
			}
			else if(TournamentplayerTeamIndex == 2)
			{
				otherteam1index = 0;
				otherteam2index = 1;
			}
		}
	}
	/// <summary>
	/// Does the same for teams 4 to 7. For example, opponent 6 and player 5 give 4 and 7. Matching
	/// indices or indices outside 4 to 7 leave both fields unchanged.
	/// </summary>
	private void otherplayeropponentIndexGroupB()
	{
		if(TournamentOppenentTeamIndex == 4)
		{
			if(TournamentplayerTeamIndex == 5)
			{
				otherteam1index = 6;
				otherteam2index = 7;
			}
			else if(TournamentplayerTeamIndex == 6)
			{
				otherteam1index = 5;
				otherteam2index = 7;
			}
			else if(TournamentplayerTeamIndex == 7)
			{
				otherteam1index = 5;
				otherteam2index = 6;
			}
		}
		else if(TournamentOppenentTeamIndex == 5)
		{
			if(TournamentplayerTeamIndex == 4)
			{
				otherteam1index = 6;
				otherteam2index = 7;
			}
			else if(TournamentplayerTeamIndex == 6)
			{
				otherteam1index = 4;
				otherteam2index = 7;
			}
			else if(TournamentplayerTeamIndex == 7)
			{
				otherteam1index = 4;
				otherteam2index = 6;
			}
		}
		else if(TournamentOppenentTeamIndex == 6)
		{
			if(TournamentplayerTeamIndex == 4)
			{
				otherteam1index = 5;
				otherteam2index = 7;
			}
			else if(TournamentplayerTeamIndex == 5)
			{
				otherteam1index = 4;
				otherteam2index = 7;
			}
			else if(TournamentplayerTeamIndex == 7)
			{
				otherteam1index = 4;
				otherteam2index = 5;
			}
		}
		else if(TournamentOppenentTeamIndex == 7)
		{
			if(TournamentplayerTeamIndex == 4)
			{
				otherteam1index = 5;
				otherteam2index = 6;
			}
			else if(TournamentplayerTeamIndex == 5)
			{
				otherteam1index = 4;
				otherteam2index = 6;
			}
			else if(TournamentplayerTeamIndex == 6)
			{
				otherteam1index = 4;
				otherteam2index = 5;
			}
		}
	}
	

	/// <summary>
	/// Compares the trimmed, lower-cased name against eight fixed names and returns 0 to 7. Teams 0
	/// to 3 fall in the set handled by otherplayeropponentIndex and teams 4 to 7 in the set handled
	/// by otherplayeropponentIndexGroupB. For example, " England " becomes "england" and returns 5.
	/// </summary>
	private int getTeamIndex(string teamname)
	{
		if(teamname.ToLower().Trim() == "india")
		{
            return 0;
		}
		if(teamname.ToLower().Trim() == "pakistan")
		{
            return 1;
		}
		if(teamname.ToLower().Trim() == "south africa")
		{
            return 2;
		}
        if(teamname.ToLower().Trim() == "west indies")
		{
            return 3;
		}
        if(teamname.ToLower().Trim() == "australia")
		{
            return 4;
		}
        if(teamname.ToLower().Trim() == "england")
		{
            return 5;
		}
        if(teamname.ToLower().Trim() == "new zealand")
		{
            return 6;
		}
		if(teamname.ToLower().Trim() == "sri lanka")
		{
            return 7;
		}
		
		// An unrecognised name also returns 0, so it cannot be told apart from the name that
		// matches first.
		return 0;
	}
	
	
	//---Tournament
	//--------------Tournament Teams are Displayed
	
	void Tour_Teams_Match()
	{
		gui.DrawTexture(0,0,960,640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(108,38,749,550, IMAGE_TYPE.TEX_SELECT_TEAM_BG);
		// The category strip is 798 wide, which holds three 266-wide cells, and the group clips it
		// to one cell. Rounds below 3 show the first cell.
		if(playerTournamentRoundIndex < 3){
			gui.BeginGroup(153,56,266,21,string.Empty);
				gui.DrawTexture(0,0,798,21, IMAGE_TYPE.TEX_MATCH_CATEGORY);
			gui.EndGroup();
		}
		else
		{
			gui.BeginGroup(153,56,266,21,string.Empty);
				// Later rounds slide the strip left by one cell per round past 2. Round 3 gives x
				// = -266 and shows the second cell; round 4 gives -532 and shows the third.
				gui.DrawTexture((playerTournamentRoundIndex - 2)* -266,0,798,21, IMAGE_TYPE.TEX_MATCH_CATEGORY);
			gui.EndGroup();
			
		}
		gui.BeginGroup(367,210,229,21,string.Empty);
			// The name strip is 168 tall, which is eight 21-pixel rows in team-index order. Team 3
			// gives y = -63, which puts the fourth row in the clipped group.
			gui.DrawTexture(0,-21*TournamentplayerTeamIndex, 229, 168, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
		gui.EndGroup();
		gui.BeginGroup(367,318, 229, 21,string.Empty);
			gui.DrawTexture(0, -21*TournamentOppenentTeamIndex, 229, 168, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
		gui.EndGroup();
		
		
		//----Overs
		gui.BeginGroup(450,430,47,20,string.Empty);
			// The overs strip is 235 wide, which is five 47-wide cells, so OverIndex must stay
			// within 0 to 4.
			gui.DrawTexture(-47 * OverIndex, 0, 235, 20, IMAGE_TYPE.TEX_OVERS);
		gui.EndGroup();
		// Both arrows wrap around, left from 0 to 4 and right from 4 to 0. This keeps OverIndex
		// inside 0 to 4, which both the texture cell and the overs and OversLimit lookups in
		// OtherSelectionTour depend on.
		if(gui.Button(304,415,41,46,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
		{
			if(OverIndex == 0){
				OverIndex = 4;
			}
			else{
				OverIndex -= 1;
			}
		}
		if(gui.Button(617,415,40,46, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
		{
			if(OverIndex == 4)
			{
				OverIndex = 0;
			}
			else
			{
				OverIndex += 1;	
			}
		}
		
		// The popup is drawn after the screen controls, so it appears above them.
		if(Tournament_PopUp_Flag)
		{
			Tournament_PopUp();
		}
		// Back leaves the tournament match. During group rounds (below 3) it returns to the points
		// table; in later rounds it goes to the main menu state and also reloads the MainMenu
		// scene.
		if(gui.Button(54,574,190,52, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
		{
			isPlayingTournament = false;
			setTournamentParameters();
			if(playerTournamentRoundIndex < 3)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				Application.LoadLevel("MainMenu");
			}
		}
		if(gui.Button(670,574,250,52,IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
		{			
			// Of the three mode flags, only batting-and-bowling is set, so the match is played in
			// the combined mode.
			PlayerPrefs.SetInt("isBattingOnly", 0);
    		PlayerPrefs.SetInt("isBowlingOnly", 0);
    		PlayerPrefs.SetInt("isBattingBowling", 1);
			
			// The tournament pairing is copied into the ordinary match indices, and team data is
			// loaded from them. The InGame flow and ScoreBoard read these fields rather than the
			// tournament ones.
			playerTeamIndex = TournamentplayerTeamIndex;
			opponentTeamIndex = TournamentOppenentTeamIndex;
            PlayerTeam = GetTeamInfo(playerTeamIndex);
            OpponentTeam = GetTeamInfo(opponentTeamIndex);
			
			setTournamentParameters();
			GameStates.SetCurrent_State_TO(GAME_STATE.OTHER_SELECTIONTOUR);
		}
	}
	
	void OtherSelectionTour()
	{
		gui.DrawTexture(0,0,960,640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(159,113,645,436 ,IMAGE_TYPE.TEX_TOURNAMENTGROUND_BG);
		gui.BeginGroup(300,247,358, 46,string.Empty);
			// The ground-name strip is 138 tall, which is three 46-pixel rows. TourGroundIndex
			// picks the row and is not changed on this screen.
			gui.DrawTexture(0,-46 * TourGroundIndex,358, 138 ,IMAGE_TYPE.TEX_GROUND_NAMES);
		gui.EndGroup();
		gui.BeginGroup(504,376,110,16,string.Empty);
			// The difficulty strip is 330 wide, which is three 110-wide cells. The arrows below
			// wrap DifficultyIndex within 0 to 2 so that it always picks one of these cells.
			gui.DrawTexture(-110 * DifficultyIndex, 0, 330, 16 , IMAGE_TYPE.TEX_DIFFICULTY_LEVEL);
		gui.EndGroup();
		if(gui.Button(461,367,29,32, IMAGE_TYPE.BTN_BLUE_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLUE_LEFTARROW_ACTIVE))
		{
			if(DifficultyIndex == 0)
			{
				DifficultyIndex = 2;
			}
			else
			{
				DifficultyIndex -= 1;
			}
		}
		if(gui.Button(627,367,28,32, IMAGE_TYPE.BTN_BLUE_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLUE_RIGHTARROW_ACTIVE))
		{
			if(DifficultyIndex == 2)
			{
				DifficultyIndex = 0;
			}
			else
			{
				DifficultyIndex += 1;
			}
		}
		
	
		// Back returns to the team screen without saving the difficulty; only Continue writes it.
		if(gui.Button(54,574,190,52, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
		{
			setTournamentParameters();
			GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
		}
		if(gui.Button(670,574,250,52,IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
		{
			
			// OverIndex picks both the overs count that is saved for the InGame scene and the
			// OverLimit value, so the two arrays must stay the same length and in the same order.
			// For example, OverIndex 2 reads overs[2] and OversLimit[2].
			PlayerPrefs.SetInt("TotalOversToPlay", overs[OverIndex]);
			OverLimit = OversLimit[OverIndex];
			PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);
			PlayerPrefs.SetInt("isBattingBowling", 1);
			
			Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
			
			// The state is set to INGAME before the scene load is requested.
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			LoadLevel ("InGame");
		}
	}
	

	/// <summary>
	/// Each of the three buttons first stops TapControl's coroutines and clears checkTap, so tap
	/// handling is reset before the state changes.
	/// </summary>
	void FunModePause()
	{
		gui.BeginGroup(291,72,394,496,string.Empty);
			gui.DrawTexture(0,0,394,406, IMAGE_TYPE.TEX_PAUSE_FUN_BG);
			if(gui.Button(39,69,317,57,IMAGE_TYPE.BTN_PAUSE_RESUME_NORMAL, IMAGE_TYPE.BTN_PAUSE_RESUME_ACTIVE))
			{
				TapControl.SharedInstance.StopAllCoroutines();
        		TapControl.SharedInstance.checkTap = false;
				
				// Time.timeScale set back to 1 undoes the 0 that PauseMenu sets, and paused sound
				// is resumed before the crowd music is started again.
				Time.timeScale = 1f;
				MySound.SharedInstance.ResumeSound();
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform, true, 0.8f);
			}
			if(gui.Button(39,169,317,57,IMAGE_TYPE.BTN_PAUSE_HELP_NORMAL, IMAGE_TYPE.BTN_PAUSE_HELP_ACTIVE))
			{
				TapControl.SharedInstance.StopAllCoroutines();
        		TapControl.SharedInstance.checkTap = false;
				GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
			}
			if(gui.Button(39,269,317,57,IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_NORMAL, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_ACTIVE))
			{
				TapControl.SharedInstance.StopAllCoroutines();
        		TapControl.SharedInstance.checkTap = false;
				GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_TO_MAIN_MENU);
			}
		gui.EndGroup();	
	}
	
	/// <summary>
	/// Because of the callonce guard, the interstitial ad, the time freeze, the sound pause and the
	/// screen switch run only on the first call. Later calls do nothing until callonce is cleared.
	/// </summary>
	void PauseMenu()
	{
		if(!callonce)
		{
			AdmobIntegration.SharedInstance.ShowInterstitial();	
			Time.timeScale = 0;
			MySound.SharedInstance.PauseSound();
			setAllScreenDisable();
			callonce = true;
			PauseScreen.transform.localScale = Vector3.one;
		}
	}
	
	/// <summary>
	/// The batting and bowling teams are copied into 11-slot arrays on the first frame and reused
	/// on later frames. They are rebuilt only after Back sets them to null, so the rows show the
	/// data as it was when the screen opened.
	/// </summary>
	private void ScoreBoard()
	{
		if(TempBattingTeam == null)
		{
			TempBattingTeam = new Player_Details[11];
			if(InGamecontroller.SharedInstance.isPlayerBatting)
			{
				PlayerTeam.CopyTo(TempBattingTeam);
			}
			else
			{
				OpponentTeam.CopyTo(TempBattingTeam);
			}
		}
		if(TempBowlingTeam == null)
		{
			TempBowlingTeam = new Player_Details[11];
			if(!InGamecontroller.SharedInstance.isPlayerBatting)
			{
				PlayerTeam.CopyTo(TempBowlingTeam);
			}
			else
			{
				OpponentTeam.CopyTo(TempBowlingTeam);
			}
		}
		
		// Whether the player is batting decides which team index goes to batting and which to
		// bowling, so the flag, the name row and the copied arrays always refer to the same two
		// teams.
		int battingTeamIndex = InGamecontroller.SharedInstance.isPlayerBatting ? playerTeamIndex : opponentTeamIndex;
		int bowlingteamIndex = InGamecontroller.SharedInstance.isPlayerBatting ?  opponentTeamIndex : playerTeamIndex;
		
		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.TEX_SCOREBOARD_BG);
		if(battingScoreBoard)
		{
			// Team flag textures are assumed to sit in IMAGE_TYPE at TEX_INDIA_FLAG plus the team
			// index, in the same 0 to 7 order that getTeamIndex returns.
			gui.DrawTexture(28,16,67,60, IMAGE_TYPE.TEX_INDIA_FLAG + battingTeamIndex);
			gui.BeginGroup(116,40,171,15,string.Empty);
				// The 171-wide name strip is 120 tall, which is eight 15-pixel rows in team-index
				// order.
				gui.DrawTexture(0,-15 * battingTeamIndex,171,120, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
			gui.EndGroup();

			for (int i=0; i<11; i++)
			{
				gui.DrawTexture(58,y+22+(i*34),844,2,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				gui.Label(65,(y+(i*34)),200,75,""+TempBattingTeam[i].Name,14,Color.white);
				gui.Label(419,(y+(i*34)),175,75,""+TempBattingTeam[i].outStatus,14,Color.white);
				gui.Label(693,(y+(i*34)),175,75,""+TempBattingTeam[i].BatsmanRuns, 14, Color.white);
				gui.Label(818,(y+(i*34)),175,75,""+TempBattingTeam[i].BallsPlayed, 14, Color.white);
			}
			// Switching to the bowling view also resets tap handling, as the pause buttons do.
			if(gui.Button(42,574,210,52,IMAGE_TYPE.BTN_SCOREBOARD_BOWLING_NORMAL, IMAGE_TYPE.BTN_SCOREBOARD_BOWLING_ACTIVE))
			{
				battingScoreBoard = false;
				TapControl.SharedInstance.StopAllCoroutines();
        		TapControl.SharedInstance.checkTap = false;
				
			}
		}
		else
		{
			gui.DrawTexture(28,16,67,60, IMAGE_TYPE.TEX_INDIA_FLAG + bowlingteamIndex);
			gui.BeginGroup(116,40,171,15,string.Empty);
				gui.DrawTexture(0,-15 * bowlingteamIndex,171,120, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
			gui.EndGroup();
			
	
			gui.DrawTexture(336,5,280,80,IMAGE_TYPE.TEX_SCOREBOARD_BOWLING);
			gui.DrawTexture(389,100,487,17,IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_TEXT);
	
			// Bowling rows use a 35-pixel spacing and a divider offset of 27, which differ from
			// the batting view.
			for (int i=0; i<11; i++)
			{
				gui.DrawTexture(58,y+27+(i*35),840,2,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				gui.Label(64,(y+(i*35)),200,75,""+TempBowlingTeam[i].Name,14,Color.white);
				// Overs are shown as whole overs plus one tenth per good ball. For example, 3
				// overs and 4 balls give 3 + 0.4, which displays as 3.4.
				gui.Label(419,(y+(i*35)),75,75,""+(TempBowlingTeam[i].OverCount + TempBowlingTeam[i].goodBallsThrown * 0.1f),14,Color.white);
				gui.Label(559,(y+(i*35)),75,75,""+TempBowlingTeam[i].Maidens,14,Color.white);
				gui.Label(693,(y+(i*35)),175,75,""+TempBowlingTeam[i].BowlerRuns, 14, Color.white);
				gui.Label(818,(y+(i*35)),175,75,""+TempBowlingTeam[i].Wickets, 14, Color.white);
			}
			if(gui.Button(42,574,210,52,IMAGE_TYPE.BTN_SCOREBOARD_BATTING_NORMAL,IMAGE_TYPE.BTN_SCOREBOARD_BATTING_ACTIVE))
			{
				battingScoreBoard = true;
				TapControl.SharedInstance.StopAllCoroutines();
        		TapControl.SharedInstance.checkTap = false;
			}
			
		}
		// Either the on-screen button or the device back key closes the scoreboard. Clearing the
		// cached teams forces a fresh copy next time, and the key flag is reset so the same press
		// is not handled again by the pause menu.
		if(gui.Button(735,574,187,52,IMAGE_TYPE.BTN_SCOREBOARD_BACK_NORMAL,IMAGE_TYPE.BTN_SCOREBOARD_BACK_ACTIVE) || gui.isBackKeyPressed )
		{
			TempBattingTeam = null;
			TempBowlingTeam = null;
			gui.isBackKeyPressed = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
		}
		gui.Label(67,535,400,100, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 20, Color.white);
		// The overs total is built the same way as the bowler figure, with completed overs, a dot,
		// then the good-ball count.
		gui.Label(389,535,400,100, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 20, Color.white);
		gui.Label(691,535,400,100, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns , 20, Color.white);
	}
	
	//--------Store in the Main Menu
    private void store()
    {
        // Three tab flags choose which panel is drawn. Tab headers are drawn first, then the
        // chosen frame and its rows, then the coin total and any open popup on top.
        gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_STORE_BG);
        gui.DrawTexture(328f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL);
        gui.DrawTexture(516f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);
        gui.DrawTexture(705f, 99f, 152f, 28f, IMAGE_TYPE.BTN_BUY_COINS_NORMAL);
        if (this.Store_Batting_Tab)
        {
            gui.DrawTexture(302f, 86f, 581f, 445f, IMAGE_TYPE.TEX_STORE_BATTING_FRAME);
            // The batting tab lists products 0 to 3 in rows 95 pixels apart. The buttons for
            // switching to the other tabs are tested inside this loop.
            for (int i = 0; i < 4; i++)
            {
                if (gui.Button(501f, 99f, 152f, 28f, string.Empty, GUIStyle.none))
                {
                    this.Store_Batting_Tab = false;
                    this.Store_Bowling_Tab = true;
                    this.Store_Buy_Coins_Tab = false;
                }
                else if (gui.Button(685f, 99f, 152f, 28f, string.Empty, GUIStyle.none))
                {
                    this.Store_Batting_Tab = false;
                    this.Store_Bowling_Tab = false;
                    this.Store_Buy_Coins_Tab = true;
                }
                gui.DrawTexture(320f, 142 + i * 95, 470f, 83f, IMAGE_TYPE.TEX_STORE_ICON_PLATE);
                gui.BeginGroup(326f, 146 + i * 95, 77f, 75f, string.Empty);
                // The icon strip is 539 wide, which is seven 77-wide cells. Cells 0 to 3 are
                // batting products and cells 4 to 6 are bowling products.
                gui.DrawTexture(-i * 77, 0f, 539f, 75f, IMAGE_TYPE.TEX_STORE_ICONS);
                gui.EndGroup();
                gui.Label(440f, 170 + i * 95, 200f, 75f, string.Empty + this.StoreProducts[i], 14, Color.black);
                gui.Label(440f, 196 + i * 95, 350f, 75f, string.Empty + this.StoreProductDetails[i], 12, Color.black);
                gui.Label(420f, 135 + i * 95, 200f, 75f, "( " + this.StoreCoinsBuyValue[i] + " Coins )", 14, Color.green);
                gui.DrawTexture(805f, 167 + i * 95, 56f, 57f, IMAGE_TYPE.TEX_STORE_UNLOCK);
                // A row click opens the confirmation only while no popup is open and the
                // PlayerPrefs key named after the product reads 0. Setting InApp_CoinsPack_Index
                // to -1 marks the purchase as a product unlock rather than a coin pack.
                if (!this.store_popup && !this.store_popup_success && (!this.store_popup_insufficient_coins && (gui.Button(325f, 150 + i * 95, 466f, 85f, string.Empty, GUIStyle.none) && (PlayerPrefs.GetInt(string.Empty + this.StoreProducts[i]) == 0))))
                {
                    this.currentSelectedStore = (STORE)i;
                    this.store_popup = true;
                    this.InApp_CoinsPack_Index = -1;
                }
                // A product whose key is still 0 gets the lock icon drawn over the unlock icon, so
                // an unlocked item shows only the unlock icon.
                if (PlayerPrefs.GetInt(this.StoreProducts[i]) == 0)
                {
                    gui.DrawTexture(805f, 167 + i * 95, 56f, 57f, IMAGE_TYPE.TEX_STORE_LOCK);
                }
            }
        }
        else if (this.Store_Bowling_Tab)
        {
            if (gui.Button(302f, 99f, 152f, 28f, string.Empty, GUIStyle.none))
            {
                this.Store_Batting_Tab = true;
                this.Store_Bowling_Tab = false;
                this.Store_Buy_Coins_Tab = false;
            }
            else if (gui.Button(685f, 99f, 152f, 28f, string.Empty, GUIStyle.none))
            {
                this.Store_Batting_Tab = false;
                this.Store_Bowling_Tab = false;
                this.Store_Buy_Coins_Tab = true;
            }
            gui.DrawTexture(302f, 86f, 581f, 445f, IMAGE_TYPE.TEX_STORE_BOWLING_FRAME);
            gui.DrawTexture(328f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
            gui.DrawTexture(516f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL);
            gui.DrawTexture(705f, 99f, 152f, 28f, IMAGE_TYPE.BTN_BUY_COINS_NORMAL);
            // The bowling tab shows products 4 to 6 in display rows 0 to 2. For example, product 5
            // goes in row 1 at y = 142 + 95.
            int productIndex = 4;
            int row = 0;
            while (productIndex < 7)
            {
                gui.DrawTexture(320f, 142 + row * 95, 470f, 83f, IMAGE_TYPE.TEX_STORE_ICON_PLATE);
                gui.BeginGroup(326f, 146 + row * 95, 77f, 75f, string.Empty);
                gui.DrawTexture(-productIndex * 77, 0f, 539f, 75f, IMAGE_TYPE.TEX_STORE_ICONS);
                gui.EndGroup();
                gui.Label(440f, 170 + row * 95, 200f, 75f, string.Empty + this.StoreProducts[productIndex], 14, Color.black);
                gui.Label(440f, 196 + row * 95, 350f, 75f, string.Empty + this.StoreProductDetails[productIndex], 12, Color.black);
                gui.Label(420f, 135 + row * 95, 200f, 75f, "( " + this.StoreCoinsBuyValue[productIndex] + " Coins )", 14, Color.green);
                gui.DrawTexture(805f, 167 + row * 95, 56f, 57f, IMAGE_TYPE.TEX_STORE_UNLOCK);
                if (!this.store_popup && !this.store_popup_success && (!this.store_popup_insufficient_coins && (gui.Button(325f, 150 + row * 95, 466f, 85f, string.Empty, GUIStyle.none) && (PlayerPrefs.GetInt(string.Empty + this.StoreProducts[productIndex]) == 0))))
                {
                    this.currentSelectedStore = (STORE)productIndex;
                    this.store_popup = true;
                    this.InApp_CoinsPack_Index = -1;
                }
                if (PlayerPrefs.GetInt(this.StoreProducts[productIndex]) == 0)
                {
                    gui.DrawTexture(805f, 167 + row * 95, 56f, 57f, IMAGE_TYPE.TEX_STORE_LOCK);
                }
                productIndex++;
                row++;
            }
        }
        else
        {
            if (gui.Button(302f, 99f, 152f, 28f, string.Empty, GUIStyle.none))
            {
                this.Store_Batting_Tab = true;
                this.Store_Bowling_Tab = false;
                this.Store_Buy_Coins_Tab = false;
            }
            else if (gui.Button(501f, 99f, 152f, 28f, string.Empty, GUIStyle.none))
            {
                this.Store_Batting_Tab = false;
                this.Store_Bowling_Tab = true;
                this.Store_Buy_Coins_Tab = false;
            }
            gui.DrawTexture(302f, 86f, 581f, 445f, IMAGE_TYPE.TEX_STORE_BUY_COINS_FRAME);
            gui.DrawTexture(328f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
            gui.DrawTexture(516f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);
            gui.DrawTexture(705f, 99f, 152f, 28f, IMAGE_TYPE.BTN_BUY_COINS_ACTIVE);
            // Coin packs 0 to 3 read their coin amounts from StoreCoinsBuyValue[0..3], the same
            // entries the batting tab shows as product prices. Their prices come from
            // StoreBuyProducts.
            for (int j = 0; j < 4; j++)
            {
                gui.DrawTexture(365f, 160 + j * 95, 65f, 53f, IMAGE_TYPE.TEX_COINS);
                gui.Label(485f, 170 + j * 95, 200f, 75f, string.Empty + this.StoreCoinsBuyValue[j] + " Coins ", 16, Color.green);
                gui.Label(660f, 170 + j * 95, 200f, 75f, this.currencySymbol + " " + this.StoreBuyProducts[j], 16, Color.green);
                // Buy takes effect only when no popup is already open. It records the chosen pack
                // and opens the confirmation.
                if (gui.Button(759f, 163 + j * 95, 76f, 41f, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE, false, null, string.Empty) && (!this.store_popup && (!this.store_popup_success && !this.store_popup_insufficient_coins)))
                {
                    this.InApp_CoinsPack_Index = j;
                    this.store_popup = true;
                }
            }
        }
        gui.DrawTexture(600f, 45f, 156f, 19f, IMAGE_TYPE.TEX_TOTAL_COINS);
        gui.DrawTexture(750f, 28f, 65f, 50f, IMAGE_TYPE.TEX_COINS);
        gui.Label(820f, 36f, 125f, 75f, string.Empty + goldcount, 20, Color.black);
        // The popup flags are checked in the order confirmation, success, insufficient coins, not
        // successful. Each flag found set clears the other three before its popup draws, so an
        // earlier flag takes priority over later ones set in the same frame.
        if (this.store_popup)
        {
            this.store_popup_success = false;
            this.store_popup_Not_Succesfull = false;
            this.store_popup_insufficient_coins = false;
            this.PopUp_Confirmation();
        }
        if (this.store_popup_success)
        {
            this.store_popup = false;
            this.store_popup_Not_Succesfull = false;
            this.store_popup_insufficient_coins = false;
            this.PopUP_Success();
        }
        if (this.store_popup_insufficient_coins)
        {
            this.store_popup = false;
            this.store_popup_success = false;
            this.store_popup_Not_Succesfull = false;
            this.PopUp_Insufficient_Coins();
        }
        if (this.store_popup_Not_Succesfull)
        {
            this.store_popup = false;
            this.store_popup_success = false;
            this.store_popup_insufficient_coins = false;
            this.PopUP_Not_SuccessFull();
        }
        // Back is ignored while the confirmation or success popup is open. Otherwise it returns to
        // whichever state opened the store.
        if ((gui.Button(54f, 574f, 190f, 52f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false, null, string.Empty) && !this.store_popup) && !this.store_popup_success)
        {
            GameStates.SetCurrent_State_TO(GameStates.previousState);
        }
    }

    /// <summary>
    /// Pressing OK only clears the flag, so the popup stops drawing on the next frame and the
    /// store's buttons respond again.
    /// </summary>
    private void PopUp_Insufficient_Coins()
    {
        gui.DrawTexture(192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(375f, 225f, 250f, 150f, "Insufficient Coins", 16, Color.black);
        if (gui.Button(425f, 350f, 121f, 67f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, string.Empty))
        {
            this.store_popup_insufficient_coins = false;
        }
    }
}
