/*
 * Scripted story events for one chapter, each written as a coroutine that a script runner steps
 * through. Every event runs in a fixed order: it calls the window, camera, desktop, mail, message,
 * BGM and flag managers, then suspends after each step. Where a step must finish first, the event
 * loops on a poll, such as the camera still moving, a called event's state or a flag. The events
 * share only static manager state, such as flag indices 0 to 4, window sizes and named BGM and 3D
 * scene handles. Each resource is created, opened, closed and destroyed inside the same event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common;
using SolneVik;
using SilverMenu;

public partial class RKAScript : MonoBehaviour , ISilverChapter {

	/// <summary>
	/// Opens visual scene "VS04" while the camera pans left, plays seven lines, then closes and
	/// destroys the scene and pans back right. The window is narrowed to 154x232 with the UL
	/// realloc order for the scene, then set back to 288x232 with the four-corner order once it
	/// closes.
	/// </summary>
	IEnumerator EVENT00() {
		VisualSceneManager.Create("VS04");
		WindowGeneric<int>.OpenB();
		
		yield return (null);
		SystemManager.TimeWait(30);
		yield return (null);
		
		//移動
		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_LEFT, true);
		yield return (null);
		// Polls every step until the pan ends, so the resize and the scene opening below never
		// start mid-move.
		while( Window3DGeneric<int>.IsCameraMove() ) {
			yield return (null);
		}
		
		//移動終了
		Menu.MoveStop();
		//ウインドウサイズ調整
		WindowGeneric<int>.SizeB(154, 232);
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL );
		//　記憶の映像
		VisualSceneManager.SetFXPos( "VS04", FilmWindowBase.FX_POS.FX_RIGHT );
		VisualSceneManager.OpenB( "VS04" );
		yield return(null);
		
		//セリフ
		MessageWindowManager.Speak( "SRF_TK_S04T180_0000" );
		yield return (null);
		MessageWindowManager.Speak( "SRF_TK_S04T180_0010" );
		yield return (null);
		MessageWindowManager.Speak( "SRF_TK_S04T180_0020" );
		yield return (null);
		MessageWindowManager.Speak( "SRF_TK_S04T180_0030" );
		yield return (null);
		MessageWindowManager.Speak( "SRF_TK_S04T180_0040" );
		yield return (null);
		MessageWindowManager.Speak( "SRF_TK_S04T180_0050" );
		yield return (null);
		MessageWindowManager.Speak( "SRF_TK_S04T180_0060" );
		yield return (null);
		
		//　記憶の映像
		VisualSceneManager.CloseB( "VS04" );
		yield return(null);
		// Puts the placement back to FX_AUTO, undoing the FX_RIGHT set before opening, and does
		// this before the scene handle is destroyed.
		VisualSceneManager.SetFXPos( "VS04", FilmWindowBase.FX_POS.FX_AUTO );
		VisualSceneManager.Destroy( "VS04" );
		//ウインドウサイズ調整
		WindowGeneric<int>.SizeB(288, 232);
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		
		//移動
		SystemManager.TimeWait(30);
		yield return (null);
		
		// Mirrors the opening pan in the opposite direction, with the same poll so the event ends
		// only after the camera stops.
		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_RIGHT, true);
		yield return (null);
		while( Window3DGeneric<int>.IsCameraMove() ) {
			yield return (null);
		}
		
		//移動終了
		Menu.MoveStop();
		yield return (null);
		
	}
	
	
	/// <summary>
	/// Runs a mail sequence through events 66 to 70. Each is started by a desktop or mail click or
	/// by EventCall, then polled with GetEventState until it reports false. If an event never
	/// reports done, this coroutine never advances.
	/// </summary>
	IEnumerator EVENT01() {
		DesktopManager.OpenB();
		yield return(null);
		// Auto display is on only while received mail is opened here and is turned off again at
		// 90; the same bracket repeats at 116 and 130.
		DesktopManager.SetRMailAutoDispFlag( true );
		DesktopManager.SetReceiveRMailNum(2);
		DesktopManager.RMailDblClickB();
		yield return(null);
		MailManager.DblClick(66);
		yield return(null);
		while( ScriptManager.GetEventState(66) ) {
			yield return(null);
		}
		DesktopManager.SetRMailAutoDispFlag( false );
		DesktopManager.RMailCloseB();
		yield return(null);
		
		DesktopManager.OpenB();
		yield return(null);
		DesktopManager.TMailClickB();
		yield return(null);
		// The mode is set before EventCall so event 67 runs in MAIL_WRITE mode; it is returned to
		// NORMAL as soon as the event finishes.
		MessageWindowManager.mode = MessageWindowManager.MODE.MAIL_WRITE;
		ScriptManager.EventCall(67);
		yield return(null);
		while( ScriptManager.GetEventState(67) ) {
			yield return(null);
		}
		MessageWindowManager.mode = MessageWindowManager.MODE.NORMAL;
		MessageWindowManager.SetSrfWinDefMaxSize();
		DesktopManager.Close();
		yield return(null);
		
		MessageWindowManager.Speak( "SRF_TK_S04T160_0000" );
		yield return(null);
		
		DesktopManager.OpenB();
		yield return(null);
		// Raises the speech window limit to 280x338 while the desktop is open; SetSrfWinDefMaxSize
		// puts back the default after each mail event.
		MessageWindowManager.SetSrfWinMaxSize( 280, 338 );
		
		DesktopManager.SetRMailAutoDispFlag( true );
		DesktopManager.SetReceiveRMailNum(1);
		DesktopManager.RMailDblClickB();
		yield return(null);
		// Waits 60 and then 30, each followed by its own suspension, before mail 68 is opened.
		SystemManager.TimeWait(60);
		yield return(null);
		SystemManager.TimeWait(30);
		yield return(null);
		MailManager.DblClick(68);
		yield return(null);
		while( ScriptManager.GetEventState(68) ) {
			yield return(null);
		}
		MessageWindowManager.SetSrfWinDefMaxSize();
		DesktopManager.SetRMailAutoDispFlag( false );
		DesktopManager.RMailCloseB();
		yield return(null);
		
		MessageWindowManager.Speak( "SRF_TK_S04T170_0000" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T170_0010" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T170_0020" );
		yield return(null);
		MessageWindowManager.SetSrfWinMaxSize( 280, 338 );
		
		DesktopManager.OpenB();
		yield return(null);
		DesktopManager.TMailDblClickB(69);
		yield return(null);
		while( ScriptManager.GetEventState(69) ) {
			yield return(null);
		}
		MessageWindowManager.SetSrfWinDefMaxSize();
		DesktopManager.OpenB();
		yield return(null);
		// Waits on two things in order: first the mailer reaching Closed, then event 70 finishing.
		// The larger speech window is set between them.
		DesktopManager.MemoDblClickB(70,false);
		yield return(null);
		while( DesktopManager.GetMailerState() != DesktopManager.State.Closed ) {
			yield return(null);
		}
		MessageWindowManager.SetSrfWinMaxSize( 280, 338 );
		while( ScriptManager.GetEventState(70) ) {
			yield return(null);
		}
		
		// Leaves flag 0 set and flag 1 cleared once the mail sequence is over.
		FlagManager.SetFlag(0,true);
		FlagManager.SetFlag(1,false);
		yield return(null);
		
	}
	
	IEnumerator EVENT02() {
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		MiniMapWindowManager.SetXY( 90, 56 );
		SystemWindowManager.CurtainOpenB();
		
		yield return (null);
		MiniMapWindowManager.MiniMap( MapDefine.eMap._51 );
		yield return (null);
		//バー音生成
		BGMManager.Create("U1BGM6");
		BGMManager.Get("U1BGM6").Open();
		Window3DGeneric<int>.CreateB("RKA_SC_BAR");
		yield return(null);
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAC4", "S_JACKHAMMER", "NO_LOCINFO");
		// Sets values 0 to 2 and flags 0 to 3 before the window opens.
		FlagManager.SetValue( 0, 2 );
		FlagManager.SetValue( 1, 2 );
		FlagManager.SetValue( 2, 0 );
		FlagManager.SetFlag( 0, true );
		FlagManager.SetFlag( 1, true );
		FlagManager.SetFlag( 2, true );
		FlagManager.SetFlag( 3, true );
		WindowGeneric<int>.SetWH(288, 232);
		BGMManager.Get("U1BGM6").BGM_Play();
		yield return(null);
		
		Window3DGeneric<int>.CameraPlay(3,0);
		WindowGeneric<int>.OpenB();
		yield return(null);
		
		JimakuManager.SetLocation("S1_2_1","S2_2_2","S1_5_3","JIMAKU_NODISP",true);
		yield return(null);
		MessageWindowManager.Speak( "SRF_NA_S04T190_0000" );
		yield return(null);
		
		// Starts camera 1 paused, waits 30, then releases it and polls until the move ends before
		// the dialogue starts.
		Window3DGeneric<int>.CameraPlay(1,0);
		Window3DGeneric<int>.CameraPause(true);
		SystemManager.TimeWait(30);
		yield return(null);
		Window3DGeneric<int>.CameraPause(false);
		while( Window3DGeneric<int>.IsCameraMove() ) {
			yield return(null);
		}
		MessageWindowManager.Speak( "SRF_TK_S04T200_0000" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0000" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0010" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0010" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0020" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0020" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0030" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0030" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0040" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0040" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0050" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0050" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0060" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0060" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0070" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0070" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0080" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0080" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0090" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0090" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0100" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0100" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0110" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0110" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0120" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0120" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0130" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0130" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0140" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0140" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T200_0150" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_ER_S04T200_0150" );
		yield return(null);
		
		//エリカ帰宅
		FaceContact.FaceRelease("ERIKA");
		// Fades the music out over 60 while the screen goes out. Stop and both closes happen only
		// after the curtain closes.
		BGMManager.Get("U1BGM6").FadeOut(60,127);
		SystemWindowManager.ScreenOut();
		SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO"  );
		WindowGeneric<int>.CloseB();
		yield return(null);
		// The 3D scene is destroyed only after the window has closed over it.
		Window3DGeneric<int>.Destroy("RKA_SC_BAR");
		SystemWindowManager.CurtainCloseB();
		yield return(null);
		
		
		//BGM終わり
		BGMManager.Get("U1BGM6").BGM_Stop();
		// Closes the handle obtained by Get first, then releases the name in the manager, the same
		// order used for "U1BGM5" later.
		BGMManager.Get("U1BGM6").Close();
		BGMManager.Close("U1BGM6");
		
		//復帰用関数呼び出し
		ScriptManager.ExecFunc(21);
		yield return(null);
	}
	
	/// <summary>
	/// Psychiatry scene, then a second 3D scene, then a memo and the helper event. The minimap is
	/// set at (16,56) with allocation disabled during setup. "U1BGM5" fades in, then fades out
	/// while "U1BGMP" fades in. The event waits for flag 4 and ends by calling function 22.
	/// </summary>
	IEnumerator EVENT03() {
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		MiniMapWindowManager.SetXY( 16, 56 );
		SystemWindowManager.CurtainOpenB();
		yield return(null);
		
		MiniMapWindowManager.MiniMap( MapDefine.eMap._17 );	//ミニマップ精神科
		yield return(null);
		//BGMつける
		BGMManager.Create("U1BGM5");
		BGMManager.Get("U1BGM5").Open();
		Window3DGeneric<int>.CreateB("RKA_SC_PSYCHO_N");
		yield return(null);
		
		WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetField(1024);
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME" );
		// Sets values 0 to 3 and flags 0 to 3; value 1 is 3 here, where EVENT02 uses 2.
		FlagManager.SetValue( 0, 2 );
		FlagManager.SetValue( 1, 3 );
		FlagManager.SetValue( 2, 0 );
		FlagManager.SetValue( 3, 3 );
		FlagManager.SetFlag( 0, true );
		FlagManager.SetFlag( 1, true );
		FlagManager.SetFlag( 2, true );
		FlagManager.SetFlag( 3, true );
		Window3DGeneric<int>.CameraSetField(1024);
		yield return(null);
		
		Window3DGeneric<int>.CameraPlay(1,0);
		Window3DGeneric<int>.CameraPause(true);
		WindowGeneric<int>.OpenB();
		yield return(null);
		
		//カメラ再開
		Window3DGeneric<int>.CameraPause(false);
		
		//BGM再生
		BGMManager.Get("U1BGM5").BGM_FadeIn(360,127);
		
		//ジマク
		JimakuManager.SetLocation("S1_2_1","S2_3_2" ,"JIMAKU_NODISP","JIMAKU_NODISP",true);
		yield return(null);
		
		
		WindowGeneric<int>.CloseB();
		yield return(null);
		
		// Replaces the psychiatry 3D scene with "RKA_SC_TKOR_N" while the window is closed, so the
		// swap happens off screen.
		Window3DGeneric<int>.Destroy("RKA_SC_PSYCHO_N");
		Window3DGeneric<int>.CreateB("RKA_SC_TKOR_N");
		yield return(null);
		
		//カメラ設定
		Window3DGeneric<int>.CameraSetField(1024);
		Window3DGeneric<int>.Visible("RKA_SC_TKOR_N",0 );
		Window3DGeneric<int>.Visible("RKA_SC_TKOR_N",1 );
		yield return(null);
		
		WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetViewPoint(1,0);
		WindowGeneric<int>.OpenB();
		yield return(null);
		
		//ジマク
		JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","S1_1_3" ,"JIMAKU_NODISP",true);
		yield return(null);
		
		WindowGeneric<int>.CloseB();
		yield return(null);
		
		//BGM
		BGMManager.Get("U1BGM5").FadeOut(120,127);
		BGMManager.Get("U1BGMP").BGM_FadeIn(120,127);
		
		DesktopManager.OpenB();
		yield return(null);
		// Same two-stage wait as memo 70 in EVENT01: mailer Closed first, then event 71 done.
		DesktopManager.MemoDblClickB(71,false);
		yield return(null);
		while( DesktopManager.GetMailerState() != DesktopManager.State.Closed ) {
			yield return(null);
		}
		MessageWindowManager.SetSrfWinMaxSize( 280, 338 );
		while( ScriptManager.GetEventState(71) ) {
			yield return(null);
		}
		MessageWindowManager.SetSrfWinDefMaxSize();
		
		//精神科BGM停止
		BGMManager.Get("U1BGM5").Stop();
		BGMManager.Get("U1BGM5").Close();
		BGMManager.Close("U1BGM5");
		
		MessageWindowManager.Speak( "SRF_TK_S04T210_0000" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S04T210_0010" );
		yield return(null);
		
		//終わり
		WindowGeneric<int>.CloseB();
		yield return(null);
		// Flag 4 is cleared before event 7 starts, so a true value left from earlier cannot end
		// the wait below at once.
		FlagManager.SetFlag( 4, false );
		
		//ヘルパー呼び出し
		ScriptManager.EventCall(7);
		yield return(null);
		
		//どこかで結論が出るのを待つ
		while(!FlagManager.GetFlag(4)) {
			yield return(null);
		}
		
		
		//　おわり
		Window3DGeneric<int>.Destroy("RKA_SC_TKOR_N");
		//BGM 終わり
		BGMManager.Get("U1BGMP").BGM_Stop();
		
		SystemWindowManager.CurtainCloseB();
		yield return( null );
		// Runs function 22 after the curtain closes, the counterpart of function 21 at the end of
		// EVENT02.
		ScriptManager.ExecFunc(22);
		yield return( null );
	}
}
