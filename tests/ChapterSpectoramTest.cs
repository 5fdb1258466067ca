using System.Collections.Generic;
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
		Story.Launch<SpeScript>(SystemManager.Chapter.T02_Spectoram);
		Assert.True(Story.Until(() => ScriptManager.GetEventState(1), 600));
		Assert.True(Story.Until(() => !ScriptManager.GetEventState(1), 3000));
		Assert.Equal("Spc_Ev_S2_Start_0", Story.Spoken[0]);
		Assert.Contains("Spc_Ev_S2_Start_11", Story.Spoken);
		Assert.True(MenuTool.GetSelectable("TOOL_KICHI_MAP"));

		// Process 1 holds until the opening ends; the talk of the later processes follows it.
		Assert.True(InAkirasRoom());
		Assert.True(Story.Spoken.IndexOf("Spc_AkiraRoom_0") > Story.Spoken.IndexOf("Spc_Ev_S2_Start_11"));
		Assert.Contains("Spc_Typhoon1F_1", Story.Spoken);
		Assert.Contains("Spc_RoomKou_1", Story.Spoken);
		Assert.Equal(5, FlagManager.GetValue(SpeConst.WORKNOWPROC));
		Assert.True(SolneVik.Window3DGeneric<int>.IsOpen("SPC_2_AKIRA_ROOM"));
	}

	// In the room the player's choices decide what is said: answer A (flag 14) opens the exit talk and
	// changes the time-over line, and Kichi's map from the tool list unlocks the way to process 6.
	[Fact]
	public void AnswerAAndKichisMapChangeWhatTheRoomLeadsTo()
	{
		Story.Launch<SpeScript>(SystemManager.Chapter.T02_Spectoram);
		Assert.True(InAkirasRoom());

		Story.Run(46);
		Story.Run(79);
		Assert.DoesNotContain("Spc_AkiraRoom_Exit_0", Story.Spoken);
		Assert.Contains("Spc_AnsTimeOver_1", Story.Spoken);
		Story.Run(76);
		Assert.Equal(1, FlagManager.GetValue(14));
		Story.Run(46);
		Story.Run(79);
		Assert.Contains("Spc_AkiraRoom_Exit_2", Story.Spoken);
		Assert.Contains("Spc_AnsTimeOver_0", Story.Spoken);

		List<MenuTool.ToolInfo> tools = new List<MenuTool.ToolInfo>();
		MenuTool.GetActiveTool(tools);
		MenuTool.ToolInfo map = Assert.Single(tools);
		Assert.Equal("TOOL_KICHI_MAP", map.key);
		Story.Run(map.eventFunctionId);
		Assert.Contains("Spc_Tool_KichiMap_1", Story.Spoken);
		Assert.Equal(1, FlagManager.GetValue(10));
	}

	// Process 5 (routine 6) has put up Akira's room, with the menu in the player's hands.
	static bool InAkirasRoom()
	{
		return Story.Until(() => ScriptManager.GetEventState(6) && Menu.isEnabled && SolneVik.Window3DGeneric<int>.IsOpen("SPC_2_AKIRA_ROOM"), 20000);
	}
}
