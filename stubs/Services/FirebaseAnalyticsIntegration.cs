// Stand-in for Firebase Analytics (event logging), which is not rebuilt here: each call prints one
// line of what the service would do.
using UnityEngine;

public class FirebaseAnalyticsIntegration : MonoBehaviour
{
	private static FirebaseAnalyticsIntegration _instance = null;

	/// <summary>
	/// Found in the scene, or made on first use and kept across scene loads, so the game never
	/// gets null.
	/// </summary>
	public static FirebaseAnalyticsIntegration SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(FirebaseAnalyticsIntegration)) as FirebaseAnalyticsIntegration;
				if (_instance == null)
				{
					GameObject serviceObject = new GameObject();
					serviceObject.name = "FirebaseAnalyticsIntegration";
					_instance = serviceObject.AddComponent<FirebaseAnalyticsIntegration>();
					DontDestroyOnLoad(serviceObject);
				}
			}

			return _instance;
		}
	}

	public void LogEvent(string eventName, string parameter)
	{
		Debug.Log("[analytics] event " + eventName + " (" + parameter + ") would be logged");
	}
}
