using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scenes made for testing the game: a chapter's debug scene jumps into that chapter; the
// sound test plays its list.
public class DebugSceneTest
{
	// Each chapter's debug scene runs the routine that the chapter's own Launch runs, and plays on
	// from it with no exception.
	[Fact]
	public void EachChaptersDebugSceneRunsTheRoutineItsLaunchRuns()
	{
		for (var mode = SilverDebug.DebugOperator.Mode.DebugChapter_00_Lun; mode <= SilverDebug.DebugOperator.Mode.DebugChapter_P6_YAMI; mode++)
		{
			Start.Game();
			string debug = Play.Output(() => { SceneManager.LoadScene(mode.ToString()); StandIn.RunFrames(120); });

			// The same chapter in the game scene, launched as the chapter menu launches it.
			SystemManager.Chapter chapter = SystemManager.GetChapter();
			Start.Game();
			SceneManager.LoadScene("Game");
			StandIn.Frame();
			SystemManager.SetChapter(chapter);
			ISilverChapter script = SystemManager.LoadChapterData();
			StandIn.Frame();
			string launched = Play.Output(script.Launch);
			string first = launched.Substring(launched.IndexOf("[log] EventCall: ")).Split('\n')[0];
			Assert.Contains(first + "\n", debug);
		}
	}

	[Fact]
	public void TheSoundTestPlaysItsListOneASecondTwice()
	{
		Start.Game();
		SceneManager.LoadScene("SoundPlayerTest");
		List<string> sounds = Sounds(8 * 60);
		// The list the scene gives the test, each started in turn a second apart, then again.
		string[] list = Array.ConvertAll((string[])typeof(Test.SoundPlayerTest).GetField("audioClipResourceFolder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UnityEngine.Object.FindObjectOfType<Test.SoundPlayerTest>()), Path.GetFileName);
		List<string> expected = new List<string>();
		for (int i = 0; i < 2 * list.Length; i++) expected.Add(list[i % list.Length] + "@" + (i + i / list.Length));
		Assert.Equal(expected, sounds);
	}

	// The sounds started over the frames, each with the second it started in.
	static List<string> Sounds(int frames)
	{
		List<string> sounds = new List<string>();
		for (int frame = 0; frame < frames; frame++)
		{
			foreach (string line in Play.Output(StandIn.Frame).Split('\n'))
			{
				if (line.StartsWith("[sound] ")) sounds.Add(line.Substring(8).Trim() + "@" + frame / 60);
			}
		}
		return sounds;
	}
}
