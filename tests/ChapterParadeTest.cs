using SilverMenu;
using UnityEngine;
using Xunit;

// Job 4, chapter T03: launched as the chapter menu does, Launch runs routine 0 and Start routine 2,
// which walks in, hands the player the menu and loads the first stage, H21010. The precinct scene
// (routine 10), started as the Yuki-home scene hands over to it, speaks from the chapter's data,
// opens its stages and goes on through the curtain (56) to the headquarters.
public class ChapterParadeTest
{
	[Fact]
	public void TheMainRoutineGivesTheFirstStageAndThePrecinctSceneFollows()
	{
		Story.Launch<ParScript>(SystemManager.Chapter.T03_Parade);
		Assert.True(Story.Until(() => ScriptManager.GetEventState(0) && ScriptManager.GetEventState(2), 600));
		Assert.True(Story.Until(() => !ScriptManager.GetEventState(2), 1200));
		Assert.True(Menu.isEnabled);
		Assert.True(SolneVik.Window3DGeneric<int>.IsLoaded("H21010"));

		Precinct(40, 41, 0);
		Assert.True(Story.Until(() => Story.Spoken.Contains("SRF_NK_S03P03S01_0000"), 3000));
		Assert.Equal("SRF_KS_S03P03S01_0000", Story.Spoken[0]);
		Assert.True(SolneVik.Window3DGeneric<int>.IsLoaded("PAR__24_ROOM"));
		Assert.True(Story.Until(() => ScriptManager.GetEventState(56), 600));
		Assert.True(Story.Until(() => Story.Spoken.Contains("SRF_SM_S03P03S02_0020"), 3000));
		Assert.True(SolneVik.Window3DGeneric<int>.IsLoaded("PAR_SO_HONBU"));
		Assert.False(SolneVik.Window3DGeneric<int>.IsLoaded("PAR__24_ROOM"));
	}

	// Routine 10 plays the part of the precinct its caller's progress value (9) names: 1, set after
	// the headquarters meeting, is the return talk in the room, which gives the player the menu back.
	[Fact]
	public void TheProgressValueChoosesThePartOfThePrecinctScene()
	{
		Story.Launch<ParScript>(SystemManager.Chapter.T03_Parade);
		Assert.True(Story.Until(() => SolneVik.Window3DGeneric<int>.IsLoaded("H21010") && !ScriptManager.GetEventState(2), 1800));

		BGMManager.Create("3BGM4");
		BGMManager.Get("3BGM4").Open();
		Precinct(60, 61, 1);
		Assert.True(Story.Until(() => !ScriptManager.GetEventState(10), 3000));
		Assert.Equal("SRF_MR_S03P06S02_0000", Story.Spoken[0]);
		Assert.Contains("SRF_SM_S03P06S02_0010", Story.Spoken);
		Assert.DoesNotContain("SRF_KS_S03P03S01_0000", Story.Spoken);
		Assert.True(Menu.isEnabled);
		Assert.True(SolneVik.Window3DGeneric<int>.IsLoaded("PAR__24_ROOM"));
	}

	// The precinct scene started as its callers start it: the subtitle pair (7, 8) and the progress
	// value (9), then routine 10.
	static void Precinct(int left, int right, int progress)
	{
		FlagManager.SetValue(7, left);
		FlagManager.SetValue(8, right);
		FlagManager.SetValue(9, progress);
		ScriptManager.EventCall(10);
	}
}
