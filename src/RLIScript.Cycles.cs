/*
 * Runs four scripted cutscene steps as coroutines. Each step is a fixed sequence of window, 3D,
 * music, subtitle and dialogue calls, with yields between them. Each step starts by writing its
 * scene number to FlagManager's SCENA slot. Every step except LionCycle ends by calling
 * ScriptManager.ExecFunc with a fixed number. The steps share resources in order: D03S07 creates
 * U1BGMF and VS_04 for P7_001_P, P7_001_P creates RLI_U_PSYCO, which LionCycle destroys, and
 * LionCycle creates U1BGMM6 and RLI_U_TKO_ROOM2, which P8_002_P releases.
 */
using UnityEngine;
using System.Collections;
using SolneVik;

public partial class RLIScript : MonoBehaviour, ISilverChapter
{
	// スクリプトから飛び込んで来るタイミング
	IEnumerator D03S07()
	{
		// Records scene 37 before anything is shown; the later steps write 38, 41 and 412 the same
		// way.
		FlagManager.SetValue(FlagManager.ID.SCENA, 37);

		SystemWindowManager.CurtainOpenB(); //黒幕は上がった状態から始まります。
		yield return null;

		MiniMapWindowManager.MiniMap(MapDefine.eMap._51);
		yield return null;

		//BGM 「圧倒的不安」 U1BGM6.adx
		BGMManager.Create("U1BGM6");
		BGMManager.Get("U1BGM6").Open();

		//３Ｄ再生
		Window3DGeneric<int>.CreateB("RLI_U_BAR_ROOM");
		yield return null;

		// U1BGM6 was opened before the 3D scene was created but is faded in only after it, with
		// arguments 1 and 127 as in every fade-in here except LionCycle's.
		BGMManager.Get("U1BGM6").BGM_FadeIn(1, 127);

		Common.WindowGeneric<int>.SetWH(288, 232);		//このシーンはサイズ変更してください
		yield return null;

		SystemManager.TimeWait(1);
		yield return null;
		// Camera track 10 is started without waiting on IsCameraMove, unlike the tracks in
		// LionCycle, so the steps that follow run while it may still be moving.
		Window3DGeneric<int>.CameraPlay(10, 0);

		Common.WindowGeneric<int>.OpenB();
		yield return null;


		SystemWindowManager.ScreenIn();


		//アドレス数値メーターを任意の値に設定します
		SystemWindowManager.SetLocation("ADR_24W", "ADR_AC4", "ADR_306", "NO_LOCINFO");
		//同時に、テロップ左下＆側面は下記の文章を設定して下さい。
		JimakuManager.SetLocation("JIMAKU118_1", "JIMAKU118_2", "JIMAKU118_3", "JIMAKU_NODISP", true);
		yield return null;


		//3D映像で下降中の場面。
		//「ゲーセン」

		//御鬱 U1BGMF.adx
		BGMManager.Create("U1BGMF");
		// U1BGMF and VS_04 are created here but neither is faded in or opened; P7_001_P does that,
		// so this step only prepares them.
		BGMManager.Get("U1BGMF").Open();


		//VS_04_2.flf
		VisualSceneManager.Create("VS_04");

		// TK and BT alternate in steps of 10 from 0000 to 0080, with one yield after each Speak,
		// and TK speaks last.
		MessageWindowManager.Speak("SRF_TK_S05T220_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S05T220_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T220_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S05T220_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T220_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S05T220_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T220_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S05T220_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T220_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S05T220_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T220_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S05T220_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T220_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S05T220_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T220_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S05T220_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T220_0080");
		yield return null;

		// Music stops and the 3D window closes before the fade to white; U1BGM6 is stopped again
		// below, when it is released.
		BGMManager.Get("U1BGM6").Stop();
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		SystemManager.TimeWait(20);
		yield return null;


		//全映像を真っ白にしてフェードアウトします。
		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		SystemWindowManager.ScreenOutIM();


		//アドレス数値メーターをNO_LOCINFOに設定して表示を消しておく。
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");

		// Release order used throughout: stop the track, close the instance from Get, then close
		// the name in BGMManager; no name is fetched again after its BGMManager.Close.
		BGMManager.Get("U1BGM6").Stop();
		BGMManager.Get("U1BGM6").Close();
		BGMManager.Close("U1BGM6");

		// The 3D scene is destroyed only after the window showing it has been closed.
		Window3DGeneric<int>.Destroy("RLI_U_BAR_ROOM");

		ScriptManager.ExecFunc(39);
		yield return null;
	}
	/// <summary>
	/// プレゼントサイクルから飛び込んで来るタイミング
	/// </summary>
	IEnumerator P7_001_P()
	{
		FlagManager.SetValue(FlagManager.ID.SCENA, 38);

		// Fades in the U1BGMF track that D03S07 created and opened.
		BGMManager.Get("U1BGMF").BGM_FadeIn(1, 127);

		SystemManager.TimeWait(60);
		yield return null;

		//3D映像で下降中の場面。
		//「ゲーセン」

		//VS_04_2.flf
		VisualSceneManager.SetAllocMode("VS_04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		// Allocation mode and position are set before OpenB; P8_002_P uses the same three calls to
		// reopen VS_04.
		VisualSceneManager.SetXY("VS_04", 120, 48);	// センタリングの実験
		VisualSceneManager.OpenB("VS_04");
		yield return null;

		SystemWindowManager.ScreenFadeInB();
		yield return null;

		// RLI_U_PSYCO outlives this step and is destroyed in LionCycle.
		Window3DGeneric<int>.CreateB("RLI_U_PSYCO");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S05T230_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_NZ_S05T230_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T230_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_NZ_S05T230_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_NZ_S05T230_0015");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T230_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_NZ_S05T230_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T230_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_NZ_S05T230_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T230_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_NZ_S05T230_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T230_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_NZ_S05T230_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T230_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_NZ_S05T230_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T230_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_NZ_S05T230_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T230_0080");
		yield return null;

		BGMManager.Get("U1BGMF").Stop();
		// The fade frame count is doubled from 60 to 120 for this fade-out. The setting persists,
		// so it is put back to 60 one step later, before any other fade runs.
		SystemWindowManager.ScreenSetFadeFrame(120);
		SystemWindowManager.ScreenFadeOutB();

		yield return null;
		//フェードフレームを60に戻しておいて下さい。
		SystemWindowManager.ScreenSetFadeFrame(60);

		BGMManager.Get("U1BGMF").Stop();
		BGMManager.Get("U1BGMF").Close();
		BGMManager.Close("U1BGMF");

		// VS_04 is closed, then after one step its allocation mode returns to ENABLE before
		// Destroy, the same order used at the end of P8_002_P.
		VisualSceneManager.CloseB("VS_04");
		yield return null;

		VisualSceneManager.SetAllocMode("VS_04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_04");

		ScriptManager.ExecFunc(40);
		yield return null;
	}
	/// <summary>
	/// ライオンサイクル
	/// </summary>
	IEnumerator LionCycle()
	{
		// This step opens no curtain; it fades in the screen that P7_001_P left faded out.
		FlagManager.SetValue(FlagManager.ID.SCENA, 41);

		SystemWindowManager.ScreenFadeInB();
		yield return null;

		Common.WindowGeneric<int>.SetWH(288, 232);		//このシーンはサイズ変更してください
		yield return null;

		SystemManager.TimeWait(1);
		yield return null;

		// Track 1 plays on RLI_U_PSYCO from P7_001_P, because no new 3D scene is created until
		// after that window closes.
		Window3DGeneric<int>.CameraPlay(1, 0);
		BGMManager.Create("U1BGMM6");
		BGMManager.Get("U1BGMM6").Open();
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		JimakuManager.SetLocation("JIMAKU119_1", "JIMAKU119_2", "JIMAKU119_3", "JIMAKU_NODISP", false);
		// Unlike every other fade-in here, the first argument is 750 rather than 1.
		BGMManager.Get("U1BGMM6").BGM_FadeIn(750, 127);

		// Each camera wait polls IsCameraMove once per step, so track 0 starts only after track 1
		// reports it has stopped.
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}

		Common.WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraPlay(0, 0);

		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}

		// Waits until CheckJimaku returns false, so the window closes only after the subtitles set
		// above are done.
		while (JimakuManager.CheckJimaku())
		{
			yield return null;
		}

		Common.WindowGeneric<int>.CloseB();
		yield return null;

		// The old 3D scene is destroyed only after its window has closed and one step has passed;
		// the room scene is created next.
		SolneVik.Window3DGeneric<int>.Destroy("RLI_U_PSYCO");
		yield return null;

		//３Ｄ再生
		Window3DGeneric<int>.CreateB("RLI_U_TKO_ROOM2");
		yield return null;

		//シーン切り替わり直後の３Ｄの座標は、シーンが切り替わる前の座標が１f だけ表示されるので
		//それを隠すために１ｆだけ待ち
		Window3DGeneric<int>.CameraSetField(1024);
		SystemManager.TimeWait(1);
		yield return null;

		// Track 3 is loaded and paused at once, and the window is hidden with FadeOut(1) before
		// OpenB. The room therefore appears only through the 30-frame FadeIn, and the camera
		// resumes after a further TimeWait(30).
		Window3DGeneric<int>.CameraPlay(3, 0);
		Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.FadeOut(1);	//やけに時間かかるので一瞬で消す
		yield return null;

		Common.WindowGeneric<int>.OpenB();
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		Common.WindowGeneric<int>.FadeIn(30);	//ゆるゆるにフェードイン
		yield return null;

		SystemManager.TimeWait(30);
		yield return null;

		Window3DGeneric<int>.CameraPause(false);

		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}

		SystemWindowManager.ScreenIn();

		// These meter values differ from the ones D03S07 sets (ADR_AD4, ADR_301, ADR_401 against
		// ADR_AC4, ADR_306, NO_LOCINFO).
		SystemWindowManager.SetLocation("ADR_24W", "ADR_AD4", "ADR_301", "ADR_401");
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU200_3", "JIMAKU_NODISP", true);
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S05T240_0000");
		yield return null;

		Window3DGeneric<int>.CameraPlay(4, 0);
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}


		// VS_01 is created, then opened after a 60 wait and the lighter sound. It stays up through
		// 120 and 60 waits, then is closed and destroyed within this step.
		VisualSceneManager.Create("VS_01");

		SystemManager.TimeWait(60);
		yield return null;

		//ライター点火
		SoundPlayer.PlayOnceSE("SE_ZIPPO", 1.0f, 1.0f);

		VisualSceneManager.OpenB("VS_01");
		yield return null;

		SystemManager.TimeWait(120);
		yield return null;

		SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1.0f, 1.0f);
		SystemManager.TimeWait(60);
		yield return null;

		VisualSceneManager.CloseB("VS_01");
		yield return null;

		VisualSceneManager.Destroy("VS_01");

		Window3DGeneric<int>.CameraPlay(2, 0);
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		//操作が出来る状態になったら、下記の制限解除のメニューを呼んでください。
		SilverMenu.Menu.OperateEnable(null);
		yield return null;
	}

	/// <summary>
	/// 素子イベント
	/// </summary>
	IEnumerator P8_002_P()
	{
		// Writes scene 412, then disables operation, undoing the OperateEnable that ends
		// LionCycle.
		FlagManager.SetValue(FlagManager.ID.SCENA, 412);

		//操作を無効にするメニューを呼んでください。
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;

		SoundPlayer.PlayOnceSE("SE_WAKE_UP", 1.0f, 1.0f);
		// U1BGMM6 from LionCycle is stopped here but is closed and released only after the desktop
		// and mail double-click have run.
		BGMManager.Get("U1BGMM6").Stop();

		Common.WindowGeneric<int>.CloseB();
		yield return null;

		Window3DGeneric<int>.Destroy("RLI_U_TKO_ROOM2");

		// The width stays at 288, the window width used in earlier scenes. The height goes to 335
		// here and 340 later, and SetSrfWinDefMaxSize restores the default.
		MessageWindowManager.SetSrfWinMaxSize(288, 335); //メッセージボックスを拡張させます（主にメールを読ませるとき）

		BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
		DesktopManager.OpenB(); //デスクトップの出現
		yield return null;

		// Automatic mail display stays on through the three received mails and events 64 and 65,
		// and is switched off before the speech below.
		DesktopManager.SetRMailAutoDispFlag(true);
		SystemManager.TimeWait(50);
		yield return null;

		DesktopManager.SetReceiveRMailNum(3); //受信メールを３に設定（ダブルクリックからのメール）
		DesktopManager.RMailDblClickB();
		yield return null;

		SystemManager.TimeWait(50);
		yield return null;

		BGMManager.Get("U1BGMM6").Stop();
		BGMManager.Get("U1BGMM6").Close();
		BGMManager.Close("U1BGMM6");

		// Each mail event is started, given one step, then polled with GetEventState until it
		// reports false; event 65 starts only after 64 ends.
		MailManager.DblClick(64);

		yield return null;
		while (ScriptManager.GetEventState(64))
		{
			yield return null;
		}

		MailManager.DblClick(65);

		yield return null;
		while (ScriptManager.GetEventState(65))
		{
			yield return null;
		}

		DesktopManager.SetRMailAutoDispFlag(false); //ここで、一度自動ダイアログは停止してください。

		MessageWindowManager.Speak("SRF_TK_S05T250_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T250_0010");
		yield return null;

		// IREQ is true only while RMailOperateEnableB runs and is cleared on the next step,
		// together with RMailOperateDisable.
		FlagManager.SetFlag(FlagManager.ID.IREQ, true);
		DesktopManager.RMailOperateEnableB();
		yield return null;

		FlagManager.SetFlag(FlagManager.ID.IREQ, false);
		DesktopManager.RMailOperateDisable();
		yield return null;

		MessageWindowManager.SetSrfWinMaxSize(288, 340); //メッセージボックスを拡張させます（主にメールを読ませるとき）
		DesktopManager.OpenB();
		yield return null;


		// Mail 66 is opened through DesktopManager.TMailDblClickB rather than the
		// MailManager.DblClick-and-poll path used for 64 and 65.
		DesktopManager.TMailDblClickB(66);
		yield return null;

		MessageWindowManager.SetSrfWinDefMaxSize(); //メッセージボックスを戻します（主にメールを読ませるとき）

		SystemWindowManager.ScreenOut();
		BackGroundManager.FadeOut(10);

		DesktopManager.OpenB();
		yield return null;

		SystemManager.TimeWait(50);
		yield return null;

		BGMManager.Get("U1BGMP").Stop();

		// TaskMelt is the first of the melt calls. MeltIsStart(true) follows, and the step later
		// waits for GetMeltState to reach End before DestroyMelt.
		DesktopManager.TaskMelt();
		yield return null;

		BGMManager.Create("U1BGMX");
		BGMManager.Get("U1BGMX").Open();

		// TOKIO's face display is disabled only around each run of speech and set back to
		// FACE_NORMAL afterward, twice in this step.
		FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_DISABLE);

		MessageWindowManager.Speak("SRF_TK_S05T260_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T260_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T260_0020");
		yield return null;

		FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_NORMAL);


		BGMManager.Get("U1BGMP").Stop();
		BGMManager.Get("U1BGMX").BGM_FadeIn(1, 127);


		//ここからタイトルの演出。
		DesktopManager.MeltIsStart(true);


		// VS_04 is created again after P7_001_P destroyed it, but it is opened only once the melt
		// has ended.
		VisualSceneManager.Create("VS_04");

		FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_DISABLE);

		MessageWindowManager.Speak("SRF_TK_S05T270_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T270_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T270_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T270_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T270_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T270_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T270_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T270_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T270_0080");
		yield return null;

		FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_NORMAL);


		//タイトルの最後の画像が出てきたのが見えたら、フェードアウトへ

		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		SystemWindowManager.ScreenOut();

		//アドレス数値メーターをNO_LOCINFOに設定して表示を消しておく。
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");

		DesktopManager.Close();
		yield return null;

		//直後に何度もウィンドウを消すのがよくないのかも知れないので　転換に２秒かかるように待ちを入れます
		SystemManager.TimeWait(60);
		yield return null;


		SystemWindowManager.ScreenFadeOutIM();
		yield return null;

		// The coroutine stays here until the melt state reaches End, so DestroyMelt never runs on
		// a melt that has not finished.
		while (DesktopManager.GetMeltState() != MeltManager.State.End)
		{
			yield return null;
		}
		DesktopManager.DestroyMelt();

		VisualSceneManager.SetAllocMode("VS_04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY("VS_04", 120, 48);	// センタリングの実験
		VisualSceneManager.OpenB("VS_04");
		yield return null;

		SystemWindowManager.ScreenFadeInB();
		yield return null;


		MessageWindowManager.Speak("SRF_HA_S05T280_0000");
		yield return null;


		BGMManager.Get("U1BGMX").Stop();

		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		//タイトルのＢＧＭと３Ｄを完全に終了して下さい。
		BGMManager.Get("U1BGMX").Stop();
		BGMManager.Get("U1BGMX").Close();
		BGMManager.Close("U1BGMX");
		VisualSceneManager.CloseB("VS_04");
		yield return null;

		VisualSceneManager.SetAllocMode("VS_04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_04");


		// Hands off to script function 46 once the title music and VS_04 have been released.
		ScriptManager.ExecFunc(46);
		yield return null;
	}
}
