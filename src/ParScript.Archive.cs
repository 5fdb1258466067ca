/*
 * Runs a long scripted cutscene as a Unity coroutine: after a paper sound and an optional Steam
 * achievement, it steps through dialogue, three videos, several visual-scene windows and a 3D
 * window, then ends the chapter and clears the scenario. Every step calls static managers, so
 * window allocation modes, face lock-on flags, fade settings and the window reallocation order are
 * global state, and each block that changes one of them sets it back before the next block.
 * Control is linear apart from the HD video branch and a few polling loops. Windows are created,
 * opened, closed and destroyed by name, so that order must be kept when editing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Token: 0x02000253 RID: 595
public partial class ParScript : MonoBehaviour, ISilverChapter
{
	// Token: 0x0600185D RID: 6237 RVA: 0x000235E7 File Offset: 0x000217E7
	private IEnumerator archive()
	{
		// As an iterator method, archive does nothing until it is iterated, for example by
		// StartCoroutine, and each yield return null then resumes on a later frame, which gives
		// each manager call time to act before the next step.
		SoundPlayer.PlayOnceSE("SE_PAPER_OPEN", 1f, 1f);
		// The achievement is unlocked only when flag 5 is exactly 8 at entry. Because this method
		// later writes values from 96 to 200 into flag 5, the test here always sees the value from
		// before this run.
		if (FlagManager.GetValue(5) == 8)
		{
			Debug.Log("GetAchievement");
			// Calling ToString on the enum gives the member name, ACH_MIKUMO_DOCUMENT, and that
			// string is the identifier passed to the Steam wrapper.
			SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_MIKUMO_DOCUMENT.ToString());
		}
		// One key is spoken with a one-element array holding a second key, so both go through a
		// single Speak call instead of two.
		MessageWindowManager.Speak("MSG_S3P09S02_0120", new string[]
		{
			"MSG_S3P09S02_0130"
		});
		// The int-typed window is closed before the short video, reopened for three lines after
		// it, and closed again before the VS920 scene, with a frame yielded after each change.
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		FaceContact.SetStayViewPoint("KUSABI", -1);
		SilverVideo.Video.LoadB("cut35a_b");
		yield return null;
		// Mode and position are set before Open, and the mode goes back to ENABLE only after
		// CloseB, so the video window keeps PSEUDO placement at 80,88 for as long as it is shown.
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(80, 88);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.Open();
		yield return null;
		// Unlike the later cut18_21 playback, no loop polls IsPlay here, and the window is closed
		// on the step right after PlayB.
		SilverVideo.Video.PlayB();
		yield return null;
		Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
		yield return null;
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		Common.WindowGeneric<int>.Open();
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P09S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P09S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P09S02_0030");
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("PAR_SOUKO_BASE");
		// KUSABI's lock-on rectangle is set field by field (X -2, Y -4, H 264, W 132), then
		// enabled and bound to WINDOW_VISUAL. Each later face block repeats this pattern with its
		// own numbers, and each clears the flag once its window closes.
		FaceManager.SetLockOnX("KUSABI", -2);
		FaceManager.SetLockOnY("KUSABI", -4);
		FaceManager.SetLockOnH("KUSABI", 264);
		FaceManager.SetLockOnW("KUSABI", 132);
		FaceManager.SetLockOnFlag("KUSABI", true);
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		// The reallocation order is UR_DL_UL_DR only while VS920 exists. It is reset to
		// UL_DR_UR_DL after the window is destroyed.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		VisualSceneManager.Create("VS920");
		// VS920 is placed at 98,88 with allocation disabled, and the message window at 56,350 in
		// PSEUDO mode. Both are put back to ENABLE during teardown.
		VisualSceneManager.SetAllocMode("VS920", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS920", 98, 88);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(56, 350);
		VisualSceneManager.OpenB("VS920");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P09S02_0040");
		yield return null;
		VisualSceneManager.CloseB("VS920");
		yield return null;
		// Teardown order: release the face, return VS920 to ENABLE before destroying it, restore
		// the message window mode, clear the lock-on, then reset the reallocation order.
		FaceContact.FaceRelease("KUSABI");
		VisualSceneManager.SetAllocMode("VS920", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS920");
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		FaceManager.SetLockOnFlag("KUSABI", false);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		// VS1010 and the PAR_HELIC 3D window are created while the screen is faded out. VS1010 is
		// then reused by three later dialogue blocks and is destroyed only near the end.
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		VisualSceneManager.Create("VS1010");
		SolneVik.Window3DGeneric<int>.CreateB("PAR_HELIC");
		yield return null;
		// The int window is sized to 288 by 220 here but is not opened until the camera has been
		// set up.
		Common.WindowGeneric<int>.SetWH(288, 220);
		yield return null;
		SystemWindowManager.SetLocation("MIKUMO_TOWN", "MIKUMO_77", "SKY", "HELICOPTER");
		// Only the path depends on the HD setting: cut17 when IsHD is true, old/cut17 otherwise.
		// Playback after this is the same for both.
		if (SilverSettings.PropCG.IsHD())
		{
			SilverVideo.Video.LoadB("cut17");
		}
		else
		{
			SilverVideo.Video.LoadB("old/cut17");
		}
		yield return null;
		// The screen is faded and taken out before the video window opens at x -54 with width 428,
		// so it covers x -54 to 374 and height 480 from y 0. The fade-in comes only after OpenB.
		SystemWindowManager.ScreenFadeOutIM();
		SystemWindowManager.ScreenOutIM();
		yield return null;
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(-54, 0);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetWH(428, 480);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
		yield return null;
		SystemWindowManager.ScreenFadeInIM();
		yield return null;
		SilverVideo.Video.PlayB();
		yield return null;
		// After playback the screen is faded out, ScreenInIM is paired with the ScreenOutIM from
		// before the video, and the window is closed and the video unloaded. The cut18_21 playback
		// below repeats this exact sequence.
		SystemWindowManager.ScreenFadeOutIM();
		yield return null;
		SystemWindowManager.ScreenInIM();
		Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
		yield return null;
		SilverVideo.Video.Unload();
		SystemManager.TimeWait(60);
		yield return null;
		// Camera 1 is started at 0 and paused across the OpenB call, and the pause is lifted only
		// after the window has opened.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DR_DL);
		SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
		SolneVik.Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraPause(false);
		// Event 18 is started here and runs through the whole helicopter dialogue. It is stopped
		// during teardown, where the coroutine waits for its state to turn false.
		ScriptManager.EventCall(18);
		// The looping sound is lowered with VolumeFadeSE and then stopped with StopSE later on.
		// Keep the StopSE, or the loop keeps playing after the scene.
		SoundPlayer.PlayLoopSE("SE_HELI_LITTLE_PIG", 1f, 1f);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		// The subtitle location is set once and then left on screen during a 60-step wait before
		// VS1010 opens.
		JimakuManager.SetLocation("JM85_1", "JM85_2", "JM85_3", "JM85_4", true);
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		// First use of VS1010: PSEUDO mode at 26,124, texture size 1, animation 0,1 and FX_NONE.
		// The FX position and allocation mode are restored to FX_AUTO and ENABLE after CloseB.
		VisualSceneManager.SetAllocMode("VS1010", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY("VS1010", 26, 124);
		VisualSceneManager.WindowAdjustTexSize("VS1010", 1);
		VisualSceneManager.SetAnimation("VS1010", 0, 1);
		VisualSceneManager.SetFXPos("VS1010", FilmWindowBase.FX_POS.FX_NONE);
		VisualSceneManager.Open("VS1010");
		yield return null;
		FaceManager.SetLockOnX("SUMIO", 60);
		FaceManager.SetLockOnY("SUMIO", 4);
		FaceManager.SetLockOnH("SUMIO", 168);
		FaceManager.SetLockOnW("SUMIO", 70);
		FaceManager.SetLockOnFlag("SUMIO", true);
		FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		// SUMIO's face mode is disabled for this conversation and set back to FACE_NORMAL once
		// VS1010 closes.
		FaceManager.SetFaceMode("SUMIO", FaceManager.FACE_MODE.FACE_DISABLE);
		// The speakers alternate between SM and KS keys, one Speak and one yield each: seven SM
		// lines (0000 to 0060) and six KS lines (0000 to 0050).
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0060");
		yield return null;
		VisualSceneManager.CloseB("VS1010");
		yield return null;
		VisualSceneManager.SetFXPos("VS1010", FilmWindowBase.FX_POS.FX_AUTO);
		FaceManager.SetFaceMode("SUMIO", FaceManager.FACE_MODE.FACE_NORMAL);
		VisualSceneManager.SetAllocMode("VS1010", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		FaceManager.SetLockOnFlag("SUMIO", false);
		// The helicopter sound fade, camera 2 and a 100-step wait all start together before the
		// long fade-out.
		SoundPlayer.VolumeFadeSE("SE_HELI_LITTLE_PIG", 64, 0, 300);
		SolneVik.Window3DGeneric<int>.CameraPlay(2, 0f);
		SystemManager.TimeWait(100);
		yield return null;
		// The fade length is raised to 480 before a ScreenFadeOut, which has no B suffix, and is
		// followed by TimeWait(260). This setting stays in effect until it is set again before the
		// two-face scene and before the final fade.
		SystemWindowManager.ScreenSetFadeFrame(480);
		SystemWindowManager.ScreenFadeOut();
		yield return null;
		SystemManager.TimeWait(260);
		yield return null;
		SoundPlayer.StopSE("SE_HELI_LITTLE_PIG");
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// The loop yields once per frame until GetEventState(18) is false, so PAR_HELIC is
		// destroyed only after event 18 has finished. If that state never turns false, the
		// coroutine stays in this loop.
		ScriptManager.EventStop(18);
		while (ScriptManager.GetEventState(18))
		{
			yield return null;
		}
		SolneVik.Window3DGeneric<int>.Destroy("PAR_HELIC");
		SystemManager.TimeWait(120);
		yield return null;
		SystemWindowManager.ScreenFadeOutIM();
		yield return null;
		SilverVideo.Video.LoadB("cut18_21");
		yield return null;
		SystemWindowManager.ScreenFadeOutIM();
		SystemWindowManager.ScreenOutIM();
		yield return null;
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(-54, 0);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetWH(428, 480);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
		yield return null;
		SystemWindowManager.ScreenFadeInIM();
		yield return null;
		// Unlike the earlier PlayB calls, Play is followed by loops that poll IsPlay and
		// GetCurrentFrame, so the coroutine keeps running while the video plays.
		SilverVideo.Video.Play();
		yield return null;
		// Each wait ends either when the frame threshold is reached or when playback stops, so a
		// stopped video falls through every wait at once.
		while (SilverVideo.Video.IsPlay() && SilverVideo.Video.GetCurrentFrame() < 120)
		{
			yield return null;
		}
		// Flag 5 is set to 96 and raised by 1 per pass until it reaches 200, which takes 104
		// passes. Each pass waits 4 and yields a frame. This loop does not check the video.
		FlagManager.SetValue(5, 96);
		while (FlagManager.GetValue(5) < 200)
		{
			FlagManager.SetValue(5, FlagManager.GetValue(5) + 1);
			SystemManager.TimeWait(4);
			yield return null;
		}
		// Nothing runs between the 650 and 915 waits, so the coroutine moves past them only at
		// frame 915 or when playback stops. The last loop then waits for playback to end.
		while (SilverVideo.Video.IsPlay() && SilverVideo.Video.GetCurrentFrame() < 650)
		{
			yield return null;
		}
		while (SilverVideo.Video.IsPlay() && SilverVideo.Video.GetCurrentFrame() < 915)
		{
			yield return null;
		}
		while (SilverVideo.Video.IsPlay())
		{
			yield return null;
		}
		SystemWindowManager.ScreenFadeOutIM();
		yield return null;
		SystemWindowManager.ScreenInIM();
		Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
		yield return null;
		SilverVideo.Video.Unload();
		// The speech window is set to a manual size of 170 by 70 and to PSEUDO placement at 75,218
		// for the two-face conversation. Both settings revert to automatic size and ENABLE after
		// the FACE_ windows are destroyed.
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
		MessageWindowManager.SetSrfWinSize(170, 70);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(75, 218);
		// FACE_SUMIO goes at 240,62 and binds SUMIO's lock-on to WINDOW_VISUAL2. FACE_KUSABI goes
		// at 26,314 with KUSABI bound to WINDOW_VISUAL3. Both faces use the rectangle
		// -9,-9,330,402.
		VisualSceneManager.Create("FACE_SUMIO");
		VisualSceneManager.SetAnimation("FACE_SUMIO", 0, 1);
		VisualSceneManager.SetAllocMode("FACE_SUMIO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("FACE_SUMIO", 240, 62);
		FaceManager.SetLockOnFlag("SUMIO", true);
		FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL2);
		FaceManager.SetLockOnRect("SUMIO", -9f, -9f, 330f, 402f);
		VisualSceneManager.Create("FACE_KUSABI");
		VisualSceneManager.SetAllocMode("FACE_KUSABI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("FACE_KUSABI", 26, 314);
		FaceManager.SetLockOnFlag("KUSABI", true);
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL3);
		FaceManager.SetLockOnRect("KUSABI", -9f, -9f, 330f, 402f);
		// FX_RIGHT applies to FACE_SUMIO only and is set back to FX_AUTO before that window is
		// destroyed.
		VisualSceneManager.SetFXPos("FACE_SUMIO", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.Open("FACE_SUMIO");
		VisualSceneManager.Open("FACE_KUSABI");
		SystemWindowManager.SetLocation("MIKUMO_TOWN", "MIKUMO_77", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenSetFadeFrame(480);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		// The fade speed is set after the 480-frame fade-in has finished, so it does not affect
		// that fade.
		SystemWindowManager.SetScreenFadeSpeed(4);
		// This conversation starts with KS and alternates: nine KS lines (0060 to 0140) and eight
		// SM lines (0070 to 0140).
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0140");
		yield return null;
		// Close and CloseB are issued back to back, so both face windows start closing before the
		// next yield.
		VisualSceneManager.Close("FACE_SUMIO");
		VisualSceneManager.CloseB("FACE_KUSABI");
		yield return null;
		VisualSceneManager.SetFXPos("FACE_SUMIO", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.Destroy("FACE_SUMIO");
		VisualSceneManager.Destroy("FACE_KUSABI");
		FaceManager.SetLockOnFlag("SUMIO", false);
		FaceManager.SetLockOnFlag("KUSABI", false);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		// The BGM entry is created and opened while the screen is out. It is faded in only after
		// the next fade-in and is released during the final teardown.
		BGMManager.Create("3BGMA");
		BGMManager.Get("3BGMA").Open();
		SystemWindowManager.ScreenOut();
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemManager.TimeWait(60);
		yield return null;
		// New lock-on rectangles are set for both faces on WINDOW_VISUAL for the second VS1010
		// use, which uses texture size 2 and animation 0,2.
		FaceManager.SetLockOnX("SUMIO", 50);
		FaceManager.SetLockOnY("SUMIO", 2);
		FaceManager.SetLockOnH("SUMIO", 82);
		FaceManager.SetLockOnW("SUMIO", 40);
		FaceManager.SetLockOnFlag("SUMIO", true);
		FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KUSABI", 2);
		FaceManager.SetLockOnY("KUSABI", 74);
		FaceManager.SetLockOnH("KUSABI", 84);
		FaceManager.SetLockOnW("KUSABI", 38);
		FaceManager.SetLockOnFlag("KUSABI", true);
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		BGMManager.Get("3BGMA").BGM_FadeIn(1, 80);
		VisualSceneManager.WindowAdjustTexSize("VS1010", 2);
		VisualSceneManager.SetAnimation("VS1010", 0, 2);
		VisualSceneManager.Open("VS1010");
		yield return null;
		// Before each line the reallocation order switches by speaker: UL_DR_UR_DL before every SM
		// line and UL_DL_DR_UR before every KS line. This continues through SRF_SM_S03P10S01_0280.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0150");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0150");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0160");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0160");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0170");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0170");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0180");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0180");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0190");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0190");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0200");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0200");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0210");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0210");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0220");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0220");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0230");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0230");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0240");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0240");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0250");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0250");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0260");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0260");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0270");
		yield return null;
		// For each of the two KEIKAN_A lines the order is UL_UR_DL_DR, and that face is disabled
		// only while its line is spoken.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR);
		FaceManager.SetFaceMode("KEIKAN_A", FaceManager.FACE_MODE.FACE_DISABLE);
		MessageWindowManager.Speak("SRF_K1_S03P10S01_0000");
		yield return null;
		FaceManager.SetFaceMode("KEIKAN_A", FaceManager.FACE_MODE.FACE_NORMAL);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0270");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR);
		FaceManager.SetFaceMode("KEIKAN_A", FaceManager.FACE_MODE.FACE_DISABLE);
		MessageWindowManager.Speak("SRF_K1_S03P10S01_0010");
		yield return null;
		FaceManager.SetFaceMode("KEIKAN_A", FaceManager.FACE_MODE.FACE_NORMAL);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0280");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0280");
		yield return null;
		VisualSceneManager.Close("VS1010");
		yield return null;
		// The BGM fades out together with the screen, and ScreenIn is paired with the ScreenOut
		// set before this block.
		BGMManager.Get("3BGMA").FadeOut(300, 80);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("MIKUMO_TOWN", "MIKUMO_77", "NO_LOCINFO", "NO_LOCINFO");
		SystemManager.TimeWait(60);
		yield return null;
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		// Third use of VS1010: texture size 0 and animation 0,0, with new lock-on rectangles for
		// both faces.
		VisualSceneManager.WindowAdjustTexSize("VS1010", 0);
		VisualSceneManager.SetAnimation("VS1010", 0, 0);
		VisualSceneManager.Open("VS1010");
		yield return null;
		FaceManager.SetLockOnX("SUMIO", 2);
		FaceManager.SetLockOnY("SUMIO", 4);
		FaceManager.SetLockOnH("SUMIO", 200);
		FaceManager.SetLockOnW("SUMIO", 92);
		FaceManager.SetLockOnFlag("SUMIO", true);
		FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KUSABI", 92);
		FaceManager.SetLockOnY("KUSABI", 26);
		FaceManager.SetLockOnH("KUSABI", 178);
		FaceManager.SetLockOnW("KUSABI", 80);
		FaceManager.SetLockOnFlag("KUSABI", true);
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		// The speaker-to-order pairing is swapped from the previous block: UL_DL_DR_UR before
		// every SM line and UL_DR_UR_DL before every KS line.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0290");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0290");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0300");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0300");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0310");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0310");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0320");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0320");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_SM_S03P10S01_0330");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S03P10S01_0330");
		yield return null;
		// The order is left at UL_DR_UR_DL, the same value the helicopter block leaves, and the
		// fade length is set to 300 for the closing fade-out.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		SystemWindowManager.ScreenSetFadeFrame(300);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		// VS1010 is destroyed only after CloseB returns. Lock-ons are then cleared and faces
		// released before the BGM teardown.
		VisualSceneManager.CloseB("VS1010");
		yield return null;
		VisualSceneManager.Destroy("VS1010");
		FaceManager.SetLockOnFlag("SUMIO", false);
		FaceManager.SetLockOnFlag("KUSABI", false);
		FaceContact.FaceRelease("SUMIO");
		FaceContact.FaceRelease("KUSABI");
		// Both Get calls come before BGMManager.Close releases the name, which reverses the Create
		// then Get.Open order used to start it.
		BGMManager.Get("3BGMA").BGM_Stop();
		BGMManager.Get("3BGMA").Close();
		BGMManager.Close("3BGMA");
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOutB();
		SystemManager.TimeWait(60);
		yield return null;
		// The chapter end runs only after the screen is out and a 60-step wait, followed by a
		// full-screen film2 playback.
		SystemWindowManager.ChapterEnd();
		yield return null;
		SilverVideo.Video.LoadB("film2");
		yield return null;
		SilverVideo.Video.SetFullScreen(1);
		SilverVideo.Video.PlayB();
		yield return null;
		// The scenario is cleared after film2 has played, and yield break then ends the iterator
		// so the coroutine stops.
		SilverChapter.ChapterManager.ScenarioClear();
		yield break;
	}
}
