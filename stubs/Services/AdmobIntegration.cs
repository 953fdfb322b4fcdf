// Stand-in for the AdMob ads service (interstitial and rewarded video ads), which is not rebuilt
// here: each call prints one line of what the service would do. No ad shows, no reward is granted.
using UnityEngine;

public class AdmobIntegration : MonoBehaviour
{
	private static AdmobIntegration _instance = null;

	/// <summary>
	/// Found in the scene, or made on first use and kept across scene loads, so the game never
	/// gets null.
	/// </summary>
	public static AdmobIntegration SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(AdmobIntegration)) as AdmobIntegration;
				if (_instance == null)
				{
					GameObject serviceObject = new GameObject();
					serviceObject.name = "AdmobIntegration";
					_instance = serviceObject.AddComponent<AdmobIntegration>();
					DontDestroyOnLoad(serviceObject);
				}
			}

			return _instance;
		}
	}

	public void ShowInterstitial()
	{
		Debug.Log("[ads] interstitial ad would show here");
	}

	/// <summary>
	/// No video is shown, so no reward is granted.
	/// </summary>
	public void ShowRewardBasedVideo()
	{
		Debug.Log("[ads] rewarded video would show here; no reward is granted");
	}
}
