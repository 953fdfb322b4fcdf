using UnityEngine;

/// <summary>
/// The same for the tournament team screen, whose cards are laid out like the quick-play ones.
/// </summary>
public class BlackLayerTeamDisable1 : MonoBehaviour
{
	private static BlackLayerTeamDisable1 _instance = null;

	public static BlackLayerTeamDisable1 SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BlackLayerTeamDisable1)) as BlackLayerTeamDisable1;
			}

			return _instance;
		}
	}

	public void setCurrentTeamDisable(int index)
	{
		BlackLayerTeamDisable.setCurrentTeamDisable(GameManager.SharedInstance.SelectTournamentteam, index);
	}
}
