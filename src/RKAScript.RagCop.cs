//
// RKAScript.cs
//

using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using SilverMenu;

public partial class RKAScript : MonoBehaviour, ISilverChapter
{

	//------------------------------------------------------------
	//  コルーチン
	//------------------------------------------------------------

    //-----------------------------------------------------
    //  ラグ警官登場
    //-----------------------------------------------------

	private IEnumerator Event1()
	{
		//禁則フラグ位置セット
		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		// Event1 sets the mini map position to (90, 140) and the map to _06 while allocation mode
		// is disabled. Allocation is enabled again only after the BGM and 3D window are created,
		// so ScreenIn runs with it back on.
		MiniMapWindowManager.SetXY(  90, 140 );
		SystemWindowManager.CurtainOpenB();
		// Each yield return null hands control back to Unity until the next frame. This gives the
		// call just made one frame before the next step runs, and every coroutine here relies on
		// that spacing.
		yield return null;
        // ミニマップセット
        MiniMapWindowManager.MiniMap (MapDefine.eMap._06);
        yield return null;

        //  BGMの作成と設定
        BGMManager.Create("U1BGM2");
        BGMManager.Get("U1BGM2").Open();
        // The 3D window created under "RKA_SC_24BILL_D" is destroyed by the same name after the
        // dialogue, just before the BGM fade-out, so the two strings must match.
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_24BILL_D");
        yield return null;

        //  窓枠拡大状態を強、限界内表示
        MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        SystemWindowManager.ScreenIn();

        //  位置情報の表示
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAA3", "S_24PRECINCT", "S_FELONIOUS");

        // フラグ系
        FlagManager.SetValue(FlagManager.eValue.Ward, MapDefine.eWard.Downtown);
        // Ward, City and District values and the four button flags are written fresh at each scene
        // start. Event2 and DreamMailCheck write their own sets, so each scene replaces the
        // previous scene's values.
        FlagManager.SetValue(FlagManager.eValue.City, MapDefine.eCity.Ward);
        FlagManager.SetValue(FlagManager.eValue.District, MapDefine.eDistrict.None);
        FlagManager.SetFlag(FlagManager.eFlag.BtnMailer, true);
        FlagManager.SetFlag(FlagManager.eFlag.BtnMap, true);
        FlagManager.SetFlag(FlagManager.eFlag.BtnFolder, true);
        FlagManager.SetFlag(FlagManager.eFlag.BtnMenu, true);

        // 立ち絵作成: VS02
        VisualSceneManager.Create("VS02");

        // BGM再生開始
        BGMManager.Get("U1BGM2").BGM_Play();
        
        // The system window is sized to 288x232 before OpenB. DreamMailCheck uses the same size,
        // shrinks it to 154x232 for one line and then restores it.
        Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		JimakuManager.SetLocation("S1_2_1", "S5_2_2", "S1_2_3", "JIMAKU_NODISP", true);

		// 3Dカメラに切り替え パス3フォームゼロ
		SolneVik.Window3DGeneric<int>.CameraPause(false);
		// The camera is unpaused and path 3 starts at 0.0f. The loop below polls IsCameraMove
		// every frame, so the window closes only after the camera has stopped.
		SolneVik.Window3DGeneric<int>.CameraPlay(3, 0.0f);
		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}

		//  ウィンドウ閉じる
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		// 立ち絵移動
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		// KUSABI is locked to the visual window at x 17, y 6, width 52, height 80. The lock flag
		// is set after the rectangle and cleared again before VS02 closes.
		FaceManager.SetLockOnX("KUSABI", 17);
		FaceManager.SetLockOnY("KUSABI", 6);
		FaceManager.SetLockOnW("KUSABI", 52);
		FaceManager.SetLockOnH("KUSABI", 80);
		FaceManager.SetLockOnFlag("KUSABI", true);

		VisualSceneManager.OpenB("VS02");
		yield return null;

        // 受け答えロジックのみ
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        // The dialogue alternates speakers, seven SRF_TK lines and six SRF_KS lines. Each TK line
        // is preceded by order UL_DR_UR_DL and each KS line by UL_DL_DR_UR, with one frame yielded
        // after every Speak.
        MessageWindowManager.Speak("SRF_TK_S04T340_0000");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T340_0000");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T340_0010");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T340_0010");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T340_0020");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T340_0020");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T340_0030");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T340_0030");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T340_0040");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T340_0040");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T340_0050");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T340_0050");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T340_0060");
        yield return null;
        // This leaves the order at UL_DR_UR_DL after the last TK line, the same order
        // DreamMailCheck restores at its end.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

        // The face lock is released before VS02 closes, and Destroy runs one frame after CloseB.
        FaceManager.SetLockOnFlag("KUSABI", false);
		VisualSceneManager.CloseB("VS02");

		yield return null;
		VisualSceneManager.Destroy ("VS02");

        // ScreenOut and "NO_LOCINFO" in all four slots undo the ScreenIn and the location set at
        // the start.
        SystemWindowManager.ScreenOut();
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");

        //  システムウィンドウ閉じる
        Common.WindowGeneric<int>.CloseB();
		yield return null;

		//  モンタージュ廃棄
		SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_24BILL_D");

        // The fade (60, 127) starts before the curtain closes. Stop and both Close calls come only
        // after the curtain's frame, so the fade gets that time first.
        BGMManager.Get("U1BGM2").FadeOut(60, 127);

        //  幕を下ろす
        SystemWindowManager.CurtainCloseB();
		yield return null;

        //  BGM停止
        BGMManager.Get("U1BGM2").BGM_Stop();
        BGMManager.Get("U1BGM2").Close();
        BGMManager.Close("U1BGM2");

        // Control passes to chapter RKB, and only the final yield of Event1 follows.
        ScriptManager.ExecFunc(ScenarioDefine.FILE2CHAPTER.RKB);
        yield return null;
	}

    //-----------------------------------------------------
    //  サイコパス登場
    //-----------------------------------------------------

	private IEnumerator Event2()
	{
		//禁則フラグ位置セット
		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		// Event2 uses the same allocation-off placement as Event1, but at (16, 56) with map _17.
		// It opens two BGMs: U1BGM5 is faded in here, while U1BGMD is only created and opened, to
		// be faded in later by DreamMailWait.
		MiniMapWindowManager.SetXY(  16, 56 );
		SystemWindowManager.CurtainOpenB();
		yield return null;
		// ミニマップセット
		MiniMapWindowManager.MiniMap (MapDefine.eMap._17);
		yield return null;

        //  BGMの作成と設定
        BGMManager.Create("U1BGM5");
        BGMManager.Get("U1BGM5").Open();

		
		SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_PSYCHO_N");
		yield return null;

		Common.WindowGeneric<int>.SetWH(288, 232);
		SolneVik.Window3DGeneric<int>.CameraSetField (1024);

		//窓枠拡大状態を強、窓枠フラグ除去解除
		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		SystemWindowManager.ScreenIn();

        //  位置情報の表示
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");

        // フラグ系
        FlagManager.SetValue(FlagManager.eValue.Ward, MapDefine.eWard.Downtown);
        FlagManager.SetValue(FlagManager.eValue.City, MapDefine.eCity.Suburb);
        FlagManager.SetValue(FlagManager.eValue.District, MapDefine.eDistrict.None);
        FlagManager.SetValue(FlagManager.eValue.Area, MapDefine.eDistrict.Dist4);
        FlagManager.SetFlag(FlagManager.eFlag.BtnMailer, false);
        FlagManager.SetFlag(FlagManager.eFlag.BtnMap, true);
        FlagManager.SetFlag(FlagManager.eFlag.BtnFolder, true);
        FlagManager.SetFlag(FlagManager.eFlag.BtnMenu, true);

        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		yield return null;
		// Path 1 starts before the window opens, and the pause is lifted only after OpenB's frame.
		// Event2 never waits on IsCameraMove.
		SolneVik.Window3DGeneric<int>.CameraPlay(1, 0.0f);

        //  ウィンドウ表示
        Common.WindowGeneric<int>.OpenB();
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPause(false);

        //  BGM再生開始
        BGMManager.Get("U1BGM5").BGM_FadeIn(360, 127);

        BGMManager.Create("U1BGMD");
        BGMManager.Get("U1BGMD").Open();

		JimakuManager.SetLocation("S1_2_1", "S5_3_2", "JIMAKU_NODISP", "JIMAKU_NODISP", true);
		
		yield return null;

        //  ウィンドウ閉じる
        Common.WindowGeneric<int>.CloseB();
		yield return null;


		// The 3D scene is swapped in one frame: RKA_SC_PSYCHO_N is destroyed and RKA_SC_TKOR_N
		// created. Dead1 destroys TKOR_N by that name.
		SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_PSYCHO_N");
		SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_TKOR_N");

		yield return null;

		// CameraSetField(1024) is repeated after the swap, so the new 3D window gets the same
		// field value as the first.
		SolneVik.Window3DGeneric<int>.CameraSetField (1024);
		//カメラ情報としてではなく、秋葉用ウィンドウとして表示

		SolneVik.Window3DGeneric<int>.Visible("RKA_SC_TKOR_N", 0);
		SolneVik.Window3DGeneric<int>.Visible("RKA_SC_TKOR_N", 1);
		yield return null;

		Common.WindowGeneric<int>.SetWH(288, 232);
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S1_1_3", "JIMAKU_NODISP", true);

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S04T350_0000");
		yield return null;

        //  メニュー操作を開始する。
		Menu.OperateEnableB();
		yield return null;
	}

    //-----------------------------------------------------
    //  ラグ死亡
    //-----------------------------------------------------

	private IEnumerator Dead1()
	{
		// Dead1 clears SysMessage before calling the event, then waits for the flag to become
		// true. Clearing first keeps a true left over from an earlier message from ending the wait
		// at once. MemoWait uses the same handshake with the same event.
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		FlagManager.SetFlag (FlagManager.eFlag.SysMessage, false);
        ScriptManager.EventCall(ScenarioDefine.SCRIPT_EVENT_TYPE.M06E_S04T350);
        yield return null;

        while (FlagManager.GetFlag(FlagManager.eFlag.SysMessage) == false)
		{
			yield return null;
		}

		// Teardown after the event destroys the 3D window from Event2, fades U1BGMP and closes
		// U1BGM5.
		SolneVik.Window3DGeneric<int>.Destroy ("RKA_SC_TKOR_N");

        BGMManager.Get("U1BGMP").FadeOut(60, 127);

        BGMManager.Get("U1BGM5").Close();
        BGMManager.Close("U1BGM5");

        //  幕を下ろす
        SystemWindowManager.CurtainCloseB();
        yield return null;

        
        // U1BGMP is stopped only after the curtain's frame, so its fade runs while the curtain
        // closes. Chapter RKC then takes over.
        BGMManager.Get("U1BGMP").BGM_Stop();

        ScriptManager.ExecFunc(ScenarioDefine.FILE2CHAPTER.RKC );
        yield return null;

	}

	#region 夢メール

	/// <summary>
	/// DreamMailWait cross-fades U1BGMP out and U1BGMD in, both over 120. While the desktop is up,
	/// it raises the speech window's maximum size to 280x338. It then waits on the mailer and the
	/// event before one spoken line and the reverse cross-fade.
	/// </summary>
	private IEnumerator DreamMailWait()
	{
		//メール送信
		MessageWindowManager.SetSrfWinMaxSize (280, 338);
		BGMManager.Get("U1BGMP").FadeOut(120, 127);

        BGMManager.Get("U1BGMD").BGM_FadeIn(120, 127);
		DesktopManager.OpenB ();
		yield return null;

		//クリック誘導
		DesktopManager.ChatDblClickB (102);
		yield return null;
		// The two waits run in sequence: first until the mailer state is Closed, then while event
		// M06T_S04T360 still reports true. The speech line below therefore follows both.
		while (DesktopManager.GetMailerState () != DesktopManager.State.Closed)
        {
			yield return null;
		}

        //  警官セリフ
        while (ScriptManager.GetEventState(ScenarioDefine.SCRIPT_EVENT_TYPE.M06T_S04T360))
		{
			yield return null;
		}

        // The default maximum size is restored before Speak. In this method and in MailCheck,
        // every Speak runs with the default size and every event wait with 280x338.
        MessageWindowManager.SetSrfWinDefMaxSize ();

        BGMManager.Get("U1BGMD").FadeOut(120, 127);
        SystemManager.TimeWait (60);
        yield return null;
		MessageWindowManager.Speak ("SRF_TK_S04T360_0000");
		yield return null;
		BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);
		yield return null;
	}

	/// <summary>
	/// DreamMailCheck sets Uptown, Center and Dist1 and turns all four buttons off for the scene.
	/// It creates VS01, U1BGMM5 and RKA_SC_TKOR_D, plays three camera stages with a VS04 line, and
	/// ends by enabling menu operation with mailer and map still off.
	/// </summary>
	private IEnumerator DreamMailCheck()
	{
		FlagManager.SetValue(FlagManager.eValue.Ward, MapDefine.eWard.Uptown);
		FlagManager.SetValue(FlagManager.eValue.City, MapDefine.eCity.Center);
		FlagManager.SetValue(FlagManager.eValue.District, MapDefine.eDistrict.None);
		FlagManager.SetValue(FlagManager.eValue.Area, MapDefine.eDistrict.Dist1);
		FlagManager.SetFlag(FlagManager.eFlag.BtnMailer, false);
		FlagManager.SetFlag(FlagManager.eFlag.BtnMap, false);
		FlagManager.SetFlag(FlagManager.eFlag.BtnFolder, false);
		FlagManager.SetFlag (FlagManager.eFlag.BtnMenu, false);

		VisualSceneManager.Create ("VS01");

		// BGM作成: BGMM5
		BGMManager.Create ("U1BGMM5");
		// U1BGMM5 and RKA_SC_TKOR_D, created here, are released by MemoWait.
		BGMManager.Get("U1BGMM5").Open();
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_TKOR_D");

		yield return null;
		SolneVik.Window3DGeneric<int>.CameraSetField (1024);
		SystemWindowManager.CurtainOpenB();
		yield return null;

		SystemWindowManager.ScreenIn();

		// 位置情報の表示
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");

		// BGM再生開始
		BGMManager.Get("U1BGMM5").BGM_Play();

		//カメラを3Dに切り替えてパス"00"
		SolneVik.Window3DGeneric<int>.CameraPlay(1, 0.0f);

		//カメラを一時停止する。
		SolneVik.Window3DGeneric<int>.CameraPause(true);

		// ---- カメラの準備ここまで

		Common.WindowGeneric<int>.SetWH(288, 232);
		// The camera path is started and paused at once, and the window is given FadeOut(1) before
		// OpenB. FadeIn(10) later reveals it, and the camera resumes only after that.
		Common.WindowGeneric<int>.FadeOut(1) ;
		yield return null;
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		MessageWindowManager.Speak ("SRF_TK_S04T370_0000");
		yield return null;
		SystemManager.TimeWait (60);
		yield return null;

		Common.WindowGeneric<int>.FadeIn(10);
		yield return null;

		SystemManager.TimeWait (60);
		yield return null;

		//カメラを再開する。
		SolneVik.Window3DGeneric<int>.CameraPause(false);

		SystemManager.TimeWait (60);
		yield return null;

		JimakuManager.SetLocation("S6_1_1", "S6_1_2", "S1_1_3", "JIMAKU_NODISP", true);

		yield return null;

		// カメラ移動終了待つ
		while (SolneVik.Window3DGeneric<int>.IsCameraMove ())
		{
			yield return null;
		}

		SystemManager.TimeWait (30);
		yield return null;

		SoundPlayer.PlayOnceSE("SE_ZIPPO", 1.0f, 1.0f);

		//  しゃがみTk
		VisualSceneManager.OpenB ("VS01");
		yield return null;
		SystemManager.TimeWait (90);
		yield return null;

        SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1f, 1f);
		SystemManager.TimeWait (180);
		yield return null;

		VisualSceneManager.CloseB ("VS01");

		yield return null;


		VisualSceneManager.Destroy ("VS01");

		// This loop lets path 1 finish before CameraPlay(2) starts the next path.
		while (SolneVik.Window3DGeneric<int>.IsCameraMove ()) {
			yield return null;
		}

		//カメラをズームイン
		SolneVik.Window3DGeneric<int>.CameraPlay(2, 0.0f);

		// カメラ移動終了待つ
		while (SolneVik.Window3DGeneric<int>.IsCameraMove ()) {
			yield return null;
		}

		VisualSceneManager.Create ("VS04");

		//カメラをBパス2。(右に移動)
		SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_RIGHT, true);
		// Each CameraMoveTo (right, forward, then left) is followed by a yield and an IsCameraMove
		// loop, so the three moves run strictly one after another.
		yield return null;

		while (SolneVik.Window3DGeneric<int>.IsCameraMove ()) {
			yield return null;
		}
		//カメラをBパス2。(手前に移動)
		SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);
		yield return null;

		while (SolneVik.Window3DGeneric<int>.IsCameraMove ()) {
			yield return null;
		}
		//カメラをBパス2。(左に移動)
		SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_LEFT, true);
		yield return null;

		while (SolneVik.Window3DGeneric<int>.IsCameraMove ()) {
			yield return null;
		}

		// While VS04 is shown, menu movement stops and the window narrows to 154x232 with order
		// UL_UR_DR_DL. Both are restored to 288x232 and UL_DR_UR_DL after VS04 is destroyed.
		SilverMenu.Menu.MoveStop();
		Common.WindowGeneric<int>.SizeB(154, 232);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);

		VisualSceneManager.OpenB("VS04");
		yield return null;

		MessageWindowManager.Speak ("SRF_TK_S04T380_0000");
		yield return null;

		VisualSceneManager.CloseB ("VS04");

		yield return null;


		VisualSceneManager.Destroy ("VS04");

		Common.WindowGeneric<int>.SizeB(288, 232);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		FlagManager.SetFlag(FlagManager.eFlag.BtnMailer, false);
		FlagManager.SetFlag (FlagManager.eFlag.BtnMap, false);

		Menu.OperateEnableB();
		yield return null;
	}

	/// <summary>
	/// MemoWait repeats Dead1's SysMessage handshake. It then releases what DreamMailCheck created,
	/// the TKOR_D window and U1BGMM5, stops U1BGMP, closes the curtain and hands off to chapter
	/// RKD.
	/// </summary>
	private IEnumerator MemoWait()
	{
		//とりあえずウィンドウ消しておく
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		FlagManager.SetFlag (FlagManager.eFlag.SysMessage, false);
        ScriptManager.EventCall(ScenarioDefine.SCRIPT_EVENT_TYPE.M06E_S04T350);
        yield return null;

        //  ロジック終了したか確認後表示する。
        while (FlagManager.GetFlag(FlagManager.eFlag.SysMessage) == false)
		{
			yield return null;
		}

            SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_TKOR_D");

            BGMManager.Get("U1BGMM5").BGM_Stop();
		    BGMManager.Get("U1BGMM5").Close();
            BGMManager.Close("U1BGMM5");

			BGMManager.Get("U1BGMP").BGM_Stop();
			BGMManager.Get("U1BGMP").FadeOut(60, 127);

		    SystemWindowManager.CurtainCloseB();
		    yield return null;

		    ScriptManager.ExecFunc (ScenarioDefine.FILE2CHAPTER.RKD);
			yield return null;
	}

	/// <summary>
	/// MailCheck walks through three desktop steps: the received mail (auto display on, count 2,
	/// mail 85), mail 86 and memo 87. It waits on events M06R, M06T and M06M of S04T390 in turn,
	/// with a curtain close and reopen between the mail and memo parts.
	/// </summary>
	private IEnumerator MailCheck()
	{
		MessageWindowManager.SetSrfWinMaxSize (280, 338);
		DesktopManager.OpenB ();
		yield return null;

		// 受信メールを開く
		DesktopManager.SetRMailAutoDispFlag (true);
		DesktopManager.SetReceiveRMailNum (2);
		DesktopManager.RMailDblClickB ();
		yield return null;

		MailManager.DblClick (85);
		yield return null;

		while (ScriptManager.GetEventState(ScenarioDefine.SCRIPT_EVENT_TYPE.M06R_S04T390))
		{
			yield return null;
		}

		MessageWindowManager.SetSrfWinDefMaxSize ();
		MessageWindowManager.Speak ("SRF_TK_S04T390_0000");
		yield return null;

		MessageWindowManager.SetSrfWinMaxSize (280, 338);
		// Auto display is turned off before the received-mail view closes, undoing the setting
		// made at the start of this method.
		DesktopManager.SetRMailAutoDispFlag (false);
		DesktopManager.RMailCloseB ();
		yield return null;

		DesktopManager.OpenB ();
		yield return null;

		DesktopManager.TMailDblClickB (86);
		yield return null;

		while (ScriptManager.GetEventState(ScenarioDefine.SCRIPT_EVENT_TYPE.M06T_S04T390))
		{
			yield return null;
		}

		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		SystemManager.TimeWait (60);
		yield return null;

		//  幕を下ろして再び開ける
		SystemWindowManager.CurtainCloseB();
		yield return null;
		SystemWindowManager.CurtainOpenB();
		yield return null;

		SystemManager.TimeWait (60);
		yield return null;

		BGMManager.Get("U1BGMP").BGM_FadeIn(60, 127);
		DesktopManager.OpenB ();
		yield return null;

		// メモを開く
		DesktopManager.MemoDblClickB (87, false);
		yield return null;

		// The memo step waits for the mailer to close, re-raises the size to 280x338 and then
		// waits for event M06M_S04T390 to finish.
		while (DesktopManager.GetMailerState () != DesktopManager.State.Closed)
		{
			yield return null;
		}

		MessageWindowManager.SetSrfWinMaxSize (280, 338);

		while (ScriptManager.GetEventState(ScenarioDefine.SCRIPT_EVENT_TYPE.M06M_S04T390))
		{
			yield return null;
		}

		MessageWindowManager.SetSrfWinDefMaxSize ();
		// MailCheck ends with the mailer button on and the map button off. It neither enables menu
		// operation nor chains a chapter.
		FlagManager.SetFlag(FlagManager.eFlag.BtnMailer, true);
		FlagManager.SetFlag(FlagManager.eFlag.BtnMap, false);
		yield return null;
	}

	#endregion
}
