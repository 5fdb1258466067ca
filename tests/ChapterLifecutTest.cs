using System.Collections.Generic;
using System.Linq;
using SolneVik;
using UnityEngine;
using Xunit;

// Job 4 for T05 Lifecut: launched as the chapter menu does, the opening plays to the building's first
// floor (E_3_3_1F), where the player walks (m, then the arrows) to the floor's talks and the elevator;
// the upper floors' talks arm the elevator (flag 14), which rides 6F, 19F, 47F, 52F and the roof; then
// home, Akira's room (the PC's mail, then the door) and the Kinjo building's first floor, where the
// stages the chapter's routines name end.
public class ChapterLifecutTest
{
	static readonly List<string> spoken = new List<string>();

	[Fact]
	public void TheBuildingIsWalkedFloorByFloorUpToTheKinjoBuilding()
	{
		Story.Launch<LifScript>(SystemManager.Chapter.T05_Lifecut);
		spoken.Clear();
		spoken.AddRange(Story.Read(Idle, 40000));
		Press("m");
		Press("up", 4);                                    // 1F: three talks, then the elevator
		Press("up", 17); Press("down"); Press("up", 18);   // 6F: the talk at 18, back to the elevator
		Press("up", 15); Press("down"); Press("up", 16);   // 19F: talks at 16 and 3, the elevator
		Press("up", 9); Press("down"); Press("up", 10);    // 47F: the talk at 10
		Press("up", 5); Press("down"); Press("up", 6);     // 52F: the talk at 6, then the roof
		Press("m"); Press("down"); Press("up", 4);         // Akira's room: the PC
		Press("right"); Press("up", 5);                    // and out through the door

		string[] lines = { "SRF_NK_S05P03S03_0000", "SRF_NK_S05P03S03_0020", "SRF_SK_S05P03S03_0000", "SRF_KS_S05P03S03_0000",
			"SRF_NK_S05P03S03_0034", "SRF_MR_S05P03S03_0000", "SRF_TZ_S05P03S03_0000", "SRF_MK_S05P03S03_0000",
			"SRF_TK_S05P03S03_0000", "SRF_NK_S05P03S03_0040", "MS_TOKIOMAIL" };
		Assert.Equal(lines, spoken.Intersect(lines));
		Assert.True(Window3DGeneric<int>.IsLoaded("LIF_SC_KINJO1F"));
	}

	// Pressed as the player does, each time reading on until the player has the menu again.
	static void Press(string button, int times = 1)
	{
		for (int i = 0; i < times; i++)
		{
			StandIn.RunFrames(20);
			StandIn.TapButton(button);
			StandIn.RunFrames(30);
			spoken.AddRange(Story.Read(Idle, 20000));
		}
	}

	// The menu is the player's and the camera stands, with no routine running but the room's wait.
	static bool Idle()
	{
		return SilverMenu.Menu.isEnabled && !Window3DGeneric<int>.IsCameraMove()
			&& ScriptManager.GetExecEventCount() == (ScriptManager.GetEventState(LifConst.E_4_2_AK) ? 1 : 0);
	}
}
