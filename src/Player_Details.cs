/*
 * Defines the record kept for each player in team rosters and scorecards, along with three small
 * enums whose first member, NIL, is their default value. The full constructor fills in fixed
 * figures such as rank, runs, matches, average, economy and wickets. The match counters are left
 * at zero, and both availability flags start true. Two static comparisons order players by runs or
 * by wickets, highest first.
 */
using UnityEngine;
using System;

/// <summary>
/// NIL is 0, so an unset field of any of these enums reads NIL.
/// </summary>
[System.Serializable]
public enum BATS_MAN_TYPE 
{
	NIL,
	RIGHT,
	LEFT
}
[System.Serializable]
public enum BOWLER_BOWLING_TYPE 
{
	NIL,
	LEG,
	OFF
}
[System.Serializable]
public enum BOWLER_BATSMAN_TYPE
{
	NIL,
	SPINNER,
	FAST
}

/// <summary>
/// A plain class rather than a struct, so a list holds references to records, and changing an entry
/// changes the record every holder sees.
/// </summary>
public class Player_Details{

	// Variables
	
	public string Name;
	public int Rank;
	public int Runs;
	public int Boundary_4s;
	public int Boundary_6s;
	public int runsIn4;
	public int runsIn6;
	public int Runing_Between_Wickets;
	public int Country_Flags;
	public bool showRuns;
	public bool showMotionTypeOrBowlingStyle;
	public bool showWickets;
	public bool showBowlingTypes;
	
	public bool showMatchesPlayed, showBattingAverage;

	public bool showEconomy;

	public bool scoreCannotBeZero;

	public int index;
	
	public BATS_MAN_TYPE BatsManMotionType;
	public BOWLER_TYPE BowlerBowlingType;
	public BOWLER_BATSMAN_TYPE bowlerBatsManType;

	public int Matches;
	public int BattingAverage;
	public float Economy;
	public int Wickets;
	public int Bowling_Factor;
	public int Country_Indexer =0;
	
	public int totalWicketshaul;
	
	public int general;
	
	public int priority;
	
	public int PlayerId;
	public string BatsmanTypeLabel;
	public BATSMAN_TYPE batsManType;
	public string BowlerBowlingTypeLabel;
	/// <summary>
	/// A new record is available to bat and to bowl, and is not out.
	/// </summary>
	public bool isAvailable = true;
	public bool isOut;
	public bool isBowlerAvailable = true;
	public string outStatus;
	public int BatsmanRuns;
	public int BallsPlayed;
	public int Fours;
	public int Sixes;
	public int OverCount;
	public int goodBallsThrown;
	public int Maidens;
	public int BowlerRuns;
	
	// Functions
	
	// Team rosters are built with this one; a new player can bat and bowl until a screen says
	// otherwise, and bowls only if his type is set.
	public Player_Details()
	{
		BowlerBowlingType = BOWLER_TYPE.NONE;
	}
	
	// Most runs first, for the innings summary.
	public static int CompareByRuns(Player_Details a, Player_Details b)
	{
		// Swapping a and b gives descending order, for use with List.Sort(Comparison). Players
		// with equal runs can end up in any order.
		return b.BatsmanRuns.CompareTo(a.BatsmanRuns);
	}
	
	// Most wickets first, for the innings summary.
	public static int CompareByWickets(Player_Details a, Player_Details b)
	{
		return b.Wickets.CompareTo(a.Wickets);
	}
	
	/// <summary>
	/// Copies each career figure into its matching field. The fields not listed here, such as the
	/// match counters, keep their defaults of zero, false or null.
	/// </summary>
	public Player_Details(

		        string Name, 
				int Rank, 
				int Runs, 
				int Boundary_4s, 
				int Boundary_6s, 
				int runsIn4, 
				int runsIn6, 
				int Runing_Between_Wickets, 
				int Country_Flags, 		
				BATS_MAN_TYPE BatsManMotionType, 
				BOWLER_TYPE BowlerBowlingType,
				BOWLER_BATSMAN_TYPE bowlerBatsManType,
				int Matches, 
				int BattingAverage , 
				float Economy, 
				int Wickets, 
				int incrementalOvers, 
				int Bowling_Factor)
	{
		this.Name = Name;
		this.Rank = Rank;
		this.Runs = Runs;
		this.Boundary_4s = Boundary_4s;
		this.Boundary_6s = Boundary_6s;
		this.runsIn4 = runsIn4;
		this.runsIn6 = runsIn6;
		this.Runing_Between_Wickets = Runing_Between_Wickets;
		this.Country_Flags = Country_Flags;	
		this.BatsManMotionType = BatsManMotionType;
		this.BowlerBowlingType = BowlerBowlingType;
		
		this.Matches = Matches;
		this.BattingAverage = BattingAverage;		
		this.Economy = Economy;
		this.Wickets = Wickets;
	    this.Bowling_Factor = Bowling_Factor;
		this.bowlerBatsManType = bowlerBatsManType;
		
		// Each display flag starts false, so a screen must switch on each column it wants shown.
		showRuns = false;
		showMotionTypeOrBowlingStyle = false;
		showWickets = false;
		showBowlingTypes = false;

		showMatchesPlayed = false;
		showBattingAverage = false;

		showEconomy = false;

		scoreCannotBeZero = false;
	}
	
	
}
