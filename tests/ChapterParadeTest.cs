using SilverMenu;
using SolneVik;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Chapter T03: launched as the chapter menu does, Launch runs routine 0 and Start writes the
// choice script (ChapterInit) and runs routine 2, which walks in, hands the player the menu and
// loads the first stage, H21010. There the player asks the choice menu (its question stands in the
// contact list) and chooses; the first choice, CMD_PAR0110, speaks and opens Yuki's home, and waits
// for the player to close it (the back button) before it gives the menu back. Asked again, the
// question offers that choice alone: the values the others need (9 to 12) stay 0.
public class ChapterParadeTest
{
	[Fact]
	public void ThePlayerClosesYukisHomeAndIsAskedAgain()
	{
		Story.Launch<ParScript>(SystemManager.Chapter.T03_Parade);
		Assert.True(Story.Until(() => Window3DGeneric<int>.IsLoaded("H21010") && Menu.isEnabled, 1800));

		Story.Press("c SubmitKeyOnly", 60);
		Assert.True(Story.Until(() => SelectManager.GetState() == FilmWindowBase.State.WINDOW_OPENED, 300));
		Assert.Equal("SRF_KS_S0320010", Story.Spoken[Story.Spoken.Count - 1]);
		Story.Press("Submit", 60);
		Assert.True(Story.Until(() => Story.Spoken.Contains("SRF_KS_S03P02M_0040") && Window3DGeneric<int>.IsOpen("PAR_YUKI_HOME") && Common.WindowGeneric<int>.GetState() == FilmWindowBase.State.WINDOW_OPENED, 900));
		Assert.False(Menu.isEnabled);

		Story.Press("movemenuback", 60);
		Assert.True(Story.Until(() => !Window3DGeneric<int>.IsOpen("PAR_YUKI_HOME") && Menu.isEnabled && Menu.GetFlagValue(Menu.Flag.Operate) == 1, 300));
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, Common.WindowGeneric<int>.GetState());
		StandIn.RunFrames(60);

		Story.Press("c SubmitKeyOnly", 60);
		Assert.True(Story.Until(() => SelectManager.GetState() == FilmWindowBase.State.WINDOW_OPENED, 300));
		Assert.Equal("> SRF_SM_S0320030\n", GameObject.Find("SelectText").GetComponent<Text>().text);
	}

	// The shed room, which only BangumiEvent's fourth part opens (no table id runs it), entered as
	// that part leaves it: the number lock runs as the player faces direction 2 at viewpoint 7, and
	// its code opens the way on to the shed's base.
	[Fact]
	public void TheNumberLockOpensTheWayOnInTheShed()
	{
		Story.Launch<ParScript>(SystemManager.Chapter.T03_Parade);
		Assert.True(Story.Until(() => Window3DGeneric<int>.IsLoaded("H21010") && Menu.isEnabled, 1800));
		Window3DGeneric<int>.Destroy("H21010");
		Window3DGeneric<int>.Create("PAR_SOUKO_ROOM", () => Common.WindowGeneric<int>.Open());
		Assert.True(Story.Until(() => Window3DGeneric<int>.IsLoaded("PAR_SOUKO_ROOM"), 60));
		FaceContact.SetStayViewPoint("KUSABI", -2);
		Window3DGeneric<int>.SetAdvanceEnabled("PAR_SOUKO_ROOM", 7, 2, 0);

		Story.Press("m right up right", 60);
		Assert.Equal(7, Window3DGeneric<int>.GetCameraViewpointIndex());
		Assert.True(Story.Until(() => Task_In4Num.Instance != null && Task_In4Num.GetState() == Task_In4Num.State.LoopStart, 600));

		// 5555 and OK (the cursor starts on 5, OK is the right column's bottom row): the lock
		// buzzes and clears the code, and stays shut.
		string output = Play.Output(() =>
		{
			Story.Press("SubmitKeyOnly SubmitKeyOnly SubmitKeyOnly SubmitKeyOnly SubmitKeyOnly down down right SubmitKeyOnly", 20);
			Story.Until(() => false, 200);
		});
		Assert.Contains("[sound] SE_BUZZ", output);
		Assert.Equal(new[] { -1, -1, -1, -1 }, Play.Get<int[]>(Task_In4Num.Instance, "inputPswd"));
		Assert.False(Menu.isEnabled);

		// 7, 4, 2, 6 and OK.
		Story.Press("up left left SubmitKeyOnly up SubmitKeyOnly up right SubmitKeyOnly down right SubmitKeyOnly down down SubmitKeyOnly", 20);
		Assert.True(Story.Until(() => Window3DGeneric<int>.IsLoaded("PAR_SOUKO_BASE") && Menu.isEnabled, 3000));
		Assert.False(Window3DGeneric<int>.IsLoaded("PAR_SOUKO_ROOM"));
	}
}
