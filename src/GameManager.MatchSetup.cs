/*
 * Builds the match setup flow for the game manager. It draws an immediate-mode screen where the
 * player cycles ground and difficulty and picks a play mode. The choices are saved to PlayerPrefs
 * before the state switches to in-game and the level loads. It hides UI screens by scaling them to
 * zero, then shows the tournament team picker with the chosen team's card slid to a fixed spot.
 * The shared callonce flag limits the in-game and team-picker setup to a single run, and helper
 * methods clear, save and reload a 4x4 group table in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour
{

    // ---------------- Other Selection ----------------------
    private void OtherSelection()
    {

        // Both textures fill the 960x640 layout: the common background first, then the menu panel
        // over it. Because the screen is redrawn on each call, index changes made by the arrow
        // buttons show on the next draw.
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(108, 78, 749, 512, IMAGE_TYPE.TEX_OTHERSELECTION_MENU_BG);
        // Ground
        gui.BeginGroup(300, 178, 358, 46, string.Empty);
        // The 138-pixel-tall texture holds three 46-pixel rows. Moving it up by 46 * GroundIndex
        // puts one row in the 46-pixel-high group, so GroundIndex 1 draws at y = -46 and shows the
        // second row.
        gui.DrawTexture(0, -46 * GroundIndex, 358, 138, IMAGE_TYPE.TEX_GROUND_NAMES);
        gui.EndGroup();
        if (gui.Button(234, 178, 41, 46, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE,
        false, null, string.Empty))
        {
            // Stepping left wraps from 0 to 2, which keeps GroundIndex within the three rows of
            // the names texture.
            GroundIndex--;
            if (GroundIndex < 0)
            {
                GroundIndex = 2;
            }
        }
        if (gui.Button(687, 178, 40, 46, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE,
        false, null, string.Empty))
        {
            // Stepping right wraps from 2 back to 0, the mirror of the left arrow.
            GroundIndex++;
            if (GroundIndex > 2)
            {
                GroundIndex = 0;
            }
        }
        // Difficulty

        gui.BeginGroup(504, 277, 110, 16, string.Empty);
        // The same strip technique works horizontally: 330 pixels hold three 110-pixel labels, so
        // DifficultyIndex 2 draws at x = -220 and shows the third label.
        gui.DrawTexture(-110 * DifficultyIndex, 0, 330, 16, IMAGE_TYPE.TEX_DIFFICULTY_LEVEL);
        gui.EndGroup();
        if (gui.Button(461, 266, 29, 32, IMAGE_TYPE.BTN_BLUE_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLUE_LEFTARROW_ACTIVE,
       false, null, string.Empty))
        {
            // Cycles through 0, 1 and 2 with the same wraparound as the ground arrows, so 0 goes
            // to 2.
            DifficultyIndex--;
            if (DifficultyIndex < 0)
            {
                DifficultyIndex = 2;
            }
        }
        if (gui.Button(627, 266, 28, 32, IMAGE_TYPE.BTN_BLUE_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLUE_RIGHTARROW_ACTIVE,
       false, null, string.Empty))
        {
            DifficultyIndex++;
            if (DifficultyIndex > 2)
            {
                DifficultyIndex = 0;
            }
        }

        if (gui.Button(357, 341, 251, 53,
     IMAGE_TYPE.BTN_BATTING_ONLY_NORMAL,
     IMAGE_TYPE.BTN_BATTING_ONLY_ACTIVE,
     false, null,
        string.Empty))
        {
            // The three mode flags are written together so exactly one is 1. Later readers of
            // PlayerPrefs then see no leftover mode from an earlier match.
            PlayerPrefs.SetInt("isBattingOnly", 1);
            PlayerPrefs.SetInt("isBowlingOnly", 0);
            PlayerPrefs.SetInt("isBattingBowling", 0);

            setisPlayerBatting(1);

            PlayerPrefs.SetInt("GroundIndex", GroundIndex);
            // OverIndex is not changed on this screen, so it must already point to a valid entry
            // in both overs and OversLimit. The saved count and OverLimit come from the same
            // index.
            PlayerPrefs.SetInt("TotalOversToPlay", overs[OverIndex]);
            OverLimit = OversLimit[OverIndex];

            PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
            // The game state is set to INGAME before the scene loads, so the in-game handler runs
            // once the new level is up.
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            LoadLevel("InGame");
        }

        if (gui.Button(357, 404, 251, 53,
       IMAGE_TYPE.BTN_BOWLING_ONLY_NORMAL,
       IMAGE_TYPE.BTN_BOWLING_ONLY_ACTIVE,
       false, null,
        string.Empty))
        {
            // Bowling-only writes isPlayerBatting as 0 directly to PlayerPrefs, whereas the
            // batting path goes through setisPlayerBatting.
            PlayerPrefs.SetInt("isPlayerBatting", 0);
            PlayerPrefs.SetInt("isBattingOnly", 0);
            PlayerPrefs.SetInt("isBowlingOnly", 1);
            PlayerPrefs.SetInt("isBattingBowling", 0);

            PlayerPrefs.SetInt("GroundIndex", GroundIndex);
            PlayerPrefs.SetInt("TotalOversToPlay", overs[OverIndex]);
            OverLimit = OversLimit[OverIndex];

            PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            LoadLevel("InGame");
        }

        if (gui.Button(357, 467, 251, 53,
        IMAGE_TYPE.BTN_BAT_BOWL_NORMAL,
        IMAGE_TYPE.BTN_BAT_BOWL_ACTIVE,
        false, null,
        string.Empty))
        {
            // Nothing on this path writes isPlayerBatting, so whatever value was last stored in
            // PlayerPrefs stays in place.
            PlayerPrefs.SetInt("isBattingOnly", 0);
            PlayerPrefs.SetInt("isBowlingOnly", 0);
            PlayerPrefs.SetInt("isBattingBowling", 1);

            PlayerPrefs.SetInt("GroundIndex", GroundIndex);
            PlayerPrefs.SetInt("TotalOversToPlay", overs[OverIndex]);
            OverLimit = OversLimit[OverIndex];

            PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            LoadLevel("InGame");
        }

        if (gui.Button(54, 574, 190, 52,
    IMAGE_TYPE.BTN_BACK_NORMAL,
    IMAGE_TYPE.BTN_BACK_ACTIVE,
    false, null,
     string.Empty))
        {
            // Going back only changes state. Nothing is written to PlayerPrefs, and GroundIndex
            // and DifficultyIndex keep their values in the fields.
            GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);

        }
    }

    // ------------------- Disable Alll Screens -------------------
    private void setAllScreenDisable()
    {

        // Screens are hidden by zero scale and stay active, except the help screen during the
        // pause menu, which is destroyed. That field is then set to null so the later help-screen
        // check skips it, and each null check skips screens that are not assigned.
        if (HelpScreen != null)
        {
            if (GameStates.currentState == GAME_STATE.PAUSE_MENU)
            {
                Destroy(HelpScreen);
                HelpScreen = null;
            }
            else { HelpScreen.transform.localScale = Vector3.zero; }
        }
        if (LoadingScreen != null)
        {
            LoadingScreen.transform.localScale = Vector3.zero;
        }
        if (HelpScreen != null)
        {
            HelpScreen.transform.localScale = Vector3.zero;
        }
        if (CreditScreen != null)
        {
            CreditScreen.transform.localScale = Vector3.zero;
        }
        if (ShopScreen != null)
        {
            ShopScreen.transform.localScale = Vector3.zero;
        }
        if (ExitScreen != null)
        {
            ExitScreen.transform.localScale = Vector3.zero;
        }
        if (QuickPlay != null)
        {
            QuickPlay.transform.localScale = Vector3.zero;
        }
        if (Selectteam != null)
        {
            Selectteam.transform.localScale = Vector3.zero;
        }
        if (SelectTournamentteam != null)
        {
            SelectTournamentteam.transform.localScale = Vector3.zero;
        }
        if (AchievementScreen != null)
        {
            AchievementScreen.transform.localScale = Vector3.zero;
        }
        if (PauseScreen != null)
        {
            PauseScreen.transform.localScale = Vector3.zero;
        }
        if (RateScreen != null)
        {
            RateScreen.transform.localScale = Vector3.zero;
        }
        if (SettingScreen != null)
        {
            SettingScreen.transform.localScale = Vector3.zero;
        }
        if (LoadingScreen != null)
        {
            LoadingScreen.transform.localScale = Vector3.zero;
        }
        if (PurchasePopups != null)
        {
            PurchasePopups.transform.localScale = Vector3.zero;
        }
        if (LevelSelectionScreen != null)
        {
            LevelSelectionScreen.transform.localScale = Vector3.zero;
        }
        if (SelectFormationScreen != null)
        {
            SelectFormationScreen.transform.localScale = Vector3.zero;
        }
        if (ChooseOpponentScreen != null)
        {
            ChooseOpponentScreen.transform.localScale = Vector3.zero;
        }
        if (ChooseOvers != null)
        {
            ChooseOvers.transform.localScale = Vector3.zero;
        }
        if (questionscreen != null)
        {
            questionscreen.transform.localScale = Vector3.zero;
        }
        if (spinwheelscreen != null)
        {
            spinwheelscreen.transform.localScale = Vector3.zero;
        }

        if (challengelevelscreen != null)
        {
            challengelevelscreen.transform.localScale = Vector3.zero;
        }
        if (leaderboardscreen != null)
        {
            leaderboardscreen.transform.localScale = Vector3.zero;
        }
        if (entermobilenumberscreen != null)
        {
            entermobilenumberscreen.transform.localScale = Vector3.zero;
        }
        if (youwin != null)
        {
            youwin.transform.localScale = Vector3.zero;
        }
        if (CreditScreen != null)
        {
            CreditScreen.transform.localScale = Vector3.zero;
        }
        if (ShopScreen != null)
        {
            ShopScreen.transform.localScale = Vector3.zero;
        }
        if (ExitScreen != null)
        {
            ExitScreen.transform.localScale = Vector3.zero;
        }
        if (MenuScreen != null)
        {
            MenuScreen.transform.localScale = Vector3.zero;
        }
        if (splash != null)
        {
            splash.transform.localScale = Vector3.zero;
        }
        if (batsmanselectionscreen != null)
        {
            batsmanselectionscreen.transform.localScale = Vector3.zero;
        }
        if (bowlerselectionscreen != null)
        {
            bowlerselectionscreen.transform.localScale = Vector3.zero;
        }

        if (inningsendscreen != null)
        {
            inningsendscreen.transform.localScale = Vector3.zero;
        }

        if (tournamentteamhierachy != null)
        {
            tournamentteamhierachy.transform.localScale = Vector3.zero;
        }
        if (PauseScreen != null)
        {
            PauseScreen.transform.localScale = Vector3.zero;
        }
        if (RateScreen != null)
        {
            RateScreen.transform.localScale = Vector3.zero;
        }
        if (youwin != null)
        {
            youwin.transform.localScale = Vector3.zero;
        }
        if (SettingScreen != null)
        {
            SettingScreen.transform.localScale = Vector3.zero;
        }


    }
    private void Playmode()
    {
        // Draws only the background and the play-mode panel. It has no buttons, so it never
        // changes state by itself.
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(279, 174, 400, 303, IMAGE_TYPE.TEX_PLAY_MODE_BG);

    }
    private void InGame()
    {
        if (InGamecontroller.SharedInstance != null)
        {

            // callonce makes this setup run once while the controller exists. It is reset below
            // when the controller is gone, so the next match gets its setup again.
            if (!callonce)
            {
                callonce = true;
                // Returning from the pause menu skips the setup, so neither the tutorial nor the
                // pitch view restarts mid-match.
                if (GameStates.previousState != GAME_STATE.PAUSE_MENU)
                {
                    // The currency label is found by fixed child positions 17 and 0 under
                    // InGameScreen. Reordering that hierarchy would pick up the wrong object or
                    // fail.
                    inGameCurrencyText = InGameScreen.transform.GetChild(17).GetChild(0).GetComponent<Text>();
                    inGameCurrencyText.text = goldcount + "";

                    // The two checks run one after the other, and the second can override the
                    // first. For a batting player with the batting tutorial unfinished, the first
                    // sets TUTORIAL. The second still calls SHOW_PITCH, because !isPlayerBatting
                    // is false.
                    if (!isBatmanTutoFinished && InGamecontroller.SharedInstance.isPlayerBatting)
                    {
                        GameStates.SetCurrent_State_TO(GAME_STATE.TUTORIAL);
                    }
                    else
                    {
                        InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
                    }

                    // For a bowling player, the first check has already called SHOW_PITCH, and
                    // this one switches to TUTORIAL only if the bowling tutorial is unfinished.
                    // When both tutorials are finished, SHOW_PITCH is requested twice.
                    if (!isBowlingTutoFinished && !InGamecontroller.SharedInstance.isPlayerBatting)
                    {
                        GameStates.SetCurrent_State_TO(GAME_STATE.TUTORIAL);
                    }
                    else
                    {
                        InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
                    }

                }
            }

            // The controller is stepped on every call, including the first one right after setup.
            InGamecontroller.SharedInstance.UpdateState();
        }
        else
        {
            // Clearing the flag while there is no controller re-arms the one-time setup for the
            // next time the controller appears.
            callonce = false;
        }


    }


    private void Tournament_PopUp()
    {
        gui.DrawTexture(178, 127, 611, 414, IMAGE_TYPE.TEX_QUIT_GAME_BG);

        // The question sits inside the 611x414 quit-dialog background, drawn black and centred at
        // the top of its 350x150 box.
        gui.Label(300, 210, 350, 150, "Do You Want To Continue With Same TEAM ? ", 27, Color.black, TextAnchor.UpperCenter);


        if (gui.Button(525, 350, 121, 67, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE,
        false, null, string.Empty))
        {
            // Yes stores 1 and lowers the popup flag before the tournament parameters are set. The
            // round index then picks the next state.
            PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
            Tournament_PopUp_Flag = false;
            setTournamentParameters();
            // Rounds 0 to 2 go to the group points table, and round 3 or higher goes straight to
            // the team match state.
            if (playerTournamentRoundIndex < 3)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
            }
        }
        if (gui.Button(300, 350, 121, 67, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE,
        false, null, string.Empty))
        {
            // No stores 0 and sends the player to the tournament team selection screen to choose
            // again.
            PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
            Tournament_PopUp_Flag = false;

            GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
        }
    }

    private void SelectTeamTour()
    {
        // The layout is set once per entry while callonce is false. Every screen is hidden first,
        // so only the tournament picker is left at full scale.
        if (!callonce)
        {
            setAllScreenDisable();

            callonce = true;
            SelectTournamentteam.transform.localScale = Vector3.one;
            // The animation is chosen by the current state's name as a string, so renaming the
            // enum value changes which animation is looked up.
            AnimationManager.SharedInstance.Itween(GameStates.currentState.ToString());

            // Children 19 and 20 start visible. Only the index 0 branch hides child 19, and only
            // the index 7 branch hides child 20.
            SelectTournamentteam.transform.GetChild(19).localScale = Vector3.one;
            SelectTournamentteam.transform.GetChild(20).localScale = Vector3.one;

            // In the default layout, card i sits at x = -189.63 + 200i, which puts card 1 at
            // 10.37, the same spot every branch below aims at. The y and z values are kept from
            // each card's current position.
            for (int i = 0; i < SelectTournamentteam.transform.GetChild(6).childCount; i++)
            {
                SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition =
                     new Vector3(-189.63f + (i * 200), SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
                     SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
            }

            // Each branch shifts the row so that one card lands at x = 10.37. For index 2, card 2
            // lands at -389.63 + 400 = 10.37, and index 4 brings card 4 there (-789.63 + 800). Any
            // other index keeps the default layout above.
            if (TournamentplayerTeamIndex == 0)
            {
                // Index 0 uses an offset of 10.37, so card 0 itself sits at 10.37 and the rest
                // follow 200 apart to the right.
                for (int i = 0; i < SelectTournamentteam.transform.GetChild(6).childCount; i++)
                {
                    SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition =
                         new Vector3(10.37f + (i * 200), SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
                         SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);

                }
                SelectTournamentteam.transform.GetChild(19).localScale = Vector3.zero;
            }
            else if (TournamentplayerTeamIndex == 4)
            {
                for (int i = 0; i < SelectTournamentteam.transform.GetChild(6).childCount; i++)
                {
                    SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition =
                         new Vector3(-789.63f + (i * 200), SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
                         SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
                }
            }
            else if (TournamentplayerTeamIndex == 1)
            {
                // Index 1 repeats the default layout, moving card 1 to 10.37 again.
                for (int i = 0; i < SelectTournamentteam.transform.GetChild(6).childCount; i++)
                {
                    SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition =
                         new Vector3(-189.63f + (i * 200), SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
                         SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
                }
            }
            else if (TournamentplayerTeamIndex == 2)
            {
                for (int i = 0; i < SelectTournamentteam.transform.GetChild(6).childCount; i++)
                {
                    SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition =
                         new Vector3(-389.63f + (i * 200), SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
                         SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
                }
            }
            else if (TournamentplayerTeamIndex == 3)
            {
                // Index 3 applies the same formula, start = 10.37 - 200 * index: -589.63 + 600
                // puts card 3 at 10.37.
                for (int i = 0; i < SelectTournamentteam.transform.GetChild(6).childCount; i++)
                {
                    SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition =
                         new Vector3(-589.63f + (i * 200), SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
                         SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
                }
            }
            else if (TournamentplayerTeamIndex == 5)
            {
                for (int i = 0; i < SelectTournamentteam.transform.GetChild(6).childCount; i++)
                {
                    SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition =
                         new Vector3(-989.63f + (i * 200), SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
                         SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
                }
            }
            else if (TournamentplayerTeamIndex == 6)
            {
                for (int i = 0; i < SelectTournamentteam.transform.GetChild(6).childCount; i++)
                {
                    // For index 6 the start is -1189.63, so card 6 lands at 10.37 (-1189.63 +
                    // 1200).
                    SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition =
                       new Vector3(-1189.63f + (i * 200), SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
                       SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
                }
            }
            else if (TournamentplayerTeamIndex == 7)
            {
                for (int i = 0; i < SelectTournamentteam.transform.GetChild(6).childCount; i++)
                {
                    // For index 7 the start is -1389.63, and -1389.63 + 1400 = 10.37 for card 7.
                    SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition =
                      new Vector3(-1389.63f + (i * 200), SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.y,
                      SelectTournamentteam.transform.GetChild(6).GetChild(i).transform.localPosition.z);
                }
                SelectTournamentteam.transform.GetChild(20).localScale = Vector3.zero;
            }
        }

    }

    /// <summary>
    /// Sets all 16 cells to zero and touches nothing in PlayerPrefs. Call saveGroupTable afterwards
    /// to make the reset persist.
    /// </summary>
    private void ResetGroupsPointTable()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                // GroupTable must be at least 4 by 4, or the fixed bounds of these loops throw an
                // index error.
                GroupTable[i, j] = 0;
            }
        }
    }

    private void saveGroupTable()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                // Each cell gets its own key of the form GroupTable{i}_{j}_, so i = 2, j = 3 gives
                // "GroupTable2_3_". getGroupTableData builds the same string, so the two must
                // change together.
                string key = "GroupTable" + i + "_" + j + "_";
                PlayerPrefs.SetInt(key, GroupTable[i, j]);
            }
        }
    }

    private void getGroupTableData()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                string key = "GroupTable" + i + "_" + j + "_";
                // PlayerPrefs.GetInt returns 0 for a key that was never saved, so loading before
                // any save fills the table with zeros.
                GroupTable[i, j] = PlayerPrefs.GetInt(key);
            }
        }
    }
}
