using System.Collections.Generic;
using SolneVik;
using Xunit;

// Job 4 for T05 Lifecut, routines 60 to 95: a step on rides the loop (61, 62) to the square (63),
// whose door (65) leads into the 7-2 shelter's selection screen (66, 68). There the player picks a
// tower (70-79) and walks the shelter (80) to a side room (84): its corridor passes the suits' points,
// where the right tower at the right room plays its video (85-88) and a wrong one a hint (90), and
// leads back out (93) to the selection (94). The panel task (69) shows the suits still to find; with
// all four found, tower 5 at the second room plays Kusabi's presentation (89) and the chapter goes
// on to the elevator (95, 96).
public class LifcutPart3Test
{
	// On the selection screen (contacts only, the camera facing ahead): the movement panel, a look
	// down at the contacts, the list, up or down to the one, and enter.
	static void Select(string moves)
	{
		Story.Press("m lookdown c " + moves);
		Story.Play("SubmitKeyOnly");
	}

	// Steps, then the last one read on until the player has the menu again.
	static List<string> Walk(string steps)
	{
		int last = steps.LastIndexOf(' ');
		if (last > 0) Story.Press(steps.Substring(0, last));
		return Story.Play(steps.Substring(last + 1));
	}

	// A tower picked, the shelter walked to a side room, along its corridor (a step at a time, as its
	// points may play) and back out to the selection screen; the lines spoken on the way.
	static List<string> Round(string select, string there, string back)
	{
		int from = Story.Spoken.Count;
		Select(select);
		Walk(there);
		Story.Play("up up up up up up up");
		Walk(back);
		return Story.Spoken.GetRange(from, Story.Spoken.Count - from);
	}

	[Fact]
	public void TheShelterIsWalkedTowerByTowerToKusabisPresentation()
	{
		Story.Launch<LifScript>(SystemManager.Chapter.T05_Lifecut);
		Story.Read(Story.InHand, 40000);
		// Standing in for the earlier stretches, which take their stages down before 59 hands on to 60.
		Window3DGeneric<int>.Destroy("LIF_SC_ECR1F");
		ScriptManager.ExecFunc(LifConst.E_7_1);
		Story.Read(Story.InHand, 6000);
		Assert.Contains("SRF_SK_S05P07S02_0010", Story.Play("m up"));
		Assert.Equal(new[] { 7, 2, 1 }, new[] { FlagManager.GetValue(20), FlagManager.GetValue(19), FlagManager.GetValue(21) });

		// The square: looking down, the comic (126) and the door.
		Assert.Contains("MES_COMIC_GET", Story.Play("lookdown c down SubmitKeyOnly"));
		Story.Play("c SubmitKeyOnly");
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
		// elevator.
		Story.Press("down down down down down");
		Story.Play("SubmitKeyOnly");
		Walk("m up right up");
		Story.Press("up");
		Story.Read(() => ScriptManager.GetEventState(LifConst.E_8_1), 20000);
		Assert.Contains("SRF_KS_S05P07S02_0010", Story.Spoken);
		Assert.Superset(new HashSet<int> { 61, 62, 63, 65, 66, 68, 69, 80, 84, 85, 86, 87, 88, 89, 90, 93, 94, 95 }, Story.Ran);
	}
}
