using System.Linq;
using SolneVik;
using Xunit;

// Job 4 for T05 Lifecut: launched as the chapter menu does, the opening plays to the building's first
// floor (E_3_3_1F), where the player walks (m, then the arrows) to the floor's talks and the elevator;
// the upper floors' talks arm the elevator (flag 14), which rides 6F, 19F, 47F, 52F and the roof; then
// home, Akira's room (the PC's mail, then the door) and the Kinjo building's first floor. There the
// elevator is called from each floor's hall (its EX button) and ridden by its floor buttons, 1F to 4F;
// the 4F room holds the comic, and its door leads up to the roof, where Kinjo speaks (E_4_2_E) and the
// chapter goes on to the batting centre (E_4_3).
public class ChapterLifecutTest
{
	[Fact]
	public void TheBuildingsAreWalkedFloorByFloorUpToTheKinjoBuildingsRoof()
	{
		// Akira's room keeps its wait (E_4_2_AK) running while the player has the menu.
		Story.Launch<LifScript>(SystemManager.Chapter.T05_Lifecut, LifConst.E_4_2_AK);
		Story.Read(Story.InHand, 40000);
		Story.Play("m up up up up");                                     // 1F: three talks, then the elevator
		Story.Play("up", 17); Story.Play("down"); Story.Play("up", 18);  // 6F: the talk at 18, back to the elevator
		Story.Play("up", 15); Story.Play("down"); Story.Play("up", 16);  // 19F: talks at 16 and 3, the elevator
		Story.Play("up", 9); Story.Play("down"); Story.Play("up", 10);   // 47F: the talk at 10
		Story.Play("up", 5); Story.Play("down"); Story.Play("up", 6);    // 52F: the talk at 6, then the roof
		Story.Play("m down up up up up");                                // Akira's room: the PC
		Story.Play("right up up up up up");                              // and out through the door
		Assert.True(Window3DGeneric<int>.IsLoaded("LIF_SC_KINJO1F"));

		Story.Play("up"); Pick("EX"); Pick("2F");                        // 1F: into the elevator, up to 2F
		Story.Play("up down"); Pick("EX"); Pick("1F"); Pick("3F");       // 2F's hall, back in, down and up to 3F
		Story.Play("up down"); Pick("EX"); Pick("4F");                   // 3F's hall, back in, up to 4F
		Story.Play("up down"); Pick("EX");                               // 4F's hall, back in
		Story.Play("up up up"); Pick("COMIC");                           // out to the room and its comic
		Story.Play("up");                                                // through its door to the roof
		Assert.True(Window3DGeneric<int>.IsLoaded("LIF_SC_KINJOR") && !Window3DGeneric<int>.IsLoaded("LIF_SC_KINJOF"));
		Story.Press("up");                                               // to its centre, where Kinjo speaks
		Story.Read(() => Window3DGeneric<int>.IsLoaded("LIF_SC_BAT"), 20000);

		string[] lines = { "SRF_NK_S05P03S03_0000", "SRF_NK_S05P03S03_0020", "SRF_SK_S05P03S03_0000", "SRF_KS_S05P03S03_0000",
			"SRF_NK_S05P03S03_0034", "SRF_MR_S05P03S03_0000", "SRF_TZ_S05P03S03_0000", "SRF_MK_S05P03S03_0000",
			"SRF_TK_S05P03S03_0000", "SRF_NK_S05P03S03_0040", "MS_TOKIOMAIL", "MES_COMIC_GET", "SRF_KJ_S05P04S02_0000",
			"SRF_KJ_S05P04S02_0060" };
		Assert.Equal(lines, Story.Spoken.Intersect(lines));
		Assert.Superset(new System.Collections.Generic.HashSet<int> { 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50 }, Story.Ran);
	}

	// The contact of this title, then read on until the player has the menu again.
	static void Pick(string title)
	{
		Story.Pick(title);
		Story.Read(Story.InHand, 4000);
	}
}
