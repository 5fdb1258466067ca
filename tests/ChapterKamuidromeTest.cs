using System.Collections.Generic;
using SilverMenu;
using SolneVik;
using UnityEngine;
using Xunit;

// Job 4 for T04 Kamuidrome: launched as the chapter menu does, EV_START calls routines 1 to 10, among
// them os at 3 (the furuya building, entered there by S4_EV_LOAD) and Main at 6 (the ward building);
// each plays its scenes by flag 1 and hands on to the next by event number.
public class ChapterKamuidromeTest
{
	[Fact]
	public void TheLaunchPlaysTheFuruyaAndWardScenesUntilTheFuruyaRoomIsFree()
	{
		Story.Launch<KamScript>(SystemManager.Chapter.T04_Kamuidrome);
		List<string> spoken = Story.Read(() => FlagManager.GetValue(1) == 5 && !ScriptManager.GetEventState(3), 20000);

		// Both first visits speak from the chapter's message data.
		Assert.Contains("SRF_FR_S4P02S01_0000", spoken);
		Assert.Contains("SRF_NK_S4P03S01_0000", spoken);
		// The ward building calls itself again as event 6 with flag 1 at 2, shows the flyer and makes
		// it a usable tool.
		Assert.Contains("SRF_NK_S4P03S01_0240", spoken);
		Assert.True(MenuTool.GetSelectable("TOOL_FLYER"));
		// The furuya building goes on as event 3 with flag 1 at 1 (the chat), then 3 (Sumikusa, event
		// 23, speaking from the ak_/zakkyo blocks), and leaves flag 1 at 5 with the room window built.
		Assert.Contains("CHAT_S4P04S02_0000", spoken);
		Assert.Contains("zakkyo_sumi #start", spoken);
		Assert.Contains("SRF_KS_S4P06S02_0090", spoken);
		Assert.Equal(new[] { 5, 41, 58 }, new[] { FlagManager.GetValue(1), FlagManager.GetValue(3), FlagManager.GetValue(4) });
		Assert.True(Window3DGeneric<int>.IsLoaded("KAM_FURUYA_ROOM"));
	}

	[Fact]
	public void FlagOneChoosesTheScenesAndTheWardBuildingHandsOnToTheFuruyaRoom()
	{
		// Flag 1 at 5 (as a resumed game holds it): the furuya building only builds its room, the
		// ward building plays its fifth scene and hands on to event 3 with flag 1 at 4.
		Story.Launch<KamScript>(SystemManager.Chapter.T04_Kamuidrome);
		FlagManager.SetValue(1, 5);
		List<string> spoken = Story.Read(() => FlagManager.GetValue(1) == 4 && !ScriptManager.GetEventState(3) && !ScriptManager.GetEventState(6), 12000);

		Assert.Contains("SRF_NK_S4P05S01_0150", spoken);
		Assert.DoesNotContain(spoken, tag => tag.Contains("S4P02") || tag.Contains("S4P03"));
		Assert.Equal(new[] { 41, 55 }, new[] { FlagManager.GetValue(3), FlagManager.GetValue(4) });
		Assert.True(Window3DGeneric<int>.IsLoaded("KAM_FURUYA_ROOM"));
	}
}
