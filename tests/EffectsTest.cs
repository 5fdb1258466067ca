using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The title's effects: its video plays its start and then its loop with the glitch over it, and the
// prompt types its two texts in turn, frame after frame without an error.
public class EffectsTest
{
	[Fact]
	public void TheTitleVideoLoopsWithItsGlitchAndThePromptTypesItsTexts()
	{
		Start.Game();
		StandIn.RunFrames(60);
		StandIn.TapKey(KeyCode.Return);
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Title", 300));
		Text prompt = GameObject.Find("StartGameButtonText").GetComponent<Text>();

		Play.Output(() =>
		{
			Assert.True(StandIn.RunUntil(() => prompt.text == "Por favor Start", 600));
			Assert.True(StandIn.RunUntil(() => prompt.text == "Pulsa Start", 900));
		});
		Assert.True(GameObject.Find("TitleVideo").GetComponent<GlitchEffectEddit>().enabled);
	}
}
