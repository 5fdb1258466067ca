/*
 * Runs this chapter's cutscene coroutines: an opening scene before play starts, a one-time
 * cutscene after everything is finished, a closing scene that ends in a full-screen video and
 * scenario clear, and an endless flush loop on a visual window. Each step drives shared managers
 * for 3D scenes, visual windows, message windows, faces, the screen and BGM. Almost every call is
 * followed by yield return null, so each step gets a frame before the next one starts. Global flag
 * 2 links the two later coroutines: AfterAll plays only while the flag is false and then sets it,
 * and FadeInTrap plays only once it is true. DEC_SCN_KSY_ROOM is rebuilt hidden by AfterAll, shown
 * at its end and destroyed by FadeInTrap, so those two coroutines must run in that order.
 */
using UnityEngine;
using System.Collections;
 
public partial class DecScript : MonoBehaviour , ISilverChapter 
{
	//--------------------------------------------------------------------------------------------------
	// 全部終わった後
	//--------------------------------------------------------------------------------------------------
	IEnumerator AfterAll()
	{
		// バット小屋 CG
		if( FlagManager.GetFlag( 2 ) == false ) 
		{
			// The body runs only while flag 2 is false. Once the flag is set further down, calling
			// AfterAll again falls straight to yield break, and FadeInTrap, which needs the flag
			// to be true, becomes active.
			SilverMenu.Menu.CameraMoveCancel() ;
			VisualSceneManager.Create( "VS_P07S01" ) ;
			SolneVik.Window3D.CameraPlay( 2 ) ;
			// One frame is yielded before polling, so CameraPlay(2) has a frame to take effect
			// before IsCameraMove is first checked. The loop then waits one frame at a time until
			// the camera stops.
			yield return null ;
			while( SolneVik.Window3D.IsCameraMove() == true )
			{
				yield return null ;
			}
			
			SilverMenu.Menu.OperateDisableB() ;
			yield return null ;
			// TimeWait counts frames, as the later comment on TimeWait(10) shows, and each wait is
			// followed by a yield.
			SystemManager.TimeWait( 60 ) ;
			yield return null ;
			// The flag is set before any scene is built, so an interruption after this point will
			// not replay the cutscene.
			FlagManager.SetFlag( 2 , true ) ;
			Common.Window.CloseB() ;
			yield return null ;
			
			// The room scene is torn down here and recreated hidden later, so it does not exist
			// during the building and hospital shots.
			SolneVik.Window3D.Destroy( "DEC_SCN_KSY_ROOM" ) ;

			SoundPlayer.PlayOnceSE( "XA_RINCH06" ,  1 ) ;
			
			
			// 解説窓作成
			VisualSceneManager.SetAllocMode( "VS_P07S01" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE ) ;
			// While allocation is disabled, animation set 1 is applied and the window is sized to
			// match it and placed at (140, 56). Allocation is enabled again before the 3D shots.
			VisualSceneManager.SetAnimation( "VS_P07S01" , 0 , 1 ) ;
			VisualSceneManager.WindowAdjustTexSize( "VS_P07S01" , 1 ) ;
			// Starts a script event that runs while this visual window is shown.
			ScriptManager.EventCall( DecConst.P07S01_KAMUI_FADE_EVENT ) ;	// 桐島のアニメ
			VisualSceneManager.SetXY( "VS_P07S01" , 140 , 56 ) ;
			VisualSceneManager.OpenB( "VS_P07S01" ) ;
			yield return null ;
			
			// ビル作成
			SolneVik.Window3D.CreateB( "DEC_SCN_24_BILL" ) ;
			// Each 3D scene is created, given a frame, and then hidden with Visible(…, 0). This
			// lets both scenes be built up front and revealed one at a time by their own camera
			// shots.
			yield return null ;
			SolneVik.Window3D.Visible( "DEC_SCN_24_BILL" , 0 ) ;
			
			
			// 病院作成
			SolneVik.Window3D.CreateB( "DEC_SCN_24" ) ;
			yield return null ;
			SolneVik.Window3D.Visible( "DEC_SCN_24" , 0 ) ;

			// Holds the opened visual window for 300 frames before the 3D shots start.
			SystemManager.TimeWait( 300 ) ;
			yield return null ;

			
			
			// ビルにカメラ
			VisualSceneManager.SetAllocMode( "VS_P07S01" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE ) ;
			// Clears all four location fields and takes the system screen out before the window is
			// resized to 240×224 for the building shot.
			SystemWindowManager.SetLocation( "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" ) ;
			SystemWindowManager.ScreenOut() ;
			Common.Window.SetWH( 240 , 224 ) ;
			SolneVik.Window3D.CameraSetField( 1024 ) ;
			yield return null ;
			// The building is shown only after the camera field is set and a frame has passed.
			// Camera 3 then plays while the window opens.
			SolneVik.Window3D.Visible( "DEC_SCN_24_BILL" , 1 ) ;
			SolneVik.Window3D.CameraPlay( 3 ) ;
			Common.Window.OpenB() ;
			yield return null ;
			SystemManager.TimeWait( 300 ) ;
			yield return null ;
			// カメラ終了
			
			Common.Window.CloseB() ;
			yield return null ;
			// The building is destroyed only after its window has closed. The hospital scene built
			// earlier stays hidden until it is shown below.
			SolneVik.Window3D.Destroy( "DEC_SCN_24_BILL" ) ;

			
			// 病院にカメラ
			Common.Window.SetWH( 240 , 224 ) ;
			SolneVik.Window3D.CameraSetField( 1024 ) ;
			yield return null ;
			// The hospital stays visible under camera 5 for the whole dialogue that follows.
			SolneVik.Window3D.Visible( "DEC_SCN_24" , 1 ) ;
			SolneVik.Window3D.CameraPlay( 5 ) ;
			Common.Window.OpenB() ;
			yield return null ;
			
			// Speak takes a line key, and every line is followed by a frame yield. The keys
			// interleave three speaker prefixes in scenario order, so adding or reordering lines
			// means editing this sequence directly.
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0000");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0000");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0010");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0010");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0020");
			yield return null ;
			MessageWindowManager.Speak("SRF_HS_S01P07S01_0000");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0020");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0030");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0030");
			yield return null ;
			MessageWindowManager.Speak("SRF_HS_S01P07S01_0010");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0040");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0040");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0050");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0050");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0060");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0060");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0070");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0070");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0080");
			yield return null ;
			MessageWindowManager.Speak("SRF_HS_S01P07S01_0020");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0080");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0090");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0090");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0100");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0100");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0110");
			yield return null ;
			MessageWindowManager.Speak("SRF_HS_S01P07S01_0030");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0110");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0120");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0120");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0130");
			yield return null ;
			MessageWindowManager.Speak("SRF_HS_S01P07S01_0040");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0140");
			yield return null ;
			
			// The room is rebuilt now but kept hidden. It is ready to be revealed at the end of
			// this cutscene, and it still exists when FadeInTrap destroys it.
			SolneVik.Window3D.CreateB( "DEC_SCN_KSY_ROOM" ) ;
			yield return null ;
			SolneVik.Window3D.Visible( "DEC_SCN_KSY_ROOM" , 0 ) ;
			
			ScriptManager.EventStop( 87 ) ;	// 桐島のアニメ
			
			// 解説窓終了
			VisualSceneManager.CloseB( "VS_P07S01" ) ;
			yield return null ;
			Common.Window.CloseB() ;
			yield return null ;
			
			// After the hospital window closes, its scene is destroyed. The visual window is then
			// switched to animation set 2, resized to match, and flushed in before it reopens for
			// the second dialogue block.
			SolneVik.Window3D.Destroy( "DEC_SCN_24" ) ;
			VisualSceneManager.StopCoroutine( "VS_P07S01" ); //おまじない
			VisualSceneManager.SetAnimation( "VS_P07S01" , 0 , 2 ) ;
			VisualSceneManager.WindowAdjustTexSize( "VS_P07S01" , 2 ) ;
			VisualSceneManager.FlushIn( "VS_P07S01" , 1 , true ) ;
			yield return null ;
			VisualSceneManager.OpenB( "VS_P07S01" ) ;
			yield return null ;
			                               
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0150");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0130");
			yield return null ;
			MessageWindowManager.Speak("SRF_HS_S01P07S01_0050");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0140");
			yield return null ;
			MessageWindowManager.Speak("SRF_HS_S01P07S01_0060");
			yield return null ;
			MessageWindowManager.Speak("SRF_NK_S01P07S01_0160");
			yield return null ;
			MessageWindowManager.Speak("SRF_MR_S01P07S01_0150");
			yield return null ;
			VisualSceneManager.CloseB( "VS_P07S01" ) ;
			yield return null ;
			VisualSceneManager.Destroy( "VS_P07S01" ) ;
			
			
			
			// The 60-frame wait matches the 60-frame fade, so the track is stopped only after it
			// has faded out. It is then stopped, its handle closed and its name closed in
			// BGMManager, in that order.
			BGMManager.Get( "1BGM8" ).FadeOut( 60 , 127 ) ;
			SystemManager.TimeWait( 60 ) ;
			yield return null ;
			BGMManager.Get( "1BGM8" ).BGM_Stop( ) ;
			BGMManager.Get( "1BGM8" ).Close() ;
			BGMManager.Close( "1BGM8" ) ;

			// 病室
			Common.Window.SetWH( 288 , 232 ) ;
			// The window returns to 288×232, the size BeforeChapterStart uses, before the hidden
			// room is revealed under camera 3.
			SolneVik.Window3D.CameraSetField( 1024 ) ;
			SystemManager.TimeWait( 8 ) ;
			yield return null ;
			SolneVik.Window3D.Visible( "DEC_SCN_KSY_ROOM" , 1 ) ;
			SolneVik.Window3D.CameraPlay( 3 ) ;
			Common.Window.OpenB() ;
			yield return null ;
			// The location strings are set before ScreenIn so the system screen comes back showing
			// them. After that the camera view point is set.
			SystemWindowManager.SetLocation( "STR_24WARD" , "STR_AREA_E4" , "STR_IMM_HOSPITAL" , "STR_SHELTER" ) ;
			SystemWindowManager.ScreenIn() ;
			SolneVik.Window3D.CameraSetViewPoint(2 , 2 );
			yield return null ;
			
			// **　BGM変更
			BGMManager.Get( "1BGM7" ).BGM_Play() ;
			
			// These symbol settings follow the start of 1BGM7, which keeps playing until
			// FadeInTrap fades it out.
			SilverMenu.Menu.SetViewPointSymbolDisp( 2 , 0 );
			SilverMenu.Menu.SetViewPointSymbolDisp( 0 , 1 );
			yield return null ;
			
			// Player control, disabled near the start of the cutscene, is returned only here at
			// its end.
			SilverMenu.Menu.OperateEnableB() ;
			yield return null ;
		}

		// Reached directly when flag 2 is already set, so a repeat call does nothing.
		yield break ;
	}

	/// <summary>
	/// Resets value 13 to 0, then flushes VS_P07S01 out and in forever. Each half lasts 63 frames
	/// plus an 8-frame gap, so one full cycle is 63+8+63+8 = 142 frames. The loop has no exit, so
	/// it runs until the coroutine is stopped from outside.
	/// </summary>
	IEnumerator FlashLoop()
	{
		FlagManager.SetValue( 13 , 0 ) ;

		while( true )
		{
			VisualSceneManager.FlushOut( "VS_P07S01" , 63 ,  true ) ;
			SystemManager.TimeWait( 63 ) ;
			yield return null ;
			SystemManager.TimeWait( 8 ) ;
			yield return null ;
			VisualSceneManager.FlushIn( "VS_P07S01" , 63 ,  true ) ;
			SystemManager.TimeWait( 63 ) ;
			yield return null ;
			SystemManager.TimeWait( 8 ) ;
			yield return null ;
		}
	}
	
	
	//--------------------------------------------------------------------------------------------------
	// フェードイントラップ
	//--------------------------------------------------------------------------------------------------

	IEnumerator FadeInTrap()
	{
		// Does nothing unless AfterAll has set flag 2. Operation stays disabled through the rest
		// of the sequence, which ends in the chapter end, the video and the scenario clear.
		if( FlagManager.GetFlag( 2 ) == true ) 
		{
			SilverMenu.Menu.OperateDisableB() ;
			yield return null ;
			// The second visual scene is created before the two opening lines but is opened only
			// after the common window has closed.
			VisualSceneManager.Create( "VS_P07S01_2" ) ;
			MessageWindowManager.Speak("SRF_SM_S01P07S01_0000");
			yield return null ;
			MessageWindowManager.Speak("SRF_KS_S01P07S01_0000");
			yield return null ;
			Common.Window.CloseB() ;
			yield return null ;
			
			VisualSceneManager.OpenB( "VS_P07S01_2" ) ;
			yield return null ;
			// Lock-on rectangles in the visual window are start plus size: KUSABI covers x 4 to 36
			// and y 103 to 195, and SUMIO covers x 54 to 116 and y 39 to 247.
			FaceManager.SetLockOnFlag( "KUSABI" , true ) ;
			FaceManager.SetLockOnWindow( "KUSABI" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL ) ;
			FaceManager.SetLockOnX( "KUSABI" , 4  ) ;
			FaceManager.SetLockOnY( "KUSABI" , 103   ) ;
			FaceManager.SetLockOnW( "KUSABI" ,  32 ) ;
			FaceManager.SetLockOnH( "KUSABI" , 92 ) ;
			FaceManager.SetLockOnFlag( "SUMIO" , true ) ;
			FaceManager.SetLockOnWindow( "SUMIO" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL ) ;
			FaceManager.SetLockOnX( "SUMIO" , 54  ) ;
			FaceManager.SetLockOnY( "SUMIO" , 39   ) ;
			FaceManager.SetLockOnW( "SUMIO" ,  62 ) ;
			FaceManager.SetLockOnH( "SUMIO" , 208 ) ;


			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE ) ;	// ウィンドウが影響されない様に
			// The message window's anchor alternates between SetDL(16, 440) before each KS line
			// and SetDR(304, 376) before each SM line, so the box changes side with the speaker.
			// Any new line must set its anchor first.
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetDL( 16 , 440 ) ;
			
			
			MessageWindowManager.Speak("SRF_KS_S01P07S01_0010");
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetDR( 304 , 376 ) ;
			MessageWindowManager.Speak("SRF_SM_S01P07S01_0010");
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetDL( 16 , 440 ) ;
			MessageWindowManager.Speak("SRF_KS_S01P07S01_0020");
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetDR( 304 , 376 ) ;
			MessageWindowManager.Speak("SRF_SM_S01P07S01_0020");
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetDL( 16 , 440 ) ;
			MessageWindowManager.Speak("SRF_KS_S01P07S01_0030");
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetDR( 304 , 376 ) ;
			MessageWindowManager.Speak("SRF_SM_S01P07S01_0030");
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetDL( 16 , 440 ) ;
			MessageWindowManager.Speak("SRF_KS_S01P07S01_0040");
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetDR( 304 , 376 ) ;
			MessageWindowManager.Speak("SRF_SM_S01P07S01_0040");
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetDL( 16 , 440 ) ;
			MessageWindowManager.Speak("SRF_KS_S01P07S01_0050");
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetDR( 304 , 376 ) ;
			MessageWindowManager.Speak("SRF_SM_S01P07S01_0050");
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetDL( 16 , 440 ) ;
			MessageWindowManager.Speak("SRF_KS_S01P07S01_0060");
			yield return null ;
	
			// ゆっくりフェードアウト
			VisualSceneManager.SetFadeRGB( "VS_P07S01_2" , 0 , 0 , 0 , 0 ) ;
			// The fade targets RGB 0,0,0 with a last argument of 0, at speed 1. A frame is yielded
			// so the fade can begin, then the loop waits frame by frame until IsFade reports it
			// finished.
			VisualSceneManager.SetFadeSpeed( "VS_P07S01_2" , 0 , 1 ) ;
			yield return null ;
			while( VisualSceneManager.IsFade( "VS_P07S01_2" , 0 ) == true )
			{
				yield return null ;
			}
		
			// The second visual scene is closed before it is destroyed, then a 120-frame pause
			// follows.
			VisualSceneManager.CloseB( "VS_P07S01_2" ) ;			
			yield return null ;
				
			VisualSceneManager.Destroy( "VS_P07S01_2" ) ;
			SystemManager.TimeWait( 120 ) ;
			yield return null ;
		
			// メタルレイン記述
			FaceManager.SetLockOnFlag( "KUSABI" , false ) ;
			// For the last line the window goes back to automatic sizing and is fixed at (116,
			// 220) with allocation off. KUSABI's lock-on is released before the face is given
			// position ID 1, and allocation is re-enabled right after the line.
			MessageWindowManager.SetSrfWinSizeMode( MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE ) ;
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE ) ;	// ウィンドウが影響されない様に
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY( 116 , 220 );
			FaceManager.FaceSetPosID( "KUSABI" , 1 ) ;
			MessageWindowManager.Speak("SRF_KS_S01P07S01_0061");
			yield return null ;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE ) ;
			
			FaceManager.SetLockOnFlag( "SUMIO" , false ) ;
	
			// Releases all five face contacts and destroys the room that AfterAll left visible.
			FaceContact.FaceRelease( "NAKATEGAWA" ) ;
	     	FaceContact.FaceRelease( "MORIKAWA" ) ;
	     	FaceContact.FaceRelease( "HACHISUKA" ) ;
	     	FaceContact.FaceRelease( "SUMIO" ) ;
	     	FaceContact.FaceRelease( "KUSABI" ) ;
		
			SolneVik.Window3D.Destroy( "DEC_SCN_KSY_ROOM" ) ;
	
			// The screen fade is set to 300 frames, and the BGM below also fades over 300 frames
			// with a 300-frame wait, so picture and sound end together.
			SystemWindowManager.SetLocation( "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" ) ;
			SystemWindowManager.ScreenOut( ) ;
			SystemWindowManager.ScreenSetFadeFrame( 300 ) ;
			SystemWindowManager.ScreenFadeOut() ;
			yield return null ;

			// BGM音量下げシーケンスここから
			BGMManager.Get( "1BGM7" ).FadeOut( 300 , 127 ) ;	
			SystemManager.TimeWait( 300 ) ; 
			yield return null ;
			// Uses the same stop, close and name-close order as for 1BGM8 in AfterAll.
			BGMManager.Get( "1BGM7" ).BGM_Stop( ) ;
			BGMManager.Get( "1BGM7" ).Close() ;
			BGMManager.Close( "1BGM7" ) ;
			
			//BGM音を切るだけで少し処理が止まるので10フレームまつ
			SystemManager.TimeWait(10);
			yield return null ;
			// しばらく待つ
			SystemManager.TimeWait(30);
			// After the 10-frame wait for the stall noted above, this further 30-frame pause comes
			// before ChapterEnd.
			yield return null ;
			SystemWindowManager.ChapterEnd() ;
			yield return null ;
			
			//動画
			SilverVideo.Video.LoadB("film2");
			// Video "film2" is loaded, set to full screen and played, and ScenarioClear runs only
			// after the frame yield that follows PlayB.
			yield return null ;
			SilverVideo.Video.SetFullScreen(1);
			SilverVideo.Video.PlayB();
			yield return null ;
			SilverChapter.ChapterManager.ScenarioClear();
			yield return null ;
		}		
		yield break ;
	}
	
	
	
	
	
	
	
	//--------------------------------------------------------------------------------------------------
	// Chapter 01開始直前に表示
	//--------------------------------------------------------------------------------------------------
	
	IEnumerator BeforeChapterStart()
	{
		// Fades the screen in over 120 frames, builds DEC_SCN_BAT_ROOM under camera 0 and opens
		// VS_Mn alongside it. Everything set up here is undone before the method returns: windows
		// closed, scenes destroyed, lock-ons cleared, and the message window returned to automatic
		// size with allocation enabled.
		SystemWindowManager.ScreenSetFadeFrame( 120 ) ;
		SystemWindowManager.ScreenFadeInB() ;
		yield return null ;
		SystemWindowManager.ScreenIn() ;
		SolneVik.Window3D.CreateB( "DEC_SCN_BAT_ROOM" ) ;	// 実際はバットルーム？
		yield return null ;
		Common.Window.SetWH( 288 , 232 ) ;
		SolneVik.Window3D.CameraSetField( 1024 ) ;
		VisualSceneManager.Create( "VS_Mn" ) ;
		SolneVik.Window3D.CameraPlay( 0 ) ;
		Common.Window.OpenB() ;
		yield return null ;
		
		JimakuManager.SetLocation( "Ｍｏｎｄａｙ　２２，Ｍａｒ，１９９９" , "０５：４８　ＰＭ" , "ハラキリ　バッティングセンター" , "ミツダン" , true ) ;
		
		yield return null ;

		// Shrinks the window height from 232 to 146 at the same width of 288 before the message
		// window is placed.
		Common.Window.SizeB( 288 , 146 ) ;
		yield return null ;
		
		
		// For this dialogue the message window is fixed at 246×70 at (37, 206) with pseudo
		// allocation. Both settings are restored after the last line, so an early exit placed in
		// between would leave them changed.
		MessageWindowManager.SetSrfWinSizeMode( MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE ) ;
		MessageWindowManager.SetSrfWinSize( 246 , 70 ) ;
		
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO ) ;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY( 37 , 206 );
		
		VisualSceneManager.OpenB( "VS_Mn" ) ;
		yield return null ;
		
		// Lock-on rectangles are start plus size: MUNAKATA covers x 82 to 118 and y 74 to 116, and
		// KUSABI covers x 167 to 203 and y 68 to 115.
		FaceManager.SetLockOnFlag( "MUNAKATA" , true ) ;
		FaceManager.SetLockOnWindow( "MUNAKATA" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL ) ;
		FaceManager.SetLockOnX( "MUNAKATA" , 82  ) ;
		FaceManager.SetLockOnY( "MUNAKATA" , 74  ) ;
		FaceManager.SetLockOnW( "MUNAKATA" ,  36 ) ;
		FaceManager.SetLockOnH( "MUNAKATA" , 42  ) ;
		FaceManager.SetLockOnFlag( "KUSABI" , true ) ;
		FaceManager.SetLockOnWindow( "KUSABI" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL ) ;
		FaceManager.SetLockOnX( "KUSABI" , 167  ) ;
		FaceManager.SetLockOnY( "KUSABI" , 68  ) ;
		FaceManager.SetLockOnW( "KUSABI" ,  36 ) ;
		FaceManager.SetLockOnH( "KUSABI" , 47 ) ;
		
		// MN and KS lines alternate, starting and ending with MN, with one frame yield after each
		// line.
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0000");
		yield return null ;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0000");
		yield return null ;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0010");
		yield return null ;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0010");
		yield return null ;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0020");
		yield return null ;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0020");
		yield return null ;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0030");
		yield return null ;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0030");
		yield return null ;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0040");
		yield return null ;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0040");
		yield return null ;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0050");
		yield return null ;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0050");
		yield return null ;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0060");
		yield return null ;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0060");
		yield return null ;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0070");
		yield return null ;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0070");
		yield return null ;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0080");
		yield return null ;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0080");
		yield return null ;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0090");
		yield return null ;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0090");
		yield return null ;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0100");
		yield return null ;
		
		MessageWindowManager.SetSrfWinSizeMode( MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE ) ;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE ) ;

		
		FaceManager.SetLockOnFlag( "MUNAKATA" , false ) ;
		FaceManager.SetLockOnFlag( "KUSABI" , false ) ;

		
		// Each window is closed before its scene is destroyed, the same close-then-destroy order
		// used throughout these coroutines.
		VisualSceneManager.CloseB( "VS_Mn" ) ;
		yield return null ;
		VisualSceneManager.Destroy( "VS_Mn" ) ;
		Common.Window.CloseB() ;
		yield return null ;
		SolneVik.Window3D.Destroy( "DEC_SCN_BAT_ROOM" ) ;
		
		// Takes the system screen out with no further yield, and the coroutine ends immediately
		// after.
		SystemWindowManager.ScreenOut( ) ;
		yield break ;
	}
}
