using UnityEngine;
using Xunit;
using W3D = SolneVik.Window3DGeneric<int>;

// Chapter T00 (LunScript), launched as the chapter menu does: the password checker left with
// its exit, the opening read on to the tower; then the tower played by input (m and the arrows,
// lookdown and c for a block, the locks' words), floor by floor up to the roof.
public class ChapterLunaticTest
{
	// The block the player faces, looked down at and chosen from the contacts.
	static void Block()
	{
		Story.Press("lookdown c", 60);
		Story.Play("SubmitKeyOnly");
	}

	// A lock's word, in the letters of the language it is shown in, chosen with right and entered.
	static void Lock(string en, string jp)
	{
		Story.Press("lookdown c", 60);
		StandIn.TapButton("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => Task_Pwin.Instance != null && Task_Pwin.GetState() == Task_Pwin.State.LoopStart, 600));
		string[] codes = Play.Get<string[]>(Task_Pwin.Instance, "choiceCode");
		foreach (char letter in SystemManager.GetLanguage() == SystemManager.Language.JAPANESE ? jp : en)
		{
			int k = System.Array.IndexOf(codes, letter.ToString()) - Play.Get<int>(Task_Pwin.Instance, "choiceIndex");
			for (k = (k + codes.Length) % codes.Length; k > 0; k--) Story.Press("right", 3);
			Story.Press("SubmitKeyOnly", 3);
		}
		Story.Press("down", 3);
		Story.Play("SubmitKeyOnly");
	}

	static int At() { return W3D.GetCameraViewpointIndex(); }

	[Fact]
	public void TheTowerIsPlayedFloorByFloorToTheRoof()
	{
		Story.Launch<LunScript>(SystemManager.Chapter.T00_Lunatic);
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(0), 600));
		StandIn.RunFrames(300);
		StandIn.TapButton("Cancel");
		Assert.True(StandIn.RunUntil(() => MiniGameManager.GetTaskPwChkerFinish(), 300));
		Story.Play("Submit");
		Assert.True(W3D.IsLoaded("LUN_SCN_TOWER1F"));

		// 1F: the stairs refuse the player until the plate, the panel and the magazine are taken.
		Story.Press("m", 60);
		Story.Play("up up");
		Assert.Contains("SRF_SA_DUMMY2", Story.Spoken);
		Assert.Equal(LunConst.SCN_TOWER1F_STAIR, At());
		Story.Play("down up right");
		Block();
		Story.Play("left");
		Block();
		Story.Play("left");
		Block();
		Assert.True(SilverMenu.MenuTool.GetSelectable("TOOL_MAGAZINE"));
		Story.Play("left up up");
		Assert.True(W3D.IsLoaded("LUN_SCN_TOWER2F") && !W3D.IsLoaded("LUN_SCN_TOWER1F"));

		// 2F: the left door stays shut until its lock takes its word; the pane lies behind it.
		Story.Play("left up");
		Assert.Contains("MES_LOCK", Story.Spoken);
		Lock("EGVTNKYBJ", "D2A6");
		Story.Play("up");
		Block();
		Assert.True(SilverMenu.MenuTool.GetSelectable("TOOL_HANDYCONPANE"));
		Story.Play("down up up");
		Assert.Contains("SRF_SA_S00P03S02_0080", Story.Spoken);
		Lock("BDUIQUZWSYD", "BBCFBCC3B8C0DEBBB2");
		Story.Play("up");
		Assert.Equal(LunConst.SCN_TOWER2F_YAYOI_FIND_VP, At());
		Story.Play("down up up right up up");
		Assert.True(W3D.IsLoaded("LUN_SCN_TOWER3F"));

		// 3F, down and back: the player comes back where the stairs up left him.
		Story.Play("down up");
		Assert.Equal(LunConst.SCN_TOWER2F_LIGHTPOWER_VP, At());
		Story.Play("down up up up left up");
		Assert.True(W3D.IsLoaded("LUN_SCN_TOWERROOF"));
		Assert.Equal(3, FlagManager.GetValue(3));
		Assert.Superset(new System.Collections.Generic.HashSet<int> { 11, 18, 19, 8, 23, 26, 31, 34, 28, 27, 32, 33, 25, 38, 39, 43, 44, 45, 40, 53 }, Story.Ran);
	}
}
