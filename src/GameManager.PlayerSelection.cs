/*
 * Sets up the player-selection, innings-end and quit-to-menu screens of a cricket match and fills
 * them with batting and bowling figures. StartBatsmanSelectScreen, BowlerSelectScreen and
 * InningsEnd each do their work only while callonce is false, set it to true, hide the other
 * screens through setAllScreenDisable, and load or reuse a prefab from Resources whose child 0
 * becomes the screen. The PlayerPrefs key "isPlayerBatting" decides whether PlayerTeam or
 * OpponentTeam fills each list. The selectBatsman and selectBowler flags make a default pick once,
 * which is stored in BatsManIndex, RunnerIndex and BowlerIndex. disableplayerSelected and
 * disablebowler then repaint rows so that only the chosen players are highlighted, and coroutines
 * delay hiding the banner and the switch into play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
public partial class GameManager : MonoBehaviour
{
	
	/// <summary>
	/// Rows of the prefab sit at children 2 upward, one per player. Child 13 holds the team name
	/// and child 20 holds the banner.
	/// </summary>
	private	void StartBatsmanSelectScreen()
	{
		if(!callonce)
		{
			setAllScreenDisable();
			callonce										= true;
			fromstartscreen									= true;	
			// Instantiates a new copy every time the guarded body runs, whereas the bowler and
			// innings screens reuse an existing instance. Storing child 0 keeps a reference to the
			// inner panel rather than the prefab root.
			batsmanselectionscreen							= (Instantiate(Resources.Load("Prefabs/batsmanselectionscreen")) as GameObject).transform.GetChild(0).gameObject;
			if(batsmanselectionscreen!= null)
				batsmanselectionscreen.transform.localScale = new Vector3(1,1,1);
		
			// The banner defaults to the bowling text and the batting branch overwrites it. In
			// both cases disableScreen hides it two seconds later.
			batsmanselectionscreen.transform.GetChild(20).GetChild(0).GetChild(0).GetComponent<Text>().text = "BOWLING!!!";
			StartCoroutine("disableScreen");
			// A value of 0 means the player is bowling, so the list shows the opponent's batsmen
			// and their figures.
			if(PlayerPrefs.GetInt("isPlayerBatting") == 0)
			{
				// Team flag textures start at TEX_INDIA_FLAG, in team index order.
				gui.DrawTexture(28,16,67,60,IMAGE_TYPE.TEX_INDIA_FLAG + opponentTeamIndex);
				batsmanselectionscreen.transform.GetChild(13).GetChild(0).GetComponent<Text>().text 						= Teams_lowerCase[opponentTeamIndex];
				// On the first visit, team positions 0 and 1 become batsman and runner, and the
				// flag is cleared so later visits keep whatever indices are set.
				if(selectBatsman)
				{
					BatsManIndex		=	0;
					RunnerIndex			=	1;
					// Set Batsman1 details into Batsmanscript
					BatsmanScript.SharedInstance.setBatsManDetailsObject ();
					selectBatsman		=	false;
					disableplayerSelected(BatsManIndex,RunnerIndex);
				}

				// Player i is written to row child 2+i: the name with its batting-type label goes
				// to child 0, and balls, runs, fours and sixes go to children 2 to 5. The prefab
				// needs at least 2+Count children.
				for(int i=0;i<OpponentTeam.Count;i++)
				{
					GameObject playerbutton 				= batsmanselectionscreen.transform.GetChild(2+i).gameObject;
					playerbutton.transform.GetChild(0).GetChild(0).GetComponent<Text>().text 	= OpponentTeam[i].Name+" ("+OpponentTeam[i].BatsmanTypeLabel+")";
					playerbutton.transform.GetChild(2).GetChild(0).GetComponent<Text>().text 	= OpponentTeam[i].BallsPlayed+"";
					playerbutton.transform.GetChild(3).GetChild(0).GetComponent<Text>().text 	= OpponentTeam[i].BatsmanRuns+"";
					playerbutton.transform.GetChild(4).GetChild(0).GetComponent<Text>().text 	= OpponentTeam[i].Fours+"";
					playerbutton.transform.GetChild(5).GetChild(0).GetComponent<Text>().text 	= OpponentTeam[i].Sixes+"";
				}
			}
			else
			{
				batsmanselectionscreen.transform.GetChild(20).GetChild(0).GetChild(0).GetComponent<Text>().text 						= "BATTING!!!! ";
				InGamecontroller.SharedInstance.enableHitButtons();
				// The toggle flips selectOpener, which decides whether a row click below sets the
				// batsman or the runner.
				selectOpener          = gui.ToggleButton(676,30,237,35,IMAGE_TYPE.BTN_SELECT_OPENER, IMAGE_TYPE.BTN_SELECT_RUNNER_UP, selectOpener,this.transform);
				if(selectBatsman)
				{
					// Same default opening pair as in the bowling branch, but the batsman details
					// object is not set here.
					BatsManIndex		=	0;
					RunnerIndex			=	1;
					selectBatsman		=	false;
					disableplayerSelected(BatsManIndex,RunnerIndex);
				}

				gui.DrawTexture(28,16,67,60,IMAGE_TYPE.TEX_INDIA_FLAG + playerTeamIndex);

				if(batsmanselectionscreen != null)
					batsmanselectionscreen.transform.GetChild(13).GetChild(0).GetComponent<Text>().text 							= Teams_lowerCase[playerTeamIndex];
				for(int i=0;i<PlayerTeam.Count;i++) {
					
					// Rows are 34 pixels apart starting at y-2. In opener mode, a click on an
					// available row other than the runner's sets the batsman. Otherwise, a click
					// on an available row other than the batsman's sets the runner, so the two
					// indices never point at the same row through these clicks.
					if(selectOpener && PlayerTeam[i].isAvailable && i != RunnerIndex && (gui.Button(50,y+(i*34)-2,857,20,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED) ))
					{
						BatsManIndex	= i;
						disableplayerSelected(BatsManIndex,RunnerIndex);
					}
					else
					if(PlayerTeam[i].isAvailable && BatsManIndex != i  && gui.Button(50,y+(i*34)-2,857,20,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED))
					{
						RunnerIndex		= i;
						disableplayerSelected(BatsManIndex,RunnerIndex);
					}



					// Row text is rewritten on every pass, whether or not a click happened.
					GameObject playerbutton = batsmanselectionscreen.transform.GetChild(2+i).gameObject;
					playerbutton.transform.GetChild(0).GetChild(0).GetComponent<Text>().text 	= PlayerTeam[i].Name +" ("+ PlayerTeam[i].BatsmanTypeLabel+")";
					playerbutton.transform.GetChild(2).GetChild(0).GetComponent<Text>().text 	= PlayerTeam[i].BallsPlayed+"";
					playerbutton.transform.GetChild(3).GetChild(0).GetComponent<Text>().text 	= PlayerTeam[i].BatsmanRuns+"";
					playerbutton.transform.GetChild(4).GetChild(0).GetComponent<Text>().text 	= PlayerTeam[i].Fours+"";
					playerbutton.transform.GetChild(5).GetChild(0).GetComponent<Text>().text 	= PlayerTeam[i].Sixes+"";
				}
			}
		}
	}

	/// <summary>
	/// Waits two seconds, then collapses child 20 (the banner) to zero scale.
	/// </summary>
	IEnumerator disableScreen()
	{
		yield return new WaitForSeconds(2);
		batsmanselectionscreen.transform.GetChild(20).transform.localScale					= Vector3.zero;
		StopCoroutine("disableScreen");
	}
	/// <summary>
	/// Resets rows 0 to 10 (children 2 to 12) to the deselected sprite with white text, then marks
	/// the chosen rows with the selected sprite and black text. A value of -1 skips that highlight.
	/// </summary>
	public void	disableplayerSelected(int currentBatsmanIndex,int currentRunnerIndex)
	{
		for(int i=0;i<11;i++)
		{
			if(batsmanselectionscreen != null)
			{ 
				batsmanselectionscreen.transform.GetChild(2+i).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("PlayerScoreCardScreen/deselected");  
				batsmanselectionscreen.transform.GetChild(2+i).transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;  
				
				batsmanselectionscreen.transform.GetChild(2+i).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("PlayerScoreCardScreen/deselected");  
				batsmanselectionscreen.transform.GetChild(2+i).transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;  
			}

		}
		if(batsmanselectionscreen != null)
		{
			if(currentBatsmanIndex!=-1)
			{ 
				batsmanselectionscreen.transform.GetChild(2+currentBatsmanIndex).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("PlayerScoreCardScreen/selected");  
				batsmanselectionscreen.transform.GetChild(2+currentBatsmanIndex).transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.black;  
			}
			// The check uses the argument, but the row painted comes from the RunnerIndex field.
			// Every call in this code passes RunnerIndex, so the two agree.
			if(currentRunnerIndex!=-1)
			{ 
				batsmanselectionscreen.transform.GetChild(2+RunnerIndex).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("PlayerScoreCardScreen/selected");  
				batsmanselectionscreen.transform.GetChild(2+RunnerIndex).transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.black;  
			}
		}
	}

	/// <summary>
	/// Same reset over eleven rows, followed by a single highlight at child 2 plus the given index,
	/// so index 3 paints child 5. There is no -1 check here.
	/// </summary>
	public	void disablebowler(int currentBolwerIndex)
	{
		for(int i=0;i<11;i++)
		{
			if(bowlerselectionscreen != null)
			{ 
				bowlerselectionscreen.transform.GetChild(2+i).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("PlayerScoreCardScreen/deselected");  
				bowlerselectionscreen.transform.GetChild(2+i).transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;  
				
				bowlerselectionscreen.transform.GetChild(2+i).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("PlayerScoreCardScreen/deselected");  
				bowlerselectionscreen.transform.GetChild(2+i).transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;  
			}
		}
		if(bowlerselectionscreen != null)
		{
				bowlerselectionscreen.transform.GetChild(2+currentBolwerIndex).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("PlayerScoreCardScreen/selected");  
				bowlerselectionscreen.transform.GetChild(2+currentBolwerIndex).transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.black;  
			
		}
	}
	/// <summary>
	/// The screen is reused if it already exists. Either way it ends at zero scale at the next
	/// step, while its texts are still filled and playbowlerselectionScreen is still called.
	/// </summary>
	void BowlerSelectScreen()
	{
		if(!callonce)
		{			
			setAllScreenDisable();
			callonce											= true;
			if(bowlerselectionscreen != null)
			{
				bowlerselectionscreen.transform.localScale 		= new Vector3(1,1,1);
			}
			else
			{
				bowlerselectionscreen 							= (Instantiate(Resources.Load("Prefabs/bowlerselectionscreen")) as GameObject).transform.GetChild(0).gameObject;
				bowlerselectionscreen.transform.localScale 		= new Vector3(1,1,1);
			}

			bowlerselectionscreen.transform.localScale = Vector3.zero;
			if(PlayerPrefs.GetInt("isPlayerBatting") == 1)
			{
				if(bowlerselectionscreen != null)
				{
					bowlerselectionscreen.transform.localScale 		= Vector3.zero;
				}
			}
			// The player is bowling: a default bowler is chosen from PlayerTeam the first time
			// through.
			if(PlayerPrefs.GetInt("isPlayerBatting") == 0)
			{
				if(selectBowler)
				{
					// Both lists are rebuilt from scratch on each selection. Player_Available
					// holds bowlers still allowed to bowl, and bowlingTypePlayers holds everyone
					// with a bowling type.
					BowlerIndex											= -1;
					if(Player_Available != null)
					{
						Player_Available.Clear();
					}
					Player_Available = null;
					bowlingTypePlayers 		 = null;
					bowlingTypePlayers 		 = new System.Collections.ArrayList();
				
					if(Player_Available == null)
						Player_Available 									= new System.Collections.ArrayList();
					
					for ( int i = 0 ; i < PlayerTeam.Count ; i++ )
					{
						if(PlayerTeam[i].isBowlerAvailable && PlayerTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
							Player_Available.Add(PlayerTeam[i]); 
						if(PlayerTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
							bowlingTypePlayers.Add(PlayerTeam[i]);
					}
					// Picks the first bowler in Player_Available, then maps it through its
					// position in bowlingTypePlayers, the list of every player with a bowling
					// type, to that bowler's PlayerId. Throws if no bowler is available, since
					// Player_Available[0] would be out of range.
					BowlerIndex = bowlingTypePlayers.IndexOf((Player_Details)Player_Available[0]);
					BowlerIndex = ((Player_Details)bowlingTypePlayers[BowlerIndex]).PlayerId;
					
					Player_Available.Clear();
					Player_Available 												= null;
					bowlingTypePlayers 		 												= null;
					selectBowler	 												= false;
					// BowlerIndex now holds a PlayerId, and that value is what disablebowler uses
					// as the row offset.
					disablebowler(BowlerIndex);
				}
			}
			else
			{
				// The player is batting, so the opponent's bowler is chosen at random. The integer
				// Random.Range excludes its upper bound, giving 0 to Count-1. With no available
				// bowler it returns 0 and the list index throws.
				if(selectBowler)
				{
					if(Player_Available != null)
					{
						Player_Available.Clear();
					}
					Player_Available = null;
					bowlingTypePlayers 		 = null;
					bowlingTypePlayers 		 = new System.Collections.ArrayList();
					
					if(Player_Available == null)
						Player_Available 									= new System.Collections.ArrayList();
					
					for ( int i = 0 ; i < OpponentTeam.Count ; i++ ) {
						if(OpponentTeam[i].isBowlerAvailable && OpponentTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
							Player_Available.Add(OpponentTeam[i]);
						if(OpponentTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
							bowlingTypePlayers.Add(OpponentTeam[i]);
					} 
					
					
					
					BowlerIndex = bowlingTypePlayers.IndexOf((Player_Details)Player_Available[Random.Range(0,Player_Available.Count)]);
					BowlerIndex = ((Player_Details)bowlingTypePlayers[BowlerIndex]).PlayerId;
					// BowlerIndex has to be set before this call, which reads the current bowler.
					BowlerScript.SharedInstance.SetBowlerDetailsObject();
					
					Player_Available.Clear();
					Player_Available 												= null;
					selectBowler	 												= false;
				}
				// These two steps run on every guarded visit while the player bats, even when no
				// new pick was made. After 0.05 s the game moves straight into play, so the player
				// never handles this screen.
				disablebowler(BowlerIndex);
				StartCoroutine("gotoInGameAfterBatsmanSelectionScreen");
				
			}
			
		
			if(PlayerPrefs.GetInt("isPlayerBatting") == 0)
			{
				gui.DrawTexture(28,16,67,60,IMAGE_TYPE.TEX_INDIA_FLAG + playerTeamIndex);
				bowlerselectionscreen.transform.GetChild(13).GetChild(0).GetComponent<Text>().text 							= Teams_lowerCase[playerTeamIndex];
				// Rows are packed: count only advances for players with a bowling type, so row k
				// shows the k-th such player, not team position k.
				int count = 0;
				for(int i=0;i<PlayerTeam.Count;i++)
				{
					
					if(PlayerTeam[i].BowlerBowlingType!=BOWLER_TYPE.NONE){





						GameObject playerbutton 				= bowlerselectionscreen.transform.GetChild(2+count).gameObject;
						count++;
						playerbutton.transform.GetChild(0).GetChild(0).GetComponent<Text>().text 	= PlayerTeam[i].Name +"  ("+ PlayerTeam[i].BowlerBowlingTypeLabel+")";
						playerbutton.transform.GetChild(2).GetChild(0).GetComponent<Text>().text 	= PlayerTeam[i].OverCount+"";
						playerbutton.transform.GetChild(3).GetChild(0).GetComponent<Text>().text 	= PlayerTeam[i].Maidens+"";
						playerbutton.transform.GetChild(4).GetChild(0).GetComponent<Text>().text 	= PlayerTeam[i].BowlerRuns+"";
						playerbutton.transform.GetChild(5).GetChild(0).GetComponent<Text>().text 	= PlayerTeam[i].Wickets+"";
					}
				}
			}
			else
			{
				gui.DrawTexture(28,16,67,60,IMAGE_TYPE.TEX_INDIA_FLAG + opponentTeamIndex);
				bowlerselectionscreen.transform.GetChild(13).GetChild(0).GetComponent<Text>().text 							= Teams_lowerCase[opponentTeamIndex];
				// The timer advances once per guarded run. When it reaches 15 it resets to 0 and
				// that pass skips the re-highlight; every other pass repaints the BowlerIndex row.
				timer=timer+1;
				if(timer>=15)
				{
					timer=0;
				}
				else
				{
					disablebowler(BowlerIndex);
				}
				
				// Divider lines are drawn for every team position at 35-pixel spacing. curY counts
				// only bowling-type players, so the not-available overlay lands in the packed
				// slot.
				for(int i=0,curY=0;i<OpponentTeam.Count;i++) {

					gui.DrawTexture(58, y+27+(i*35), 840, 2 ,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
					
					if(OpponentTeam[i].BowlerBowlingType!=BOWLER_TYPE.NONE)
					{
						if(!OpponentTeam[i].isBowlerAvailable || OpponentTeam[i].BowlerBowlingType == BOWLER_TYPE.NONE)
						{
							gui.DrawTexture(60, y+curY*35, 835, 21,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
						}
						curY++;
						// Unlike the player branch, rows here are addressed by team position i, so
						// players without a bowling type leave their rows untouched.
						GameObject playerbutton 				= bowlerselectionscreen.transform.GetChild(2+i).gameObject;
						playerbutton.transform.GetChild(0).GetChild(0).GetComponent<Text>().text 	= OpponentTeam[i].Name +"  ("+ OpponentTeam[i].BowlerBowlingTypeLabel+")";
						playerbutton.transform.GetChild(2).GetChild(0).GetComponent<Text>().text 	= OpponentTeam[i].OverCount+"";
						playerbutton.transform.GetChild(3).GetChild(0).GetComponent<Text>().text 	= OpponentTeam[i].Maidens+"";
						playerbutton.transform.GetChild(4).GetChild(0).GetComponent<Text>().text 	= OpponentTeam[i].BowlerRuns+"";
						playerbutton.transform.GetChild(5).GetChild(0).GetComponent<Text>().text 	= OpponentTeam[i].Wickets+"";
					}
				}
				
			}
			
			// Overs are shown as completed overs, a dot, then goodBallCnt, so 4 and 3 give "OVERS
			// : 4.3". Without a controller all three fields show 0.
			if(InGamecontroller.SharedInstance != null)
			{
				bowlerselectionscreen.transform.GetChild(17).GetChild(0).GetComponent<Text>().text 							= "EXTRAS : "+InGamecontroller.SharedInstance.TotalGameExtras;
				bowlerselectionscreen.transform.GetChild(18).GetChild(0).GetComponent<Text>().text 							= "OVERS : "+InGamecontroller.SharedInstance.NoOfOversDone+"."+InGamecontroller.SharedInstance.goodBallCnt;
				bowlerselectionscreen.transform.GetChild(19).GetChild(0).GetComponent<Text>().text 							= "RUNS : "+InGamecontroller.SharedInstance.CurrentMatchRuns;
			}
			else
			{
				bowlerselectionscreen.transform.GetChild(17).GetChild(0).GetComponent<Text>().text 							= "EXTRAS : "+0;
				bowlerselectionscreen.transform.GetChild(18).GetChild(0).GetComponent<Text>().text 							= "OVERS : "+0;
				bowlerselectionscreen.transform.GetChild(19).GetChild(0).GetComponent<Text>().text 							= "RUNS : "+0;
			}
			
			
			
			

		}
		
		// Runs on every call, outside the callonce guard.
		playbowlerselectionScreen();
	}

	/// <summary>
	/// After a 0.05 s pause the game state is set to INGAME and the in-game state to SHOW_PITCH, in
	/// that order.
	/// </summary>
	IEnumerator gotoInGameAfterBatsmanSelectionScreen()
	{
		yield return new WaitForSeconds(0.05f);
		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		InGamecontroller.SharedInstance.setCurrentInGameStateTo( INGAME_STATES.SHOW_PITCH);
		StopCoroutine("gotoInGameAfterBatsmanSelectionScreen");
	}

	void InningsEnd()
	{
		if(!callonce)
		{
			setAllScreenDisable();
			callonce												= true;
			// Stops pending coroutines and Invoke calls on this behaviour, such as the delayed
			// switch into play or the banner hide, so they cannot fire over this screen.
			StopAllCoroutines();
			CancelInvoke();
			if(inningsendscreen != null)
			{
				inningsendscreen.transform.localScale 				= new Vector3(1,1,1);
			}
			else
			{
				inningsendscreen 									= (Instantiate(Resources.Load("Prefabs/inningsendscreen")) as GameObject).transform.GetChild(0).gameObject;
				inningsendscreen.transform.localScale 				= new Vector3(1,1,1);
			}

			inningsendscreen.transform.GetChild(7).GetChild(0).GetComponent<Text>().text 					= Teams_lowerCase[playerTeamIndex];
			inningsendscreen.transform.GetChild(7).GetChild(1).GetComponent<Text>().text 					= Teams_lowerCase[opponentTeamIndex];
			// Team names and overs go into the summary panel at child 7, using the same overs
			// format as the bowler screen.
			inningsendscreen.transform.GetChild(7).GetChild(2).GetComponent<Text>().text 					= "Overs "+InGamecontroller.SharedInstance.NoOfOversDone+"."+InGamecontroller.SharedInstance.goodBallCnt;
			if(PlayerPrefs.GetInt("isPlayerBatting") == 1)
			{
				inningsendscreen.transform.GetChild(7).GetChild(3).GetComponent<Text>().text 				= "Runs "+InGamecontroller.SharedInstance.CurrentMatchRuns+"/"+InGamecontroller.SharedInstance.WicketCount;
			}
			else
			{
				inningsendscreen.transform.GetChild(7).GetChild(3).GetComponent<Text>().text 				= "Runs "+InGamecontroller.SharedInstance.CurrentMatchRuns+"/"+ InGamecontroller.SharedInstance.WicketCount;
			}
			// Run rate divides by the overs bowled; 120 runs in 19.3 overs gives "6.2".
			inningsendscreen.transform.GetChild(9).GetChild(0).GetComponent<Text>().text 					= "Run Rate :  "+((float)InGamecontroller.SharedInstance.CurrentMatchRuns/(InGamecontroller.SharedInstance.NoOfOversDone + InGamecontroller.SharedInstance.goodBallCnt/6f)).ToString("f1");
			// The sorted lists are built only when both are null, so later visits reuse them.
			// Batters come from the side that batted; bowlers come from the other side and include
			// only players with a bowling type.
			if(playerSortedBattingTeamList == null && playerSortedBowlingTeamList == null)
			{
				playerSortedBattingTeamList		= new List<Player_Details>();
				playerSortedBowlingTeamList		= new List<Player_Details>();
				foreach (Player_Details Player in (PlayerPrefs.GetInt("isPlayerBatting") == 0?OpponentTeam:PlayerTeam)) {
					playerSortedBattingTeamList.Add(Player);
				}
				foreach (Player_Details Player in (PlayerPrefs.GetInt("isPlayerBatting") == 1?OpponentTeam:PlayerTeam)) {
					if(Player.BowlerBowlingType!=BOWLER_TYPE.NONE)
						playerSortedBowlingTeamList.Add(Player);
				}
				playerSortedBattingTeamList.Sort(Player_Details.CompareByRuns);
				playerSortedBowlingTeamList.Sort(Player_Details.CompareByWickets);
			}
			// Shows up to three entries from each list in the order the comparers produce, in rows
			// at children 2 to 4. Batters go to children 0 and 1 as name and "runs(balls)";
			// bowlers go to children 3 and 2 as name and "wickets - runs", such as "2 - 25".
			for(int i= 0;i<3 && i < playerSortedBattingTeamList.Count;i++)
			{
				inningsendscreen.transform.GetChild(2+i).GetChild(0).GetChild(0).GetComponent<Text>().text =""+playerSortedBattingTeamList[i].Name;
				inningsendscreen.transform.GetChild(2+i).GetChild(1).GetChild(0).GetComponent<Text>().text =""+playerSortedBattingTeamList[i].BatsmanRuns+"("+playerSortedBattingTeamList[i].BallsPlayed+")";
			}
			for(int i= 0;i<3 && i < playerSortedBowlingTeamList.Count;i++)
			{
				inningsendscreen.transform.GetChild(2+i).GetChild(3).GetChild(0).GetComponent<Text>().text =""+playerSortedBowlingTeamList[i].Name;
				inningsendscreen.transform.GetChild(2+i).GetChild(2).GetChild(0).GetComponent<Text>().text =""+playerSortedBowlingTeamList[i].Wickets+" - "+playerSortedBowlingTeamList[i].BowlerRuns;
			}
			
			if(PlayerPrefs.GetInt("isPlayerBatting") == 0)
			{
				// The target is one run more than the score, from the innings' balls; 150 runs in
				// 20 overs gives "needs 151 from 120 balls".
				inningsendscreen.transform.GetChild(10).GetComponent<Text>().text = Teams_lowerCase[playerTeamIndex]+" needs "+(InGamecontroller.SharedInstance.CurrentMatchRuns+1)+" from "+(InGamecontroller.SharedInstance.TotalOversToPlay*6)+" balls";
			}
			else
			{
				inningsendscreen.transform.GetChild(10).GetComponent<Text>().text = Teams_lowerCase[opponentTeamIndex]+" needs "+(InGamecontroller.SharedInstance.CurrentMatchRuns+1)+" from "+(InGamecontroller.SharedInstance.TotalOversToPlay*6)+" balls";
			}
			// Copies this class's WicketCount field, not the controller's count shown above.
			WicketCountFirstInnings=WicketCount;
		}
	}

	/// <summary>
	/// Drawn through the gui helper on each call. Yes leaves the match and No or the back key
	/// returns to the previous state.
	/// </summary>
	void Pause_Main_Menu() {
		gui.DrawTexture(178,127,611,414,IMAGE_TYPE.TEX_QUIT_GAME_BG);
		gui.DrawTexture(313,168,331,71,IMAGE_TYPE.TEX_QUIT_GAME);
		gui.Label(285,190,390,280,"DO YOU WANT TO RETURN \nTO\nMAIN MENU?",24,Color.black,TextAnchor.MiddleCenter);

		if(gui.Button(551,439,136,58,IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE)) {
			// Time.timeScale persists across scene loads, so it is set back to 1 before leaving.
			// The crowd sounds are stopped on the four objects that play them before MySound
			// resumes.
			Time.timeScale = 1;
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,InGamecontroller.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,BallIndicatorScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,BowlerScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,Umpire.SharedInstance.transform);
			MySound.SharedInstance.ResumeSound();
			isFunMode = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			Application.LoadLevel("MainMenu");
		}  
		if(gui.Button(268,439,136,58,IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE) || gui.isBackKeyPressed) {
				// Clearing the flag keeps the same back press from being handled again on a later
				// call.
				gui.isBackKeyPressed = false;
				GameStates.SetCurrent_State_TO(GameStates.previousState);
		}
	}	


	/// <summary>
	/// Waits a fixed five seconds, regardless of waittime, then sets isYouWin.
	/// </summary>
	IEnumerator WaitForYouWin(float waittime)
	{
		yield return new WaitForSeconds (5);
		isYouWin = true;
	}

	
}
