using SolneVik;
using Xunit;

// P03 RPA: the opening in the two stages hands the room to the player, whose window and
// telephone speak the scene's talk; the computer opens the mail on the desktop, and the aquarium
// closes the day and leads into the next scenes.
public class ChapterRPATest
{
	[Fact]
	public void TheRoomsContactsAfterTheOpeningThenTheAquariumLeadIntoTheNextScenes()
	{
		Story.Launch<RPAScript>(SystemManager.Chapter.P03_RPA);
		Assert.True(Story.Until(() => Window3DGeneric<int>.IsLoaded("RPA_SCN_PSYCHO_D")));
		Assert.True(Story.Speaks("SRF_TK_S03T010_0000"));
		Assert.True(Story.Until(() => !ScriptManager.GetEventState(RPAConst.EV_D01S01), 12000));

		Story.Pick("Window");
		Assert.True(Story.Speaks("SRF_TK_S03T1010_0020"));
		Story.Pick("Telephone");
		Assert.True(Story.Speaks("SRF_TK_S03T1010_0010"));
		Story.Pick("PC");
		Assert.True(Story.Until(() => DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_OPENED));
		Story.LeaveMail();

		Story.Pick("Akamimi");
		Assert.True(Story.Until(() => ScriptManager.GetEventState(RPAConst.EV_D01S01_SUI)));
		Assert.True(Story.Until(() => ScriptManager.GetEventState(RPAConst.EV_D01S02), 12000));
	}

	[Fact]
	public void TheHospitalRoomsMailGoesOnOnceTheNoiseHasStarted()
	{
		Story.Launch<RPAScript>(SystemManager.Chapter.P03_RPA, RPAConst.EV_NOISE);
		Assert.True(Story.Until(() => Window3DGeneric<int>.IsLoaded("RPA_SCN_PSYCHO_D")));
		Assert.True(Story.Until(() => !ScriptManager.GetEventState(RPAConst.EV_D01S01), 12000));
		Story.Pick("PC");
		Assert.True(Story.Speaks("SRF_TK_S03T050_0000", 12000));

		// Straight on to the aquarium, which closes day 1 with the noise still in its first pass.
		Story.Settle();
		Story.Press("m lookdown c down SubmitKeyOnly", 4);
		Story.Read(() => ScriptManager.GetEventState(RPAConst.EV_D01S03));
		Story.Settle();
		Story.Pick("PC");
		Story.Read(() => RMailWindowManager.GetIsOperate() && RMailWindowManager.GetState() == RMailWindowManager.State.End);
		Story.LeaveMail();
		Assert.True(Story.Speaks("SRF_TK_S03T110_0000"));
		// The next line waits for the noise (63) to start, not for a whole pass of it.
		Story.Read(() => MessageWindowManager.Instance.message.messageJP == "SRF_TK_S03T120_0000", 300);
	}
}
