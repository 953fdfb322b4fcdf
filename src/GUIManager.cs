using UnityEngine;

/// <summary>
/// Draws the screens: every OnGUI pass runs the handler registered for the current GAME_STATE.
/// GameManager.Awake adds it to the manager's object; the quiz also reaches one on the manager's
/// fourth child, which only answers Reset_GameState_To_MainMenu and draws nothing.
/// </summary>
public class GUIManager : MonoBehaviour
{
	private void OnGUI()
	{
		// Only the copy on the manager's own object draws, so the handlers run once a frame.
		if(GetComponent<GameManager>() == null || GetComponent<GameManager>() != GameManager.current)
			return;
		GameStates.RunCurrentState();
	}

	/// <summary>
	/// Leaves the match for the main menu the way the menu buttons do: time runs again, the menu
	/// scene loads and the MAIN_MENU state follows once it is in.
	/// </summary>
	public void Reset_GameState_To_MainMenu()
	{
		Time.timeScale = 1;
		gui.isBackKeyPressed = false;
		GameManager.SharedInstance.loadLevel("MainMenu");
	}
}
