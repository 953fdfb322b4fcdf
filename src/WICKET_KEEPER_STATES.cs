/*
 * Keeper states; only GET_READY and STUMPING do work each frame.
 */
using UnityEngine;

public enum WICKET_KEEPER_STATES
{
	IDLE,
	GET_READY,
	APPEAL,
	STUMPING,
}
