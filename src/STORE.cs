using UnityEngine;

/// <summary>
/// Store items in the order of GameManager.StoreProducts: the store screen casts row numbers to
/// this enum, batting items 0 to 3 and bowling items 4 to 6.
/// </summary>
public enum STORE
{
	SPRING_BAT,
	VAMPIRE_BATSMAN,
	BAT_MAD_UMPIRE,
	JUMP_TO_SEMIFINAL,
	FIRE_BALL,
	SPEED_BALL,
	BALL_MAD_UMPIRE
}
