using SilverMenu;
using UnityEngine;
using Xunit;

// Job 4, chapter P02 (RSPScript): launched as the chapter menu does, routine 1 sets up the typhoon
// building and hands over to routine 2, which brings the player to Tokio's room (story value 11);
// the room's computer (routine 88) then starts routine 3, which reads a memo and opens the mail
// list, and the chain runs on through the bar (routines 4 to 6) back to the room at value 21.
public class ChapterHanaTest
{
	[Fact]
	public void TheOpeningRunsToTheRoomAndTheComputerOnToTheNextDay()
	{
		Story.Launch<RSPScript>(SystemManager.Chapter.P02_RSP);
		Assert.True(Story.Until(() => ScriptManager.GetEventState(2), 600));
		Assert.True(Story.Until(() => !ScriptManager.GetEventState(2) && Menu.isEnabled, 6000));
		Assert.Contains("SRF_TK_S02T010_0000", Story.Spoken);
		Assert.Equal(11, FlagManager.GetValue(0));
		Assert.True(SolneVik.Window3DGeneric<int>.IsOpen("RSP_U_TKO_ROOM2"));

		ScriptManager.EventCall(88);
		Assert.True(Story.Until(() => Story.Ran.Contains(68) && RMailWindowManager.GetIsOperate() && RMailWindowManager.GetState() == RMailWindowManager.State.End, 6000));
		Assert.Contains(3, Story.Ran);
		Story.LeaveMailList();
		Assert.True(Story.Until(() => FlagManager.GetValue(0) == 21 && !ScriptManager.GetEventState(6) && Menu.isEnabled, 20000));
		Assert.Contains(4, Story.Ran);
		Assert.Contains(5, Story.Ran);
		Assert.True(SolneVik.Window3DGeneric<int>.IsOpen("RSP_U_TKO_ROOM2"));
	}

	// The room's objects choose from the story value: at 11 the tank (routine 90) and the telephone
	// (routine 89) only speak their lines; at 31 the computer starts routine 12, which leaves 312,
	// where the tank still has nothing to do and the telephone starts routine 13.
	[Fact]
	public void TheRoomsObjectsChooseTheNextSceneFromTheStoryValue()
	{
		Story.Launch<RSPScript>(SystemManager.Chapter.P02_RSP);
		Assert.True(Story.Until(() => Story.Ran.Contains(2) && !ScriptManager.GetEventState(2) && Menu.isEnabled, 6000));
		Story.Run(90);
		Story.Run(89);
		Assert.Contains("SRF_TK_SUI_00002", Story.Spoken);
		Assert.Contains("SRF_TK_TEL_00002", Story.Spoken);
		Assert.Equal(11, FlagManager.GetValue(0));
		Assert.DoesNotContain(3, Story.Ran);

		FlagManager.SetValue(0, 31);
		Story.Run(88);
		Assert.Contains(12, Story.Ran);
		Assert.Equal(312, FlagManager.GetValue(0));
		Story.Run(90);
		Assert.DoesNotContain(15, Story.Ran);
		Assert.Equal(312, FlagManager.GetValue(0));
		Story.Run(89);
		Assert.Contains(13, Story.Ran);
		Assert.Equal(313, FlagManager.GetValue(0));
	}
}
