using UnityEngine;

/// <summary>
/// Entry animation of the menu panels, named by the GAME_STATE that opens them. The panel is
/// brought to its full size at once.
/// </summary>
public class AnimationManager : MonoBehaviour
{
	private static AnimationManager _instance = null;

	public static AnimationManager SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(AnimationManager)) as AnimationManager;
			}

			return _instance;
		}
	}

	public void Itween(string stateName)
	{
		GameObject panel = getPanel(stateName);
		if(panel != null)
			panel.transform.localScale = Vector3.one;
	}

	private GameObject getPanel(string stateName)
	{
		GameManager manager = GameManager.SharedInstance;
		switch(stateName)
		{
		case "MAIN_MENU":
			return manager.MenuScreen;
		case "SELECT_TEAM":
			return manager.Selectteam;
		case "SELECT_OPPONENT":
			return manager.ChooseOpponentScreen;
		case "SELECT_OVER":
			return manager.ChooseOvers;
		case "SPINWHEEL":
			return manager.spinwheelscreen;
		case "SELECT_TEAM_TOUR":
			return manager.SelectTournamentteam;
		}
		return null;
	}
}
