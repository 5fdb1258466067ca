using System;
using System.Collections.Generic;
using SilverChapter;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 3: the chapter menu (ChapterManager.Load) plays the chosen chapter: "Empty", then "Game", where
// the chapter's script wakes (its routines registered), is launched, and its first routine runs.
public class ChapterMenuTest
{
	[Fact]
	public void ChoosingAChapterLoadsTheGameAndRunsItsFirstRoutine()
	{
		Start.Clean();
		ChapterManager.Reset();
		new ChapterManager.SaveData
		{
			chapterListOpened = new[] { SystemManager.Chapter.T00_Lunatic, SystemManager.Chapter.T01_Decoyman },
			chapterListFinished = new[] { SystemManager.Chapter.T00_Lunatic }
		}.LoadChapterData();
		ChapterManager.Load();
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "ChapterMenu", 60));
		StandIn.RunFrames(60);

		// The left story's list opens on its last chapter; Submit plays it.
		StandIn.TapButton("SubmitKeyOnly");
		StandIn.RunFrames(60);
		StandIn.TapButton("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Empty", 300));
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Game", 600));
		Assert.True(StandIn.RunUntil(() => SystemManager.Instance.GetComponent<DecScript>() != null, 600));
		Assert.Equal(SystemManager.Chapter.T01_Decoyman, SystemManager.GetChapter());

		// Its routines run on from the first one to the chapter's opening scene, which shows where it
		// starts in the texts of the chapter's data.
		Assert.True(StandIn.RunUntil(() => Array.Exists(UnityEngine.Object.FindObjectsOfType<InformationItem>(), item => item.GetText() == "STR_AREA_C4"), 600));
	}
}

// A chapter launched as the chapter menu launches it, then played a frame at a time, keeping the
// tags of the messages spoken and the routines run.
static class Story
{
	public static readonly List<string> Spoken = new List<string>();
	public static readonly HashSet<int> Ran = new HashSet<int>();

	public static void Launch<T>(SystemManager.Chapter chapter) where T : Component
	{
		Spoken.Clear();
		Ran.Clear();
		Start.Clean();
		ChapterManager.Reset();
		ChapterManager.PlayChapter(chapter);
		Assert.True(StandIn.RunUntil(() => SystemManager.Instance != null && SystemManager.Instance.GetComponent<T>() != null, 1200));
	}

	public static bool Until(Func<bool> done, int frames)
	{
		return StandIn.RunUntil(() =>
		{
			string tag = MessageWindowManager.Instance.messageTag;
			if (!string.IsNullOrEmpty(tag) && (Spoken.Count == 0 || Spoken[Spoken.Count - 1] != tag)) Spoken.Add(tag);
			for (int i = 0; i <= 107; i++) if (ScriptManager.GetEventState(i)) Ran.Add(i);
			return done();
		}, frames);
	}

	// Plays as the player reads: Submit every 20 frames until done; the message tags the window shows
	// from then on.
	public static List<string> Read(Func<bool> done, int maxFrames)
	{
		List<string> spoken = new List<string>();
		MessageWindowManager window = UnityEngine.Object.FindObjectOfType<MessageWindowManager>();
		string last = window.messageTag;
		for (int frame = 0; frame < maxFrames && !done(); frame++)
		{
			if (frame % 20 == 0) StandIn.TapButton("Submit");
			StandIn.Frame();
			if (window.messageTag != last) spoken.Add(last = window.messageTag);
		}
		Assert.True(done());
		return spoken;
	}

	// A button pressed as the player does, with time to act on it.
	public static void Press(string button)
	{
		StandIn.TapButton(button);
		Until(() => false, 60);
	}

	// The player goes down the mail list to its return and leaves it.
	public static void LeaveMailList()
	{
		for (int i = 0; i < 4; i++) Press("down");
		Press("SubmitKeyOnly");
	}

	// Runs a routine as the room, the stage or the menu starts it, to its end.
	public static void Run(int routine)
	{
		ScriptManager.EventCall(routine);
		Assert.True(Until(() => !ScriptManager.GetEventState(routine), 20000));
	}

	// Whether the chapter counts as finished in the progress the chapter menu keeps.
	public static bool Finished(SystemManager.Chapter chapter)
	{
		ChapterManager.SaveData progress = new ChapterManager.SaveData();
		progress.Save();
		return Array.IndexOf(progress.chapterListFinished, chapter) >= 0;
	}
}
