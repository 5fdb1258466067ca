using System;
using System.Collections.Generic;
using SilverChapter;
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
		Hana.Launch();
		Assert.True(Hana.Until(() => ScriptManager.GetEventState(2), 600));
		Assert.True(Hana.Until(() => !ScriptManager.GetEventState(2) && Menu.isEnabled, 6000));
		Assert.Contains("SRF_TK_S02T010_0000", Hana.Spoken);
		Assert.Equal(11, FlagManager.GetValue(0));
		Assert.True(SolneVik.Window3DGeneric<int>.IsOpen("RSP_U_TKO_ROOM2"));

		ScriptManager.EventCall(88);
		Assert.True(Hana.Until(() => Hana.Ran.Contains(68) && RMailWindowManager.GetIsOperate() && RMailWindowManager.GetState() == RMailWindowManager.State.End, 6000));
		Assert.Contains(3, Hana.Ran);
		Hana.LeaveMailList();
		Assert.True(Hana.Until(() => FlagManager.GetValue(0) == 21 && !ScriptManager.GetEventState(6) && Menu.isEnabled, 20000));
		Assert.Contains(4, Hana.Ran);
		Assert.Contains(5, Hana.Ran);
		Assert.True(SolneVik.Window3DGeneric<int>.IsOpen("RSP_U_TKO_ROOM2"));
	}

	// The room's objects choose from the story value: at 11 the tank (routine 90) and the telephone
	// (routine 89) only speak their lines; at 31 the computer starts routine 12, which leaves 312,
	// where the tank still has nothing to do and the telephone starts routine 13.
	[Fact]
	public void TheRoomsObjectsChooseTheNextSceneFromTheStoryValue()
	{
		Hana.Launch();
		Assert.True(Hana.Until(() => Hana.Ran.Contains(2) && !ScriptManager.GetEventState(2) && Menu.isEnabled, 6000));
		Hana.Run(90);
		Hana.Run(89);
		Assert.Contains("SRF_TK_SUI_00002", Hana.Spoken);
		Assert.Contains("SRF_TK_TEL_00002", Hana.Spoken);
		Assert.Equal(11, FlagManager.GetValue(0));
		Assert.DoesNotContain(3, Hana.Ran);

		FlagManager.SetValue(0, 31);
		Hana.Run(88);
		Assert.Contains(12, Hana.Ran);
		Assert.Equal(312, FlagManager.GetValue(0));
		Hana.Run(90);
		Assert.DoesNotContain(15, Hana.Ran);
		Assert.Equal(312, FlagManager.GetValue(0));
		Hana.Run(89);
		Assert.Contains(13, Hana.Ran);
		Assert.Equal(313, FlagManager.GetValue(0));
	}
}

// Plays the chapter a frame at a time, keeping the tags of the messages spoken and the routines run.
static class Hana
{
	public static readonly List<string> Spoken = new List<string>();
	public static readonly HashSet<int> Ran = new HashSet<int>();

	public static void Launch()
	{
		Spoken.Clear();
		Ran.Clear();
		Start.Clean();
		ChapterManager.PlayChapter(SystemManager.Chapter.P02_RSP);
		Assert.True(StandIn.RunUntil(() => SystemManager.Instance != null && SystemManager.Instance.GetComponent<RSPScript>() != null, 600));
	}

	public static bool Until(Func<bool> done, int frames)
	{
		return StandIn.RunUntil(() =>
		{
			string tag = MessageWindowManager.Instance.messageTag;
			if (!string.IsNullOrEmpty(tag) && (Spoken.Count == 0 || Spoken[Spoken.Count - 1] != tag)) Spoken.Add(tag);
			for (int i = 0; i <= 96; i++) if (ScriptManager.GetEventState(i)) Ran.Add(i);
			return done();
		}, frames);
	}

	// The player goes down the mail list to its return and leaves it.
	public static void LeaveMailList()
	{
		for (int i = 0; i < 4; i++) Press("down");
		Press("SubmitKeyOnly");
	}

	static void Press(string button)
	{
		StandIn.TapButton(button);
		Until(() => false, 60);
	}

	// Runs a routine as the room starts it, to its end.
	public static void Run(int routine)
	{
		ScriptManager.EventCall(routine);
		Assert.True(Until(() => !ScriptManager.GetEventState(routine), 20000));
	}
}
