using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Xunit;

// T04 Kamuidrome: launched as the chapter menu does, EV_START calls routines 1 to 10 in
// turn, among them FURUYA_BUIL_SCENE at 3 (the furuya building, entered there by S4_EV_LOAD) and KYOHAN at 6; the
// player reads on until DR_HIT (11), in the furuya room's first visit, changes to the scene
// SPATONIC_2, where the chapter's routines end.
public class ChapterKamuidromeTest
{
	[Fact]
	public void TheOpeningIsReadThroughTheFuruyaBuildingUntilDrHitChangesToSpatonic2()
	{
		Story.Launch<KamScript>(SystemManager.Chapter.T04_Kamuidrome);
		List<string> spoken = Story.Read(() => SceneManager.GetActiveScene().name == "SPATONIC_2", 20000);

		// KYOHAN's lines and the furuya room's first visit, whose last line comes before DR_HIT.
		Assert.Subset(new HashSet<string>(spoken), new HashSet<string> { "ak_kyohan #huka", "SRF_FR_S4P02S01_0000", "BBS_S4P02S02_0001" });
		Assert.Equal("SRF_FR_S4P02S02_0020", spoken[spoken.Count - 1]);
	}
}
