using System.Linq;
using SolneVik;
using Xunit;

// Job 4 for T05 Lifecut, from routine 96 on: the elevator ride (96) to the TV tower's top (97), where the
// player walks the deck, looks through the north scope facing each way (101), marks the four spots its
// clips show (100; a decoy is answered wrong), which turns the gear (102); the spiral stair's way on
// (103) leads up to the black box (104, 105), whose event viewpoint (106) plays the rest, the magazine's
// scene (107) and the last talk (108), to the chapter's end.
public class LifcutPart4Test
{
	[Fact]
	public void TheTowerTopIsSolvedAndTheChapterPlaysToItsEnd()
	{
		Story.Launch<LifScript>(SystemManager.Chapter.T05_Lifecut);
		Story.Read(Story.InHand, 40000);
		// Stands in for routines 38 to 95, which the player does not reach yet: as 95 leaves it, no
		// stage stands when 96 starts.
		Window3DGeneric<int>.Destroy("LIF_SC_ECR1F");
		ScriptManager.ExecFunc(LifConst.E_8_1);
		Story.Read(Story.InHand, 40000);

		Story.Play("m down"); Story.Play("up", 7);  // on the deck at 1, facing back: turn, walk on
		Look("BO_6");                                // 8, a decoy
		Story.Play("up");                            // 9, the north scope, facing each way
		Look("SC_N");
		for (int i = 0; i < 3; i++) { Story.Play("right"); Look("SC_N"); }
		Story.Play("right up"); Look("BO_7");
		Story.Play("up up"); Look("BO_8");
		Story.Play("up"); Look("BO_9");
		Story.Play("up up up"); Look("BO_1");       // 16, the fourth spot: the gear turns
		Story.Play("down up up down up");            // the spiral stair (14), and on up
		Story.Press("up");                           // the black box's event viewpoint
		Story.Read(() => Story.Finished(SystemManager.Chapter.T05_Lifecut), 40000);

		string[] lines = { "SRF_KS_S05P08S01_0040", "SRF_KS_S05P08S02_0000", "MS_TVTOP_DUMMY2", "MS_TVTOP_DUMMY",
			"SRF_KS_S05P08S02_0010", "SRF_KS_S05P09S01_0000", "SRF_KS_S05P09S01_0010", "SRF_KS_S05P10S01_0000", "SRF_KS_S05P10S02_0074" };
		Assert.Equal(lines, Story.Spoken.Intersect(lines));
	}

	// The contact in view, picked, then read on until the player has the menu again.
	static void Look(string title)
	{
		Story.Pick(title);
		int inHand = 0;
		Story.Read(() => (inHand = Story.InHand() ? inHand + 1 : 0) >= 60, 40000);
	}
}
