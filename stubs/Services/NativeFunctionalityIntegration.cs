// Stand-in for the phone's native functions (toast, in-app review, share), which are not rebuilt
// here: each call prints one line of what the phone would do.
using UnityEngine;

public class NativeFunctionalityIntegration : MonoBehaviour
{
	private static NativeFunctionalityIntegration _instance = null;

	/// <summary>
	/// Found in the scene, or made on first use and kept across scene loads, so the game never
	/// gets null.
	/// </summary>
	public static NativeFunctionalityIntegration SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(NativeFunctionalityIntegration)) as NativeFunctionalityIntegration;
				if (_instance == null)
				{
					GameObject serviceObject = new GameObject();
					serviceObject.name = "NativeFunctionalityIntegration";
					_instance = serviceObject.AddComponent<NativeFunctionalityIntegration>();
					DontDestroyOnLoad(serviceObject);
				}
			}

			return _instance;
		}
	}

	public void showToastMessage(string text)
	{
		Debug.Log("[toast] " + text);
	}

	public void askforReview()
	{
		Debug.Log("[review] in-app review prompt would show here");
	}

	public void ShareScreenshotWithText()
	{
		Debug.Log("[share] screenshot with text would be shared here");
	}
}
