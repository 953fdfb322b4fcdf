using UnityEngine;
using UnityEngine.UI;

/// <summary>The InGame scene's uGUI: the HUD, the pause panel, the question screen and the coin texts.</summary>
public static class InGameUI
{
	public static void Build()
	{
	}
}
