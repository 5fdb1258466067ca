using SilverMenu;
using Xunit;

// Chapter P02 (RSPScript): launched as the chapter menu does, routine 1 sets up the typhoon
// building and hands over to routine 2, which brings the player to Tokio's room (story value 11).
// There the computer, picked from the contact list while looking down, starts routine 3, which reads
// a memo and opens the mail list, and the chain runs on through the bar (routines 4 to 6) back to the
// room at value 21, where the telephone (89), the water tank (90) and the window a step ahead (92)
// only speak their lines.
public class ChapterHanaTest
{
	[Fact]
	public void TheRoomsContactsRunTheComputerOnToTheNextDayAndTheObjectsLines()
	{
		Story.Launch<RSPScript>(SystemManager.Chapter.P02_RSP);
		Assert.True(Story.Until(() => ScriptManager.GetEventState(2), 600));
		Story.Read(() => !ScriptManager.GetEventState(2) && Menu.isEnabled);
		Assert.Contains("SRF_TK_S02T010_0000", Story.Spoken);
		Assert.Equal(11, FlagManager.GetValue(0));
		// The menu opens as the room's last shot ends, without waiting on it.
		Story.Until(() => false, 60);

		Story.Press("m left lookdown c SubmitKeyOnly", 60);
		Assert.True(Story.Until(() => Story.Ran.Contains(68) && RMailWindowManager.GetIsOperate() && RMailWindowManager.GetState() == RMailWindowManager.State.End, 6000));
		Assert.Contains(3, Story.Ran);
		Story.LeaveMail();
		Story.Read(() => FlagManager.GetValue(0) == 21 && !ScriptManager.GetEventState(6) && Menu.isEnabled);
		Assert.Contains(5, Story.Ran);
		Assert.True(SolneVik.Window3DGeneric<int>.IsOpen("RSP_U_TKO_ROOM2"));

		Assert.Contains("SRF_TK_TEL_00002", Story.Play("m left lookdown c down SubmitKeyOnly"));
		Assert.Contains("SRF_TK_SUI_00002", Story.Play("m right right lookdown c SubmitKeyOnly"));
		Assert.Contains("SRF_TK_WIN_00002", Story.Play("m left up right lookdown c SubmitKeyOnly"));
		Assert.Equal(21, FlagManager.GetValue(0));
		Assert.Superset(new System.Collections.Generic.HashSet<int> { 89, 90, 92 }, Story.Ran);
	}
}
