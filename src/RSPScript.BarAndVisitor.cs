/*
 * Runs five scripted story scenes as Unity coroutines, each driving the game's window, camera,
 * music and dialogue managers one step at a time. Each yield return null hands control back to the
 * coroutine runner before the next call. RSPFUNC_STANDBYB51, RSPFUNC_HQBARIN and RSPFUNC_BILLIN2
 * each build their scene, play it and tear it down, then start the next script function through
 * ScriptManager.ExecFunc. RSPFUNC_BILLMAE and RSPFUNC_BILLIN end instead by enabling the menu.
 * Between them, RSPFUNC_BILLMAE, RSPFUNC_BILLIN and RSPFUNC_BILLIN2 share the U1BGM9 track and the
 * RSP_U_TKO_ROOM2 scene, which are opened in the first and released only in the last.
 */
using UnityEngine;
using System.Collections;

public partial class RSPScript : MonoBehaviour , ISilverChapter
{
	// 待ち合わせ
    IEnumerator RSPFUNC_STANDBYB51()
    {
		// Each function here first writes its own value into flag slot 0 (52, 53, 61, 612, 613)
		// before any window work.
		FlagManager.SetValue( 0 , 52 );
		// Location info is cleared and the screen put out before the curtain opens, so nothing of
		// the previous location shows during setup.
		SystemWindowManager.SetLocation( "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" );
		SystemWindowManager.ScreenOut();
		SystemWindowManager.CurtainOpenB();
		yield return null;
		// Allocation is disabled only while the minimap is positioned at (60, 100) and loaded, and
		// is enabled again once the 3D scene and music are ready.
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		MiniMapWindowManager.SetXY( 60 , 100 );
		MiniMapWindowManager.MiniMap( MapDefine.eMap._54 );
		yield return null;
		// The scene name must match the Destroy call at the end of this function, or the scene is
		// left alive after the event.
		SolneVik.Window3DGeneric< int >.CreateB( "RSP_U_KOUEN" );
		yield return null;
		// The track key is reused for the fade-in, fade-out, Stop, Close and release calls below,
		// so all of them must use the same string.
		BGMManager.Create( "U1BGMY" );
		BGMManager.Get( "U1BGMY" ).Open();
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		Common.WindowGeneric< int >.SetWH( 288 , 232 );
		yield return null;
		// Camera 0 frames the opening lines. Camera 1 replaces it once the window is reopened
		// after VS07 is created.
		SolneVik.Window3DGeneric< int >.CameraPlay( 0 );
		Common.WindowGeneric< int >.OpenB();
		yield return null;
		BGMManager.Get( "U1BGMY" ).BGM_FadeIn( 1 , 127 );
		SystemWindowManager.SetLocation( "ADD_24" , "ADD_D4" , "ADD_10_3" , "NO_LOCINFO" );
		SystemWindowManager.ScreenIn();
		JimakuManager.SetLocation( "JIMAKU_41_1" , "JIMAKU_41_2" , "JIMAKU_41_3" , "JIMAKU_NODISP" , true );
		yield return null;
		// Dialogue lines are spoken one per call, with a yield after each so the coroutine steps
		// between lines.
		MessageWindowManager.Speak("SRF_TK_S02T530_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T540_0000");
		yield return null;
		// VS07 is created while the main window is closed, so its layout can be set before both
		// windows are shown together.
		VisualSceneManager.Create( "VS07" );
		Common.WindowGeneric< int >.CloseB();
		yield return null;
		SolneVik.Window3DGeneric< int >.CameraPlay( 1 );
		Common.WindowGeneric< int >.OpenB();
		yield return null;
		//会話開始
		FaceManager.SetFaceMode( "ERIKA" , FaceManager.FACE_MODE.FACE_DISABLE );
		MessageWindowManager.Speak("SRF_ER_S02T550_0000");
		yield return null;
		// The main window narrows from 288 to 164 pixels wide, and VS07 is placed at (184, 56)
		// with its effects on the right.
		Common.WindowGeneric< int >.SizeB( 164 , 232 );
		VisualSceneManager.SetAllocMode( "VS07" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		VisualSceneManager.SetXY( "VS07" , 184 , 56 );
		VisualSceneManager.SetFXPos( "VS07" , FilmWindowBase.FX_POS.FX_RIGHT );
		VisualSceneManager.OpenB( "VS07" );
		yield return null;
		// The lock-on rectangle for ERIKA lies in the visual window at x 40, y 0, 50 wide and 100
		// high. The flag is cleared when the conversation ends.
		FaceManager.SetLockOnFlag( "ERIKA", true );
		FaceManager.SetLockOnWindow( "ERIKA" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL );
		FaceManager.SetLockOnX( "ERIKA" , 40 );
		FaceManager.SetLockOnY( "ERIKA" , 0 );
		FaceManager.SetLockOnW( "ERIKA" , 50 );
		FaceManager.SetLockOnH( "ERIKA" , 100 );
		// TK and ER lines alternate here, with suffixes stepping by 10 from 0000 to 0160, and the
		// exchange closes on ER's S02T570 line.
		MessageWindowManager.Speak("SRF_TK_S02T560_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T560_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T560_0160");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S02T570_0000");
		yield return null;
		//会話終わり
		FaceManager.SetFaceMode( "ERIKA" , FaceManager.FACE_MODE.FACE_NORMAL );
		FaceManager.SetLockOnFlag( "ERIKA", false );
		// VS07 is closed first. Its FX position and allocation mode are then set back from the
		// values given before the conversation, and only after that is it destroyed.
		VisualSceneManager.CloseB( "VS07" );
		yield return null;
		VisualSceneManager.SetFXPos( "VS07" , FilmWindowBase.FX_POS.FX_AUTO );
		VisualSceneManager.SetAllocMode( "VS07" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		VisualSceneManager.Destroy( "VS07" );
		// The main window returns to its full 288 x 232 size for the closing line.
		Common.WindowGeneric< int >.Size( 288 , 232 );
		MessageWindowManager.Speak("SRF_TK_S02T580_0000");
		yield return null;
		// The music fades out while the curtain closes. The music is only stopped after the window
		// has closed.
		BGMManager.Get("U1BGMY").FadeOut( 60 , 127 );
		SystemWindowManager.CurtainCloseB();
		yield return null;
		Common.WindowGeneric< int >.CloseB();
		yield return null;
		// Teardown runs in this order: the 3D scene is destroyed, then the track is stopped,
		// closed on its handle and released by name.
		SolneVik.Window3DGeneric< int >.Destroy( "RSP_U_KOUEN" );
		BGMManager.Get("U1BGMY").Stop();
		BGMManager.Get("U1BGMY").Close();
		BGMManager.Close("U1BGMY");
		// The next script function is started by number. The next two scene functions hand off to
		// 35 and 39 the same way.
		ScriptManager.ExecFunc(34);
		yield return null;
        yield break;
    }
	
	
	
	
	
	// バーへ
	// 入店アイベ
    IEnumerator RSPFUNC_HQBARIN()
    {
		FlagManager.SetValue( 0 , 53 );
		SystemWindowManager.SetLocation( "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" );
		SystemWindowManager.ScreenOut();
		SystemWindowManager.CurtainOpenB();
		yield return null;
		// Unlike the previous function, the minimap is loaded here without changing allocation
		// mode or position.
		MiniMapWindowManager.MiniMap( MapDefine.eMap._51 );
		yield return null;
		SolneVik.Window3DGeneric< int >.CreateB( "RSP_U_BAR_ROOM" );
		yield return null;
		BGMManager.Create( "U1BGM6" );
		BGMManager.Get( "U1BGM6" ).Open();
		Common.WindowGeneric< int >.SetWH( 288 , 232 );
		yield return null;
		SolneVik.Window3DGeneric< int >.CameraPlay( 5 );
		Common.WindowGeneric< int >.OpenB();
		yield return null;
		BGMManager.Get( "U1BGM6" ).BGM_FadeIn( 1 , 127 );
		SystemWindowManager.SetLocation( "ADD_24" , "ADD_D4" , "ADD_06_3" , "NO_LOCINFO" );
		SystemWindowManager.ScreenIn();
		JimakuManager.SetLocation( "JIMAKU_42_1" , "JIMAKU_42_2" , "JIMAKU_42_3" , "JIMAKU_NODISP" , true );
		yield return null;
		// TK and BT lines alternate, with suffixes from 0000 to 0040.
		MessageWindowManager.Speak("SRF_TK_S02T590_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S02T590_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T590_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S02T590_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T590_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S02T590_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T590_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S02T590_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T590_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S02T590_0040");
		yield return null;
		// This scene ends with a screen fade-out rather than a curtain close. The location is then
		// cleared and the screen put out again, matching the state set at the start.
		BGMManager.Get("U1BGM6").FadeOut( 60 , 127 );
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		SystemWindowManager.SetLocation( "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" );
		SystemWindowManager.ScreenOut();
		Common.WindowGeneric< int >.CloseB();
		yield return null;
		SolneVik.Window3DGeneric< int >.Destroy( "RSP_U_BAR_ROOM" );
		BGMManager.Get("U1BGM6").Stop();
		BGMManager.Get("U1BGM6").Close();
		BGMManager.Close("U1BGM6");
		ScriptManager.ExecFunc(35);
		yield return null;
        yield break;
    }
	
	
	
	
	
	// ビル前
	// 来訪者アイベ
    IEnumerator RSPFUNC_BILLMAE()
    {
		//EVENTCALL回避
		FlagManager.SetValue( 0 , 61 );	
		// U1BGM9 is created and opened here but released only in RSPFUNC_BILLIN2. RSPFUNC_BILLIN
		// fades it out and back in without closing it.
		BGMManager.Create( "U1BGM9" );
		BGMManager.Get( "U1BGM9" ).Open();
		// Camera 1 is started and at once paused, so it holds still while the screen fades in and
		// the window opens. It resumes after that.
		SolneVik.Window3DGeneric< int >.CameraPlay( 1 );
		SolneVik.Window3DGeneric< int >.CameraPause( true );
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		Common.WindowGeneric< int >.OpenB();
		yield return null;
		SolneVik.Window3DGeneric< int >.CameraPause( false );
		JimakuManager.SetLocation( "JIMAKU_43_1" , "JIMAKU_43_2" , "JIMAKU_NODISP" , "JIMAKU_NODISP" , false );
		while( SolneVik.Window3DGeneric< int >.IsCameraMove() ) yield return null;
		// The music fades in, and camera 0 starts, only after the camera 1 move has finished.
		BGMManager.Get( "U1BGM9" ).BGM_FadeIn( 650 , 127 );
		SolneVik.Window3DGeneric< int >.CameraPlay( 0 );
		while( JimakuManager.CheckJimaku() ) yield return null;
		while( SolneVik.Window3DGeneric< int >.IsCameraMove() ) yield return null;
		// The window closes only after both the subtitles and the camera 0 move are done.
		Common.WindowGeneric< int >.CloseB();
		yield return null;
		// The 3D scene is swapped for RSP_U_TKO_ROOM2. It stays alive through the next two
		// functions.
		SolneVik.Window3DGeneric< int >.Destroy( "RSP_U_TYFOON_BILL" );
		SolneVik.Window3DGeneric< int >.CreateB( "RSP_U_TKO_ROOM2" );
		yield return null;
		// The new scene is hidden while the location and window size are set, and is made visible
		// just before the window opens.
		SolneVik.Window3DGeneric< int >.CameraSetField( 1024 );
		SolneVik.Window3DGeneric< int >.Visible( "RSP_U_TKO_ROOM2" , 0 );
		SystemWindowManager.SetLocation( "ADD_24" , "ADD_D4" , "ADD_01_3" , "ADD_01_4" );
		SystemWindowManager.ScreenIn();
		Common.WindowGeneric< int >.SetWH( 288 , 232 );
		yield return null;
		SolneVik.Window3DGeneric< int >.Visible( "RSP_U_TKO_ROOM2" , 1 );
		Common.WindowGeneric< int >.OpenB();
		yield return null;
		//会話してもらう場所
		JimakuManager.SetLocation( "JIMAKU_NODISP" , "JIMAKU_NODISP" , "JIMAKU_TKROOM" , "JIMAKU_NODISP" , true );
		yield return null;
		// Control passes to the menu rather than to ExecFunc. This coroutine simply finishes after
		// the next step.
		SilverMenu.Menu.OperateEnable( null );
		yield return null;
    }
	
	
	
	
	
	// 来訪者アイベ
    IEnumerator RSPFUNC_BILLIN()
    {
		// U1BGM9 is only faded here, not stopped, because it is faded back in at the end of this
		// function.
		FlagManager.SetValue( 0 , 612 );
		BGMManager.Get( "U1BGM9" ).FadeOut( 60 , 127 );
		SilverMenu.Menu.OperateDisableB( null );
		yield return null;
		Common.WindowGeneric< int >.CloseB();
		yield return null;
		//Element-9からダイレクトメール
		MessageWindowManager.SetSrfWinMaxSize( 288 , 335 );
		// U1BGMP is fetched by name rather than created, unlike the other tracks in these
		// functions.
		BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 1 , 127 );
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait( 100 );
		yield return null;
		// Auto display is turned on before the mail list is opened with a receive count of 2. It
		// is turned off again once mail 62 has been handled.
		DesktopManager.SetRMailAutoDispFlag( true );
		DesktopManager.SetReceiveRMailNum( 2 );
		DesktopManager.RMailDblClickB();
		yield return null;
		SystemManager.TimeWait( 50 );
		yield return null;
		// Mail 62 is opened, and the coroutine waits until event state 62 reports false.
		MailManager.DblClick( 62 );
		yield return null;
		while( ScriptManager.GetEventState( 62 ) ) yield return null;
		DesktopManager.SetRMailAutoDispFlag( false );
		DesktopManager.RMailCloseB();
		yield return null;
		
		//Element-9からのメルを開いたらイベント
		ScriptManager.EventCall( 93 );
		yield return null;
		while( ScriptManager.GetEventState( 93 ) ) yield return null;
		
		BGMManager.Get( "U1BGMP" ).FadeOut( 60 , 127 );
		Common.WindowGeneric< int >.OpenB();
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		BGMManager.Get( "U1BGM9" ).BGM_FadeIn( 1 , 127 );
		// The menu is enabled again, giving the same end state as RSPFUNC_BILLMAE.
		SilverMenu.Menu.OperateEnable( null );
		yield return null;
	}
	
	
	
	
	
	// 来訪者イベ
    IEnumerator RSPFUNC_BILLIN2()
    {
		FlagManager.SetValue( 0 , 613 );
		// VS04 is created while the menu is disabled. The main window then shrinks to 156 wide,
		// and VS04 moves to (176, 56) with its effects on the right.
		VisualSceneManager.Create( "VS04" );
		SilverMenu.Menu.OperateDisableB( null );
		yield return null;
		Common.WindowGeneric< int >.Size( 156 , 232 );
		VisualSceneManager.OpenB( "VS04" );
		yield return null;
		VisualSceneManager.SetAllocMode( "VS04" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		VisualSceneManager.SetFXPos( "VS04" , FilmWindowBase.FX_POS.FX_RIGHT );
		VisualSceneManager.MoveB( "VS04" , 176 , 56 );
		MessageWindowManager.Speak("SRF_TK_S02T600_0000");
		yield return null;
		BGMManager.Get( "U1BGM9" ).FadeOut( 60 , 127 );
		SystemWindowManager.CurtainCloseB();
		yield return null;
		// The main window returns to 288 wide before VS04 is reset to its automatic settings and
		// destroyed.
		Common.WindowGeneric< int >.SizeB( 288 , 232 );
		VisualSceneManager.SetAllocMode( "VS04" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		VisualSceneManager.CloseB( "VS04" );
		yield return null;
		VisualSceneManager.SetFXPos( "VS04" , FilmWindowBase.FX_POS.FX_AUTO );
		VisualSceneManager.Destroy( "VS04" );	
		Common.WindowGeneric< int >.CloseB();
		yield return null;
		// The scene and U1BGM9 are released here, ending the resources that RSPFUNC_BILLMAE
		// opened.
		SolneVik.Window3DGeneric< int >.Destroy( "RSP_U_TKO_ROOM2" );
		BGMManager.Get( "U1BGM9" ).Stop();
		BGMManager.Get( "U1BGM9" ).Close();
		BGMManager.Close( "U1BGM9" );
		ScriptManager.ExecFunc( 39 );
		yield return null;
        yield break;
    }
}
