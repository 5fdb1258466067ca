using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The visual scenes a chapter shows (VisualSceneManager): each made from the chapter's
// VisualScene/ prefab into a free window of the three, opened, faded and closed as the chapter's
// routine waits, and destroyed to free its window.
public class VisualSceneTest
{
	[Fact]
	public void AChapterShowsAVisualSceneFadesItInAndTakesItAway()
	{
		Talk.Game();
		SystemManager.SetChapter(SystemManager.Chapter.T03_Parade);
		List<string> steps = new List<string>();
		ScriptManager.EventCall(ScriptManager.AddFunc(() => Scene(steps)));
		StandIn.RunFrames(200);

		Assert.Equal(new[]
		{
			"created VS322 in VisualWindow1, VS321 in VisualWindow2",
			"opened WINDOW_OPENED black",
			"faded in WINDOW_OPENED clear",
			"closed WINDOW_CLOSED",
			"destroyed: VS320 in VisualWindow1",
		}, steps);
	}

	static IEnumerator Scene(List<string> steps)
	{
		VisualSceneManager.Create("VS322");
		VisualSceneManager.Create("VS321");
		steps.Add("created VS322 in " + Slot("VS322") + ", VS321 in " + Slot("VS321"));
		VisualSceneManager.SetWH("VS322", 100, 100);
		VisualSceneManager.FadeOut("VS322", 0, true);
		VisualSceneManager.OpenB("VS322");
		yield return null;
		steps.Add("opened " + VisualSceneManager.GetState(0) + " " + Cover("VisualWindow1"));
		VisualSceneManager.FadeIn("VS322", 60, true);
		yield return null;
		steps.Add("faded in " + VisualSceneManager.GetState(0) + " " + Cover("VisualWindow1"));
		VisualSceneManager.CloseB("VS322");
		yield return null;
		steps.Add("closed " + VisualSceneManager.GetState(0));
		VisualSceneManager.Destroy("VS322");
		VisualSceneManager.Create("VS320");
		steps.Add("destroyed: VS320 in " + Slot("VS320"));
	}

	[Fact]
	public void AFaceLockedOnAVisualSceneIsFramedWhereTheChapterSetsIt()
	{
		Talk.Game();
		SystemManager.SetChapter(SystemManager.Chapter.T03_Parade);
		VisualSceneManager.Create("VS322");
		VisualSceneManager.SetAllocMode("VS322", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS322", 20, 50);
		VisualSceneManager.SetWH("VS322", 100, 100);
		VisualSceneManager.OpenIM("VS322");
		// A speaker the chapter adds, its frame set over the scene (in the original screen's units).
		FaceManager.Create("KOTOBUKI");
		FaceManager.SetLockOnX("KOTOBUKI", 11);
		FaceManager.SetLockOnY("KOTOBUKI", 60);
		FaceManager.SetLockOnW("KOTOBUKI", 48);
		FaceManager.SetLockOnH("KOTOBUKI", 120);
		FaceManager.SetLockOnFlag("KOTOBUKI", true);
		FaceManager.SetLockOnWindow("KOTOBUKI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		Talk.Run("TALK_KOTOBUKI");
		StandIn.RunFrames(60);

		// The frame stands over the scene's window at the offset set, y up; no face window opens.
		RectTransform frame = FaceWindowManager.Instance.manualFrame.GetComponent<RectTransform>();
		Assert.Equal(new Vector2(120f + 66f, -150f - 180f), frame.anchoredPosition);
		Assert.Equal(new Vector2(288f, 360f), frame.sizeDelta);
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, FaceWindowManager.Instance.window.GetState());
	}

	// The window of the three (VisualWindow1 to 3) that holds the scene.
	static string Slot(string scene)
	{
		return GameObject.Find(scene + "(Clone)").GetComponentInParent<FilmWindowBase>().name;
	}

	// The window's black cover: black, clear, or on its way.
	static string Cover(string window)
	{
		float alpha = GameObject.Find(window).transform.Find("Body/Fade").GetComponent<UnityEngine.UI.Image>().color.a;
		return alpha == 1f ? "black" : alpha == 0f ? "clear" : "fading";
	}
}
