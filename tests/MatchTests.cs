using System;
using System.IO;
using UnityEngine;
using Xunit;

// A quick match played through the start's scenes and commands: batting, bowling, the innings and
// the result, then the rules they rest on.
public class MatchTests : GameTest
{
	static BatsmanScript Batsman { get { return BatsmanScript.SharedInstance; } }

	// One ball faced by the player: the stance tap, then the swipe as the ball comes off the pitch
	// (none when null).
	void FaceBall(string swipe)
	{
		Until(() => Match.currentState == INGAME_STATES.SET_GAMEPLAY, 20);
		Do("tap 480 300");
		Until(() => Match.currentState == INGAME_STATES.READY_TO_PLAY, 10);
		if (swipe != null)
			Do("wait 0.95", swipe);
	}

	int BattingRuns(System.Collections.Generic.List<Player_Details> team)
	{
		int runs = 0;
		foreach (Player_Details p in team)
			runs += p.BatsmanRuns;
		return runs;
	}

	[Fact]
	public void BattingTheSwipedShotIsPlayedAndTheRunCounts()
	{
		LaunchWith(100);
		StartMatch("tap 480 370");
		Assert.True(Match.isPlayerBatting);
		// A push down the pitch, which leaves time for a run.
		for (int ball = 0; ball < 6 && !BallScript.SharedInstance.isHitToBat; ball++)
		{
			FaceBall("swipe 480 300 480 500");
			Do("wait 0.6");
		}
		Assert.True(BallScript.SharedInstance.isHitToBat);
		Assert.True(Batsman.currentState <= BATSMAN_STATES.PULL);
		int runs = Match.CurrentMatchRuns;
		Player_Details striker = Batsman.BatsmanObject;
		Do("click run");
		Assert.Equal(BATSMAN_STATES.RUN, Batsman.currentState);
		Until(() => Batsman.RunningRuns == 1, 5);
		Assert.Equal(runs + 1, Match.CurrentMatchRuns);
		Assert.Equal(1, striker.BatsmanRuns);
		Assert.Equal(Match.CurrentMatchRuns, BattingRuns(Manager.PlayerTeam) + Match.TotalGameExtras);
		// Run again, then cancel: he turns back and the second run does not count.
		Do("click run", "wait 0.3", "click run");
		Until(() => Batsman.insideCrease, 5);
		Assert.Equal(1, Batsman.RunningRuns);
	}

	[Fact]
	public void BowlingTheComputerPlaysAndTheOverIsCounted()
	{
		LaunchWith(100);
		StartMatch("tap 480 430");
		Assert.False(Match.isPlayerBatting);
		Player_Details bowler = BowlerScript.SharedInstance.BowlerObject;
		while (Match.NoOfOversDone == 0)
		{
			BowlBall();
			Until(() => Match.currentState != INGAME_STATES.READY_TO_PLAY, 20);
			Until(() => Match.currentState == INGAME_STATES.SET_GAMEPLAY || Match.NoOfOversDone == 1, 30);
		}
		Assert.Equal(1, bowler.OverCount);
		Assert.Equal(Match.CurrentMatchRuns, bowler.BowlerRuns);
		Assert.Equal(Match.WicketCount, bowler.Wickets);
		Assert.Equal(Match.CurrentMatchRuns, BattingRuns(Manager.OpponentTeam) + Match.TotalGameExtras);
		// A two-over match lets a bowler bowl one over, so the next over has another bowler.
		Assert.False(bowler.isBowlerAvailable);
		Until(() => Match.currentState == INGAME_STATES.SET_BALL_CURSOR, 30);
		Assert.NotSame(bowler, BowlerScript.SharedInstance.BowlerObject);
		Assert.Equal(BOWLER_TYPE.FAST_BOWLER, Manager.PlayerTeam.Find(p => p.BowlerBowlingTypeLabel == "Fast").BowlerBowlingType);
		// The marker follows a finger that drags it 60 px toward the bowler, to a short length;
		// the speed gauge then rises for up to a second.
		Vector3 mark = Camera.main.WorldToScreenPoint(BallCursor.SharedInstance.transform.position);
		Do(FormattableString.Invariant($"swipe {mark.x} {640 - mark.y} {mark.x} {700 - mark.y}"), "tap 480 400");
		Assert.Equal(BALL_LENGTH_TYPES.SHORT_PITCHED, BallIndicatorScript.SharedInstance.ballLenghtType);
		Assert.Equal(INGAME_STATES.SET_BOWLING_SPEED, Match.currentState);
		Until(() => Match.currentState == INGAME_STATES.SET_SPIN_DIR, 1.1f);
	}

	[Fact]
	public void BatAndBowlTheSidesSwapAndTheChaseDecidesTheResult()
	{
		LaunchWith(100);
		StartMatch("tap 480 493");
		Assert.False(Match.isPlayerBatting);
		BowlBall();
		// The rest of the first innings is taken as bowled.
		Match.NoOfOversDone = Match.TotalOversToPlay;
		Until(() => State == GAME_STATE.INNINGS_END, 30);
		int firstInnings = Match.CurrentMatchRuns;
		Do("wait 0.2");
		Transform summary = Manager.inningsendscreen.transform;
		Assert.Equal("Runs " + firstInnings + "/0", summary.GetChild(7).GetChild(3).GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(Manager.Teams_lowerCase[Manager.playerTeamIndex] + " needs " + (firstInnings + 1) + " from 12 balls", summary.GetChild(10).GetComponent<UnityEngine.UI.Text>().text);
		Do("click playinningsend", "wait 0.5", "click playbatsmanselection");
		Until(() => Match.currentState == INGAME_STATES.SET_GAMEPLAY, 10);
		Assert.True(Match.isPlayerBatting);
		Assert.Equal(firstInnings + 1, Match.TargetRuns);
		Assert.Equal(0, Match.CurrentMatchRuns + Match.NoOfOversDone + Match.WicketCount);
		FaceBall("swipe 480 500 300 300");
		// The chase is taken as made; the ball ends it.
		Match.CurrentMatchRuns = Match.TargetRuns;
		Until(() => State == GAME_STATE.GAME_DECISION, 30);
		Assert.True(Manager.isPlayerTeamWin);
		Assert.Equal(130, Manager.goldcount);
		Do("wait 0.2", "screen");
		Assert.Contains("  image winbanner", output.ToString());
		Assert.DoesNotContain("  image losebanner", output.ToString());
		Do("click winhome", "wait 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AfterAWicketOnAnOversLastBallThePartnerFacesTheNextOver()
	{
		LaunchWith(100);
		StartMatch("tap 480 370");
		Player_Details partner = Batsman.RunnerObject;
		// The umpire's calls for the balls the computer bowls to the player.
		for (int i = 0; i < 6; i++)
		{
			FaceBall(null);
			Umpire.SharedInstance.setUmpireDecisionTo(i < 5 ? UMPIRE_DECISION.NODDING : UMPIRE_DECISION.OUT);
		}
		Until(() => State == GAME_STATE.BATSMAN_SELECT_SCREEN, 10);
		Do("wait 0.1", "click 5", "click playbatsmanselection");
		Until(() => Match.currentState == INGAME_STATES.SET_GAMEPLAY, 20);
		Assert.Same(partner, Batsman.BatsmanObject);
		Assert.Same(Manager.PlayerTeam[5], Batsman.RunnerObject);
	}

	// The umpire's call for a ball just bowled, then the next ball.
	void Call(UMPIRE_DECISION decision)
	{
		BowlBall();
		Umpire.SharedInstance.setUmpireDecisionTo(decision);
		Until(() => Match.currentState == INGAME_STATES.SET_BALL_CURSOR || State != GAME_STATE.INGAME, 30);
	}

	[Fact]
	public void EachBallTypeIsScoredByTheUmpiresCall()
	{
		LaunchWith(100);
		StartMatch("tap 480 430");
		Player_Details bowler = BowlerScript.SharedInstance.BowlerObject;
		Player_Details striker = Batsman.BatsmanObject;

		Call(UMPIRE_DECISION.FOUR);
		Assert.Equal(new[] { 4, 4, 1, 1 }, new[] { Match.CurrentMatchRuns, striker.BatsmanRuns, striker.Fours, Match.goodBallCnt });
		Call(UMPIRE_DECISION.SIX);
		Assert.Equal(new[] { 10, 10, 1, 2 }, new[] { Match.CurrentMatchRuns, striker.BatsmanRuns, striker.Sixes, Match.goodBallCnt });

		// Extras: a run each, no legal ball; a no-ball makes the next ball a free hit.
		Call(UMPIRE_DECISION.WIDE);
		Assert.Equal(new[] { 11, 1, 2 }, new[] { Match.CurrentMatchRuns, Match.TotalGameExtras, Match.goodBallCnt });
		Assert.Equal(BALL_TYPE.WIDE_BALL, Match.BallsTypeList[Match.BallsTypeList.Count - 1]);
		Assert.False(Match.isFreeHit);
		Call(UMPIRE_DECISION.NO_BALL);
		Assert.Equal(new[] { 12, 2, 2 }, new[] { Match.CurrentMatchRuns, Match.TotalGameExtras, Match.goodBallCnt });
		Assert.True(Match.isFreeHit);
		Call(UMPIRE_DECISION.NODDING);
		Assert.False(Match.isFreeHit);
		Assert.Equal(12, bowler.BowlerRuns);

		// A wicket: the batsman is out and the bowler takes it; the next batsman is asked for.
		Call(UMPIRE_DECISION.OUT);
		Assert.Equal(new[] { 1, 1, 4 }, new[] { Match.WicketCount, bowler.Wickets, Match.goodBallCnt });
		Assert.True(striker.isOut);
		Until(() => State == GAME_STATE.BATSMAN_SELECT_SCREEN, 10);
	}

	[Fact]
	public void AnOverEndsAfterSixLegalBallsAndTheInningsWhenAllAreOut()
	{
		LaunchWith(100);
		StartMatch("tap 480 430");
		Player_Details bowler = BowlerScript.SharedInstance.BowlerObject;
		for (int i = 0; i < 5; i++)
			Call(UMPIRE_DECISION.NODDING);
		Call(UMPIRE_DECISION.WIDE);
		Assert.Equal(new[] { 0, 5 }, new[] { Match.NoOfOversDone, Match.goodBallCnt });
		Player_Details nonStriker = Batsman.RunnerObject;
		Call(UMPIRE_DECISION.NODDING);
		Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { Match.NoOfOversDone, Match.goodBallCnt, bowler.OverCount, bowler.Maidens });
		// The batsmen change ends.
		Assert.Same(nonStriker, Batsman.BatsmanObject);
		Assert.False(bowler.isBowlerAvailable);

		// The last wicket ends a one-innings match; bowling only, the side that bowls them out wins.
		Match.WicketCount = Match.TotalWickets - 1;
		Call(UMPIRE_DECISION.OUT);
		Until(() => State == GAME_STATE.GAME_DECISION, 10);
		Assert.True(Match.ifMatchDone());
		Assert.True(Manager.isPlayerTeamWin);
	}

	[Fact]
	public void AChaseOneRunShortOfTheTargetIsATie()
	{
		LaunchWith(100);
		StartMatch("tap 480 493");
		Match.NoOfOversDone = Match.TotalOversToPlay;
		Call(UMPIRE_DECISION.FOUR);
		Until(() => State == GAME_STATE.INNINGS_END, 30);
		Do("wait 0.2", "click playinningsend", "wait 0.5", "click playbatsmanselection");
		Until(() => Match.currentState == INGAME_STATES.SET_GAMEPLAY, 10);
		// The player chases 5 and the overs run out on 4.
		Match.CurrentMatchRuns = Match.TargetRuns - 1;
		Match.NoOfOversDone = Match.TotalOversToPlay;
		FaceBall(null);
		Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NODDING);
		Until(() => State == GAME_STATE.GAME_DECISION, 30);
		Assert.True(Manager.isMatchDraw);
		Assert.False(Manager.isPlayerTeamWin);
	}

	// A ball bowled by the player that, off the pitch, is sent from the given point at the given
	// velocity, with the umpire power-ups set once it is bowled; returns the runs it scored once
	// the next ball is ready.
	int Deliver(Vector3 from, Vector3 velocity, bool ballMadUmpire = false, bool batMadUmpire = false)
	{
		int runs = Match.CurrentMatchRuns;
		BowlBall();
		Match.use_Power_BallMadUmpire = ballMadUmpire;
		Match.use_Power_BatMadUmpire = batMadUmpire;
		Until(() => BallScript.SharedInstance.useTranslate == 1, 5);
		Until(() => BallScript.SharedInstance.useTranslate == -1, 5);
		BallScript.SharedInstance.transform.position = from;
		BallScript.SharedInstance.GetComponent<Rigidbody>().velocity = velocity;
		Until(() => Match.currentState == INGAME_STATES.SET_BALL_CURSOR || State != GAME_STATE.INGAME, 30);
		return Match.CurrentMatchRuns - runs;
	}

	[Fact]
	public void TheStumpsAndTheRopeDecideAsTheUmpirePowerUpsSay()
	{
		LaunchWith(100);
		StartMatch("tap 480 430");
		Vector3 atStumps = new Vector3(0, 0.3f, 20.2f), stumpsward = new Vector3(0, 0, 8);
		Vector3 nearRope = new Vector3(50, 4, 10), ropeward = new Vector3(30, 0, 0);

		// A ball on the rope in the air is a six; the ball-mad umpire gives only four.
		Assert.Equal(6, Deliver(nearRope, ropeward));
		Assert.Equal(1, Batsman.BatsmanObject.Sixes);
		Assert.Equal(4, Deliver(nearRope, ropeward, true));

		// Bowled: out; the bat-mad umpire calls it a no-ball and the next ball is a free hit,
		// where the stumps only get a nod.
		Player_Details striker = Batsman.BatsmanObject;
		Assert.Equal(1, Deliver(atStumps, stumpsward, false, true));
		Assert.True(Match.isFreeHit);
		Assert.Equal(0, Deliver(atStumps, stumpsward));
		Assert.Equal(0, Match.WicketCount);
		Deliver(atStumps, stumpsward);
		Assert.Equal(1, Match.WicketCount);
		Assert.Equal("Bowled out", striker.outStatus);
	}

	// A shot along the ground that reaches the rope is a four: off the strip the ball touches the
	// outfield, so it counts as grounded.
	[Fact]
	public void AShotAlongTheGroundToTheRopeIsAFour()
	{
		LaunchWith(100);
		StartMatch("tap 480 370");
		Player_Details striker = Batsman.BatsmanObject;
		for (int ball = 0; ball < 12 && striker.Fours == 0; ball++)
		{
			FaceBall("swipe 480 500 300 300");
			Until(() => Match.currentState == INGAME_STATES.SET_GAMEPLAY || State != GAME_STATE.INGAME, 20);
			Assert.Equal(0, striker.Sixes);
			Assert.Equal("Not out", striker.outStatus);
		}
		Assert.Equal(1, striker.Fours);
		Assert.Equal(0, Batsman.shotDirection.y);
	}

	[Fact]
	public void TheSideAndLoftButtonsAndTheArrowKeysDoWhatTheySay()
	{
		LaunchWith(100);
		StartMatch("tap 480 370");
		Do("click sidechange", "tap 480 300");
		Assert.True(Match.isLeftSideBowler);
		Until(() => BowlerScript.SharedInstance.currentState == BOWLER_STATES.RUNCYCLE, 5);
		Assert.EndsWith("_LEFT", BowlerScript.SharedInstance.GetComponent<Animation>().clip.name);
		// Lofted, the swiped shot leaves the ground.
		Do("click loft");
		Assert.True(Match.isLaftShot);
		Until(() => Match.currentState == INGAME_STATES.READY_TO_PLAY, 5);
		Do("wait 0.95", "swipe 480 500 300 300");
		Assert.True(Batsman.shotDirection.y > 0);
		// The up arrow plays the straight drive.
		FaceBall("key up");
		Do("wait 0.1");
		Assert.Equal(BATSMAN_STATES.STRAIGHT_DRIVE, Batsman.currentState);
	}

	// A ball the player bowled, played, and then by a fielder, at the given height.
	void Field(float height)
	{
		BowlBall();
		Until(() => BallScript.SharedInstance.useTranslate == 1, 5);
		Until(() => BallScript.SharedInstance.useTranslate == -1, 5);
		BallScript ball = BallScript.SharedInstance;
		ball.isHitToBat = true;
		WicketKeeper.SharedInstance.runFlag = true;
		ball.isBallGrounded = height < 1;
		ball.transform.position = Match.fielders[0].position + new Vector3(1, height, 0);
		ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Fielder.fieldingActivated = true;
	}

	[Fact]
	public void AFielderCatchesInTheAirAndRunsOutABatsmanShortOfHisCrease()
	{
		LaunchWith(100);
		StartMatch("tap 480 430");
		Player_Details striker = Batsman.BatsmanObject;
		Field(2.5f);
		Until(() => Match.WicketCount == 1, 10);
		Assert.Equal("Caught", striker.outStatus);

		Until(() => Match.currentState == INGAME_STATES.SET_GAMEPLAY, 30);
		striker = Batsman.BatsmanObject;
		Field(0.1f);
		Batsman.setCurrentStateTo(BATSMAN_STATES.RUN);
		Until(() => Match.WicketCount == 2, 10);
		Assert.Equal("Run out", striker.outStatus);
	}

	// Balls faced until one is hit; the shot's power and lift as the ball leaves the bat.
	float[] HitWith(string swipe)
	{
		for (int ball = 0; ball < 8 && !BallScript.SharedInstance.isHitToBat; ball++)
		{
			FaceBall(swipe);
			Do("wait 0.6");
		}
		Assert.True(BallScript.SharedInstance.isHitToBat);
		return new[] { BallScript.SharedInstance.shotPowerPercent, Batsman.shotDirection.y };
	}

	// Bought power-ups drive the shot on every ball: the spring bat power 45 with the bat's face
	// fixed 22 degrees up, the vampire batsman power 65.
	[Fact]
	public void TheSpringBatAndTheVampireBatsmanDriveEveryShotAsTheySay()
	{
		LaunchWith(100);
		PlayerPrefs.SetInt(Manager.StoreProducts[(int)STORE.SPRING_BAT], 1);
		StartMatch("tap 480 370");
		float[] shot = HitWith("swipe 480 500 300 300");
		Assert.Equal(45, shot[0]);
		Assert.InRange(shot[1], 0.37f, 0.38f);

		Launch();
		PlayerPrefs.SetInt(Manager.StoreProducts[(int)STORE.SPRING_BAT], 0);
		PlayerPrefs.SetInt(Manager.StoreProducts[(int)STORE.VAMPIRE_BATSMAN], 1);
		StartMatch("tap 480 370");
		// The first ball slows to a stop short of the batsman, which uses the power up; the next
		// ball has it again.
		Do("tap 480 300");
		Until(() => BallScript.SharedInstance.useTranslate == 1, 10);
		Until(() => BallScript.SharedInstance.useTranslate == -1, 5);
		BallScript.SharedInstance.transform.position = new Vector3(0, 0.1f, 15);
		BallScript.SharedInstance.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0.15f);
		Until(() => !Match.use_Power_VampireBatsMan, 2);
		Assert.Equal(65, HitWith("swipe 480 500 300 300")[0]);
	}
}
