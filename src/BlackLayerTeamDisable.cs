using UnityEngine;

/// <summary>
/// Quick-play team screen: the team cards are the children of the screen's child 6 and each
/// card's child 0 is its black layer. The chosen team's layer is hidden, the others are shown.
/// </summary>
public class BlackLayerTeamDisable : MonoBehaviour
{
	// Card names as the team buttons are named, in team index order.
	private static string[] teamNames = new string[]{"india", "pakistan", "southafrica", "westindies", "australia", "england", "newzealand", "srilanka"};

	private static BlackLayerTeamDisable _instance = null;

	public static BlackLayerTeamDisable SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BlackLayerTeamDisable)) as BlackLayerTeamDisable;
			}

			return _instance;
		}
	}

	public void setCurrentTeamDisable(int index)
	{
		setCurrentTeamDisable(GameManager.SharedInstance.Selectteam, index);
	}

	/// <summary>
	/// A card is found by its team name.
	/// </summary>
	public static void setCurrentTeamDisable(GameObject screen, int index)
	{
		if(screen == null)
			return;
		Transform cards = screen.transform.GetChild(6);
		for(int i = 0; i < cards.childCount; i++)
		{
			Transform card = cards.GetChild(i);
			card.GetChild(0).localScale = card.name.ToLower() == teamNames[index] ? Vector3.zero : Vector3.one;
		}
	}
}
