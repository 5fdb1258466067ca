/*
 * Event0 and EventA are coroutine steps that script one scene. Event0 sets up music, the curtain,
 * two named 3D windows and location captions, then opens the visual scene "VS_P05S04" for a first
 * run of dialogue. It then reopens that scene with different settings and a manually sized message
 * window for a second, longer run of dialogue. Event0 ends by restoring those settings, stopping
 * the music and re-enabling the menu. EventA disables the menu, plays a short exchange in
 * "VS_P05S04_2", destroys "DEC_SCN_24" (which Event0 creates), releases four faces and hands off
 * through ScriptManager.ExecFunc, so it assumes Event0 has already run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//==============================================================
// チャプター５
//==============================================================
public partial class DecScript : MonoBehaviour, ISilverChapter
{
	//==============================================================
	// 遊び場
	//==============================================================
	public IEnumerator Event0()
	{
		// The "1BGMD" entry is created and opened here, but it is only started at the BGM_Play
		// call further down. Every later music call looks it up again by this same name.
		BGMManager.Create("1BGMD");
		BGMManager.Get("1BGMD").Open();
		// Each yield return null hands control back to whatever steps this enumerator. Nothing
		// after a yield runs until the enumerator is advanced again.
		SystemWindowManager.CurtainCloseB();
		yield return null;

		SystemWindowManager.ScreenFadeInIM();
		yield return null;

		// 窓誰もいない
		SolneVik.Window3DGeneric<System.Int32>.CreateB("DEC_SCN_24_BILL");
		yield return null;
		
		// The curtain closed at the start is opened only after the fade-in and the empty-window 3D
		// scene have each had their own step.
		SystemWindowManager.CurtainOpenB();
		yield return null;
		
		// The window reallocation order is set here and then set again to a different order before
		// the three-person window is created. The second order applies from that point on.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._13);
		yield return null;
		
		SystemManager.TimeWait(60);
		yield return null;

		// 窓３人
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		BGMManager.Get("1BGMD").BGM_Play();
		SolneVik.Window3DGeneric<System.Int32>.CreateB("DEC_SCN_24");
		yield return null;

		// The window size and camera field are set while "DEC_SCN_24" is still hidden (Visible 0).
		// The same field value 1024 is applied again at the end of Event0.
		Common.WindowGeneric<System.Int32>.SetWH(288, 232);
		SolneVik.Window3DGeneric<System.Int32>.CameraSetField(1024);
		SolneVik.Window3DGeneric<System.Int32>.Visible("DEC_SCN_24", 0);
		// The location is set to the same four keys at the end of Event0, and EventA clears it to
		// NO_LOCINFO.
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		SolneVik.Window3DGeneric<System.Int32>.CameraPlay(0, 0);
		Common.WindowGeneric<System.Int32>.OpenB();
		yield return null;

		JimakuManager.SetLocation("STRJ_SAME_DAY", "STRJ_24BILL4_TIME", "STRJ_24BILL_PLACE1", "JIMAKU_NODISP");
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;
		// After this close, the first 3D window is swapped for the second before the window is
		// reopened.
		Common.WindowGeneric<System.Int32>.CloseB();
		yield return null;

		// "DEC_SCN_24_BILL" is destroyed only here, so it exists from the start of the event until
		// this step. "DEC_SCN_24" is made visible with 1, undoing the 0 set earlier.
		SolneVik.Window3DGeneric<System.Int32>.Destroy("DEC_SCN_24_BILL");
		SolneVik.Window3DGeneric<System.Int32>.Visible("DEC_SCN_24", 1);
		SolneVik.Window3DGeneric<System.Int32>.CameraSetViewPoint(SolneVik.CAMERA.VIEWPOINT.V3, 3);
		Common.WindowGeneric<System.Int32>.OpenB();
		yield return null;

		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_24ROOM3_PLACE1", "STRJ_24ROOM3_PLACE2");
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		// The visual scene is placed at fixed coordinates 24, 64 with allocation disabled and
		// FX_NONE. Both settings are reverted to FX_AUTO and ENABLE before its second opening.
		VisualSceneManager.Create("VS_P05S04");
		VisualSceneManager.SetAnimation("VS_P05S04", 0, VisualSceneBase.ANIMATION.ANIME_VSCA_PLAY_ONCE);
		VisualSceneManager.SetAllocMode("VS_P05S04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetFXPos("VS_P05S04", FilmWindowBase.FX_POS.FX_NONE);
		VisualSceneManager.SetXY("VS_P05S04", 24, 64);
		VisualSceneManager.OpenB("VS_P05S04");
		yield return null;
		
		// Each Speak is followed by its own yield, so the lines run strictly in the order listed
		// here. Reordering or removing a line changes the conversation shown.
		MessageWindowManager.Speak("SRF_MR_S01P05S04_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_NK_S01P05S04_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_HS_S01P05S04_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0010");
		yield return null;

		MessageWindowManager.Speak("SRF_NK_S01P05S04_0010");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0010");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0020");
		yield return null;

		MessageWindowManager.Speak("SRF_HS_S01P05S04_0010");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0020");
		yield return null;

		MessageWindowManager.Speak("SRF_HS_S01P05S04_0020");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0030");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0030");
		yield return null;

		MessageWindowManager.Speak("SRF_HS_S01P05S04_0030");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0040");
		yield return null;

		MessageWindowManager.Speak("SRF_HS_S01P05S04_0040");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0050");
		yield return null;

		MessageWindowManager.Speak("SRF_HS_S01P05S04_0050");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0060");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0040");
		yield return null;

		MessageWindowManager.Speak("SRF_HS_S01P05S04_0060");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0070");
		yield return null;

		MessageWindowManager.Speak("SRF_HS_S01P05S04_0070");
		yield return null;
		
		// The shared window is closed here with Close, then the scene with CloseB. The window is
		// closed again with CloseB after the FX position is reset.
		Common.WindowGeneric<System.Int32>.Close();
		yield return null;
	
		VisualSceneManager.CloseB("VS_P05S04");
		yield return null;

		// Between the two openings, the scene's FX position and allocation mode are restored. It
		// also switches from ANIME_VSCA_PLAY_ONCE to ANIME_VSCA_PLAY_LOOP, and its texture size is
		// adjusted.
		VisualSceneManager.SetFXPos("VS_P05S04", FilmWindowBase.FX_POS.FX_AUTO);
		Common.WindowGeneric<System.Int32>.CloseB();
		yield return null;
		
		VisualSceneManager.SetAllocMode("VS_P05S04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.SetAnimation("VS_P05S04", 0, VisualSceneBase.ANIMATION.ANIME_VSCA_PLAY_LOOP);
		VisualSceneManager.WindowAdjustTexSize("VS_P05S04", 1);
		// Decrescendo is issued in the same step that reopens the scene, before the second
		// dialogue run. It is paired with the Crescendo after the sound effect.
		BGMManager.Get("1BGMD").Decrescendo(120, 48);
		VisualSceneManager.OpenB("VS_P05S04");
		yield return null;

		// These message window settings (manual size 208x100, allocation disabled, FX_RIGHT at 96,
		// 198) last through the whole second dialogue. They are reset one by one after the scene
		// is destroyed.
		MessageWindowManager.SetSrfWinSize(208, 100);
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(96, 198);
		
		// Each of the two characters gets a lock-on flag, a lock-on window and an X/Y/W/H
		// rectangle. Both flags are set back to false once the scene is destroyed.
		FaceManager.SetLockOnFlag("SUMIO", true);
		FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("SUMIO", 2);
		FaceManager.SetLockOnY("SUMIO", 67);
		FaceManager.SetLockOnW("SUMIO", 23);
		FaceManager.SetLockOnH("SUMIO", 91);

		FaceManager.SetLockOnFlag("MORIKAWA", true);
		FaceManager.SetLockOnWindow("MORIKAWA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("MORIKAWA", 28);
		FaceManager.SetLockOnY("MORIKAWA", 87);
		FaceManager.SetLockOnW("MORIKAWA", 29);
		FaceManager.SetLockOnH("MORIKAWA", 71);

		// The second dialogue run uses the message window settings above, with face lock-on active
		// for both characters.
		MessageWindowManager.Speak("SRF_MR_S01P05S04_0050");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0080");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0060");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0090");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0070");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0100");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0080");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0110");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0090");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0120");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0100");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0130");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0110");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0140");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0120");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0150");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0130");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0160");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0140");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0170");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0150");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0180");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0160");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0190");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0170");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0200");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0180");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0210");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0190");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0220");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0200");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0230");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0210");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0240");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0220");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0250");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0230");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0260");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0240");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0270");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0250");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0280");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0260");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0290");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0270");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0300");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0280");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0310");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0290");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0320");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0300");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0330");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0310");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0340");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0320");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0350");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0330");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0360");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0340");
		yield return null;

		// The sound effect plays with a 30 wait in the same step, followed by a separate 60 wait
		// step before the music crescendo.
		SoundPlayer.PlayOnceSE("SE_GUN FAR");
		SystemManager.TimeWait(30);
		yield return null;
		
		SystemManager.TimeWait(60);
		yield return null;

		BGMManager.Get("1BGMD").Crescendo(60, 48);
		
		MessageWindowManager.Speak("SRF_SM_S01P05S04_0370");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0350");
		yield return null;

		// The scene is closed in its own step before Destroy. The lock-on flags and message window
		// settings are restored only after the scene is gone.
		VisualSceneManager.CloseB("VS_P05S04");
		yield return null;

		VisualSceneManager.Destroy("VS_P05S04");
		FaceManager.SetLockOnFlag("SUMIO", false);
		FaceManager.SetLockOnFlag("MORIKAWA", false);
		// These calls undo the message window settings made before the second dialogue: FX_AUTO,
		// SRF_AUTOWINSIZE and WINDOW_ALLOC_ENABLE.
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		Common.WindowGeneric<System.Int32>.OpenB();
		yield return null;

		// FadeOut and a 60 wait share one step, so the stop and close calls run only in the next
		// step.
		BGMManager.Get("1BGMD").FadeOut(60, 127);
		SystemManager.TimeWait(60);
		yield return null;

		// Stop and Close on the track go through Get, so they come before BGMManager.Close on the
		// same name. No music call in EventA uses "1BGMD".
		BGMManager.Get("1BGMD").BGM_Stop();
		BGMManager.Get("1BGMD").Close();
		BGMManager.Close("1BGMD");

		// The menu is enabled at the end of Event0. EventA disables it again at its start.
		SilverMenu.Menu.OperateEnableB();
		yield return null;
		
		SilverMenu.Menu.SetViewPointSymbolDisp(0, 1);
		SolneVik.Window3DGeneric<System.Int32>.CameraSetField(1024);
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "NO_LOCINFO");
		yield return null;
	}

	//=============================================================
	// 	 蜂『聞き込み開始
	//=============================================================
	public IEnumerator EventA()
	{
		// 蜂須賀の窓を出し、窓がリアルタイム再生されていることを見せます。	
		VisualSceneManager.Create("VS_P05S04_2");
		// The second visual scene is created and the menu disabled in the same step. Its settings
		// are applied in the next step.
		SilverMenu.Menu.OperateDisableB();
		yield return null;
		
		// "VS_P05S04_2" gets the same treatment as "VS_P05S04": allocation disabled, FX_NONE and
		// fixed coordinates, here 204, 64. Both settings are restored before Destroy.
		VisualSceneManager.SetAllocMode("VS_P05S04_2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetFXPos("VS_P05S04_2", FilmWindowBase.FX_POS.FX_NONE);
		VisualSceneManager.SetXY("VS_P05S04_2", 204, 64);
		VisualSceneManager.OpenB("VS_P05S04_2");
		yield return null;
		
		// HACHISUKA's lock-on rectangle is active only for the four lines below. It is cleared
		// right after the scene is closed.
		FaceManager.SetLockOnFlag("HACHISUKA", true);
		FaceManager.SetLockOnWindow("HACHISUKA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("HACHISUKA", 0);
		FaceManager.SetLockOnY("HACHISUKA", 22);
		FaceManager.SetLockOnW("HACHISUKA", 64);
		FaceManager.SetLockOnH("HACHISUKA", 116);
		
		MessageWindowManager.Speak("SRF_HS_S01P05S04_0080");
		yield return null;

		MessageWindowManager.Speak("SRF_MR_S01P05S04_0360");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0380");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S01P05S04_0390");
		yield return null;

		// The scene is closed in its own step before its settings are restored and it is
		// destroyed.
		VisualSceneManager.CloseB("VS_P05S04_2");
		yield return null;
		
		VisualSceneManager.SetFXPos("VS_P05S04_2", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_P05S04_2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_P05S04_2");
		FaceManager.SetLockOnFlag("HACHISUKA", false);
		Common.WindowGeneric<System.Int32>.CloseB();
		yield return null;

		// This destroys the 3D window created in Event0. That is the ordering dependency between
		// the two events.
		SolneVik.Window3DGeneric<System.Int32>.Destroy("DEC_SCN_24");
		// The location is cleared with four NO_LOCINFO keys before ScreenOut.
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		
		// Four faces are released here, including NAKATEGAWA, whose lock-on is never set in this
		// file.
		FaceContact.FaceRelease("HACHISUKA");
		FaceContact.FaceRelease("SUMIO");
		FaceContact.FaceRelease("NAKATEGAWA");
		FaceContact.FaceRelease("MORIKAWA");
		yield return null;

		// The last step passes control on with DecConst.P06S01_EVENT. Nothing in this class runs
		// after it.
		ScriptManager.ExecFunc(DecConst.P06S01_EVENT);
		yield return null;
	}
}
