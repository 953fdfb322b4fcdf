using UnityEngine;

/// <summary>
/// Indexes Stumps.animationClips: 0 is the pace-bowled break, 2 and 3 the spin-bowled ones.
/// </summary>
public enum STUMPS_ANIMATION
{
	PACE_BOWLED,
	PACE_BOWLED_2,
	SPIN_BOWLED,
	SPIN_BOWLED_2,
}
