using System.Collections.Generic;
using SilverMenu;
using Xunit;

// Chapter P01 (RDEScript): launched as the chapter menu does, the opening (routines 1, 2) hands
// the player Tokio's room. Turning there starts the tutorial (routine 3), which opens the desktop and
// the first mail (73) and leaves the story value at 12. The room's objects, picked from the contact
// list while looking down, choose from that value: the computer (102) opens the mail list, the
// telephone (104) and the window a step ahead (105) only speak, and the water tank (103) starts scene
// 1-3 (routine 4, value 13), after which the computer starts scene 1-4 (routine 5).
public class ChapterYumeTest
{
	[Fact]
	public void TheRoomsContactsRunTheTutorialAndTheObjectsRoutines()
	{
		Story.Launch<RDEScript>(SystemManager.Chapter.P01_RDE);
		Assert.True(Story.Until(() => ScriptManager.GetEventState(2), 600));
		Story.Read(() => !ScriptManager.GetEventState(2) && Menu.isEnabled);
		Assert.Contains("SRF_TUTO_0010", Story.Spoken);

		Assert.Contains("SRF_TUTO_0130", Story.Play("m left"));
		Assert.Contains(3, Story.Ran);
		Assert.Contains(73, Story.Ran);
		// The tutorial mail is received and read: its value slot (73 less the chapter's 47) is 2.
		Assert.Equal(2, FlagManager.GetValue(26));
		Assert.Equal(12, FlagManager.GetValue(0));

		Story.Press("m left lookdown c SubmitKeyOnly", 60);
		Story.Read(() => RMailWindowManager.GetIsOperate() && RMailWindowManager.GetState() == RMailWindowManager.State.End);
		Story.LeaveMail();
		Story.Read(() => !ScriptManager.GetEventState(102) && Menu.isEnabled);
		Assert.Contains("SRF_TK_TEL_00001", Story.Play("c down SubmitKeyOnly"));
		Assert.Contains("SRF_TK_WIN_00001", Story.Play("m right up right lookdown c SubmitKeyOnly"));
		Assert.Equal(12, FlagManager.GetValue(0));

		Story.Play("m right up left lookdown c SubmitKeyOnly");
		Assert.Equal(13, FlagManager.GetValue(0));
		Story.Press("m left left lookdown c SubmitKeyOnly", 60);
		Assert.True(Story.Until(() => ScriptManager.GetEventState(5), 600));
		Assert.Equal(14, FlagManager.GetValue(0));
		Assert.Superset(new HashSet<int> { 102, 104, 105, 4 }, Story.Ran);
	}
}
