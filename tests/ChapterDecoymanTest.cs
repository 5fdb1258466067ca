using Steamworks;
using UnityEngine;
using Xunit;

// Chapter T01 (DecScript), played by input: its start hands on to the batting room, the film
// and the woods, where the player leads the others by the radar; a step off the heading the radar
// asks for ends the walk, and the chapter goes on through its scenes to the AK room, the KA room,
// the precinct and the shelter corridor, whose doors lead into a shelter room.
public class ChapterDecoymanTest
{
	static void Step(string button)
	{
		StandIn.TapButton(button);
		StandIn.RunFrames(5);
		Assert.True(StandIn.RunUntil(() => !SolneVik.Window3DGeneric<int>.IsCameraMove() && SilverMenu.Menu.isEnabled, 600));
		StandIn.RunFrames(30);
	}

	// The player looks down, opens the contacts and runs the one `down` steps below the first.
	static void Contact(int down)
	{
		Story.Press("m", 90);
		if (SolneVik.Window3DGeneric<int>.GetCameraLook() != SolneVik.Camera3D.LookOption.DOWN) Story.Press("lookdown", 90);
		if (Object.FindObjectOfType<SilverMenu.Internal.MenuContactOperator>() == null) Story.Press("c", 90);
		for (int i = 0; i < down; i++) Story.Press("down", 90);
		Story.Press("SubmitKeyOnly", 90);
		StandIn.RunUntil(() => SilverMenu.Menu.isEnabled, 6000);
		StandIn.RunFrames(60);
	}

	static void Room(string stage, int routine)
	{
		Assert.True(StandIn.RunUntil(() => SolneVik.Window3DGeneric<int>.IsLoaded(stage) && !ScriptManager.GetEventState(routine) && SilverMenu.Menu.isEnabled, 40000));
		StandIn.RunFrames(60);
	}

	[Fact]
	public void TheRoomsPlayByInputFromTheWoodsToAShelterRoom()
	{
		Story.Launch<DecScript>(SystemManager.Chapter.T01_Decoyman);
		Assert.True(StandIn.RunUntil(() => SolneVik.Window3DGeneric<int>.IsLoaded("DEC_SCN_BAT_ROOM"), 1200));
		Assert.True(StandIn.RunUntil(() => Object.FindObjectOfType<MessageWindowManager>().messageTag == "SRF_MN_S01P01S01_0000", 3000));

		// The woods: the walk's start marks the scene as begun (value 1 is 100) and hands over the menu.
		Room("DEC_SCN_WOODS", 90);
		Assert.Equal(100, FlagManager.GetValue(1));
		Story.Press("m", 90);
		// Six steps, any way, find the target: the walk's state (value 16) goes to 1 and the radar
		// points north (value 17).
		for (int i = 0; i < 6; i++) Step("up");
		Assert.True(StandIn.RunUntil(() => FlagManager.GetValue(16) == 1 && SilverMenu.Menu.isEnabled, 1200));
		Assert.Equal(0, FlagManager.GetValue(17));
		// Turned east, a step is off the heading: the walk ends (routine 99) and the chapter runs on.
		Step("right");
		StandIn.TapButton("up");
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(99), 120));
		// No notice was needed on the way (value 34 is 0): the walk counts as perfect.
		Room("DEC_SCN_AK_ROOM", 24);
		Assert.True(SteamUserStats.GetAchievement("ACH_FOREST_PERFECT", out bool achieved) && achieved);

		// The AK room: the mail (25) lets the DVD play (26, value 28), after which the phone rings
		// and is listed below it (27); answering it runs the chapter on to the KA room.
		Contact(0);
		Contact(0);
		Assert.Equal(1, FlagManager.GetValue(28));
		Contact(1);
		// The KA room: the PC (55) lets the closet contact run (56), which unlocks the closet (57).
		Room("DEC_SCN_KA_ROOM", 53);
		// Run before the PC has set flag 34, the closet contact plays nothing and gives the menu
		// back; the list, which keeps the closet in focus, is turned up to the PC and closed.
		Contact(1);
		Assert.True(SilverMenu.Menu.isEnabled);
		Assert.False(FlagManager.GetFlag(1));
		Story.Press("c up c", 90);
		Contact(0);
		Contact(1);
		Assert.True(FlagManager.GetFlag(1));
		Contact(0);
		// The precinct: a step on reaches Hachisuka's point (61), which goes on to the shelter
		// corridor, where a door leads into shelter 1 (routines 67 and 65).
		Room("DEC_SCN_24", 60);
		Story.Press("m up", 90);
		Room("DEC_SCN_SHB_BILL", 64);
		Contact(0);
		Room("DEC_SCN_SH_ROOM", 65);
		Assert.Equal(1, FlagManager.GetValue(10));
		// In the room, viewpoint 5 (behind the player) holds the first child scene (76).
		Story.Press("m down", 90);
		StandIn.TapButton("up");
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(76), 300));
		Assert.True(StandIn.RunUntil(() => FlagManager.GetFlag(3) && SilverMenu.Menu.isEnabled, 6000));
	}
}
