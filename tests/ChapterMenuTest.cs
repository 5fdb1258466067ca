using System;
using System.Collections.Generic;
using System.Linq;
using SilverMenu;
using SolneVik;
using SilverChapter;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The chapter menu (ChapterManager.Load) plays the chosen chapter: "Empty", then "Game", where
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
		Story.Press("SubmitKeyOnly", 60);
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

// A chapter launched as the chapter menu launches it, then played by input a frame at a time,
// keeping the tags of the messages spoken and the routines run; the buttons every test presses.
static class Story
{
	public static readonly List<string> Spoken = new List<string>();
	public static readonly HashSet<int> Ran = new HashSet<int>();
	// The routines the chapter keeps running while the player has the menu.
	static int[] waiting;

	public static void Launch<T>(SystemManager.Chapter chapter, params int[] waitingRoutines) where T : Component
	{
		Spoken.Clear();
		Ran.Clear();
		waiting = waitingRoutines;
		Start.Clean();
		ChapterManager.Reset();
		ChapterManager.PlayChapter(chapter);
		Assert.True(StandIn.RunUntil(() => SystemManager.Instance != null && SystemManager.Instance.GetComponent<T>() != null, 1200));
	}

	public static bool Until(Func<bool> done, int frames = 6000)
	{
		return StandIn.RunUntil(() =>
		{
			// Once a game scene has been up (its message window and script manager).
			if (MessageWindowManager.Instance == null) return done();
			string tag = MessageWindowManager.Instance.messageTag;
			if (!string.IsNullOrEmpty(tag) && (Spoken.Count == 0 || Spoken[Spoken.Count - 1] != tag)) Spoken.Add(tag);
			for (int i = 0; i <= 107; i++) if (ScriptManager.GetEventState(i)) Ran.Add(i);
			return done();
		}, frames);
	}

	// Until the message window speaks the message of this key.
	public static bool Speaks(string key, int frames = 6000)
	{
		return Until(() => MessageWindowManager.Instance.message.messageJP == key, frames);
	}

	// The player's buttons (split at spaces), each pressed with frames to act on it and for the camera
	// to stop.
	public static void Press(string buttons, int frames = 30)
	{
		foreach (string button in buttons.Split(' '))
		{
			StandIn.TapButton(button);
			Until(() => false, frames);
			Until(() => !Window3DGeneric<int>.IsCameraMove(), 600);
		}
	}

	// Plays as the player reads: Submit every 20 frames until done; the message tags shown from then on.
	public static List<string> Read(Func<bool> done, int frames = 12000)
	{
		int from = Spoken.Count;
		for (int frame = 0; frame < frames && !done(); frame += 20)
		{
			StandIn.TapButton("Submit");
			Until(done, 20);
		}
		Assert.True(done());
		return Spoken.GetRange(from, Spoken.Count - from);
	}

	// The player has the menu to move with, the camera stands and no routine runs but the waiting ones.
	public static bool InHand()
	{
		return Menu.isEnabled && Menu.GetFlagValue(Menu.Flag.Operate) == 1 && !Window3DGeneric<int>.IsCameraMove()
			&& Common.WindowGeneric<int>.GetState() == FilmWindowBase.State.WINDOW_OPENED
			&& ScriptManager.GetExecEventCount() == waiting.Count(ScriptManager.GetEventState);
	}

	// Each button as the player presses it, times over, then read on until the player has had the menu
	// for a second; the message tags shown from the first button on.
	public static List<string> Play(string buttons, int times = 1)
	{
		int from = Spoken.Count;
		for (int i = 0; i < times; i++)
		{
			foreach (string button in buttons.Split(' '))
			{
				Press(button);
				Settle();
			}
		}
		return Spoken.GetRange(from, Spoken.Count - from);
	}

	// Reads on until the player has had the menu for a second.
	public static void Settle()
	{
		int inHand = 0;
		Read(() => (inHand = InHand() ? inHand + 1 : 0) >= 60, 40000);
	}

	// Once the menu is given back: the movement panel, a look down at the desk, the contact list,
	// down to the contact, and enter.
	public static void Pick(string title)
	{
		Assert.True(Until(() => Menu.isEnabled && !Window3DGeneric<int>.IsCameraMove()));
		StandIn.RunFrames(120);
		Press("m");
		if (Window3DGeneric<int>.GetCameraLook() != Camera3D.LookOption.DOWN) StandIn.TapButton("lookdown");
		Assert.True(Until(() => Window3DGeneric<int>.GetCameraLook() == Camera3D.LookOption.DOWN && !Window3DGeneric<int>.IsCameraMove(), 300));
		Press("c");
		for (int i = 0; i < 4 && !Focused(title); i++) Press("down", 20);
		Assert.True(Focused(title));
		Press("SubmitKeyOnly");
	}

	static bool Focused(string title)
	{
		return Array.Exists(UnityEngine.Object.FindObjectsOfType<SilverMenu.Internal.MenuContactButton>(), b => b.IsFocused() && b.ContactData.title == title);
	}

	// The player leaves the mail list the routine handed over: down to its return row, and enter.
	public static void LeaveMail()
	{
		Assert.True(Until(() => RMailWindowManager.GetIsOperate() && !RMailWindowManager.GetMailOpened(), 12000));
		Press("down down down down down down SubmitKeyOnly");
	}

	// Whether the chapter counts as finished in the progress the chapter menu keeps.
	public static bool Finished(SystemManager.Chapter chapter)
	{
		ChapterManager.SaveData progress = new ChapterManager.SaveData();
		progress.Save();
		return Array.IndexOf(progress.chapterListFinished, chapter) >= 0;
	}
}
