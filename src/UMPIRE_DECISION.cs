using UnityEngine;

/// <summary>
/// The umpire's signals. NODDING is the not-out nod given when a free-hit ball hits the stumps.
/// </summary>
public enum UMPIRE_DECISION
{
	OUT,
	NODDING,
	NO_BALL,
	WIDE,
	SIX,
	FOUR,
}
