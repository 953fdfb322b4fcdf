/*
 * Each test runs the game through GameTest's Host on a temporary PlayerPrefs file. It drives the
 * game with typed commands through Do and checks GAME_STATE, UI Text, PlayerPrefs, GUI.FrameLabels
 * or the host output. Launch makes a new Host on the same file, so PlayerPrefs written between
 * launches are what the next start reads; several tests use this to check that values survive a
 * restart.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu jobs, played through the start's scenes and commands on a fresh PlayerPrefs.
public class MenuTests : GameTest
{
	[Fact]
	public void LaunchShowsTheMenuWithTheSavedCoins()
	{
		// Starts the host by hand rather than through Launch, so the LOADING state is still
		// visible at 2.9 seconds; 0.2 more passes the 3.1 that Launch waits. A fresh prefs file
		// shows 100 coins.
		host = new Host(output);
		host.Start(prefs);
		Do("wait 2.9");
		Assert.Equal(GAME_STATE.LOADING, State);
		Do("wait 0.2");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		Assert.Equal("100", Manager.MenuScreen.transform.GetChild(3).GetChild(0).GetComponent<Text>().text);
		// This key is written to the prefs file the relaunch reads, so the menu must show 250.
		PlayerPrefs.SetInt("goldcount", 250);
		Launch();
		Assert.Equal("250", Manager.MenuScreen.transform.GetChild(3).GetChild(0).GetComponent<Text>().text);
	}

	[Fact]
	public void QuickMatchSetUpLoadsTheMatch()
	{
		Launch();
		Do("click offlinebtn", "tap 700 200", "tap 640 280");
		Assert.Equal(GAME_STATE.OTHER_SELECTION, State);
		Do("tap 100 600");
		Assert.Equal(GAME_STATE.SELECT_TEAM, State);
		Do("click backbtn", "key escape");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		// Per GameTest, this tap picks the bowling mode. It loads InGame at once and saves ground,
		// difficulty and isBowlingOnly as 1.
		Do("click offlinebtn", "tap 480 430", "wait 0.1");
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("GroundIndex"), PlayerPrefs.GetInt("DifficultyIndex"), PlayerPrefs.GetInt("isBowlingOnly") });

		Launch();
		Do("click quickplay", "click twoovers", "click england", "click playteamselection");
		Assert.Equal(GAME_STATE.SELECT_OPPONENT, State);
		Do("click nextteam", "click playopponentselection");
		Assert.Equal(GAME_STATE.LOADING, State);
		// The LOADING state entered above ends within 2.1 seconds. Then the saved overs are 2, the
		// player index is 5, and the opponent index must differ from 5.
		Do("wait 2.1");
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.Equal(new[] { 2, 5 }, new[] { PlayerPrefs.GetInt("TotalOversToPlay"), PlayerPrefs.GetInt("playerTeamIndex") });
		Assert.NotEqual(5, PlayerPrefs.GetInt("opponentTeamIndex"));
	}

	// The highlighted card shows the team that plays, whether picked or reached by the arrows.
	[Fact]
	public void EachQuickPlayCardPlaysTheTeamItShows()
	{
		foreach (string pick in new[] { "click nextplayerteam", "click pakistan", "click australia" })
		{
			// Relaunches for each pick, so every case starts from the same card positions.
			Launch();
			Do("click quickplay", "click twoovers", pick, "screen");
			Transform cards = Manager.Selectteam.transform.GetChild(6);
			Transform shown = null;
			// From India on a first run the arrow slides the next card to the middle (x 10.37); a
			// picked card loses its black layer.
			for (int i = 0; i < cards.childCount; i++)
				if (pick == "click nextplayerteam" ? Mathf.Abs(cards.GetChild(i).localPosition.x - 10.37f) < 1 : cards.GetChild(i).GetChild(0).localScale == Vector3.zero)
					shown = cards.GetChild(i);
			string label = shown.GetComponent<Text>().text;
			// The screen command logged each Text as "text name: label", so this checks that the
			// drawn label is the card's own Text.
			Assert.Contains("text " + shown.name + ": " + label, output.ToString());
			Do("click playteamselection");
			// Compares exactly, so the card label must match the Teams_lowerCase entry for the
			// saved index, case included.
			Assert.Equal(label, Manager.Teams_lowerCase[PlayerPrefs.GetInt("playerTeamIndex")]);
		}
	}

	[Fact]
	public void SettingsAreSavedAcrossARestart()
	{
		Launch();
		// The tutorial toggle writes isBatmanTutoFinished on the first click and deletes it on the
		// second. Sound and music, clicked once each, must read back after the restart as sound
		// off and music on.
		Do("click settings", "click sound", "click music", "click tutorial");
		Assert.True(PlayerPrefs.HasKey("isBatmanTutoFinished"));
		Do("click tutorial", "click backsettings");
		Assert.False(PlayerPrefs.HasKey("isBatmanTutoFinished"));
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		Launch();
		Assert.Equal(0, AudioListener.volume);
		Assert.False(MySound.SharedInstance.soundON);
		Assert.True(Manager.musicStatus);
	}

	[Fact]
	public void HelpPagesThroughTheGuidesAndAboutGoesBack()
	{
		Launch();
		// After the first tap and two forward taps the batting count is 3. The page image is found
		// by adding that count to TEX_GUIDE_1 in the enum.
		Do("click help", "tap 300 520", "tap 380 255", "tap 380 255", "screen");
		Assert.Equal(3, Manager.battingScreenCount);
		// The page shown is an image, which the screen command names.
		Assert.Contains("  image " + (IMAGE_TYPE.TEX_GUIDE_1 + 3), output.ToString());
		// Three more forward taps, the tap at 600 520, then one more give a bowling count of 7.
		Do("tap 380 255", "tap 380 255", "tap 380 255", "tap 600 520", "tap 380 255");
		Assert.Equal(7, Manager.bowlingScreenCount);
		Do("tap 100 600");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		Do("click credit");
		Assert.Equal(GAME_STATE.ABOUT_US, State);
		Do("tap 100 600");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		// The back key leaves the about and store screens too.
		Do("click credit", "key escape");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		Do("click shop", "key escape");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
	}

	[Fact]
	public void StoreSellsOnlyWhatTheCoinsPayFor()
	{
		Launch();
		// With 100 coins the 1500-coin item is refused and the balance stays 100. With 2000, the
		// same taps buy it and leave 2000 − 1500 = 500.
		Do("click shop", "tap 500 190", "tap 600 380");
		Assert.Contains("Insufficient Coins", GUI.FrameLabels);
		Assert.Contains("( 1500 Coins )", GUI.FrameLabels);
		// The balance shown is the one purchases take from.
		Assert.Contains("100", GUI.FrameLabels);
		Assert.Equal(100, Manager.goldcount);
		PlayerPrefs.SetInt("goldcount", 2000);
		Launch();
		Do("click shop", "tap 500 190", "tap 600 380");
		Assert.Contains("Purchased Successfull.", GUI.FrameLabels);
		Assert.Equal(500, Manager.goldcount);
		Launch();
		// The purchase is read back after a restart; only the spring bat is unlocked.
		Assert.True(Store.SharedInstance.isUnLock(STORE.SPRING_BAT));
		Assert.False(Store.SharedInstance.isUnLock(STORE.FIRE_BALL));
	}

	[Fact]
	public void AchievementsShowBothTabs()
	{
		Launch();
		Do("click achivement", "wait 0.1");
		Assert.Equal(GAME_STATE.ACHIEVEMENTS, State);
		// The label is the part of the AchievementIcons entry before '#', drawn with a leading
		// space: entry 0 on the first tab, entry 13 after the tap at 420 140.
		Assert.Contains(" " + Manager.AchievementIcons[0].Split('#')[0], GUI.FrameLabels);
		// A drag up the list scrolls it as far as the finger moved.
		Do("swipe 480 400 480 300");
		// A 100 px drag moves scrollPosition.y by exactly 100.
		Assert.Equal(100f, Manager.scrollPosition.y);
		Do("tap 420 140", "wait 0.1");
		Assert.Contains(" " + Manager.AchievementIcons[13].Split('#')[0], GUI.FrameLabels);
		Do("tap 100 600");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
	}

	[Fact]
	public void SpinWheelAddsCoinsThenWaits()
	{
		Launch();
		Do("click spinwheelbtn");
		Text timeLeft = Manager.spinwheelscreen.transform.GetChild(5).GetComponent<Text>();
		Assert.Equal("SPIN NOW", timeLeft.text);
		Do("click spin");
		// The prize is goldcount minus the starting 100. It must be one of coinAmounts and must
		// already be saved to PlayerPrefs.
		int won = Manager.goldcount - 100;
		Assert.Contains(won, SpinWheelTimerCalculation.SharedInstance.coinAmounts);
		Assert.Equal(Manager.goldcount, PlayerPrefs.GetInt("goldcount"));
		Assert.StartsWith("NEXT SPIN IN", timeLeft.text);
		// A direct Spin call during the wait adds nothing; the balance stays at 100 + won.
		SpinWheelTimerCalculation.SharedInstance.Spin();
		Assert.Equal(100 + won, Manager.goldcount);
		Do("click okbtn");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
	}

	[Fact]
	public void ServicesSayWhatTheyWouldDo()
	{
		Launch();
		Do("click leaderboardbutton");
		Assert.Equal(GAME_STATE.LEADERBOARD, State);
		// Each button need only leave its bracketed tag in the host output.
		Do("click leaderbordback", "click share", "click watchad", "click googleplaygame");
		foreach (string service in new[] { "[leaderboard]", "[share]", "[ads]", "[playgames]" })
			Assert.Contains(service, output.ToString());
	}

	[Fact]
	public void ExitAsksThenQuits()
	{
		Launch();
		// Escape on the main menu opens the EXIT state. There, yes sets host.Quit and no returns
		// to MAIN_MENU.
		Do("click exit", "click no");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		Do("key escape");
		Assert.Equal(GAME_STATE.EXIT, State);
		Do("click yes");
		Assert.True(host.Quit);
	}
}
