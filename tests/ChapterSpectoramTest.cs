using SilverMenu;
using SolneVik;
using UnityEngine;
using Xunit;

// Chapter T02: launched as the chapter menu does, the opening (routine 1, from Launch) speaks
// its lines and Start's chain runs each process on to process 5 (routine 6), which hands the player
// Akira's room. The player plays on by input: the PC's mail, the door out, the typhoon building's
// courtyard, floors and doors, as far as the park key and its talk.
public class ChapterSpectoramTest
{
	[Fact]
	public void FromAkirasRoomThePlayerWalksTheTyphoonBuildingToTheParkKey()
	{
		InAkirasRoom();
		Assert.Equal("Spc_Ev_S2_Start_0", Story.Spoken[0]);
		Assert.Equal(5, FlagManager.GetValue(SpeConst.WORKNOWPROC));

		// The PC's mail, looking down at it from 4; then out of the door, north of 2, to the 1F.
		Story.Play("m left up lookdown right right up left up");
		Assert.Contains("MAIL_S2P05_0000", Story.Spoken);
		Assert.True(Window3DGeneric<int>.IsOpen("SPE_SPC_2_TYPHOON1F"));

		// Out to the courtyard: the parking's gate stays shut; back in, room 101's door only rings.
		Story.Play("left up up up down up up down up up up left up");
		Assert.Contains("MSG_S2P5S04_0010", Story.Spoken);
		Assert.Equal("SRF_J4_S2P05S00_1000", Story.Spoken[Story.Spoken.Count - 1]);

		// Up the stairs to 4F: room 402's door gives Kichi's map; 5F is shut before process 6.
		Story.Play("down up left up up up up down up up down up up up up up right up down up left up up up up up");
		Assert.True(Window3DGeneric<int>.IsOpen("SPE_SPC_2_TYPHOON4F"));
		Assert.Contains("MSG_S2P5S04_0040", Story.Spoken);
		Assert.Equal("MSG_S2P2S00_0000", Story.Spoken[Story.Spoken.Count - 1]);

		// Down to 1F: with the map and the gate tried, room 101 gives the park key, whose talk ends it.
		Story.Play("left up down up left up down up left up up up right up");
		Assert.True(Window3DGeneric<int>.IsOpen("SPE_SPC_2_TYPHOON1F"));
		Assert.Contains("MSG_S2P5S04_0030", Story.Spoken);
		Story.Play("i right");
		StandIn.TapButton("SubmitKeyOnly");
		Assert.True(Story.Until(() => FlagManager.GetValue(12) == 2, 600));
		Assert.Contains("Spc_Tool_ParkKey_1", Story.Spoken);
	}

	// Launched as the chapter menu does, on to process 5 (routine 6), which puts up Akira's room and
	// runs on while the player has the menu.
	public static void InAkirasRoom()
	{
		Story.Launch<SpeScript>(SystemManager.Chapter.T02_Spectoram, 6);
		Assert.True(Story.Until(() => ScriptManager.GetEventState(6) && Menu.isEnabled && Window3DGeneric<int>.IsOpen("SPC_2_AKIRA_ROOM"), 20000));
	}
}
