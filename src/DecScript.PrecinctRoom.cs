/*
 * Scripted story coroutines for one chapter of DecScript: a long briefing cutscene, a split-screen
 * two-person conversation, a room-talk check and a closet scene. Each is an IEnumerator that calls
 * static managers in a fixed order and yields null between steps, so whatever drives the coroutine
 * resumes it on a later frame. FlagManager state ties them together: value 28 limits the
 * split-screen conversation to one run and tells RoomTalkCheck whether it has happened, and flag 1
 * chooses the room line and whether the closet scene plays. The briefing and closet scenes finish
 * by passing a DecConst event id to ScriptManager.ExecFunc.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public partial class DecScript : MonoBehaviour , ISilverChapter
{
	/// <summary>
	/// Runs the briefing cutscene in three stages: the bill intro on "DEC_SCN_24_BILL", the room
	/// conversation on "DEC_SCN_24", and a second conversation after the music changes. It then
	/// tears down its scene and tracks and chains into P05S03_EVENT.
	/// </summary>
	IEnumerator PrecinctBriefingScene()
	{
		// Track "1BGMA" is created and opened here but only starts at BGM_Play further down, once
		// the fade-in and the hidden main scene are set up.
		BGMManager.Create("1BGMA");
		BGMManager.Get("1BGMA").Open();
		SystemManager.TimeWait(8);
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CreateB("DEC_SCN_24_BILL");
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		SystemWindowManager.ScreenSetFadeFrame(300);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		SystemWindowManager.SetScreenFadeSpeed(4);
		// The main room scene is created now but hidden with Visible 0, so it is loaded while the
		// bill scene is still on screen. It is revealed with Visible 1 only after the bill scene
		// is destroyed.
		SolneVik.Window3DGeneric<int>.CreateB("DEC_SCN_24");
		yield return null;
		SolneVik.Window3DGeneric<int>.Visible("DEC_SCN_24", 0);
		BGMManager.Get("1BGMA").BGM_Play();
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		SolneVik.Window3DGeneric<int>.CameraPlay(4, 0.0f);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("STRJ_24BILL3_DATE", "STRJ_24BILL3_TIME", "STRJ_24BILL_PLACE1", "JIMAKU_NODISP", true);
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// The bill scene is destroyed only after CloseB on the window, so it is never removed
		// while the window still shows it.
		SolneVik.Window3DGeneric<int>.Destroy("DEC_SCN_24_BILL");
		SystemManager.TimeWait(8);
		yield return null;
		yield return null;
		
		SolneVik.Window3DGeneric<int>.Visible("DEC_SCN_24", 1);
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(5, 2);
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "STR_FELONIOUS2");
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		// "1BGM4" is created and opened early but not played until "1BGMA" has been faded, stopped
		// and closed, so the two tracks never play together.
		BGMManager.Create("1BGM4");
		BGMManager.Get("1BGM4").Open();
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_24ROOM2_PLACE1", "JIMAKU_NODISP", true);
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P05S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P05S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P05S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0010");
		yield return null;
		
		// Two knocks separated by a wait of 10, then a wait of 60 before the next line.
		SoundPlayer.PlayOnceSE("SE_KNOCK", 1.0f, 1.0f);
		SystemManager.TimeWait(10);
		yield return null;
		
		SoundPlayer.PlayOnceSE("SE_KNOCK", 1.0f, 1.0f);
		SystemManager.TimeWait(60);
		yield return null;
		
		MessageWindowManager.Speak("SRF_KT_S01P05S02_0000");
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P05S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S01P05S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P05S02_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S01P05S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P05S02_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S01P05S02_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KT_S01P05S02_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P05S02_0050");
		yield return null;
		// Face slots for the first conversation are released before the window closes, so the
		// second conversation starts without them.
		FaceContact.FaceRelease("KOTOBUKI");
		FaceContact.FaceRelease("KUSABI");
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "NO_LOCINFO");
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		SystemManager.TimeWait(60);
		yield return null;
		
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "STR_FELONIOUS1");
		// The wait of 60 matches the fade's first argument of 60, so the stop that follows comes
		// after the fade has run for that span.
		BGMManager.Get("1BGMA").FadeOut(60, 127);
		SystemManager.TimeWait(60);
		yield return null;
		
		// Track teardown order, used for every track in this file: stop playback, close through
		// Get, then close the name on BGMManager. Both Get calls come before the manager-level
		// Close.
		BGMManager.Get("1BGMA").BGM_Stop();
		BGMManager.Get("1BGMA").Close();
		BGMManager.Close("1BGMA");
		
		SystemManager.TimeWait(30);
		yield return null;
		
		BGMManager.Get("1BGM4").BGM_Play();
		SolneVik.Window3DGeneric<int>.CameraPlay(5, 0.0f);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_24ROOM_PLACE1", "JIMAKU_NODISP", true);
		yield return null;
		// The window is halved to 144 wide while the minimap for map _12 is shown. After a wait of
		// 60 it is set back to 288x232, the size set at the start of the scene.
		Common.WindowGeneric<int>.SizeB(144, 232);
		yield return null;
		MiniMapWindowManager.MiniMap(MapDefine.eMap._12);
		
		SystemManager.TimeWait(60);
		yield return null;
		
		Common.WindowGeneric<int>.SizeB(288, 232);
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P05S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P05S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P05S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P05S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P05S02_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P05S02_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P05S02_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P05S02_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0130");
		yield return null;
		
		MessageWindowManager.Speak("SRF_HS_S01P05S02_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_NK_S01P05S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P05S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P05S02_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_NK_S01P05S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P05S02_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0160");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P05S02_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S02_0170");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P05S02_0050");
		yield return null;
		// All four faces used in the second conversation are released before the window closes.
		FaceContact.FaceRelease("SUMIO");
		FaceContact.FaceRelease("MORIKAWA");
		FaceContact.FaceRelease("HACHISUKA");
		FaceContact.FaceRelease("NAKATEGAWA");
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("DEC_SCN_24");
		// Location fields are set to NO_LOCINFO before ScreenOut, so no location text is left on
		// screen into the next event.
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		BGMManager.Get("1BGM4").FadeOut(60, 127);
		SystemManager.TimeWait(60);
		yield return null;
		
		BGMManager.Get("1BGM4").BGM_Stop();
		BGMManager.Get("1BGM4").Close();
		BGMManager.Close("1BGM4");
		yield return null;
		ScriptManager.ExecFunc(DecConst.P05S03_EVENT);
		yield return null;
	}
	/// <summary>
	/// Split-screen conversation between two faces, each in its own visual window. The body runs
	/// only while value 28 is 0. Value 28 is set to 1 at once, so any later call does nothing.
	/// Every mode changed in the setup is put back in the teardown at the end; a new setting added
	/// here needs a matching restore there.
	/// </summary>
	IEnumerator SplitScreenTalk()
	{
		if (FlagManager.GetValue(28) == 0)
		{
			FlagManager.SetValue(28, 1);
			
			// The message window is switched to manual size 180x100 with allocation disabled so it
			// stays at 70,338 instead of being placed automatically.
			MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
			
			MessageWindowManager.SetSrfWinSize(180, 100);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(70, 338);
			
			// The face allocation rects for slots 2 and 5 give the screen positions of the left
			// and right visual scenes. Both scenes have allocation disabled, so these explicit
			// positions are not overridden.
			Rect _sumio = FilmWindowManager.Instance.GetFaceAllocRect(2);
			
			Rect _ayame = FilmWindowManager.Instance.GetFaceAllocRect(5);
			
			VisualSceneManager.Create("VS_P05S03L");
			VisualSceneManager.Create("VS_P05S03R");
			
			VisualSceneManager.SetAllocMode("VS_P05S03L", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			
			VisualSceneManager.SetAllocMode("VS_P05S03R", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			
			VisualSceneManager.SetXY("VS_P05S03L", _sumio.x, _sumio.y);
			VisualSceneManager.SetXY("VS_P05S03R", _ayame.x, _ayame.y);
			// Each face is locked into a visual window with the same rect, offset -9,-9 and sized
			// 330x402, so it spans from -9 to 321 across and from -9 to 393 down.
			FaceManager.SetLockOnFlag("SUMIO", true);
			FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL2);
			FaceManager.SetLockOnRect("SUMIO", -9.0f, -9.0f, 330.0f, 402.0f);
			FaceManager.SetLockOnFlag("AYAME", true);
			FaceManager.SetLockOnWindow("AYAME", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnRect("AYAME", -9.0f, -9.0f, 330.0f, 402.0f);
			FaceWindowManager.SetNamePos(0);
			// The menu is disabled for the whole conversation and re-enabled only at the end of
			// this block.
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			VisualSceneManager.Open("VS_P05S03L");
			
			// The right scene's FX position is set to FX_RIGHT before it opens; the left scene
			// opens with its default.
			VisualSceneManager.SetFXPos("VS_P05S03R", FilmWindowBase.FX_POS.FX_RIGHT);
			VisualSceneManager.Open("VS_P05S03R");
			
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0080");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0080");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0090");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0090");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0100");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0100");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0110");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0110");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0120");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0120");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0130");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0130");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0140");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0140");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0150");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0150");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0160");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0160");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0170");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0170");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0180");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0180");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0190");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0190");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0200");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0200");
			yield return null;
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0210");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0210");
			yield return null;
			// Teardown reverses the setup: face locks off, FX back to FX_AUTO, allocation
			// re-enabled before the scenes are destroyed, name position -1, automatic message
			// size, menu enabled.
			VisualSceneManager.Close("VS_P05S03L");
			VisualSceneManager.CloseB("VS_P05S03R");
			yield return null;
			FaceManager.SetLockOnFlag("SUMIO", false);
			FaceManager.SetLockOnFlag("AYAME", false);
			VisualSceneManager.SetFXPos("VS_P05S03R", FilmWindowBase.FX_POS.FX_AUTO);
			VisualSceneManager.SetAllocMode("VS_P05S03L", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.SetAllocMode("VS_P05S03R", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("VS_P05S03L");
			VisualSceneManager.Destroy("VS_P05S03R");
			FaceWindowManager.SetNamePos(-1);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
			MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
	}
	/// <summary>
	/// When value 28 is still 0, control passes to ExecFunc(54) and this method does not re-enable
	/// the menu itself. Otherwise one line is spoken, chosen by flag 1, and the menu is re-enabled.
	/// </summary>
	IEnumerator RoomTalkCheck()
	{
		if (FlagManager.GetValue(28) == 0)
		{
			ScriptManager.ExecFunc(54);
		}
		else
		{
			if (FlagManager.GetFlag(1) == true)
			{
				MessageWindowManager.Speak("SRF_AY_S01P05S03_2010");
				yield return null;
			}
			else
			{
				MessageWindowManager.Speak("SRF_AY_S01P05S03_2000");
				yield return null;
			}
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
		yield return null;
	}
	/// <summary>
	/// The closet scene plays only when flag 1 is set. If it is not set, the menu is re-enabled and
	/// the coroutine ends, so the caller's disabled menu is never left locked.
	/// </summary>
	IEnumerator ClosetScene()
	{
		if (FlagManager.GetFlag(1) == false)
		{
			SilverMenu.Menu.OperateEnableB();
			yield return null;
			yield break;
		}
		// "1BGMC" is given a fade of 180, but it is stopped after the two short steps and the wait
		// of 60 that follow.
		BGMManager.Get("1BGMC").FadeOut(180, 127);
		VisualSceneManager.Create("VS_P05S03_3");
		SilverMenu.Menu.OperateDisableB();
		yield return null;
		
		SoundPlayer.PlayOnceSE("SE_CLOZET2", 1.0f, 1.0f);
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		// The same visual scene is shown twice. This first pass uses animation 0,1 with texture
		// adjust 1 and automatic placement.
		VisualSceneManager.SetAnimation("VS_P05S03_3", 0, 1);
		
		VisualSceneManager.WindowAdjustTexSize("VS_P05S03_3", 1);
		VisualSceneManager.OpenB("VS_P05S03_3");
		yield return null;
		
		SoundPlayer.PlayOnceSE("SE_INPACTHIT3", 1.0f, 1.0f);
		SystemManager.TimeWait(60);
		yield return null;
		
		BGMManager.Get("1BGMC").BGM_Stop();
		BGMManager.Get("1BGMC").Close();
		BGMManager.Close("1BGMC");
		MessageWindowManager.Speak("SRF_SM_S01P05S03_0430");
		yield return null;
		MessageWindowManager.Speak("SRF_AY_S01P05S03_0400");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S03_0440");
		yield return null;
		MessageWindowManager.Speak("SRF_AY_S01P05S03_0410");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S03_0450");
		yield return null;
		MessageWindowManager.Speak("SRF_AY_S01P05S03_0420");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S03_0460");
		yield return null;
		MessageWindowManager.Speak("SRF_AY_S01P05S03_0430");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P05S03_0470");
		yield return null;
		MessageWindowManager.Speak("SRF_AY_S01P05S03_0440");
		yield return null;
		
		VisualSceneManager.CloseB("VS_P05S03_3");
		yield return null;
		
		SoundPlayer.PlayOnceSE("XA_RINCH11", 1.0f, 1.0f);
		
		// The second pass reuses the closed scene with animation 0,0 and texture adjust 0, and
		// disables allocation so it can be pinned at 112,88.
		VisualSceneManager.SetAnimation("VS_P05S03_3", 0, 0);
		
		VisualSceneManager.WindowAdjustTexSize("VS_P05S03_3", 0);
		VisualSceneManager.SetAllocMode("VS_P05S03_3", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS_P05S03_3", 112, 88);
		VisualSceneManager.OpenB("VS_P05S03_3");
		yield return null;
		
		// After a fixed wait of 240, the loop checks "XA_RINCH11" once per frame and exits on the
		// first check that finds it no longer playing. If the sound has already ended during the
		// wait, it exits on the first pass without yielding.
		SystemManager.TimeWait(240);
		yield return null;
		for (;;)
		{
			if (SoundPlayer.IsPlaySE("XA_RINCH11") == false)
			{
				break;
			}
			yield return null;
		}
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		// Sets a fade frame of 300, the same value the briefing scene uses for its fade-in.
		SystemWindowManager.ScreenSetFadeFrame(300);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		VisualSceneManager.CloseB("VS_P05S03_3");
		yield return null;
		
		// Allocation is re-enabled before Destroy, matching the restore order used in
		// SplitScreenTalk.
		VisualSceneManager.SetAllocMode("VS_P05S03_3", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_P05S03_3");
		FaceContact.FaceRelease("AYAME");
		FaceContact.FaceRelease("SUMIO");
		// Stay view points for both faces are reset to -1 along with their release.
		FaceContact.SetStayViewPoint("AYAME", -1);
		FaceContact.SetStayViewPoint("SUMIO", -1);
		// "DEC_SCN_KA_ROOM" is not created in this method; it must already exist when this scene
		// runs. It is destroyed here before the wait of 8 and the handoff to P05S04_EVENT.
		SolneVik.Window3DGeneric<int>.Destroy("DEC_SCN_KA_ROOM");
		SystemManager.TimeWait(8);
		yield return null;
		ScriptManager.ExecFunc(DecConst.P05S04_EVENT);
		yield return null;
	}
}
