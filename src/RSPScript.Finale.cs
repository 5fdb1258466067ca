using System.Collections;
using UnityEngine;
using SilverMenu;
using SilverChapter;
using SolneVik;
using SilverVideo;

/// <summary>
/// 第二章　終盤「じゃんけんポン」
/// </summary>
public partial class RSPScript : MonoBehaviour, ISilverChapter
{
  // スクリプト番号:  45
  //********************************//
  IEnumerator FuncEvent45()
  {
    // Slot 0 of FlagManager records the current script position; this event writes 713, while the
    // events below write 714, 72, 722 and 723.
    FlagManager.SetValue(0, 713);

    /* ビジュアルデータ 作成 */
    VisualSceneManager.Create("VS02_3");

	/* メニュー: 操作禁止 */
	Menu.OperateDisableB();
    // The B-suffixed calls appear to start an action that completes over later frames, so each is
    // followed by a yield to give it at least one frame before the next step.
    yield return null;

    /* ウィンドウサイズ: 決め */
    Common.WindowGeneric<int>.Size(156, 232);

    /* ビジュアルデータ: オープン */
    VisualSceneManager.OpenB("VS02_3");
    yield return null;

    /* ビジュアルデータ: ウィンドウ割付無効 */
    VisualSceneManager.SetAllocMode("VS02_3", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);

    /* ビジュアルデータ: ウィンドウ横基準点 = 右 */
    VisualSceneManager.SetFXPos("VS02_3", FilmWindowBase.FX_POS.FX_RIGHT);

    /* ビジュアルデータ: 移動 */
    VisualSceneManager.MoveB("VS02_3", 292-116, 56);

    /* 時間待ち: 0.85 sec */
    SystemManager.TimeWait(50);
    // TimeWait takes frames at 60 per second: 50 frames is about 0.83 sec, 8 is about 0.133 sec,
    // 60 is 1 sec and 480 is 8 sec.
    yield return null;

    /* ビジュアルデータ: クローズ */
    VisualSceneManager.CloseB("VS02_3");
    yield return null;

    /********************************/

    /* フラグ: 値 = ON */
    FlagManager.SetFlag(1, true);

    /* サウンド: 消音, 音量100% */
    SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1.0f, 1.0f);

    /* ビジュアルデータ: ウィンドウサイズ適合 = 有効 */
    VisualSceneManager.WindowAdjustTexSize("VS02_3", 1);

    /* ビジュアルデータ: アニメーションパターン = 1 */
    VisualSceneManager.SetAnimation("VS02_3", 0, 1);

    /* ビジュアルデータ: オープン */
    VisualSceneManager.OpenB("VS02_3");
    yield return null;

    /* 表情: モード = MUSEN */
    FaceManager.SetFaceMode("ERIKA", FaceManager.FACE_MODE.FACE_MUSEN);

    /* メッセージ表示: (PRS) 再戦を断念するエリ */
    MessageWindowManager.Speak("SRF_TK_S02T710_0000");
    yield return null;
    MessageWindowManager.Speak("SRF_ER_S02T710_0000");
    yield return null;

    MessageWindowManager.Speak("SRF_TK_S02T710_0010");
    yield return null;
    MessageWindowManager.Speak("SRF_ER_S02T710_0010");
    yield return null;

    MessageWindowManager.Speak("SRF_TK_S02T710_0020");
    yield return null;
    MessageWindowManager.Speak("SRF_ER_S02T710_0020");
    yield return null;

    MessageWindowManager.Speak("SRF_TK_S02T710_0030");
    yield return null;

    /* 表情: 開放 */
    FaceContact.FaceRelease("ERIKA");

    /* 表情: モード = 通常 */
    FaceManager.SetFaceMode("ERIKA", FaceManager.FACE_MODE.FACE_NORMAL);

    /* ビジュアルデータ: クローズ */
    VisualSceneManager.CloseB("VS02_3");
    yield return null;

    /********************************/

    /* ビジュアルデータ: ウィンドウ横基準点 = 自動 */
    VisualSceneManager.SetFXPos("VS02_3", FilmWindowBase.FX_POS.FX_AUTO);

    /* ビジュアルデータ: ウィンドウ割付有効 */
    VisualSceneManager.SetAllocMode("VS02_3", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

    /* ビジュアルデータ: 破棄 */
    VisualSceneManager.Destroy("VS02_3");

    /* ウィンドウサイズ: 行動してから大きさを変更 */
    Common.WindowGeneric<int>.SizeB(288, 232);
    // The scene is destroyed only after its alloc mode and FX position are restored to
    // AUTO/ENABLE, so a later Create of "VS02_3" does not inherit the right-anchored, unallocated
    // layout.
    yield return null;

    /* カメラ: ２区画目へのカメラ移動 */
    Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_RIGHT, false);
    yield return null;

    /* 動作完了待ち: カメラ移動 */
    while(Window3DGeneric<int>.IsCameraMove() == true)
    {
      yield return null;
    }

    /* 時間待ち: 0.1333 sec */
    SystemManager.TimeWait(8);
    yield return null;

    /* カメラ: 移動の停止 */
    Window3DGeneric<int>.CameraStop();
    yield return null;
    // Two yields after CameraStop give the stop two frames before the next CameraMoveTo is issued.
    yield return null;

    /* カメラ: ３区画目へのカメラ移動 */
    Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
    yield return null;

    /* 動作完了待ち: カメラ移動 */
    while(Window3DGeneric<int>.IsCameraMove() == true)
    {
      yield return null;
    }

    /* 時間待ち: 0.1333 sec */
    SystemManager.TimeWait(8);
    yield return null;

    /* 動作完了待ち: カメラ移動 */
    while(Window3DGeneric<int>.IsCameraMove() == true)
    {
      yield return null;
    }
    // The loop exits as soon as IsCameraMove turns false; the final yield adds one more frame
    // before the coroutine ends.
    yield return null;
  }

  // スクリプト番号:  49
  //********************************//
  IEnumerator FuncEvent49()
  {
    // The view is shown before the camera view point is set; with the panel window not yet open,
    // the first frame is not seen.
    FlagManager.SetValue(0, 714);

    /* ウィンドウサイズ: 決め */
    Common.WindowGeneric<int>.SetWH(288, 232);
    yield return null;

    /* ３Ｄウィンドウ: 作成 */
    Window3DGeneric<int>.CreateB("RSP_U_TKO_POST");
    yield return null;

    /* ３Ｄウィンドウ: 可視 = 表示 */
    Window3DGeneric<int>.Visible("RSP_U_TKO_POST", 1);

    /* カメラ: 座標決め */
    Window3DGeneric<int>.CameraSetViewPoint(11, 3);
    yield return null;

    /* ビジュアルデータ 作成 */
    VisualSceneManager.Create("VS09");

    /* ウィンドウ: オープン */
    Common.WindowGeneric<int>.OpenB();
    yield return null;

    /* ビジュアルデータ: オープン */
    VisualSceneManager.OpenB("VS09");
    yield return null;

    /* ウィンドウ横基準点 = 無 */
    Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);

    /* メッセージ表示: (R) 手紙を読んだエリの反応*/
    MessageWindowManager.Speak("SRF_TK_S02T730_0000");
    yield return null;

    /* ウィンドウ横基準点 = 自動 */
    Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);

    /* ウィンドウ: クローズ */
    Common.WindowGeneric<int>.Close();
    yield return null;

    /* ビジュアルデータ: クローズ */
    VisualSceneManager.CloseB("VS09");
    yield return null;

    /* ビジュアルデータ: 破棄 */
    VisualSceneManager.Destroy("VS09");

    /* ３Ｄウィンドウ: 破棄 */
    Window3DGeneric<int>.Destroy("RSP_U_TKO_POST");

    /* ３Ｄウィンドウ: 作成 */
    Window3DGeneric<int>.CreateB("RSP_U_TKO_ROOM2");
    yield return null;

    /* カメラ: 視野角 */
    Window3DGeneric<int>.CameraSetField(1024);

    /* ３Ｄウィンドウ: 可視 = 隠す */
    Window3DGeneric<int>.Visible("RSP_U_TKO_ROOM2", 0);
    // The room is created hidden, resized, then made visible, so it is not shown at the wrong size
    // for a frame.
    yield return null;

    /* ウィンドウサイズ: 決め */
    Common.WindowGeneric<int>.SetWH(288, 232);
    yield return null;

    /* ３Ｄウィンドウ: 可視 = 表示 */
    Window3DGeneric<int>.Visible("RSP_U_TKO_ROOM2", 1);

    /* カメラ: 座標決め */
    Window3DGeneric<int>.CameraSetViewPoint(0, 0);

    /* BGM: フェードイン */
    BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);

    /* ウィンドウ: オープン */
    Common.WindowGeneric<int>.OpenB();
    yield return null;

    /* ポジションＩＤ = 中央中立 */
    Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_CENTER_ER);

    /* 時間待ち: 1.0 sec */
    SystemManager.TimeWait(60);
    yield return null;

    /* カメラ: ２区画目へのカメラ移動 */
    Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, false);
    yield return null;

    /* 時間待ち: 0.1333 sec */
    SystemManager.TimeWait(8);
    yield return null;

    /* 動作完了待ち: カメラ移動 */
    while(Window3DGeneric<int>.IsCameraMove() == true)
    {
      yield return null;
    }
    yield return null;

    /* カメラ: ３区画目へのカメラ移動 */
    Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_RIGHT, true);
    yield return null;

    /* 時間待ち: 0.1333 sec */
    SystemManager.TimeWait(8);
    yield return null;

    /* 動作完了待ち: カメラ移動 */
    while(Window3DGeneric<int>.IsCameraMove() == true)
    {
      yield return null;
    }

    /* スクリプト実行 */
    ScriptManager.ExecFunc(49);
    // Ending by running script 49 from inside FuncEvent49 hands control back to ScriptManager for
    // that number.
    yield return null;
  }

  // スクリプト番号:  72
  //********************************//
  IEnumerator FuncEvent72()
  {
    // This event writes 72 to slot 0, unlike the three-digit values in the neighbouring events.
    FlagManager.SetValue(0, 72);

    /* ビジュアルデータ 作成 */
    VisualSceneManager.Create("VS10_11");

    /* ウィンドウサイズ: 決め */
    Common.WindowGeneric<int>.Size(236, 232);
    yield return null;

    /* ビジュアルデータ: オープン */
    VisualSceneManager.OpenB("VS10_11");
    yield return null;

    /* ビジュアルデータ: ウィンドウ割付無効 */
    VisualSceneManager.SetAllocMode("VS10_11", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);

    /* ビジュアルデータ: ウィンドウ横基準点 = 右 */
    VisualSceneManager.SetFXPos("VS10_11", FilmWindowBase.FX_POS.FX_RIGHT);

    /* ビジュアルデータ: 移動 */
    VisualSceneManager.MoveB("VS10_11", 336-80, 56);
    // Offsets are written as sums, e.g. 336-80 = 256 and 292-116 = 176, giving the panel x
    // position with its right edge as the anchor.
    yield return null;

    /* メッセージ表示: (P) プレゼント贈呈に難色を示すチョーヨシ */
    MessageWindowManager.Speak("SRF_TK_S02T740_0000");
    yield return null;

    /* サウンド: 消音, 音量100% */
    SoundPlayer.PlayOnceSE("SE_TEL_DOWN", 1.0f, 1.0f);

    /* 時間待ち: 1.0 sec */
    SystemManager.TimeWait(60);
    yield return null;

    /* サウンド: 消音, 音量100% */
    SoundPlayer.PlayOnceSE("SE_TEL_DOWN", 1.0f, 1.0f);

    /* 時間待ち: 1.0 sec SIL!*/
    SystemManager.TimeWait(60);
    yield return null;

    /* サウンド: 消音, 音量100% */
    SoundPlayer.PlayOnceSE("SE_TEL_DOWN", 1.0f, 1.0f);

    /* 時間待ち: 1.0 sec SIL!*/
    SystemManager.TimeWait(60);
    yield return null;

    /* メッセージ表示: (S) おくってキスするエリ */
    MessageWindowManager.Speak("SRF_TK_S02T750_0000");
    yield return null;

    /* サウンド: 消音, 音量100% */
    SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1.0f, 1.0f);

    /* ビジュアルデータ: クローズ */
    VisualSceneManager.CloseB("VS10_11");
    yield return null;

    /* ビジュアルデータ: ウィンドウ横基準点 = 自動 */
    VisualSceneManager.SetFXPos("VS10_11", FilmWindowBase.FX_POS.FX_AUTO);

    /* ウィンドウサイズ: 決め */
    Common.WindowGeneric<int>.SizeB(288, 232);

    /* ビジュアルデータ: ウィンドウ割付有効 */
    VisualSceneManager.SetAllocMode("VS10_11", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

    /* 時間待ち: 1.0 sec */
    SystemManager.TimeWait(60);
    // The panel is reopened after its alloc mode is re-enabled, but without being destroyed, so
    // its texture and animation state carry over into the lighter scene.
    yield return null;

    /* サウンド: 消音, 音量100% */
    SoundPlayer.PlayOnceSE("SE_ZIPPO", 1.0f, 1.0f);

    /* メッセージ窓: サイズ適合 = 有効 */
    VisualSceneManager.WindowAdjustTexSize("VS10_11", 1);

    /* ビジュアルデータ: アニメーションパターン = 1 */
    VisualSceneManager.SetAnimation("VS10_11", 0, 1);

    /* メッセージ窓: オープン */
    VisualSceneManager.OpenB("VS10_11");
    yield return null;

    /* メッセージ表示: (PRS) ライターを返却するエリ*/
    MessageWindowManager.Speak("SRF_TK_S02T760_0000");
    yield return null;

    /* サウンド: 消音, 音量100% */
    SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1.0f, 1.0f);

    /* メッセージ窓: クローズ */
    VisualSceneManager.CloseB("VS10_11");
    yield return null;

    /* メッセージ窓: 破棄 */
    VisualSceneManager.Destroy("VS10_11");

    /* メッセージ表示: (PRS) スカウトにOKを出したエリ */
    MessageWindowManager.Speak("SRF_TK_S02T770_0000");
    yield return null;

    /* メニュー: 操作許可 */
    Menu.OperateEnable();
    yield return null;
  }

  // スクリプト番号:  722
  //********************************//
  IEnumerator FuncEvent722()
  {
    FlagManager.SetValue(0, 722);
    VisualSceneManager.Create("VS12");
    // Menu input stays disabled from here until Menu.OperateEnable at the end of this event.
    SilverMenu.Menu.OperateDisableB();
    yield return null;

    Common.WindowGeneric<int>.CloseB();
    yield return null;

    // 携帯画面を立ち上げる
    DesktopManager.OpenB();
    yield return null;
    SystemManager.TimeWait(50);
    yield return null;
    DesktopManager.Close();
    yield return null;

    // メッセージウインドウ開く
    Common.WindowGeneric<int>.OpenB();
    yield return null;

    // 日記ファイルを開く
    MessageWindowManager.Speak("SRF_TK_S02T780_0000");
    yield return null;
    // The chapter BGM fades out while the diary track is created and opened, so the two overlap
    // during the fade.
    BGMManager.Get("U1BGM9").FadeOut(60, 127);
    BGMManager.Create("U1BGME");
    BGMManager.Get("U1BGME").Open();
    SoundPlayer.PlayOnceSE("SE_PAPER_OPEN", 1.0f, 1.0f);
    VisualSceneManager.OpenB("VS12");
    yield return null;

    BGMManager.Get("U1BGME").BGM_FadeIn(1, 127);
    // The dialogue window's max size is raised to 288x335 only for the diary line and put back
    // with SetSrfWinDefMaxSize right after it.
    MessageWindowManager.SetSrfWinMaxSize(288, 335);

    FaceManager.SetFaceMode("KOUICHI", FaceManager.FACE_MODE.FACE_DISABLE);
    Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);

    MessageWindowManager.Speak("SRF_KO_S02T790_0000");
    yield return null;

    Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
    FaceManager.SetFaceMode("KOUICHI", FaceManager.FACE_MODE.FACE_NORMAL);
    MessageWindowManager.SetSrfWinDefMaxSize();
    VisualSceneManager.CloseB("VS12");
    yield return null;
    VisualSceneManager.Destroy("VS12");

    // ちゃとぴー発言
    MessageWindowManager.Speak("SRF_TK_S02T800_0000");
    yield return null;

    // 最大表示（ＳＴＭＶ３０）マックスに引き伸ばす
    Common.WindowGeneric<int>.CloseB();
    yield return null;
    // This is set again because the mailbox view below uses the enlarged window; it is reset after
    // the mail is closed.
    MessageWindowManager.SetSrfWinMaxSize(288, 335);

    // メールボックスを開いて
    DesktopManager.OpenB();
    yield return null;

    // メールボックスが完全に開くまで（ＳＴＭＶ３０）　時間を稼ぐ
    SystemManager.TimeWait(100);
    yield return null;

    // 「チャットルームへのお誘い(２通)」と書かれている所をダブルクリック
    DesktopManager.MemoDblClickB(87, false);
    // 87 is the memo item the mailer opens; the loop below then waits for the mailer to report
    // Closed before going on.
    yield return null;

    // 帰ってきたら
    while(DesktopManager.GetMailerState() != DesktopManager.State.Closed)
    {
      yield return null;
    }

    // 日記から聞こえるサウンドを停止させる（ＳＴＭＶ３０）
    BGMManager.Get("U1BGME").FadeOut(1, 127);

    // 開く
    DesktopManager.OpenB();
    yield return null;
    SystemManager.TimeWait(50);
    yield return null;

    // エリからのメールの一番上をダブルクリック、開いて
    DesktopManager.SetReceiveRMailNum(1);
    // Auto display is turned on only while this mail is open and off again before RMailCloseB.
    DesktopManager.SetRMailAutoDispFlag(true);
    DesktopManager.RMailDblClickB();
    yield return null;
    SystemManager.TimeWait(50);
    yield return null;
    // The diary track was only faded; here it is stopped, closed and unregistered, in that order,
    // so its BGMManager entry is released.
    BGMManager.Get("U1BGME").Stop();
    BGMManager.Get("U1BGME").Close();
    BGMManager.Close("U1BGME");

    // Opening mail 66 starts event 66; the loop waits while GetEventState(66) is true, i.e. until
    // that event has run to its end.
    MailManager.DblClick(66);
    yield return null;

    // 閉
    while(ScriptManager.GetEventState(66) == true)
    {
      yield return null;
    }
    DesktopManager.SetRMailAutoDispFlag(false);
    DesktopManager.RMailCloseB();
    yield return null;

    // 最大・最小表示
    Common.WindowGeneric<int>.OpenB();
    yield return null;
    MessageWindowManager.SetSrfWinDefMaxSize();

    // ちゃとぴー「図書館も開こ」
    MessageWindowManager.Speak("SRF_TK_S02T810_0000");
    yield return null;

    // ＢＧＭ再開
    BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);

    // メニュー: 操作許可
	Menu.OperateEnable();
    yield return null;
  }

  // スクリプト番号:  723
  //********************************//
  IEnumerator FuncEvent723()
  {
    FlagManager.SetValue(0, 723);

    /* ビジュアルデータ 作成 */
    VisualSceneManager.Create("VS13_14");

    /* メニュー: 操作禁止 */
    Menu.OperateDisableB();
    yield return null;

    /* ウィンドウサイズ: 決め */
    Common.WindowGeneric<int>.Size(156, 232);

    /* ビジュアルデータ: オープン */
    VisualSceneManager.OpenB("VS13_14");
    yield return null;

    /* ビジュアルデータ: ウィンドウ割付無効 */
    VisualSceneManager.SetAllocMode("VS13_14", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);

    /* ビジュアルデータ: ウィンドウ横基準点 = 右 */
    VisualSceneManager.SetFXPos("VS13_14", FilmWindowBase.FX_POS.FX_RIGHT);

    /* ビジュアルデータ: 移動 */
    VisualSceneManager.MoveB("VS13_14", 292-116, 56);

    /* メッセージ表示: (Q) スキャンダルの報道は書かないエリ */
    MessageWindowManager.Speak("SRF_TK_S02T820_0000");
    yield return null;

    /* メッセージ表示: (Q) スカウトの成功は書くエリ */
    MessageWindowManager.Speak("SRF_TK_S02T830_0000");
    yield return null;

    /********************************/
    /* ウィンドウ: クローズ */
    Common.WindowGeneric<int>.CloseB();
    yield return null;

    /* ビジュアルデータ: クローズ */
    VisualSceneManager.CloseB("VS13_14");
    yield return null;

    /* ビジュアルデータ: ウィンドウ横基準点 = 自動 */
    VisualSceneManager.SetFXPos("VS13_14", FilmWindowBase.FX_POS.FX_AUTO);

    /* BGM: フェードアウト */
    BGMManager.Get("U1BGM9").FadeOut(60, 127);

    /* 時間待ち: 1.0 sec SIL!*/
    SystemManager.TimeWait(60);
    yield return null;

    /* サウンド: カエル、消音、音量100% */
    SoundPlayer.PlayOnceSE("XA_FROG", 1.0f, 1.0f);

    /* ビジュアルデータ: ウィンドウポジション座標を直接移動 */
    VisualSceneManager.SetXY("VS13_14", 144-48, 56);

    /* ビジュアルデータ: ウィンドウサイズ適合 = 有効 */
    VisualSceneManager.WindowAdjustTexSize("VS13_14", 1);

    /* ビジュアルデータ: アニメーションパターン = 1 */
    VisualSceneManager.SetAnimation("VS13_14", 0, 1);

    /* ビジュアルデータ: オープン */
    VisualSceneManager.OpenB("VS13_14");
    yield return null;

    /* 時間待ち: 8.0 sec SIL!*/
    SystemManager.TimeWait(480);
    yield return null;

    /* システムウィンドウ: 画面フェードスピード = 1 */
    SystemWindowManager.SetScreenFadeSpeed(1);

    /* システムウィンドウ: 画面フェードアウト: 行動棟し */
    SystemWindowManager.ScreenFadeOutB();
    // The screen fade is started before the panel closes, so the close happens behind the fade.
    yield return null;

    /* ビジュアルデータ: クローズ */
    VisualSceneManager.CloseB("VS13_14");
    yield return null;

    /********************************/

    /* ビジュアルデータ: 破棄 */
    VisualSceneManager.Destroy("VS13_14");

    /* サウンド: カエルの再生終了待ち */
    while(SoundPlayer.IsPlaySE("XA_FROG") == true) yield return null;

    // ビジュアル情報を削除
    SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");

    // 画面をアウト
    SystemWindowManager.ScreenOutIM();

    // 画面がブラックアウトしたらひと呼吸
    SystemManager.TimeWait(60);
    yield return null;

    // This 3D window was created in FuncEvent49 and is kept until now, after the screen is black.
    Window3DGeneric<int>.Destroy("RSP_U_TKO_ROOM2");

    // 表情を開放
    FaceContact.FaceRelease("TOKIO");
    FaceContact.FaceRelease("BARTEN");

    // リザルト音楽を停止
    BGMManager.Get("U1BGM5").Stop();
    BGMManager.Get("U1BGM5").Close();
    // The same stop, close and unregister order is used for each track; the handle from Get is
    // used before BGMManager.Close removes the entry.
    BGMManager.Close("U1BGM5");

    BGMManager.Get("U1BGMP").Stop();
    BGMManager.Get("U1BGMP").Close();
    BGMManager.Close("U1BGMP");

    // ゲーム会話モード終了
    SystemWindowManager.ChapterEnd();
    // ChapterEnd comes before the movie, so the conversation mode is already shut when it plays.
    yield return null;

    // ムービー再生
    Video.LoadB("film2");
    yield return null;
    Video.SetFullScreen(1);
    Video.PlayB();
    // ScenarioClear is reached only after PlayB and one yielded frame.
    yield return null;

    /* シナリオ終了 */
    ChapterManager.ScenarioClear();
  }

  IEnumerator FuncEvent745()
  {
    /* メッセージ表示: (Line) エリからの電話が終わる */
    MessageWindowManager.Speak("SMAIL_S2_0010");
    // The second yield gives the line one extra frame before the event returns.
    yield return null;
    yield return null;
  }

  IEnumerator FuncEvent746()
  {
    /* メッセージ表示: (Line) エリからの電話が終わる */
    MessageWindowManager.Speak("SMAIL_S2_0020", new string[]{"SMAIL_S2_0021"});
    // The array passes extra line IDs along with the main line.
    yield return null;
    MessageWindowManager.Speak("SMAIL_S2_0022", new string[]{"SMAIL_S2_0023"});
    yield return null;
    yield return null;
  }

  IEnumerator FuncEvent750()
  {
    /* メッセージ表示: (S2.M) エリからの電話が終わる*/
    MessageWindowManager.Speak("SMAIL_S2_0030");
    yield return null;

    /* 操作 */
    DesktopManager.RMailOperateEnableB();
    yield return null;
  }

  IEnumerator FuncEvent751()
  {
    /* メッセージ表示: (S2.M) エリからの電話が終わる*/
    MessageWindowManager.Speak("SMAIL_S2_0040");
    yield return null;

    /* 操作 */
    DesktopManager.RMailOperateEnableB();
    yield return null;
  }
}
