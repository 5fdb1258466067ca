/*
 * Coroutines that script room events by stepping through sound, BGM, window, camera and message
 * calls, with a yield return null between steps so each stage spans at least one frame. Each one
 * first writes the BEAT value, then usually branches on the SCENE value and sometimes on numbered
 * flags. The coroutines share progress through FlagManager: CallRoomJ0Event sets flag 1 at the end
 * of its SCENE 3 sequence, and EnterRoom402Event waits on that flag. CallRoomJAEvent sets flag 34,
 * which is one of the flags CallRoomJ0Event checks in SCENE 6. Most paths end by re-enabling menu
 * operation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolneVik;

public partial class SpeScript : MonoBehaviour ,ISilverChapter
{
	/// <summary>
	/// Branches on SCENE 3 through 7, and every other value falls to the last else. SCENE 5 and 6
	/// disable or re-enable menu operation around their work. SCENE 7 always ends by polling flag
	/// 2.
	/// </summary>
	public IEnumerator CallRoomJ0Event()
	{
		// BEAT is 42 here and in EnterRoom402Event, 43 in CallRoomJ9Event and 51 in
		// CallRoomJAEvent.
		FlagManager.SetValue(FlagValueID.BEAT, 42);
		int chapter = FlagManager.GetValue(FlagValueID.SCENE);

		if (chapter == 3)
		{
			SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
			SystemManager.TimeWait(10);
			yield return null;
			// The outgoing track is stopped, its handle is closed and then it is closed by name,
			// in that order. 2BGM0 is created and opened here but only played at the point where
			// the visual scene opens.
			BGMManager.Get("2BGM3").BGM_Stop();
			BGMManager.Get("2BGM3").Close();
			BGMManager.Close("2BGM3");
			SystemManager.TimeWait(4);
			yield return null;
			BGMManager.Create("2BGM0");
			BGMManager.Get("2BGM0").Open();
			VisualSceneManager.Create("Vis_Prc3_5_1");
			SystemManager.TimeWait(60);
			yield return null;
			SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
			SolneVik.Window3DGeneric<int>.MotionPlay(1, 0, 1f);
			SystemManager.TimeWait(80);
			yield return null;
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			// The visual scene and the message window are switched to pseudo allocation before
			// they are positioned and shown. Both are set back to ENABLE later, the scene before
			// it is destroyed and the message window after the curtain closes.
			VisualSceneManager.SetAllocMode("Vis_Prc3_5_1", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			VisualSceneManager.SetXY("Vis_Prc3_5_1", 24, 56);
			BGMManager.Get("2BGM0").BGM_Play();
			VisualSceneManager.OpenB("Vis_Prc3_5_1");
			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(98, 336);
			// The lock-on rectangle for "KOUI" is x 16, y 154, w 56, h 138 in the visual window.
			// Locking stays on only for the one speech and is turned off straight after it.
			FaceManager.SetLockOnX("KOUI", 16);
			FaceManager.SetLockOnY("KOUI", 154);
			FaceManager.SetLockOnW("KOUI", 56);
			FaceManager.SetLockOnH("KOUI", 138);
			FaceManager.SetLockOnFlag("KOUI", true);
			FaceManager.SetLockOnWindow("KOUI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
			MessageWindowManager.Speak("SRF_KO_S2P03S05_0000");
			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
			FaceManager.SetLockOnFlag("KOUI", false);
			VisualSceneManager.CloseB("Vis_Prc3_5_1");
			yield return null;
			VisualSceneManager.SetAllocMode("Vis_Prc3_5_1", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("Vis_Prc3_5_1");
			SystemManager.TimeWait(120);
			yield return null;
			BGMManager.Get("2BGM0").BGM_Stop();
			BGMManager.Get("2BGM0").Close();
			BGMManager.Close("2BGM0");
			SystemManager.TimeWait(4);
			yield return null;
			// Flag 1 is set only after the curtain has closed and the face is released. The loop
			// at the end of EnterRoom402Event waits on flag 1, so that coroutine resumes only
			// after this whole sequence.
			SystemWindowManager.CurtainCloseB();
			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			FaceContact.FaceRelease("KOUI");
			FlagManager.SetFlag(1, true);
		}
		else if (chapter == 4)
		{
			SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
			SystemManager.TimeWait(10);
			yield return null;
			MessageWindowManager.Speak("SRF_J0_S2P04S00_1000");
			yield return null;
			SilverMenu.Menu.OperateEnable(null);
		}
		else if (chapter == 5)
		{
			// Camera movement is cancelled and operation disabled before either sub-branch runs.
			// The OperateEnable after the if/else restores operation on both paths.
			SilverMenu.Menu.CameraMoveCancel();
			SilverMenu.Menu.OperateDisable();
			// Flag 20 separates a repeat visit, which gets a chime and one line, from the first
			// visit, which shows the window and grants the item.
			if (FlagManager.GetFlag(20))
			{
				SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
				SystemManager.TimeWait(10);
				yield return null;
				MessageWindowManager.Speak("SRF_J0_S2P05S00_1000");
				yield return null;
			}
			else
			{
				VisualSceneManager.Create("Vis_Win6_P5_2");
				SoundPlayer.PlayOnce("Sound/SE_NAZO", 1f, 1f);
				SystemManager.TimeWait(30);
				yield return null;
				VisualSceneManager.OpenB("Vis_Win6_P5_2");
				yield return null;
				// Polls the submit button once per frame with no timeout, so the coroutine stays
				// here until the player presses it.
				while (!SilverInput.GetSubmitButtonDown())
				{
					yield return null;
				}
				SystemManager.TimeWait(4);
				yield return null;
				VisualSceneManager.CloseB("Vis_Win6_P5_2");
				yield return null;
				VisualSceneManager.Destroy("Vis_Win6_P5_2");
				SoundPlayer.PlayOnceSE("SE_ITEM_GET", 1f, 1f);
				MessageWindowManager.Speak("MSG_S2P5S04_0040");
				yield return null;
				// The flag is set only after the window is destroyed and the message spoken, so
				// the next call takes the short branch. TOOL_KICHI_MAP is made selectable at the
				// same point.
				FlagManager.SetFlag(20, true);
				SilverMenu.MenuTool.SetSelectable("TOOL_KICHI_MAP", 1);
			}
			SilverMenu.Menu.OperateEnable(null);
		}
		else if (chapter == 6)
		{
			// Three cases. If flag 16 is unset, a chime and a line play. If flags 24, 25, 26, 27,
			// 29, 30, 31 and 34 are all set, the scene moves into room 402; flags 28, 32 and 33
			// are not checked. Otherwise one message plays.
			if (!FlagManager.GetFlag(16))
			{
				SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
				SystemManager.TimeWait(10);
				yield return null;
				MessageWindowManager.Speak("SRF_J0_S2P06S00_1000");
				yield return null;
			}
			else if (FlagManager.GetFlag(24) && FlagManager.GetFlag(25) && FlagManager.GetFlag(26) && FlagManager.GetFlag(27)
				&& FlagManager.GetFlag(29) && FlagManager.GetFlag(30) && FlagManager.GetFlag(31) && FlagManager.GetFlag(34))
			{
				SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
				SystemManager.TimeWait(10);
				yield return null;
				// CHILD_SCENE is set to 10 before the room change starts.
				FlagManager.SetValue(FlagValueID.CHILD_SCENE, 10);
				SilverMenu.Menu.OperateDisable();
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(1, 0, 1f);
				SystemManager.TimeWait(60);
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false);
				SystemManager.TimeWait(60);
				yield return null;
				Common.WindowGeneric<int>.CloseB();
				yield return null;
				// SPE_SPC_2_TYPHOON4F is destroyed before SPE_SPC_5_TROOM402 is created. The new
				// window is sized 288 by 238 and its field set to 1024 before OpenB, the same
				// setup used in SCENE 7 and in EnterRoom402Event.
				SolneVik.Window3DGeneric<int>.Destroy("SPE_SPC_2_TYPHOON4F");
				SilverMenu.Menu.OperateDisable();
				SystemManager.TimeWait(4);
				yield return null;
				SolneVik.Window3DGeneric<int>.CreateB("SPE_SPC_5_TROOM402");
				yield return null;
				Common.WindowGeneric<int>.SetWH(288, 238);
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraSetField(1024);
				Common.WindowGeneric<int>.OpenB();
				yield return null;
				JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_R402", "JIMAKU_NODISP", true);
				SilverMenu.Menu.SetViewPointSymbolDisp(6, 1);
			}
			else
			{
				MessageWindowManager.Speak("MSG_S2P6S07_0000");
				yield return null;
			}
			// All three SCENE 6 sub-branches reach this line, so operation is re-enabled whichever
			// case ran.
			SilverMenu.Menu.OperateEnable(null);
		}
		else if (chapter == 7)
		{
			// Value 22 at zero or below, negatives included, plays the intro. A positive value
			// skips straight to the flag 2 wait.
			if (FlagManager.GetValue(22) <= 0)
			{
				SystemWindowManager.CurtainCloseB();
				yield return null;
				SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
				SystemWindowManager.ScreenOut();
				SystemWindowManager.CurtainOpenB();
				yield return null;
				// Minimap allocation is disabled while two maps are drawn, 07 at (56, 56) and then
				// 17 at (16, 120), each followed by a yield. It is set back to ENABLE once the
				// screen fades in.
				MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				MiniMapWindowManager.SetXY(56, 56);
				MiniMapWindowManager.MiniMap(MapDefine.eMap._07);
				yield return null;
				MiniMapWindowManager.SetXY(16, 120);
				MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
				yield return null;
				SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_4F");
				SystemWindowManager.ScreenIn();
				MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				BGMManager.Create("2BGM0");
				BGMManager.Get("2BGM0").Open();
				SolneVik.Window3DGeneric<int>.CreateB("SPE_SPC_TYP_PANORAMA");
				yield return null;
				yield return null;
				Common.WindowGeneric<int>.SetWH(156, 364);
				// Camera play 5 starts from time 0 and is paused before OpenB. It is unpaused only
				// after the open has yielded.
				SolneVik.Window3DGeneric<int>.CameraPlay(5, 0f);
				SolneVik.Window3DGeneric<int>.CameraPause(true);
				Common.WindowGeneric<int>.OpenB();
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraPause(false);
				JimakuManager.SetLocation("TTL_D_SAME", "TTL_T_59", "TTL_P_TYPOON", "JIMAKU_NODISP", true);
				SystemManager.TimeWait(120);
				yield return null;
				BGMManager.Get("2BGM0").BGM_FadeIn(720, 127);
				Common.WindowGeneric<int>.CloseB();
				yield return null;
				SolneVik.Window3DGeneric<int>.Destroy("SPE_SPC_TYP_PANORAMA");
				SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_4F");
				FlagManager.GetFlag(2);
				SolneVik.Window3DGeneric<int>.CreateB("SPE_SPC_5_TROOM402");
				yield return null;
				Common.WindowGeneric<int>.SetWH(288, 238);
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraSetField(1024);
				Common.WindowGeneric<int>.OpenB();
				yield return null;
				JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_R402", "JIMAKU_NODISP", true);
				// Operation is re-enabled only inside this intro branch. When value 22 is
				// positive, this coroutine enables nothing before waiting.
				SilverMenu.Menu.OperateEnable(null);
				FaceContact.EventId("KOUI", 39);
				FaceContact.SetStayViewPoint("KOUI", 6);
				FaceContact.SetStayDirection("KOUI", 0);
				SilverMenu.Menu.SetViewPointSymbolDisp(6, 1);
			}
			// The wait runs on both SCENE 7 paths and checks flag 2 once per frame.
			while (!FlagManager.GetFlag(2))
			{
				yield return null;
			}
		}
		else
		{
			// Handles every SCENE value outside 3 to 7, for example 2 or 0, with the S2P02 line.
			SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
			SystemManager.TimeWait(10);
			yield return null;
			MessageWindowManager.Speak("SRF_J0_S2P02S00_1000");
			yield return null;
			SilverMenu.Menu.OperateEnable(null);
		}
	}

	/// <summary>
	/// Chimes first, then speaks one line for SCENE 2 through 7. Any other value speaks nothing but
	/// still reaches OperateEnableB.
	/// </summary>
	public IEnumerator CallRoomJ9Event()
	{
		FlagManager.SetValue(FlagValueID.BEAT, 43);
		SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
		SystemManager.TimeWait(10);
		yield return null;

		int chapter = FlagManager.GetValue(FlagValueID.SCENE);
		if (chapter == 2)
		{
			MessageWindowManager.Speak("SRF_J9_S2P02S00_1000");
			yield return null;
		}
		else if (chapter == 3)
		{
			MessageWindowManager.Speak("SRF_J9_S2P03S00_1000");
			yield return null;
		}
		else if (chapter == 4)
		{
			MessageWindowManager.Speak("SRF_J9_S2P04S00_1000");
			yield return null;
		}
		else if (chapter == 5)
		{
			MessageWindowManager.Speak("SRF_J9_S2P05S00_1000");
			yield return null;
		}
		else if (chapter == 6)
		{
			MessageWindowManager.Speak("SRF_J9_S2P06S00_1000");
			yield return null;
		}
		else if (chapter == 7)
		{
			MessageWindowManager.Speak("SRF_J9_S2P07S00_1000");
			yield return null;
		}

		// Operation is re-enabled on every path, followed by one more frame.
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	/// <summary>
	/// Same layout as CallRoomJ9Event, except that SCENE 6 plays a door sequence with "TOKI" and
	/// values outside 3 to 7 speak the S2P02 line.
	/// </summary>
	public IEnumerator CallRoomJAEvent()
	{
		FlagManager.SetValue(FlagValueID.BEAT, 51);
		SoundPlayer.PlayOnceSE("SE_CHIME", 1f, 1f);
		SystemManager.TimeWait(10);
		yield return null;

		int chapter = FlagManager.GetValue(FlagValueID.SCENE);
		if (chapter == 3)
		{
			MessageWindowManager.Speak("SRF_JA_S2P03S00_1000");
			yield return null;
		}
		else if (chapter == 4)
		{
			MessageWindowManager.Speak("SRF_JA_S2P04S00_1000");
			yield return null;
		}
		else if (chapter == 5)
		{
			MessageWindowManager.Speak("SRF_JA_S2P05S00_1000");
			yield return null;
		}
		else if (chapter == 6)
		{
			// Flag 34 marks whether the SCENE 6 sequence has already played. On the first visit
			// all six lines play and flag 34 is set, which contributes to the eight-flag check in
			// CallRoomJ0Event.
			if (FlagManager.GetFlag(34))
			{
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(0, 0, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				// "TOKI" has allocation disabled and position id 6 only for the speech, and
				// allocation is enabled again afterwards.
				FaceManager.FaceSetAllocMode("TOKI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				FaceManager.FaceSetPosID("TOKI", 6);
				MessageWindowManager.Speak("SRF_TO_S2P06S07_1000");
				yield return null;
				FaceManager.FaceSetAllocMode("TOKI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			}
			else
			{
				SystemManager.TimeWait(60);
				yield return null;
				SoundPlayer.PlayOnceSE("SE_DOOROPEN", 1f, 1f);
				SolneVik.Window3DGeneric<int>.MotionPlay(0, 0, 1f);
				SystemManager.TimeWait(80);
				yield return null;
				FaceManager.FaceSetAllocMode("TOKI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				FaceManager.FaceSetPosID("TOKI", 6);
				MessageWindowManager.Speak("SRF_TO_S2P06S00_0010");
				yield return null;
				MessageWindowManager.Speak("SRF_TO_S2P06S00_0020");
				yield return null;
				MessageWindowManager.Speak("SRF_TO_S2P06S00_0030");
				yield return null;
				MessageWindowManager.Speak("SRF_TO_S2P06S00_0040");
				yield return null;
				MessageWindowManager.Speak("SRF_TO_S2P06S00_0050");
				yield return null;
				MessageWindowManager.Speak("SRF_TO_S2P06S00_0060");
				yield return null;
				FaceManager.FaceSetAllocMode("TOKI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				FlagManager.SetFlag(34, true);
			}
			// Both branches close the door here with motion (0, 1), which pairs with the (0, 0)
			// motion that opened it. The face is released only after the 80-step wait.
			SoundPlayer.PlayOnceSE("SE_DOORCLOSE", 1f, 1f);
			SolneVik.Window3DGeneric<int>.MotionPlay(0, 1, 1f);
			SystemManager.TimeWait(80);
			yield return null;
			FaceContact.FaceRelease("TOKI");
		}
		else if (chapter == 7)
		{
			MessageWindowManager.Speak("SRF_JA_S2P07S00_1000");
			yield return null;
		}
		else
		{
			MessageWindowManager.Speak("SRF_JA_S2P02S00_1000");
			yield return null;
		}

		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	/// <summary>
	/// Flag 14 picks the path. If set, the room-402 intro runs and the coroutine finishes at the
	/// yield break. If unset, the panorama intro runs and the coroutine ends after flag 1.
	/// </summary>
	public IEnumerator EnterRoom402Event()
	{
		FlagManager.SetValue(FlagValueID.BEAT, 42);

		if (FlagManager.GetFlag(14))
		{
			// The intro runs only when value 22 is zero or below. Otherwise the coroutine goes
			// straight to waiting for flag 2.
			if (FlagManager.GetValue(22) <= 0)
			{
				SolneVik.Window3DGeneric<int>.CreateB("SPE_SPC_5_TROOM402");
				yield return null;
				Common.WindowGeneric<int>.SetWH(288, 238);
				yield return null;
				SystemWindowManager.ScreenIn();
				SolneVik.Window3DGeneric<int>.CameraSetViewPoint(9, 2);
				SolneVik.Window3DGeneric<int>.CameraSetField(1024);
				Common.WindowGeneric<int>.OpenB();
				yield return null;
				MessageWindowManager.Speak("SRF_KO_S2P04S05_0000");
				yield return null;
				MessageWindowManager.Speak("SRF_KO_S2P04S05_0010");
				yield return null;
				MessageWindowManager.Speak("SRF_KO_S2P04S05_0020");
				yield return null;
				FaceContact.FaceRelease("KOUI");
				SolneVik.Window3DGeneric<int>.CameraPlay(8, 0f);
				// Waits, frame by frame, until camera play 8 stops moving, and only then sets flag
				// 19 and re-enables operation.
				while (SolneVik.Window3DGeneric<int>.IsCameraMove())
				{
					yield return null;
				}
				FlagManager.SetFlag(19, true);
				SilverMenu.Menu.OperateEnableB(null);
				yield return null;
			}
			// After flag 2 is set, the window is closed and SPE_SPC_2_TYPHOON4F destroyed. The
			// yield break keeps this path from reaching the panorama code and the flag 1 wait
			// below.
			while (!FlagManager.GetFlag(2))
			{
				yield return null;
			}
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("SPE_SPC_2_TYPHOON4F");
			yield break;
		}

		// Mirrors the SCENE 7 intro of CallRoomJ0Event, with a 180-step title wait instead of 120,
		// plain Open for room 402 instead of OpenB, and "KOUI" placed at view point 4 with
		// direction 3.
		if (FlagManager.GetValue(22) <= 0)
		{
			BGMManager.Create("2BGM0");
			BGMManager.Get("2BGM0").Open();
			SolneVik.Window3DGeneric<int>.CreateB("SPE_SPC_TYP_PANORAMA");
			yield return null;
			SystemWindowManager.CurtainOpenB();
			yield return null;
			yield return null;
			Common.WindowGeneric<int>.SetWH(156, 364);
			SolneVik.Window3DGeneric<int>.CameraPlay(5, 0f);
			SolneVik.Window3DGeneric<int>.CameraPause(true);
			Common.WindowGeneric<int>.OpenB();
			yield return null;
			SolneVik.Window3DGeneric<int>.CameraPause(false);
			JimakuManager.SetLocation("TTL_D_SAME", "TTL_T_48", "TTL_P_TYPOON", "JIMAKU_NODISP", true);
			yield return null;
			SystemManager.TimeWait(180);
			yield return null;
			BGMManager.Get("2BGM0").BGM_FadeIn(720, 127);
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("SPE_SPC_TYP_PANORAMA");
			SolneVik.Window3DGeneric<int>.CreateB("SPE_SPC_5_TROOM402");
			yield return null;
			Common.WindowGeneric<int>.SetWH(288, 238);
			yield return null;
			SolneVik.Window3DGeneric<int>.CameraSetField(1024);
			Common.WindowGeneric<int>.Open();
			yield return null;
			JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_R402", "TTL_I_KROOM", true);
			yield return null;
			SilverMenu.Menu.OperateEnableB(null);
			yield return null;
			FaceContact.EventId("KOUI", 27);
			FaceContact.SetStayViewPoint("KOUI", 4);
			FaceContact.SetStayDirection("KOUI", 3);
			SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
		}

		// Flag 1 is set at the end of the SCENE 3 sequence in CallRoomJ0Event. Once it is set,
		// "KOUI" is released, operation disabled and the room 402 window closed before it is
		// destroyed.
		while (!FlagManager.GetFlag(1))
		{
			yield return null;
		}
		FaceContact.FaceRelease("KOUI");
		SilverMenu.Menu.OperateDisable();
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("SPE_SPC_5_TROOM402");
	}
}
