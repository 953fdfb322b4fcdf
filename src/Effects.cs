/*
 * Shows one effect banner at a time: DisplayEffect stamps it with the current time,
 * DisplayEffectAfter does so after a coroutine wait, and OnGUI draws it in the INGAME state.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The on-screen effect banners (runs, out, wide, free hit...), drawn for two seconds with the
/// TEX_EFFECT_* image of the same order.
/// </summary>
public class Effects : MonoBehaviour
{
	private static Effects _instance = null;

	public EFFECTS currentEffect = EFFECTS.NONE;
	private float effectTime;

	public static Effects SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Effects)) as Effects;
			}
			return _instance;
		}
	}

	public void DisplayEffect(EFFECTS effect)
	{
		currentEffect = effect;
		// Time.time stands still while the time scale is zero, so the two seconds only run out
		// while the game runs.
		effectTime = Time.time;
	}

	public void DisplayEffectAfter(EFFECTS effect, float sec)
	{
		StartCoroutine(effectAfter(effect, sec));
	}

	IEnumerator effectAfter(EFFECTS effect, float sec)
	{
		yield return new WaitForSeconds(sec);
		DisplayEffect(effect);
	}

	void OnGUI()
	{
		if(currentEffect == EFFECTS.NONE || GameStates.currentState != GAME_STATE.INGAME)
			return;
		// Effects ordered after EFFECT_WIDE are cleared without being drawn, as are banners older
		// than two seconds.
		if(Time.time - effectTime > 2f || currentEffect > EFFECTS.EFFECT_WIDE)
		{
			currentEffect = EFFECTS.NONE;
			return;
		}
		gui.DrawTexture(330, 250, 300, 140, IMAGE_TYPE.TEX_EFFECT_1_RUN + (int)currentEffect);
		gui.Label(330, 250, 300, 140, currentEffect.ToString(), 30, Color.white, TextAnchor.MiddleCenter);
	}
}
