/*
 * Plays chapter 4's scenes as coroutine callbacks that drive shared static managers for flags,
 * BGM, 3D views, windows, video and messages. Each method is a linear script. It sets up named
 * resources, yields between steps, and polls manager state in while loops: camera motion, event
 * state, mailer state and the chapter-end flag. It then releases what it created and hands over to
 * a ScriptManager function. OnChapter04_SubScene leaves the RKA_SC_TKOR_D view and the U1BGMM5
 * track open, and OnChapter04_PhaseC releases them, so PhaseC relies on SubScene having run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SolneVik;

/// <summary>
/// シーン04のスクリプトクラス
/// </summary>
public partial class RKAScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// コールバック：EVENT_FUNC_BEGIN
	/// シーン本編処理
	/// </summary>
	public IEnumerator OnChapter04_SubScene()
	{
		// フラグを適切な状態に保つ
		FlagManager.SetValue(FlagManager.VALUE_ID.NEWS_LEVEL				, 3);
		// These values and flags are set on entry regardless of what earlier scenes left, so the
		// message system starts from a known state. OnChapter04_Event03 and OnChapter04_Event06
		// each set their own versions of this block.
		FlagManager.SetValue(FlagManager.VALUE_ID.MESSAGE_LEVEL			, 1);
		FlagManager.SetValue(FlagManager.VALUE_ID.MESSAGE_BOX_ANIM_TARGET, 0);
		FlagManager.SetValue(FlagManager.VALUE_ID.MESSAGE_WIN_ANIM_TARGET, 1);
		FlagManager.SetFlag(FlagManager.FLAG_ID.MESSAGE_RESERVE, false);
		FlagManager.SetFlag(FlagManager.FLAG_ID.UNKNOW_01, false);
		FlagManager.SetFlag(FlagManager.FLAG_ID.UNKNOW_02, false);
		FlagManager.SetFlag(FlagManager.FLAG_ID.UNKNOW_03, false);

		// 映像の用意
		VisualSceneManager.Create("VS01");

		// BGMの用意
		BGMManager.Create("U1BGMC");
		// Each track is created by name and then opened through the handle from Get. Teardown
		// later reverses this in three steps: BGM_Stop, Close on the handle, then BGMManager.Close
		// by name.
		BGMManager.Get("U1BGMC").Open();

		// BGMの用意
		BGMManager.Create("U1BGMM5");
		BGMManager.Get("U1BGMM5").Open();

		// 3Dオブジェクトを表示
		Window3DGeneric<int>.CreateB("RKA_SC_TKOR_D");

		// yield return null hands control back to whatever drives the coroutine; in a Unity
		// coroutine that resumes on the next frame. The object requested by CreateB therefore gets
		// a resume before its camera field is set.
		yield return null;

		Window3DGeneric<int>.CameraSetField(1024);

		// カーテンを開ける
		SystemWindowManager.CurtainOpenB();

		yield return null;

		// スクリーンを開く
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");

		// カメラを動かす
		Window3DGeneric<int>.CameraPlay(3, 0.0f);
		// Track 3 is started and paused at once, so the view holds its first pose while the window
		// is sized, faded out and opened. It resumes only after the later FadeIn.
		Window3DGeneric<int>.CameraPause(true);

		// ウィンドウを開く
		Common.WindowGeneric<int>.SetWH(288, 232);
		Common.WindowGeneric<int>.FadeOut(1);

		yield return null;

		Common.WindowGeneric<int>.OpenB();

		yield return null;

		// 再生開始
		BGMManager.Get("U1BGMC").BGM_Play();

		// 顔を出さずにしゃべる
		FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_DISABLE);
		// With the face disabled, the line is spoken without a face. The normal mode is restored
		// right after, so later speech by the same name shows the face again.
		MessageWindowManager.Speak("SRF_TK_S04T220_0000");

		yield return null;

		// 顔表示を戻す
		FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_NORMAL);

		SystemManager.TimeWait(60);

		yield return null;

		yield return null;

		// ウィンドウをフェードで開く
		Common.WindowGeneric<int>.FadeIn(10);

		SystemManager.TimeWait(30);

		yield return null;

		// カメラの移動を再開する
		Window3DGeneric<int>.CameraPause(false);

		while (Window3DGeneric<int>.IsCameraMove()) yield return null;

		// The preceding loop polls IsCameraMove on each resume, so this line is spoken only after
		// the resumed track 3 has finished.
		MessageWindowManager.Speak("SRF_TK_S04T220_0010");

		yield return null;

		// BGMのフェードアウトを開始
		BGMManager.Get("U1BGMC").FadeOut(120);

		// カメラを動かす
		Window3DGeneric<int>.CameraPlay(4, 0.0f);
		// Track 4 starts while U1BGMC fades out over 120. The subtitle location is set with three
		// identifiers, and the following loop waits for the move to end.
		JimakuManager.SetLocation("S3_1_1", "S3_1_2", "S1_1_3");

		while(Window3DGeneric<int>.IsCameraMove()) yield return null;

		SystemManager.TimeWait(30);

		yield return null;

		// ライターをカチッと
		SoundPlayer.PlayOnceSE("SE_ZIPPO");

		// 映像を再生
		VisualSceneManager.OpenB("VS01");

		// VS01, created at the start of the method, is opened between the lighter and breath sound
		// effects. It is then closed, and Destroy is called only after a further yield.
		yield return null;

		SystemManager.TimeWait(90);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_IKI_HAKU");

		SystemManager.TimeWait(180);

		yield return null;

		// 映像を消去
		VisualSceneManager.CloseB("VS01");

		yield return null;

		VisualSceneManager.Destroy("VS01");

		// カメラを動かす
		while(Window3DGeneric<int>.IsCameraMove()) yield return null;
		// The loop before CameraPlay(2) waits for any move still running, so track 2 does not
		// start over track 4.
		Window3DGeneric<int>.CameraPlay(2, 0.0f);

		while(Window3DGeneric<int>.IsCameraMove()) yield return null;

		// BGMを切り替える
		BGMManager.Get("U1BGMC").BGM_Stop();
		BGMManager.Get("U1BGMC").Close();
		// U1BGMC is fully released here before U1BGMM5, opened at the start, begins to play.
		// U1BGMM5 stays playing past the end of this method and is released in OnChapter04_PhaseC.
		BGMManager.Close("U1BGMC");

		BGMManager.Get("U1BGMM5").BGM_Play();

		// 映像の用意
		VisualSceneManager.Create("VS04");

		// カメラを動かす
		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_RIGHT, true);

		// Each CameraMoveTo step yields once before polling IsCameraMove, so the wait loop first
		// checks only after the driver has resumed.
		yield return null;

		while(Window3DGeneric<int>.IsCameraMove()) yield return null;

		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);

		yield return null;

		while(Window3DGeneric<int>.IsCameraMove()) yield return null;

		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_LEFT, true);

		yield return null;

		while(Window3DGeneric<int>.IsCameraMove()) yield return null;

		// メニューカーソルを無効にする
		SilverMenu.Menu.MoveStop();

		// ウィンドウのサイズを縮小
		Common.WindowGeneric<int>.SizeB(154, 232);

		// ウィンドウに再配置オーダーを設定
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);

		// 映像を出す
		VisualSceneManager.OpenB("VS04");

		yield return null;

		// VS04 is shown while the window is narrowed to 154 by 232 and the reallocation order is
		// UL_UR_DR_DL. Both settings are restored to 288 by 232 and UL_DR_UR_DL after VS04 is
		// destroyed. Each shrink in this file is paired with such a restore.
		MessageWindowManager.Speak("SRF_TK_S04T230_0000");

		yield return null;

		VisualSceneManager.CloseB("VS04");

		yield return null;

		VisualSceneManager.Destroy("VS04");

		// ウィンドウのサイズを元に戻す
		Common.WindowGeneric<int>.SizeB(288, 232);

		// ウィンドウに再配置オーダーを戻す
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		// Both message flags are cleared before the menu cursor, stopped before the VS04 section,
		// is enabled again.
		FlagManager.SetFlag(FlagManager.FLAG_ID.MESSAGE_RESERVE, false);
		FlagManager.SetFlag(FlagManager.FLAG_ID.UNKNOW_01, false);

		// メニューカーソルを有効にする
		SilverMenu.Menu.OperateEnableB();

		yield return null;
	}

	public IEnumerator OnChapter04_PhaseC()
	{
		// ウィンドウを閉じる
		Common.WindowGeneric<int>.CloseB();

		yield return null;

		// チャプターが終了するまで待つ
		FlagManager.SetFlag(FlagManager.FLAG_ID.CHAPTER_END_REQ, false);
		// Chapter-end handshake: CHAPTER_END_REQ is cleared first, then E_CHAPTER_END is raised,
		// and the loop below yields until the flag becomes true. Clearing first matters, because a
		// stale true would let the wait pass at once. If the flag is never set, the coroutine
		// keeps yielding.
		ScriptManager.EventCall(ScriptManager.EVENT.E_CHAPTER_END);

		yield return null;

		while(!FlagManager.GetFlag(FlagManager.FLAG_ID.CHAPTER_END_REQ)) yield return null;

		// リソースの破棄
		SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_TKOR_D");
	
		// Releases what OnChapter04_SubScene left open: the RKA_SC_TKOR_D view above and the
		// U1BGMM5 track here. The track follows the same stop, handle close, name close order.
		BGMManager.Get("U1BGMM5").BGM_Stop();
		BGMManager.Get("U1BGMM5").Close();
		BGMManager.Close("U1BGMM5");
		BGMManager.Get("U1BGMP").BGM_Stop();

		SystemWindowManager.CurtainCloseB();

		yield return null;

		// 次のチャプター準備関数を実行
		ScriptManager.ExecFunc((int)ScriptManager.FUNCTION.FUNC_NEXTCHAPTER_PREPARE);

		yield return null;
	}

	/// <summary>
	/// コールバック：EVENT_02
	/// メッセージを起動する
	/// </summary>
	public IEnumerator OnChapter04_Event02()
	{
		// デスクトップを開く
		DesktopManager.OpenB();

		yield return null;

		// メールをダブルクリックする
		DesktopManager.SetRMailAutoDispFlag(true);
		// The auto-display flag and a received count of 2 are set before RMailDblClickB, so the
		// mail list opens with them in effect. The flag is cleared again just before the mail is
		// closed.
		DesktopManager.SetReceiveRMailNum(2);
		DesktopManager.RMailDblClickB();

		yield return null;

		// DblClick(72) starts event 72, and the loop below polls GetEventState(72) until it
		// reports false. The memo 73 further down follows the same start-then-poll pattern.
		MailManager.DblClick(72);

		yield return null;

		// ウェイトを待つ
		while(ScriptManager.GetEventState(72)) yield return null;

		// メールをとじる
		MessageWindowManager.SetSrfWinDefMaxSize();

		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();

		yield return null;

		// デスクトップを開く
		DesktopManager.OpenB();

		yield return null;

		DesktopManager.MemoDblClickB(73);

		yield return null;

		while(DesktopManager.GetMailerState() != DesktopManager.State.Closed) yield return null;

		// The message window's max size is set to 280 by 338 only after the mailer reports Closed.
		// The method then waits on event 73.
		MessageWindowManager.SetSrfWinMaxSize(280, 338);

		while(ScriptManager.GetEventState(73)) yield return null;

		// MESSAGE_RESERVE ends true here, whereas OnChapter04_SubScene clears it. Each method sets
		// these flags itself rather than relying on a previous value.
		FlagManager.SetFlag(FlagManager.FLAG_ID.MESSAGE_RESERVE, true);
		FlagManager.SetFlag(FlagManager.FLAG_ID.UNKNOW_01, false);

		yield return null;
	}

	/// <summary>
	/// コールバック：EVENT_03
	/// </summary>
	public IEnumerator OnChapter04_Event03()
	{
		SystemManager.TimeWait(8);

		yield return null;

		// ミニマップ初期化
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		// Allocation is disabled while the minimap is placed at 120,120 and map _58 is started. It
		// is enabled again only after the RKA_SC_TABAKOYA view is created.
		MiniMapWindowManager.SetXY(120, 120);

		// カーテンを開ける
		SystemWindowManager.CurtainOpenB();

		yield return null;

		// ミニマップ開始
		MiniMapWindowManager.MiniMap(MapDefine.eMap._58);

		yield return null;

		// BGMの用意
		BGMManager.Create("SE_KOUTU");
		BGMManager.Get("SE_KOUTU").Open();

		// 3Dオブジェクトを表示
		Window3DGeneric<int>.CreateB("RKA_SC_TABAKOYA");

		yield return null;

		// ミニマップの配置を有効にする
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

		// スクリーンを開く
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_MULHOLLAND", "NO_LOCINFO");

		// This mirrors the block in OnChapter04_SubScene, but with MESSAGE_LEVEL 2 and every
		// listed flag true. MESSAGE_WIN_ANIM_TARGET is not set here, so it keeps its earlier
		// value.
		FlagManager.SetValue(FlagManager.VALUE_ID.NEWS_LEVEL				, 3);
		FlagManager.SetValue(FlagManager.VALUE_ID.MESSAGE_LEVEL			, 2);
		FlagManager.SetValue(FlagManager.VALUE_ID.MESSAGE_BOX_ANIM_TARGET, 0);
		FlagManager.SetFlag(FlagManager.FLAG_ID.MESSAGE_RESERVE, true);
		FlagManager.SetFlag(FlagManager.FLAG_ID.UNKNOW_01, true);
		FlagManager.SetFlag(FlagManager.FLAG_ID.UNKNOW_02, true);
		FlagManager.SetFlag(FlagManager.FLAG_ID.UNKNOW_03, true);

		Common.WindowGeneric<int>.SetWH(288, 232);

		VisualSceneManager.Create("VS05");

		BGMManager.Get("SE_KOUTU").BGM_Play();

		yield return null;

		// Track 0 plays under the opened window. The window is then closed and reopened with track
		// 2, and the loop below waits for that track to end.
		Window3DGeneric<int>.CameraPlay(0, 0.0f);
		Common.WindowGeneric<int>.OpenB();

		yield return null;

		JimakuManager.SetLocation("S1_2_1", "S3_2_2", "S3_2_3");

		yield return null;

		SystemManager.TimeWait(60);

		yield return null;

		Common.WindowGeneric<int>.CloseB();

		yield return null;

		Window3DGeneric<int>.CameraPlay(2, 0.0f);
		Common.WindowGeneric<int>.OpenB();

		yield return null;

		while(Window3DGeneric<int>.IsCameraMove()) yield return null;

		SystemManager.TimeWait(60);

		yield return null;

		// ウィンドウのサイズを縮小
		Common.WindowGeneric<int>.SizeB(154, 232);

		// ウィンドウに再配置オーダーを設定
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);

		// The face named BASAN is locked onto the visual window at x 34, y 0 with a 64 by 106 box
		// before VS05 opens.
		FaceManager.SetLockOnWindow("BASAN", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("BASAN", 34);
		FaceManager.SetLockOnY("BASAN", 0);
		FaceManager.SetLockOnW("BASAN", 64);
		FaceManager.SetLockOnH("BASAN", 106);
		FaceManager.SetLockOnFlag("BASAN", true);

		VisualSceneManager.OpenB("VS05");

		yield return null;

		SystemManager.TimeWait(60);

		yield return null;

		// The dialogue alternates TK and BS lines from 0000 to 0050 in steps of 10, each followed
		// by one yield. The traffic sound starts a 60 fade just before the last BS line and is
		// stopped and released after it.
		MessageWindowManager.Speak("SRF_TK_S04T240_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_BS_S04T240_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T240_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_BS_S04T240_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T240_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_BS_S04T240_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T240_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_BS_S04T240_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T240_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_BS_S04T240_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T240_0050");
		yield return null;

		BGMManager.Get("SE_KOUTU").FadeOut(60);

		MessageWindowManager.Speak("SRF_BS_S04T240_0050");

		yield return null;

		BGMManager.Get("SE_KOUTU").BGM_Stop();
		BGMManager.Get("SE_KOUTU").Close();
		BGMManager.Close("SE_KOUTU");

		SystemManager.TimeWait(8);

		yield return null;

		VisualSceneManager.CloseB("VS05");

		yield return null;

		// ウィンドウのサイズを元に戻す
		Common.WindowGeneric<int>.SizeB(288, 232);

		// ウィンドウに再配置オーダーを設定
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		// スクリーンを閉じる
		SystemWindowManager.ScreenOut();
		// ScreenOut is paired with all four location slots set to NO_LOCINFO. The window is closed
		// before the RKA_SC_TABAKOYA view is destroyed.
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");

		VisualSceneManager.Destroy("VS05");

		Common.WindowGeneric<int>.CloseB();

		yield return null;

		// 3Dオブジェクトを破棄
		Window3DGeneric<int>.Destroy("RKA_SC_TABAKOYA");

		SystemWindowManager.CurtainCloseB();

		yield return null;

		// コンティニューチェック関数を実行
		ScriptManager.ExecFunc((int)ScriptManager.FUNCTION.FUNC_CONTINUE_CHECK);

		yield return null;
	}

	/// <summary>
	/// コールバック：EVENT_06
	/// 終結シーン
	/// </summary>
	public IEnumerator OnChapter04_Event06()
	{
		// ミニマップ初期化
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		// Same minimap pattern as OnChapter04_Event03, at 16,56 with map _17.
		MiniMapWindowManager.SetXY(16, 56);

		// カーテンを開ける
		SystemWindowManager.CurtainOpenB();

		yield return null;

		// ミニマップ開始
		MiniMapWindowManager.MiniMap(MapDefine.eMap._17);

		yield return null;

		// BGMの用意
		BGMManager.Create("U1BGM5");
		BGMManager.Get("U1BGM5").Open();

		Window3DGeneric<int>.CreateB("RKA_SC_PSYCHO_N");

		yield return null;

		Common.WindowGeneric<int>.SetWH(288, 232);
		// The field is set to 1024 here and again after the flag block. Each 3D object created in
		// this method is followed by the same call.
		Window3DGeneric<int>.CameraSetField(1024);

		// ミニマップの配置を有効にする
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

		// スクリーンを開く
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");

		FlagManager.SetValue(FlagManager.VALUE_ID.NEWS_LEVEL				, 3);
		FlagManager.SetValue(FlagManager.VALUE_ID.MESSAGE_LEVEL			, 3);
		FlagManager.SetValue(FlagManager.VALUE_ID.MESSAGE_BOX_ANIM_TARGET, 0);
		FlagManager.SetValue(FlagManager.VALUE_ID.MESSAGE_WIN_ANIM_TARGET, 3);
		FlagManager.SetFlag(FlagManager.FLAG_ID.MESSAGE_RESERVE, true);
		FlagManager.SetFlag(FlagManager.FLAG_ID.UNKNOW_01, true);
		FlagManager.SetFlag(FlagManager.FLAG_ID.UNKNOW_02, true);
		FlagManager.SetFlag(FlagManager.FLAG_ID.UNKNOW_03, true);

		Window3DGeneric<int>.CameraSetField(1024);

		yield return null;

		Window3DGeneric<int>.CameraPlay(1, 0.0f);
		// As in OnChapter04_SubScene, track 1 is started paused until the window has opened.
		// U1BGM5 fades in over 360 once the camera resumes.
		Window3DGeneric<int>.CameraPause(true);

		Common.WindowGeneric<int>.OpenB();

		yield return null;

		Window3DGeneric<int>.CameraPause(false);

		BGMManager.Get("U1BGM5").BGM_FadeIn(360);

		JimakuManager.SetLocation("S1_2_1", "S3_3_2", "JIMAKU_NODISP");

		yield return null;

		Common.WindowGeneric<int>.CloseB();

		yield return null;

		Window3DGeneric<int>.Destroy("RKA_SC_PSYCHO_N");
		// RKA_SC_PSYCHO_N is destroyed and RKA_SC_TKOR_N created only after the window has closed,
		// so the swap happens while no window is open.
		Window3DGeneric<int>.CreateB("RKA_SC_TKOR_N");

		yield return null;

		Window3DGeneric<int>.CameraSetField(1024);
		Window3DGeneric<int>.Visible("RKA_SC_TKOR_N", 0);
		Window3DGeneric<int>.Visible("RKA_SC_TKOR_N", 1);

		yield return null;

		Common.WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetViewPoint(1, 0);
		Common.WindowGeneric<int>.OpenB();

		yield return null;

		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S1_1_3");

		yield return null;

		Common.WindowGeneric<int>.CloseB();

		yield return null;

		BGMManager.Get("U1BGM5").FadeOut(120);

		// U1BGM5 fades out over 120 while U1BGMP fades in over the same length, giving a
		// crossfade.
		BGMManager.Get("U1BGMP").BGM_FadeIn(120);

		// デスクトップを開く
		DesktopManager.OpenB();

		yield return null;

		// Memo 74 repeats the memo pattern of OnChapter04_Event02: wait for the mailer to close,
		// widen the message window to 280 by 338, then wait on event 74. Here the default size is
		// restored afterwards.
		DesktopManager.MemoDblClickB(74);

		yield return null;

		while(DesktopManager.GetMailerState() != DesktopManager.State.Closed) yield return null;

		MessageWindowManager.SetSrfWinMaxSize(280, 338);

		while(ScriptManager.GetEventState(74)) yield return null;

		BGMManager.Get("U1BGM5").Stop();
		BGMManager.Get("U1BGM5").Close();
		BGMManager.Close("U1BGM5");

		MessageWindowManager.SetSrfWinDefMaxSize();

		Common.WindowGeneric<int>.OpenB();

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S04T250_0000");

		yield return null;

		Common.WindowGeneric<int>.CloseB();

		yield return null;

		Common.WindowGeneric<int>.CloseB();

		yield return null;

		// チャプターが終了するまで待つ
		FlagManager.SetFlag(FlagManager.FLAG_ID.CHAPTER_END_REQ, false);
		// Same end handshake as OnChapter04_PhaseC. It is followed by releasing RKA_SC_TKOR_N and
		// stopping U1BGMP, and hands over to FUNC_NEXTROUTE_PREPARE instead.
		ScriptManager.EventCall(ScriptManager.EVENT.E_CHAPTER_END);

		yield return null;

		while(!FlagManager.GetFlag(FlagManager.FLAG_ID.CHAPTER_END_REQ)) yield return null;

		// リソースの破棄
		SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_TKOR_N");
	
		BGMManager.Get("U1BGMP").BGM_Stop();

		SystemWindowManager.CurtainCloseB();

		yield return null;

		ScriptManager.ExecFunc((int)ScriptManager.FUNCTION.FUNC_NEXTROUTE_PREPARE);

		yield return null;
	}
}
