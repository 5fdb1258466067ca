using System;
using SolneVik;
using UnityEngine;
using Xunit;

// Job 4, P03 RPA: the opening in the two stages hands the room to the player, whose window and
// telephone speak the scene's talk; the computer opens the mail on the desktop, and the aquarium
// closes the day and leads into the next scenes.
public class ChapterRPATest
{
	[Fact]
	public void TheRoomsContactsAfterTheOpeningThenTheAquariumLeadIntoTheNextScenes()
	{
		Story.Launch<RPAScript>(SystemManager.Chapter.P03_RPA);
		Assert.True(Placebo.Until(() => Window3DGeneric<int>.IsLoaded("RPA_SCN_PSYCHO_D")));
		Assert.True(Placebo.Spoken("SRF_TK_S03T010_0000"));
		Assert.True(Placebo.Until(() => !ScriptManager.GetEventState(RPAConst.EV_D01S01), 12000));

		Placebo.Pick("Window");
		Assert.True(Placebo.Spoken("SRF_TK_S03T1010_0020"));
		Placebo.Pick("Telephone");
		Assert.True(Placebo.Spoken("SRF_TK_S03T1010_0010"));
		Placebo.Pick("PC");
		Assert.True(Placebo.Until(() => DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_OPENED));
		Placebo.LeaveMail();

		Placebo.Pick("Akamimi");
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(RPAConst.EV_D01S01_SUI)));
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(RPAConst.EV_D01S02), 12000));
	}
}

// What the ch5 chapter tests share: frames run while the messages run on, a contact of the room
// picked as the player does, and the mail list left.
public static class Placebo
{
	public static bool Until(Func<bool> done, int maxFrames = 6000)
	{
		return StandIn.RunUntil(done, maxFrames);
	}

	public static bool Spoken(string key, int maxFrames = 6000)
	{
		return Until(() => MessageWindowManager.Instance.message.messageJP == key, maxFrames);
	}

	// Once the menu is given back: the movement panel, a look down at the desk, the contact list,
	// down to the contact, and enter.
	public static void Pick(string title)
	{
		Assert.True(Until(() => SilverMenu.Menu.isEnabled && !Window3DGeneric<int>.IsCameraMove()));
		StandIn.RunFrames(120);
		StandIn.TapButton("m");
		StandIn.RunFrames(30);
		if (Window3DGeneric<int>.GetCameraLook() != Camera3D.LookOption.DOWN) StandIn.TapButton("lookdown");
		Assert.True(Until(() => Window3DGeneric<int>.GetCameraLook() == Camera3D.LookOption.DOWN && !Window3DGeneric<int>.IsCameraMove(), 300));
		StandIn.TapButton("c");
		StandIn.RunFrames(30);
		for (int i = 0; i < 4 && !Focused(title); i++)
		{
			StandIn.TapButton("down");
			StandIn.RunFrames(20);
		}
		Assert.True(Focused(title));
		StandIn.TapButton("SubmitKeyOnly");
		StandIn.RunFrames(30);
	}

	static bool Focused(string title)
	{
		return Array.Exists(UnityEngine.Object.FindObjectsOfType<SilverMenu.Internal.MenuContactButton>(), b => b.IsFocused() && b.ContactData.title == title);
	}

	// The player leaves the mail list the routine handed over: down to its return row, and enter.
	public static void LeaveMail()
	{
		Assert.True(Until(() => RMailWindowManager.GetIsOperate() && !RMailWindowManager.GetMailOpened(), 12000));
		for (int i = 0; i < 6; i++)
		{
			StandIn.TapButton("down");
			StandIn.RunFrames(20);
		}
		StandIn.TapButton("SubmitKeyOnly");
	}
}
