using System;
using SolneVik;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 4, P03 RPA: the opening in the two stages, then the day played from the room's contacts: the
// computer's mail, the aquarium that closes the day and the next day's scenes.
public class ChapterRPATest
{
	[Fact]
	public void TheOpeningThenTheComputersMailAndTheAquariumLeadIntoTheNextScenes()
	{
		Story.Launch<RPAScript>(SystemManager.Chapter.P03_RPA);
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(RPAConst.EV_D01S01)));
		Assert.True(Placebo.Until(() => Window3DGeneric<int>.IsLoaded("RPA_SCN_PSYCHO_D")));
		Assert.Equal(1, FlagManager.GetValue(RPAConst.LV_DAY));
		Assert.True(Placebo.Spoken("SRF_TK_S03T010_0000"));
		Assert.True(Placebo.Until(() => Window3DGeneric<int>.IsLoaded("RPA_SCN_TKO_ROOM_D")));

		// The computer on day 1 opens the mail that has come, which speaks its text.
		Placebo.Contact(RPAConst.EV_CONTACT_PC);
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(RPAConst.EV_D01S01_PC)));
		Assert.True(Placebo.Until(() => DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_OPENED));
		Assert.True(Placebo.Spoken("MAIL_020"));
		Assert.True(Placebo.Until(() => FlagManager.GetValue(RPAConst.LV_STATE) == 1, 12000));

		// Then the aquarium closes the day and the next scene follows.
		Placebo.Contact(RPAConst.EV_CONTACT_SUI);
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(RPAConst.EV_D01S01_SUI)));
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(RPAConst.EV_D01S02), 12000));
	}

	[Fact]
	public void TheWindowPlaysTheEventOfTheDayOrSpeaksWhenItHasNone()
	{
		// In the room, once the opening has given the menu to the player.
		Story.Launch<RPAScript>(SystemManager.Chapter.P03_RPA);
		Assert.True(Placebo.Until(() => SilverMenu.Menu.isEnabled, 12000));
		FlagManager.SetFlag(RPAConst.LF_WINDOW_NOEV, true);
		Placebo.Contact(RPAConst.EV_CONTACT_WIN);
		Assert.True(Placebo.Spoken("SRF_TK_WIN_00003"));
		Assert.False(ScriptManager.GetEventState(RPAConst.EV_D01S01_0WIN));

		// Part 1, day 1, scene 1: the window's talk of that scene.
		FlagManager.SetFlag(RPAConst.LF_WINDOW_NOEV, false);
		FlagManager.SetValue(RPAConst.LV_PART, 1);
		FlagManager.SetValue(RPAConst.LV_DAY, 1);
		FlagManager.SetValue(RPAConst.LV_SCENE, 1);
		Placebo.Contact(RPAConst.EV_CONTACT_WIN);
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(RPAConst.EV_D01S01_0WIN)));
		Assert.True(Placebo.Spoken("SRF_TK_S03T1010_0020"));

		// A day with no window event gives the menu straight back.
		FlagManager.SetValue(RPAConst.LV_DAY, 9);
		Placebo.Contact(RPAConst.EV_CONTACT_WIN);
		Assert.True(Placebo.Until(() => SilverMenu.Menu.isEnabled && !ScriptManager.GetEventState(RPAConst.EV_CONTACT_WIN)));
	}
}

// What the ch5 chapter tests share: the chapter only loaded (its routines registered), its messages
// read on with Submit as the player reads them, and a contact chosen from the in-game menu.
public static class Placebo
{
	public static void Load(SystemManager.Chapter chapter)
	{
		Start.Clean();
		SceneManager.LoadScene("Game");
		StandIn.Frame();
		SystemManager.SetChapter(chapter);
		SystemManager.LoadChapterData();
		StandIn.RunFrames(30);
	}

	// Runs frames, pressing Submit now and then as a player reading the messages does, until done.
	public static bool Until(Func<bool> done, int maxFrames = 6000)
	{
		for (int frame = 0; frame < maxFrames; frame++)
		{
			if (done()) return true;
			if (frame % 30 == 29) StandIn.TapButton("Submit");
			StandIn.Frame();
		}
		return done();
	}

	public static bool Spoken(string key, int maxFrames = 6000)
	{
		return Until(() => MessageWindowManager.Instance.message.messageJP == key, maxFrames);
	}

	// A contact chosen in the in-game menu once it is given back: the menu closes, then the contact's
	// event runs.
	public static void Contact(int eventId)
	{
		Assert.True(Until(() => SilverMenu.Menu.isEnabled));
		SilverMenu.Menu.OperateDisableB(() => ScriptManager.ExecFunc(eventId));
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
