/*
 * Each innings is ended by writing the controller's counters and calling exitGroundFinish
 * (PlayInnings). PlayMatch builds a win or a loss from two such innings. Single balls are settled
 * by calling umpireDecision directly (Ball), and achievements are read from PlayerPrefs by their
 * AchievementIcons key. Saved progress is checked by seeding PlayerPrefs before LaunchWith, or by
 * relaunching on the same file and reading it back. Coin balances are traced through each charge
 * and reward.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Tournament, challenges, power-ups, achievements and the leaderboard score, played through the
// start's scenes. The ball-by-ball play is tuned elsewhere, so an innings is ended through the
// controller's own path: its counters are set to the innings' end and exitGroundFinish lets the
// controller close it as it would after the last ball.
public class ModeTests : GameTest
{
	// Plays on with the opening pair the screen chose, then ends the innings with these runs (all
	// out when allOut).
	void PlayInnings(int runs, bool allOut)
	{
		// Waits up to 20 × 0.5 = 10 seconds for the opening-pair screen. If it never comes, the
		// click below finds no button and Do fails the test.
		for(int i = 0; i < 20 && State != GAME_STATE.START_BATSMAN_SELECT_SCREEN; i++)
			Do("wait 0.5");
		Do("click playbatsmanselection", "wait 2");
		Assert.Equal(GAME_STATE.INGAME, State);
		// Runs are set first. For all out, the wickets reach TotalWickets; otherwise the overs run
		// out.
		Match.CurrentMatchRuns = runs;
		if(allOut)
			Match.WicketCount = Match.TotalWickets;
		else
			Match.NoOfOversDone = Match.TotalOversToPlay;
		// Closes the innings on the controller's own path; the 3-second wait lets the next screen
		// appear.
		Match.exitGroundFinish();
		Do("wait 3");
	}

	// Both innings of a tournament match: 20 all out, then a chase that passes or falls short.
	void PlayMatch(bool playerWins)
	{
		PlayInnings(20, true);
		Do("click playinningsend", "wait 1");
		// Picks who scores what in the second innings. If the player bats second and should win,
		// chase is true and scores 21 past 20. If the player bowls second and should win, chase is
		// false and the side batting is all out for 5. A loss reverses both cases.
		bool chase = Match.isPlayerBatting == playerWins;
		PlayInnings(chase ? 21 : 5, !chase);
		Assert.Equal(GAME_STATE.GAME_DECISION, State);
		Assert.Equal(playerWins, Manager.isPlayerTeamWin);
	}

	// One ball ended by the umpire's call, as BallScript and the stumps make it.
	void Ball(UMPIRE_DECISION decision)
	{
		// Waits for either ready state, so the helper serves both batting and bowling.
		Until(() => Match.currentState == INGAME_STATES.SET_GAMEPLAY || Match.currentState == INGAME_STATES.SET_BALL_CURSOR, 20);
		Match.umpireDecision(decision, false, false);
		// Because && binds before ||, an out may instead stop in UMPIRE_DECISION; every other call
		// must reach BOWLER_RETURN_BACK. The 1.6-second wait then lets the next ball get ready.
		Until(() => Match.currentState == INGAME_STATES.BOWLER_RETURN_BACK || Match.currentState == INGAME_STATES.UMPIRE_DECISION && decision == UMPIRE_DECISION.OUT, 5);
		Do("wait 1.6");
	}

	bool Unlocked(int achievement)
	{
		// The key is the whole AchievementIcons entry, including any text after '#'.
		return PlayerPrefs.GetInt(Manager.AchievementIcons[achievement]) == 1;
	}

	[Fact]
	public void TournamentRoundsAndSavedProgress()
	{
		// 900 coins are refused with a toast and 1000 are accepted. After the reset at the end,
		// the balance reads 1000 again.
		LaunchWith(900);
		Do("click tournament");
		Assert.Contains("[toast] You dont have coins", output.ToString());
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		LaunchWith(1000);
		Do("click tournament", "click india", "click playtournamentteamselect");
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, State);
		Do("click playtournamentstartscreen", "wait 5", "screen");
		// A win in round 0 followed by btnnext saves round 1 and one win.
		PlayMatch(true);
		Do("click btnnext", "wait 3");
		Assert.True(State == GAME_STATE.GROUP_POINTS_TABLE, State + output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerTournamentWinCount"));
		// The relaunch reads the saved round, so the tournament opens straight on the points
		// table.
		Launch();
		Do("click tournament");
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, State);
		Assert.Equal(1, Manager.playerTournamentRoundIndex);
		Do("click playtournamentstartscreen", "wait 5");
		PlayMatch(false);
		Do("click winhome", "wait 3");
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, State);
		Assert.Equal(2, Manager.playerTournamentRoundIndex);
		// One win before a lost final does not qualify: the not-qualified popup resets it all.
		Do("click playtournamentstartscreen", "wait 5");
		PlayMatch(false);
		Do("click winhome", "wait 0.1");
		Assert.True(GUI.FrameLabels.Contains("You Are Not Qualified For Next Round"), State + output.ToString());
		// After the tap and 3.1 seconds the game is on the main menu, with
		// ShowTournamentTeamSelectScreen and the round index both reset to 0.
		Do("tap 485 383", "wait 3.1");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		Assert.Equal(0, PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
		Do("click tournament", "click backtournament");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		Assert.Equal(1000, Manager.goldcount);
	}

	[Fact]
	public void ChallengeChasePaysAndUnlocksTheNextLevel()
	{
		LaunchWith(100);
		Do("click challenges", "click level2");
		// A locked level opens no popup, so there is no Play to press.
		Transform card = Manager.challengelevelscreen.transform.GetChild(30);
		Assert.Equal(Vector3.zero, card.localScale);
		Do("click level1");
		Assert.Equal("Challenge 1", card.GetChild(2).GetComponent<Text>().text);
		Assert.Equal("Play 10", card.GetChild(3).GetChild(1).GetComponent<Text>().text);
		Assert.Equal("Score  20  Runs in 12 balls to win it", card.GetChild(7).GetComponent<Text>().text);
		Do("click playchallegemode", "wait 3");
		// Level 1 costs 10 (100 → 90) and its win pays 100 (→ 190). Level 2 costs 20 (→ 170), its
		// loss pays nothing, and the retry charges 20 again (→ 150).
		Assert.Equal(90, Manager.goldcount);
		Assert.Equal(INGAME_STATES.TARGET_SCREEN, Match.currentState);
		Assert.True(Match.isPlayerBatting);
		Assert.Equal(20, Match.TargetRuns);
		Do("click continuechallenge");
		PlayInnings(20, false);
		Assert.True(Manager.isPlayerTeamWin);
		Assert.Equal(190, Manager.goldcount);
		Assert.Equal(1, PlayerPrefs.GetInt("challegenumber"));
		Do("click btnnext", "wait 3.1");
		Assert.Equal(GAME_STATE.CHALLENGELEVELSELECTION, State);
		Do("click level2", "click playchallegemode", "wait 3");
		Assert.Equal(170, Manager.goldcount);
		Do("click continuechallenge");
		PlayInnings(5, true);
		Assert.False(Manager.isPlayerTeamWin);
		Assert.Equal(Vector3.one, Manager.youwin.transform.GetChild(11).localScale);
		Assert.Equal(new[] { 170, 1 }, new[] { Manager.goldcount, PlayerPrefs.GetInt("challegenumber") });
		// The paid retry charges the level again and its popup's Play starts the chase over.
		Do("click btnretri");
		Assert.Equal(150, Manager.goldcount);
		Do("click playchallengewin", "wait 3");
		Assert.Equal(INGAME_STATES.TARGET_SCREEN, Match.currentState);
		// The retried chase takes its target from the saved TargetRuns.
		Assert.Equal(PlayerPrefs.GetInt("TargetRuns"), Match.TargetRuns);
		Do("click continuechallenge", "wait 0.5", "click playbatsmanselection");
		Until(() => State == GAME_STATE.INGAME && Match.currentState == INGAME_STATES.SET_GAMEPLAY, 5);
	}

	[Fact]
	public void BoughtFireBallTakesTheStumps()
	{
		LaunchWith(1500);
		// These taps spend all 1500 coins. In the bowling match that follows, the fire ball is the
		// only bowling power-up active of those checked.
		Do("click shop", "tap 520 110", "tap 500 190", "tap 600 380");
		Assert.Equal(0, Manager.goldcount);
		Launch();
		StartMatch("tap 480 430");
		Assert.False(Match.isPlayerBatting);
		Assert.True(Match.use_Power_FireBall);
		Assert.False(Match.use_Power_SpeedBall || Match.use_Power_BallMadUmpire);
		Player_Details striker = BatsmanScript.SharedInstance.BatsmanObject;
		BowlBall();
		Until(() => Match.WicketCount == 1, 10);
		// The first ball bowled takes the stumps and a wicket.
		Assert.True(BallScript.SharedInstance.ishitToStump);
		Assert.Equal("Bowled out", striker.outStatus);
	}

	[Fact]
	public void PowerUpsFitTheRoleSpeedBallIsFullSpeedAndTheJumpIsUsedUp()
	{
		LaunchWith(0);
		// Marks every STORE item as bought. Batting then turns on only the three batting
		// power-ups, and bowling only the three bowling ones.
		foreach (STORE item in Enum.GetValues(typeof(STORE)))
			PlayerPrefs.SetInt(Manager.StoreProducts[(int)item], 1);
		StartMatch("tap 480 370");
		Assert.True(Match.use_Power_SpringBat && Match.use_Power_VampireBatsMan && Match.use_Power_BatMadUmpire);
		Assert.False(Match.use_Power_FireBall || Match.use_Power_SpeedBall || Match.use_Power_BallMadUmpire);
		Launch();
		StartMatch("tap 480 430");
		Assert.False(Match.use_Power_SpringBat || Match.use_Power_VampireBatsMan || Match.use_Power_BatMadUmpire);
		Assert.True(Match.use_Power_FireBall && Match.use_Power_SpeedBall && Match.use_Power_BallMadUmpire);
		BowlBall();
		// With the speed ball on, the ball leaves at bowlingMaxSpeed.
		Assert.Equal(BallIndicatorScript.SharedInstance.bowlingMaxSpeed, BallScript.SharedInstance.bowlingSpeed);

		// Jump to semifinal: team selection goes to the over choice for round 3 and the match uses it up.
		Launch();
		// With the item owned from above, team selection opens SELECT_OVER and saves round 3.
		// Picking two overs loads the match and leaves the item locked again.
		PlayerPrefs.SetInt("moneydeducted", 1);
		Do("click tournament", "click india", "click playtournamentteamselect");
		Assert.Equal(GAME_STATE.SELECT_OVER, State);
		Assert.Equal(3, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
		Do("click twoovers", "wait 0.1");
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.False(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL));
	}

	[Fact]
	public void ResultScreenSubmitsTheCoinsTheLeaderboardShows()
	{
		LaunchWith(250);
		StartMatch("tap 480 370");
		Match.NoOfOversDone = Match.TotalOversToPlay;
		Match.exitGroundFinish();
		Do("wait 3");
		Assert.Equal(GAME_STATE.GAME_DECISION, State);
		// The submitted score is the 250 held before the match; the result then adds 30, giving
		// 280.
		Assert.Equal(250, GooglePlayIntegration.SharedInstance.submittedScore);
		Assert.Equal(280, Manager.goldcount);
		Do("click mainmenu", "wait 3.1", "click leaderboardbutton");
		Assert.Equal(GAME_STATE.LEADERBOARD, State);
		Assert.Contains("[leaderboard] leaderboard would show here; submitted score 250", output.ToString());
	}

	[Fact]
	public void ReplayFromTheResultStartsANewMatch()
	{
		LaunchWith(100);
		StartMatch("tap 480 370");
		Match.NoOfOversDone = Match.TotalOversToPlay;
		Match.exitGroundFinish();
		// Replay reaches the opening-pair screen within 5 seconds, and its Play starts the first
		// ball.
		Do("wait 3", "click replay", "wait 5");
		Assert.Equal(GAME_STATE.START_BATSMAN_SELECT_SCREEN, State);
		Do("click playbatsmanselection");
		Until(() => State == GAME_STATE.INGAME && Match.currentState == INGAME_STATES.SET_GAMEPLAY, 5);
	}

	[Fact]
	public void ChallengeHomeAfterTheLastGroupWinLoadsTheSemifinalScreen()
	{
		// Seeds round 2 with two wins before LaunchWith, which reopens the same file and saves on
		// top of these keys. The match won here is therefore played from round 2.
		PlayerPrefs.FilePath = prefs;
		foreach (string key in new[] { "moneydeducted", "ShowTournamentTeamSelectScreen" })
			PlayerPrefs.SetInt(key, 1);
		PlayerPrefs.SetInt("playerTournamentRoundIndex", 2);
		PlayerPrefs.SetInt("playerTournamentWinCount", 2);
		LaunchWith(100);
		Do("click tournament", "click playtournamentstartscreen", "wait 5");
		PlayMatch(true);
		Do("click challengehome", "wait 3");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// After that win, challengehome loads MainMenu in TOUR_TEAMS_MATCH with round index 3.
		Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, State);
		Assert.Equal(3, Manager.playerTournamentRoundIndex);
	}

	[Fact]
	public void WicketsInAnOverUnlockTheBowlingAchievements()
	{
		LaunchWith(100);
		StartMatch("tap 480 430");
		// Calls: OUT, NODDING, OUT, OUT. The last two outs are consecutive. The fifth ball's out
		// makes three in a row and brings the wicket count to 4.
		foreach (UMPIRE_DECISION call in new[] { UMPIRE_DECISION.OUT, UMPIRE_DECISION.NODDING, UMPIRE_DECISION.OUT, UMPIRE_DECISION.OUT })
			Ball(call);
		// Three wickets in the over, but not on consecutive balls.
		Assert.True(Unlocked(13));
		Assert.False(Unlocked(14) || Unlocked(16));
		Ball(UMPIRE_DECISION.OUT);
		Assert.True(Unlocked(14) && Unlocked(16));
		Assert.Equal(4, Match.WicketCount);
		Assert.False(Unlocked(0) || Unlocked(15));
		// The relaunch shows that unlocked achievements are read back from PlayerPrefs on the
		// second tab. Each row is drawn as the label, one line, the icon, then either the plate or
		// the lock.
		Launch();
		Do("click achivement", "tap 420 140", "wait 0.1");
		// Only locked rows draw the lock after their icon.
		string shown = string.Join("\n", GUI.FrameDrawn);
		Assert.Matches("label  WICKET HUNGRY\n[^\n]*\nimage TEX_ACHIEVEMENT_ICONS\nimage TEX_ICONS_PLATE", shown);
		Assert.Matches("label  HATRICK\n[^\n]*\nimage TEX_ACHIEVEMENT_ICONS\nimage TEX_ICONS_PLATE", shown);
		Assert.Matches("label  BALL WIZARD\n[^\n]*\nimage TEX_ACHIEVEMENT_ICONS\nimage TEX_LOCK", shown);
	}

	// Plays challenge `level` (1 to 25) to a win from the level screen.
	void WinChallenge(int level)
	{
		// The chase scores exactly TargetRuns and is not all out, which the asserts count as a
		// win.
		Do("click challenges", "click level" + level, "click playchallegemode", "wait 3", "click continuechallenge");
		PlayInnings(PlayerPrefs.GetInt("TargetRuns"), false);
		Assert.True(Manager.isPlayerTeamWin);
	}

	[Fact]
	public void ChallengesUnlockUpToTheLastLevelPayOnlyWhenAffordableAndWrapAfterIt()
	{
		PlayerPrefs.FilePath = prefs;
		// Progress is seeded at 19. With 5 coins, level 1 shows a toast, its Play button is
		// disabled and no coins are taken.
		PlayerPrefs.SetInt("challegenumber", 19);
		LaunchWith(5);
		Do("click challenges", "click level1");
		Assert.Contains("[toast] You dont have enough coins", output.ToString());
		Assert.False(Manager.challengelevelscreen.transform.GetChild(30).GetChild(3).GetComponent<Button>().enabled);
		Assert.Equal(5, Manager.goldcount);

		// A level below the progress pays again but unlocks nothing; the 100 coins it leaves do
		// not pay for level 20, so the result card's Play shows no button.
		PlayerPrefs.SetInt("goldcount", 10);
		Launch();
		WinChallenge(1);
		// Winning level 1 leaves the saved progress at 19.
		Assert.Equal(19, PlayerPrefs.GetInt("challegenumber"));
		Assert.False(Manager.youwin.transform.GetChild(10).GetChild(3).GetComponent<Image>().enabled);

		// From progress 24, winning level 25 wraps the saved number to 0 and enables the youwin
		// card's child 12 image.
		PlayerPrefs.SetInt("challegenumber", 24);
		PlayerPrefs.SetInt("goldcount", 1000);
		Launch();
		WinChallenge(25);
		Assert.Equal(0, PlayerPrefs.GetInt("challegenumber"));
		Assert.True(Manager.youwin.transform.GetChild(12).GetComponent<Image>().enabled);
	}

	[Fact]
	public void TournamentTeamScreenCentresTheTeamChosen()
	{
		LaunchWith(1000);
		Do("click tournament", "click pakistan", "click playtournamentteamselect", "click backbtntournamentstart");
		Assert.Equal(GAME_STATE.SELECT_TEAM_TOUR, State);
		// The chosen team's card sits at x 10.37, checked to two decimal places.
		Assert.Equal(10.37f, Manager.SelectTournamentteam.transform.GetChild(6).GetChild(1).localPosition.x, 2);
	}

	[Fact]
	public void TournamentMeetsTheGroupThenTheOtherGroupAndTwoWinsTakeTheFinal()
	{
		LaunchWith(1000);
		Do("click tournament", "click india", "click playtournamentteamselect");
		// Opponents come in this order, and only the West Indies match is lost. The loop skips
		// winhome after Australia, so the youwin child 13 image is checked first; the later
		// winhome returns to the menu with the team-select flag cleared.
		foreach (string opponent in new[] { "SOUTH AFRICA", "WEST INDIES", "AUSTRALIA" })
		{
			Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, State);
			Assert.Equal(opponent, Manager.Teams_lowerCase[PlayerPrefs.GetInt("TournamentOppenentTeamIndex")]);
			Do("click playtournamentstartscreen", "wait 5");
			Assert.Equal(opponent, Manager.Teams_lowerCase[Manager.opponentTeamIndex]);
			PlayMatch(opponent != "WEST INDIES");
			if (opponent != "AUSTRALIA")
				Do("click winhome", "wait 3");
		}
		Assert.True(Manager.youwin.transform.GetChild(13).GetComponent<Image>().enabled);
		Do("click winhome", "wait 3.1");
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		Assert.Equal(0, PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen"));
	}

	[Fact]
	public void SixesAndRunsRunInAnOverUnlockTheBattingAchievements()
	{
		LaunchWith(100);
		StartMatch("tap 480 370");
		// Three sixes unlock achievements 2 and 0 but not 4. Adding three runs before a nodded
		// ball then unlocks 4, while 5 and 3 stay locked.
		for (int i = 0; i < 3; i++)
			Ball(UMPIRE_DECISION.SIX);
		Assert.True(Unlocked(2) && Unlocked(0));
		Assert.False(Unlocked(4));
		// Three runs run, as BatsmanScript adds them, then the ball ends.
		Until(() => Match.currentState == INGAME_STATES.SET_GAMEPLAY, 20);
		Match.CurrentMatchRuns += 3;
		Match.umpireDecision(UMPIRE_DECISION.NODDING, false, false);
		Do("wait 3.6");
		Assert.True(Unlocked(4));
		Assert.False(Unlocked(5) || Unlocked(3));
	}

	[Fact]
	public void QuestionHomeAfterAGroupMatchGoesOnToThePointsTable()
	{
		LaunchWith(1000);
		Do("click tournament", "click india", "click playtournamentteamselect", "click playtournamentstartscreen", "wait 5");
		PlayMatch(true);
		// After a group win, questionhome returns to the points table with round index 1.
		Do("click questionhome", "wait 3");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, State);
		Assert.Equal(1, Manager.playerTournamentRoundIndex);
	}
}
