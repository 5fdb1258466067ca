using System;
using System.Collections.Generic;
using SilverChapter;
using SilverMenu;
using UnityEngine;
using Xunit;

// Job 4, chapter T02: launched as the chapter menu does, the opening (routine 1, from Launch) speaks
// its lines from the chapter's data and leaves the map tool usable; Start's chain waits for it, hands
// the player the menu and runs each process's routines on to process 5, Akira's room.
public class ChapterSpectoramTest
{
	[Fact]
	public void TheOpeningThenEachProcessRunsOnToAkirasRoom()
	{
		Spe.Launch();
		Assert.True(Spe.Until(() => ScriptManager.GetEventState(1), 600));
		Assert.True(Spe.Until(() => !ScriptManager.GetEventState(1), 3000));
		Assert.Equal("Spc_Ev_S2_Start_0", Spe.Spoken[0]);
		Assert.Contains("Spc_Ev_S2_Start_11", Spe.Spoken);
		Assert.True(MenuTool.GetSelectable("TOOL_KICHI_MAP"));

		// Process 1 holds until the opening ends; the talk of the later processes follows it.
		Assert.True(Spe.InAkirasRoom());
		Assert.True(Spe.Spoken.IndexOf("Spc_AkiraRoom_0") > Spe.Spoken.IndexOf("Spc_Ev_S2_Start_11"));
		Assert.Contains("Spc_Typhoon1F_1", Spe.Spoken);
		Assert.Contains("Spc_RoomKou_1", Spe.Spoken);
		Assert.Equal(5, FlagManager.GetValue(SpeConst.WORKNOWPROC));
		Assert.True(SolneVik.Window3DGeneric<int>.IsOpen("SPC_2_AKIRA_ROOM"));
	}

	// In the room the player's choices decide what is said: answer A (flag 14) opens the exit talk and
	// changes the time-over line, and Kichi's map from the tool list unlocks the way to process 6.
	[Fact]
	public void AnswerAAndKichisMapChangeWhatTheRoomLeadsTo()
	{
		Spe.Launch();
		Assert.True(Spe.InAkirasRoom());

		Spe.Run(46);
		Spe.Run(79);
		Assert.DoesNotContain("Spc_AkiraRoom_Exit_0", Spe.Spoken);
		Assert.Contains("Spc_AnsTimeOver_1", Spe.Spoken);
		Spe.Run(76);
		Assert.Equal(1, FlagManager.GetValue(14));
		Spe.Run(46);
		Spe.Run(79);
		Assert.Contains("Spc_AkiraRoom_Exit_2", Spe.Spoken);
		Assert.Contains("Spc_AnsTimeOver_0", Spe.Spoken);

		List<MenuTool.ToolInfo> tools = new List<MenuTool.ToolInfo>();
		MenuTool.GetActiveTool(tools);
		MenuTool.ToolInfo map = Assert.Single(tools);
		Assert.Equal("TOOL_KICHI_MAP", map.key);
		Spe.Run(map.eventFunctionId);
		Assert.Contains("Spc_Tool_KichiMap_1", Spe.Spoken);
		Assert.Equal(1, FlagManager.GetValue(10));
	}
}

// Plays the chapter a frame at a time, keeping the tags of the messages the window speaks.
static class Spe
{
	public static readonly List<string> Spoken = new List<string>();

	public static void Launch()
	{
		Spoken.Clear();
		Start.Clean();
		ChapterManager.PlayChapter(SystemManager.Chapter.T02_Spectoram);
		Assert.True(StandIn.RunUntil(() => SystemManager.Instance != null && SystemManager.Instance.GetComponent<SpeScript>() != null, 600));
	}

	public static bool Until(Func<bool> done, int frames)
	{
		return StandIn.RunUntil(() =>
		{
			string tag = MessageWindowManager.Instance.messageTag;
			if (!string.IsNullOrEmpty(tag) && (Spoken.Count == 0 || Spoken[Spoken.Count - 1] != tag)) Spoken.Add(tag);
			return done();
		}, frames);
	}

	// Process 5 (routine 6) has put up Akira's room, with the menu in the player's hands.
	public static bool InAkirasRoom()
	{
		return Until(() => ScriptManager.GetEventState(6) && Menu.isEnabled && SolneVik.Window3DGeneric<int>.IsOpen("SPC_2_AKIRA_ROOM"), 20000);
	}

	// Runs a routine as the stage or the menu starts it, to its end.
	public static void Run(int routine)
	{
		ScriptManager.ExecFunc(routine);
		Assert.True(Until(() => !ScriptManager.GetEventState(routine), 3000));
	}
}
