/*
 * Drives scripted scenes as Unity coroutines: each method sends commands to static window, camera,
 * sound, face and menu managers and yields null between steps, so whatever runs the enumerator
 * resumes it after blocking-style calls such as OpenB or Speak. Shared state lives in FlagManager,
 * in BGM handles looked up by name, and in the menu's enable state. LIF_R005, LIF_R006 and
 * LIF_R008 to LIF_R010 each play a short exchange only while their flag is false, with the menu
 * disabled around it. LIF_R007 builds the ground-floor scene and clears flags 6 and 7 among
 * others. SilverChapterStart and LIF_R004 end by passing an index to ScriptManager.ExecFunc.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using SolneVik;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Plays an establishing sequence: mini map, two BGM tracks, and the 3D scene LIF_SC_EROUT
	/// shown through the common window with two camera passes. It then tears the scene down, starts
	/// 5BGM0 playing and hands off through ScriptManager.ExecFunc(7).
	/// </summary>
	public IEnumerator LIF_R004()
	{
		// Allocation stays disabled while the mini map is placed at 100, 60 and filled with map
		// _27, and is enabled again once the 3D scene exists.
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		MiniMapWindowManager.SetXY(100, 60);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		MiniMapWindowManager.MiniMap(MapDefine.eMap._27);
		yield return null;
		BGMManager.Create("5BGM0");
		BGMManager.Get("5BGM0").Open();
		Window3DGeneric<int>.CreateB("LIF_SC_EROUT");
		yield return null;
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "NO_LOCINFO");
		BGMManager.Create("5BGMM");
		BGMManager.Get("5BGMM").Open();
		Common.WindowGeneric<int>.SetWH(288, 232);
		// The camera starts paused so the window opens on a still frame; it is unpaused only after
		// OpenB has had a frame.
		Window3DGeneric<int>.CameraPlay();
		Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		Window3DGeneric<int>.CameraPause(false);
		SystemManager.TimeWait(60);
		yield return null;
		JimakuManager.SetLocation("S_SAME", "S3_3_2", "S3_3_3", "S3_3_4", false);
		yield return null;
		SystemManager.TimeWait(460);
		yield return null;
		SystemManager.TimeWait(300);
		yield return null;
		// Each FadeOut or FadeIn here is followed by a TimeWait of at least the same value, so the
		// script resumes only after the fade has had that long.
		Common.WindowGeneric<int>.FadeOut(60);
		SystemManager.TimeWait(60);
		yield return null;
		// The switch to CameraPlay(1) happens while the window is faded out, and the camera stays
		// paused until the 120 wait after FadeIn(60) has passed.
		Window3DGeneric<int>.CameraPlay(1);
		Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.FadeIn(60);
		SystemManager.TimeWait(120);
		yield return null;
		Window3DGeneric<int>.CameraPause(false);
		SystemManager.TimeWait(120);
		yield return null;
		Common.WindowGeneric<int>.FadeOut(60);
		SystemManager.TimeWait(60);
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// Restores the fade left by the previous FadeOut(60) now that the window is closed.
		Common.WindowGeneric<int>.FadeIn(1);
		Window3DGeneric<int>.CameraPause(false);
		// 5BGM0 was created and opened at the start but is played only here, after the scene is
		// destroyed.
		Window3DGeneric<int>.Destroy("LIF_SC_EROUT");
		BGMManager.Get("5BGM0").BGM_Play();
		ScriptManager.ExecFunc(7);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Plays the Morikawa visual scene VS09 with seven lines, once. Flag 6 is set only after the
	/// menu is re-enabled, so a run stopped early plays again from the start next time.
	/// </summary>
	public IEnumerator LIF_R005()
	{
		if (!FlagManager.GetFlag(6))
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			// The track is lowered with Decrescendo(60, 32), and the matching Crescendo after the
			// scene uses the same arguments.
			BGMManager.Get("5BGMM").Decrescendo(60, 32);
			// Lock-on rectangle for the face inside the visual window: x 14, y 0, width 112,
			// height 238. SetLockOnFlag switches it on here and off again after VS09 closes.
			FaceManager.SetLockOnWindow("MORIKAWA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnX("MORIKAWA", 14);
			FaceManager.SetLockOnY("MORIKAWA", 0);
			FaceManager.SetLockOnW("MORIKAWA", 112);
			FaceManager.SetLockOnH("MORIKAWA", 238);
			FaceManager.SetLockOnFlag("MORIKAWA", true);
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
			// The common window shrinks from 288 by 232 to 150 by 256 while the visual scene is
			// open, and is set back to 288 by 232 after CloseB.
			Common.WindowGeneric<int>.SizeB(150, 256);
			yield return null;
			VisualSceneManager.SetAnimation("VS09", 0, 1);
			VisualSceneManager.OpenB("VS09");
			yield return null;
			SystemManager.TimeWait(60);
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S05P03S03_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S05P03S03_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_SK_S05P03S03_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S05P03S03_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S05P03S03_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S05P03S03_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S05P03S03_0050");
			yield return null;
			SystemManager.TimeWait(60);
			yield return null;
			VisualSceneManager.CloseB("VS09");
			yield return null;
			Common.WindowGeneric<int>.SizeB(288, 232);
			yield return null;
			FaceManager.SetLockOnFlag("MORIKAWA", false);
			// Each method here that changes the window order ends on UL_DR_UR_DL, so every
			// exchange starts from the same layout.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			BGMManager.Get("5BGMM").Crescendo(60, 32);
			SilverMenu.Menu.OperateEnableB();
			yield return null;
			// LIF_R007 clears flag 6 again, which lets this exchange play again after that method
			// runs.
			FlagManager.SetFlag(6, true);
			// Once the exchange is done, switches the display of view-point symbols 16 and 3, to 0
			// and 1 respectively.
			SilverMenu.Menu.SetViewPointSymbolDisp(16, 0);
			SilverMenu.Menu.SetViewPointSymbolDisp(3, 1);
		}
		yield break;
	}

	/// <summary>
	/// Speaks a single line once, guarded by flag 7, with the menu disabled for its duration; as in
	/// LIF_R005, the flag is written last.
	/// </summary>
	public IEnumerator LIF_R006()
	{
		if (!FlagManager.GetFlag(7))
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S05P03S03_0034");
			yield return null;
			SilverMenu.Menu.OperateEnableB();
			yield return null;
			FlagManager.SetFlag(7, true);
		}
		yield break;
	}

	/// <summary>
	/// Sets up the ground-floor scene LIF_SC_ECR1F: location, flag values, camera field, window
	/// size, the VS08 visual scene, and Sakura's view point and event id. It then clears fifteen
	/// flags and re-enables the menu.
	/// </summary>
	public IEnumerator LIF_R007()
	{
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_1F");
		FlagManager.SetValue(4, 7);
		FlagManager.SetValue(20, 3);
		FlagManager.SetValue(19, 3);
		FlagManager.SetValue(21, 1);
		FlagManager.SetValue(4, 1);
		Window3DGeneric<int>.CreateB("LIF_SC_ECR1F");
		yield return null;
		Window3DGeneric<int>.CameraSetField(1024);
		Window3DGeneric<int>.SetWH(288, 232, 288, 256);
		// VS08 is created here but opened only in LIF_R010, which therefore depends on this method
		// having run first.
		VisualSceneManager.Create("VS08");
		yield return null;
		FaceContact.SetStayViewPoint("SAKURA", -2);
		FaceContact.EventId("SAKURA", 110);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_MUSEN);
		// Clearing these flags, 6 and 7 included, rearms the once-only exchanges they guard; flags
		// 1, 2 and 3, used by LIF_R008 to LIF_R010, are not touched here.
		FlagManager.SetFlag(4, false);
		FlagManager.SetFlag(5, false);
		FlagManager.SetFlag(29, false);
		FlagManager.SetFlag(6, false);
		FlagManager.SetFlag(7, false);
		FlagManager.SetFlag(30, false);
		FlagManager.SetFlag(8, false);
		FlagManager.SetFlag(9, false);
		FlagManager.SetFlag(33, false);
		FlagManager.SetFlag(10, false);
		FlagManager.SetFlag(11, false);
		FlagManager.SetFlag(31, false);
		FlagManager.SetFlag(12, false);
		FlagManager.SetFlag(13, false);
		FlagManager.SetFlag(32, false);
		SilverMenu.Menu.OperateEnableB();
		yield return null;
		yield break;
	}

	/// <summary>
	/// Speaks two lines once, guarded by flag 1. The window order is UL for the first line and
	/// UL_UR_DR_DL for the second, and is restored afterwards.
	/// </summary>
	public IEnumerator LIF_R008()
	{
		if (!FlagManager.GetFlag(1))
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
			MessageWindowManager.Speak("SRF_NK_S05P03S03_0000");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
			MessageWindowManager.Speak("SRF_NK_S05P03S03_0010");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			SilverMenu.Menu.OperateEnableB();
			yield return null;
			FlagManager.SetFlag(1, true);
		}
		yield break;
	}

	/// <summary>
	/// Same shape as LIF_R008, with flag 2 and its own two lines.
	/// </summary>
	public IEnumerator LIF_R009()
	{
		if (!FlagManager.GetFlag(2))
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
			MessageWindowManager.Speak("SRF_NK_S05P03S03_0020");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
			MessageWindowManager.Speak("SRF_NK_S05P03S03_0030");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			SilverMenu.Menu.OperateEnableB();
			yield return null;
			FlagManager.SetFlag(2, true);
		}
		yield break;
	}

	/// <summary>
	/// Speaks one line, then opens VS08 with Sakura's face locked to x 0, y 0, 128 by 256 and
	/// effects on the right for one more line; flag 3 keeps it to one run.
	/// </summary>
	public IEnumerator LIF_R010()
	{
		if (!FlagManager.GetFlag(3))
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
			MessageWindowManager.Speak("SRF_NK_S05P03S03_0031");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			FaceManager.SetLockOnWindow("SAKURA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnX("SAKURA", 0);
			FaceManager.SetLockOnY("SAKURA", 0);
			FaceManager.SetLockOnW("SAKURA", 128);
			FaceManager.SetLockOnH("SAKURA", 256);
			FaceManager.SetLockOnFlag("SAKURA", true);
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
			Common.WindowGeneric<int>.SizeB(150, 256);
			yield return null;
			// FX_RIGHT holds only while VS08 is open; it goes back to FX_AUTO after CloseB, so
			// later openings are not affected.
			VisualSceneManager.SetFXPos("VS08", FilmWindowBase.FX_POS.FX_RIGHT);
			VisualSceneManager.OpenB("VS08");
			yield return null;
			SystemManager.TimeWait(60);
			yield return null;
			MessageWindowManager.Speak("SRF_SK_S05P03S03_0000");
			yield return null;
			SystemManager.TimeWait(60);
			yield return null;
			VisualSceneManager.CloseB("VS08");
			yield return null;
			VisualSceneManager.SetFXPos("VS08", FilmWindowBase.FX_POS.FX_AUTO);
			Common.WindowGeneric<int>.SizeB(288, 232);
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			FaceManager.SetLockOnFlag("SAKURA", false);
			SilverMenu.Menu.OperateEnableB();
			yield return null;
			FlagManager.SetFlag(3, true);
		}
		yield break;
	}

	/// <summary>
	/// Opens the chapter: a 3D outdoor shot with 5BGM9 replacing 5BGM5, a cut to the roof scene,
	/// and a long exchange in VS07 with two faces locked on. A sound effect and a final line
	/// follow, then full teardown and ScriptManager.ExecFunc(6).
	/// </summary>
	public IEnumerator SilverChapterStart()
	{
		Window3DGeneric<int>.CreateB("LIF_SC_24OUT");
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		// 5BGM5 is stopped, its handle closed and then removed from the manager, in that order;
		// 5BGM9 goes through the same three steps at the end.
		BGMManager.Get("5BGM5").Stop();
		BGMManager.Get("5BGM5").Close();
		BGMManager.Close("5BGM5");
		BGMManager.Create("5BGM9");
		BGMManager.Get("5BGM9").Open();
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAA3", "S_24PRECINCT", "NO_LOCINFO");
		// The roof scene is built while the outdoor one plays but kept hidden with Visible 0. It
		// is shown with Visible 1 only after the outdoor scene is destroyed.
		Window3DGeneric<int>.CreateB("LIF_SC_24ROOF");
		yield return null;
		Window3DGeneric<int>.Visible("LIF_SC_24ROOF", 0);
		Window3DGeneric<int>.CameraPlay();
		Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		BGMManager.Get("5BGM9").BGM_FadeIn(360, 127);
		SystemManager.TimeWait(30);
		yield return null;
		Window3DGeneric<int>.CameraPause(false);
		SystemManager.TimeWait(180);
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("LIF_SC_24OUT");
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAA3", "S_24PRECINCT", "S_ROOF");
		Common.WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.Visible("LIF_SC_24ROOF", 1);
		yield return null;
		Window3DGeneric<int>.CameraPlay();
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("S_SAME", "S3_2_2", "S3_2_3", "S3_2_4", false);
		yield return null;
		VisualSceneManager.Create("VS07");
		SystemManager.TimeWait(840);
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// Two lock-on rectangles in the visual window: Kusabi at 6, 85 sized 30 by 50, and
		// Kotobuki at 63, 147 sized 14 by 32. Both stay active for the exchange that follows.
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KUSABI", 6);
		FaceManager.SetLockOnY("KUSABI", 85);
		FaceManager.SetLockOnW("KUSABI", 30);
		FaceManager.SetLockOnH("KUSABI", 50);
		FaceManager.SetLockOnFlag("KUSABI", true);
		FaceManager.SetLockOnWindow("KOTOBUKI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KOTOBUKI", 63);
		FaceManager.SetLockOnY("KOTOBUKI", 147);
		FaceManager.SetLockOnW("KOTOBUKI", 14);
		FaceManager.SetLockOnH("KOTOBUKI", 32);
		FaceManager.SetLockOnFlag("KOTOBUKI", true);
		VisualSceneManager.OpenB("VS07");
		yield return null;
		// Lines alternate between the KT and KS keys from 0000 to 0120, each followed by a yield,
		// so the next line starts only after the previous call.
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S05P03S02_0120");
		yield return null;
		FaceManager.SetLockOnFlag("KUSABI", false);
		FaceManager.SetLockOnFlag("KOTOBUKI", false);
		VisualSceneManager.CloseB("VS07");
		yield return null;
		// The music fades over 60 and the script waits 90 before the sound effect, so the effect
		// plays after the fade.
		BGMManager.Get("5BGM9").FadeOut(60, 127);
		SystemManager.TimeWait(90);
		yield return null;
		SoundPlayer.PlayOnceSE("XA_JYU_KOLT45ACP");
		SystemManager.TimeWait(60);
		yield return null;
		// VS07 is reopened with texture adjust 1 and animation 0, 1 for the single closing line.
		VisualSceneManager.WindowAdjustTexSize("VS07", 1);
		FaceManager.SetLockOnFlag("KUSABI", false);
		VisualSceneManager.SetAnimation("VS07", 0, 1);
		VisualSceneManager.OpenB("VS07");
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P03S02_0120");
		yield return null;
		BGMManager.Get("5BGM9").FadeOut(60, 127);
		VisualSceneManager.CloseB("VS07");
		yield return null;
		// VS07 is destroyed only after CloseB has had a frame.
		VisualSceneManager.Destroy("VS07");
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		FaceContact.FaceRelease("KUSABI");
		FaceContact.FaceRelease("KOTOBUKI");
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("LIF_SC_24ROOF");
		BGMManager.Get("5BGM9").Stop();
		BGMManager.Get("5BGM9").Close();
		BGMManager.Close("5BGM9");
		// Location info is cleared before the screen goes out and the curtain closes; ExecFunc(6)
		// runs only after the curtain close has yielded.
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		SystemWindowManager.CurtainCloseB();
		yield return null;
		ScriptManager.ExecFunc(6);
		yield return null;
		yield break;
	}
}
