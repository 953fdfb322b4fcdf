using UnityEngine;

/// <summary>
/// The "swipe now" hint shown to a batting player as the ball is released.
/// </summary>
public class SwipeAnimation : MonoBehaviour
{
	private static SwipeAnimation _instance = null;

	private float shownAt = -10f;

	public static SwipeAnimation SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(SwipeAnimation)) as SwipeAnimation;
			}
			return _instance;
		}
	}

	public void playSwipeAnimation()
	{
		shownAt = Time.time;
	}

	void OnGUI()
	{
		if(Time.time - shownAt < 1f && GameStates.currentState == GAME_STATE.INGAME)
			gui.Label(380, 560, 200, 40, "SWIPE", 24, Color.white, TextAnchor.MiddleCenter);
	}
}
