using SolneVik;
using Xunit;

// P04 RKA: the opening in the two stages hands the room to the player, whose turtle, window
// and telephone speak the day's line; the computer opens the day's mails and memo on the desktop,
// and the day goes on to its next scene once the player leaves the mail list.
public class ChapterRKATest
{
	[Fact]
	public void TheRoomsContactsAfterTheOpeningThenTheComputersDesktopLeadIntoTheNextScene()
	{
		Story.Launch<RKAScript>(SystemManager.Chapter.P04_RKA);
		Assert.True(Story.Until(() => Window3DGeneric<int>.IsLoaded("RKA_SC_PSYCHO_D")));
		Assert.True(Story.Speaks("SRF_TK_S04T010_0000"));
		Assert.True(Story.Until(() => !ScriptManager.GetEventState(RKAConst.E_INIT)));

		Story.Pick("Akamimi");
		Assert.True(Story.Speaks("SRF_TK_SUI_1010"));
		Story.Pick("Window");
		Assert.True(Story.Speaks("SRF_TK_WIN_1010"));
		Story.Pick("Telephone");
		Assert.True(Story.Speaks("SRF_TK_TEL_1010"));

		Story.Pick("PC");
		Assert.True(Story.Until(() => DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_OPENED));
		Assert.True(Story.Speaks("MAIL_S4_0000"));
		Assert.True(Story.Speaks("SRF_TK_S04T040_0000", 12000));
		Story.LeaveMail();
		Assert.True(Story.Until(() => ScriptManager.GetEventState(RKAConst.E_1_2), 12000));
	}
}
