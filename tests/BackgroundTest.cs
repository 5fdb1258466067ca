using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The chapters' backgrounds: a chapter's script places its background (Resources/Chapter/*_BG)
// behind the windows of the game scene, where it plays its frames and follows the events of the
// chapter's BGM.
public class BackgroundTest
{
	[Fact]
	public void TheDecoymanFramePlaysItsEffectsOnTheBgmsEvents()
	{
		Transform bg = Background.Of<DecScript>(SystemManager.Chapter.T01_Decoyman);
		// Its children: the template, the plain frame, 2 stretching, 8 zooming, 1 faint, 16 split.
		Func<string> shown = () =>
			bg.GetChild(1).gameObject.activeSelf ? "plain"
			: bg.GetChild(2).gameObject.activeSelf ? "stretch"
			: bg.GetChild(4).gameObject.activeSelf ? "zoom"
			: bg.GetChild(12).gameObject.activeSelf ? "faint" : "none";

		// The BGM's events 1, 4 and 5: a stretch, a zoom, a faint fill, each back to the plain frame.
		List<string> seen = Background.Play(shown, 180);
		Assert.Equal(new[] { "plain", "stretch", "plain", "zoom", "plain", "faint", "plain" }, seen);
		Assert.Equal(29, bg.childCount);
	}

	[Fact]
	public void TheKamuidromeTextTypesAndTheLifecutNumbersTurn()
	{
		// Each event of the BGM types the next character of the text on the background's lines.
		Transform kam = Background.Of<KamScript>(SystemManager.Chapter.T04_Kamuidrome);
		Func<string> typed = () => kam.GetComponentsInChildren<KamBGString>().Length.ToString();
		Assert.Equal(new[] { "2", "3", "4", "5" }, Background.Play(typed, 150));

		// Two rings of ten numbers turning round the centre, frame after frame.
		Transform lif = Background.Of<LifScript>(SystemManager.Chapter.T05_Lifecut);
		RectTransform number = lif.GetChild(1).GetComponent<RectTransform>();
		Assert.Equal("0", number.GetComponent<Text>().text);
		Vector2 before = number.anchoredPosition;
		StandIn.RunFrames(30);
		Assert.NotEqual(before, number.anchoredPosition);
		Assert.Equal(300f, (number.anchoredPosition - new Vector2(0, -180)).magnitude, 1);
	}

	static class Background
	{
		// The game scene with the chapter's script, which places its background as it wakes.
		public static Transform Of<T>(SystemManager.Chapter chapter) where T : Component
		{
			Start.Clean();
			SceneManager.LoadScene("Game");
			StandIn.Frame();
			SystemManager.SetChapter(chapter);
			new GameObject(typeof(T).Name).AddComponent<T>();
			StandIn.Frame();
			return BackGroundManager.GetParentTrans().GetChild(0);
		}

		// What shows, each time it changes, while the chapter's BGM plays.
		public static List<string> Play(Func<string> shown, int frames)
		{
			List<string> seen = new List<string> { shown() };
			BGMManager.Get("1BGM4").BGM_Play();
			for (int i = 0; i < frames; i++)
			{
				StandIn.Frame();
				if (shown() != seen[seen.Count - 1]) seen.Add(shown());
			}
			return seen;
		}
	}
}
