using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The floating coin change in the match HUD: the Text on this object shows "+N" or "-N" for a
/// moment and then hides again.
/// </summary>
public class MovetheText : MonoBehaviour
{
	public float showSeconds = 1.5f;

	private static MovetheText _instance = null;

	public static MovetheText SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(MovetheText)) as MovetheText;
			}

			return _instance;
		}
	}

	public void assignText(int count)
	{
		GetComponent<Text>().text = (count < 0 ? "" : "+") + count;
		transform.localScale = Vector3.one;
		CancelInvoke("hideText");
		Invoke("hideText", showSeconds);
	}

	private void hideText()
	{
		transform.localScale = Vector3.zero;
	}
}
