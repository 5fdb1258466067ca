using System;
using SolneVik;
using UnityEngine;
using Xunit;

// Job 4, P04 RKA: the opening in the two stages hands the room to the player, whose turtle, window
// and telephone speak the day's line; the computer opens the day's mails and memo on the desktop,
// and the day goes on to its next scene once the player leaves the mail list.
public class ChapterRKATest
{
	[Fact]
	public void TheRoomsContactsAfterTheOpeningThenTheComputersDesktopLeadIntoTheNextScene()
	{
		Story.Launch<RKAScript>(SystemManager.Chapter.P04_RKA);
		Assert.True(Placebo.Until(() => Window3DGeneric<int>.IsLoaded("RKA_SC_PSYCHO_D")));
		Assert.True(Placebo.Spoken("SRF_TK_S04T010_0000"));
		Assert.True(Placebo.Until(() => !ScriptManager.GetEventState(RKAConst.E_INIT)));

		Placebo.Pick("Akamimi");
		Assert.True(Placebo.Spoken("SRF_TK_SUI_1010"));
		Placebo.Pick("Window");
		Assert.True(Placebo.Spoken("SRF_TK_WIN_1010"));
		Placebo.Pick("Telephone");
		Assert.True(Placebo.Spoken("SRF_TK_TEL_1010"));

		Placebo.Pick("PC");
		Assert.True(Placebo.Until(() => DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_OPENED));
		Assert.True(Placebo.Spoken("MAIL_S4_0000"));
		Assert.True(Placebo.Spoken("SRF_TK_S04T040_0000", 12000));
		Placebo.LeaveMail();
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(RKAConst.E_1_2), 12000));
	}
}
