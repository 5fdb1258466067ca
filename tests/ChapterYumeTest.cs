using SilverMenu;
using UnityEngine;
using Xunit;

// Job 4, chapter P01 (RDEScript): launched as the chapter menu does, routine 1 hands over to the car
// and typhoon scenes of routine 2, which speak the tutorial's captions and hand the player the room;
// the tutorial (routine 3, which the room starts) opens the desktop, delivers and opens the first
// mail (routine 73) and leaves the story value at 12.
public class ChapterYumeTest
{
	[Fact]
	public void TheOpeningAndTheTutorialRunOnToTheRoom()
	{
		Story.Launch<RDEScript>(SystemManager.Chapter.P01_RDE);
		Assert.True(Story.Until(() => ScriptManager.GetEventState(2), 600));
		Assert.True(Story.Until(() => !ScriptManager.GetEventState(2) && Menu.isEnabled, 6000));
		Assert.Equal("SRF_TUTO_0000", Story.Spoken[0]);
		Assert.Contains("SRF_TUTO_0010", Story.Spoken);
		Assert.True(SolneVik.Window3DGeneric<int>.IsOpen("RDE_U_TKO_ROOM2"));
		Assert.Equal(0, FlagManager.GetValue(0));

		Story.Run(3);
		Assert.Contains("SRF_TUTO_0130", Story.Spoken);
		Assert.Contains(73, Story.Ran);
		// The tutorial mail is received and read: its value slot (73 less the chapter's 47) is 2.
		Assert.Equal(2, FlagManager.GetValue(26));
		Assert.Equal(12, FlagManager.GetValue(0));
		Assert.True(Menu.isEnabled);
	}

	// The room's computer, tank and telephone (routines 102, 103, 104) choose the next scene from the
	// story value: at 12 the telephone has nothing to say yet, the computer delivers the next two
	// mails into the list the player reads and leaves, and the tank starts scene 1-3 (routine 4),
	// after which the computer starts scene 1-4 (routine 5).
	[Fact]
	public void TheRoomsObjectsChooseTheNextSceneFromTheStoryValue()
	{
		Story.Launch<RDEScript>(SystemManager.Chapter.P01_RDE);
		Story.Run(3);
		Assert.Equal(12, FlagManager.GetValue(0));

		Story.Run(104);
		Assert.Contains("SRF_TK_TEL_00001", Story.Spoken);
		Assert.DoesNotContain(6, Story.Ran);
		Assert.Equal(12, FlagManager.GetValue(0));

		// The two mails after the tutorial's (routines 49 and 50, value slots 2 and 3) arrive; the
		// player opens the newest and goes back down the list to its return.
		ScriptManager.EventCall(102);
		Assert.True(Story.Until(() => RMailWindowManager.GetIsOperate() && RMailWindowManager.GetState() == RMailWindowManager.State.End, 3000));
		Assert.Equal(1, FlagManager.GetValue(2));
		Story.Press("SubmitKeyOnly");
		Assert.True(Story.Until(() => Story.Ran.Contains(50) && !ScriptManager.GetEventState(50), 3000));
		Assert.Equal(2, FlagManager.GetValue(3));
		Assert.Equal(1, FlagManager.GetValue(2));
		Story.LeaveMailList();
		Assert.True(Story.Until(() => !ScriptManager.GetEventState(102), 3000));
		Assert.DoesNotContain(4, Story.Ran);

		Story.Run(103);
		Assert.Contains(4, Story.Ran);
		Assert.Equal(13, FlagManager.GetValue(0));
		Story.Run(102);
		Assert.Contains(5, Story.Ran);
		Assert.Equal(14, FlagManager.GetValue(0));
	}
}
