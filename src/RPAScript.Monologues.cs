/*
 * Coroutines that stage the scenes of this part of the RPA room story by calling the game's static
 * managers in a fixed order: flags, system and film windows, the 3D scene window, BGM, messages,
 * subtitles and the desktop mailer. Each `yield return null` hands control back to whatever drives
 * the coroutine, and the next step runs when it is resumed. The DebugInitialize methods first
 * write chapter, media, scenario and map values, then play out their scene. TkoRoomMail fades out,
 * closes and destroys the U1BGMM4 track and the RPA_SCN_TKO_ROOM_D 3D scene without creating
 * either, so it relies on DebugInitialize_1 or DebugInitialize_2 having left them open.
 * FlagManager values such as SelectResult and SceneWait are shared between these coroutines and
 * the events they start, and are read back in polling loops.
 */
using UnityEngine;
using System.Collections;
using SolneVik;

//----------------------------------------------------------------------------------------
/**
 *	@file	RPAScript.cs
 *	@brief	RPAの部屋
 */
//----------------------------------------------------------------------------------------
public partial class RPAScript : MonoBehaviour, ISilverChapter {

	//=========================================================================================
	/**
	 * 再会
	 */
	//=========================================================================================
	public IEnumerator DebugInitialize_0() {

		// Chapter 1, media 1, scenario 2, map 0 are written before any window or track is created,
		// so everything built afterwards sees this state.
		FlagManager.SetValue(FlagManager.ID.Chapter, 1);
		FlagManager.SetValue(FlagManager.ID.Media, 1);
		FlagManager.SetValue(FlagManager.ID.Scenario, 2);
		FlagManager.SetValue(FlagManager.ID.Map, 0);

		// ビジュアルシーンの登録
		VisualSceneManager.Create("VS_12");
		// VS_01 is created once here and is only closed, not destroyed, until it is last used.
		// That lets it be reopened later without a second Create.
		VisualSceneManager.Create("VS_01");

		// BGM
		BGMManager.Create("U1BGM3");
		BGMManager.Get("U1BGM3").Open();

		// システムウィンドウ
		SystemWindowManager.SetLocation(	"NO_LOCINFO",
											"NO_LOCINFO",
											"NO_LOCINFO",
											"NO_LOCINFO");

		// 初期表示
		SystemWindowManager.ScreenOut();

		// カーテンを閉じる
		SystemWindowManager.CurtainCloseB();

		yield return null;

		// カーテンを開く
		SystemWindowManager.CurtainOpenB();

		yield return null;

		// 地図を開く
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);

		// The film window order is switched just for the minimap and switched back right after it,
		// before the location text is set.
		MiniMapWindowManager.MiniMap(MapDefine.eMap._18);

		yield return null;

		// 地図を閉じる
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		// The location is set while the screen is still out, so the new text is already in place
		// when ScreenIn runs.
		SystemWindowManager.SetLocation(	"STR_OWN_CAR",
											"NO_LOCINFO",
											"NO_LOCINFO",
											"NO_LOCINFO");

		// 画面イン
		SystemWindowManager.ScreenIn();

		BGMManager.Get("U1BGM3").BGM_Play();

		// 自分の車に乗っているビジュアルシーンを表示
		VisualSceneManager.WindowAdjustTexSize("VS_01", 0);
		// The texture size is adjusted before OpenB each time a visual scene is shown.
		VisualSceneManager.OpenB("VS_01");

		yield return null;

		// 時雨の独白
		MessageWindowManager.Speak("SRF_TK_S03T070_0000");

		yield return null;

		// 自分の車に乗っているビジュアルシーンを閉じる
		VisualSceneManager.CloseB("VS_01");

		yield return null;

		// 病床に座っているビジュアルシーンの追加(雪谷が覗き込んだ所)

		VisualSceneManager.WindowAdjustTexSize("VS_12", 0);
		VisualSceneManager.OpenB("VS_12");

		yield return null;
	
		// 雪谷の独白
		MessageWindowManager.Speak("SRF_TK_S03T080_0000");

		yield return null;

		// 病床に座っているビジュアルシーンを閉じる
		VisualSceneManager.CloseB("VS_12");

		yield return null;

		// 自分の車に乗っているビジュアルシーンの追加
		VisualSceneManager.Destroy("VS_12");
		VisualSceneManager.WindowAdjustTexSize("VS_01", 0);
		VisualSceneManager.OpenB("VS_01");
		yield return null;

		// This is a crossfade. U1BGM3 fades out and U1BGMP fades in with the same pair of
		// arguments, so both fades use matching values.
		BGMManager.Get("U1BGM3").FadeOut(120, 127);
		BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);
		SystemManager.TimeWait(60);

		yield return null;

		// U1BGM3 is released in three steps: the instance is stopped, the instance is closed, then
		// the manager closes the name. The track is not used again in this method.
		BGMManager.Get("U1BGM3").Stop();
		BGMManager.Get("U1BGM3").Close();
		BGMManager.Close("U1BGM3");

		DesktopManager.OpenB();

		yield return null;

		// 自分の車に乗っているビジュアルシーンの削除
		VisualSceneManager.CloseB("VS_01");

		yield return null;

		// The new order only takes effect through the ReAlloc call that follows it.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
		FilmWindowManager.ReAlloc();

		// VS_01 is destroyed only after its final CloseB, once nothing in this method reopens it.
		VisualSceneManager.Destroy("VS_01");

		SystemManager.TimeWait(30);
		yield return null;

		// 静岡発デリバリのメール
		DesktopManager.MemoDblClickB(21, false);
		yield return null;

		while (DesktopManager.GetMailerState() != DesktopManager.State.Closed) {
			yield return null;
		}

		// The message window's maximum size is widened only while event 21 runs, and is restored
		// with SetSrfWinDefMaxSize once the loop exits.
		MessageWindowManager.SetSrfWinMaxSize(280, 340);

		while (ScriptManager.GetEventState(21) == true) {

			yield return null;

		};

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		MessageWindowManager.SetSrfWinDefMaxSize();

		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		SystemManager.TimeWait(60);

		yield return null;
		// U1BGMP is stopped after its fade-out and a wait.
		BGMManager.Get("U1BGMP").BGM_Stop();

		SystemManager.TimeWait(8);
		yield return null;

		// This hand-off is the last step before the coroutine ends.
		ScriptManager.ExecFunc(68);
		yield return null;

		yield break;

	}

	//=========================================================================================
	/**
	 * 再会
	 */
	//=========================================================================================
	public IEnumerator DebugInitialize_1() {

		// This path uses scenario 3, where DebugInitialize_0 uses 2. The four camera flags below
		// are set before the first 3D scene is created.
		FlagManager.SetValue(FlagManager.ID.Chapter, 1);
		FlagManager.SetValue(FlagManager.ID.Media, 1);
		FlagManager.SetValue(FlagManager.ID.Scenario, 3);
		FlagManager.SetValue(FlagManager.ID.Map, 0);

		FlagManager.SetFlag(FlagManager.Flag.Central3DCameraArround, false);
		FlagManager.SetFlag(FlagManager.Flag.Central3DCameraLinear, true);
		FlagManager.SetFlag(FlagManager.Flag.Central3DCameraOneLoop, true);
		FlagManager.SetFlag(FlagManager.Flag.Central3DCameraLoop, true);

		FlagManager.SetValue(FlagManager.ID.Central3D, 1);
		Window3DGeneric<int>.CreateB("RPA_SCN_PSYCHO_D");

		// 北斗七星ホスピタル編　病棟の廊下
		yield return null;

		Window3DGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetField(1024);

		BGMManager.Create("U1BGMM4");

		BGMManager.Get("U1BGMM4").Open();

		// TyphoonCurrentLocation is copied from Media, which was set to 1 above, so it becomes 1
		// here. In DebugInitialize_2 the same copy gives 2.
		FlagManager.SetValue(FlagManager.ID.TyphoonCurrentLocation,
			FlagManager.GetValue(FlagManager.ID.Media));

		// システムウィンドウ
		SystemWindowManager.SetLocation("NO_LOCINFO",
										"NO_LOCINFO",
										"NO_LOCINFO",
										"NO_LOCINFO");

		// 初期表示
		SystemWindowManager.ScreenOut();

		// カーテンを閉じる
		SystemWindowManager.CurtainCloseB();
		yield return null;

		// The camera field is set to 1024 again between the curtain close and open.
		Window3DGeneric<int>.CameraSetField(1024);
		// カーテンを開く
		SystemWindowManager.CurtainOpenB();
		yield return null;

		SystemWindowManager.SetLocation("STR_24_WARD",
										"STR_AREA_D4",
										"STR_TYPHOON",
										"STR_HOME");

		// 画面イン
		SystemWindowManager.ScreenIn();

		BGMManager.Get("U1BGMM4").BGM_FadeIn(840, 127);
		yield return null;

		// Camera track 1 is selected before the window opens. It is then released by
		// CameraPause(false) once the subtitle location is set.
		Window3DGeneric<int>.CameraPlay(1, 0.0f);

		Window3DGeneric<int>.OpenB();
		yield return null;

		JimakuManager.SetLocation(	"STRJ_SAME_DAY",
									"STRJ_TKO_ROOM2_TIME13",
									"JIMAKU_NODISP",
									"JIMAKU_NODISP",
									false);

		Window3DGeneric<int>.CameraPause(false);

		while (Window3DGeneric<int>.IsCameraMove() == true) {

			yield return null;

		}

		// After track 1 stops, track 0 starts. Both the subtitle and the camera move must finish
		// before the window goes dark.
		Window3DGeneric<int>.CameraPlay(0, 0.0f);

		while (JimakuManager.CheckJimaku() == true) {

			yield return null;

		}

		while (Window3DGeneric<int>.IsCameraMove() == true) {

			yield return null;

		}

		// 暗転
		Window3DGeneric<int>.CloseB();
		yield return null;

		// The corridor scene is destroyed only after CloseB has hidden it, and the room scene
		// replaces it in the same window.
		Window3DGeneric<int>.Destroy("RPA_SCN_PSYCHO_D");

		Window3DGeneric<int>.CreateB("RPA_SCN_TKO_ROOM_D");

		yield return null;

		Window3DGeneric<int>.CameraSetField(1024);
		Window3DGeneric<int>.Visible("RPA_SCN_TKO_ROOM_D", 0);
		Window3DGeneric<int>.Visible("RPA_SCN_TKO_ROOM_D", 1);
		yield return null;

		// Width, height and viewpoint are set again for the newly created room scene. The earlier
		// SetWH call was made for the corridor scene that has since been destroyed.
		Window3DGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetViewPoint(1, 0);

		Window3DGeneric<int>.OpenB();
		yield return null;

		VisualSceneManager.Create("VS_10");

		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP",
									"STRJ_TKO_ROOM2_PLACE", "JIMAKU_NODISP", true);
		yield return null;

		VisualSceneManager.WindowAdjustTexSize("VS_10", 0);

		// The lighter sound starts just before VS_10 opens. The breath sound follows after a
		// 60-frame wait.
		SoundPlayer.PlayOnceSE("SE_ZIPPO", 1f, 1f);

		VisualSceneManager.OpenB("VS_10");

		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1f, 1f);
		SystemManager.TimeWait(60);
		yield return null;

		// 時雨の独白
		MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
		MessageWindowManager.Speak("SRF_TK_S03T090_0000");

		yield return null;

		VisualSceneManager.CloseB("VS_10");
		yield return null;

		VisualSceneManager.Destroy("VS_10");

		// VS_10 is destroyed before VS_11 is created, so only one of the two visual scenes exists
		// at a time.
		VisualSceneManager.Create("VS_11");

		VisualSceneManager.WindowAdjustTexSize("VS_11", 0);
		VisualSceneManager.OpenB("VS_11");

		yield return null;

		// 時雨の独白
		MessageWindowManager.Speak("SRF_TK_S03T100_0000");

		yield return null;

		MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.CloseB("VS_11");

		yield return null;

		VisualSceneManager.Destroy("VS_11");

		SilverMenu.Menu.OperateEnableB(null);
		yield return null;

		yield break;

	}

	//=========================================================================================
	/**
	 * 病室でのメール
	 */
	//=========================================================================================
	public IEnumerator TkoRoomMail() {

		// This is the same crossfade pattern as in DebugInitialize_0, with U1BGMM4 left behind in
		// place of U1BGM3.
		BGMManager.Get("U1BGMM4").FadeOut(120, 127);
		BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);
		SystemManager.TimeWait(60);
		yield return null;

		BGMManager.Get("U1BGMM4").Stop();
		BGMManager.Get("U1BGMM4").Close();
		BGMManager.Close("U1BGMM4");

		DesktopManager.OpenB();
		yield return null;

		DesktopManager.TMailDblClickB(22);
		yield return null;

		// Event 22 is the one opened by TMailDblClickB just above. The loop holds the scene until
		// it is no longer running.
		while (ScriptManager.GetEventState(22) == true) {
			yield return null;
		}

		DesktopManager.OpenB();
		yield return null;

		// Automatic display is turned off before the received mail is opened by the double-click
		// call.
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailDblClickB();
		yield return null;

		DesktopManager.RMailOperateEnableB();
		yield return null;

		DesktopManager.RMailOperateDisable();
		yield return null;

		// The default message window size is set here, though this method never widens it.
		MessageWindowManager.SetSrfWinDefMaxSize();

		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		SystemManager.TimeWait(60);
		yield return null;

		BGMManager.Get("U1BGMP").BGM_Stop();

		// The room scene left by an earlier DebugInitialize method is reopened after the desktop
		// mail sequence.
		Window3DGeneric<int>.OpenB();
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S03T110_0000");
		yield return null;

		// SelectResult is set to -1 before the noise event is called, so that the loop below can
		// see when the event changes it.
		FlagManager.SetValue(FlagManager.ID.SelectResult, -1);
		ScriptManager.EventCall(RPAConst.EV_NOISE);
		yield return null;

		// SelectResult is set to -1 above and event 63, the noise, sets it to 0 as its first pass
		// starts, so this loop holds the scene until the noise has started.
		while (FlagManager.GetValue(FlagManager.ID.SelectResult) < 0) {
			yield return null;
		}

		SystemManager.TimeWait(60);
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S03T120_0000");
		yield return null;

		// The loop falls through at once while the noise's first pass lasts; after it, the loop
		// waits for the next pass.
		while (FlagManager.GetValue(FlagManager.ID.SelectResult) < 0) {
			yield return null;
		}

		// SeFadeFrame is set to 300 and SeFadeEnable to 1 alongside the SE fade of SE_DADADADA
		// from 127 down to 0 over 120.
		FlagManager.SetValue(FlagManager.ID.SeFadeFrame, 300);
		FlagManager.SetValue(FlagManager.ID.SeFadeEnable, 1);
		SoundPlayer.VolumeFadeSE("SE_DADADADA", 127, 0, 120);

		// 暗転
		Window3DGeneric<int>.CloseB();
		yield return null;

		Window3DGeneric<int>.Destroy("RPA_SCN_TKO_ROOM_D");

		// システムウィンドウ
		SystemWindowManager.SetLocation("NO_LOCINFO",
										"NO_LOCINFO",
										"NO_LOCINFO",
										"NO_LOCINFO");

		SystemWindowManager.ScreenOut();
		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		// TkoRoomMail leaves SceneWait at -1. DebugInitialize_2 waits until SceneWait is 0 before
		// it fades its room scene in.
		FlagManager.SetValue(FlagManager.ID.SceneWait, -1);

		// The coroutine waits for event 63, the same number as the noise, to finish before the
		// final hand-off.
		while (ScriptManager.GetEventState(63) == true) {
			yield return null;
		}

		ScriptManager.ExecFunc(70);
		yield return null;

		yield break;

	}

	//=========================================================================================
	/**
	 * 病室
	 */
	//=========================================================================================
	public IEnumerator DebugInitialize_2() {

		SystemWindowManager.ScreenFadeOutIM();
		yield return null;

		SystemWindowManager.ScreenFadeIn();
		yield return null;

		FlagManager.SetValue(FlagManager.ID.Chapter, 1);
		// This path uses media 2 and scenario 1, and clears all four camera flags that
		// DebugInitialize_1 sets.
		FlagManager.SetValue(FlagManager.ID.Media, 2);
		FlagManager.SetValue(FlagManager.ID.Scenario, 1);
		FlagManager.SetValue(FlagManager.ID.Map, 0);

		FlagManager.SetFlag(FlagManager.Flag.Central3DCameraArround, false);
		FlagManager.SetFlag(FlagManager.Flag.Central3DCameraLinear, false);
		FlagManager.SetFlag(FlagManager.Flag.Central3DCameraOneLoop, false);
		FlagManager.SetFlag(FlagManager.Flag.Central3DCameraLoop, false);

		Window3DGeneric<int>.CreateB("RPA_SCN_PSYCHO_D");
		yield return null;

		Window3DGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetField(1024);

		FlagManager.SetValue(FlagManager.ID.Central3D, 1);

		Window3DGeneric<int>.CameraSetField(1024);

		SystemWindowManager.ScreenFadeInB();
		yield return null;

		SystemWindowManager.SetLocation("STR_24_WARD",
										"STR_AREA_D4",
										"STR_TYPHOON",
										"STR_HOME");

		// 画面イン
		SystemWindowManager.ScreenIn();
		yield return null;

		// This is the same wait for the noise to start as in TkoRoomMail. The SE fade-in only
		// begins once it passes.
		FlagManager.SetValue(FlagManager.ID.SelectResult, -1);
		ScriptManager.EventCall(RPAConst.EV_NOISE);

		while (FlagManager.GetValue(FlagManager.ID.SelectResult) < 0) {
			yield return null;
		}

		// SeFadeFrame is set to 840, matching the 840 length of the SE fade from 0 up to 127.
		// SeFadeEnable is set back to 0 after the room scene is created.
		FlagManager.SetValue(FlagManager.ID.SeFadeFrame, 840);
		FlagManager.SetValue(FlagManager.ID.SeFadeEnable, 1);
		SoundPlayer.VolumeFadeSE("SE_DADADADA", 0, 127, 840);

		BGMManager.Create("U1BGMM4");
		BGMManager.Get("U1BGMM4").Open();

		Window3DGeneric<int>.CameraPlay(1, 0.0f);

		Window3DGeneric<int>.OpenB();
		yield return null;

		JimakuManager.SetLocation(	"STRJ_TKO_ROOM2_DATE21",
									"STRJ_TKO_ROOM2_TIME21",
									"JIMAKU_NODISP",
									"JIMAKU_NODISP",
									false);

		Window3DGeneric<int>.CameraPause(false);

		while (Window3DGeneric<int>.IsCameraMove() == true) {
			yield return null;
		}

		Window3DGeneric<int>.CameraPlay(0, 0.0f);

		while (JimakuManager.CheckJimaku() == true) {
			yield return null;
		}

		while (Window3DGeneric<int>.IsCameraMove() == true) {
			yield return null;
		}

		// 暗転
		Window3DGeneric<int>.CloseB();
		yield return null;

		Window3DGeneric<int>.Destroy("RPA_SCN_PSYCHO_D");

		Window3DGeneric<int>.CreateB("RPA_SCN_TKO_ROOM_D");
		yield return null;

		Window3DGeneric<int>.CameraSetField(1024);

		FlagManager.SetValue(FlagManager.ID.SeFadeEnable, 0);

		Window3DGeneric<int>.SetWH(288, 232);

		// Camera track 3 is selected but paused, and the 3D window is faded out. The room
		// therefore opens dark and still.
		Window3DGeneric<int>.CameraPlay(3, 0.0f);
		Window3DGeneric<int>.CameraPause(true);
		Window3DGeneric<int>.FadeOut(1);
		yield return null;

		Window3DGeneric<int>.OpenB();
		yield return null;

		VisualSceneManager.Create("VS_10");

		SystemManager.TimeWait(180);
		yield return null;

		// The room stays dark until SceneWait reads 0. The loop does not end while it stays at the
		// -1 that TkoRoomMail writes.
		while (FlagManager.GetValue(FlagManager.ID.SceneWait) != 0) {
			yield return null;
		}

		BGMManager.Get("U1BGMM4").BGM_FadeIn(180, 127);

		FlagManager.SetValue(FlagManager.ID.TyphoonCurrentLocation,
			FlagManager.GetValue(FlagManager.ID.Media));

		// The 3D window fades in over 60 and the camera is unpaused only after the music fade-in
		// starts.
		Window3DGeneric<int>.FadeIn(60);
		yield return null;

		Window3DGeneric<int>.CameraPause(false);

		while (Window3DGeneric<int>.IsCameraMove() == true) {
			yield return null;
		}

		MessageWindowManager.Speak("SRF_TK_S03T130_0000");
		yield return null;

		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP",
									"STRJ_TKO_ROOM2_PLACE", "JIMAKU_NODISP", true);

		// Track 4 runs while the place subtitle shows. Both must finish before the lighter sound
		// and VS_10 are played.
		Window3DGeneric<int>.CameraPlay(4, 0.0f);

		while (JimakuManager.CheckJimaku() == true) {
			yield return null;
		}

		while (Window3DGeneric<int>.IsCameraMove() == true) {
			yield return null;
		}

		SoundPlayer.PlayOnceSE("SE_ZIPPO", 1f, 1f);

		VisualSceneManager.OpenB("VS_10");
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1f, 1f);
		SystemManager.TimeWait(60);
		yield return null;

		VisualSceneManager.CloseB("VS_10");
		yield return null;

		VisualSceneManager.Destroy("VS_10");

		// Track 2 plays to its end before the menu call that ends this coroutine.
		Window3DGeneric<int>.CameraPlay(2, 0.0f);

		while (Window3DGeneric<int>.IsCameraMove() == true) {
			yield return null;
		}

		SilverMenu.Menu.OperateEnableB(null);
		yield return null;

		yield break;

	}

	//=========================================================================================
	/**
	 * 独白 0
	 */
	//=========================================================================================
	public IEnumerator Monologue_0() {

		// The three Monologue methods differ only in the message ID passed to Speak. Each yields
		// twice, so the coroutine finishes on its third resume.
		MessageWindowManager.Speak("SRF_TK_S03T1020_0000");
		yield return null;

		yield return null;

	}

	//=========================================================================================
	/**
	 * 独白 1
	 */
	//=========================================================================================
	public IEnumerator Monologue_1() {

		MessageWindowManager.Speak("SRF_TK_S03T1020_0010");
		yield return null;

		yield return null;

	}

	//=========================================================================================
	/**
	 * 独白 2
	 */
	//=========================================================================================
	public IEnumerator Monologue_2() {

		MessageWindowManager.Speak("SRF_TK_S03T1020_0020");
		yield return null;

		yield return null;

	}
}
