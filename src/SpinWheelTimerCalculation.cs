using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The spin wheel: one spin, then a wait of waitSeconds before the next. The time of the last spin
/// is saved in PlayerPrefs, so the wait also runs while the game is closed. On the wheel screen,
/// child 4 is the spin button and child 5 the text that shows the time left.
/// </summary>
public class SpinWheelTimerCalculation : MonoBehaviour
{
	public int waitSeconds = 4 * 60 * 60;
	public int[] coinAmounts = new int[]{10, 20, 30, 50, 75, 100, 150, 200};

	private const string lastSpinKey = "lastSpinTime";
	private bool spinButtonJoined;
	private static SpinWheelTimerCalculation _instance = null;

	public static SpinWheelTimerCalculation SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(SpinWheelTimerCalculation)) as SpinWheelTimerCalculation;
			}

			return _instance;
		}
	}

	private static int now()
	{
		return (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	/// <summary>
	/// Seconds until the next spin; 0 when a spin is allowed (also when the wheel was never spun).
	/// </summary>
	public int secondsLeft()
	{
		if(!PlayerPrefs.HasKey(lastSpinKey))
			return 0;
		int left = PlayerPrefs.GetInt(lastSpinKey) + waitSeconds - now();
		return left > 0 ? left : 0;
	}

	/// <summary>
	/// Sets up the wheel screen: the spin button works when the wait is over, otherwise it is off
	/// and the time left is shown.
	/// </summary>
	public void showScreen()
	{
		GameObject screen = GameManager.SharedInstance.spinwheelscreen;
		Button spinButton = screen.transform.GetChild(4).GetComponent<Button>();
		if(!spinButtonJoined)
		{
			spinButton.onClick.AddListener(Spin);
			spinButtonJoined = true;
		}
		spinButton.enabled = secondsLeft() == 0;
		showTimeLeft();
	}

	private void Update()
	{
		if(GameStates.currentState == GAME_STATE.SPINWHEEL && GameManager.SharedInstance != null && GameManager.SharedInstance.spinwheelscreen != null)
		{
			showTimeLeft();
			if(secondsLeft() == 0)
				GameManager.SharedInstance.spinwheelscreen.transform.GetChild(4).GetComponent<Button>().enabled = true;
		}
	}

	private void showTimeLeft()
	{
		int left = secondsLeft();
		Text timeText = GameManager.SharedInstance.spinwheelscreen.transform.GetChild(5).GetComponent<Text>();
		if(left == 0)
			timeText.text = "SPIN NOW";
		else
			timeText.text = "NEXT SPIN IN " + (left / 3600).ToString("00") + ":" + (left / 60 % 60).ToString("00") + ":" + (left % 60).ToString("00");
	}

	/// <summary>
	/// Spins when the wait is over: the coins won go to the player through the manager, and the
	/// wait starts again.
	/// </summary>
	public void Spin()
	{
		if(secondsLeft() > 0)
			return;
		int count = coinAmounts[Random.Range(0, coinAmounts.Length)];
		PlayerPrefs.SetInt(lastSpinKey, now());
		GameManager.SharedInstance.spinwheelscreen.transform.GetChild(4).GetComponent<Button>().enabled = false;
		GameManager.SharedInstance.spinWheelResult(count);
		showTimeLeft();
	}
}
