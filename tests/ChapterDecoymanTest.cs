using Steamworks;
using UnityEngine;
using Xunit;

// Job 4, chapter T01 (DecScript): its start hands on to the batting room, the film and the woods,
// where the player leads the others by the radar; a step off the heading the radar asks for ends the
// walk, and the chapter goes on through its scenes to the AK room (STR_HOME), where the player has
// the menu again, and from its phone on to the KA room.
public class ChapterDecoymanTest
{
	static void Step(string button)
	{
		StandIn.TapButton(button);
		StandIn.RunFrames(5);
		Assert.True(StandIn.RunUntil(() => !SolneVik.Window3DGeneric<int>.IsCameraMove() && SilverMenu.Menu.isEnabled, 600));
		StandIn.RunFrames(30);
	}

	[Fact]
	public void TheWoodsWalkLeadsToTheTargetAndAWrongHeadingEndsIt()
	{
		Story.Launch<DecScript>(SystemManager.Chapter.T01_Decoyman);
		Assert.True(StandIn.RunUntil(() => SolneVik.Window3DGeneric<int>.IsLoaded("DEC_SCN_BAT_ROOM"), 1200));
		Assert.True(StandIn.RunUntil(() => Object.FindObjectOfType<MessageWindowManager>().messageTag == "SRF_MN_S01P01S01_0000", 3000));

		// The woods: the walk's start marks the scene as begun (value 1 is 100) and hands over the menu.
		Assert.True(StandIn.RunUntil(() => SolneVik.Window3DGeneric<int>.IsLoaded("DEC_SCN_WOODS") && SilverMenu.Menu.isEnabled, 8000));
		Assert.Equal(100, FlagManager.GetValue(1));
		StandIn.RunFrames(120);
		StandIn.TapButton("m");
		StandIn.RunFrames(60);

		// Six steps, any way, find the target: the walk's state (value 16) goes to 1 and the radar
		// points north (value 17).
		for (int i = 0; i < 6; i++) Step("up");
		Assert.True(StandIn.RunUntil(() => FlagManager.GetValue(16) == 1 && SilverMenu.Menu.isEnabled, 1200));
		Assert.Equal(0, FlagManager.GetValue(17));

		// Turned east, a step is off the heading: the walk ends (routine 99), the woods go, and the
		// chapter runs on to the AK room (STR_HOME).
		Step("right");
		StandIn.TapButton("up");
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(99), 120));
		Assert.True(StandIn.RunUntil(() => !SolneVik.Window3DGeneric<int>.IsLoaded("DEC_SCN_WOODS"), 600));
		Assert.True(StandIn.RunUntil(() => SolneVik.Window3DGeneric<int>.IsLoaded("DEC_SCN_AK_ROOM") && SilverMenu.Menu.isEnabled, 40000));
		// No notice was needed on the way (value 34 is 0): the walk counts as perfect.
		Assert.True(SteamUserStats.GetAchievement("ACH_FOREST_PERFECT", out bool achieved) && achieved);

		// The room's blocks, as the menu's contacts run them: the phone (27) is answered only after
		// the video (26, value 28), which routine 25 lets play (flag 33); then the chapter goes on
		// through routines 29, 51 and 52 to the KA room's scene (53).
		Story.Run(27);
		Assert.True(SolneVik.Window3DGeneric<int>.IsLoaded("DEC_SCN_AK_ROOM"));
		Story.Run(25);
		Story.Run(26);
		Assert.Equal(1, FlagManager.GetValue(28));
		ScriptManager.ExecFunc(27);
		Assert.True(StandIn.RunUntil(() => !SolneVik.Window3DGeneric<int>.IsLoaded("DEC_SCN_AK_ROOM"), 1200));
		Assert.True(StandIn.RunUntil(() => SolneVik.Window3DGeneric<int>.IsLoaded("DEC_SCN_KA_ROOM") && ScriptManager.GetEventState(53), 20000));
	}
}
