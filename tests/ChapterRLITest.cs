using System;
using SolneVik;
using UnityEngine;
using Xunit;

// Job 4, P05 RLI: the opening in the two stages; the computer then opens the mailer with the day's
// mail, the player reads it and returns, and the aquarium leads into the next scene.
public class ChapterRLITest
{
	[Fact]
	public void TheOpeningThenTheComputersMailAndTheAquariumLeadIntoTheNextScene()
	{
		Story.Launch<RLIScript>(SystemManager.Chapter.P05_RLI);
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(2)));
		Assert.Equal(11, FlagManager.GetValue(0));
		Assert.True(Placebo.Until(() => Window3DGeneric<int>.IsLoaded("RLI_U_PSYCO")));
		Assert.True(Placebo.Until(() => Window3DGeneric<int>.IsLoaded("RLI_U_TKO_ROOM2"), 12000));

		// Before the computer, the aquarium only speaks.
		Placebo.Contact(11);
		Assert.True(Placebo.Spoken("SRF_TK_SUI_00105"));
		Assert.False(ScriptManager.GetEventState(12));

		// The computer: the mailer opens with the new mail, which the player reads, then returns.
		Placebo.Contact(3);
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(4)));
		Assert.True(Placebo.Until(() => RMailWindowManager.GetIsOperate(), 12000));
		Assert.Equal(112, FlagManager.GetValue(0));
		StandIn.TapButton("SubmitKeyOnly");
		Assert.True(Placebo.Spoken("SMAIL_0010"));
		Placebo.LeaveMail();
		Assert.True(Placebo.Spoken("SRF_TK_S05T010_0000"));

		// Now the aquarium goes on to the next scene.
		Placebo.Contact(11);
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(12)));
	}

	[Fact]
	public void TheComputerResumesTheSceneThatTheStepOfTheStoryNames()
	{
		Story.Launch<RLIScript>(SystemManager.Chapter.P05_RLI);
		Assert.True(Placebo.Until(() => SilverMenu.Menu.isEnabled, 12000));
		FlagManager.SetValue(0, 21);
		Placebo.Contact(3);
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(18)));
		Assert.False(ScriptManager.GetEventState(4));
	}
}
