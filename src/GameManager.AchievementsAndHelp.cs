/*
 * Draws menu screens each frame with the immediate-mode `gui` wrapper. They include the store
 * purchase popups, a two-tab achievements list, About Us, a paged help tutorial and a Game Center
 * placeholder. It also builds the batsman-selection screen from a prefab and handles taps that
 * pick batsman, runner and bowler. Screen state lives in shared fields: popup flags,
 * `Achievement_Batting_Tab` with `scrollPosition` and the inertia fields, `helpCount` with the two
 * tutorial page counters, and `callonce`. `Player_Available` is a temporary list that each
 * selection step builds and then sets back to null.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

// SINGELTON CLASS TO MANAGE GAME PROGRESS
public partial class GameManager : MonoBehaviour
{
	// draw Store Popup PopUp_Confirmation()
	private void PopUp_Confirmation(){
		
		gui.DrawTexture(192 , 120 , 568 , 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label (350,225 , 250 , 150 ,"Are You Sure You Want To Purchase ? ",16 ,Color.black ,TextAnchor.UpperCenter);
		// Yes closes the popup. The store item is unlocked only when no coin pack is pending
		// (`InApp_CoinsPack_Index` is -1); otherwise this button only hides the popup.
		if (gui.Button (542, 350, 121, 67, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE)) {
		
			store_popup = false;

			if(InApp_CoinsPack_Index == -1){
				Store.SharedInstance.UnLock (currentSelectedStore);
			}
			
		}

		// No also resets `InApp_CoinsPack_Index` to -1, so a later Yes with no pack chosen goes to
		// the store-unlock branch.
		if (gui.Button (300, 350,  121, 67, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {

			store_popup = false;
			InApp_CoinsPack_Index = -1;
		}
	}

	private void PopUP_Success(){
		
		gui.DrawTexture(192 , 120 , 568 , 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label (375,225 , 250 , 150 ,"Purchased Successfull.",16 ,Color.black );


		// OK only clears `store_popup_success`; the popup has no other state.
		if (gui.Button (425, 350,  121, 67, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) {
			store_popup_success = false;
		}
		
	}
	private void PopUP_Not_SuccessFull(){
		
		gui.DrawTexture(192 , 120 , 568 , 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label (375,225 , 250 , 150 ,"Purchase Not Success.",16 ,Color.black );
		
		
		if (gui.Button (425, 350,  121, 67, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) {
			store_popup_Not_Succesfull = false;
		}
		
	}
	
	private void Achievements()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture (108, 38, 749, 550, IMAGE_TYPE.TEX_ACHIEVEMENTS_BG);

		// Back returns to whichever state opened the achievements screen, not to a fixed menu.
		if (gui.Button (54,574, 190, 52, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) {
			GameStates.SetCurrent_State_TO( GameStates.previousState);
		}
		// The selected tab is drawn with its _NORMAL texture and the other tab with _ACTIVE. The
		// frame texture also switches between the batting and bowling versions.
		if (Achievement_Batting_Tab) {
			gui.DrawTexture (200, 129, 151,35, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL);
			gui.DrawTexture (390, 129, 151,35, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);
			gui.DrawTexture (182, 117, 564, 407, IMAGE_TYPE.TEX_ACHIEVEMENT_BATTING_FRAME);
			
		} else {
			gui.DrawTexture (200, 129, 151,35, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
			gui.DrawTexture (390, 129, 151,35, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL);
			gui.DrawTexture (182, 118, 564, 408, IMAGE_TYPE.TEX_ACHIEVEMENT_BOWLING_FRAME);
		}
		// These are invisible hit areas over the tab images. Switching tab resets the vertical
		// scroll so the new list starts at its top row.
		if (gui.Button (200, 129, 150, 30, string.Empty, GUIStyle.none)) {
			
			Achievement_Batting_Tab = true;
			scrollPosition.y = 0;
		}
		if (gui.Button (332, 129, 150, 30, string.Empty, GUIStyle.none)) {
			
			Achievement_Batting_Tab = false;
			scrollPosition.y = 0;
		}

		windowRect = new Rect (175, 165, 620, 357);
		// `GUI.Window` calls `DoWindow` to draw the scrolling list inside `windowRect`.
		// `GUIStyle.none` leaves out any window frame or title.
		GUI.Window (0, windowRect, DoWindow, "", GUIStyle.none);
		
		// 1 Touch to Scroll Down Players
		if (Input.touchCount == 1)
		{
			Touch t = Input.touches [0];
			
			if (t.phase == TouchPhase.Began)
			{
				// A new touch records which row is under the finger and stops any inertia still
				// running from an earlier fling.
				selected = TouchToRowIndex (t.position);
				
				scrollVelocity = 0f;
			}
			else if (t.phase == TouchPhase.Canceled)
			{
				selected = -1;
			}
			else if (t.phase == TouchPhase.Moved) 
			{
				// Any drag inside `touchZone` counts as a scroll rather than a row tap, so the
				// selection is dropped. The finger's vertical movement is added straight to the
				// scroll offset.
				if(touchZone.Contains(t.position)) // if in the touch zone , process this
				{
					selected = -1;				
					scrollPosition.y += t.deltaPosition.y;
				}
				
			}
			else if (t.phase == TouchPhase.Ended)
			{ 
				// Only drags (or cancelled touches) can start a fling. If the last frame's
				// movement is at least 10 px, the speed in pixels per second is stored; for
				// example, 20 px over 0.02 s gives 1000.
				if (selected <= -1)
				{
					if (Mathf.Abs (t.deltaPosition.y) >= 10f)
					{
						scrollVelocity = (int)(t.deltaPosition.y / t.deltaTime);
					}
					timeTouchPhaseEnded = Time.time;
				}
			}
		} 
		else
		{
			// With no touch, or with more than one, inertia runs instead. `t` is elapsed time as a
			// fraction of `inertiaDuration`, and speed eases linearly from `scrollVelocity` toward
			// 0. For example, at t = 0.25 a stored 1000 gives 750 px/s.
			selected = -1;
			if (scrollVelocity != 0f)
			{
				float t = (Time.time - timeTouchPhaseEnded) / inertiaDuration;
				float frameVelocity = Mathf.Lerp (scrollVelocity, 0f, t);
				scrollPosition.y += frameVelocity * Time.deltaTime;
				
				// Inertia is cut off at half of `inertiaDuration`, when speed is still half the
				// fling speed (500 in the example above).
				if (t >= 0.5f)
				{
					scrollVelocity = 0f;
				}
			}
		}
		
		
	}
	
	/// <summary>
	/// The batting tab shows entries 0–12 and the bowling tab entries 13–25 of the same
	/// `AchievementIcons`/`AchievementIconsDetail` arrays. `i` indexes those arrays, while `j`
	/// (starting at 0 in each tab) sets the row's y position at 65 px per row.
	/// </summary>
	private void DoWindow(int windowID)
	{
		if (Achievement_Batting_Tab) {
			Rect scrollviewRect = new Rect (18, 10, 585, 342);
			// Scrollable content height comes from `numRows` at 61 px per row, not from the 13
			// rows drawn per tab.
			Rect useRect = new Rect (0f, 0f, 80f, ((numRows ) * 61));
			
			scrollPosition = GUI.BeginScrollView (scrollviewRect, scrollPosition, useRect, false, false);
			
			int endIndex = 13;
			int j=0;
			for (int i = 0; i < endIndex; i++) {
				
				Rect labelRect = new Rect (0f, i * (65), 514, 53);
				
				// Only rows that overlap the visible band, from `scrollPosition.y` down 342 px,
				// are drawn.
				if (labelRect.yMax >= scrollPosition.y && labelRect.yMin <= scrollPosition.y + scrollviewRect.height) {
					
					gui.DrawTexture (0 , j * 65 , 539  , 61 , IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
					
					// The batting tab shows only the text before the first '#' of the achievement
					// key; the bowling tab shows the whole key.
					gui.Label (115,2 + j * 65  , 514, 53, " " + AchievementIcons[i].Split ('#')[0], 16, Color.green);
					gui.Label (115, 25 + j * 65 , 514, 53, " " + AchievementIconsDetail[i], 13, Color.black);
					
					// The 56×47 group clips a single cell from a 1456 px icon strip (26 cells of
					// 56 px). Shifting the strip left by i*56 exposes cell i; for example, i = 3
					// shows strip pixels 168–223.
					gui.BeginGroup (28, j * 65, 56, 47);
					
					
					gui.DrawTexture (-(i * (56)),  0, 1456, 47, IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
					gui.EndGroup ();

					// The lock is drawn while the achievement's PlayerPrefs key holds 0. `GetInt`
					// also returns 0 for a key that was never set, so unseen achievements show
					// locked.
					if (PlayerPrefs.GetInt (AchievementIcons [i]) == 0 ) {
						gui.DrawTexture (498 , 4 + j * 65 , 41 , 40 , IMAGE_TYPE.TEX_LOCK);
					}
				}
				
				j++;
			}
			
			GUI.EndScrollView ();
		
		}
		if (!Achievement_Batting_Tab) {
			Rect scrollviewRect = new Rect (18, 10, 585, 342);
			Rect useRect = new Rect (0f, 0f, 80f, ((numRows ) * 61));
			
			scrollPosition = GUI.BeginScrollView (scrollviewRect, scrollPosition, useRect, false, false);
			
			int endIndex = 26;
			int j=0;
			for (int i = 13; i < endIndex; i++) {
				
				Rect labelRect = new Rect (0f, i + j * 65, 514, 53);
				
				if (labelRect.yMax >= scrollPosition.y && labelRect.yMin <= scrollPosition.y + scrollviewRect.height) {
					
					gui.DrawTexture (0 , j * 65 , 539  , 61 , IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
					
					gui.Label (115,2 + j * 65  , 514, 53, " " + AchievementIcons[i], 16, Color.green);
					gui.Label (115, 25 + j * 65 , 514, 53, " " + AchievementIconsDetail[i], 13, Color.black);
					
					gui.BeginGroup (27, j * 65, 56, 47);
					
					
					gui.DrawTexture (-(i * (56)),  0, 1456, 47, IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
					gui.EndGroup ();

					if (PlayerPrefs.GetInt (AchievementIcons [i]) == 0 ) {
						gui.DrawTexture (498 , 4 + j * 65 , 41 , 40 , IMAGE_TYPE.TEX_LOCK);
					}
				}
				
				j++;
			}
			
			GUI.EndScrollView ();
		}
		
		
	}
	
	private int TouchToRowIndex(Vector2 touchPos)
	{
		// Touch y counts up from the screen bottom, so it is flipped to count from the top. Scroll
		// offset is then added and the two margins removed before dividing by the row height. For
		// example, on a 640-high screen a touch at y = 400 with scroll 100 gives 340 before
		// margins.
		float t = Screen.height - touchPos.y;
		t += scrollPosition.y;
		t -= windowMargin.y;
		t -= listMargin.y;
		int index = (int)(t / rowSize.y);
		// Only an upper clamp to `numRows` is applied; the result is not clamped below.
		index = Mathf.Min (index, numRows);
		return index;
	}

	private void AboutUs()
	{
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture (106, 74, 749, 512, IMAGE_TYPE.TEX_HELP_ABOUTUS_BG);
		gui.DrawTexture (132, 36, 274, 57, IMAGE_TYPE.TEX_ABOUT_US_TUTORIAL_COMMON_PLATE);

		if (gui.Button (54,574, 190, 52, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) {
			// `Yposition` is put back to 850 on leaving, so the next visit starts from there.
			Yposition = 850;
			GameStates.SetCurrent_State_TO( GAME_STATE.MAIN_MENU );		 
		}
		
		// Once `Yposition` falls below -1500 it wraps back to 850.
		if(Yposition < -1500){
			Yposition = 850;
		}
	}
	
	private void help()
	{
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		// `helpCount` picks the page: 0 is the batting/bowling chooser, 1 the batting pager and 2
		// the bowling pager.
		switch (helpCount) {
		case 0:
		
			{
				float halfWidth = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1).width/2;
				float halfHeight = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1).height/2;
				float fullWidth = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1).width;
				float fullHeight = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1).height;
				// The guide image is centred on (488, 320) of the 960×640 layout using its own
				// pixel size, and the buttons are placed relative to its top.
				gui.DrawTexture(480-halfWidth+8 , 320-halfHeight , fullWidth , fullHeight,IMAGE_TYPE.TEX_GUIDE_1);
				if (gui.Button (214, 320 - halfHeight + 168, 231, 65, IMAGE_TYPE.BTN_HELP_BAT_NORMAL, IMAGE_TYPE.BTN_HELP_BAT_ACTIVE)) {
					helpCount = 1;
					// Batting pages use guide offsets 1 to 5 and bowling pages 6 to 8, both
					// counted from TEX_GUIDE_1, the chooser.
					battingScreenCount = 1;
				}
				if (gui.Button (515 , 320 - halfHeight + 168, 231, 65, IMAGE_TYPE.BTN_HELP_BOWL_NORMAL, IMAGE_TYPE.BTN_HELP_BOWL_ACTIVE)) {
					helpCount = 2;
					bowlingScreenCount = 6;
				}
				break;
			}
		case 1:
			{
				battingTutorial ();
				break;
			}
		case 2:
			{
				bowlingTutorial ();
				break;
			}
		}

		// Back is drawn on every help page. It returns the pager to the chooser and leaves to the
		// previous state.
		if (gui.Button (54, 574, 190, 52, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) {
			helpCount = 0;
			GameStates.SetCurrent_State_TO( GameStates.previousState);
		}

	
	}
	private void bowlingTutorial()
	{
		// The page texture is picked by adding `bowlingScreenCount` to `TEX_GUIDE_1` in the
		// `IMAGE_TYPE` enum, so bowling pages run from offset 6 up to 8.
		float halfWidth = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1 + bowlingScreenCount).width / 2;
		float halfHeight = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1 + bowlingScreenCount).height / 2;
		float fullWidth = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1 + bowlingScreenCount).width;
		float fullHeight = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1 + bowlingScreenCount).height;
		gui.DrawTexture(480-halfWidth+8 , 320-halfHeight , fullWidth , fullHeight,IMAGE_TYPE.TEX_GUIDE_1 + bowlingScreenCount);
		// The previous-page button appears only past the first bowling page (6).
		if(bowlingScreenCount > 6 && gui.Button (480-halfWidth + fullWidth - 295 , 320-halfHeight + fullHeight - 88 , 125 , 53 , IMAGE_TYPE.BTN_BACK_HELP_NORMAL, IMAGE_TYPE.BTN_BACK_HELP_ACTIVE)){
			bowlingScreenCount -= 1;
			if(bowlingScreenCount<6){
				bowlingScreenCount = 6;
				helpCount = 0;
			}
		}	
		// Next past page 8 (count 9) leaves the pager for the chooser. Time scale goes back to 1
		// unless help was opened from the pause menu, where the game stays frozen.
		if (gui.Button (480-halfWidth + fullWidth-160 , 320-halfHeight + fullHeight - 88 , 125 , 53, IMAGE_TYPE.BTN_NEXT_NORMAL, IMAGE_TYPE.BTN_NEXT_ACTIVE)) {
			bowlingScreenCount += 1;
			if(bowlingScreenCount >= 9){
				if(GameStates.previousState != GAME_STATE.PAUSE_MENU)
					Time.timeScale = 1f;
				helpCount = 0;
			}
		}
		
		// Close sits at the image's top-right corner and also returns to the chooser. Time scale
		// is restored under the same pause-menu rule as finishing the pages.
		if (gui.Button (480 + fullWidth/2 - 67, 320 - halfHeight , 67, 69 , IMAGE_TYPE.BTN_CLOSE_NORMAL, IMAGE_TYPE.BTN_CLOSE_ACTIVE)) {	
			if(GameStates.previousState != GAME_STATE.PAUSE_MENU)
				Time.timeScale = 1f;
			helpCount = 0;
			
		}
	}
	private void battingTutorial()
	{
		// Batting pages are enum offsets 1 to 5 from `TEX_GUIDE_1`.
		float halfWidth = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1 + battingScreenCount).width / 2;
		float halfHeight = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1 + battingScreenCount).height / 2;
		float fullWidth = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1 + battingScreenCount).width;
		float fullHeight = Images.getTexture (IMAGE_TYPE.TEX_GUIDE_1 + battingScreenCount).height;
		gui.DrawTexture(480-halfWidth+8 , 320-halfHeight , fullWidth , fullHeight,IMAGE_TYPE.TEX_GUIDE_1 + battingScreenCount);
		if(battingScreenCount > 1 && gui.Button (480-halfWidth + fullWidth - 295 , 320-halfHeight + fullHeight - 88 , 125 , 53 , IMAGE_TYPE.BTN_BACK_HELP_NORMAL, IMAGE_TYPE.BTN_BACK_HELP_ACTIVE)){
			battingScreenCount -= 1;
			if(battingScreenCount<1){
				battingScreenCount = 1;
				helpCount = 0;
			}
		}	
		// Next past page 5 (count 6) finishes the batting pager and returns to the chooser.
		if (gui.Button (480-halfWidth + fullWidth-160 , 320-halfHeight + fullHeight - 88 , 125 , 53, IMAGE_TYPE.BTN_NEXT_NORMAL, IMAGE_TYPE.BTN_NEXT_ACTIVE)) {
			battingScreenCount += 1;
			if(battingScreenCount >= 6){
				if(GameStates.previousState != GAME_STATE.PAUSE_MENU)
					Time.timeScale = 1f;
				helpCount = 0;
			}
		}

		if (gui.Button (480 + fullWidth/2 - 67, 320 - halfHeight , 67, 69 , IMAGE_TYPE.BTN_CLOSE_NORMAL, IMAGE_TYPE.BTN_CLOSE_ACTIVE)) {	
			if(GameStates.previousState != GAME_STATE.PAUSE_MENU)
				Time.timeScale = 1f;
			helpCount = 0;
			
		}
	}
	private void GameCenter()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		if (gui.Button (54,574, 190, 52, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) {
			
			GameStates.SetCurrent_State_TO( GAME_STATE.MAIN_MENU);
			
		}
	}
	
	private void BatsmanSelectScreen()
	{
		// All of this block runs in one call and then `callonce` blocks it until it is false
		// again. That includes building the prefab, filling the rows and the player's row hit
		// buttons.
		if (!callonce) {
			
			// A finished match returns before `callonce` is set, so the check repeats on later
			// calls.
			if(InGamecontroller.SharedInstance.ifMatchDone()){
				return;
			}

			setAllScreenDisable ();
			callonce=true;
			// The screen is the first child of a prefab loaded from Resources. Its children are
			// addressed by index: 2+i are player rows, 13 is the team name, 17–19 the footer and
			// 20 is hidden by scaling it to zero.
			batsmanselectionscreen = (GameObject.Instantiate (Resources.Load ("Prefabs/batsmanselectionscreen") as GameObject).transform.GetChild (0)).gameObject;
			if(batsmanselectionscreen != null) {
				batsmanselectionscreen.transform.localScale = Vector3.one;
			}
			(batsmanselectionscreen.transform.GetChild (20)).transform.localScale = new Vector3(0f,0f,0f);
			
			// A stored 0 for `isPlayerBatting` means the opponent bats, so its flag, name and
			// batsman are chosen automatically.
			if(PlayerPrefs.GetInt("isPlayerBatting") == 0){

				gui.DrawTexture(28,16,67,60,IMAGE_TYPE.TEX_INDIA_FLAG + opponentTeamIndex);
				batsmanselectionscreen.transform.GetChild(13).GetChild(0).GetComponent<Text>().text = Teams_lowerCase[opponentTeamIndex];

				timer += 1;
				// `timer` counts calls up to 15 and then resets. `disablebowler` is called on
				// every other count.
				if(timer >= 15){
					timer = 0;
				}else{
					disablebowler(BowlerIndex);
				}

				if(selectBatsman)
				{
					if (Player_Available == null) 
					{
						Player_Available = new System.Collections.ArrayList ();
					}
					for(int i=0;i<OpponentTeam.Count;i++)
					{
						if(OpponentTeam[i].isAvailable)
						{
							Player_Available.Add(OpponentTeam[i]);
						}
					}
					BatsManIndex = 0;
					if(Player_Available.Count <= 0)
					{
						// If no opponent is marked available, the 11th opponent
						// (`OpponentTeam[10]`) is used as the fallback batsman.
						Player_Available.Add(OpponentTeam[10]);
					}
					// `BatsManIndex` holds a PlayerId here, taken from the first available player,
					// not a list position.
					BatsManIndex = ((Player_Details)Player_Available[BatsManIndex]).PlayerId;
					BatsmanScript.SharedInstance.setBatsManDetailsObject();
					disableplayerSelected(BatsManIndex,RunnerIndex);
					// After picking, the next state is in-game, or bowler selection when
					// `OverChange` is set.
					setGameStateAfter(OverChange != true ? GAME_STATE.INGAME : GAME_STATE.BOWLER_SELECT_SCREEN , 4 );
					selectBatsman = false;

					Player_Available.Clear();
					Player_Available = null;
				}

				
				for(int i=0;i<OpponentTeam.Count;i++)
				{
					GameObject	playerbutton = batsmanselectionscreen.transform.GetChild(2 + i).gameObject;
					playerbutton.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = OpponentTeam[i].Name;
					if(OpponentTeam[i].isOut)
					{
						// Each row's children 0–5 show name, out status, balls, runs, fours and
						// sixes.
						playerbutton.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "OUT";
					}
					else
					{
						playerbutton.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "NOT OUT";
					}
					playerbutton.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = OpponentTeam[i].BallsPlayed + "";
					playerbutton.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = OpponentTeam[i].BatsmanRuns + "";
					playerbutton.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = OpponentTeam[i].Fours + "";
					playerbutton.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = OpponentTeam[i].Sixes + "";
				}
			}
			else
			{

				if(selectBatsman)
				{
					if (Player_Available == null) 
					{
						Player_Available = new System.Collections.ArrayList ();
					}
					for(int i=0;i<PlayerTeam.Count;i++)
					{
						if(PlayerTeam[i].isAvailable)
						{
							Player_Available.Add(PlayerTeam[i]);
						}
					}
					// When the player bats, the batsman is cleared so the player chooses one by
					// tapping.
					BatsManIndex = -1;
					selectBatsman = false;
					

					disableplayerSelected(BatsManIndex,RunnerIndex);
					Player_Available.Clear();
					Player_Available = null;
				}


				gui.DrawTexture(28,16,67,60,IMAGE_TYPE.TEX_INDIA_FLAG + playerTeamIndex);

				batsmanselectionscreen.transform.GetChild(13).GetChild(0).GetComponent<Text>().text = Teams_lowerCase[playerTeamIndex];

				for(int i=0;i<PlayerTeam.Count;i++)
				{
					if(PlayerTeam[i].isAvailable)
					{
						// Each available player gets an invisible 34 px-spaced hit row. Tapping
						// the current batsman or runner clears that slot; otherwise the tap fills
						// an empty batsman slot first, then replaces the runner.
						if(gui.Button(50 , y+i*34 - 2 , 857, 20 , string.Empty , GUIStyle.none))
						{
							if(BatsManIndex == i )
							{
								BatsManIndex = -1;
							}else if(RunnerIndex == i)
							{
								RunnerIndex = -1;
							}
							else if(BatsManIndex == -1)
							{
								BatsManIndex = i;
							}else
							{
								RunnerIndex = i;
							}
							disableplayerSelected(BatsManIndex,RunnerIndex);
						}
					}
					GameObject		playerbutton = batsmanselectionscreen.transform.GetChild(2 + i).gameObject;
					playerbutton.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerTeam[i].Name + " ("+PlayerTeam[i].BatsmanTypeLabel + ")";
					if(PlayerTeam[i].isOut)
					{
						playerbutton.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "OUT";
					}
					else
					{
						playerbutton.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "NOT OUT";
					}
					playerbutton.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = PlayerTeam[i].BallsPlayed + "";
					playerbutton.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = PlayerTeam[i].BatsmanRuns + "";
					playerbutton.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerTeam[i].Fours + "";
					playerbutton.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = PlayerTeam[i].Sixes + "";
				}
			}
			if(InGamecontroller.SharedInstance != null){
				batsmanselectionscreen.transform.GetChild(17).GetChild(0).GetComponent<Text>().text = "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras;
				// Overs are shown as completed overs, a dot, then good balls in the current over;
				// for example, 3 overs and 2 balls show "3.2".
				batsmanselectionscreen.transform.GetChild(18).GetChild(0).GetComponent<Text>().text = "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt;
				batsmanselectionscreen.transform.GetChild(19).GetChild(0).GetComponent<Text>().text = "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns;
			}else{
				batsmanselectionscreen.transform.GetChild(17).GetChild(0).GetComponent<Text>().text = "EXTRAS : " + "0";
				batsmanselectionscreen.transform.GetChild(18).GetChild(0).GetComponent<Text>().text = "OVERS : " + "0";
				batsmanselectionscreen.transform.GetChild(19).GetChild(0).GetComponent<Text>().text = "RUNS : " + "0";
			}
		}
	}
	
	/// <summary>
	/// Sets the batsman to the PlayerId of the first available player in `PlayerTeam`. If nobody is
	/// available, nothing is selected and the empty list is left in `Player_Available`.
	/// </summary>
	public void selectAutomaticBatsman()
	{
		if (Player_Available == null) 
		{
			Player_Available = new System.Collections.ArrayList ();
		}
		for(int i=0;i<PlayerTeam.Count;i++)
		{
			if(PlayerTeam[i].isAvailable)
			{
				Player_Available.Add(PlayerTeam[i]);
			}
		}
		if (Player_Available.Count > 0) {
			BatsManIndex = ((Player_Details)Player_Available [0]).PlayerId;
			selectBatsman = false;
			disableplayerSelected(BatsManIndex,RunnerIndex);
			Player_Available.Clear ();
			Player_Available = null;
		}
	}
	
	void clickedOnBatmanSelectionScreenInGame(string objectIndex)
	{
		// `int.Parse` throws on text that is not an integer, so `objectIndex` must be a row
		// number.
		int clickPlayerSelectBatsman = int.Parse(objectIndex);
		
			// Taps are handled only while the player is batting.
			if(PlayerPrefs.GetInt("isPlayerBatting") ==  1)
			{
				if(GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN)
				{
				// On the batsman-select screen, taps on players who are out and unavailable, or on
				// the current runner, are ignored.
				if (!PlayerTeam [clickPlayerSelectBatsman].isAvailable && PlayerTeam [clickPlayerSelectBatsman].isOut) {
						return;
				}

				if(clickPlayerSelectBatsman == RunnerIndex)
				{
					return;
				}
			}
			// Unlike the screen's own hit rows, a tap here never replaces an existing runner. It
			// fills only an empty batsman slot, then an empty runner slot.
			if(BatsManIndex == clickPlayerSelectBatsman )
			{
				BatsManIndex = -1;
			}else if(RunnerIndex == clickPlayerSelectBatsman)
			{
				RunnerIndex = -1;
			}
			else if(BatsManIndex == -1)
			{
				BatsManIndex = clickPlayerSelectBatsman;
			}else if(RunnerIndex == -1)
			{
				RunnerIndex = clickPlayerSelectBatsman;
			}
			disableplayerSelected(BatsManIndex,RunnerIndex);
		}
		

	}
	
	void clickedOnBowlerSelectionScreenInGame(string objectIndex)
	{
		int clickPlayerSelection = int.Parse(objectIndex);
		// Bowler taps count only while the opponent is batting.
		if(PlayerPrefs.GetInt("isPlayerBatting") == 0)
		{
			// The tapped index is a row in Player_Available; it is mapped through
			// bowlingTypePlayers to that player's PlayerId.
			BowlerIndex = bowlingTypePlayers.IndexOf ((Player_Details)Player_Available[clickPlayerSelection]);
			BowlerIndex = ((Player_Details)bowlingTypePlayers[BowlerIndex]).PlayerId;

			// `disablebowler` receives the tapped row index, while `BowlerIndex` holds the
			// PlayerId.
			disablebowler(clickPlayerSelection);
		}
	}
}
