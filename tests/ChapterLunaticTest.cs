using UnityEngine;
using Xunit;

// Job 4, chapter T00 (LunScript): the password checker, left with its exit, opens the chapter; the
// opening's stages (LUN_SCN_DOTE, DOTE2, TOWER) run on to the tower's first floor (routines 1, 2,
// 5, 6), where the player has the menu. The stairs up take the player on only once the plate and
// the control panel have been looked into and the magazine taken.
public class ChapterLunaticTest
{
	static void Step(string button)
	{
		StandIn.TapButton(button);
		StandIn.RunFrames(5);
		Assert.True(StandIn.RunUntil(() => !SolneVik.Window3DGeneric<int>.IsCameraMove() && !ScriptManager.GetEventState(8), 600));
	}

	[Fact]
	public void TheCheckerOpensTheChapterAndTheStairsWaitForTheFirstFloorsClues()
	{
		Story.Launch<LunScript>(SystemManager.Chapter.T00_Lunatic);
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(0), 600));
		StandIn.RunFrames(300);
		Assert.False(MiniGameManager.GetTaskPwChkerFinish());
		StandIn.TapButton("Cancel");
		Assert.True(StandIn.RunUntil(() => MiniGameManager.GetTaskPwChkerFinish(), 300));

		Assert.True(StandIn.RunUntil(() => Object.FindObjectOfType<MessageWindowManager>().messageTag == "SRF_NA_S00P00S00_0000", 600));
		Assert.Equal(1, FlagManager.GetValue(0));
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(1), 20000));
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(2), 20000));
		Assert.True(StandIn.RunUntil(() => SolneVik.Window3DGeneric<int>.IsLoaded("LUN_SCN_TOWER1F") && !ScriptManager.GetEventState(2), 6000));
		Assert.True(SilverMenu.MenuTool.GetSelectable("TOOL_GUN"));
		Assert.Equal(LunConst.SCN_TOWER1F_ENTER, SolneVik.Window3DGeneric<int>.GetCameraViewpointIndex());
		StandIn.RunFrames(120);
		StandIn.TapButton("m");
		StandIn.RunFrames(60);
		Step("up");
		Assert.Equal(LunConst.SCN_TOWER1F_STAIR, SolneVik.Window3DGeneric<int>.GetCameraViewpointIndex());

		// Up the stairs before the clues: the move is called off and a line says why.
		Step("up");
		Assert.Equal("SRF_SA_DUMMY2", Object.FindObjectOfType<MessageWindowManager>().messageTag);
		Assert.Equal(LunConst.SCN_TOWER1F_STAIR, SolneVik.Window3DGeneric<int>.GetCameraViewpointIndex());
		Assert.False(SolneVik.Window3DGeneric<int>.IsLoaded("LUN_SCN_TOWER2F"));

		// The plate, the control panel and the magazine, as their blocks run them.
		Story.Run(11);
		Story.Run(18);
		Story.Run(19);
		Assert.True(SilverMenu.MenuTool.GetSelectable("TOOL_MAGAZINE"));
		StandIn.TapButton("up");
		Assert.True(StandIn.RunUntil(() => SolneVik.Window3DGeneric<int>.IsLoaded("LUN_SCN_TOWER2F") && FlagManager.GetValue(3) == 1 && SilverMenu.Menu.isEnabled, 6000));
		Assert.False(SolneVik.Window3DGeneric<int>.IsLoaded("LUN_SCN_TOWER1F"));
	}
}
