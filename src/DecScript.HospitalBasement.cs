/*
 * Script coroutines for one chapter, run on Unity's coroutine scheduler, where each yield return
 * null hands control back for a frame. Silver_Chapter resets the chapter's flags, opens the
 * "1BGM6" and "SE_AIR" audio and leaves the player in contact-only control. Chapter_00 expects
 * those two audio entries, fades and closes them, then plays a two-speaker dialogue, a child scene
 * and a hand-off through a script event. SHELTER_01 builds the "DEC_SCN_SHB_BILL" 3D scene hidden,
 * Silver_Chapter makes it visible, and SHELTER_02 destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using SolneVik;
using UnityEngine;

public partial class DecScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Each phase tears down what it opened before the next phase is created, so window, face and
	/// audio state does not leak into the following phase.
	/// </summary>
	private IEnumerator Chapter_00()
	{
		// "1BGM6" is the entry Silver_Chapter created; it is closed on both the entry and the
		// manager before "1BGMF" replaces it.
		BGMManager.Get("1BGM6").Close();
		BGMManager.Close("1BGM6");
		SystemManager.TimeWait(8);
		yield return null;
		BGMManager.Create("1BGMF");
		BGMManager.Get("1BGMF").Open();
		VisualSceneManager.Create("VS_P06S01_AY");
		VisualSceneManager.Create("VS_P06S01_SM");
		// Both fades use 60 as their first argument, so "SE_AIR" fades out while "1BGMF" fades in,
		// and the TimeWait(60) below matches them.
		BGMManager.Get("SE_AIR").FadeOut(60, 127);
		BGMManager.Get("1BGMF").BGM_FadeIn(60, 127);
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		BGMManager.Get("SE_AIR").Stop();
		BGMManager.Get("SE_AIR").Close();
		BGMManager.Close("SE_AIR");
		WindowGeneric<int>.CloseB();
		yield return null;
		// Fixed layout for the dialogue: automatic placement is disabled so the SetXY values hold.
		// The Ayame scene sits at x 16 and the Sumio scene at x 224, both at y 56.
		FaceContact.SetStayViewPoint("SUMIO", -1);
		FaceContact.SetStayViewPoint("AYAME", -1);
		VisualSceneManager.SetAllocMode("VS_P06S01_AY", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS_P06S01_AY", 16, 56);
		VisualSceneManager.SetAllocMode("VS_P06S01_SM", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS_P06S01_SM", 224, 56);
		// Lock-on rectangles are given as X, Y, W and H inside each speaker's own visual window,
		// e.g. Ayame at (4, 26) sized 67x99.
		FaceManager.SetLockOnFlag("AYAME", on: true);
		FaceManager.SetLockOnX("AYAME", 4);
		FaceManager.SetLockOnY("AYAME", 26);
		FaceManager.SetLockOnW("AYAME", 67);
		FaceManager.SetLockOnH("AYAME", 99);
		FaceManager.SetLockOnWindow("AYAME", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnFlag("SUMIO", on: true);
		FaceManager.SetLockOnX("SUMIO", 16);
		FaceManager.SetLockOnY("SUMIO", 28);
		FaceManager.SetLockOnW("SUMIO", 59);
		FaceManager.SetLockOnH("SUMIO", 101);
		FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL2);
		// The message window is also pinned, at (62, 240) with a manual size of 196x38. This holds
		// until the teardown after the dialogue.
		WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		WindowGeneric<MessageWindowManager.WindowType>.SetXY(62, 240);
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
		MessageWindowManager.SetSrfWinSize(196, 38);
		VisualSceneManager.Open("VS_P06S01_AY");
		VisualSceneManager.SetFXPos("VS_P06S01_SM", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS_P06S01_SM");
		yield return null;
		WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);
		for (int line = 0; line < 40; line++)
		{
			MessageWindowManager.Speak("SRF_AY_S01P06S01_" + (line * 10).ToString("0000"));
			yield return null;
			if (line < 39)
			{
				MessageWindowManager.Speak("SRF_SM_S01P06S01_" + (line * 10 + 30).ToString("0000"));
				yield return null;
			}
		}
		BGMManager.Get("1BGMF").FadeOut(60, 127);
		VisualSceneManager.Close("VS_P06S01_AY");
		VisualSceneManager.CloseB("VS_P06S01_SM");
		yield return null;
		// Teardown restores automatic FX and allocation for the visuals, faces and message window,
		// reversing the setup above so later windows place themselves again.
		VisualSceneManager.SetFXPos("VS_P06S01_SM", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_P06S01_AY", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.SetAllocMode("VS_P06S01_SM", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_P06S01_AY");
		VisualSceneManager.Destroy("VS_P06S01_SM");
		FaceManager.SetLockOnFlag("AYAME", on: false);
		FaceManager.SetLockOnFlag("SUMIO", on: false);
		WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
		// One visual, "VS_P06S01", is reused for three shots. Animation and texture index 1, 0 and
		// then 2 are chosen, each with its own allocation mode.
		VisualSceneManager.Create("VS_P06S01");
		SystemManager.TimeWait(8);
		yield return null;
		BGMManager.Get("1BGMF").BGM_Stop();
		BGMManager.Get("1BGMF").Close();
		BGMManager.Close("1BGMF");
		VisualSceneManager.SetAnimation("VS_P06S01", 0, 1);
		VisualSceneManager.WindowAdjustTexSize("VS_P06S01", 1);
		VisualSceneManager.SetAllocMode("VS_P06S01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS_P06S01", 112, 56);
		VisualSceneManager.OpenB("VS_P06S01");
		yield return null;
		SoundPlayer.PlayOnceSE("XA_RINCH20", 1f, 1f);
		SystemManager.TimeWait(300);
		yield return null;
		VisualSceneManager.CloseB("VS_P06S01");
		yield return null;
		// This laugh keeps playing through the shots that follow; the wait near the end of the
		// coroutine blocks until it stops.
		SoundPlayer.PlayOnceSE("XA_WARAI02", 1f, 1f);
		VisualSceneManager.SetAnimation("VS_P06S01", 0, 0);
		VisualSceneManager.WindowAdjustTexSize("VS_P06S01", 0);
		VisualSceneManager.SetAllocMode("VS_P06S01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.OpenB("VS_P06S01");
		yield return null;
		// The three children share the one WINDOW_VISUAL window, so their rectangles must not
		// overlap: x spans 33–113, 111–181 and 197–287.
		FaceManager.SetLockOnFlag("KODOMO_A", on: true);
		FaceManager.SetLockOnWindow("KODOMO_A", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KODOMO_A", 33);
		FaceManager.SetLockOnY("KODOMO_A", 62);
		FaceManager.SetLockOnW("KODOMO_A", 80);
		FaceManager.SetLockOnH("KODOMO_A", 138);
		FaceManager.SetLockOnFlag("KODOMO_B", on: true);
		FaceManager.SetLockOnWindow("KODOMO_B", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KODOMO_B", 197);
		FaceManager.SetLockOnY("KODOMO_B", 48);
		FaceManager.SetLockOnW("KODOMO_B", 90);
		FaceManager.SetLockOnH("KODOMO_B", 182);
		FaceManager.SetLockOnFlag("KODOMO_C", on: true);
		FaceManager.SetLockOnWindow("KODOMO_C", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KODOMO_C", 111);
		FaceManager.SetLockOnY("KODOMO_C", 48);
		FaceManager.SetLockOnW("KODOMO_C", 70);
		FaceManager.SetLockOnH("KODOMO_C", 134);
		// Speaking order is D1, D3, D2 for key 0000, then D1, D2, D3 for key 0010.
		MessageWindowManager.Speak("SRF_D1_S01P06S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_D3_S01P06S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_D2_S01P06S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_D1_S01P06S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_D2_S01P06S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_D3_S01P06S01_0010");
		yield return null;
		VisualSceneManager.CloseB("VS_P06S01");
		yield return null;
		FaceManager.SetLockOnFlag("KODOMO_A", on: false);
		FaceManager.SetLockOnFlag("KODOMO_B", on: false);
		FaceManager.SetLockOnFlag("KODOMO_C", on: false);
		VisualSceneManager.SetAnimation("VS_P06S01", 0, 2);
		VisualSceneManager.WindowAdjustTexSize("VS_P06S01", 2);
		VisualSceneManager.SetAllocMode("VS_P06S01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS_P06S01", 70, 120);
		VisualSceneManager.OpenB("VS_P06S01");
		yield return null;
		SystemManager.TimeWait(300);
		yield return null;
		// Faces are released and the location cleared before the release event is raised and the
		// screen fades out.
		FaceContact.FaceRelease("SUMIO");
		FaceContact.FaceRelease("AYAME");
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		ScriptManager.EventCall(DecConst.P06S01_R_RELEASE_EVENT);
		yield return null;
		SystemWindowManager.SetScreenFadeSpeed(1);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		VisualSceneManager.CloseB("VS_P06S01");
		yield return null;
		VisualSceneManager.SetAllocMode("VS_P06S01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_P06S01");
		// The next 3D scene is built while the screen is faded. SetWH restores the 288x232 size
		// that Silver_Chapter narrowed to 220.
		Window3DGeneric<int>.CreateB("DEC_SCN_24");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetField(1024);
		// Control only moves on once the release event has finished and the laugh sound effect has
		// stopped, in that order.
		while (ScriptManager.GetEventState(DecConst.P06S01_R_RELEASE_EVENT))
		{
			yield return null;
		}
		while (SoundPlayer.IsPlaySE("XA_WARAI02"))
		{
			yield return null;
		}
		SystemManager.TimeWait(8);
		yield return null;
		// Hands control on by function number; it runs only after every earlier yield has
		// finished.
		ScriptManager.ExecFunc(84);
		yield return null;
	}

	/// <summary>
	/// The scene is created and then hidden, so it exists but stays unseen until Silver_Chapter
	/// makes it visible.
	/// </summary>
	private IEnumerator SHELTER_01()
	{
		Window3DGeneric<int>.CreateB("DEC_SCN_SHB_BILL");
		yield return null;
		Window3DGeneric<int>.CameraSetField(1024);
		Window3DGeneric<int>.Visible("DEC_SCN_SHB_BILL", new_visible: false);
		yield return null;
	}

	/// <summary>
	/// Removes the scene that SHELTER_01 created.
	/// </summary>
	private IEnumerator SHELTER_02()
	{
		Window3DGeneric<int>.Destroy("DEC_SCN_SHB_BILL");
		yield return null;
	}

	/// <summary>
	/// Chapter entry point. It must run before Chapter_00, which uses the "1BGM6" and "SE_AIR"
	/// entries created here.
	/// </summary>
	private IEnumerator Silver_Chapter()
	{
		// Every shelter and route flag, and GAME_CNT, is zeroed so the chapter starts from the
		// same state on each entry.
		FlagManager.SetValue(FlagManager.ID.SHELTER_TALK_0, 0);
		FlagManager.SetValue(FlagManager.ID.SHELTER_T_OSINAIRE, 0);
		FlagManager.SetValue(FlagManager.ID.SHELTER_DUST, 0);
		FlagManager.SetValue(FlagManager.ID.SHELTER_END, 0);
		FlagManager.SetValue(FlagManager.ID.SHELTER_BILL, 0);
		FlagManager.SetValue(FlagManager.ID.SHELTER_TENSHOKU, 0);
		FlagManager.SetValue(FlagManager.ID.SHELTER_TENSHOKU_1, 0);
		FlagManager.SetValue(FlagManager.ID.GAME_CNT, 0);
		FlagManager.SetValue(FlagManager.ID.SHELTER_OPENLP, 0);
		FlagManager.SetValue(FlagManager.ID.FUKUSE_RUTE, 0);
		FlagManager.SetValue(FlagManager.ID.ZINA_ROUTE, 0);
		FlagManager.SetValue(FlagManager.ID.SHELTER_START, 0);
		BGMManager.Create("1BGM6");
		BGMManager.Get("1BGM6").Open();
		SystemWindowManager.CurtainCloseB();
		yield return null;
		SystemWindowManager.CurtainOpenB();
		yield return null;
		// The reallocation order is set to UR_DL_UL_DR only while the minimap and create event
		// run, then switched to UL_DR_UR_DL once the event state clears.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._14);
		yield return null;
		ScriptManager.EventCall(DecConst.P06S01_B_CREATE_EVENT);
		while (ScriptManager.GetEventState(DecConst.P06S01_B_CREATE_EVENT))
		{
			yield return null;
		}
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		BGMManager.Get("1BGM6").BGM_FadeIn(120, 127);
		// Shows the scene that SHELTER_01 left hidden, then starts camera play from 0.
		Window3DGeneric<int>.Visible("DEC_SCN_SHB_BILL", new_visible: true);
		yield return null;
		Window3DGeneric<int>.CameraPlay(0, 0f);
		WindowGeneric<int>.SetWH(288, 232);
		WindowGeneric<int>.OpenB();
		yield return null;
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_C3", "STR_DIV_SHELTER", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		JimakuManager.SetLocation("STRJ_SAME_DAY", "STRJ_SHBILL_TIME", "STRJ_SHBILL_PLACE1", "STRJ_SHBILL_PLACE2", true);
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P06S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P06S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P06S01_0020");
		yield return null;
		FaceManager.SetFaceMode("SUMIO", FaceManager.FACE_MODE.FACE_MUSEN);
		BGMManager.Create("SE_AIR");
		BGMManager.Get("SE_AIR").Open();
		// PLAYER is set to 2 and "SE_AIR" is opened here; Chapter_00 later fades out and closes
		// that same entry.
		FlagManager.SetValue(FlagManager.ID.PLAYER, 2);
		// The window shrinks from 288 to 220 wide. The two following yields give it frames before
		// the menu is enabled.
		WindowGeneric<int>.SizeB(220, 232);
		yield return null;
		yield return null;
		// Movement is turned off and contact-only mode on, so the player can only use contact
		// actions until Chapter_00 disables the menu.
		SilverMenu.Menu.SetMovementOperateFlag(0);
		SilverMenu.Menu.SetContactOnlyFlag(1);
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
		yield return null;
	}
}
