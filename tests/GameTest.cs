using System;
using System.IO;
using UnityEngine;
using Xunit;

// What every test of the game shares: a fresh PlayerPrefs file, the start driven in-process, and
// the commands a player types.
public abstract class GameTest : IDisposable
{
	protected readonly string prefs = Path.GetTempFileName();
	protected readonly StringWriter output = new StringWriter();
	protected Host host;

	protected static GAME_STATE State { get { return GameStates.currentState; } }
	protected static GameManager Manager { get { return GameManager.SharedInstance; } }
	protected static InGamecontroller Match { get { return InGamecontroller.SharedInstance; } }

	// Starts (or restarts) the game on this test's PlayerPrefs and waits for the main menu.
	protected void Launch()
	{
		host = new Host(output);
		host.Start(prefs);
		Do("wait 3.1");
	}

	// A player who has seen the tutorials, with these coins.
	protected void LaunchWith(int coins)
	{
		PlayerPrefs.FilePath = prefs;
		PlayerPrefs.SetInt("isBatmanTutoFinished", 1);
		PlayerPrefs.SetInt("isBowlingTutoFinished", 1);
		PlayerPrefs.SetInt("goldcount", coins);
		PlayerPrefs.Save();
		Launch();
	}

	// The commands as typed; no script may throw and every click must find its button.
	protected void Do(params string[] commands)
	{
		foreach (string c in commands)
			host.Command(c);
		Assert.True(host.Exceptions == 0, output.ToString());
		Assert.False(output.ToString().Contains("error:"), output.ToString());
	}

	// Runs frames until the condition holds, for at most the given seconds of game time.
	protected void Until(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * Engine.FrameRate && !condition(); i++)
			host.Run(1f / Engine.FrameRate);
		Assert.True(condition(), output.ToString());
	}

	// A quick match from the ground and mode screen (tap 480 370 bats, 480 430 bowls, 480 493 both)
	// to its first ball.
	protected void StartMatch(string modeTap)
	{
		Do("click offlinebtn", modeTap, "wait 5", "click playbatsmanselection");
		Until(() => State == GAME_STATE.INGAME && Match.currentState == INGAME_STATES.SET_GAMEPLAY, 5);
	}

	// One ball bowled by the player: a tap on the pitch sets the length, a tap sets the spin.
	protected void BowlBall()
	{
		Until(() => Match.currentState == INGAME_STATES.SET_BALL_CURSOR, 20);
		Do("tap 480 400");
		Until(() => Match.currentState == INGAME_STATES.SET_SPIN_DIR, 2);
		Do("tap 480 300");
		Until(() => Match.currentState == INGAME_STATES.READY_TO_PLAY, 10);
	}

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(prefs);
	}
}
