using UnityEngine;
using Xunit;
using W3D = SolneVik.Window3DGeneric<int>;

// Job 4, chapter T00 (LunScript), launched as the chapter menu does: the password checker left with
// its exit, the opening read on to the tower; then the tower played by input (m and the arrows,
// lookdown and c for a block, the locks' words), floor by floor up to the roof.
public class ChapterLunaticTest
{
	// A button, then Submit to read on until the player has the menu again and no routine runs.
	static void Go(string button, int frames = 3000)
	{
		StandIn.TapButton(button);
		int n = 0;
		Assert.True(Story.Until(() =>
		{
			if (++n % 20 != 0) return false;
			if (SilverMenu.Menu.isEnabled && !W3D.IsCameraMove() && ScriptManager.GetExecEventCount() == 0) return true;
			StandIn.TapButton("Submit");
			return false;
		}, frames));
	}

	// The block the player faces, looked down at and chosen from the contacts.
	static void Block(string choose = "SubmitKeyOnly")
	{
		StandIn.TapButton("lookdown");
		StandIn.RunFrames(60);
		StandIn.TapButton("c");
		StandIn.RunFrames(60);
		if (choose != null) Go(choose);
	}

	// A lock's word, in the letters of the language it is shown in, chosen with right and entered.
	static void Lock(string en, string jp)
	{
		Block(null);
		StandIn.TapButton("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => Task_Pwin.Instance != null && Task_Pwin.GetState() == Task_Pwin.State.LoopStart, 600));
		string[] codes = Play.Get<string[]>(Task_Pwin.Instance, "choiceCode");
		foreach (char letter in SystemManager.GetLanguage() == SystemManager.Language.JAPANESE ? jp : en)
		{
			int k = System.Array.IndexOf(codes, letter.ToString()) - Play.Get<int>(Task_Pwin.Instance, "choiceIndex");
			for (k = (k + codes.Length) % codes.Length; k > 0; k--) Play.Tap("right");
			Play.Tap("SubmitKeyOnly");
		}
		Play.Tap("down");
		Go("SubmitKeyOnly");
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
		Go("Submit", 40000);
		Assert.True(W3D.IsLoaded("LUN_SCN_TOWER1F"));

		// 1F: the stairs refuse the player until the plate, the panel and the magazine are taken.
		StandIn.TapButton("m");
		StandIn.RunFrames(60);
		Go("up");
		Go("up");
		Assert.Contains("SRF_SA_DUMMY2", Story.Spoken);
		Assert.Equal(LunConst.SCN_TOWER1F_STAIR, At());
		Go("down");
		Go("up");
		Go("right");
		Block();
		Go("left");
		Block();
		Go("left");
		Block();
		Assert.True(SilverMenu.MenuTool.GetSelectable("TOOL_MAGAZINE"));
		Go("left");
		Go("up");
		Go("up");
		Assert.True(W3D.IsLoaded("LUN_SCN_TOWER2F") && !W3D.IsLoaded("LUN_SCN_TOWER1F"));

		// 2F: the left door stays shut until its lock takes its word; the pane lies behind it.
		Go("left");
		Go("up");
		Assert.Contains("MES_LOCK", Story.Spoken);
		Lock("EGVTNKYBJ", "D2A6");
		Go("up");
		Block();
		Assert.True(SilverMenu.MenuTool.GetSelectable("TOOL_HANDYCONPANE"));
		Go("down");
		Go("up");
		Go("up");
		Assert.Contains("SRF_SA_S00P03S02_0080", Story.Spoken);
		Lock("BDUIQUZWSYD", "BBCFBCC3B8C0DEBBB2");
		Go("up");
		Assert.Equal(LunConst.SCN_TOWER2F_YAYOI_FIND_VP, At());
		Go("down");
		Go("up");
		Go("up");
		Go("right");
		Go("up");
		Go("up");
		Assert.True(W3D.IsLoaded("LUN_SCN_TOWER3F"));

		// 3F, down and back: the player comes back where the stairs up left him.
		Go("down");
		Go("up");
		Assert.Equal(LunConst.SCN_TOWER2F_LIGHTPOWER_VP, At());
		Go("down");
		Go("up");
		Go("up", 6000);
		Go("up", 6000);
		Go("left");
		Go("up");
		Assert.True(W3D.IsLoaded("LUN_SCN_TOWERROOF"));
		Assert.Equal(3, FlagManager.GetValue(3));
		Assert.Superset(new System.Collections.Generic.HashSet<int> { 11, 18, 19, 8, 23, 26, 31, 34, 28, 27, 32, 33, 25, 38, 39, 43, 44, 45, 40, 53 }, Story.Ran);
	}
}
