using System.Linq;
using SolneVik;
using Xunit;

// Job 4 for T05 Lifecut, routines 50 to 59 with 112 to 124: the batting room (50) and the 24 building
// (51) play on their own to Akira's room (52), where the PC gives the Kinjo mail (55) and the door lets
// him out (54); after the tobacco shop and the stairs (56) he walks the corridor (114) and the landing
// (119) until the train takes him to the platform (57), where Kusabi's point (120) leads through the
// night view, the turntable and the masspro center (122 to 124); walking on there (121) plays 58 and
// 59, which hand on to 60.
public class LifcutPart2Test
{
	[Fact]
	public void AkirasWalkFromHisRoomToThePlatformAndTheMassproCenterPlaysByInput()
	{
		Story.Launch<LifScript>(SystemManager.Chapter.T05_Lifecut);
		Story.Read(Story.InHand, 40000);
		// Stands in for part 1 (38 to 49), whose last routine leaves no stage loaded and runs 50: the
		// opening's stage goes, and 50 starts.
		Window3DGeneric<int>.Destroy("LIF_SC_ECR1F");
		ScriptManager.ExecFunc(LifConst.E_4_3);
		Story.Read(Story.InHand, 40000);
		Story.Play("m down up up up up");     // Akira's room: the PC
		Story.Play("right up up up up up");   // out through the door, down the stairs to the corridor
		Story.Play("up", 7);                  // corridor, landing, landing, corridor, landing, landing, corridor
		Story.Play("up");                     // the platform: Kusabi's point
		Story.Press("up");                    // the masspro center
		Story.Read(() => Story.Ran.Contains(LifConst.E_7_1), 40000);

		string[] lines = { "SRF_KS_S05P04S03_0000", "SRF_NK_S05P05S01_0000", "MS_KINJOMAIL", "SRF_TK_S05P05S02_0000",
			"SRF_MR_S05P05S02_0000", "SRF_MR_S05P05S02_0040", "SRF_TZ_S05P05S04_0000", "SRF_SK_S05P05S04_0000",
			"SRF_MN_S05P06S01_0000", "SRF_MN_S05P06S01_0290" };
		Assert.Equal(lines, Story.Spoken.Intersect(lines));
		Assert.Equal(7, FlagManager.GetValue(LifConst.LV_5_2_PROCESS));
	}
}
