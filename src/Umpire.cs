using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the umpire's decision for a ball and hands it to the match controller, which scores it.
/// </summary>
public class Umpire : MonoBehaviour
{
	private static Umpire _instance = null;

	public bool showSixDecision;
	public bool showFourDecision;

	public static Umpire SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Umpire)) as Umpire;
			}
			return _instance;
		}
	}

	public void setUmpireDecisionAfter(UMPIRE_DECISION decision, float sec)
	{
		StartCoroutine(decisionAfter(decision, sec));
	}

	IEnumerator decisionAfter(UMPIRE_DECISION decision, float sec)
	{
		yield return new WaitForSeconds(sec);
		setUmpireDecisionTo(decision);
	}

	/// <summary>
	/// A no-ball that also went over the rope carries its four or six with it.
	/// </summary>
	public void setUmpireDecisionTo(UMPIRE_DECISION decision)
	{
		switch(decision)
		{
		case UMPIRE_DECISION.OUT:
			MySound.playSound(SOUND_CLIP.UMPIRE_OUT, transform, false, 0.8f);
			Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_OUT);
			break;
		case UMPIRE_DECISION.FOUR:
			MySound.playSound(SOUND_CLIP.UMPIRE_FOUR, transform, false, 0.8f);
			break;
		case UMPIRE_DECISION.SIX:
			MySound.playSound(SOUND_CLIP.UMPIRE_SIX, transform, false, 0.8f);
			break;
		case UMPIRE_DECISION.WIDE:
			Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_WIDE);
			break;
		case UMPIRE_DECISION.NO_BALL:
			Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NO_BALL);
			break;
		}
		InGamecontroller.SharedInstance.umpireDecision(decision, showFourDecision, showSixDecision);
		showFourDecision = false;
		showSixDecision = false;
	}
}
