// Stand-in for Google Play Games (sign-in and the coin leaderboard), which is not rebuilt here:
// each call prints one line of what the service would do; the submitted score is kept.
using UnityEngine;

public class GooglePlayIntegration : MonoBehaviour
{
	private static GooglePlayIntegration _instance = null;

	/// <summary>
	/// Found in the scene, or made on first use and kept across scene loads, so the game never
	/// gets null.
	/// </summary>
	public static GooglePlayIntegration SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GooglePlayIntegration)) as GooglePlayIntegration;
				if (_instance == null)
				{
					GameObject serviceObject = new GameObject();
					serviceObject.name = "GooglePlayIntegration";
					_instance = serviceObject.AddComponent<GooglePlayIntegration>();
					DontDestroyOnLoad(serviceObject);
				}
			}

			return _instance;
		}
	}

	// The last score handed to the leaderboard.
	public int submittedScore;

	public void submitScoreComputer(int score)
	{
		submittedScore = score;
		Debug.Log("[leaderboard] score " + score + " would be submitted");
	}

	public void showLeaderboardComputer()
	{
		Debug.Log("[leaderboard] leaderboard would show here; submitted score " + submittedScore);
	}

	public void logout()
	{
		Debug.Log("[playgames] player would be signed out of Play Games");
	}
}
