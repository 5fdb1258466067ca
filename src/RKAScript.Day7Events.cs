/*
 * Scripted scene sequences are written as coroutines: each method issues a batch of calls to
 * static managers, then yields so the caller resumes it step by step. Where the next step depends
 * on something finishing, the code polls in a loop and yields each pass; it checks
 * ScriptManager.GetEventState, camera motion, the mailer state or FlagManager FLAG_4. The methods
 * share state through FlagManager values and flags, and through named resources: "RKA_SC_TKOR_D"
 * and "U1BGMM5" are left open by Event_001 and Event_007 and released by Event_008 and Event_009,
 * which never create them. Most methods end by handing control on via ScriptManager.ExecFunc or by
 * re-enabling menu operation.
 */
using UnityEngine;
using System.Collections;
using Common;

public partial class RKAScript : MonoBehaviour , ISilverChapter
{
	public IEnumerator Event_000()
	{
		// The message window cap is set to 280 by 338 while mail is shown. It is reset to the
		// default only around each Speak call and set again before the next mail view.
		MessageWindowManager.SetSrfWinMaxSize( 280, 338 );
		DesktopManager.OpenB();
		yield return null;

		DesktopManager.SetRMailAutoDispFlag( true );
		DesktopManager.SetReceiveRMailNum( 3 );
		DesktopManager.RMailDblClickB();
		yield return null;

		MailManager.DblClick( 88 );
		yield return null;

		// Waits until event 88 reports false. The loop runs once per resume, so a long mail event
		// simply extends the coroutine.
		while( ScriptManager.GetEventState( 88 ) != false )
		{
			yield return null;
		}

		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak( "SRF_TK_S04T410_0000" );
		yield return null;

		MessageWindowManager.SetSrfWinMaxSize( 280, 338 );
		// Auto-display is switched off again before the mail view closes, so it stays on only for
		// the receive step above.
		DesktopManager.SetRMailAutoDispFlag( false );
		DesktopManager.RMailCloseB();
		yield return null;

		DesktopManager.OpenB();
		yield return null;

		DesktopManager.TMailDblClickB( 89 );
		yield return null;

		// Same wait as for mail 88, here on event 89 opened from the desktop.
		while( ScriptManager.GetEventState( 89 ) != false )
		{
			yield return null;
		}

		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak( "SRF_TK_S04T420_0000" );
		yield return null;

		// FLAG_0 is the only flag this sequence sets, and it happens only after both mail events
		// and both lines have finished.
		FlagManager.SetFlag( FlagManager.Flag.FLAG_0, true );
		yield return null;
	}


    public IEnumerator Event_001()
	{
		// Map 7, room 1, floor 0, scene 1 are recorded first, and FLAG_0 to FLAG_3 are cleared.
		// The scene-opening code below then starts from a known flag state.
		FlagManager.SetValue( FlagManager.ValueId.FLAG_MAP_ID, 7 );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_ROOM_ID, 1 );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_FLOOR_ID, 0 );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_SCENE_ID, 1 );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_0, false );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_1, false );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_2, false );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_3, false );
		VisualSceneManager.Create("VS01");
       	BGMManager.Create("U1BGMM5");
       	BGMManager.Get("U1BGMM5").Open();
		// Scene creation, BGM open and VS01 creation all happen before the first yield, so they
		// are in place when the curtain opens.
		SolneVik.Window3DGeneric<int>.CreateB( "RKA_SC_TKOR_D" );
		yield return null;

        SolneVik.Window3DGeneric<int>.CameraSetField( 1024 );
        SystemWindowManager.CurtainOpenB();
        yield return null;

		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME" );
       	BGMManager.Get("U1BGMM5").BGM_Play();
		// The camera table is started and paused at once. The camera holds still while the window
		// opens from a faded-out state (FadeOut(1), then FadeIn(10)), and only moves once it is
		// unpaused below.
		SolneVik.Window3DGeneric<int>.CameraPlay( 3, 0.0f );
		SolneVik.Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.SetWH( 288, 232 );
		Common.WindowGeneric<int>.FadeOut(1);
		yield return null;

		Common.WindowGeneric<int>.OpenB();
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		// A second empty yield adds one more resume step before the fade-in starts.
		yield return null;

		Common.WindowGeneric<int>.FadeIn(10);
		SystemManager.TimeWait(60);
		yield return null;

		//カメラ演出開始
		SolneVik.Window3DGeneric<int>.CameraPause(false);
		// The line at 104 is spoken only after the camera reports it has stopped moving.
		while( SolneVik.Window3DGeneric<int>.IsCameraMove() != false )
		{
			yield return null;
		}
		//トッキー
		MessageWindowManager.Speak( "SRF_TK_S04T370_0000" );
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		//カメラテーブルを延長
		SolneVik.Window3DGeneric<int>.CameraPlay( 4, 0.0f );
		JimakuManager.SetLocation( "S7_1_1", "S7_1_2", "S1_1_3", "JIMAKU_NODISP",true );
		yield return null;

		SystemManager.TimeWait(30);
		yield return null;

		SoundPlayer.PlayOnceSE( "SE_ZIPPO",1f,1.0f );
		// VS01 is opened, held through two timed waits and the two sound effects, closed, and
		// destroyed after one more yield. Create, OpenB, CloseB and Destroy always come in that
		// order.
		VisualSceneManager.OpenB("VS01");
		yield return null;

		SystemManager.TimeWait(90);
		yield return null;

		SoundPlayer.PlayOnceSE( "SE_IKI_HAKU",1f,1.0f );
		SystemManager.TimeWait(180);
		yield return null;

		VisualSceneManager.CloseB("VS01");
		yield return null;

		VisualSceneManager.Destroy("VS01");
		//カメラテーブルを戻す
		SolneVik.Window3DGeneric<int>.CameraPlay( 2, 0.0f );
		//カメラ演出が終るまで待つ
		while( SolneVik.Window3DGeneric<int>.IsCameraMove() != false )
		{
			yield return null;
		}
		// Only FLAG_0 and FLAG_1 are cleared here. FLAG_2 and FLAG_3 keep the false values set at
		// the start.
		FlagManager.SetFlag( FlagManager.Flag.FLAG_0, false );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_1, false );
        // The 3D scene and U1BGMM5 are not released here and remain open after operation is
        // re-enabled.
        SilverMenu.Menu.OperateEnableB( null );          // 操作可にする☆
        yield return null;
    }


    public IEnumerator Event_002()
	{
        // Window allocation for the minimap is disabled while it is positioned and the curtain
        // opens. It is enabled again at 162, after the 3D scene exists.
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        MiniMapWindowManager.SetXY(16,56);
        SystemWindowManager.CurtainOpenB();
        yield return null;

        MiniMapWindowManager.MiniMap( MapDefine.eMap._17 );
        yield return null;

        SolneVik.Window3DGeneric<int>.CreateB( "RKA_SC_PSYCHO_D" );
        yield return null;

        Common.WindowGeneric<int>.SetWH( 288, 232 );
		SolneVik.Window3DGeneric<int>.CameraSetField( 1024 );
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME" );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_MAP_ID, 7 );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_ROOM_ID, 3 );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_FLOOR_ID, 0 );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_SCENE_ID, 1 );
		// Unlike Event_001, this sequence sets all four flags true and uses room 3.
		FlagManager.SetFlag( FlagManager.Flag.FLAG_0, true );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_1, true );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_2, true );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_3, true );

        //BGM☆
       	BGMManager.Create("U1BGMM5");
       	BGMManager.Get("U1BGMM5").Open();

        VisualSceneManager.Create("VS01");
		SolneVik.Window3DGeneric<int>.CameraSetField( 1024 );
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPlay( 1, 0.0f );
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPause(false);
       	// 120*3 evaluates to 360 and is passed as the first fade-in argument alongside 127.
       	BGMManager.Get("U1BGMM5").BGM_FadeIn(120*3, 127);
		JimakuManager.SetLocation( "S1_2_1", "S7_3_2", "JIMAKU_NODISP", "JIMAKU_NODISP",true );
		yield return null;

		Common.WindowGeneric<int>.CloseB();
		yield return null;

		// The scene swap destroys the old scene before creating the new one. It yields before
		// configuring the camera and visibility of the newly created scene.
		SolneVik.Window3DGeneric<int>.Destroy( "RKA_SC_PSYCHO_D" );
		SolneVik.Window3DGeneric<int>.CreateB( "RKA_SC_TKOR_D" );
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraSetField( 1024 );
		SolneVik.Window3DGeneric<int>.Visible("RKA_SC_TKOR_D",0);
		SolneVik.Window3DGeneric<int>.Visible("RKA_SC_TKOR_D",1);
		yield return null;

		Common.WindowGeneric<int>.SetWH( 288, 232 );
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "S1_1_3", "JIMAKU_NODISP",true );
		yield return null;

		Common.WindowGeneric<int>.CloseB();
		yield return null;

       	BGMManager.Get("U1BGMM5").FadeOut(120,127);
        BGMManager.Get("U1BGMP").BGM_FadeIn(120,127);	//待機BGM
        DesktopManager.OpenB();
        yield return null;

        DesktopManager.MemoDblClickB( 90, false );
        yield return null;

        // Each memo view is waited on twice: first until the mailer reaches Closed, then until the
        // memo's event state turns false. For memo 90, the window cap is set between the two
        // waits.
        while( DesktopManager.GetMailerState() != DesktopManager.State.Closed  ) 
		{
			yield return null;
		}
		MessageWindowManager.SetSrfWinMaxSize(280,338);

        while( ScriptManager.GetEventState( 90 ) != false )
		{
			yield return null;
		}

		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak( "SRF_TK_S04T450_0000" );
        yield return null;

		MessageWindowManager.SetSrfWinMaxSize(280,338);
        DesktopManager.OpenB();
        yield return null;

        DesktopManager.TMailDblClickB( 91 );
        yield return null;

        while( ScriptManager.GetEventState( 91 ) != false )
		{
			yield return null;
		}
        DesktopManager.OpenB();
        yield return null;

        DesktopManager.MemoDblClickB( 92, false );
        yield return null;

        while( DesktopManager.GetMailerState() != DesktopManager.State.Closed  )
		{
			yield return null;
		}
        while( ScriptManager.GetEventState( 92 ) != false )
		{
			yield return null;
		}
		MessageWindowManager.SetSrfWinDefMaxSize();
		// The window is reopened for the second VS01 showing, which repeats the timing used in
		// Event_001: 30, then 90, then 180.
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		SystemManager.TimeWait(30);
		yield return null;

		SoundPlayer.PlayOnceSE( "SE_ZIPPO",1f,1.0f );
		VisualSceneManager.WindowAdjustTexSize("VS01",0);
		VisualSceneManager.OpenB("VS01");
		yield return null;

		SystemManager.TimeWait(90);
		yield return null;

		SoundPlayer.PlayOnceSE( "SE_IKI_HAKU",1f,1.0f );
		SystemManager.TimeWait(180);
		yield return null;

		VisualSceneManager.CloseB("VS01");
		yield return null;

		VisualSceneManager.Destroy("VS01");
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		Common.WindowGeneric<int>.CloseB();
		yield return null;

        // FLAG_4 is cleared before event 7 is called. Otherwise a true value left from earlier
        // would end the wait loop below at once. The loop then expects something run by that event
        // to set FLAG_4 true again.
        FlagManager.SetFlag( FlagManager.Flag.FLAG_4, false );
        ScriptManager.EventCall( 7 );
        yield return null;

        // 会話終了まで待機
        while( FlagManager.GetFlag( FlagManager.Flag.FLAG_4 ) == false )
		{
			yield return null;
		}

		SolneVik.Window3DGeneric<int>.Destroy( "RKA_SC_TKOR_D" );
        // U1BGMM5 is stopped, closed through its instance, then closed by name in the manager.
        // U1BGMP fades out over 60 while the curtain closes, and is stopped after the yield.
        BGMManager.Get("U1BGMM5").BGM_Stop();
       	BGMManager.Get("U1BGMM5").Close();
        BGMManager.Close( "U1BGMM5" );
        BGMManager.Get("U1BGMP").FadeOut(60,127);
        SystemWindowManager.CurtainCloseB();
        yield return null;

        BGMManager.Get("U1BGMP").BGM_Stop();
        // ExecFunc(45) runs only after the curtain has closed and all sequence resources are
        // released.
        ScriptManager.ExecFunc(45);
        yield return null;
	}


	/// <summary>
	/// Opens map 7, room 2 with its own BGM "U1BGM2", 3D scene and VS06, and runs two lines around
	/// the VS06 showing. Everything is torn down, the location is reset to NO_LOCINFO and the
	/// curtain closed before ExecFunc(44). FLAG_SCENE_ID is not written here, so it keeps its
	/// previous value.
	/// </summary>
	public IEnumerator Event_006()      // 審査室へ行く☆
	{
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        MiniMapWindowManager.SetXY(90,120);
        SystemWindowManager.CurtainOpenB();
        yield return null;

        MiniMapWindowManager.MiniMap( MapDefine.eMap._06 );
        yield return null;

       	BGMManager.Create("U1BGM2");
       	BGMManager.Get("U1BGM2").Open();
        SolneVik.Window3DGeneric<int>.CreateB( "RKA_SC_24BILL_D" );
        yield return null;

        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAA3", "S_24PRECINCT", "S_FELONIOUS" );

		FlagManager.SetValue( FlagManager.ValueId.FLAG_MAP_ID, 7 );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_ROOM_ID, 2 );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_FLOOR_ID, 0 );
		FlagManager.SetFlag(FlagManager.Flag.FLAG_0,true);
		FlagManager.SetFlag(FlagManager.Flag.FLAG_1,true);
		FlagManager.SetFlag(FlagManager.Flag.FLAG_2,true);
		FlagManager.SetFlag(FlagManager.Flag.FLAG_3,true);

        VisualSceneManager.Create("VS06");
       	BGMManager.Get("U1BGM2").BGM_Play();
		Common.WindowGeneric<int>.SetWH( 288, 232 );
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPlay( 3, 0.0f );	//カメラテーブルをスタート
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		JimakuManager.SetLocation( "S1_2_1", "S7_2_2", "S1_2_3", "JIMAKU_NODISP",true );
		SolneVik.Window3DGeneric<int>.CameraPause(false);
		// The camera is unpaused without a prior CameraPause(true). The loop just waits for table
		// 3 to stop before the narration line.
		while( SolneVik.Window3DGeneric<int>.IsCameraMove() != false )
		{
			yield return null;
		}
		MessageWindowManager.Speak( "SRF_NA_S04T430_0000" );
		yield return null;

		yield return null;

		VisualSceneManager.OpenB("VS06");
		yield return null;

        // Window effects are turned off only for this line and set back to FX_AUTO right after, so
        // later message windows use the automatic setting.
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE) ;
		MessageWindowManager.Speak( "SRF_TK_S04T440_0000" );
		yield return null;

		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO) ;
        VisualSceneManager.CloseB("VS06");
        yield return null;

		VisualSceneManager.Destroy("VS06");
		// Screen-out and clearing the location come before the 3D scene is destroyed and the
		// curtain closes.
		SystemWindowManager.ScreenOut();
     	SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		SolneVik.Window3DGeneric<int>.Destroy( "RKA_SC_24BILL_D" );
        BGMManager.Get("U1BGM2").FadeOut(60,127);
    	SystemWindowManager.CurtainCloseB();
    	yield return null;

        // BGM is stopped and both closes run only after the 60-step fade-out has had the
        // curtain-close yield to play.
        BGMManager.Get("U1BGM2").BGM_Stop();
     	BGMManager.Get("U1BGM2").Close();
       	BGMManager.Close( "U1BGM2" );
		ScriptManager.ExecFunc( 44 );
        yield return null;
	}


    /// <summary>
    /// Follows Event_001 with map 8 and different lines and captions. It waits for camera table 4
    /// to finish before the timed VS01 sequence, so the two no longer overlap.
    /// </summary>
    public IEnumerator Event_007()
	{
		FlagManager.SetValue( FlagManager.ValueId.FLAG_MAP_ID, 8 );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_ROOM_ID, 1 );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_FLOOR_ID, 0 );
		FlagManager.SetValue( FlagManager.ValueId.FLAG_SCENE_ID, 1 );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_0, false );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_1, false );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_2, false );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_3, false );
		VisualSceneManager.Create("VS01");

        //BGM☆
       	BGMManager.Create("U1BGMM5");
       	BGMManager.Get("U1BGMM5").Open();
		SolneVik.Window3DGeneric<int>.CreateB( "RKA_SC_TKOR_D" );
        yield return null;

		SolneVik.Window3DGeneric<int>.CameraSetField( 1024 );
        SystemWindowManager.CurtainOpenB();
        yield return null;

		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME" );
       	BGMManager.Get("U1BGMM5").BGM_Play();
		SolneVik.Window3DGeneric<int>.CameraPlay( 3, 0.0f );	//カメラテーブルをスタート
        SolneVik.Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.SetWH( 288, 232 );
		Common.WindowGeneric<int>.FadeOut(1);
		yield return null;

		Common.WindowGeneric<int>.OpenB();
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		Common.WindowGeneric<int>.FadeIn(10);
		SystemManager.TimeWait(60);
		yield return null;

		//カメラ演出開始
		SolneVik.Window3DGeneric<int>.CameraPause(false);
		while( SolneVik.Window3DGeneric<int>.IsCameraMove() != false )
		{
			yield return null;
		}

		//トッキー
		MessageWindowManager.Speak( "SRF_TK_S04T460_0000" );
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPlay( 4, 0.0f );	//カメラテーブルを延長
		JimakuManager.SetLocation( "S8_1_1", "S8_1_2", "S1_1_3", "JIMAKU_NODISP",true );

		while( SolneVik.Window3DGeneric<int>.IsCameraMove() != false )
		{
			yield return null;
		}

		SystemManager.TimeWait(30);
		yield return null;

		SoundPlayer.PlayOnceSE( "SE_ZIPPO",1f,1.0f );
		VisualSceneManager.OpenB("VS01");
		yield return null;

		SystemManager.TimeWait(90);
		yield return null;

		SoundPlayer.PlayOnceSE( "SE_IKI_HAKU",1f,1.0f );
		SystemManager.TimeWait(180);
		yield return null;

		VisualSceneManager.CloseB("VS01");
		yield return null;

		VisualSceneManager.Destroy("VS01");
		//カメラテーブルを戻す
		SolneVik.Window3DGeneric<int>.CameraPlay( 2, 0.0f );
	
		//カメラ演出が終るまで待つ
		while( SolneVik.Window3DGeneric<int>.IsCameraMove() != false )
		{
			yield return null;
		}

		// As in Event_001, the 3D scene and U1BGMM5 stay open and only FLAG_0 and FLAG_1 are
		// cleared.
		FlagManager.SetFlag( FlagManager.Flag.FLAG_0, false );
		FlagManager.SetFlag( FlagManager.Flag.FLAG_1, false );
        SilverMenu.Menu.OperateEnableB( null );          // 操作可にする☆

        yield return null;
	}
	
	/// <summary>
	/// Closes the open window and hands off to event 7 using the same FLAG_4 protocol as Event_002.
	/// It then releases "RKA_SC_TKOR_D" and U1BGMM5, which must already exist.
	/// </summary>
	public IEnumerator Event_008()
	{
        Common.WindowGeneric<int>.CloseB();
        yield return null;
 
        FlagManager.SetFlag( FlagManager.Flag.FLAG_4, false );
        ScriptManager.EventCall( 7 );
        yield return null;

        // 会話終了まで待機
        while( FlagManager.GetFlag( FlagManager.Flag.FLAG_4 ) == false )
		{
			yield return null;
		}

		SolneVik.Window3DGeneric<int>.Destroy( "RKA_SC_TKOR_D" );
        BGMManager.Get("U1BGMM5").BGM_Stop();
       	BGMManager.Get("U1BGMM5").Close();
        BGMManager.Close( "U1BGMM5" );
        // U1BGMP is stopped at once, with no fade, before the curtain closes. ExecFunc(43) follows
        // one yield later.
        BGMManager.Get("U1BGMP").BGM_Stop();
        SystemWindowManager.CurtainCloseB();
        yield return null;

        ScriptManager.ExecFunc( 43 );
        yield return null;
	}
	
	/// <summary>
	/// Same as Event_008, except that U1BGMM5 is faded out and U1BGMP faded in over 120 before the
	/// event 7 handoff, and control goes to ExecFunc(49).
	/// </summary>
	public IEnumerator Event_009()
	{
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		BGMManager.Get("U1BGMM5").FadeOut(120,127);
        BGMManager.Get("U1BGMP").BGM_FadeIn(120,127);	//待機BGM
        FlagManager.SetFlag( FlagManager.Flag.FLAG_4, false );
        ScriptManager.EventCall( 7 );
        yield return null;

        // 会話終了まで待機
        while( FlagManager.GetFlag( FlagManager.Flag.FLAG_4 ) == false )
		{
			yield return null;
		}
		// Release order matches Event_008: the scene is destroyed, then U1BGMM5 is stopped, closed
		// through its instance and closed by name, and U1BGMP is stopped.
		SolneVik.Window3DGeneric<int>.Destroy( "RKA_SC_TKOR_D" );
        BGMManager.Get("U1BGMM5").BGM_Stop();
       	BGMManager.Get("U1BGMM5").Close();
        BGMManager.Close( "U1BGMM5" );
        BGMManager.Get("U1BGMP").BGM_Stop();
        SystemWindowManager.CurtainCloseB();
        yield return null;

        ScriptManager.ExecFunc( 49 );
       	yield return null;
    }	
}
