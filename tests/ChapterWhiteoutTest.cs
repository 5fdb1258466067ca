using Steamworks;
using UnityEngine;
using Xunit;

// Chapter T07 (WhiScript): its scenes run 2, 0, 1 and 3 on their own, to the loop under the
// shelter where the player has the menu.
public class ChapterWhiteoutTest
{
	static void LaunchToTheLoop()
	{
		Story.Launch<WhiScript>(SystemManager.Chapter.T07_Whiteout);
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(2), 600));
		Assert.True(StandIn.RunUntil(() => Object.FindObjectOfType<MessageWindowManager>().messageTag == "SRF_SR_S07P03S02_0000", 1200));
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(0), 6000));
		Assert.True(StandIn.RunUntil(() => SolneVik.Window3DGeneric<int>.IsLoaded("WHI_SCN_BAT_ROOM"), 600));
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(1), 6000));
		Assert.True(StandIn.RunUntil(() => SolneVik.Window3DGeneric<int>.IsLoaded("WHI_SCN_LOOP") && SilverMenu.Menu.isEnabled, 6000));
		StandIn.RunFrames(120);
		// The entry turned the camera round, to the way on.
		Assert.Equal(2, SolneVik.Window3DGeneric<int>.GetCameraDirection());
	}

	// The poster on the way on, looked down at and contacted, gives the flyer (routine 6), which the
	// implement menu then shows again (routine 7); walking on into the loop plays the chapter to its end.
	[Fact]
	public void ThePosterGivesTheFlyerAndWalkingIntoTheLoopPlaysTheChapterToItsEnd()
	{
		LaunchToTheLoop();
		Story.Press("m lookdown c SubmitKeyOnly", 90);
		Assert.True(ScriptManager.GetEventState(6));
		Assert.True(SteamUserStats.GetAchievement("ACH_25_WORD", out bool achieved) && achieved);
		Story.Press("Submit", 90);
		Assert.True(SilverMenu.MenuTool.GetSelectable("TOOL_FLYER") && !ScriptManager.GetEventState(6));
		Story.Press("i SubmitKeyOnly", 90);
		Assert.True(ScriptManager.GetEventState(7));
		Story.Press("Submit", 90);
		Assert.True(!ScriptManager.GetEventState(7) && SilverMenu.Menu.isEnabled);

		StandIn.TapButton("up");
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(5), 120));
		Assert.True(StandIn.RunUntil(() => FlagManager.GetValue(1) == 5, 6000));
		Assert.True(StandIn.RunUntil(() => Story.Finished(SystemManager.Chapter.T07_Whiteout), 6000));
		Assert.True(SteamUserStats.GetAchievement("ACH_TRANSMITTER_7_END", out achieved) && achieved);
	}

	// P04_LOOP, the way on's leave event, runs only for a step forward: turning away from the way on
	// leaves it too, and starts nothing.
	[Fact]
	public void TurningAwayFromTheWayOnDoesNotStartTheLoop()
	{
		LaunchToTheLoop();
		Story.Press("m right", 90);
		Assert.Equal(3, SolneVik.Window3DGeneric<int>.GetCameraDirection());
		Assert.False(ScriptManager.GetEventState(4) || ScriptManager.GetEventState(5));
		Assert.True(SilverMenu.Menu.isEnabled);
	}
}
