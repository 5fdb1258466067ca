using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 13: the scenes made for testing the game: a chapter's debug scene jumps into that chapter; the
// sound test plays its list.
public class DebugSceneTest
{
	[Fact]
	public void AChaptersDebugSceneStartsThatChapterAtItsFirstRoutine()
	{
		Start.Game();
		SceneManager.LoadScene("DebugChapter_01_Dec");
		List<string> sounds = Sounds(300);

		Assert.Equal(SystemManager.Chapter.T01_Decoyman, SystemManager.GetChapter());
		Assert.Equal("SRF_SM_S01P06S01_2010", MessageManager.GetData("SRF_SM_S01P06S01_2010").messageEN);
		// Routine 0 hands on to the first scene, which starts with its sound.
		Assert.StartsWith("SE_BATTING@", sounds[0]);

		// Spe's routine 0 leaves the talk before any line has opened the message window, then readies
		// the window and puts up the room.
		Start.Game();
		SceneManager.LoadScene("DebugChapter_02_Spe");
		Assert.True(StandIn.RunUntil(() => GameObject.Find("b2_2_room_0101") != null, 300));
	}

	[Fact]
	public void TheSoundTestPlaysItsListOneASecondTwice()
	{
		Start.Game();
		SceneManager.LoadScene("SoundPlayerTest");
		Assert.Equal(new[] { "SE_DIAL_PUSH@0", "SE_CHIME@1", "SE_ENTER2@2", "SE_DIAL_PUSH@4", "SE_CHIME@5", "SE_ENTER2@6" }, Sounds(8 * 60));
	}

	// The sounds started over the frames, each with the second it started in.
	static List<string> Sounds(int frames)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		List<string> sounds = new List<string>();
		Console.SetOut(output);
		try
		{
			for (int frame = 0; frame < frames; frame++)
			{
				StandIn.Frame();
				foreach (string line in output.ToString().Split('\n'))
				{
					if (line.StartsWith("[sound] ")) sounds.Add(line.Substring(8).Trim() + "@" + frame / 60);
				}
				output.GetStringBuilder().Clear();
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		return sounds;
	}
}
