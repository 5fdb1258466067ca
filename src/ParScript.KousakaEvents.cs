/*
 * Scripted story events for one chapter, each written as a coroutine that advances one step at a
 * time, with each yield return null handing control back before the next step. Around its scenes,
 * each event disables menu input and later re-enables it. In between, each event chains shared
 * static managers: BGM tracks are created, opened, played, faded, stopped and closed by name;
 * visual scenes are created, opened, closed and destroyed; message IDs are spoken one per step.
 * Global settings such as film window reallocation order, allocation mode, face lock-on and
 * message window position are set before the calls that use them and restored when the scene that
 * needed them ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Common;
using SilverMenu;
using SolneVik;
using SilverVideo;


public partial class ParScript : MonoBehaviour ,ISilverChapter
{
	/// <summary>
	/// Runs two visual scenes in a row, then dialogue in the normal window with a video insert, and
	/// finally switches location through event 56 into new 3D windows, handing the menu back before
	/// its last setup steps.
	/// </summary>
	IEnumerator Event_4_0()
	{
		Menu.OperateDisableB(null);
		yield return null;

		// The normal window is closed before the visual scenes start and is only reopened with
		// Open after VS421 has been destroyed.
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		FaceContact.SetStayViewPoint("KUSABI", -1);
		FaceContact.SetStayViewPoint("SUMIO", -1);

		// A track is reached through Get only after Create, and each start here is Create, Open,
		// BGM_Play, matched later by BGM_Stop, the instance Close and the manager Close.
		BGMManager.Create("3BGM5");
		BGMManager.Get("3BGM5").Open();
		BGMManager.Get("3BGM5").BGM_Play();

		// The KOUSAKA lock-on offset, size, flag and target window are all set before VS420 opens,
		// and the flag is cleared only after VS420 is destroyed; Event_4_20 repeats the same
		// pattern for UKE with its own sizes.
		FaceManager.SetLockOnX("KOUSAKA", -2);
		FaceManager.SetLockOnY("KOUSAKA", -4);
		FaceManager.SetLockOnH("KOUSAKA", 292);
		FaceManager.SetLockOnW("KOUSAKA", 132);
		FaceManager.SetLockOnFlag("KOUSAKA", true);
		FaceManager.SetLockOnWindow("KOUSAKA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		VisualSceneManager.Create("VS420");
		VisualSceneManager.OpenB("VS420");
		yield return null;

		// Allocation is disabled only after OpenB has had its frame, and is re-enabled after
		// CloseB but before Destroy, so the change spans exactly the time VS420 is shown.
		VisualSceneManager.SetAllocMode("VS420", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);

		// Each Speak here is preceded by the reallocation order it should use, switching between
		// two orders; a Speak with no SetReAllocOrder before it keeps whichever order was set
		// last.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0000");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0020");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S03P04S02_0030");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0010");
		yield return null;


		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
		MessageWindowManager.Speak("SRF_SM_S03P04S02_0040");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0020");
		yield return null;


		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0030");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S03P04S02_0050");
		yield return null;


		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0030");
		yield return null;


		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0040");
		yield return null;


		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0040");
		yield return null;


		VisualSceneManager.CloseB("VS420");
		yield return null;

		VisualSceneManager.SetAllocMode("VS420", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

		VisualSceneManager.Destroy("VS420");

		FaceManager.SetLockOnFlag("KOUSAKA", false);

		// The fade length is paired with an equal TimeWait, and the track is stopped and closed
		// only after that wait and its yield; the later fade with 60 uses the same pairing.
		BGMManager.Get("3BGM5").FadeOut(30, 127);

		SystemManager.TimeWait(30);
		yield return null;

		BGMManager.Get("3BGM5").BGM_Stop();
		BGMManager.Get("3BGM5").Close();
		BGMManager.Close("3BGM5");

		// 3BGM2 is opened and given a frame before BGM_Play, whereas the first 3BGM5 start plays
		// in the same step as its Open.
		BGMManager.Create("3BGM2");
		BGMManager.Get("3BGM2").Open();
		yield return null;

		BGMManager.Get("3BGM2").BGM_Play();
		
		// The order is set before VS421 is created and stays in effect through the whole scene,
		// since no Speak inside VS421 changes it.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		VisualSceneManager.Create("VS421");
		VisualSceneManager.Open("VS421");
		yield return null;

		// With allocation disabled and FX positioning off, each Speak in VS421 is preceded by an
		// explicit SetXY that places the message window for that line.
		WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);
		
		WindowGeneric<MessageWindowManager.WindowType>.SetXY(35, 339);		
		MessageWindowManager.Speak("SRF__A_S03P04S02_0000");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 192);
		MessageWindowManager.Speak("SRF__B_S03P04S02_0000");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(150, 400);
		MessageWindowManager.Speak("SRF__A_S03P04S02_0010");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(84, 310);
		MessageWindowManager.Speak("SRF__C_S03P04S02_0000");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(74, 360);
		MessageWindowManager.Speak("SRF__A_S03P04S02_0020");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(80, 170);
		MessageWindowManager.Speak("SRF__D_S03P04S02_0000");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 70);
		MessageWindowManager.Speak("SRF__A_S03P04S02_0030");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(62, 244);
		MessageWindowManager.Speak("SRF__D_S03P04S02_0010");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 370);
		MessageWindowManager.Speak("SRF__A_S03P04S02_0040");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(44, 272);
		MessageWindowManager.Speak("SRF__E_S03P04S02_0000");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(29, 400);
		MessageWindowManager.Speak("SRF__B_S03P04S02_0010");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 192);
		MessageWindowManager.Speak("SRF__E_S03P04S02_0010");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(46, 366);
		MessageWindowManager.Speak("SRF__C_S03P04S02_0010");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(198, 76);
		MessageWindowManager.Speak("SRF__E_S03P04S02_0020");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(50, 200);
		MessageWindowManager.Speak("SRF__C_S03P04S02_0020");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(126, 148);
		MessageWindowManager.Speak("SRF__E_S03P04S02_0030");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(162, 362);
		MessageWindowManager.Speak("SRF__B_S03P04S02_0020");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(47, 142);
		MessageWindowManager.Speak("SRF__F_S03P04S02_0000");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(44, 274);
		MessageWindowManager.Speak("SRF__A_S03P04S02_0050");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(82, 155);
		MessageWindowManager.Speak("SRF__E_S03P04S02_0040");
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetXY(55, 350);
		MessageWindowManager.Speak("SRF__C_S03P04S02_0030");
		yield return null;



		// FX and allocation are restored, in reverse order of setting them, before VS421 closes so
		// that later windows are placed automatically again.
		WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.CloseB("VS421");
		yield return null;
		
		VisualSceneManager.Destroy("VS421");
		// This order is the one Event_4_10 begins with and Event_4_30 returns to after its VS640
		// scene.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		BGMManager.Get("3BGM2").FadeOut(30, 127);
		SystemManager.TimeWait(30);
		yield return null;

		BGMManager.Get("3BGM2").BGM_Stop();
		BGMManager.Get("3BGM2").Close();
		BGMManager.Close("3BGM2");

		// 3BGM5 is created again from scratch because it was fully closed after VS420.
		BGMManager.Create("3BGM5");
		BGMManager.Get("3BGM5").Open();
		yield return null;

		BGMManager.Get("3BGM5").BGM_Play();
		Window3DGeneric<int>.CameraPlay(4, 0f);
		WindowGeneric<int>.Open();
		yield return null;

		MessageWindowManager.Speak("SRF_KS_S03P04S02_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P04S02_0060");
		yield return null;

		MessageWindowManager.Speak("SRF_KS_S03P04S02_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0070");
		yield return null;

		MessageWindowManager.Speak("SRF_KK_S03P04S02_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P04S02_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0080");
		yield return null;

		MessageWindowManager.Speak("SRF_KK_S03P04S02_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0090");
		yield return null;

		MessageWindowManager.Speak("SRF_KS_S03P04S02_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0110");
		yield return null;

		MessageWindowManager.Speak("SRF_KK_S03P04S02_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P04S02_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0130");
		yield return null;

		// ビデオ
		WindowGeneric<int>.CloseB();
		yield return null;
		// The normal window is closed and given a frame before the video loads, and LoadB gets its
		// own frame before the video window is configured and opened.
		Video.LoadB("cut28");
		yield return null;

		// PSEUDO allocation holds only while the video window is up; it is set back to ENABLE once
		// both waits below have finished.
		WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		WindowGeneric<Video.WindowType>.SetXY(80, 88);
		WindowGeneric<Video.WindowType>.Open();
		yield return null;

		// The completion callback starts closing the video window, while the line after the next
		// yield is spoken during playback.
		Video.Play(() =>
		{
			WindowGeneric<Video.WindowType>.CloseB();
		});
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P04S02_0140");
		yield return null;

		// Two waits are needed: first for playback to end, then for the window closed by the
		// callback to reach STATE_CLOSE, since that CloseB is not awaited here; only then are
		// allocation restored and the normal window opened.
		while (Video.IsPlay())
			yield return null;
		while (WindowGeneric<Video.WindowType>.GetState() != Common.Window.STATE.STATE_CLOSE)
			yield return null;
		WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

		WindowGeneric<int>.Open();
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P04S02_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0130");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S03P04S02_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0140");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S03P04S02_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0150");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S03P04S02_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0160");			
		yield return null;

		// The fade begins in the same step as closing the window, and the faces are released only
		// after that close has had its frame.
		BGMManager.Get("3BGM5").FadeOut(60, 127);
		WindowGeneric<int>.CloseB();
		yield return null;
		FaceContact.FaceRelease("SUMIO");
		FaceContact.FaceRelease("KUSABI");
		FaceContact.FaceRelease("KOUSAKA");

		// The wait of 60 matches the fade length above, after which the track is stopped and
		// closed.
		SystemManager.TimeWait(60);
		yield return null;

		BGMManager.Get("3BGM5").BGM_Stop();
		BGMManager.Get("3BGM5").Close();
		BGMManager.Close("3BGM5");


		// The previous 3D window is destroyed before event 56 is called; the next one is created
		// and sized while event 56 runs, and the normal window opens only after GetEventState(56)
		// turns false.
		Window3DGeneric<int>.Destroy("PAR_PRESIDENT");
		ScriptManager.EventCall(56);

		// 3BGM8 is created and opened here but is only faded in after the sound effect has stopped
		// playing.
		BGMManager.Create("3BGM8");
		BGMManager.Get("3BGM8").Open();

		SystemWindowManager.SetLocation("_24_WARD", "AREA_C2", "_3_MONKEYS", "_203");
		Window3DGeneric<int>.CreateB("PAR_FUYUKI_BUIL");
		yield return null;
		WindowGeneric<int>.SetWH(288, 180);
		yield return null;
		while (ScriptManager.GetEventState(56))
			yield return null;
		WindowGeneric<int>.Open();
		yield return null;
		Window3DGeneric<int>.CameraPlay(0, 0f);
		// CameraPlay and the sound effect start in the same step, right after the window has
		// opened.
		SoundPlayer.PlayOnceSE("XA_CARSTOP", 1.0f, 1.0f);

		JimakuManager.SetLocation("JM69_1", "JM69_2", "JM69_3", "JM69_4", true);
		yield return null;

		// Polling IsPlaySE holds the fade-in back until the sound effect ends; the fade of 240
		// then keeps running while the windows are swapped below.
		while (SoundPlayer.IsPlaySE("XA_CARSTOP"))
			yield return null;
		BGMManager.Get("3BGM8").BGM_FadeIn(240, 127);

		WindowGeneric<int>.CloseB();
		yield return null;
		// The building window is destroyed before the room window is created, and SetWH 288 by 220
		// replaces the 288 by 180 size set earlier.
		Window3DGeneric<int>.Destroy("PAR_FUYUKI_BUIL");
		Window3DGeneric<int>.CreateB("PAR_FUYUKI_ROOM");
		yield return null;
		WindowGeneric<int>.SetWH(288, 220);
		yield return null;
		WindowGeneric<int>.Open();
		yield return null;
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JM70_3", "JM70_4", true);
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S03P05S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P05S01_0000");
		yield return null;
			
		// Menu input is enabled before this coroutine ends, so the remaining BGM and visual scene
		// setup happens after control is already back with the player.
		Menu.SetViewPointSymbolDisp(1, 1);
		Menu.OperateEnableB(null);
		yield return null;

		// 3BGM3 is created and opened but not played, and VS510 is created but not opened, as the
		// last steps of this coroutine.
		BGMManager.Create("3BGM3");
		BGMManager.Get("3BGM3").Open();

		VisualSceneManager.Create("VS510");
	}

	/// <summary>
	/// Once-only dialogue: flag 2 is checked and set before the menu is locked, so a repeat call
	/// returns at once without touching the menu; the five lines alternate between two reallocation
	/// orders, ending on UL_DR_UR_DL.
	/// </summary>
	IEnumerator Event_4_10()
	{
		if (FlagManager.GetFlag(2) == true)
			yield break;

		FlagManager.SetFlag(2, true);

		Menu.OperateDisableB(null);
		yield return null;


		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P04S02_0000");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0000");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P04S02_0010");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		MessageWindowManager.Speak("SRF_KS_S03P04S02_0010");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SM_S03P04S02_0020");
		yield return null;

		Menu.OperateEnableB(null);
		yield return null;
	}

	/// <summary>
	/// There is no flag check here, so each call plays the whole scene; flag 0 is only set as it
	/// begins.
	/// </summary>
	IEnumerator Event_4_20()
	{
		Menu.OperateDisableB(null);
		yield return null;


		FlagManager.SetFlag(0, true);
		Window3DGeneric<int>.SetAdvanceEnabled("PAR_SNOW_FRONT", 3, 0, 1);
		MessageWindowManager.Speak("SRF_KS_S03P04S01_0080");
		yield return null;

		// Lock-on for UKE is configured before the normal window closes and VS411 opens, and is
		// switched off only after VS411 is destroyed.
		FaceManager.SetLockOnX("UKE", -2);
		FaceManager.SetLockOnY("UKE", -4);
		FaceManager.SetLockOnH("UKE", 246);
		FaceManager.SetLockOnW("UKE", 108);
		FaceManager.SetLockOnFlag("UKE", true);
		FaceManager.SetLockOnWindow("UKE", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);

		WindowGeneric<int>.CloseB();
		yield return null;

		// VS411 uses Open rather than OpenB, followed by a single yield before the first line is
		// spoken.
		VisualSceneManager.Create("VS411");
		VisualSceneManager.Open("VS411");
		yield return null;
		MessageWindowManager.Speak("SRF_UK_S03P04S01_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S03P04S01_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_UK_S03P04S01_0010");
		yield return null;

		MessageWindowManager.Speak("SRF_SM_S03P04S01_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_UK_S03P04S01_0020");
		yield return null;

		MessageWindowManager.Speak("SRF_KS_S03P04S01_0090");
		yield return null;

		VisualSceneManager.CloseB("VS411");
		yield return null;
		VisualSceneManager.Destroy("VS411");

		FaceManager.SetLockOnFlag("UKE", false);
		WindowGeneric<int>.Open();
		yield return null;

		// After the scene, value 11 becomes 3, and SUMIO and KUSABI get stay viewpoint -2 together
		// with event IDs 59 and 60, all before the menu is re-enabled.
		FlagManager.SetValue(11, 3);

		FaceContact.SetStayViewPoint("SUMIO", -2);
		FaceContact.EventId("SUMIO", 59);

		FaceContact.SetStayViewPoint("KUSABI", -2);
		FaceContact.EventId("KUSABI", 60);

		Menu.OperateEnableB(null);
		yield return null;
	}

	/// <summary>
	/// This event also runs only once, guarded by flag 6. Like the other events it locks the menu
	/// on entry and unlocks it with OperateEnableB at the end.
	/// </summary>
	IEnumerator Event_4_30()
	{
		if (FlagManager.GetFlag(6) == true)
			yield break;

		FlagManager.SetFlag(6, true);

		Menu.OperateDisableB(null);
		yield return null;


		// VS730 is created before the normal window closes, but opened only after CloseB has had
		// its frame.
		VisualSceneManager.Create("VS730");
		WindowGeneric<int>.CloseB();
		yield return null;
		VisualSceneManager.Open("VS730");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S04_0050");
		yield return null;

		VisualSceneManager.CloseB("VS730");
		yield return null;
		VisualSceneManager.Destroy("VS730");

		// This order applies only while VS640 is shown and is set back to UL_DR_UR_DL before the
		// normal window reopens.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);

		VisualSceneManager.Create("VS640");
		VisualSceneManager.Open("VS640");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S04_0070");
		yield return null;

		VisualSceneManager.CloseB("VS640");
		yield return null;
		VisualSceneManager.Destroy("VS640");

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		WindowGeneric<int>.Open();
		yield return null;

		// This runs after the normal window has reopened and before the menu is handed back.
		Window3DGeneric<int>.SetAdvanceEnabled("PAR_SUMIO_BIKOU", 1, 2, 1);

		Menu.OperateEnableB(null);
		yield return null;
	}

}
