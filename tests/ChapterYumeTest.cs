using System;
using System.Collections.Generic;
using SilverMenu;
using UnityEngine;
using Xunit;

// Job 4, chapter P01 (RDEScript): launched as the chapter menu does, the opening (routines 1, 2) hands
// the player Tokio's room. Turning there starts the tutorial (routine 3), which opens the desktop and
// the first mail (73) and leaves the story value at 12. The room's objects, picked from the contact
// list while looking down, choose from that value: the computer (102) opens the mail list, the
// telephone (104) and the window a step ahead (105) only speak, and the water tank (103) starts scene
// 1-3 (routine 4, value 13), after which the computer starts scene 1-4 (routine 5).
public class ChapterYumeTest
{
	// The player's buttons, each with time to act on it and for the camera to stop.
	public static void Press(string buttons)
	{
		foreach (string button in buttons.Split(' '))
		{
			Story.Press(button);
			Story.Until(() => !SolneVik.Window3DGeneric<int>.IsCameraMove(), 600);
		}
	}

	// Submit every 20 frames, as the player reads, until done.
	public static void Read(Func<bool> done)
	{
		for (int i = 0; i < 600 && !done(); i++)
		{
			StandIn.TapButton("Submit");
			Story.Until(done, 20);
		}
		Assert.True(done());
	}

	// The buttons that start a routine, read through until the player has the menu again; the message
	// tags shown from the first button on.
	public static List<string> Play(string buttons, int routine)
	{
		int from = Story.Spoken.Count;
		Press(buttons);
		Assert.True(Story.Until(() => ScriptManager.GetEventState(routine), 600));
		Read(() => !ScriptManager.GetEventState(routine) && Menu.isEnabled);
		return Story.Spoken.GetRange(from, Story.Spoken.Count - from);
	}

	[Fact]
	public void TheRoomsContactsRunTheTutorialAndTheObjectsRoutines()
	{
		Story.Launch<RDEScript>(SystemManager.Chapter.P01_RDE);
		Assert.True(Story.Until(() => ScriptManager.GetEventState(2), 600));
		Read(() => !ScriptManager.GetEventState(2) && Menu.isEnabled);
		Assert.Contains("SRF_TUTO_0010", Story.Spoken);

		Assert.Contains("SRF_TUTO_0130", Play("m left", 3));
		Assert.Contains(73, Story.Ran);
		// The tutorial mail is received and read: its value slot (73 less the chapter's 47) is 2.
		Assert.Equal(2, FlagManager.GetValue(26));
		Assert.Equal(12, FlagManager.GetValue(0));

		Press("m left lookdown c SubmitKeyOnly");
		Read(() => RMailWindowManager.GetIsOperate() && RMailWindowManager.GetState() == RMailWindowManager.State.End);
		Story.LeaveMailList();
		Read(() => !ScriptManager.GetEventState(102) && Menu.isEnabled);
		Assert.Contains("SRF_TK_TEL_00001", Play("c down SubmitKeyOnly", 104));
		Assert.Contains("SRF_TK_WIN_00001", Play("m right up right lookdown c SubmitKeyOnly", 105));
		Assert.Equal(12, FlagManager.GetValue(0));

		Play("m right up left lookdown c SubmitKeyOnly", 4);
		Assert.Equal(13, FlagManager.GetValue(0));
		Press("m left left lookdown c SubmitKeyOnly");
		Assert.True(Story.Until(() => ScriptManager.GetEventState(5), 600));
		Assert.Equal(14, FlagManager.GetValue(0));
	}
}
