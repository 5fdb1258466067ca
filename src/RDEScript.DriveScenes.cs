/*
 * Four coroutines play consecutive story scenes, one step at a time. Each one writes its own value
 * into flag slot 0, then builds windows, 3D backgrounds, visual scenes and BGM tracks. It plays
 * dialogue through Speak and waits on events, mailers, sound effects, subtitles or camera moves.
 * Finally it tears everything down and calls ScriptManager.ExecFunc with 26, 27, 28 or 29 in turn.
 * Each yield return null hands control back for one frame before the next step. Resources can
 * cross method boundaries: U1BGM3 and RDE_U_TKO_CAR2 are created in RINC_U_TKO_ROOM but are used
 * and released in RINC_U_VAVI_BABY, so these scenes must run in that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public partial class RDEScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Fades out U1BGM0 and opens the send/receive tool. It auto-shows received mail and opens
	/// mails 59 and 58, waiting out their events, then runs event 106 before the closing dialogue.
	/// U1BGM0, U1BGMP and the 3D window RDE_U_TKO_ROOM2 are only fetched or destroyed here, so they
	/// must already exist when this runs.
	/// </summary>
	public IEnumerator RINC_U_XBG_LOOP()
	{
		// Flag slot 0 is overwritten by every scene in this class, so after this line it holds 512
		// until the next scene replaces it.
		FlagManager.SetValue(0, 512);
		
		// This only starts the fade; U1BGM0 is stopped, closed and released at the very end, after
		// the curtain and window have closed.
		BGMManager.Get("U1BGM0").FadeOut(60, 127);

		SilverMenu.Menu.OperateDisableB(null);
		yield return null;

		//ウィンドウを閉じる
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		// Enlarges the message window's maximum size for the desktop sequence; SetSrfWinDefMaxSize
		// restores the default once the mails are done.
		MessageWindowManager.SetSrfWinMaxSize(288, 335);

		//BGM再生
		BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);

		//送受信ツールを開く
		DesktopManager.OpenB();
		yield return null;

		//さらに少しだけ待つ
		SystemManager.TimeWait(100);
		yield return null;

		//自動表示に移行
		DesktopManager.SetRMailAutoDispFlag(true);

		// The received-mail count is set before the double-click below, so the mail list opens
		// with three entries.
		DesktopManager.SetReceiveRMailNum(3);

		DesktopManager.RMailDblClickB();
		yield return null;

		SystemManager.TimeWait(50);
		yield return null;

		// Opens mail 59; the loop then waits frame by frame until event 59 reports false, so the
		// following lines are not spoken over the mail.
		MailManager.DblClick(59);
		yield return null;

		while (ScriptManager.GetEventState(59) == true) yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T330_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T330_0010");
		yield return null;

		MailManager.DblClick(58);
		yield return null;

		while (ScriptManager.GetEventState(58) == true) yield return null;

		// Turns off the auto-display that was switched on before the mails were opened, then
		// closes the mail view.
		DesktopManager.SetRMailAutoDispFlag(false);		//自動表示を解除
		DesktopManager.RMailCloseB();
		yield return null;

		// Starts event 106 and waits for it to finish before the window reopens.
		ScriptManager.EventCall(106);
		while (ScriptManager.GetEventState(106) == true) yield return null;

		// U1BGMP is only faded here, not closed; RINC_U_TKO_ROOM fetches it and fades it in again.
		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		
		MessageWindowManager.SetSrfWinDefMaxSize();
	
		MessageWindowManager.Speak("SRF_TK_S01T340_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T340_0010");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T340_0020");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T340_0030");
		yield return null;

		//ウィンドウを閉じる
		SystemWindowManager.CurtainCloseB();
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		// Teardown order: curtain, then window, then the 3D background, then audio stop, close and
		// release, and only then the hand-off via ExecFunc(26).
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM2");
		//音を止める
		BGMManager.Get("U1BGM0").Stop();
		BGMManager.Get("U1BGM0").Close();
		BGMManager.Close("U1BGM0");
		ScriptManager.ExecFunc(26);
		yield return null;
	}

	/// <summary>
	/// Car scene. It shows minimap 06, builds the 3D background RDE_U_24_BILL2 and the visual scene
	/// VS07_8_9, and plays a long exchange between the KS and TK lines. It then steps VS07_8_9
	/// through animations 1 and 2 with sound effects. Everything it creates is released before
	/// ExecFunc(27).
	/// </summary>
	public IEnumerator RINC_U_CAR_LOOP()
	{
		FlagManager.SetValue(0, 52);
		
		//場所を設定してスクリーンアウト
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();

		SystemWindowManager.CurtainOpenB();
		yield return null;

		// Minimap allocation stays disabled while its position and map are set, and is re-enabled
		// only after the 3D window exists.
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		MiniMapWindowManager.SetXY(48, 112);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._06);
		yield return null;
							
		SolneVik.Window3DGeneric<int>.CreateB("RDE_U_24_BILL2");
		yield return null;

		// U1BGM2 is created and opened here, faded in only after the window size is set, and
		// released at the end of this same method.
		BGMManager.Create("U1BGM2");
		BGMManager.Get("U1BGM2").Open();

		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

		// VS07_8_9 is created early but opened only after two lines; it is reopened later with
		// different animations before being destroyed.
		VisualSceneManager.Create("VS07_8_9");

		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;

		BGMManager.Get("U1BGM2").BGM_FadeIn(1, 127);
		
		//ウィンドウを開く
		Common.WindowGeneric<int>.Open();
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPlay(3, 0.0f);
			
		//スクリーンイン
		SystemWindowManager.SetLocation("ADD_24", "ADD_A3", "ADD_02_3", "ADD_02_4");
		SystemWindowManager.ScreenIn();

		//字幕セット
		JimakuManager.SetLocation("JIMAKU_12_1", "JIMAKU_12_2", "JIMAKU_12_3", "JIMAKU_NODISP", true);
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T350_0000");
		yield return null;
		
		// The face is disabled for this single line and switched back to normal right after it.
		FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_DISABLE);
		MessageWindowManager.Speak("SRF_KS_S01T360_0000");
		yield return null;
		
		FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_NORMAL);
		
		VisualSceneManager.OpenB("VS07_8_9");
		yield return null;
		
		// Lock-on area comes from the RDEConst values and targets WINDOW_VISUAL3; the flag is
		// cleared again before VS07_8_9 closes.
		FaceManager.SetLockOnX("KUSABI", RDEConst.KS_LOCK_X);
		FaceManager.SetLockOnY("KUSABI", RDEConst.KS_LOCK_Y);
		FaceManager.SetLockOnW("KUSABI", RDEConst.KS_LOCK_W);
		FaceManager.SetLockOnH("KUSABI", RDEConst.KS_LOCK_H);
		FaceManager.SetLockOnFlag("KUSABI", true);
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL3);

		// ★ メッセージＦＸオートを解除して画像位置固定化
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);

		MessageWindowManager.Speak("SRF_KS_S01T370_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T370_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_KS_S01T370_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T370_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_KS_S01T370_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T370_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_KS_S01T370_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T370_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_KS_S01T370_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T370_0040");
		yield return null;
		
		MessageWindowManager.Speak("SRF_KS_S01T370_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T370_0050");
		yield return null;
		
		MessageWindowManager.Speak("SRF_KS_S01T370_0060");
		yield return null;
		// Two consecutive KS lines (0060 and 0061) break the alternating KS/TK pattern here.
		MessageWindowManager.Speak("SRF_KS_S01T370_0061");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T370_0060");
		yield return null;
		
		MessageWindowManager.Speak("SRF_KS_S01T370_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T370_0070");
		yield return null;
		
		MessageWindowManager.Speak("SRF_KS_S01T370_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T370_0080");
		yield return null;
		
		MessageWindowManager.Speak("SRF_KS_S01T370_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T370_0090");
		yield return null;
		
		MessageWindowManager.Speak("SRF_KS_S01T370_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T370_0100");
		yield return null;
		
		MessageWindowManager.Speak("SRF_KS_S01T370_0110");
		yield return null;
		
		FaceManager.SetLockOnFlag("KUSABI", false);
		
		VisualSceneManager.CloseB("VS07_8_9");
		yield return null;
		
		SoundPlayer.PlayOnceSE("SE_ZIPPO", 1.0f, 1.0f);
		// Animation index and texture-size index match (1 here, 2 later); each change is made
		// while the scene is closed and then reopened.
		VisualSceneManager.SetAnimation("VS07_8_9", 0, 1);
		VisualSceneManager.WindowAdjustTexSize("VS07_8_9", 1);
		VisualSceneManager.OpenB("VS07_8_9");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S01T375_0000");
		yield return null;

		// ★ メッセージＦＸオート解除を解く
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);

		BGMManager.Get("U1BGM2").FadeOut(60, 127);
		SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1.0f, 1.0f);
		VisualSceneManager.CloseB("VS07_8_9");
		yield return null;

		SoundPlayer.PlayOnceSE("SE_INPACTHIT6", 1.0f, 1.0f);
		VisualSceneManager.SetAnimation("VS07_8_9", 0, 2);
		VisualSceneManager.WindowAdjustTexSize("VS07_8_9", 2);
		VisualSceneManager.OpenB("VS07_8_9");
		yield return null;

		// Holds image 2 on screen until SE_INPACTHIT6 finishes, polling once per frame.
		while (SoundPlayer.IsPlaySE("SE_INPACTHIT6") == true)
		{
			yield return null;
		}
		VisualSceneManager.CloseB("VS07_8_9");
		yield return null;
		
		// Destroyed only after CloseB has yielded, so the scene is not removed while still shown.
		VisualSceneManager.Destroy("VS07_8_9");

		MessageWindowManager.Speak("SRF_TK_S01T390_0000");
		yield return null;
		
		//ウィンドウを閉じる
		SystemWindowManager.CurtainCloseB();
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_24_BILL2");
		//音を止める
		BGMManager.Get("U1BGM2").Stop();
		BGMManager.Get("U1BGM2").Close();
		BGMManager.Close("U1BGM2");
		ScriptManager.ExecFunc(27);
		yield return null;
	}

	/// <summary>
	/// Typhoon-building shot followed by the room shot. It then runs desktop memos 87 and 88, with
	/// the VS10 image shown between them while XA_RINCH03 plays. It prepares RDE_U_TKO_CAR2 and
	/// U1BGM3 for the next scene without releasing them.
	/// </summary>
	public IEnumerator RINC_U_TKO_ROOM()
	{
		FlagManager.SetValue(0, 53);
		
		//場所を設定してスクリーンアウト
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();

		SystemWindowManager.CurtainOpenB();
		yield return null;

		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		MiniMapWindowManager.SetXY(176, 56);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
		yield return null;

		SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TYFOON_BILL3");
		yield return null;
		
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		
		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		
		// The camera path is started and immediately paused, so it does not move until OpenB has
		// finished opening the window.
		SolneVik.Window3DGeneric<int>.CameraPlay(2, 0.0f);
		SolneVik.Window3DGeneric<int>.CameraPause(true);
		
		//ウィンドウを開く
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		
		//カメラ再開
		SolneVik.Window3DGeneric<int>.CameraPause(false);
		
		//字幕セット
		JimakuManager.SetLocation("JIMAKU_13_1", "JIMAKU_13_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false);
		
		//カメラ移動が終わるまで待つ
		while (SolneVik.Window3DGeneric<int>.IsCameraMove() == true) yield return null;

		// VS10 is created here but shown only after memo 87 closes.
		VisualSceneManager.Create("VS10");
		// Camera path 1 runs while the subtitles clear; both waits must end before the window
		// closes.
		SolneVik.Window3DGeneric<int>.CameraPlay(1, 0.0f);
		
		//字幕が消えるまで待つ
		while (JimakuManager.CheckJimaku())
			yield return null;

		while (SolneVik.Window3DGeneric<int>.IsCameraMove() == true) yield return null;

		//ウィンドウを閉じる
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		// Backgrounds are swapped only while the window is closed.
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TYFOON_BILL3");
		
		SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM4");
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		
		// The room background stays hidden during screen-in and resizing, and is made visible just
		// before camera path 9 starts.
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM4", 0);
		
		SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");
		SystemWindowManager.ScreenIn();
		
		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM4", 1);
		
		//タクローの部屋を開く
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);
		SolneVik.Window3DGeneric<int>.CameraPlay(9, 0.0f);
		
		//ウィンドウを開く
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		
		//字幕セット
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU_TKROOM", "JIMAKU_NODISP", true);
		yield return null;

		//少し待つ
		SystemManager.TimeWait(20);
		yield return null;
		
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// RDE_U_TKO_ROOM4 is destroyed right after the window closes; the desktop sequence that
		// follows reuses the enlarged message window size.
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM4");

		MessageWindowManager.SetSrfWinMaxSize(288, 335);

		//BGM再生
		BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);

		//送受信ツールを開く
		DesktopManager.OpenB();
		yield return null;

		//さらに少しだけ待つ
		SystemManager.TimeWait(100);
		yield return null;

		// Opens memo 87 and waits until the mailer state returns to Closed before continuing.
		DesktopManager.MemoDblClickB(87, false);
		yield return null;
		while (DesktopManager.GetMailerState() != DesktopManager.State.Closed) yield return null;

		SoundPlayer.PlayOnceSE("XA_RINCH03", 1.0f, 1.0f);
		
		// Decrescendo(120, 64) lowers U1BGMP while XA_RINCH03 plays; VS10 stays open until that
		// effect ends.
		BGMManager.Get("U1BGMP").Decrescendo(120, 64);
		VisualSceneManager.WindowAdjustTexSize("VS10", 0);
		VisualSceneManager.OpenB("VS10");
		yield return null;
		while (SoundPlayer.IsPlaySE("XA_RINCH03") == true)
		{
			yield return null;
		}
		VisualSceneManager.CloseB("VS10");
		yield return null;
		
		VisualSceneManager.Destroy("VS10");

		MessageWindowManager.Speak("SRF_TK_S01T400_0000");
		yield return null;

		//新しい背景を用意するっと。
		SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_CAR2");
		yield return null;

		BGMManager.Create("U1BGM3");
		BGMManager.Get("U1BGM3").Open();

		//送受信ツールを開く
		DesktopManager.OpenB();
		yield return null;
		
		//さらに少しだけ待つ
		SystemManager.TimeWait(50);
		yield return null;
		                       
		DesktopManager.MemoDblClickB(88, false);
		yield return null;
		while (DesktopManager.GetMailerState() != DesktopManager.State.Closed) yield return null;

		// U1BGMP fades out and the message window returns to its default size before the hand-off
		// via ExecFunc(28).
		BGMManager.Get("U1BGMP").FadeOut(60, 127);

		MessageWindowManager.SetSrfWinDefMaxSize();

		ScriptManager.ExecFunc(28);
		yield return null;
	}

	/// <summary>
	/// Car ride scene. It relies on U1BGM3 and RDE_U_TKO_CAR2 already created by RINC_U_TKO_ROOM,
	/// and plays the looping SE_CAR_URA with volume, pan and pitch fades until the camera stops.
	/// </summary>
	public IEnumerator RINC_U_VAVI_BABY()
	{
		FlagManager.SetValue(0, 54);
		
		//場所を設定してスクリーンアウト
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();

		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CameraPlay(3, 0.0f);
		// The loop starts at 0.0 volume and pitch arguments; the fades that follow shape it over
		// 200 units each.
		SoundPlayer.PlayLoopSE("SE_CAR_URA", 0.0f, 0.0f);
		SoundPlayer.VolumeFadeSE("SE_CAR_URA", 16, 127, 200);
		SoundPlayer.PanMoveSE("SE_CAR_URA", 0, 0, 200);
		SoundPlayer.PitchFadeSE("SE_CAR_URA", 70, 64, 200);
		BGMManager.Get("U1BGM3").BGM_FadeIn(1, 127);
		
		//ウィンドウを開く
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		//字幕セット
		JimakuManager.SetLocation("JIMAKU_14_1", "JIMAKU_14_2", "JIMAKU_14_3", "JIMAKU_14_4", true);
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S01T410_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T410_0010");
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);
		SoundPlayer.PitchFadeSE("SE_CAR_URA", 64, 64, 300);
		
		SystemManager.TimeWait(180);
		yield return null;
		// Uses the same argument layout as the earlier volume fade with the two levels swapped,
		// reversing it as the car slows.
		SoundPlayer.VolumeFadeSE("SE_CAR_URA", 127, 16, 200);
		
		BGMManager.Get("U1BGM3").FadeOut(250, 127);

		// RDE_U_VAVI_BILL is created hidden and is not destroyed in this method.
		SolneVik.Window3DGeneric<int>.CreateB("RDE_U_VAVI_BILL");
		yield return null;
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_VAVI_BILL", 0);

		//車が止まるまで待つ
		while (SolneVik.Window3DGeneric<int>.IsCameraMove() == true) yield return null;
		
		// Once the camera has stopped, the loop is stopped and the screen fades out before the
		// window closes.
		SoundPlayer.StopSE("SE_CAR_URA");
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		// Releases the background and BGM created by RINC_U_TKO_ROOM, then hands off with
		// ExecFunc(29).
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_CAR2");
		//音を止める
		BGMManager.Get("U1BGM3").Stop();
		BGMManager.Get("U1BGM3").Close();
		BGMManager.Close("U1BGM3");
		ScriptManager.ExecFunc(29);
		yield return null;
	}
}
