using System;
using System.Collections.Generic;
using SilverChapter;
using SolneVik;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 4 for T05 Lifecut: launched as the chapter menu does, Launch runs routine 1 (E_1_1), and each
// scene hands on to the next by number (ExecFunc) up to the first floor of the building (E_3_3_1F),
// where the player looks around.
public class ChapterLifecutTest
{
	[Fact]
	public void TheLaunchPlaysTheOpeningScenesUpToTheFirstFloor()
	{
		Launch();
		List<string> spoken = Play(() => Window3DGeneric<int>.IsLoaded("LIF_SC_ECR1F") && !ScriptManager.IsRun(), 40000);

		// Scenes 1, 3, 4 and 5 speak from the chapter's message data; 2 is a video.
		Assert.Contains("SRF_TK_S05P01S01_0000", spoken);
		Assert.Contains("SRF_MN_S05P02S02_0000", spoken);
		Assert.Contains("SRF_NK_S05P03S01_0000", spoken);
		Assert.Contains("SRF_KT_S05P03S02_0120", spoken);
		// The first floor sets up its values and hands the menu to the player.
		Assert.Equal(new[] { 1, 3, 3, 1 }, new[] { FlagManager.GetValue(4), FlagManager.GetValue(19), FlagManager.GetValue(20), FlagManager.GetValue(21) });
	}

	[Fact]
	public void AFirstFloorTalkIsSpokenOnceAndRemembered()
	{
		// The first floor reached at once (its routine 7 run in place of the opening).
		Launch();
		ScriptManager.EventStop(1);
		ScriptManager.ExecFunc(7);
		Play(() => Window3DGeneric<int>.IsLoaded("LIF_SC_ECR1F") && !ScriptManager.IsRun(), 1200);

		// Its viewpoint events, as the stage calls them: the first visit speaks and sets the flag,
		// the next one says nothing.
		ScriptManager.EventCall(9);
		List<string> first = Play(() => !ScriptManager.IsRun(), 1200);
		Assert.Equal(new[] { "SRF_NK_S05P03S03_0000", "SRF_NK_S05P03S03_0010" }, first);
		Assert.True(FlagManager.GetFlag(1));
		ScriptManager.EventCall(9);
		Assert.Empty(Play(() => !ScriptManager.IsRun(), 1200));
	}

	// The chapter menu's way in: the title between two scenes, then the Game scene with the chapter's
	// script awake and launched.
	static void Launch()
	{
		Start.Clean();
		ChapterManager.PlayChapter(SystemManager.Chapter.T05_Lifecut);
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Game" && SystemManager.Instance.GetComponent<LifScript>() != null, 900));
	}

	// Plays as the player reads: Submit every 20 frames until done; the message tags the window shows
	// from then on.
	static List<string> Play(Func<bool> done, int maxFrames)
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
}
