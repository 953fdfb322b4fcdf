using UnityEngine;

namespace UnityEngine
{
/// <summary>
/// Match-flow states, numbered by position from SHOW_ENTIRE_GROUND_VIEW = 0; NONE is last, so
/// inserting a state anywhere changes the number of every state after it.
/// </summary>
public enum INGAME_STATES
{
	/// <summary>
	/// Initial camera view.
	/// </summary>
	SHOW_ENTIRE_GROUND_VIEW,
	/// <summary>
	/// Shows the pitch. Refers to rotating camera to pitch and telling the players something is about to begin.
	/// </summary>
	SHOW_PITCH,

	/// <summary>
	/// Shows the toss screen.
	/// </summary>
	TOSS_SCREEN,
	/// <summary>
	/// Shows the toss result.
	/// </summary>
	TOSS_RESULT,
	/// <summary>
	/// State is set before the ball is bowled it is here where all gameplay things can be done.
	///  Like setting running and Stuff on screen....
	/// </summary>
	SET_GAMEPLAY,
	/// <summary>
	/// Requried in bowling state where a player selects the ball direction.
	/// </summary>
	SET_BALL_CURSOR,
	/// <summary>
	/// Required in bowling state  where player selects ball direction.
	/// </summary>
	SET_BOWLING_SPEED,

	SET_SPIN_DIR,
	/// <summary>
	/// The ready to play. Player has already selected ball direction and pitch
	/// direction and is ready to bowl.
	/// </summary>
	READY_TO_PLAY,
	/// <summary>
	/// Start bowling. A state which triggers bowler animation and bowling.
	/// </summary>
	START_BOWLING,
	/// <summary>
	/// A state where umpire's decision is shown.
	/// </summary>
	UMPIRE_DECISION,

	BATSMAN_DISSAPOINTMENT_STATE,
	BATSMAN_EXIT_GROUND,
	BATSMAN_ENTERING_GROUND,
	TARGET_SCREEN,

	BOWLER_RETURN_BACK,
	SHOW_CHEERS_GIRLS,
	
	BOWLER_SELECT_SCREEN,
	BATSMAN_SELECT_SCREEN,

	START_BATSMAN_SELECT_SCREEN,

	INNING_END,
	MATCH_END,

	TUTORIAL_BATTING,
	TUTORIAL_BOWLING,
	
	SET_FUN_MODE,
	RESET_FUN_MODE,
	
	TUTORIAL_FUNMODE,
	
	NONE,
	
};

/// <summary>
/// Camera modes, numbered on their own. SHOW_ENTIRE_GROUND_VIEW, SHOW_PITCH, BOWLER_RETURN_BACK and
/// SHOW_CHEERS_GIRLS share names with INGAME_STATES members but not values, so convert between the
/// two enums by name, not by casting.
/// </summary>
public enum CAMERA_TYPES
{
	/// <summary>
	/// Should always follow this pattern
	/// - First view should always be SHOW_ENTIRE_GROUND_VIEW.
	/// - Also if a camera is present showing earlier on the ground view in any angle
	/// then this state will always be enabled as bowler may run in two angle and sometimes show full ground view would be more
	/// interesting to show to the viewer.
	/// 
	/// There are stadium based camera which can be placed on different locations which becomes elements of SHOW_ENTIRE_GROUND_VIEW.
	/// </summary>
	SHOW_ENTIRE_GROUND_VIEW,
	/// <summary>
	/// This is a state where zoomed pitch is shown with wickets on either stumps.
	/// </summary>
	SHOW_PITCH,

	/// <summary>
	/// When we are playing the game this state keeps looking at the ball smoothly.
	/// Better for those states where bowler is a bit far from bowling point
	/// or is running back.
	/// </summary>
	SMOOTH_LOOK_AT_BALL,

	/// <summary>
	/// This state is used when a camera is following the bowler, follows him while bowler is walking
	/// starts looking at the ball when it gets faster.
	/// </summary>
	FOLLOW_BOWLER,
	/// <summary>
	/// When we are playing the game this state keeps looking at the ball smoothly.
	/// Also the camera follows the ball_Parent.
	/// </summary>
	SMOOTH_FOLLOW_BALL,

	/// <summary>
	/// When we are playing the game this state keeps looking at the ball quickly.
	/// since it is a sharp move so better for those states where
	/// bowler is close to bowling point and is either standing or running.
	/// </summary>
	JUST_LOOK_AT_BALL,

	SWITCH_TO_NEAREST_STADIUM_CAMERA,
	
	SHOW_UMPIRE_DECISION,

	STEADY,

	WK_STUMPING_CAMERA,
	
	DISSAPOINTMENT_Camera,
	
	EXIT_GROUND_CAMERA,
	
	BATSMAN_ENTRING_GROUND_CAMERA,
	
	TOSS_CAMERA,

	BOWLER_RETURN_BACK,
	
	SHOW_CHEERS_GIRLS,
};

/// <summary>
/// Takes no arguments and returns nothing, so any handler of this type carries its state in fields
/// rather than parameters.
/// </summary>
public delegate void CurrentState();

/// <summary>
/// Shot members HOOK..PULL are 0..10; their reverses HOOK_RETURN..PULL_RETURN are 19..29 in the
/// same order. A shot and its reverse are always 19 apart, so PULL (10) maps to PULL_RETURN (29).
/// </summary>
public enum BATSMAN_STATES
{
	HOOK,
	LEG_GLANCE,
	BYE_AREA,
	LATE_CUT,
	SQUARE_CUT,
	COVER_DRIVE,
	OFF_DRIVE,
	STRAIGHT_DRIVE,
	ON_DRIVE,
	BIG_SHOT,
	PULL,
	IDLE_TAP,
	
	/// <summary>
	/// Adding or removing a member between IDLE_TAP and CANCEL_RUN changes the 19-step gap between
	/// each shot and its _RETURN member.
	/// </summary>
	RUN,
	IDLE_STAND,
	IDLE_STAND_TO_TAP,
	SKIP_SHOT,
	RUNNER_STAND,
	RUNNER_RUNUP,
	CANCEL_RUN,
	
	//Reverse states
	HOOK_RETURN,
	/// <summary>
	/// Keep this list in the same order as the shots above, or a shot and its reverse stop sharing
	/// the same offset.
	/// </summary>
	LEG_GLANCE_RETURN,
	BYE_AREA_RETURN,
	LATE_CUT_RETURN,
	SQUARE_CUT_RETURN,
	COVER_DRIVE_RETURN,
	OFF_DRIVE_RETURN,
	STRAIGHT_DRIVE_RETURN,
	ON_DRIVE_RETURN,
	BIG_SHOT_RETURN,
	PULL_RETURN,
	CREASE_BAT,

	
	// teh final states
	DISSAPOINTMENT, 
	EXIT_GROUND,
	BATSMAN_ENTER_GROUND_TYPE_1,
	BATSMAN_ENTER_GROUND_TYPE_2,
	NONE,
};



/// <summary>
/// Values have gaps: IDLE..FIELDER are 0..6, then 11, 12 and 15. Casting 7-10, 13 or 14 gives a
/// value with no name.
/// </summary>
public enum BOWLER_STATES
{
	IDLE,
	IDLE_TO_RUN_POSE,
	RUNCYCLE,
	THROWBALL,
	BODY_SETTLEMENT_1,
	WALKCYCLE,
	FIELDER,
	
	/// <summary>
	/// Pinned to 11, so BOWLER_SPIN_RUN after it is 12 whatever happens to the members above.
	/// </summary>
	BOWLER_FAST_RUN = 11,
	
	BOWLER_SPIN_RUN,

	/// <summary>
	/// Pinned to 15, so 13 and 14 stay unnamed.
	/// </summary>
	BOWLER_RETURN_BACK = 15,
};


/// <summary>
/// Analytics event ids. SERIAL_HITTER..NUKER match ACHIEVEMENTS in the same order, 13 higher. For
/// example, ACHIEVEMENTS.NUKER (25) matches FLURRY_EVENTS.NUKER (38).
/// </summary>
public enum FLURRY_EVENTS
{
    NONE,
    MAINMENU,
    /// <summary>
    /// SPRING_BAT..BALL_MAD_UMPIRE follow the same order as the BTN_*_NORMAL/ACTIVE pairs under
    /// "Stop moving ball menu" in IMAGE_TYPE.
    /// </summary>
    SPRING_BAT,
    VAMPIRE_BATSMAN,
    BAT_MAD_UMPIRE,
    JUMP_TO_SEMIFINAL,
    FIRE_BALL,
    SPEED_BALL,
    BALL_MAD_UMPIRE,
    YOUWIN,
    YOULOSE,
    SEMIFINAL,
    INGAME,
    /// <summary>
    /// Inserting a member above this point breaks the 13-step offset to ACHIEVEMENTS.
    /// </summary>
    SERIAL_HITTER,
    BOUNDARY_BLASTER,
    POWER_HITTER,
    THUNDER_BLADE,
    BALL_BLASTER,
    GOLDEN_OVER_BAT,
    QUICK_HITTER,
    RAISE_TO_BAT,
    RUN_MACHINE,
    MASTER_BLASTER,
    LITTLE_MASTER,
    BLADE_MASTER,
    GOD_OF_CRICKET,
    THE_DESOLATOR,
    BATSMEN_DILEMMA,
    BATSMEN_NIGHTMARE,
    THE_WRECKING_BALL,
    MASTER_OF_THE_BALL,
    WICKET_SLAYER,
    WICKET_MASTER,
    THE_GOLDEN_HAND,
    RAISE_TO_BALL,
    THE_BOWL_NATOR,
    DOT_KING,
    GOLDEN_OVER_BALL,
    NUKER,
	FINAL_MATCH,
	COINS_,
	QUICK_PLAY_BATTING,
	QUICK_PLAY_BOWLING,
	QUICK_PLAY_BATTINGBOWLING,
	TOURNAMENT,
	FACEBOOK_POST
    
};

/// <summary>
/// NONE is 0, so a default or unset BANNERS value means no banner.
/// </summary>
public enum BANNERS
{
    NONE,
    BANNER_OPENING_BATSMEN,
    BANNER_BATSMAN_DETAILS,
    BANNER_BOWLER_TO_BATSMAN_DETAILS,
    BANNER_BOWLER_DETAILS,
    BANNER_UMPIRE_DETAILS
};
}
