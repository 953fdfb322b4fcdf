using UnityEngine;

namespace UnityEngine
{
	/// <summary>
	/// Implicit values start at 0, so an unset field is IDLE. Add new states at the end so stored
	/// numbers keep their meaning.
	/// </summary>
	public enum FIELDER_STATES {
		
		IDLE, //default state
		MOVE_TOWARDS_BALL, //this is when the fielders moves with a power for throw
		PICK_AND_THROW_TOWARD_WICKET_KEEPER,//pick and throw comon
		WALK, //this is the state for walkcycly
		CATCH_MID, //this is when the ball is on land and fielder picks up the ball
		CATCH_JUMP, //this is when fielder does jumping catch
		APPEAL, //this is when fielder appeals
		PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR, //fielders pick and throw toward wk when fielder is near to wicket keeper
		CATCH_BOWLER, //fielder comes to the center of the pitch and does dive to catch the ball if bowler is not collected
		DIVE_LEFT,
		DIVE_RIGHT
	}
	
	/// <summary>
	/// Values count up from 0 in declaration order, so default(GAME_STATE) is LOADING, not NONE.
	/// Inserting a member renumbers every later one, which changes what any value Unity stored as
	/// an int in scenes or prefabs means.
	/// </summary>
	public enum GAME_STATE {
		LOADING,
		SOUND_ONOFF,
		SPLASH_SCREEN,//all menus and logo will be called here
		MAIN_MENU,//playmode,store,tournament-granular menu A to B
		QUICK_MATCH,//match data
		TOURNAMENT,//tournmaned flow
		ABOUT_US,// para of text
		HELP, //para of text
		CREDITS,//listbox
		GAMECENTER,//for social host
		SELECT_TEAM,//common for both match and tournament
		OTHER_SELECTION,// limited few overs
		PLAY_MODE,//special match or not to pause and play
		INGAME,//tons
		PAUSE_MENU,//(sound,how to play, game stats,runrate)
		SCORE_BOARD,//for popup
		STORE,//ads purchase,workshop
		ACHIEVEMENTS,//achievements
		SELECT_TEAM_TOUR,
		GROUP_POINTS_TABLE,
		OTHER_SELECTIONTOUR,
		GAME_DECISION,//decision on the win or loose side between inngings.
		INNINGS_END,//end of inngings and call for next inngings
		PAUSE_TO_MAIN_MENU,//confirmation for quit
		START_BATSMAN_SELECT_SCREEN,//showing batsman at start
		BATSMAN_SELECT_SCREEN,
		BOWLER_SELECT_SCREEN,//bowler page
		GAME_WIN,//win side for bat
		GAME_LOSE,//loose side for bat
		POPUP_CONFIRMATION,//confirmation common. used in workshop etc
		POPUP_SUCCESS,//confirmation success. used in workshop etc
		SPINWHEEL,
		TOUR_TEAMS_MATCH,//matches in tournament
		SETTINGS,//from pausemenu
		SHOP,//store
		WORKSHOP,//upgrade

		MISSION,//tournament or quickplay
		SAVEME,//only in tournament where in if you loose you can continue
		REWARD,//rewards from spinwheel
		LEADERBOARD,//from manegw fakedata
		ENDMISSION,//end gameplay complete.
		HIGHESTSCORE,//specific to while lossed ora dde on highest score.
		EXIT,//exit from game
		RESUME,//coming back to game for ongoing match
		SPLASH,
		SELECT_OPPONENT,//to team selection & other selections
		SELECT_OVER,//only for quic match.
		CHALLENGELEVELSELECTION,
		TUTORIAL,
		/// <summary>
		/// NONE is last, not 0, so a zeroed state reads as LOADING.
		/// </summary>
		NONE
	}
}
