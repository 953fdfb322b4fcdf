/*
 * Plays the game from its menus through text commands (clicks on named objects, taps at screen
 * points, waits and key presses), then checks the screen state, the match state and static game
 * data such as Match and Manager after each stretch. Each test launches the game first, and every
 * later command depends on the screen the earlier ones left open. One helper writes the prefs file
 * before launch, so the player bats and the tutorials are skipped. Private quiz fields are read by
 * reflection to learn which answer is marked.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The match's opening screens, first-match tutorial, quiz and pause, played through the start's
// scenes and commands on a fresh PlayerPrefs.
public class FlowTests : GameTest
{
	[Fact]
	public void OpeningScreensStartTheMatchAtThePitch()
	{
		// Batting only or bowling only from the ground and mode screen, up to the pair selection.
		Launch();
		// After tap 480 370 the player's side bats: the toast asks for a second batsman, and
		// picking index 3 makes PlayerTeam[3] the batsman while the bowler comes from the
		// opponents.
		Do("click offlinebtn", "tap 480 370", "wait 5", "click 0", "click playbatsmanselection");
		Assert.Contains("[toast] Choose second batsman and Play", output.ToString());
		Assert.Equal(GAME_STATE.START_BATSMAN_SELECT_SCREEN, State);
		Do("click 3", "click playbatsmanselection");
		Assert.Equal(INGAME_STATES.SHOW_PITCH, Match.currentState);
		Assert.Same(Manager.PlayerTeam[3], BatsmanScript.SharedInstance.BatsmanObject);
		Assert.Contains(BowlerScript.SharedInstance.BowlerObject, Manager.OpponentTeam);

		Launch();
		// After tap 480 430 the player bowls, so no batsmen are picked, and the opponents' first
		// player bats against a bowler from the player's team.
		Do("click offlinebtn", "tap 480 430", "wait 5", "click playbatsmanselection");
		Assert.Equal(INGAME_STATES.SHOW_PITCH, Match.currentState);
		Assert.Same(Manager.OpponentTeam[0], BatsmanScript.SharedInstance.BatsmanObject);
		Assert.Contains(BowlerScript.SharedInstance.BowlerObject, Manager.PlayerTeam);
	}

	[Fact]
	public void TutorialShowsOnceThenOnlyWhenSwitchedOn()
	{
		Launch();
		// A first batting match opens the tutorial. It takes three next clicks and a wait of over
		// one second before play is set up.
		Do("click offlinebtn", "tap 480 370", "wait 5", "click playbatsmanselection", "wait 0.1");
		Assert.Equal(GAME_STATE.TUTORIAL, State);
		Do("click nexttutorialbutton", "click nexttutorialbutton");
		Assert.Equal(GAME_STATE.TUTORIAL, State);
		Do("click nexttutorialbutton", "wait 1.1");
		Assert.Equal(GAME_STATE.INGAME, State);
		Assert.Equal(INGAME_STATES.SET_GAMEPLAY, Match.currentState);

		// Going back to the menu and starting a bowling match shows the bowling tutorial once, and
		// it takes two clicks.
		Do("click pause", "click mainmenupause", "wait 3.1", "click offlinebtn", "tap 480 430", "wait 5", "click playbatsmanselection", "wait 0.1");
		Assert.Equal(GAME_STATE.TUTORIAL, State);
		Do("click nextbowlingtutbutton", "click nextbowlingtutbutton", "wait 0.1");
		Assert.Equal(GAME_STATE.INGAME, State);

		Do("click pause", "click mainmenupause", "wait 3.1");
		StartMatch("tap 480 370");

		// Switching the tutorial on in the settings makes the next batting match open it again.
		Do("click pause", "click mainmenupause", "wait 3.1", "click settings", "click tutorial", "click backsettings");
		Do("click offlinebtn", "tap 480 370", "wait 5", "click playbatsmanselection", "wait 0.1");
		Assert.Equal(GAME_STATE.TUTORIAL, State);
	}

	// A two-over quick match from the menus, the player batting first, each innings taken as
	// bowled after its first ball; the quiz shows once the match is decided, not between innings.
	void PlayQuickMatchToTheQuiz()
	{
		// Writes the prefs file before launch, so the player bats and neither tutorial opens.
		File.WriteAllText(prefs, "int\tisPlayerBatting\t1\nint\tisBatmanTutoFinished\t1\nint\tisBowlingTutoFinished\t1\n");
		Launch();
		Do("click quickplay", "click twoovers", "click india", "click playteamselection", "click playopponentselection", "wait 6", "click playbatsmanselection");
		Match.NoOfOversDone = Match.TotalOversToPlay;
		Until(() => Match.currentState == INGAME_STATES.SET_GAMEPLAY, 10);
		Do("tap 480 400");
		Until(() => Match.currentState == INGAME_STATES.INNING_END, 30);
		Assert.Equal(Vector3.zero, Manager.questionscreen.transform.localScale);
		Until(() => State == GAME_STATE.INNINGS_END, 2);
		Do("wait 0.2", "click playinningsend", "wait 0.5", "click playbatsmanselection");
		Match.NoOfOversDone = Match.TotalOversToPlay;
		BowlBall();
		Until(() => Match.currentState == INGAME_STATES.MATCH_END, 30);
		Assert.Equal(Vector3.one, Manager.questionscreen.transform.localScale);
	}

	[Fact]
	public void QuizAtAQuickMatchsEndPaysTheMarkedAnswerThenGoesToTheMenu()
	{
		PlayQuickMatchToTheQuiz();
		QuestionScreenControl quiz = Manager.questionscreen.GetComponent<QuestionScreenControl>();
		foreach (GameObject answer in quiz.TeamButton)
			Assert.NotEqual("", answer.transform.GetChild(0).GetComponent<Text>().text);
		// Sets 0 to 3 mark one answer; the button in that place pays 50 and a reward from the
		// player's runs.
		int marked = Array.FindIndex(new[] { "Team1Control", "Team2Control", "Team3Control", "Team4Control" },
			m => (bool)typeof(QuestionScreenControl).GetField(m, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(quiz));
		// marked stays -1 when no flag is set; answer0 is then clicked, and no coins may be paid.
		// With 20 runs, a marked answer must pay between 50 + 20/4 = 55 and 55 + 39 = 94 coins.
		int coins = Manager.goldcount, runs = GameStates.runsByBatsman;
		Do("click answer" + Math.Max(marked, 0));
		if (marked >= 0)
			Assert.InRange(Manager.goldcount - coins, 50 + runs / 4, 50 + runs / 4 + Math.Max(0, 2 * runs - 1));
		else
			Assert.Equal(coins, Manager.goldcount);
		Do("wait 3.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void QuizLeftUnansweredGivesWayToTheResult()
	{
		PlayQuickMatchToTheQuiz();
		// When the quiz goes unanswered, it is hidden again once the result screen comes up. 3.5 s
		// later the game is still on that screen in the InGame scene.
		Until(() => State == GAME_STATE.GAME_DECISION, 5);
		Assert.Equal(Vector3.zero, Manager.questionscreen.transform.localScale);
		Do("wait 3.5");
		Assert.Equal(GAME_STATE.GAME_DECISION, State);
		Assert.Equal("InGame", Application.loadedLevelName);
	}

	[Fact]
	public void QuizDrawsInRangeAndMarksOneAnswer()
	{
		LaunchWith(100);
		StartMatch("tap 480 370");
		QuestionScreenControl quiz = Manager.questionscreen.GetComponent<QuestionScreenControl>();
		FieldInfo count = typeof(QuestionScreenControl).GetField("questionCount", BindingFlags.NonPublic | BindingFlags.Instance);
		string[] marks = { "Team1Control", "Team2Control", "Team3Control", "Team4Control" };
		// Makes 200 fresh draws and checks each on its own: the question index is 0 to 9, with one
		// marked answer for indexes 0 to 3 and none above.
		for (int i = 0; i < 200; i++)
		{
			quiz.resetQuestions();
			int question = (int)count.GetValue(quiz);
			Assert.InRange(question, 0, 9);
			int marked = 0;
			foreach (string m in marks)
				if ((bool)typeof(QuestionScreenControl).GetField(m, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(quiz))
					marked++;
			Assert.Equal(question < 4 ? 1 : 0, marked);
		}
		// The draws must raise no exception counted by the host; the captured output is the
		// failure message.
		Assert.True(host.Exceptions == 0, output.ToString());
	}

	[Fact]
	public void PauseStopsPlayAndItsMenuLeadsOnAndBack()
	{
		LaunchWith(100);
		StartMatch("tap 480 370");
		Do("tap 480 300", "click pause");
		Assert.Equal(GAME_STATE.PAUSE_MENU, State);
		// Pausing sets timeScale to 0, so three seconds of waiting leave the match state where it
		// was.
		Assert.Equal(0, Time.timeScale);
		INGAME_STATES paused = Match.currentState;
		Do("wait 3");
		Assert.Equal(paused, Match.currentState);
		Do("click resume");
		Assert.Equal(GAME_STATE.INGAME, State);
		Assert.Equal(1, Time.timeScale);
		// Escape toggles between play and the pause menu.
		Do("key escape");
		Assert.Equal(GAME_STATE.PAUSE_MENU, State);
		Do("key escape");
		Assert.Equal(GAME_STATE.INGAME, State);

		Do("click pause", "click scoreboard", "wait 0.1");
		Assert.Equal(GAME_STATE.SCORE_BOARD, State);
		// The scoreboard lists the player team's eleventh name. Tap 150 600 switches to the
		// opponents' card, and tap 800 600 goes back to the pause menu.
		Assert.Contains(Manager.PlayerTeam[10].Name, GUI.FrameLabels);
		Do("tap 150 600", "wait 0.1");
		Assert.Contains(Manager.OpponentTeam[10].Name, GUI.FrameLabels);
		Do("tap 800 600");
		Assert.Equal(GAME_STATE.PAUSE_MENU, State);
		Do("click help");
		Assert.Equal(GAME_STATE.HELP, State);
		Do("tap 100 600");
		Assert.Equal(GAME_STATE.PAUSE_MENU, State);
		// Help returns to the pause menu with time still stopped.
		Assert.Equal(0, Time.timeScale);

		Do("click quitpause");
		Assert.Equal(GAME_STATE.PAUSE_TO_MAIN_MENU, State);
		// At the quit prompt, tap 330 470 goes back to the pause menu, while tap 620 470 loads the
		// main menu and sets timeScale back to 1.
		Do("tap 330 470");
		Assert.Equal(GAME_STATE.PAUSE_MENU, State);
		Do("click quitpause", "tap 620 470", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(GAME_STATE.MAIN_MENU, State);
		Assert.Equal(1, Time.timeScale);
	}
}
