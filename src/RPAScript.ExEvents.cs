/*
 * Scripted story events, each a private coroutine that drives the game's static managers in a
 * fixed order: audio tracks, the desktop and mail screens, 2D and 3D windows, visual scenes,
 * dialogue lines and flag values. Every call is followed by yield return(null), which hands
 * control back to whatever steps the enumerator. Waits are done by polling a state query in a
 * loop. Because all shared state sits in the managers, resources are created before they are
 * configured or opened, and closed or destroyed before the method hands on through
 * ScriptManager.ExecFunc or, in EX113, by enabling the menu.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using SolneVik;
using Window = Common.WindowGeneric<int>;
using Window3D = SolneVik.Window3DGeneric<int>;

public partial class RPAScript : MonoBehaviour, ISilverChapter {

	/// <summary>
	/// Cross-fades from U1BGMM4 to U1BGMP, releases U1BGMM4, then opens the desktop and reads three
	/// received mails in turn before handing operation to the player and tearing the scene down.
	/// </summary>
	private IEnumerator EX110 () {
		// Both fades pass the same 120 and 127, so the two tracks change over the same span; the
		// stop comes only after a further TimeWait(60) and one step.
		BGMManager.Get("U1BGMM4").FadeOut(120, 127);
		BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);
		SystemManager.TimeWait(60);
		yield return(null);
		// Release runs in three steps on the same name; the Get handle is used for Stop and Close
		// before BGMManager.Close drops the named entry. This is the U1BGMM4 track that EX113
		// creates and fades in.
		BGMManager.Get("U1BGMM4").Stop();
		BGMManager.Get("U1BGMM4").Close();
		BGMManager.Close("U1BGMM4");

		DesktopManager.OpenB();
		yield return(null);
		DesktopManager.SetRMailAutoDispFlag(true);
		// Auto display and a receive count of 3 are set before RMailDblClickB opens the box,
		// matching the three mail ids 53 to 55 read next.
		DesktopManager.SetReceiveRMailNum(3);
		DesktopManager.RMailDblClickB();
		yield return(null);

		// Each mail is opened, given one step, and then polled: the loop spins while
		// GetEventState(id) is true, so the next mail opens only after the previous id's event has
		// ended.
		MailManager.DblClick(53);
		yield return(null);
		while(ScriptManager.GetEventState(53) == true) yield return(null);

		MailManager.DblClick(54);
		yield return(null);
		while(ScriptManager.GetEventState(54) == true) yield return(null);

		// Mail 55 gets an extra TimeWait(60) and step before its poll, unlike 53 and 54.
		MailManager.DblClick(55);
		yield return(null);
		SystemManager.TimeWait(60);

		yield return(null);
		while(ScriptManager.GetEventState(55) == true) yield return(null);

		// The surf window uses its default maximum for the three lines, is widened to 280 by 340
		// before player operation, and is reset once operation is disabled again.
		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak("SRF_TK_S03T800_0000");
		yield return(null);
		MessageWindowManager.Speak("SRF_TK_S03T800_0010");
		yield return(null);
		MessageWindowManager.Speak("SRF_TK_S03T800_0020");
		yield return(null);
		MessageWindowManager.SetSrfWinMaxSize(280, 340);


		// Auto display is switched off before the enable call, and RMailOperateDisable runs only
		// after the step that follows RMailOperateEnableB.
		DesktopManager.SetRMailAutoDispFlag(false);

		// ゲーム操作許可
		DesktopManager.RMailOperateEnableB();
		yield return(null);

		// ゲーム操作不許可
		DesktopManager.RMailOperateDisable();
		yield return(null);
		MessageWindowManager.SetSrfWinDefMaxSize();
		
		// Teardown order: the window closes, the 3D scene is destroyed, then the track fades over
		// 60 with a matching 60 wait before BGM_Stop, and 8 more before the jump.
		Window.CloseB();
		yield return(null);

		// シーン廃棄
		Window3D.Destroy("RPA_SCN_TKO_ROOM_D");
		
		// BGM消去
		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		SystemManager.TimeWait(60);
		yield return(null);
		BGMManager.Get("U1BGMP").BGM_Stop();
		SystemManager.TimeWait(8);
		yield return(null);

		// リザーブ中の次の処理に強制移動
		ScriptManager.ExecFunc(115);
		yield return(null);
	}


	/// <summary>
	/// Sets value slots 3, 0, 1 and 2. EX112 and EX113 set the same four slots with other numbers.
	/// </summary>
	private IEnumerator EX111 () {
		FlagManager.SetValue( 3, 2 );
		FlagManager.SetValue( 0, 4 );
		FlagManager.SetValue( 1, 2 );
		FlagManager.SetValue( 2, 0 );
		// The 3D scene is created and the window sized and camera field set while the location is
		// blank, the screen is black and the curtain is closed.
		Window3D.CreateB("RPA_SCN_TABAKOYA");											// 画像展開
		yield return(null);
		Window.SetWH(288, 232);
		Window3D.CameraSetField(1024);
		SystemWindowManager.SetLocation("NO_LOCINFO","NO_LOCINFO","NO_LOCINFO","NO_LOCINFO");	// あをりを出さない
		SystemWindowManager.ScreenOut();												// 黒味
		SystemWindowManager.CurtainCloseB();											// カーテン、閉じる

		yield return(null);

		SystemWindowManager.CurtainOpenB();												// カーテン、開く
		yield return(null);
		// The reallocation order is set once for the minimap and switched to another order before
		// the location text and screen-in.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._58);
		yield return(null);
		SystemManager.TimeWait(8);
		yield return(null);
		// SE_KOUTU is created, then opened, before BGM_Play; it is released at the end with the
		// same fade, stop and close pattern as EX110.
		BGMManager.Create("SE_KOUTU");
		BGMManager.Get("SE_KOUTU").Open();
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		SystemWindowManager.SetLocation("STR_24_WARD", "STR_AREA_D4", "STR_MULHOLLAND", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		BGMManager.Get("SE_KOUTU").BGM_Play();
		yield return(null);
		Window3D.CameraPlay(0);
		// VS_21 is created here but configured only after the window shrinks from 288 to 152 wide.
		VisualSceneManager.Create("VS_21");
		Window.OpenB();
		yield return(null);
		JimakuManager.SetLocation("STRJ_SAME_DAY", "STRJ_TABAKOYA_TIME42B", "STRJ_TABAKOYA_PLACE", "JIMAKU_NODISP", true );
		yield return(null);

		Window.SizeB(152, 232);
		yield return(null);

		// Allocation is disabled and the FX position forced right before OpenB. After CloseB both
		// are set back to AUTO and ENABLE before Destroy, the same pairing EX978 uses for VS_12.
		VisualSceneManager.SetAllocMode("VS_21", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS_21", 176, 56);
		VisualSceneManager.SetFXPos("VS_21", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS_21");
		yield return(null);

		// Locks BASAN's face onto the visual window with a rectangle at x 32, y 10, size 64 by
		// 113.
		FaceManager.SetLockOnWindow("BASAN", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnFlag("BASAN", true);
		FaceManager.SetLockOnX("BASAN", 32);
		FaceManager.SetLockOnY("BASAN", 10);
		FaceManager.SetLockOnW("BASAN", 64);
		FaceManager.SetLockOnH("BASAN", 113);

		// Eleven lines alternate TK and BS keys, with one step after each.
		MessageWindowManager.Speak("SRF_TK_S03T810_0000");
		yield return(null);
		MessageWindowManager.Speak("SRF_BS_S03T810_0000");
		yield return(null);
		MessageWindowManager.Speak("SRF_TK_S03T810_0010");
		yield return(null);
		MessageWindowManager.Speak("SRF_BS_S03T810_0010");
		yield return(null);
		MessageWindowManager.Speak("SRF_TK_S03T810_0020");
		yield return(null);
		MessageWindowManager.Speak("SRF_BS_S03T810_0020");
		yield return(null);
		MessageWindowManager.Speak("SRF_TK_S03T810_0030");
		yield return(null);
		MessageWindowManager.Speak("SRF_BS_S03T810_0030");
		yield return(null);
		MessageWindowManager.Speak("SRF_TK_S03T810_0040");
		yield return(null);
		MessageWindowManager.Speak("SRF_BS_S03T810_0040");
		yield return(null);
		MessageWindowManager.Speak("SRF_TK_S03T810_0050");
		yield return(null);

		VisualSceneManager.CloseB("VS_21");
		yield return(null);
		VisualSceneManager.SetFXPos("VS_21", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_21", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_21");
		
		Window.CloseB();																// 消えるとき
		yield return(null);

		// The sound fades over 120 and is waited on for 120 before it stops, so the stop comes
		// after the fade length.
		Window3D.Destroy("RPA_SCN_TABAKOYA");											// シーン廃棄
		BGMManager.Get("SE_KOUTU").FadeOut(120, 127);
		SystemManager.TimeWait(120);
		yield return(null);
		BGMManager.Get("SE_KOUTU").BGM_Stop();
		BGMManager.Get("SE_KOUTU").Close();
		BGMManager.Close("SE_KOUTU");
		SystemManager.TimeWait(8);
		yield return(null);
		// リザーブ中の次の処理に強制移動
		ScriptManager.ExecFunc( 116 );
		yield return(null);
	}


	/// <summary>
	/// Slot 1 gets 3 here instead of 2, and the four flags are set: flag 0 false and flags 1 to 3
	/// true. EX113 sets all four false.
	/// </summary>
	private IEnumerator EX112 () {
		FlagManager.SetValue( 3, 2 );
		FlagManager.SetValue( 0, 4 );
		FlagManager.SetValue( 1, 3 );
		FlagManager.SetValue( 2, 0 );

		FlagManager.SetFlag( 0, false );
		FlagManager.SetFlag( 1, true );
		FlagManager.SetFlag( 2, true );
		FlagManager.SetFlag( 3, true );

		Window3D.CreateB("RPA_SCN_PSYCHO_N");											// 画像展開
		yield return(null);

		Window.SetWH(288, 232);
		Window3D.CameraSetField(1024);
		SystemWindowManager.SetLocation("NO_LOCINFO","NO_LOCINFO","NO_LOCINFO","NO_LOCINFO");	//あをりを出さない
		SystemWindowManager.ScreenOut();												// 黒味
		SystemWindowManager.CurtainCloseB();											// カーテン、閉じる
		yield return(null);

		// Slot 4 gets 3 here; EX113 sets it to 1.
		FlagManager.SetValue(4, 3);
		Window3D.CameraSetField(1024);
		SystemWindowManager.CurtainOpenB();												// カーテン、開く
		yield return(null);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
		yield return(null);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		SystemWindowManager.SetLocation("STR_24_WARD", "STR_AREA_D4", "STR_TYPHOON", "STR_HOME");
		SystemWindowManager.ScreenIn();
		yield return(null);
		Window3D.CameraPlay(2);
		Window.OpenB();
		yield return(null);
		JimakuManager.SetLocation("STRJ_SAME_DAY", "STRJ_TKO_ROOM_TIME43B", "JIMAKU_NODISP", "JIMAKU_NODISP", false );
		// Unpauses the camera and waits for the move to end, then starts path 1. The window closes
		// only after both the subtitle check and the second camera move report finished.
		Window3D.CameraPause(false);													// かめらポーズ
		while (Window3D.IsCameraMove()) yield return(null);								// 待ち
		Window3D.CameraPlay(1);
		while (JimakuManager.CheckJimaku() == true) yield return(null);					// ジマク
		while (Window3D.IsCameraMove()) yield return(null);								// 待ち

		Window.CloseB();																// 消えるとき
		yield return(null);
		Window3D.Destroy("RPA_SCN_PSYCHO_N");											// シーン廃棄
		// The second scene gets layers 0 then 1 made visible before the window reopens.
		Window3D.CreateB("RPA_SCN_TKO_ROOM_N");											// 画像展開
		yield return(null);
		Window3D.CameraSetField(1024);
		Window3D.Visible("RPA_SCN_TKO_ROOM_N",0);
		Window3D.Visible("RPA_SCN_TKO_ROOM_N",1);

		SystemManager.TimeWait(8);
		yield return(null);
		// Two consecutive yields follow TimeWait(8).
		yield return(null);
		Window.SetWH(288, 232);
		Window3D.CameraPlay(11);
		Window.OpenB();
		yield return(null);
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_TKO_ROOM2_PLACE", "JIMAKU_NODISP", true );
		yield return(null);
		Window.CloseB();																// 消えるとき
		yield return(null);
		Window3D.Destroy("RPA_SCN_TKO_ROOM_N");											// シーン廃棄

		// Memo 56 is opened, then the loop waits for the mailer state to reach Closed before
		// widening the surf window and waiting for event 56 to end.
		BGMManager.Get("U1BGMP").BGM_FadeIn(60, 127);
		DesktopManager.OpenB();
		yield return(null);
		DesktopManager.MemoDblClickB(56, false);
		yield return(null);
		while(DesktopManager.GetMailerState() != DesktopManager.State.Closed) yield return(null);
		MessageWindowManager.SetSrfWinMaxSize(280, 340);
		while(ScriptManager.GetEventState(56) == true) yield return(null);
		DesktopManager.OpenB();
		yield return(null);
		// Mail 57 has no polling loop after it, unlike 56.
		DesktopManager.TMailDblClickB(57);
		yield return(null);

		DesktopManager.OpenB();
		yield return(null);
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailDblClickB();
		yield return(null);

		DesktopManager.RMailOperateEnableB();
		yield return(null);
		DesktopManager.RMailOperateDisable();
		yield return(null);
		MessageWindowManager.SetSrfWinDefMaxSize();
		SystemWindowManager.SetLocation("NO_LOCINFO","NO_LOCINFO","NO_LOCINFO","NO_LOCINFO");	//あをりを出さない
		// The screen blanks, the track fades over 120 while the screen fades out, and the stop
		// comes after a further 60 and 8.
		SystemWindowManager.ScreenOut();
		BGMManager.Get("U1BGMP").FadeOut(120, 127);
		SystemWindowManager.ScreenFadeOutB();
		yield return(null);
		SystemManager.TimeWait(60);
		yield return(null);
		BGMManager.Get("U1BGMP").BGM_Stop();
		SystemManager.TimeWait(8);
		yield return(null);
		// リザーブ中の次の処理に強制移動
		ScriptManager.ExecFunc(117);
		yield return(null);
	}


	/// <summary>
	/// The screen is blacked out at once, before U1BGMM4 is created; the track then fades in over
	/// 840 and is left playing when the method ends.
	/// </summary>
	private IEnumerator EX113 () {
		FlagManager.SetValue( 3, 2 );
		FlagManager.SetValue( 0, 5 );
		FlagManager.SetValue( 1, 1 );
		FlagManager.SetValue( 2, 0 );
		SystemWindowManager.ScreenFadeOutIM();											// 黒味
		yield return(null);

		BGMManager.Create("U1BGMM4");
		BGMManager.Get("U1BGMM4").Open();
		FlagManager.SetFlag( 0, false );
		FlagManager.SetFlag( 1, false );
		FlagManager.SetFlag( 2, false );
		FlagManager.SetFlag( 3, false );

		Window3D.CreateB("RPA_SCN_PSYCHO_D");											// 画像展開
		yield return(null);
		Window.SetWH(288, 232);
		Window3D.CameraSetField(1024);
		SystemWindowManager.ScreenFadeInB();
		yield return(null);

		SystemWindowManager.SetLocation("STR_24_WARD", "STR_AREA_D4", "STR_TYPHOON", "STR_HOME");
		SystemWindowManager.ScreenIn();

		FlagManager.SetValue(4, 1);
		Window3D.CameraSetField(1024);
		BGMManager.Get("U1BGMM4").BGM_FadeIn(840, 127);
		// Copies whatever GetValue(0) returns into slot 7, after SetValue(0, 5) above.
		FlagManager.SetValue(7, FlagManager.GetValue(0));
		yield return(null);

		Window3D.CameraPlay(1);
		Window.OpenB();
		yield return(null);
		JimakuManager.SetLocation("STRJ_TKO_ROOM_DATE51B", "STRJ_TKO_ROOM_TIME51B", "JIMAKU_NODISP", "JIMAKU_NODISP", false );
		Window3D.CameraPause(false);													// かめらポーズ
		while (Window3D.IsCameraMove()) yield return(null);								// 待ち
		Window3D.CameraPlay(0);
		while (JimakuManager.CheckJimaku() == true) yield return(null);					// ジマク
		while (Window3D.IsCameraMove()) yield return(null);								// 待ち

		Window.CloseB();																// 消えるとき
		yield return(null);
		Window3D.Destroy("RPA_SCN_PSYCHO_D");											// シーン廃棄
		Window3D.CreateB("RPA_SCN_TKO_ROOM_D");											// 画像展開
		yield return(null);
		Window3D.CameraSetField(1024);
		yield return(null);
		Window3D.CameraPlay(1);
		// Camera path 1 is started and paused at once, and the window is faded out with 1 and
		// opened while hidden. It fades in over 60 after VS_10 is created, and only then is the
		// pause lifted.
		Window3D.CameraPause( true );													// かめらポーズ
		Window.SetWH(288, 232);
		Window.FadeOut(1);
		yield return(null);
		Window.OpenB();
		yield return(null);
		VisualSceneManager.Create("VS_10");
		SystemManager.TimeWait(60);
		yield return(null);
		Window.FadeIn(60);
		yield return(null);
		
		Window3D.CameraPause( false );													// かめらポーズ
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_TKO_ROOM2_PLACE", "JIMAKU_NODISP", false );
		while (Window3D.IsCameraMove()) {												// 待ち
			yield return(null);
		}
		// The first effect plays as VS_10 opens; a 60 wait, a second effect and another 60 wait
		// follow before it closes.
		SoundPlayer.PlayOnceSE( "SE_ZIPPO", 1.0f, 1.0f );
		VisualSceneManager.OpenB("VS_10");
		yield return(null);

		SystemManager.TimeWait(60);
		yield return(null);
		SoundPlayer.PlayOnceSE( "SE_IKI_HAKU", 1.0f, 1.0f );
		SystemManager.TimeWait(60);
		yield return(null);
		VisualSceneManager.CloseB("VS_10");
		yield return(null);
		VisualSceneManager.Destroy("VS_10");

		Window3D.CameraPlay(2);

		while (Window3D.IsCameraMove()) {												// 待ち
			yield return(null);
		}

		// Ends without ExecFunc; the menu is re-enabled instead.
		SilverMenu.Menu.OperateEnableB();
		yield return(null);
	}


	/// <summary>
	/// Resizes to 152 by 232 both directly and through SizeB around creating VS_12, then restores
	/// 288 after VS_12 is destroyed.
	/// </summary>
	private IEnumerator EX978 () {
		Window.Size(152, 232);
		VisualSceneManager.Create("VS_12");
		Window.SizeB(152, 232);
		yield return(null);

		VisualSceneManager.SetAllocMode("VS_12", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetFXPos("VS_12", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.SetXY("VS_12", 176, 56);
		VisualSceneManager.OpenB("VS_12");
		yield return(null);

		MessageWindowManager.Speak("SRF_TK_S03T1110_0000");
		yield return(null);
		MessageWindowManager.Speak("SRF_TK_S03T1110_0010");
		yield return(null);
		MessageWindowManager.Speak("SRF_TK_S03T1110_0020");
		yield return(null);

		VisualSceneManager.CloseB("VS_12");
		yield return(null);
		VisualSceneManager.SetFXPos("VS_12", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_12", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_12");
		Window.SizeB(288, 232);
		yield return(null);
	}


	/// <summary>
	/// Speaks one line, then yields twice before ending.
	/// </summary>
	private IEnumerator EX979 () {
		MessageWindowManager.Speak("SRF_TK_S03T1110_0030");
		yield return(null);
		yield return(null);
	}


	/// <summary>
	/// Speaks two lines, each followed by a step, plus one extra yield at the end.
	/// </summary>
	private IEnumerator EX980 () {
		MessageWindowManager.Speak("SRF_TK_S03T1110_0040");
		yield return(null);
		MessageWindowManager.Speak("SRF_TK_S03T1110_0050");
		yield return(null);
		yield return(null);
	}

}
