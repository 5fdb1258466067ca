using SolneVik;
using UnityEngine;
using Xunit;

// P05 RLI: the opening in the two stages hands the room to the player. Before the computer,
// the aquarium only speaks; the computer opens the mailer with the day's mail, which the player
// opens and leaves, and the aquarium then goes on to the next scene.
public class ChapterRLITest
{
	[Fact]
	public void TheRoomsContactsAfterTheOpeningThenTheComputersMailAndTheAquariumLeadIntoTheNextScene()
	{
		Story.Launch<RLIScript>(SystemManager.Chapter.P05_RLI);
		Assert.True(Story.Until(() => Window3DGeneric<int>.IsLoaded("RLI_U_PSYCO")));
		Assert.True(Story.Until(() => Window3DGeneric<int>.IsLoaded("RLI_U_TKO_ROOM2"), 12000));
		Assert.True(Story.Until(() => !ScriptManager.GetEventState(RLIConst.D01S01)));

		Story.Pick("Akamimi");
		Assert.True(Story.Speaks("SRF_TK_SUI_00105"));
		Story.Pick("Telephone");
		Assert.True(Story.Speaks("SRF_TK_TEL_00005"));
		Story.Pick("Window");
		Assert.True(Story.Speaks("SRF_TK_WIN_0010"));

		Story.Pick("PC");
		Assert.True(Story.Until(() => RMailWindowManager.GetIsOperate(), 12000));
		StandIn.TapButton("SubmitKeyOnly");
		Assert.True(Story.Speaks("SMAIL_0010"));
		Story.LeaveMail();
		Assert.True(Story.Speaks("SRF_TK_S05T010_0000"));

		Story.Pick("Akamimi");
		Assert.True(Story.Until(() => ScriptManager.GetEventState(RLIConst.D01S01_03)));
	}
}
