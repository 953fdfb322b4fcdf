using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The screen state machine: each GAME_STATE has one handler, which GUIManager runs every frame
/// while that state is current.
/// </summary>
public static class GameStates
{
	public static GAME_STATE currentState = GAME_STATE.LOADING;
	public static GAME_STATE previousState = GAME_STATE.NONE;
	public static int runsByBatsman;

	private static Dictionary<GAME_STATE, CurrentState> states = new Dictionary<GAME_STATE, CurrentState>();

	public static void RegisterStates(GAME_STATE state, CurrentState handler)
	{
		states[state] = handler;
	}

	/// <summary>
	/// Clears the manager's callonce so the new screen runs its one-time set-up; setting the
	/// current state again re-enters that screen.
	/// </summary>
	public static void SetCurrent_State_TO(GAME_STATE state)
	{
		previousState = currentState;
		currentState = state;
		if(GameManager.SharedInstance != null)
			GameManager.SharedInstance.callonce = false;
	}

	/// <summary>
	/// Runs the handler of the current state; a state with no handler draws nothing.
	/// </summary>
	public static void RunCurrentState()
	{
		CurrentState handler;
		if(states.TryGetValue(currentState, out handler))
			handler();
	}
}
