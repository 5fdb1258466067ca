using System.Collections.Generic;
using SolneVik;
using UnityEngine;
using Xunit;

// Job 4 for T05 Lifecut: launched as the chapter menu does, Launch runs routine 1 (E_1_1), and each
// scene hands on to the next by number (ExecFunc) up to the first floor of the building (E_3_3_1F),
// where the player looks around.
public class ChapterLifecutTest
{
	[Fact]
	public void TheLaunchPlaysTheOpeningScenesUpToTheFirstFloor()
	{
		Story.Launch<LifScript>(SystemManager.Chapter.T05_Lifecut);
		List<string> spoken = Story.Read(() => Window3DGeneric<int>.IsLoaded("LIF_SC_ECR1F") && !ScriptManager.IsRun(), 40000);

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
		Story.Launch<LifScript>(SystemManager.Chapter.T05_Lifecut);
		ScriptManager.EventStop(1);
		ScriptManager.ExecFunc(7);
		Story.Read(() => Window3DGeneric<int>.IsLoaded("LIF_SC_ECR1F") && !ScriptManager.IsRun(), 1200);

		// Its viewpoint events, as the stage calls them: the first visit speaks and sets the flag,
		// the next one says nothing.
		ScriptManager.EventCall(9);
		List<string> first = Story.Read(() => !ScriptManager.IsRun(), 1200);
		Assert.Equal(new[] { "SRF_NK_S05P03S03_0000", "SRF_NK_S05P03S03_0010" }, first);
		Assert.True(FlagManager.GetFlag(1));
		ScriptManager.EventCall(9);
		Assert.Empty(Story.Read(() => !ScriptManager.IsRun(), 1200));
	}
}
