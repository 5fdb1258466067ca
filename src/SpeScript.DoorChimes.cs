/*
 * Four coroutines each play a chime and then run a scene for one room, chosen by the SCENE value
 * and by persistent flags in FlagManager. Each one first writes its own number into BEAT (11, 21,
 * 22 or 23), plays SE_CHIME and yields. It then either speaks one line, or runs a door sequence:
 * open sound and motion, a face is set up, dialogue is spoken, then close sound and motion and the
 * face is released. Flags 24 to 27 record that the first, longer visit has happened, so later
 * calls take the short branch. Flag 22 is set by CallRoomJ4Event and also gates a branch in
 * CallRoomJ2Event, so the order of room visits matters. Every path ends with
 * SilverMenu.Menu.OperateEnableB(null) before the coroutine finishes.
 */
using UnityEngine;
using System.Collections;

public partial class SpeScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// SCENE is read again by each else-if, but no yield sits between the tests, so one value
	/// decides the branch. Values 2, 3, 4 and 7 speak one line. Value 5 has three outcomes, driven
	/// by flags 22, 20 and 21. Value 6 has a first-visit and a repeat branch. Any other value (for
	/// example 1 or 8) takes the final else.
	/// </summary>
	public IEnumerator CallRoomJ4Event()
	{
		// BEAT is written before the first yield, so it holds 11 even if the coroutine is stopped
		// at that yield.
		FlagManager.SetValue(FlagValueID.BEAT, 11);
		SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
		SystemManager.TimeWait(10);
		yield return null;
		if(FlagManager.GetValue(FlagValueID.SCENE) == 2)
		{
			MessageWindowManager.Speak("SRF_J4_S2P02S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 3)
		{
			MessageWindowManager.Speak("SRF_J4_S2P03S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 4)
		{
			MessageWindowManager.Speak("SRF_J4_S2P04S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 5)
		{
			// Flag 22 is tested first, so once the key branch below has set it, every later
			// scene-5 call speaks only this line, whatever flags 20 and 21 hold.
			if(FlagManager.GetFlag(22))
			{
				MessageWindowManager.Speak("SRF_J4_S2P05S00_1000");
				yield return null;
			}
			else if(FlagManager.GetFlag(20))
			{
				if(FlagManager.GetFlag(21))
				{
					SystemManager.TimeWait(60);
					yield return null;
					SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
					// In all four methods the open sound is paired with second argument 0 and the
					// close sound with 1, both on the same first argument (0 here).
					SolneVik.Window3DGeneric<int>.MotionPlay(0, 0, 1f);
					SystemManager.TimeWait(80);
					yield return null;
					// The face's alloc mode is set to DISABLE before it is positioned and spoken
					// through, and set back to ENABLE before the door closes. Any early exit added
					// between these calls would leave it DISABLE.
					FaceManager.FaceSetAllocMode("JYU4", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
					FaceManager.FaceSetPosID("JYU4", 6);
					MessageWindowManager.Speak("SRF_J4_S2P05S02_0000");
					yield return null;
					MessageWindowManager.Speak("SRF_J4_S2P05S02_0010");
					yield return null;
					FaceManager.FaceSetAllocMode("JYU4", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
					SoundPlayer.PlayOnceSE("SE_DOORCLOSE", 1f, 1f);
					SolneVik.Window3DGeneric<int>.MotionPlay(0, 1, 1f);
					SystemManager.TimeWait(80);
					yield return null;
					// The face is released only after the close wait, so it stays in place while
					// the door closes.
					FaceContact.FaceRelease("JYU4");
					// The tool is made selectable and flag 22 is set before the final message and
					// its yield, so the grant is recorded even if the coroutine stops at that
					// message.
					SilverMenu.MenuTool.SetSelectable("TOOL_PARK_KEY", 1);
					FlagManager.SetFlag(22, true);
					SoundPlayer.PlayOnceSE("SE_ITEM_GET", 1f, 1f);
					MessageWindowManager.Speak("MSG_S2P5S04_0030");
					yield return null;
				}
				else
				{
					MessageWindowManager.Speak("SRF_J4_S2P05S00_1000");
					yield return null;
				}
			}
			else
			{
				MessageWindowManager.Speak("SRF_J4_S2P05S00_1000");
				yield return null;
			}
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 6)
		{
			// Flag 24 separates the repeat visit, which speaks one line, from the long first visit
			// in the else branch.
			if(FlagManager.GetFlag(24))
			{
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(0, 0, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceManager.FaceSetAllocMode("MIZO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				FaceManager.FaceSetPosID("MIZO", 6);
				MessageWindowManager.Speak("SRF_MZ_S2P06S07_1000");
				yield return null;
				FaceManager.FaceSetAllocMode("MIZO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				SoundPlayer.PlayOnceSE("SE_DOORCLOSE", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(0, 1, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceContact.FaceRelease("MIZO");
			}
			else
			{
				// Flag 24 is set before any yield, unlike flags 25, 26 and 27 in the other
				// methods, which are set only after the dialogue. If this sequence is interrupted,
				// the next call still takes the short branch.
				FlagManager.SetFlag(24, true);
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(0, 0, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceManager.FaceSetAllocMode("MIZO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				FaceManager.FaceSetPosID("MIZO", 6);
				MessageWindowManager.Speak("SRF_MZ_S2P06S07_0000");
				yield return null;
				MessageWindowManager.Speak("SRF_MZ_S2P06S07_0010");
				yield return null;
				FaceManager.FaceSetAllocMode("MIZO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				// The rest of this branch swaps the 3D view to another scene. It closes the
				// window, destroys the current scene, creates the new one hidden, resizes to 288
				// by 238 and waits two frames. Only then does it show the scene and reopen the
				// window.
				SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false);
				SystemManager.TimeWait(60);
				yield return null;
				Common.WindowGeneric<int>.CloseB();
				yield return null;
				SolneVik.Window3DGeneric<int>.Destroy("SPE_SPC_2_TYPHOON1F");
				yield return null;
				SolneVik.Window3DGeneric<int>.CreateB("SPE_SPC_5_TROOM101");
				yield return null;
				SolneVik.Window3DGeneric<int>.Visible("SPE_SPC_5_TROOM101", 0);
				yield return null;
				Common.WindowGeneric<int>.SetWH(288, 238);
				yield return null;
				yield return null;
				SolneVik.Window3DGeneric<int>.Visible("SPE_SPC_5_TROOM101", 1);
				Common.WindowGeneric<int>.OpenB();
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraMoveToB(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false);
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraMoveToB(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false);
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraMoveToB(SolneVik.Camera3D.MoveOption.MOVE_LEFT, false);
				yield return null;
				MessageWindowManager.Speak("SRF_MZ_S2P06S07_0020");
				yield return null;
				MessageWindowManager.Speak("SRF_MZ_S2P06S07_0030");
				yield return null;
				MessageWindowManager.Speak("SRF_MZ_S2P06S07_0040");
				yield return null;
				MessageWindowManager.Speak("SRF_MZ_S2P06S07_0050");
				yield return null;
				MessageWindowManager.Speak("SRF_MZ_S2P06S07_0060");
				yield return null;
				MessageWindowManager.Speak("SRF_MZ_S2P06S07_0070");
				yield return null;
				MessageWindowManager.Speak("SRF_MZ_S2P06S07_0080");
				yield return null;
				FaceContact.FaceRelease("MIZO");
				SolneVik.Window3DGeneric<int>.CameraMoveToB(SolneVik.Camera3D.MoveOption.MOVE_LEFT, false);
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraMoveToB(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false);
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraMoveToB(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false);
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false);
				yield return null;
				// A 320 wait, then a fade-out with 6, then the window closes before the scenes are
				// swapped back.
				SystemManager.TimeWait(320);
				yield return null;
				Common.WindowGeneric<int>.FadeOut(6);
				yield return null;
				Common.WindowGeneric<int>.CloseB();
				yield return null;
				SolneVik.Window3DGeneric<int>.Destroy("SPE_SPC_5_TROOM101");
				SolneVik.Window3DGeneric<int>.CreateB("SPE_SPC_2_TYPHOON1F");
				yield return null;
				SolneVik.Window3DGeneric<int>.Visible("SPE_SPC_2_TYPHOON1F", 0);
				yield return null;
				yield return null;
				yield return null;
				SolneVik.Window3DGeneric<int>.Visible("SPE_SPC_2_TYPHOON1F", 1);
				// The restored window is 140 by 380, not the 288 by 238 used for the visiting
				// scene. The viewpoint is reset before the fade-in and the reopen.
				Common.WindowGeneric<int>.SetWH(140, 380);
				SolneVik.Window3DGeneric<int>.CameraSetViewPoint(2, 2);
				Common.WindowGeneric<int>.FadeIn(1);
				Common.WindowGeneric<int>.OpenB();
				yield return null;
			}
			SilverMenu.Menu.OperateEnableB(null);
			yield return null;
			FlagManager.SetFlag(2, false);
			yield break;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 7)
		{
			MessageWindowManager.Speak("SRF_J4_S2P07S00_1000");
			yield return null;
		}
		else
		{
			// This branch is reached for any SCENE value outside 2 to 7. It ends the same way as
			// scene 6, clearing flag 2.
			SilverMenu.Menu.OperateEnableB(null);
			yield return null;
			FlagManager.SetFlag(2, false);
			yield break;
		}
		// Scenes 2 to 5 and 7 reach this point. The menu is enabled but flag 2 keeps whatever
		// value it had.
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
		yield break;
	}
	
	/// <summary>
	/// Unlike CallRoomJ4Event, this method uses door motion index 1 and ends on two yields. It never
	/// clears flag 2, including for phases with no case.
	/// </summary>
	public IEnumerator CallRoomJ1Event()
	{
		FlagManager.SetValue(FlagValueID.BEAT, 21);
		SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
		SystemManager.TimeWait(10);
		yield return null;
		if(FlagManager.GetValue(FlagValueID.SCENE) == 2)
		{
			MessageWindowManager.Speak("SRF_J1_S2P02S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 3)
		{
			MessageWindowManager.Speak("SRF_J1_S2P03S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 4)
		{
			MessageWindowManager.Speak("SRF_J1_S2P04S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 5)
		{
			MessageWindowManager.Speak("SRF_J1_S2P05S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 6)
		{
			// Flag 25 selects the one-line repeat visit over the seven-line first visit.
			if(FlagManager.GetFlag(25))
			{
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(1, 0, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceManager.FaceSetAllocMode("JYU1", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				FaceManager.FaceSetPosID("JYU1", 6);
				MessageWindowManager.Speak("SRF_J1_S2P06S07_1000");
				yield return null;
				FaceManager.FaceSetAllocMode("JYU1", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				SoundPlayer.PlayOnceSE("SE_DOORCLOSE", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(1, 1, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceContact.FaceRelease("JYU1");
			}
			else
			{
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(1, 0, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceManager.FaceSetAllocMode("JYU1", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				FaceManager.FaceSetPosID("JYU1", 6);
				MessageWindowManager.Speak("SRF_J1_S2P06S07_0000");
				yield return null;
				MessageWindowManager.Speak("SRF_J1_S2P06S07_0010");
				yield return null;
				MessageWindowManager.Speak("SRF_J1_S2P06S07_0020");
				yield return null;
				MessageWindowManager.Speak("SRF_J1_S2P06S07_0030");
				yield return null;
				MessageWindowManager.Speak("SRF_J1_S2P06S07_0040");
				yield return null;
				MessageWindowManager.Speak("SRF_J1_S2P06S07_0050");
				yield return null;
				MessageWindowManager.Speak("SRF_J1_S2P06S07_0060");
				yield return null;
				// Flag 25 is set only after all seven lines. Stopping the coroutine earlier leaves
				// it clear, so the next call replays the full conversation.
				FlagManager.SetFlag(25, true);
				FaceManager.FaceSetAllocMode("JYU1", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				SoundPlayer.PlayOnceSE("SE_DOORCLOSE", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(1, 1, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceContact.FaceRelease("JYU1");
			}
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 7)
		{
			MessageWindowManager.Speak("SRF_J1_S2P06S00_1000");
			yield return null;
		}
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
		yield return null;
		yield break;
	}

	public IEnumerator CallRoomJ2Event()
	{
		// BEAT becomes 22. The door motions use first argument 0, the same as CallRoomJ4Event.
		FlagManager.SetValue(FlagValueID.BEAT, 22);
		SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
		SystemManager.TimeWait(10);
		yield return null;
		if(FlagManager.GetValue(FlagValueID.SCENE) == 2)
		{
			MessageWindowManager.Speak("SRF_J2_S2P02S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 3)
		{
			MessageWindowManager.Speak("SRF_J2_S2P03S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 4)
		{
			MessageWindowManager.Speak("SRF_J2_S2P04S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 5)
		{
			if(FlagManager.GetFlag(3))
			{
				MessageWindowManager.Speak("SRF_J2_S2P05S00_1000");
				yield return null;
			}
			else if(FlagManager.GetFlag(20) && ! FlagManager.GetFlag(22))
			{
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(0, 0, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceManager.FaceSetAllocMode("JYU2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				FaceManager.FaceSetPosID("JYU2", 6);
				MessageWindowManager.Speak("SRF_J2_S2P05S02_0000");
				yield return null;
				FaceManager.FaceSetAllocMode("JYU2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				// In this branch the close motion starts before the close sound; both come before
				// the 80 wait and the face release.
				SolneVik.Window3DGeneric<int>.MotionPlay(0, 1, 1f);
				SoundPlayer.PlayOnceSE("SE_DOORCLOSE", 1f, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceContact.FaceRelease("JYU2");
			}
			else
			{
				MessageWindowManager.Speak("SRF_J2_S2P05S00_1000");
				yield return null;
			}
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 6)
		{
			// Flag 26 selects the one-line repeat visit over the three-line first visit.
			if(FlagManager.GetFlag(26))
			{
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(0, 0, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceManager.FaceSetAllocMode("JYU2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				FaceManager.FaceSetPosID("JYU2", 6);
				MessageWindowManager.Speak("SRF_J2_S2P06S07_1000");
				yield return null;
				FaceManager.FaceSetAllocMode("JYU2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				SoundPlayer.PlayOnceSE("SE_DOORCLOSE", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(0, 1, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceContact.FaceRelease("JYU2");
			}
			else
			{
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(0, 0, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceManager.FaceSetAllocMode("JYU2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				FaceManager.FaceSetPosID("JYU2", 6);
				MessageWindowManager.Speak("SRF_J2_S2P06S07_0000");
				yield return null;
				MessageWindowManager.Speak("SRF_J2_S2P06S07_0010");
				yield return null;
				MessageWindowManager.Speak("SRF_J2_S2P06S07_0020");
				yield return null;
				FaceManager.FaceSetAllocMode("JYU2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				// Flag 26 is set after the dialogue and after the alloc mode is restored. An
				// interruption before this line replays the long visit.
				FlagManager.SetFlag(26, true);
				SoundPlayer.PlayOnceSE("SE_DOORCLOSE", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(0, 1, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceContact.FaceRelease("JYU2");
			}
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 7)
		{
			MessageWindowManager.Speak("SRF_J2_S2P07S00_1000");
			yield return null;
		}
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
		yield break;
	}

	public IEnumerator CallRoomJ7Event()
	{
		// BEAT becomes 23, and the door motions here use first argument 2.
		FlagManager.SetValue(FlagValueID.BEAT, 23);
		SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
		SystemManager.TimeWait(10);
		yield return null;
		if(FlagManager.GetValue(FlagValueID.SCENE) == 2)
		{
			MessageWindowManager.Speak("SRF_J7_S2P02S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 3)
		{
			MessageWindowManager.Speak("SRF_J7_S2P03S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 4)
		{
			MessageWindowManager.Speak("SRF_J7_S2P04S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 5)
		{
			MessageWindowManager.Speak("SRF_J7_S2P05S00_1000");
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 6)
		{
			// Flag 27 selects the short repeat line. Both branches share the closing steps that
			// follow the if/else.
			if(FlagManager.GetFlag(27))
			{
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(2, 0, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceManager.FaceSetAllocMode("JYU7", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				FaceManager.FaceSetPosID("JYU7", 6);
				MessageWindowManager.Speak("SRF_J7_S2P06S07_1000");
				yield return null;
				FaceManager.FaceSetAllocMode("JYU7", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			}
			else
			{
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(2, 0, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceManager.FaceSetAllocMode("JYU7", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				FaceManager.FaceSetPosID("JYU7", 6);
				MessageWindowManager.Speak("SRF_J7_S2P06S07_0000");
				yield return null;
				MessageWindowManager.Speak("SRF_J7_S2P06S07_0010");
				yield return null;
				FaceManager.FaceSetAllocMode("JYU7", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				// Flag 27 is set after the second line is spoken, so interrupting the dialogue
				// leaves the first visit to be replayed.
				FlagManager.SetFlag(27, true);
			}
			// Here the face is released before the close sound and motion. In the other three
			// methods it is released after the 80 wait that follows the close.
			FaceContact.FaceRelease("JYU7");
			SoundPlayer.PlayOnceSE("SE_DOORCLOSE", 1f, 1f);
			SolneVik.Window3DGeneric<int>.MotionPlay(2, 1, 1f);
			SystemManager.TimeWait(80);
			yield return null;
		}
		else if(FlagManager.GetValue(FlagValueID.SCENE) == 7)
		{
			MessageWindowManager.Speak("SRF_J7_S2P07S00_1000");
			yield return null;
		}
		// Every SCENE value, including those outside 2 to 7, ends here. Flag 2 is never touched in
		// this method.
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
		yield break;
	}
}
