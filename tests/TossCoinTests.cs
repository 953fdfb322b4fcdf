/*
 * Steps the engine frame by frame to check that a coin's renderer is hidden early in its
 * one-second toss clip, shown mid-clip, and hidden again near the end.
 */
using UnityEngine;
using Xunit;

public class TossCoinTests
{
	static void Run(float seconds)
	{
		for (int i = 0; i < seconds * Engine.FrameRate; i++)
			Engine.Frame();
	}

	[Fact]
	public void CoinShowsOnlyInTheMiddleOfItsClip()
	{
		Engine.Reset();
		GameObject coin = new GameObject("coin");
		Renderer renderer = coin.AddComponent<Renderer>();
		coin.AddComponent<Animation>().clip = new AnimationClip { name = "toss", length = 1 };
		coin.AddComponent<Toss_Coin>();

		// Run calls add up, so checks fall at 0.2, 0.5 and 0.9 seconds into the clip.
		Run(0.2f);
		Assert.False(renderer.enabled);
		Run(0.3f);
		Assert.True(renderer.enabled);
		Run(0.4f);
		Assert.False(renderer.enabled);
	}
}
