using System.Collections.Generic;
using System.Linq;
using SolneVik;
using Xunit;

// T05 Lifecut, played by input from its launch to its end. The opening plays to the
// building's first floor (E_3_3_1F), where the player walks (m, then the arrows) to the floor's talks and
// the elevator; the upper floors' talks arm the elevator (flag 14), which rides 6F, 19F, 47F, 52F and the
// roof; then home, Akira's room (the PC's mail, then the door) and the Kinjo building's first floor.
// There the elevator is called from each floor's hall (its EX button) and ridden by its floor buttons,
// 1F to 4F; the 4F room holds the comic, and its door leads up to the roof, where Kinjo speaks (E_4_2_E).
// The batting room (50) and the 24 building (51) play on to Akira's room (52), whose PC (55) and door
// (54) lead through the tobacco shop and the stairs (56) to the corridor (114) and the landing (119),
// walked in turn until the train reaches the platform (57); Kusabi's point (120) plays the night view,
// the turntable and the masspro center (122 to 124), and walking on (121) plays 58 and 59. A step on
// rides the loop (61, 62) to the square (63), whose door (65) leads into the 7-2 shelter's selection
// screen (66, 68): the player picks a tower (70-79) and walks the shelter (80) to a side room (84), whose
// corridor passes the suits' points, where the right tower at the right room plays its video (85-88) and
// a wrong one a hint (90), and leads back out (93) to the selection (94); the panel task (69) shows the
// suits still to find. With all four found, tower 5 at the second room plays Kusabi's presentation (89),
// and the elevator (95, 96) rides to the TV tower's top (97): the north scope facing each way (101) and
// the four spots its clips show (100; a decoy is answered wrong) turn the gear (102), the spiral stair
// (103) leads up to the black box (104, 105), and its event viewpoint (106) plays the magazine's scene
// (107) and the last talk (108), to the chapter's end.
public class ChapterLifecutTest
{
	[Fact]
	public void TheChapterIsPlayedByInputFromTheBuildingToTheTowerTopAndItsEnd()
	{
		// Akira's room keeps its wait (E_4_2_AK) running while the player has the menu.
		Story.Launch<LifScript>(SystemManager.Chapter.T05_Lifecut, LifConst.E_4_2_AK);
		// The bat scene's second exchange (E_2_2) plays with the picture window open again.
		Story.Read(() => Story.Spoken.Contains("SRF_KR_S05P02S02_0000"), 40000);
		Assert.Equal(FilmWindowBase.State.WINDOW_OPENED, Common.WindowGeneric<int>.GetState());
		Story.Read(Story.InHand, 40000);
		Story.Play("m up up up up");                                     // 1F: three talks, then the elevator
		Story.Play("up", 17); Story.Play("down"); Story.Play("up", 18);  // 6F: the talk at 18, back to the elevator
		Story.Play("up", 15); Story.Play("down"); Story.Play("up", 16);  // 19F: talks at 16 and 3, the elevator
		Story.Play("up", 9); Story.Play("down"); Story.Play("up", 10);   // 47F: the talk at 10
		Story.Play("up", 5); Story.Play("down"); Story.Play("up", 6);    // 52F: the talk at 6, then the roof
		Story.Play("m down up up up up");                                // Akira's room: the PC
		Story.Play("right up up up up up");                              // and out through the door
		Assert.True(Window3DGeneric<int>.IsLoaded("LIF_SC_KINJO1F"));

		// From the Kinjo building on, no exception is logged on the way.
		Play.Output(() =>
		{
			Story.Play("up"); Pick("EX"); Pick("2F");                        // 1F: into the elevator, up to 2F
			Story.Play("up down"); Pick("EX"); Pick("1F"); Pick("3F");       // 2F's hall, back in, down and up to 3F
			Story.Play("up down"); Pick("EX"); Pick("4F");                   // 3F's hall, back in, up to 4F
			Story.Play("up down"); Pick("EX");                               // 4F's hall, back in
			Story.Play("up up up"); Pick("COMIC");                           // out to the room and its comic
			Story.Play("up");                                                // through its door to the roof
			Assert.True(Window3DGeneric<int>.IsLoaded("LIF_SC_KINJOR") && !Window3DGeneric<int>.IsLoaded("LIF_SC_KINJOF"));
			Story.Press("up");                                               // to its centre, where Kinjo speaks
			Story.Read(() => Window3DGeneric<int>.IsLoaded("LIF_SC_BAT"), 20000);

			Story.Read(Story.InHand, 40000);                                 // the batting room, the 24 building
			Story.Play("m down up up up up");                                // Akira's room: the PC
			Story.Play("right up up up up up");                              // out through the door, down the stairs
			Story.Play("up", 7);                                             // corridor and landing in turn, to the train
			Story.Play("up");                                                // the platform: Kusabi's point
			Story.Press("up");                                               // the masspro center
			Story.Read(Story.InHand, 40000);
			Assert.Equal(7, FlagManager.GetValue(LifConst.LV_5_2_PROCESS));

			Assert.Contains("SRF_SK_S05P07S02_0010", Story.Play("m up"));   // the loop, to the square
			Assert.Equal(new[] { 7, 2, 1 }, new[] { FlagManager.GetValue(20), FlagManager.GetValue(19), FlagManager.GetValue(21) });
			Pick("COMIC_2");                                                 // the square: the comic (126)
			Story.Play("c SubmitKeyOnly");                                   // and the door
			Assert.Equal(2, FlagManager.GetValue(21));

			// Tower 1 at the sixth room: a hint at the corridor's point 6, no video.
			Assert.Contains("SHELTER01", Round("down", "up up up up up right up", "left up up up up up up"));
			Assert.Equal(0, FlagManager.GetValue(14));
			// The four videos: tower 7 at the ninth room (spade), 3 at the 13th (diamond), 9 at the tenth
			// (heart), 4 at the 14th (club).
			Round("down down down down down down", "up up up up up up up up right up", "left up up up up up up up up up");
			Round("up up up up", "up up up up up up up up up up up up up", "up up up up up up up up up up up up up");
			Round("down down down down down down", "up up up up up up up up up left up", "right up up up up up up up up up up");
			Round("up up up up up", "up up up up up up up up up up up up right up up", "up left up up up up up up up up up up up up up");
			Assert.Equal(15, FlagManager.GetValue(14));

			// The panel task: no suit left to find, the card shows whole; Cancel gives the selection back.
			Story.Press("m lookdown c up up up up SubmitKeyOnly");
			Assert.True(Story.Until(() => Task_Pane12.Instance != null && Task_Pane12.GetState() == Task_Pane12.State.LoopStart, 600));
			Assert.Equal(0, Play.Get<int>(Task_Pane12.Instance, "mode"));
			Story.Press("Cancel", 3);
			Story.Read(Story.InHand, 3000);

			// Tower 5 at the second room: Kusabi's presentation at the corridor's first point, then the
			// elevator to the TV tower's top.
			Story.Press("down down down down down");
			Story.Play("SubmitKeyOnly");
			Walk("m up right up");
			Story.Press("up");
			Story.Read(() => Window3DGeneric<int>.IsLoaded("LIF_SC_TVTOP"), 20000);
			Story.Read(Story.InHand, 40000);

			Story.Play("m down"); Story.Play("up", 7);                       // on the deck at 1, facing back: turn, walk on
			Pick("BO_6");                                                    // 8, a decoy
			Story.Play("up");                                                // 9, the north scope, facing each way
			Pick("SC_N");
			for (int i = 0; i < 3; i++) { Story.Play("right"); Pick("SC_N"); }
			Story.Play("right up"); Pick("BO_7");
			Story.Play("up up"); Pick("BO_8");
			Story.Play("up"); Pick("BO_9");
			Story.Play("up up up"); Pick("BO_1");                            // 16, the fourth spot: the gear turns
			Story.Play("down up up down up");                                // the spiral stair (14), and on up
			Story.Press("up");                                               // the black box's event viewpoint
			Story.Read(() => Story.Finished(SystemManager.Chapter.T05_Lifecut), 40000);
		});

		string[] lines = { "SRF_NK_S05P03S03_0000", "SRF_NK_S05P03S03_0020", "SRF_SK_S05P03S03_0000", "SRF_KS_S05P03S03_0000",
			"SRF_NK_S05P03S03_0034", "SRF_MR_S05P03S03_0000", "SRF_TZ_S05P03S03_0000", "SRF_MK_S05P03S03_0000",
			"SRF_TK_S05P03S03_0000", "SRF_NK_S05P03S03_0040", "MS_TOKIOMAIL", "MES_COMIC_GET", "SRF_KJ_S05P04S02_0000",
			"SRF_KJ_S05P04S02_0060", "SRF_KS_S05P04S03_0000", "SRF_NK_S05P05S01_0000", "MS_KINJOMAIL", "SRF_TK_S05P05S02_0000",
			"SRF_MR_S05P05S02_0000", "SRF_MR_S05P05S02_0040", "SRF_TZ_S05P05S04_0000", "SRF_SK_S05P05S04_0000",
			"SRF_MN_S05P06S01_0000", "SRF_MN_S05P06S01_0290", "SRF_SK_S05P07S02_0010", "SHELTER01", "SRF_KS_S05P08S01_0040",
			"SRF_KS_S05P08S02_0000", "MS_TVTOP_DUMMY2", "MS_TVTOP_DUMMY", "SRF_KS_S05P08S02_0010", "SRF_KS_S05P09S01_0000",
			"SRF_KS_S05P09S01_0010", "SRF_KS_S05P10S01_0000", "SRF_KS_S05P10S02_0074" };
		Assert.Equal(lines, Story.Spoken.Intersect(lines));
		Assert.Superset(new HashSet<int>(Enumerable.Range(40, 11).Concat(new[] { 61, 62, 63, 65, 66, 68, 69, 80, 84, 85, 86, 87, 88, 89,
			90, 93, 94, 95, 96, 97, 100, 101, 102, 103, 104, 105, 106, 107 })), Story.Ran);
	}

	// The contact of this title, picked, then read on until the player has had the menu for a second.
	static void Pick(string title)
	{
		Story.Pick(title);
		Story.Settle();
	}

	// Steps, then the last one read on until the player has the menu again.
	static List<string> Walk(string steps)
	{
		int last = steps.LastIndexOf(' ');
		if (last > 0) Story.Press(steps.Substring(0, last));
		return Story.Play(steps.Substring(last + 1));
	}

	// On the shelter's selection screen (contacts only, the camera facing ahead): the movement panel, a
	// look down at the contacts, the list, up or down to the tower, and enter; then the shelter walked to
	// a side room, along its corridor (a step at a time, as its points may play) and back out to the
	// selection screen. The lines spoken on the way.
	static List<string> Round(string select, string there, string back)
	{
		int from = Story.Spoken.Count;
		Story.Press("m lookdown c " + select);
		Story.Play("SubmitKeyOnly");
		Walk(there);
		Story.Play("up up up up up up up");
		Walk(back);
		return Story.Spoken.GetRange(from, Story.Spoken.Count - from);
	}
}
