/*
 * Routes each UI button press in the game to its action by the button's string event name, after a
 * click sound. Most cases move the shared GameStates machine to another screen, write match setup
 * into PlayerPrefs, or load the MainMenu or InGame scene. Menu flow runs from a mode (quick play,
 * challenge or tournament) through over count, team and opponent choice, then into InGame.
 * Match-end buttons advance the tournament through fields shared with the rest of GameManager,
 * such as playerTournamentRoundIndex, playerTournamentWinCount and the JUMP_TO_SEMIFINAL store
 * item. In-game buttons forward to singletons such as InGamecontroller, BatsmanScript and
 * TapControl, and screens are shown or hidden by setting a child found by fixed index to
 * localScale one or zero.
 */
using UnityEngine;
using System.Linq;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Dispatches on eventName with a string switch; buttonObj is read only by the run, loft and
	/// sidechange cases and by the numbered "0" to "10" cases. A name with no case only plays the
	/// click sound.
	/// </summary>
	public void mainMenuEvents (string eventName, GameObject buttonObj)
	{
		// The click plays before the switch, so every press sounds, including empty cases and
		// names that match nothing.
		MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK, transform);
		switch(eventName) {
		// These three names all return to MAIN_MENU by state change alone, without loading a
		// scene.
		case "home":
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			break;
		case "yesingame":
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			break;
		case "noingame":
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			break;
		// Match-end exit button: in a tournament it records the result and picks the next stage;
		// in every other mode it goes back to the menu scene.
		case "questionhome":
			// FadeOut is destroyed before any branch is taken, so it is gone even when none of the
			// mode flags below is set and nothing else happens.
			Destroy(FadeOut);

			if(isBattingBowling)
			{
				if(isPlayingTournament)
				{
					// When the jump item is unlocked and the round is 0, 1 or 2, the jump is
					// applied instead of counting a win, because of the else-if; for example a win
					// at round 1 with the item unlocked leaves playerTournamentWinCount unchanged.
					if(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL) && playerTournamentRoundIndex <= 2)
						setJumpToSemiFinal_from_MatchEnd();
					else if(isPlayerTeamWin)
						updateTournamentWinCount();
					
					// Rounds 0 and 1 are the group stage, so only they update the points table.
					if(playerTournamentRoundIndex < 2)	//Points Table 1, Teams 2
					{
						// Points are written before the round index moves on, and
						// setTournamentParameters runs after updateTournamentRoundIndex so the
						// opponent it sets belongs to the new round.
						setGroupTablePoints();
						
						updateTournamentRoundIndex(); 				//set next round
						setTournamentParameters();		//set next round opponent
						
						// nextAfterwinHome holds the follow-up screen for use after MainMenu
						// loads; here it is the group points table.
						nextAfterwinHome = GAME_STATE.GROUP_POINTS_TABLE;
						
						// The state is set to LOADING before the scene load starts.
						GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
						Application.LoadLevel("MainMenu");
					}
					else
						if(playerTournamentWinCount >= 2 && playerTournamentRoundIndex == 2)
					{
						// Round 2 with at least two wins moves on; for example winCount 2 at round
						// 2 becomes round 3, and setTournamentParameters then sets that round's
						// opponent.
						updateTournamentRoundIndex();
						setTournamentParameters();		//set next round opponent
						
						// This button switches straight to TOUR_TEAMS_MATCH without reloading the
						// scene.
						GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
					}
					else
						if(isPlayerTeamWin && playerTournamentRoundIndex == 3)	//Player Team wins tournament
					{
						// A win at round 3 ends the tournament: the lose flag is cleared and all
						// tournament progress is reset before returning to the menu.
						TournamentLoseFlag = false;
						resetTournament();
						
						GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
						nextAfterwinHome = GAME_STATE.MAIN_MENU;												
						Application.LoadLevel("MainMenu");
					}
					else
						TournamentLoseFlag = true;
							
				}
				else
				{
					// A full match outside a tournament simply returns to the main menu scene.
					GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
					nextAfterwinHome = GAME_STATE.MAIN_MENU;												
					Application.LoadLevel("MainMenu");
				}
			}
			else
				if(isBattingOnly || isBowlingOnly)
			{
				// Batting-only and bowling-only matches also return to the menu; if none of the
				// three mode flags is set, only the FadeOut destroy above has any effect.
				GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
				nextAfterwinHome = GAME_STATE.MAIN_MENU;												
				Application.LoadLevel("MainMenu");
			}
			break;
		// Same tournament flow as questionhome, except that the round-2 advance also loads
		// MainMenu, with TOUR_TEAMS_MATCH as the follow-up state.
		case "challengehome":
			Destroy(FadeOut);

			if(isBattingBowling)
			{
				if(isPlayingTournament)
				{
					if(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL) && playerTournamentRoundIndex <= 2)
						setJumpToSemiFinal_from_MatchEnd();
					else if(isPlayerTeamWin)
						updateTournamentWinCount();
					
					if(playerTournamentRoundIndex < 2)	//Points Table 1, Teams 2
					{
						setGroupTablePoints();
						
						updateTournamentRoundIndex(); 				//set next round
						setTournamentParameters();		//set next round opponent
						
						nextAfterwinHome = GAME_STATE.GROUP_POINTS_TABLE;									
						
						GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
						Application.LoadLevel("MainMenu");
					}
					else
						if(playerTournamentWinCount >= 2 && playerTournamentRoundIndex == 2)
					{
						updateTournamentRoundIndex();
						setTournamentParameters();		//set next round opponent
						
						// The follow-up state is the teams-match screen, so the advance happens
						// after the MainMenu scene load rather than by a direct state change.
						nextAfterwinHome = GAME_STATE.TOUR_TEAMS_MATCH;												
						GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
						Application.LoadLevel("MainMenu");
					}
					else
						if(isPlayerTeamWin && playerTournamentRoundIndex == 3)	//Player Team wins tournament
					{
						TournamentLoseFlag = false;
						resetTournament();
						
						
						nextAfterwinHome = GAME_STATE.MAIN_MENU;
						GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);						
						Application.LoadLevel("MainMenu");
					}
					else
						TournamentLoseFlag = true;
							
				}
				else
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
					nextAfterwinHome = GAME_STATE.MAIN_MENU;												
					Application.LoadLevel("MainMenu");
				}
			}
			else
				if(isBattingOnly || isBowlingOnly)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
				nextAfterwinHome = GAME_STATE.MAIN_MENU;												
				Application.LoadLevel("MainMenu");
			}
			break;
		// Same as the other match-end buttons for the group stage, round 3 and non-tournament
		// modes, but here round 2 with at least two wins resets the tournament instead of
		// advancing it.
		case "winhome":
			Destroy(FadeOut);

			if(isBattingBowling)
			{
				if(isPlayingTournament)
				{
					if(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL) && playerTournamentRoundIndex <= 2)
						setJumpToSemiFinal_from_MatchEnd();
					else if(isPlayerTeamWin)
						updateTournamentWinCount();
					
					if(playerTournamentRoundIndex < 2)	//Points Table 1, Teams 2
					{
						setGroupTablePoints();
						
						updateTournamentRoundIndex(); 				//set next round
						setTournamentParameters();		//set next round opponent
						
						// Here the scene load is requested before nextAfterwinHome and the LOADING
						// state are set; the other two buttons set the state first.
						Application.LoadLevel("MainMenu");
						
						nextAfterwinHome = GAME_STATE.GROUP_POINTS_TABLE;
						
						GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
					}
					else
						if(playerTournamentWinCount >= 2 && playerTournamentRoundIndex == 2)
					{
						//set variables to reset tournament
						TournamentLoseFlag = false;
						// The round-2 branch of this button clears progress with resetTournament
						// and sends the player to the main menu.
						resetTournament();
						
						GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
						nextAfterwinHome = GAME_STATE.MAIN_MENU;												
						Application.LoadLevel("MainMenu");
					}
					else
						if(isPlayerTeamWin && playerTournamentRoundIndex == 3)	//Player Team wins tournament
					{
						TournamentLoseFlag = false;
						resetTournament();
						nextAfterwinHome = GAME_STATE.MAIN_MENU;												
						GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
						Application.LoadLevel("MainMenu");
					}
					else
						TournamentLoseFlag = true;
							
				}
				else
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
					nextAfterwinHome = GAME_STATE.MAIN_MENU;												
					Application.LoadLevel("MainMenu");
				}
			}
			else
				if(isBattingOnly || isBowlingOnly)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.LOADING);
				nextAfterwinHome = GAME_STATE.MAIN_MENU;												
				Application.LoadLevel("MainMenu");
			}

			break;
		// Two-over match: OverIndex 0 selects the first entry of both the overs and OversLimit
		// arrays.
		case "twoovers":
			OverIndex = 0;
			// counterDifficulty is a persistent count of over selections that raises difficulty;
			// for example the sixth selection makes it 6, which is over 5, so DifficultyIndex
			// becomes 1, and the eleventh makes it 11, so it becomes 2. At 5 or below
			// DifficultyIndex keeps its current value.
			PlayerPrefs.SetInt("counterDifficulty",PlayerPrefs.GetInt("counterDifficulty")+1);
			if(PlayerPrefs.GetInt("counterDifficulty")>10)
				DifficultyIndex=2;
			else if(PlayerPrefs.GetInt("counterDifficulty")>5)
				DifficultyIndex=1;
			// A tournament skips team selection and starts the match at once with the stored
			// tournament teams; otherwise the player picks a team next.
			if(isPlayingTournament)
			{
				// The three mode prefs are written so that only the batting-and-bowling mode is
				// set.
				PlayerPrefs.SetInt("isBattingOnly",0);	
				PlayerPrefs.SetInt("isBowlingOnly",0);
				PlayerPrefs.SetInt("isBattingBowling", 1);
				
				// Tournament team indices are copied into the match indices that GetTeamInfo
				// reads, so PlayerTeam and OpponentTeam match the current fixture.
				playerTeamIndex = TournamentplayerTeamIndex;
				opponentTeamIndex = TournamentOppenentTeamIndex;
				
				PlayerTeam = GetTeamInfo(playerTeamIndex);
				OpponentTeam = GetTeamInfo(opponentTeamIndex);
				
				// setTournamentParameters runs after the team copy and before the match prefs are
				// written.
				setTournamentParameters();		//set data
				
				
				//Setting values for next games
				PlayerPrefs.SetInt("TotalOversToPlay",overs[OverIndex]);
				// OverLimit comes from the same OverIndex as TotalOversToPlay, so the two arrays
				// must be indexed alike and hold at least four entries for the twenty-over case.
				OverLimit = OversLimit[OverIndex];
				PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);	
				// Setting ShowTournamentTeamSelectScreen to 1 makes later tournament and
				// playmainmenu presses skip the tournament team screen.
				PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);	
				PlayerPrefs.SetInt("isBattingBowling", 1);
				
				// The jump-to-semifinal item is locked again before play; the match-end buttons
				// above test whether it is unlocked.
				Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
				
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				LoadLevel("InGame");
			}
			else
			{
				// Outside a tournament no prefs are written here; they are written later by
				// playopponentselection.
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
				
			}
			break;
		// Shows a rewarded video; any reward is handled outside this method.
		case "watchad":
			AdmobIntegration.SharedInstance.ShowRewardBasedVideo(); 
			break;
		case "googleplaygame":
			// This button calls logout on the Google Play integration.
			GooglePlayIntegration.SharedInstance.logout();
			break; 
		case "share":
			// Shares a screenshot with text through the native integration.
			NativeFunctionalityIntegration.SharedInstance.ShareScreenshotWithText();
			break;
			
		// Five-over match; same flow as twoovers with OverIndex 1. The difficulty counter is
		// updated first, which does not depend on OverIndex.
		case "fiveovers":
			PlayerPrefs.SetInt("counterDifficulty",PlayerPrefs.GetInt("counterDifficulty")+1);
			if(PlayerPrefs.GetInt("counterDifficulty")>10)
				DifficultyIndex=2;
			else if(PlayerPrefs.GetInt("counterDifficulty")>5)
				DifficultyIndex=1;
			
			OverIndex = 1;
			if(isPlayingTournament)
			{
				PlayerPrefs.SetInt("isBattingOnly",0);	
				PlayerPrefs.SetInt("isBowlingOnly",0);
				PlayerPrefs.SetInt("isBattingBowling", 1);
				
				playerTeamIndex = TournamentplayerTeamIndex;
				opponentTeamIndex = TournamentOppenentTeamIndex;
				
				PlayerTeam = GetTeamInfo(playerTeamIndex);
				OpponentTeam = GetTeamInfo(opponentTeamIndex);
				
				setTournamentParameters();		//set data
				
				
				//Setting values for next games
				PlayerPrefs.SetInt("TotalOversToPlay",overs[OverIndex]);
				OverLimit = OversLimit[OverIndex];
				PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);	
				PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);	
				PlayerPrefs.SetInt("isBattingBowling", 1);
				
				Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
				
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				LoadLevel("InGame");
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
				
			}
			break;
		// Ten-over match; same flow with OverIndex 2.
		case "tenovers":
			OverIndex = 2;
			PlayerPrefs.SetInt("counterDifficulty",PlayerPrefs.GetInt("counterDifficulty")+1);
			if(PlayerPrefs.GetInt("counterDifficulty")>10)
				DifficultyIndex=2;
			else if(PlayerPrefs.GetInt("counterDifficulty")>5)
				DifficultyIndex=1;
			
			if(isPlayingTournament)
			{
				PlayerPrefs.SetInt("isBattingOnly",0);	
				PlayerPrefs.SetInt("isBowlingOnly",0);
				PlayerPrefs.SetInt("isBattingBowling", 1);
				
				playerTeamIndex = TournamentplayerTeamIndex;
				opponentTeamIndex = TournamentOppenentTeamIndex;
				
				PlayerTeam = GetTeamInfo(playerTeamIndex);
				OpponentTeam = GetTeamInfo(opponentTeamIndex);
				
				setTournamentParameters();		//set data
				
				
				//Setting values for next games
				PlayerPrefs.SetInt("TotalOversToPlay",overs[OverIndex]);
				OverLimit = OversLimit[OverIndex];
				PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);	
				PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);	
				PlayerPrefs.SetInt("isBattingBowling", 1);
				
				Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
				
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				LoadLevel("InGame");
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
				
			}
			break;
		// Twenty-over match with OverIndex 3; unlike the two, five and ten over buttons, this case
		// does not advance counterDifficulty, so DifficultyIndex keeps its last value.
		case "twentyovers":
			OverIndex = 3;
			if(isPlayingTournament)
			{
				PlayerPrefs.SetInt("isBattingOnly",0);	
				PlayerPrefs.SetInt("isBowlingOnly",0);
				PlayerPrefs.SetInt("isBattingBowling", 1);
				
				playerTeamIndex = TournamentplayerTeamIndex;
				opponentTeamIndex = TournamentOppenentTeamIndex;
				
				PlayerTeam = GetTeamInfo(playerTeamIndex);
				OpponentTeam = GetTeamInfo(opponentTeamIndex);
				
				setTournamentParameters();		//set data
				
				
				//Setting values for next games
				PlayerPrefs.SetInt("TotalOversToPlay",overs[OverIndex]);
				OverLimit = OversLimit[OverIndex];
				PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);	
				PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);	
				PlayerPrefs.SetInt("isBattingBowling", 1);
				
				Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
				
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				LoadLevel("InGame");
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
				
			}
			break;
		// The country buttons map to team indices 0 to 7 in this order: india, pakistan,
		// southafrica, westindies, australia, england, newzealand, srilanka.
		case "india":
			if(isPlayingTournament)
			{
				// In a tournament only TournamentplayerTeamIndex changes and nothing is written to
				// PlayerPrefs; the tournament screen's BlackLayerTeamDisable1 shows the choice.
				TournamentplayerTeamIndex = 0;
				BlackLayerTeamDisable1.SharedInstance.setCurrentTeamDisable(TournamentplayerTeamIndex);
			}
			else{
				// Outside a tournament the index is persisted at once and shown on the normal team
				// screen through BlackLayerTeamDisable.
				playerTeamIndex = 0;
				PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);	
				BlackLayerTeamDisable.SharedInstance.setCurrentTeamDisable(playerTeamIndex);
			}
			break;
		case "pakistan":
			if(isPlayingTournament)
			{
				TournamentplayerTeamIndex = 1;
				BlackLayerTeamDisable1.SharedInstance.setCurrentTeamDisable(TournamentplayerTeamIndex);
			}else{
				playerTeamIndex = 1;
				PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);	
				BlackLayerTeamDisable.SharedInstance.setCurrentTeamDisable(playerTeamIndex);
			}
			break;
		case "southafrica":
			if(isPlayingTournament)
			{
				TournamentplayerTeamIndex = 2;
				BlackLayerTeamDisable1.SharedInstance.setCurrentTeamDisable(TournamentplayerTeamIndex);
			}else{
				playerTeamIndex = 2;
				PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);	
				BlackLayerTeamDisable.SharedInstance.setCurrentTeamDisable(playerTeamIndex);
			}
			break;
		case "westindies":
			if(isPlayingTournament)
			{
				TournamentplayerTeamIndex = 3;	
				BlackLayerTeamDisable1.SharedInstance.setCurrentTeamDisable(TournamentplayerTeamIndex);
			}else{
				playerTeamIndex = 3;
				PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);	
				BlackLayerTeamDisable.SharedInstance.setCurrentTeamDisable(playerTeamIndex);
			}
			break;
		case "australia":
			if(isPlayingTournament)
			{
				TournamentplayerTeamIndex = 4;	
				BlackLayerTeamDisable1.SharedInstance.setCurrentTeamDisable(TournamentplayerTeamIndex);
			}else{
				playerTeamIndex = 4;
				PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);	
				BlackLayerTeamDisable.SharedInstance.setCurrentTeamDisable(playerTeamIndex);
			}
			break;
		case "england":
			if(isPlayingTournament)
			{
				TournamentplayerTeamIndex = 5;	
				BlackLayerTeamDisable1.SharedInstance.setCurrentTeamDisable(TournamentplayerTeamIndex);
			}else{
				playerTeamIndex = 5;
				PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);	
				BlackLayerTeamDisable.SharedInstance.setCurrentTeamDisable(playerTeamIndex);
			}
			break;
		case "newzealand":
			if(isPlayingTournament)
			{
				TournamentplayerTeamIndex = 6;	
				BlackLayerTeamDisable1.SharedInstance.setCurrentTeamDisable(TournamentplayerTeamIndex);
			}else
			{
				playerTeamIndex = 6;
				PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);	
				BlackLayerTeamDisable.SharedInstance.setCurrentTeamDisable(playerTeamIndex);
			}
			break;
		case "srilanka":
			if(isPlayingTournament)
			{
				TournamentplayerTeamIndex = 7;	
				BlackLayerTeamDisable1.SharedInstance.setCurrentTeamDisable(TournamentplayerTeamIndex);
			}
			else
			{
				playerTeamIndex = 7;
				PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);	
				BlackLayerTeamDisable.SharedInstance.setCurrentTeamDisable(playerTeamIndex);
			}
			break;

		// Confirms the player's team, keeps the opponent different, loads both teams' info and
		// moves on to opponent selection.
		case "playteamselection":
			// Indices 1 and 4 are swapped with each other before saving; every other index is kept
			// as it is.
			if(playerTeamIndex == 1)
				playerTeamIndex = 4;
			else if(playerTeamIndex == 4)
				playerTeamIndex = 1;
				
			PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);	
			// If both teams match, the opponent moves up one unless it is already the last index
			// 7, in which case it moves down; for example player 7 and opponent 7 give opponent 6,
			// and player 3 and opponent 3 give opponent 4.
			if(playerTeamIndex == opponentTeamIndex)
			{
				if(opponentTeamIndex <= 6)
					opponentTeamIndex = opponentTeamIndex + 1;
				else
					opponentTeamIndex = opponentTeamIndex - 1;
			}
			PlayerPrefs.SetInt("opponentTeamIndex", opponentTeamIndex);
			
			// The ground is always reset to index 0 for a new match.
			GroundIndex = 0;
			PlayerTeam = GetTeamInfo(playerTeamIndex);
			OpponentTeam = GetTeamInfo(opponentTeamIndex);
			GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_OPPONENT);
			break;
			
		// Starts tournament setup from the tournament team screen.
		case "playtournamentteamselect":
			// The tournament is reset before the new selection is applied, so stale rounds and
			// wins do not carry over.
			resetTournament();	//reset tournament so update selection is easier
			
			if(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
			{					
				// With the jump item unlocked the group stage is skipped and the player goes
				// straight to over selection.
				setJumpToSemiFinal_From_Menu();
				setTournamentParameters();		//set data
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_OVER);
			}
			else
			{
				setTournamentParameters();		//set data
				// Without the jump the tournament opens on the group points table.
				GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
			}
			break;

		// Final step before a quick or challenge match: saves both team indices and the match
		// settings, then loads InGame.
		case "playopponentselection":
			//Setting Values for current game
			PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);	
			PlayerPrefs.SetInt("opponentTeamIndex", opponentTeamIndex);
			
			GroundIndex = 0;
			PlayerTeam = GetTeamInfo(playerTeamIndex);
			OpponentTeam = GetTeamInfo(opponentTeamIndex);
			
			// Challenge mode plays batting only; every other match from this screen is the full
			// batting-and-bowling mode.
			if(isChallengeMode)
			{
				PlayerPrefs.SetInt("isBattingOnly",1);
				PlayerPrefs.SetInt("isBowlingOnly",0);
				PlayerPrefs.SetInt("isBattingBowling", 0);
				
			}
			else{
				PlayerPrefs.SetInt("isBattingOnly",0);
				PlayerPrefs.SetInt("isBowlingOnly",0);
				PlayerPrefs.SetInt("isBattingBowling", 1);
			}
			// GroundIndex, total overs and difficulty are saved so they are in PlayerPrefs before
			// the InGame load.
			PlayerPrefs.SetInt("GroundIndex", GroundIndex);
			PlayerPrefs.SetInt("TotalOversToPlay",overs[OverIndex]);
			OverLimit = OversLimit[OverIndex];
			PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);	
			
			loadLevel("InGame");			
			break;
		
		case "nextteam":
			// Opponent carousel arrows; the paging logic lives in the right and left click
			// helpers.
			rightclickCountrySelectionOpponent();
			break;
		
		case "nexttutorialbutton":
			// The batting tutorial has three pages: presses at tutorialcount 0 and 1 step forward,
			// and the press at 2 finishes it.
			if(tutorialcount <= 1)
			{
				tutorialcount++;
			}
			else
			{
				// Finishing restores normal time, saves the done flag so the tutorial does not
				// repeat, and returns to play.
				Time.timeScale = 1f;
				PlayerPrefs.SetInt("isBatmanTutoFinished", 1);
				isBatmanTutoFinished = true;
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				// tutorialcount is shared with the bowling tutorial, so it must go back to 0 here.
				tutorialcount = 0;
				Destroy(battingTutorialObject);
			}
			break;
		
		case "nextbowlingtutbutton":
			// The bowling tutorial has two pages: the press at tutorialcount 0 steps forward and
			// the press at 1 finishes it.
			if(tutorialcount <= 0)
			{
				tutorialcount++;
			}
			else
			{
				Time.timeScale = 1f;
				isBowlingTutoFinished = true;
				PlayerPrefs.SetInt("isBowlingTutoFinished", 1);
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				tutorialcount = 0;
				Destroy(bowlingTutorialObject);
			}
			break;
		
		case "previousteam":
			leftclickCountrySelectionOpponent();
			break;

		// Steps the player-team carousel one team to the right, using the normal or the tournament
		// team screen and index.
		case "nextplayerteam":
			if(!isPlayingTournament)
			{
				// The index only moves from 0 to 6 up to at most 7, so pressing at the last team
				// does not move the strip or the index.
				if(playerTeamIndex <=6 && playerTeamIndex >= 0)
				{
					playerTeamIndex = playerTeamIndex + 1;
					// Every card under child 6 of the team screen moves 200 units left, so the
					// strip slides by one card per step.
					for(int i=0; i<Selectteam.transform.GetChild(6).childCount; i++)
					{
						Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition = 
							new Vector3(Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.x - 200,
							            Selectteam.transform.GetChild(6).GetChild(i).localPosition.y,
							            Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
					}
				}
				// Child 19 is hidden on the first team and child 20 on the last; any middle index
				// shows both. For example stepping from 6 to 7 hides child 20, while child 19
				// keeps its last scale.
				if(playerTeamIndex == 0)
				{
					Selectteam.transform.GetChild(19).localScale = Vector3.zero;
				}
				else if(playerTeamIndex == 7)
				{
					Selectteam.transform.GetChild(20).localScale = Vector3.zero;
				}
				else
				{
					Selectteam.transform.GetChild(19).localScale = Vector3.one;
					Selectteam.transform.GetChild(20).localScale = Vector3.one;
				}
			}

			else
			{
				// Same paging on the tournament team screen, driven by TournamentplayerTeamIndex
				// instead.
				if(TournamentplayerTeamIndex <=6 && TournamentplayerTeamIndex >= 0)
				{
					TournamentplayerTeamIndex = TournamentplayerTeamIndex + 1;
					
					for(int i=0; i<SelectTournamentteam.transform.GetChild(6).childCount; i++)
					{
						SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition = 
							new Vector3(SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.x - 200, 
							            SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
							            SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
					}
				}
				if(TournamentplayerTeamIndex == 0)
				{
					SelectTournamentteam.transform.GetChild(19).localScale = Vector3.zero;
				}
				else if(TournamentplayerTeamIndex == 7)
				{
					SelectTournamentteam.transform.GetChild(20).localScale = Vector3.zero;
				}
				else
				{
					SelectTournamentteam.transform.GetChild(19).localScale = Vector3.one;
					SelectTournamentteam.transform.GetChild(20).localScale = Vector3.one;
				}	
			}
			break;

		// Mirror of nextplayerteam: moves the index down by one within 1 to 7 and slides the cards
		// 200 units right.
		case "previousplayerteam":
			if(!isPlayingTournament)
			{
				// At index 0 nothing moves; stepping from 1 to 0 hides child 19.
				if(playerTeamIndex <=7 && playerTeamIndex >= 1)
				{
					playerTeamIndex = playerTeamIndex - 1;

					for(int i=0; i<Selectteam.transform.GetChild(6).childCount; i++)
					{
						Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition = 
							new Vector3(Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.x + 200, 
							            Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
							            Selectteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
					}
				}
				if(playerTeamIndex == 0)
				{
					Selectteam.transform.GetChild(19).localScale = Vector3.zero;
				}
				else if(playerTeamIndex == 7)
				{
					Selectteam.transform.GetChild(20).localScale = Vector3.zero;
				}
				else
				{
					Selectteam.transform.GetChild(19).localScale = Vector3.one;
					Selectteam.transform.GetChild(20).localScale = Vector3.one;
				}
			}

			else
			{
				if(TournamentplayerTeamIndex <=7 && TournamentplayerTeamIndex >= 1)
				{
					TournamentplayerTeamIndex = TournamentplayerTeamIndex - 1;
					
					for(int i=0; i<SelectTournamentteam.transform.GetChild(6).childCount; i++)
					{
						SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition = 
							new Vector3(SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.x + 200,
							            SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
							            SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
					}
				}
				if(TournamentplayerTeamIndex == 0)
				{
					SelectTournamentteam.transform.GetChild(19).localScale = Vector3.zero;
				}
				else if(TournamentplayerTeamIndex == 7)
				{
					SelectTournamentteam.transform.GetChild(20).localScale = Vector3.zero;
				}
				else
				{
					SelectTournamentteam.transform.GetChild(19).localScale = Vector3.one;
					SelectTournamentteam.transform.GetChild(20).localScale = Vector3.one;
				}
			}
			break;

		// Opens the tournament if the player has qualified; otherwise shows a coin message.
		case "tournament":
			// The moneydeducted key is created the first time goldcount is at least 1000; after
			// that the key stays, so later presses skip the gold check entirely.
			if(!PlayerPrefs.HasKey("moneydeducted") && !(goldcount < 1000))
			{
				PlayerPrefs.SetInt("moneydeducted",1);
			}
			if(PlayerPrefs.HasKey("moneydeducted"))
			{
				// selectedButtonNumber 3 lets playmainmenu reopen the tournament later.
				selectedButtonNumber = 3;
				FirebaseAnalyticsIntegration.SharedInstance.LogEvent("tournament", "tournament");
				isChallengeMode = false;
				isPlayingTournament = true;
				
				// A value of 0 means no tournament match has started yet, so the team screen comes
				// first; the over buttons and playtournamentstartscreen set it to 1.
				if(PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen")==0)
				{
					//Load Team Screen with if(isPlayingTournament) condition
					Tournament_PopUp_Flag = false;
					GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
				}
				else
				{
					setTournamentParameters();
					Tournament_PopUp_Flag = true;
					// Rounds below 3 open the points table; the final round goes straight to over
					// selection.
					if(playerTournamentRoundIndex < 3)
						GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
					else
						GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_OVER);
						
				}
			}
			else
			{
				NativeFunctionalityIntegration.SharedInstance.showToastMessage("You dont have coins. Watch AD to earn");
			}
			break;
		
		case "challenges":
			// selectedButtonNumber 2 lets playmainmenu reopen the challenge list.
			selectedButtonNumber = 2;
			FirebaseAnalyticsIntegration.SharedInstance.LogEvent("challenge", "challenge");
			isChallengeMode = true;
			GameStates.SetCurrent_State_TO(GAME_STATE.CHALLENGELEVELSELECTION);

			break;

		case "playmainmenu":
			// Reopens the last mode chosen on the main menu: 1 quick play, 2 challenges, 3
			// tournament; any other value does nothing.
			if(selectedButtonNumber == 1)
			{
				isChallengeMode = false;
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_OVER);
			}
			else if(selectedButtonNumber == 2){
				isChallengeMode = true;
				GameStates.SetCurrent_State_TO(GAME_STATE.CHALLENGELEVELSELECTION);
			}
			else if(selectedButtonNumber == 3){
				// Same tournament entry as the tournament button, but without the gold check or
				// analytics event.
				isChallengeMode = false;
				isPlayingTournament = true;

				if(PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen")==0)
				{
					//Load Team Screen with if(isPlayingTournament) condition
					Tournament_PopUp_Flag = false;
					GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
				}
				else
				{
					setTournamentParameters();
					Tournament_PopUp_Flag = true;

					if(playerTournamentRoundIndex < 3)
						GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
					else
						GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_OVER);
					
				}
			}
			break;
		
		case "minigame":
			// Both names open the same other-selection screen.
			GameStates.SetCurrent_State_TO(GAME_STATE.OTHER_SELECTION);
			break;
		
		case "offlinebtn":
			GameStates.SetCurrent_State_TO(GAME_STATE.OTHER_SELECTION);
			break;
		case "quickplay":
			// Quick play clears both challenge and tournament flags so the later screens take the
			// plain match path.
			selectedButtonNumber = 1;
			isChallengeMode = false;
			isPlayingTournament = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_OVER);
			break;
		
		case "replay":
			// Restarts the match by loading InGame again.
			LoadLevel("InGame");
			break;
		
		case "overmenu":
			// Both names load MainMenu through loadLevel.
			loadLevel("MainMenu");
			break;
		
		case "mainmenu":
			loadLevel("MainMenu");
			break;			


		case "mainmenupause":
			// Time is restored first because the pause menu may have stopped it, then the back-key
			// flag and this component's coroutines are cleared before MainMenu loads.
			Time.timeScale = 1;
			gui.isBackKeyPressed = false;
			StopAllCoroutines();
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			Application.LoadLevel("MainMenu");
			break;

		case "pause":
			// These three buttons only change state; PAUSE_TO_MAIN_MENU is the confirm step before
			// mainmenupause.
			GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
			break;

		case "scoreboard":
			GameStates.SetCurrent_State_TO(GAME_STATE.SCORE_BOARD);
			break;

		case "quitpause":
			GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_TO_MAIN_MENU);
			break;

		case "purchase":
			break;

		case "purchaseok":
			// The popup is destroyed only if it exists, and the field is cleared so a second press
			// does nothing.
			if(PurchasePopups != null)
			{
				Destroy(PurchasePopups);
				PurchasePopups = null;
			}
			isPurchaseSuccess = false;
			isPurchaseNotSuccess = false;
			// Both purchase result flags are reset before returning to whatever screen was open
			// before.
			GameStates.SetCurrent_State_TO(GameStates.previousState);
			break;
		
		case "resume":		
			TapControl.SharedInstance.StopAllCoroutines();		//to stop all coroutines if coroutine is paused at yield
			// The tap check is cleared so a tap made before the pause does not count after it.
			TapControl.SharedInstance.checkTap = false;
			Time.timeScale = 1;
			MySound.SharedInstance.ResumeSound();
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			// The crowd loop is started again on the InGamecontroller object at volume 0.8.
			MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,InGamecontroller.SharedInstance.transform,true,0.8f);
			// The pause screen is hidden by scaling it to zero rather than deactivating it.
			PauseScreen.transform.localScale = Vector3.zero;
			break;

		case "help":
			GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
			break;

		case "credit":
			GameStates.SetCurrent_State_TO(GAME_STATE.ABOUT_US);
			break;

		case "sound":
			// Each sound and music button pair calls the same toggle, so both buttons flip one
			// shared setting.
			setSoundStatus();
			break;

		case "tutorial":
			// Flips the tutorial setting.
			setTutorialOnOff();
			break;
		case "sound1":
			setSoundStatus();
			break;

		case "btnprivatepolicy":
			break;
		
		case "google":
			
			break;
		
		case "shop":
	    	GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
			break;

		case "backbtn":
			// Handled by backButtonClicked.
			backButtonClicked();
			break;

		case "backsettings":
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			break;

		case "backbtnleaderboard":
			break;
		
		case "backspeenwheel":
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			
			break;

		case "backchallengeselection":
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			break;

		case "backtournament":
			// Leaving the tournament screen clears the tournament flag and resets its progress.
			isPlayingTournament = false;
			resetTournament();						
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			break;

		case "exit":		
			// EXIT shows the exit question; yes quits the application and no returns to the menu.
			GameStates.SetCurrent_State_TO(GAME_STATE.EXIT);
			break;

		case "yes":
			Application.Quit();
			break;

		case "no":
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			break;

		case "leftbutton":
			break;

		case "rightbutton":
			break;


		case "settings":
			GameStates.SetCurrent_State_TO(GAME_STATE.SETTINGS);
			break;

		case "leaderboardbutton":
			GameStates.SetCurrent_State_TO(GAME_STATE.LEADERBOARD);
			// The state is set before the leaderboard is opened through the Google Play
			// integration.
			GooglePlayIntegration.SharedInstance.showLeaderboardComputer();
			break;

		case "music":
			setMusicStatus();
			break;

		case "music1":
			setMusicStatus();
			break;

		case "leaderbordback":
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			break;

		case "shopback":
			// The shop returns to whichever state opened it.
			GameStates.SetCurrent_State_TO(GameStates.previousState);
			break;

		case "retry":
			LoadLevel("InGame");
			break;

		case "btnCoin":	
			// Shows shop child 2 and hides child 3.
			ShopScreen.transform.GetChild(2).gameObject.transform.localScale = Vector3.one;
			ShopScreen.transform.GetChild(3).gameObject.transform.localScale = Vector3.zero;
			break;
		
		case "settingbtn":	
			break;

		case "okbtn":
			// Each spin-wheel popup, child 7 or child 8, has its own close button that also
			// returns to the main menu.
			spinwheelscreen.transform.GetChild(7).transform.localScale = Vector3.zero;
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);				
			break;
		
		case "okay":
			spinwheelscreen.transform.GetChild(8).transform.localScale = Vector3.zero;
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);				
			break;

		case "ingamebtnok":
			// Moves to RESUME rather than directly to INGAME.
			GameStates.SetCurrent_State_TO(GAME_STATE.RESUME);
			break;

		case "btnretri":
			// Retry is handled only in challenge mode; other modes do nothing here.
			if(isChallengeMode)
			{
				setDataForChallengeRetryButton();
				// Child 11 of the result screen is hidden and child 10 shown; closebtnwin reverses
				// this after a loss.
				youwin.transform.GetChild(11).localScale = Vector3.zero;
				youwin.transform.GetChild(10).localScale = Vector3.one;
			}
			else
			{
			}
			break;

		case "achivement":
			GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
			break;

		case "btnlater":
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			break;

		case "btnrate":
			break;
		case "facebookinvite":
			break;  

		case "fbshare":
			break;

		case "closebtn":
			// Hides popup child 30 of the challenge level screen.
			challengelevelscreen.transform.GetChild(30).transform.localScale = Vector3.zero;
			break;

		case "closemenu":
			// Hides popup child 13 of the menu screen.
			MenuScreen.transform.GetChild(13).transform.localScale = Vector3.zero;
			break;

		case "closebtnwin":
			// Child 10 is always hidden; after a loss child 11 is shown again, and after a win
			// nothing else changes.
			youwin.transform.GetChild(10).transform.localScale = Vector3.zero;
			if(isYouWin)
			{
			}
			else
			{
				youwin.transform.GetChild(11).localScale = Vector3.one;
			}
			break;
			
		case "rightbottom":
			// The six shot-direction buttons pass their own event name to the batsman as the
			// chosen shot area.
			BatsmanScript.SharedInstance.BatsManOnGUI("rightbottom");
			break;
			
		case "rightmiddle":
			BatsmanScript.SharedInstance.BatsManOnGUI("rightmiddle");
			break;
			
		case "righttop":
			BatsmanScript.SharedInstance.BatsManOnGUI("righttop");
			break;
			
		case "lefttop":
			BatsmanScript.SharedInstance.BatsManOnGUI("lefttop");
			break;
			
		case "leftmiddle":
			BatsmanScript.SharedInstance.BatsManOnGUI("leftmiddle");
			break;
			
		case "leftbottom":
			BatsmanScript.SharedInstance.BatsManOnGUI("leftbottom");
			break;
		
		case "spinwheelbtn":
			GameStates.SetCurrent_State_TO(GAME_STATE.SPINWHEEL);
			break;
			
		case "playchallegemode":
			// Challenge entry costs the coin value at currentchallengeSelected, set by the level
			// buttons below; for example level3 sets index 2, so challengecoins[2] is deducted by
			// passing its negative.
			increaseORdecreaseGold(-challengecoins[currentchallengeSelected]);
			loadLevel("InGame");
			break;
		case "playchallengewin":
			// Continuing after a challenge win loads InGame without any coin charge.
			loadLevel("InGame");
			break;
		
		case "btnnext":
			// The flag records which mode's next button was used, for the MainMenu scene about to
			// load.
			if(isChallengeMode)
			{
				nextbuttonChallengeClicked = true;
			}else
			{
				nextbuttonTournamentClicked = true;
			}
			loadLevel("MainMenu");
		break;
	
		// Confirms the batsman pair and moves on to the bowler step.
		case "playbatsmanselection":
			// An index of -1 means that slot has no batsman chosen, so both batsman and runner
			// must be picked.
			if(BatsManIndex != -1 && RunnerIndex != -1)
			{
				// Each selection screen is destroyed through its parent object, and the fields are
				// cleared so later checks see null.
				if(bowlerselectionscreen != null)
					Destroy(bowlerselectionscreen.transform.parent.gameObject);
				if(batsmanselectionscreen != null)
					Destroy(batsmanselectionscreen.transform.parent.gameObject);
				bowlerselectionscreen = null;
				batsmanselectionscreen = null;
				selectBatsman = true;
				// isPlayerBatting chooses which side's details are set up; when the player bowls,
				// play is also started with taptoplayGame.
				if(PlayerPrefs.GetInt("isPlayerBatting") == 1)
					BatsmanScript.SharedInstance.setBatsManDetailsObject();
				if(PlayerPrefs.GetInt("isPlayerBatting") == 0)
				{
					BowlerScript.SharedInstance.SetBowlerDetailsObject();
					InGamecontroller.SharedInstance.taptoplayGame();
				}
				selectBowler = true;
				stopAllCoroutine = false;
				StopAllCoroutines();
				// The in-game controller is set to show the pitch before the top-level state moves
				// on to the bowler selection screen.
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
				GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
			}else
			{
				NativeFunctionalityIntegration.SharedInstance.showToastMessage("Choose second batsman and Play");
			}
			break;
		case "playbowlerselection":
			// Needs a bowler chosen; unlike the batsman step it shows no message when none is, and
			// it goes straight to INGAME.
			if(BowlerIndex != -1)
			{
				if(bowlerselectionscreen != null)
					Destroy(bowlerselectionscreen.transform.parent.gameObject);
				if(batsmanselectionscreen != null)
					Destroy(batsmanselectionscreen.transform.parent.gameObject);
				bowlerselectionscreen = null;
				batsmanselectionscreen = null;
				selectBatsman = true;
				
				if(PlayerPrefs.GetInt("isPlayerBatting") == 1)
					BatsmanScript.SharedInstance.setBatsManDetailsObject();
				if(PlayerPrefs.GetInt("isPlayerBatting") == 0)
					BowlerScript.SharedInstance.SetBowlerDetailsObject();
				
				selectBowler = true;
				stopAllCoroutine = false;
				StopAllCoroutines();
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			}
			break;
		
		case "playinningsend":
			// Destroys the innings-end screen through its parent object.
			Destroy(inningsendscreen.transform.parent.gameObject);
			// Both sorted lists must exist here, since Clear is called on them before they are set
			// to null.
			playerSortedBattingTeamList.Clear();
			playerSortedBowlingTeamList.Clear();
			playerSortedBattingTeamList = null;
			playerSortedBowlingTeamList = null;
			InGamecontroller.SharedInstance.SetInningEndVariables();
			break; 
		
		case "playtournamentstartscreen":
			// Runs only when the start popup flag is false, which happens when the tournament was
			// entered through the team screen.
			if(!Tournament_PopUp_Flag)	//push to tournament game
			{
				PlayerPrefs.SetInt("isBattingOnly",0);	
				PlayerPrefs.SetInt("isBowlingOnly",0);
				PlayerPrefs.SetInt("isBattingBowling", 1);
				playerTeamIndex = TournamentplayerTeamIndex;
				opponentTeamIndex = TournamentOppenentTeamIndex;
				
				PlayerTeam = GetTeamInfo(playerTeamIndex);
				OpponentTeam = GetTeamInfo(opponentTeamIndex);
				
				// A match started from this screen always uses OverIndex 1, the five-over entry.
				OverIndex = 1;
				PlayerPrefs.SetInt("isBattingOnly",0);	
				PlayerPrefs.SetInt("isBowlingOnly",0);
				PlayerPrefs.SetInt("isBattingBowling", 1);
				
				playerTeamIndex = TournamentplayerTeamIndex;
				opponentTeamIndex = TournamentOppenentTeamIndex;
				
				PlayerTeam = GetTeamInfo(playerTeamIndex);
				OpponentTeam = GetTeamInfo(opponentTeamIndex);
				
				// Setup then follows the same order as the tournament path of the over buttons:
				// copy teams, set parameters, write match prefs, lock the jump item, load InGame.
				setTournamentParameters();		//set data
				
				
				//Setting values for next games
				PlayerPrefs.SetInt("TotalOversToPlay",overs[OverIndex]);
				OverLimit = OversLimit[OverIndex];
				PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);	
				PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);	
				PlayerPrefs.SetInt("isBattingBowling", 1);
				
				Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
				
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				LoadLevel("InGame");
			}
			break; 

		case "backbtntournamentstart":
			// Also acts only when the popup flag is false; leaving clears isPlayingTournament.
			if(!Tournament_PopUp_Flag)	//push to tournament game
			{

				isPlayingTournament = false;
				if(PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen")==0)
				{
					//Load Team Screen with if(isPlayingTournament) condition
					GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
				}
				else
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
					// The MainMenu scene is loaded only when another scene is active, so pressing
					// this inside the menu just changes state.
					if(Application.loadedLevelName != "MainMenu")
						Application.LoadLevel("MainMenu");
					
				}
			}
			
			break;
		
		
		case "run":
			// The in-game play buttons pass the pressed object on to InGamecontroller.
			InGamecontroller.SharedInstance.RunOrCancelRun(buttonObj);
			break;
		
		case "loft":
			InGamecontroller.SharedInstance.loftButtonFunctionality(buttonObj);
			break;
		
		case "sidechange":
			InGamecontroller.SharedInstance.sidechangeBtn(buttonObj);
			break;
		
		case "continuechallenge":
			InGamecontroller.SharedInstance.continueOnTargetScreen();
			break;
		
		case "0":
			// The numbered buttons are player slots; a root object name containing "batsman"
			// (case-sensitive) sends the slot to batsman selection, and any other root name sends
			// it to bowler selection.
			if(buttonObj.transform.root.name.Contains("batsman"))
				clickedOnBatmanSelectionScreenInGame(eventName);
			else
				clickedOnBowlerSelectionScreenInGame(eventName);
			break;
		
		case "1":
			if(buttonObj.transform.root.name.Contains("batsman"))
				clickedOnBatmanSelectionScreenInGame(eventName);
			else
				clickedOnBowlerSelectionScreenInGame(eventName);
			break;
			
		case "2":
			if(buttonObj.transform.root.name.Contains("batsman"))
				clickedOnBatmanSelectionScreenInGame(eventName);
			else
				clickedOnBowlerSelectionScreenInGame(eventName);
			break;
			
		case "3":
			if(buttonObj.transform.root.name.Contains("batsman"))
				clickedOnBatmanSelectionScreenInGame(eventName);
			else
				clickedOnBowlerSelectionScreenInGame(eventName);
			break;

		case "4":
			if(buttonObj.transform.root.name.Contains("batsman"))
				clickedOnBatmanSelectionScreenInGame(eventName);
			else
				clickedOnBowlerSelectionScreenInGame(eventName);
			break;
			
		case "5":
			if(buttonObj.transform.root.name.Contains("batsman"))
				clickedOnBatmanSelectionScreenInGame(eventName);
			else
				clickedOnBowlerSelectionScreenInGame(eventName);
			break;
			
		case "6":
			if(buttonObj.transform.root.name.Contains("batsman"))
				clickedOnBatmanSelectionScreenInGame(eventName);
			else
				clickedOnBowlerSelectionScreenInGame(eventName);
			break;
			
		case "7":
			if(buttonObj.transform.root.name.Contains("batsman"))
				clickedOnBatmanSelectionScreenInGame(eventName);
			else
				clickedOnBowlerSelectionScreenInGame(eventName);
			break;
			
		case "8":
			if(buttonObj.transform.root.name.Contains("batsman"))
				clickedOnBatmanSelectionScreenInGame(eventName);
			else
				clickedOnBowlerSelectionScreenInGame(eventName);
			break;
		
		case "9":
			if(buttonObj.transform.root.name.Contains("batsman"))
				clickedOnBatmanSelectionScreenInGame(eventName);
			else
				clickedOnBowlerSelectionScreenInGame(eventName);
			break;

		case "10":
			if(buttonObj.transform.root.name.Contains("batsman"))
				clickedOnBatmanSelectionScreenInGame(eventName);
			else
				clickedOnBowlerSelectionScreenInGame(eventName);
			break;
		case "level1":
				// Each level button stores its zero-based index, here 0, even when the level is
				// locked, so playchallegemode later charges this level's coins.
				currentchallengeSelected = 0;
			
				// Challenge data loads only when challegenumber has reached this index; for
				// example with challegenumber 4, level1 to level5 load and level6 stores 5 without
				// loading.
				if(challegenumber >= 0)
				{
					setdataforChallengeMode();
				}
			break;
			
		case "level2":
				currentchallengeSelected = 1;
			
				if(challegenumber >= 1)
				{
					setdataforChallengeMode();
				}
			break;
			
		case "level3":
			// Level N stores index N - 1 and loads only when challegenumber is at least N - 1.
			currentchallengeSelected = 2;
			if(challegenumber >= 2)
			{
				setdataforChallengeMode();
			}
			
			break;
		case "level4":
			currentchallengeSelected = 3;
			
			if(challegenumber >= 3)
			{
				setdataforChallengeMode();
			}
			break;
		case "level5":
			currentchallengeSelected = 4;
			
			if(challegenumber >= 4)
			{
				setdataforChallengeMode();
			}
			break;
		case "level6":
			currentchallengeSelected = 5;
			
			if(challegenumber >= 5)
			{
				setdataforChallengeMode();
			}
			break;
		case "level7":
			currentchallengeSelected = 6;
			
			if(challegenumber >= 6)
			{
				setdataforChallengeMode();
			}
			break;
		case "level8":
			currentchallengeSelected = 7;
			
			if(challegenumber >= 7)
			{
				setdataforChallengeMode();
			}
			break;
		case "level9":
			currentchallengeSelected = 8;
			
			if(challegenumber >= 8)
			{
				setdataforChallengeMode();
			}
			break;
		case "level10":
			currentchallengeSelected = 9;
			
			if(challegenumber >= 9)
			{
				setdataforChallengeMode();
			}
			break;
		case "level11":
			currentchallengeSelected = 10;
			
			if(challegenumber >= 10)
			{
				setdataforChallengeMode();
			}
			break;
		case "level12":
			currentchallengeSelected = 11;
			
			if(challegenumber >= 11)
			{
				setdataforChallengeMode();
			}
			break;
		case "level13":
			currentchallengeSelected = 12;
			
			if(challegenumber >= 12)
			{
				setdataforChallengeMode();
			}
			break;
		case "level14":
			currentchallengeSelected = 13;
			
			if(challegenumber >= 13)
			{
				setdataforChallengeMode();
			}
			break;
		case "level15":
			currentchallengeSelected = 14;
			
			if(challegenumber >= 14)
			{
				setdataforChallengeMode();
			}
			break;
		case "level16":
			currentchallengeSelected = 15;
			
			if(challegenumber >= 15)
			{
				setdataforChallengeMode();
			}
			break;
		case "level17":
			currentchallengeSelected = 16;
			
			if(challegenumber >= 16)
			{
				setdataforChallengeMode();
			}
			break;
		case "level18":
			currentchallengeSelected = 17;
			
			if(challegenumber >= 17)
			{
				setdataforChallengeMode();
			}
			break;
		case "level19":
			currentchallengeSelected = 18;
			
			if(challegenumber >= 18)
			{
				setdataforChallengeMode();
			}
			break;
		case "level20":
			currentchallengeSelected = 19;
			
			if(challegenumber >= 19)
			{
				setdataforChallengeMode();
			}
			break;
		case "level21":
			currentchallengeSelected = 20;
			
			if(challegenumber >= 20)
			{
				setdataforChallengeMode();
			}
			break;
		case "level22":
			currentchallengeSelected = 21;
			
			if(challegenumber >= 21)
			{
				setdataforChallengeMode();
			}
			break;
		case "level23":
			currentchallengeSelected = 22;
			
			if(challegenumber >= 22)
			{
				setdataforChallengeMode();
			}
			break;
		case "level24":
			currentchallengeSelected = 23;
			
			if(challegenumber >= 23)
			{
				setdataforChallengeMode();
			}
			break;
		case "level25":
			// The last level stores index 24, so the challenge arrays read with
			// currentchallengeSelected need at least 25 entries.
			currentchallengeSelected = 24;
			
			if(challegenumber >= 24)
			{
				setdataforChallengeMode();
			}
			break;
			
		}
	}
}
