using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Tournament, challenges, power-ups, achievements and the leaderboard score, played through the
// start's scenes. The ball-by-ball play is tuned elsewhere, so an innings is ended through the
// controller's own path: its counters are set to the innings' end and exitGroundFinish lets the
// controller close it as it would after the last ball.
public class ModeTests : IDisposable
{
	readonly string prefs = Path.GetTempFileName();
	readonly StringWriter output = new StringWriter();
	Host host;

	void Launch()
	{
		host = new Host(output);
		host.Start(prefs);
		Do("wait 3.1");
	}

	// A fresh player who has seen the tutorials, with these coins.
	void LaunchWith(int coins)
	{
		PlayerPrefs.FilePath = prefs;
		PlayerPrefs.SetInt("isBatmanTutoFinished", 1);
		PlayerPrefs.SetInt("isBowlingTutoFinished", 1);
		PlayerPrefs.SetInt("goldcount", coins);
		PlayerPrefs.Save();
		Launch();
	}

	void Do(params string[] commands)
	{
		foreach (string c in commands)
			host.Command(c);
		Assert.True(host.Exceptions == 0, output.ToString());
		Assert.False(output.ToString().Contains("error:"), output.ToString());
	}

	static GAME_STATE State { get { return GameStates.currentState; } }
	static GameManager Manager { get { return GameManager.SharedInstance; } }
	static InGamecontroller Match { get { return InGamecontroller.SharedInstance; } }

	// Picks the opening pair, then ends the innings with these runs (all out when allOut).
	void PlayInnings(int runs, bool allOut)
	{
		for(int i = 0; i < 20 && State != GAME_STATE.START_BATSMAN_SELECT_SCREEN; i++)
			Do("wait 0.5");
		Do("click 0", "click 1", "click playbatsmanselection", "wait 2");
		Match.CurrentMatchRuns = runs;
		if(allOut)
			Match.WicketCount = Match.TotalWickets;
		else
			Match.NoOfOversDone = Match.TotalOversToPlay;
		Match.exitGroundFinish();
		Do("wait 3");
	}

	// Both innings of a tournament match: 20 all out, then a chase that passes or falls short.
	void PlayMatch(bool playerWins)
	{
		PlayInnings(20, true);
		Do("click playinningsend", "wait 1");
		bool chase = Match.isPlayerBatting == playerWins;
		PlayInnings(chase ? 21 : 5, !chase);
		Assert.Equal(GAME_STATE.GAME_DECISION, State);
		Assert.Equal(playerWins, Manager.isPlayerTeamWin);
	}

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(prefs);
	}

	[Fact]
	public void TournamentRoundsAndSavedProgress()
	{
		LaunchWith(900);
		Do("click tournament");
		Assert.Contains("[toast] You dont have coins", output.ToString());
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		LaunchWith(1000);
		Do("click tournament", "click india", "click playtournamentteamselect");
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, State);
		Do("click playtournamentstartscreen", "wait 5", "screen");
		PlayMatch(true);
		Do("click btnnext", "wait 3");
		Assert.True(State == GAME_STATE.GROUP_POINTS_TABLE, State + output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerTournamentWinCount"));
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
		Transform card = Manager.challengelevelscreen.transform.GetChild(30);
		Assert.NotEqual("Challenge 2", card.GetChild(2).GetComponent<Text>().text);
		Do("click level1");
		Assert.Equal("Challenge 1", card.GetChild(2).GetComponent<Text>().text);
		Assert.Equal("Play 10", card.GetChild(3).GetChild(1).GetComponent<Text>().text);
		Assert.Equal("Score  20  Runs in 12 balls to win it", card.GetChild(7).GetComponent<Text>().text);
		Do("click playchallegemode", "wait 3");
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
		Do("click retry", "wait 3");
		Assert.Equal(INGAME_STATES.TARGET_SCREEN, Match.currentState);
		Assert.Equal(PlayerPrefs.GetInt("TargetRuns"), Match.TargetRuns);
	}
}
