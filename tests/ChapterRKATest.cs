using System;
using SolneVik;
using UnityEngine;
using Xunit;

// Job 4, P04 RKA: the opening in the two stages, then the computer's desktop of day 1 (two mails and
// a memo), which hands on to the loading scene and the day's next scene.
public class ChapterRKATest
{
	[Fact]
	public void TheOpeningThenTheDesktopOfTheDayLeadIntoTheNextScene()
	{
		Story.Launch<RKAScript>(SystemManager.Chapter.P04_RKA);
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(RKAConst.E_1_1)));
		Assert.True(Placebo.Until(() => Window3DGeneric<int>.IsLoaded("RKA_SC_PSYCHO_D")));
		Assert.True(Placebo.Spoken("SRF_TK_S04T010_0000"));
		Assert.True(Placebo.Until(() => Window3DGeneric<int>.IsLoaded("RKA_SC_TKOR_D")));
		// The opening marks itself played once it has run through.
		Assert.True(Placebo.Until(() => FlagManager.GetValue(RKAConst.LV_STATE) == 1, 12000));

		// The computer of day 1: the mails arrive and are read, then the memo.
		Placebo.Contact(RKAConst.E_C_PC);
		Assert.True(Placebo.Until(() => DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_OPENED));
		Assert.True(Placebo.Spoken("MAIL_S4_0000"));
		Assert.True(Placebo.Spoken("MAIL_S4_0020", 12000));
		// The scene's end hands the mail list to the player, who leaves it; then the day goes on.
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(RKAConst.E_1_1_E)));
		Placebo.LeaveMail();
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(RKAConst.E_1_2), 12000));
	}

	[Fact]
	public void TheAquariumSpeaksTheLineOfTheDayOrItsOwnWhenItHasNone()
	{
		Story.Launch<RKAScript>(SystemManager.Chapter.P04_RKA);
		Assert.True(Placebo.Until(() => SilverMenu.Menu.isEnabled, 12000));
		Placebo.Contact(RKAConst.E_C_KAME);
		Assert.True(Placebo.Spoken("SRF_TK_SUI_1010"));

		FlagManager.SetValue(RKAConst.LV_DAY, 2);
		Placebo.Contact(RKAConst.E_C_KAME);
		Assert.True(Placebo.Spoken("SRF_TK_SUI_2010"));

		// The flag that the aquarium has no event wins over the day.
		FlagManager.SetFlag(RKAConst.LF_SUI_NOEV, true);
		Placebo.Contact(RKAConst.E_C_KAME);
		Assert.True(Placebo.Spoken("SRF_TK_SUI_00004"));
	}
}
