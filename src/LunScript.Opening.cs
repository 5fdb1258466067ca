/*
 * Plays an opening cutscene as one coroutine: narration, location and caption text,
 * background-music cues, several visual-scene windows, face lock-on framing, two video clips and a
 * dialogue exchange, ending with a screen fade-out and a call to script function 1. Each step is
 * separated by `yield return null`, so whatever advances the enumerator decides the pacing between
 * steps. The local flag is written with a rising series of stage values (1, then 2 through 9) as
 * the scene moves on, and `ScriptManager.SetBlock(true)` follows several of those writes. Every
 * music track and visual scene it creates is later closed or destroyed within the same method.
 */
using System.Collections;
using UnityEngine;
using SilverVideo;

public partial class LunScript : MonoBehaviour, ISilverChapter
{
	private IEnumerator Sequence()
	{
		SystemWindowManager.ScreenFadeInIM();
		// The local flag starts at 1 here; it is reset to 0 further on and then polled, so its
		// values act as stage markers across the sequence.
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 1);
		ScriptManager.TaskCall(TASK_3D());
		// The narration window is given custom max and min sizes only for the six narration lines
		// below; they are put back to the defaults right after the last one.
		MessageWindowManager.SetSrfWinMaxSize(-1, 370);
		MessageWindowManager.SetSrfWinMinSize(-1, 380);
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0050");
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.SetSrfWinDefMinSize();
		MiniMapWindowManager.MiniMap(MapDefine.eMap._01);
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		FaceManager.SetFaceMode("CHIDURU", FaceManager.FACE_MODE.FACE_MUSEN);
		// All four tracks are created and opened up front, even though some play much later. Each
		// is torn down near its last use in the same order: stop, close the handle, then close by
		// name.
		BGMManager.Create("0BGM0");
		BGMManager.Get("0BGM0").Open();
		yield return null;
		BGMManager.Create("0BGM");
		BGMManager.Get("0BGM").Open();
		yield return null;
		BGMManager.Create("0BGM3");
		BGMManager.Get("0BGM3").Open();
		yield return null;
		BGMManager.Create("0BGM9");
		BGMManager.Get("0BGM9").Open();
		yield return null;
		yield return null;
		// VS01 is configured here but not opened until later. Layer 0 gets animation 0, and layer
		// 1 gets a repeating animation 1 at a fixed position, size and scale.
		VisualSceneManager.Create("VS01");
		VisualSceneManager.SetAnimation("VS01", 0, 0);
		VisualSceneManager.SetAnimation("VS01", 1, 1);
		VisualSceneManager.SetXY("VS01", 1, 6, 98);
		VisualSceneManager.SetRepeat("VS01", 1, true);
		VisualSceneManager.SetFixSize("VS01", 1, 67f, 96f);
		VisualSceneManager.SetScale("VS01", 1, 2f, 2f);
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_E3", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 0);
		// Lock-on framing is always set as X, Y, W, H first, then enabled with the flag. The same
		// pattern recurs with new rectangles whenever the shot changes.
		FaceManager.SetLockOnX("KUSABI", 19);
		FaceManager.SetLockOnY("KUSABI", 38);
		FaceManager.SetLockOnW("KUSABI", 40);
		FaceManager.SetLockOnH("KUSABI", 145);
		FaceManager.SetLockOnFlag("KUSABI", true);
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		yield return null;
		// This method itself set the flag to 0 just above, so the loop only exits once some other
		// code writes a non-zero value. If nothing does, the sequence stays here.
		while (FlagManager.GetValue(FlagManager.ID.LocalFlag) == 0)
		{
			yield return null;
		}
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 0);
		JimakuManager.SetLocation("STRJ_DOTE1_DATE", "STRJ_DOTE1_TIME", "STRJ_DOTE1_PLACE1", "STRJ_DOTE1_PLACE2", true);
		yield return null;
		Common.WindowGeneric<int>.Size(232, 232);
		// Pseudo allocation with effects on the right is applied before opening. Once the window
		// closes, the scene is returned to FX_AUTO and WINDOW_ALLOC_ENABLE, and the same pairing
		// is repeated for VS05 and VS07.
		VisualSceneManager.SetAllocMode("VS01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetFXPos("VS01", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.SetXY("VS01", 256, 56);
		VisualSceneManager.Open("VS01");
		yield return null;
		BGMManager.Get("0BGM0").BGM_FadeIn(1);
		SystemManager.TimeWait(60);
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0000");
		yield return null;
		SoundPlayer.PlayOnceSE("SE_MUSEN");
		SystemManager.TimeWait(28);
		yield return null;
		// The 0BGM3 track is torn down here without ever being played in this method.
		BGMManager.Get("0BGM0").Crescendo(1, 127);
		BGMManager.Get("0BGM3").BGM_Stop();
		BGMManager.Get("0BGM3").Close();
		BGMManager.Close("0BGM3");
		SystemManager.TimeWait(60);
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0010");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		VisualSceneManager.Close("VS01");
		yield return null;
		// Resetting to auto effects and normal allocation is why the pseudo, right-side settings
		// and the position must be reapplied before VS01 is reopened further down.
		VisualSceneManager.SetFXPos("VS01", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		Common.WindowGeneric<int>.SizeB(288, 232);
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 1);
		SystemManager.TimeWait(400);
		yield return null;
		Common.WindowGeneric<int>.SizeB(232, 232);
		yield return null;
		VisualSceneManager.SetAllocMode("VS01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetFXPos("VS01", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.SetXY("VS01", 256, 56);
		VisualSceneManager.OpenB("VS01");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0020");
		yield return null;
		VisualSceneManager.CloseB("VS01");
		yield return null;
		VisualSceneManager.SetFXPos("VS01", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		// VS01 is destroyed only after its settings are restored. VS02A is created now so it is
		// ready before the next open, which comes after the music stops.
		VisualSceneManager.Destroy("VS01");
		VisualSceneManager.Create("VS02A");
		Common.WindowGeneric<int>.SizeB(288, 232);
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 2);
		yield return null;
		ScriptManager.SetBlock(true);
		yield return null;
		// The 300 wait follows a 270 fade-out. If the wait is shortened, BGM_Stop may run before
		// the fade has finished.
		BGMManager.Get("0BGM0").FadeOut(270);
		SystemManager.TimeWait(300);
		yield return null;
		BGMManager.Get("0BGM0").BGM_Stop();
		BGMManager.Get("0BGM0").Close();
		BGMManager.Close("0BGM0");
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
		Common.WindowGeneric<int>.SizeB(288, 120);
		yield return null;
		VisualSceneManager.OpenB("VS02A");
		yield return null;
		FaceManager.SetLockOnX("KUSABI", 20);
		FaceManager.SetLockOnY("KUSABI", 10);
		FaceManager.SetLockOnW("KUSABI", 104);
		FaceManager.SetLockOnH("KUSABI", 88);
		FaceManager.SetLockOnFlag("KUSABI", true);
		SoundPlayer.PlayOnceSE("SE_FUANNAHIT2");
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0030");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR);
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 3);
		ScriptManager.SetBlock(true);
		yield return null;
		// This sets the size of the generic window directly, unlike the SizeB calls used around
		// it.
		Common.WindowGeneric<int>.SetWH(288, 232);
		SystemManager.TimeWait(20);
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0040");
		yield return null;
		SystemManager.TimeWait(45);
		yield return null;
		BGMManager.Get("0BGM9").BGM_Play();
		VisualSceneManager.CloseB("VS02A");
		yield return null;
		VisualSceneManager.Destroy("VS02A");
		SystemManager.TimeWait(90);
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 4);
		VisualSceneManager.Create("VS02");
		VisualSceneManager.Create("VS05");
		ScriptManager.SetBlock(true);
		yield return null;
		// On VS05, the texture-size index and the layer-0 animation index are kept equal in each
		// pairing (2/2 here, 3/3 and 0/0 later). VS02 does not follow this; it pairs 2 with 1.
		VisualSceneManager.WindowAdjustTexSize("VS05", 2);
		VisualSceneManager.SetAnimation("VS05", 0, 2);
		Common.WindowGeneric<int>.SizeB(104, 219);
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		VisualSceneManager.SetAllocMode("VS05", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetFXPos("VS05", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.SetXY("VS05", 200, 56);
		SoundPlayer.PlayOnceSE("SE_INPACTHIT1");
		VisualSceneManager.OpenB("VS05");
		yield return null;
		SystemManager.TimeWait(180);
		yield return null;
		// VS02 opens while VS05 is still shown, so two windows are visible until VS05 is closed
		// below.
		VisualSceneManager.WindowAdjustTexSize("VS02", 0);
		VisualSceneManager.OpenB("VS02");
		yield return null;
		FaceManager.SetLockOnX("KUSABI", 30);
		FaceManager.SetLockOnY("KUSABI", 70);
		FaceManager.SetLockOnW("KUSABI", 68);
		FaceManager.SetLockOnH("KUSABI", 109);
		FaceManager.SetLockOnFlag("KUSABI", true);
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0050");
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		VisualSceneManager.CloseB("VS05");
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		VisualSceneManager.SetXY("VS05", 225, 56);
		VisualSceneManager.WindowAdjustTexSize("VS05", 3);
		VisualSceneManager.SetAnimation("VS05", 0, 3);
		VisualSceneManager.OpenB("VS05");
		yield return null;
		SoundPlayer.PlayOnceSE("SE_INPACTHIT1");
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0060");
		yield return null;
		VisualSceneManager.CloseB("VS02");
		yield return null;
		VisualSceneManager.WindowAdjustTexSize("VS02", 2);
		VisualSceneManager.SetAnimation("VS02", 0, 1);
		VisualSceneManager.OpenB("VS02");
		yield return null;
		FaceManager.SetLockOnX("KUSABI", 29);
		FaceManager.SetLockOnY("KUSABI", 59);
		FaceManager.SetLockOnW("KUSABI", 75);
		FaceManager.SetLockOnH("KUSABI", 128);
		FaceManager.SetLockOnFlag("KUSABI", true);
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0070");
		yield return null;
		// Lock-on is switched off before VS05's animation is reset, the music fades, and the
		// layer-1 fade effect is set up.
		FaceManager.SetLockOnFlag("KUSABI", false);
		VisualSceneManager.WindowAdjustTexSize("VS05", 0);
		VisualSceneManager.SetAnimation("VS05", 0, 0);
		BGMManager.Get("0BGM9").FadeOut(200);
		SystemManager.TimeWait(120);
		yield return null;
		VisualSceneManager.SetAnimation("VS05", 1, 1);
		VisualSceneManager.SetFadeRGBA("VS05", 1, 128, 128, 128, 1f);
		VisualSceneManager.SetFadeSpeed("VS05", 1, 1);
		SystemManager.TimeWait(90);
		yield return null;
		BGMManager.Get("0BGM9").Decrescendo(30, 127);
		SystemManager.TimeWait(60);
		yield return null;
		// This sound effect starts together with the VS02 frame change and the VS05 flush, and its
		// end is awaited further down.
		SoundPlayer.PlayOnceSE("XA_JYU_357SIG");
		VisualSceneManager.WindowAdjustTexSize("VS02", 2);
		VisualSceneManager.SetAnimation("VS02", 0, 2);
		VisualSceneManager.FlushOut("VS05", 0, true);
		FaceManager.SetLockOnX("KUSABI", 9);
		FaceManager.SetLockOnY("KUSABI", 68);
		FaceManager.SetLockOnW("KUSABI", 75);
		FaceManager.SetLockOnH("KUSABI", 139);
		FaceManager.SetLockOnFlag("KUSABI", true);
		SystemManager.TimeWait(6);
		yield return null;
		VisualSceneManager.CloseB("VS05");
		yield return null;
		VisualSceneManager.SetFXPos("VS05", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS05", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS05");
		// This polls each step until the sound effect has finished, so the 54 wait and the music
		// fade-in only start after the effect ends.
		while (SoundPlayer.IsPlaySE("XA_JYU_357SIG"))
		{
			yield return null;
		}
		SystemManager.TimeWait(54);
		yield return null;
		BGMManager.Get("0BGM9").FadeIn(180);
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0080");
		yield return null;
		FaceManager.SetLockOnFlag("KUSABI", false);
		VisualSceneManager.CloseB("VS02");
		yield return null;
		VisualSceneManager.Destroy("VS02");
		// VS07 is created before the video loads, so it is ready to open as soon as the clip
		// closes.
		VisualSceneManager.Create("VS07");
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 5);
		ScriptManager.SetBlock(true);
		// The clip is only loaded here. It is opened, played and closed after the dialogue line
		// and the music teardown, with a yield between each stage.
		Video.LoadB("musen1");
		yield return null;
		BGMManager.Get("0BGM9").Decrescendo(1000, 127);
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0090");
		yield return null;
		BGMManager.Get("0BGM9").FadeOut(60);
		SystemManager.TimeWait(60);
		yield return null;
		BGMManager.Get("0BGM9").BGM_Stop();
		BGMManager.Get("0BGM9").Close();
		BGMManager.Close("0BGM9");
		Video.OpenB();
		yield return null;
		Video.PlayB();
		yield return null;
		Video.CloseB();
		yield return null;
		// The first VS07 open uses the default allocation. The pseudo, right-side setup is only
		// applied for its second open further on.
		Common.WindowGeneric<int>.SetWH(232, 200);
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 6);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		VisualSceneManager.OpenB("VS07");
		yield return null;
		FaceManager.SetLockOnX("KUSABI", 16);
		FaceManager.SetLockOnY("KUSABI", 51);
		FaceManager.SetLockOnW("KUSABI", 40);
		FaceManager.SetLockOnH("KUSABI", 84);
		FaceManager.SetLockOnFlag("KUSABI", true);
		// The HD setting chooses between two paths for the same clip, and each is loaded the same
		// way.
		if (SilverSettings.PropCG.IsHD())
		{
			Video.LoadB("colt");
		}
		else
		{
			Video.LoadB("old/colt");
		}
		yield return null;
		// The dialogue alternates between two speaker prefixes. The line numbers skip some values,
		// so only the listed keys are spoken.
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S00P01S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S00P01S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S00P01S01_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S00P01S01_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S00P01S01_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S00P01S01_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0160");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S00P01S01_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0200");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S00P01S01_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0210");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S00P01S01_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0240");
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 7);
		VisualSceneManager.CloseB("VS07");
		yield return null;
		// Closing VS07 may not finish in one step. This waits until the generic window reports no
		// state before the next video is opened over it.
		while (Common.WindowGeneric<int>.GetState() != Common.WindowGeneric<int>.STATE.NOWSTATE_NONE)
		{
			yield return null;
		}
		Video.OpenB();
		yield return null;
		Video.PlayB();
		yield return null;
		Video.CloseB();
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 8);
		ScriptManager.SetBlock(true);
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		// This reapplies the pseudo, right-side layout that the first VS07 open did not use, ahead
		// of the second exchange.
		Common.WindowGeneric<int>.Size(232, 232);
		VisualSceneManager.SetAllocMode("VS07", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetFXPos("VS07", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.SetXY("VS07", 256, 56);
		VisualSceneManager.OpenB("VS07");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0250");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S00P01S01_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P01S01_0260");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S00P01S01_0150");
		yield return null;
		VisualSceneManager.CloseB("VS07");
		yield return null;
		// VS07's settings are restored before it is destroyed. Both face entries are released only
		// after lock-on is switched off.
		VisualSceneManager.SetFXPos("VS07", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS07", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		Common.WindowGeneric<int>.Size(288, 232);
		VisualSceneManager.Destroy("VS07");
		FaceManager.SetLockOnFlag("KUSABI", false);
		FaceContact.FaceRelease("KUSABI");
		FaceContact.FaceRelease("CHIDURU");
		SystemManager.TimeWait(120);
		yield return null;
		// This restores the reallocation order that was used when VS01 first closed.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 9);
		ScriptManager.SetBlock(true);
		yield return null;
		BGMManager.Get("0BGM").BGM_Stop();
		BGMManager.Get("0BGM").Close();
		BGMManager.Close("0BGM");
		// Passing the placeholder key in all four slots replaces the location shown at the start
		// before the screen fades out.
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		yield return null;
		// This hands control to script function 1 only after the fade-out has been requested and
		// one more step has passed.
		ScriptManager.ExecFunc(1);
		yield return null;
	}
}
