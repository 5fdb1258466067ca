using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 13: the scenes made for testing the game: the sound test plays its list.
public class DebugSceneTest
{
	[Fact]
	public void TheSoundTestPlaysItsListOneASecondTwice()
	{
		Start.Game();
		SceneManager.LoadScene("SoundPlayerTest");
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		List<string> sounds = new List<string>();
		Console.SetOut(output);
		try
		{
			for (int frame = 0; frame < 8 * 60; frame++)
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
		Assert.Equal(new[] { "SE_DIAL_PUSH@0", "SE_CHIME@1", "SE_ENTER2@2", "SE_DIAL_PUSH@4", "SE_CHIME@5", "SE_ENTER2@6" }, sounds);
	}
}
