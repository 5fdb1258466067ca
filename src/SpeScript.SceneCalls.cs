/*
 * Scripted scene steps run as coroutines: each method is an iterator that makes a batch of calls
 * to static managers (messages, visual scenes, faces, BGM, video, flags, windows) and then yields
 * null, so the caller must step it again before the next batch runs. The methods keep no fields of
 * their own. They coordinate only through the keys and numbers they pass to those managers.
 * Vis_Prc3_3_1 is created and opened in _Spe2_S2_3 but closed and destroyed in _Spe2_S2_4, and the
 * BGM key "2BGM6" is torn down in the first of those and rebuilt at the end of the second, so
 * those two must run in that order. Within a method the recurring order is Create, then OpenB,
 * then later CloseB, a yield, and only then Destroy.
 */
using UnityEngine;
using System.Collections;

public partial class SpeScript : MonoBehaviour, ISilverChapter
{

	// **************************************************
	// シーン別個別呼び出しメソッド
	// **************************************************
	// s2.3 ゲーム性復帰 [プロローグ３] 《光流》親指を立てる@Vis_Prc3_3_1
	public IEnumerator _Spe2_S2_3(){

		// コメント(１
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0000" );

		// Every yield after a Speak suspends the iterator, so the next call waits until the caller
		// resumes it; how long that pause lasts depends on how the enumerator is stepped.
		yield return null;

		// 待機視点指定
		FaceContact.SetStayViewPoint( "MORI", -1 );

		// ＢＧＭ
		BGMManager.Get( "2BGM6" ).BGM_Stop();
		// The "2BGM6" entry is stopped, closed through its instance and then closed in the
		// manager, in that order; _Spe2_S2_4 later recreates the same key with Create, Open and
		// BGM_Play.
		BGMManager.Get( "2BGM6" ).Close();
		BGMManager.Close( "2BGM6" );

		// スクリプト・イベント呼び出し
		ScriptManager.EventCall( 85 );

		// ウィンドウを閉じる
		global::Common.WindowGeneric<int>.CloseB();

		// Event 85 is started above; after this yield the visual scene is created and the loop
		// below then yields one step at a time until GetEventState(85) turns false, so the camera
		// view and window opening only happen once that event has finished.
		yield return null;

		// ビジュアルシーンをロード
		VisualSceneManager.Create( "Vis_Prc3_3_1" );

		while( ScriptManager.GetEventState( 85 ) == true ) yield return null;

		// カメラ視点指定
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint( 3, 3 );

		// ウィンドウを開く
		global::Common.WindowGeneric<int>.OpenB();

		yield return null;

		// コメント(２
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0000" );

		// The reallocation order (UL_UR_DL_DR) and the 180 x 240 size are set before the visual
		// window opens; _Spe2_S2_4 changes them to 288 x 238 and UL_DR_UR_DL after this scene's
		// dialogue.
		yield return null;

		// 重なり順番指定
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR );

		// ウィンドウサイズ変更
		global::Common.WindowGeneric<int>.Size( 180, 240 );

		// ビジュアルウィンドウオープン
		VisualSceneManager.OpenB( "Vis_Prc3_3_1" );

		yield return null;

		// 顔ロックオン
		FaceManager.SetLockOnX( "KOTO", 2 );
		// KOTO's lock-on box is set as origin (2, 2), 92 wide and 252 tall, then enabled and bound
		// to the visual window; it stays on into _Spe2_S2_4, which turns it off only after
		// Vis_Prc3_3_1 has been destroyed.
		FaceManager.SetLockOnY( "KOTO", 2 );
		FaceManager.SetLockOnW( "KOTO", 92 );
		FaceManager.SetLockOnH( "KOTO", 252 );
		FaceManager.SetLockOnFlag( "KOTO", true );
		FaceManager.SetLockOnWindow( "KOTO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL );

		// コメント(３
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0010" );

		yield return null;

		// コメント(４
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0010" );

		yield return null;

		// コメント(５
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0020" );
		
		yield return null;

		// コメント(６
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0030" );

		yield return null;

		// コメント(７
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0020" );

		yield return null;

		// コメント(８
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0040" );

		yield return null;

		// コメント(９
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0030" );

		yield return null;

		// コメント(10
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0050" );

		yield return null;

		// 処理待ち
		SystemManager.TimeWait( 300 );

		// A TimeWait of 300 and one more step come before function 24 is called; the method ends
		// right after that call, leaving Vis_Prc3_3_1 open for _Spe2_S2_4 to close.
		yield return null;

		// スクリプト・関数コール
		ScriptManager.ExecFunc( 24 );
	}

	// s2.3 ゲーム性復帰 [プロローグ３] 《光流》親指を立てる@Vis_Prc3_3_1
	public IEnumerator _Spe2_S2_4(){

		// コメント(１
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0100" );
		
		// Twelve alternating KT and MR lines play here while Vis_Prc3_3_1 from _Spe2_S2_3 is still
		// on screen with KOTO locked on.
		yield return null;

		// コメント(２
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0080" );

		yield return null;

		// コメント(３
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0110" );

		yield return null;

		// コメント(４
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0090" );

		yield return null;

		// コメント(５
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0120" );

		yield return null;

		// コメント(６
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0100" );

		yield return null;

		// コメント(７
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0130" );

		yield return null;

		// コメント(８
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0110" );

		yield return null;

		// コメント(９
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0140" );

		yield return null;

		// コメント(10
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0120" );

		yield return null;

		// コメント(11
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0150" );

		yield return null;

		// コメント(12
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0130" );

		yield return null;

		// ウィンドウサイズ変更
		global::Common.WindowGeneric<int>.Size( 288, 238 );

		// 重なり順番指定
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );

		// 閉じるビジュアルウィンドウ
		VisualSceneManager.CloseB( "Vis_Prc3_3_1" );

		// Destroy comes only after CloseB has had a step, so the window is not disposed while its
		// close is still being started.
		yield return null;

		// ビジュアルシーンディスポーズ
		VisualSceneManager.Destroy("Vis_Prc3_3_1");
		
		// ビジュアルシーンをロード
		FaceManager.SetLockOnFlag( "KOTO", false );
		// KOTO's lock-on is cleared before the second visual scene is created, since the box set
		// in _Spe2_S2_3 was bound to the window of the scene just destroyed; the paper sound plays
		// just before the new window opens.
		VisualSceneManager.Create( "Vis_Win6_P3_3" );

		// 効果音
		SoundPlayer.PlayOnceSE( "SE_PAPER_OPEN", 1f, 1f );

		// ビジュアルウィンドウオープン
		VisualSceneManager.OpenB( "Vis_Win6_P3_3" );

		yield return null;

		// つじつま合わせ
		SystemManager.TimeWait( 60 );

		// For comments 13 to 15 only, the message window's FX position is forced to FX_LEFT; it is
		// switched back to FX_AUTO right after comment 15 and before Vis_Win6_P3_3 closes.
		yield return null;

		// ウィンドウＭＥＳ＿２５６＿４７２のＦＸを左向きに変更
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos( FilmWindowBase.FX_POS.FX_LEFT );

		// コメント(１３
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0140" );

		yield return null;

		// コメント(１４
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0160" );

		yield return null;

		// コメント(１５
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0150" );

		yield return null;

		// ウィンドウＭＥＳ＿２５６＿４７２のＦＸを自動に変更
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos( FilmWindowBase.FX_POS.FX_AUTO );

		// 閉じるビジュアルウィンドウ
		VisualSceneManager.CloseB( "Vis_Win6_P3_3" );

		// After Vis_Win6_P3_3 is gone, MORI and KOTO have placement disabled and are pinned to
		// position IDs 7 and 8 for comments 16 to 22.
		yield return null;

		// ビジュアルシーンディスポーズ
		VisualSceneManager.Destroy("Vis_Win6_P3_3");

		// 顔操作禁止
		FaceManager.FaceSetAllocMode( "MORI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );

		// 顔位置ＩＤ指定
		FaceManager.FaceSetPosID( "MORI", 7 );

		// 顔操作禁止
		FaceManager.FaceSetAllocMode( "KOTO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );

		// 顔位置ＩＤ指定
		FaceManager.FaceSetPosID( "KOTO", 8 );

		// コメント(１６
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0170" );

		yield return null;

		// コメント(１７
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0160" );

		yield return null;

		// コメント(１８
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0180" );

		yield return null;

		// コメント(１９
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0170" );

		yield return null;

		// コメント(２０
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0190" );

		yield return null;

		// コメント(21
		MessageWindowManager.Speak( "SRF_MR_S2P03S03_0180" );

		yield return null;

		// コメント(22
		MessageWindowManager.Speak( "SRF_KT_S2P03S03_0200" );

		yield return null;

		// 顔操作許可
		FaceManager.FaceSetAllocMode( "KOTO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		// Placement for both faces is enabled again only after comment 22, so the pinned positions
		// hold for the whole exchange.
		FaceManager.FaceSetAllocMode( "MORI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );

		// スクリプト・イベント呼び出し
		FaceContact.EventId( "NAKA", 25 );

		// 待機方向・視点指定
		FaceContact.SetStayDirection( "NAKA", 2 );
		// NAKA gets event 25, stay direction 2 and view point 0 here, while _Spe2_S2_3 had set
		// MORI's view point to -1.
		FaceContact.SetStayViewPoint( "NAKA", 0 );

		// ＢＧＭ
		BGMManager.Create( "2BGM6" );
		// The "2BGM6" track stopped in _Spe2_S2_3 is rebuilt: Create registers the key, then Get
		// fetches it for Open and BGM_Play.
		BGMManager.Get( "2BGM6" ).Open();
		BGMManager.Get( "2BGM6" ).BGM_Play();

		// メニューボタンを操作可能に指定
		SilverMenu.Menu.OperateEnableB( null );

		// The menu is made operable before this final step, so it is usable once the scene's last
		// batch has run.
		yield return null;
	}

	public IEnumerator _Spe2_S4(){

		// Flag 15 counts how far NAKA's lines have gone: each call plays the line for its current
		// value and then stores the next value, so calls starting from 0 walk through values 0 to
		// 8 one line at a time.
		switch( FlagManager.GetValue( 15 ) )
		{
			case 0: 		
					// コメント(１
					MessageWindowManager.Speak( "SRF_NK_S2P03S03_0000" );
					yield return null;
					// Every case writes the next value only after its line's yield, so if the
					// iterator is dropped during that yield, flag 15 keeps its old value and the
					// same line plays on the next call.
					FlagManager.SetValue( 15, 1 );
	
					break;
			
			case 1:
					MessageWindowManager.Speak( "SRF_NK_S2P03S03_0010" );
					yield return null;
					FlagManager.SetValue( 15, 2 );

					break;
					
			case 2:
					MessageWindowManager.Speak( "SRF_NK_S2P03S03_0020" );
					yield return null;
					FlagManager.SetValue( 15, 3 );
					
					// コメント(２
					MessageWindowManager.Speak( "SRF_MR_S2P03S03_0190" );
					yield return null;
	
					FlagManager.SetFlag( 13, true );

					break;
					
			case 3:			
					MessageWindowManager.Speak( "SRF_NK_S2P03S03_0030" );
					yield return null;
					FlagManager.SetValue( 15, 4 );
	
					break;			
					
			case 4:
					MessageWindowManager.Speak( "SRF_NK_S2P03S03_0040" );
					yield return null;
					FlagManager.SetValue( 15, 5 );
	
					break;
					
			case 5:
					MessageWindowManager.Speak( "SRF_NK_S2P03S03_0050" );
					yield return null;
					FlagManager.SetValue( 15, 6 );
	
					break;			
					
			case 6:
					
					// 顔操作禁止
					FaceManager.FaceSetAllocMode( "NAKA", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
	
					// 顔位置ＩＤ指定
					FaceManager.FaceSetPosID( "NAKA", 6 );
					// For value 6, NAKA is pinned to position ID 6 with placement disabled while
					// this line is shown, and placement is enabled again before the counter moves
					// to 7.
					MessageWindowManager.Speak( "SRF_NK_S2P03S03_0060" );
					yield return null;

					// 顔操作許可
					FaceManager.FaceSetAllocMode( "NAKA", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
					FlagManager.SetValue( 15, 7 );
	
					break;						
					
			case 7:
					MessageWindowManager.Speak( "SRF_NK_S2P03S03_0070" );
					yield return null;
					FlagManager.SetValue( 15, 8 );
		
					break;
				
			default:
					if( FlagManager.GetValue( 15 ) >= 8 && FlagManager.GetValue( 15 ) != 9 )
					{
						MessageWindowManager.Speak( "SRF_NK_S2P03S03_0080" );
						yield return null;
						FlagManager.SetValue( 15, 9 );
					}
	
					break;
		
		}
		
		// メニューボタンを操作可能に指定
		SilverMenu.Menu.OperateEnableB( null );

		// The menu is enabled on every path through the switch, including a default value that
		// plays no line.
		yield return null;
	}

	public IEnumerator _Spe2_S4_2(){

		// 背景消す
		SystemWindowManager.CurtainCloseB();
		
		// The curtain is closed and given a step before the location is cleared to NO_LOCINFO and
		// the screen switched out, then the curtain is opened again.
		yield return null;
		
		SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
		SystemWindowManager.ScreenOut();
		SystemWindowManager.CurtainOpenB();

		yield return null;

		// ２段地図設定
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );

		// The two-tier map is built with map placement disabled: map _07 at (56, 56), a step, map
		// _17 at (16, 120), another step, and only then is placement enabled again, after the new
		// location text is set.
		MiniMapWindowManager.SetXY( 56, 56 );
		MiniMapWindowManager.MiniMap( MapDefine.eMap._07 );
		
		yield return null;
		
		MiniMapWindowManager.SetXY( 16, 120 );
		MiniMapWindowManager.MiniMap( MapDefine.eMap._17 );		
		
		yield return null;
		
		SystemWindowManager.SetLocation( "INFO_1", "INFO_2_D4", "INFO_3_TYP", "NO_LOCINFO" );
		SystemWindowManager.ScreenIn();
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );

		// ＢＧＭ
		BGMManager.Create( "2BGM3" );
		// "2BGM3" is created and opened here but not played until the fade-in after the TimeWait
		// of 180.
		BGMManager.Get( "2BGM3" ).Open();

		// ３Ｄウィンドウの生成
		SolneVik.Window3DGeneric<int>.CreateB( "SPE_SPC_TYP_PANORAMA" );

		yield return null;

		// A second step is allowed after CreateB before the window is resized to 156 x 364 and the
		// camera is set up.
		yield return null;

		// ウィンドウ汎用３＿１５６＿３６４のサイズ変更
		Common.WindowGeneric<int>.SetWH( 156, 364 );
		
		// カメラ
		SolneVik.Window3DGeneric<int>.CameraPlay( 4, 0f );
		// Camera 4 starts at 0 and is paused at once. It is unpaused only after OpenB and one
		// step, so its movement starts once the 3D window has been told to open.
		SolneVik.Window3DGeneric<int>.CameraPause( true );

		// ３Ｄウィンドウの表示
		Common.WindowGeneric<int>.OpenB();

		yield return null;

		// カメラ解除
		SolneVik.Window3DGeneric<int>.CameraPause( false );

		// ｼﾞﾏｸ
		JimakuManager.SetLocation( "TTL_D_SAME", "TTL_T_46", "TTL_P_TYPOON", "JIMAKU_NODISP", true );

		yield return null;

		// つじつま合わせ
		SystemManager.TimeWait( 180 );

		// The fade-in call passes 720 and 127 and comes after the subtitle and a TimeWait of 180.
		yield return null;

		// ＢＧＭ再生
		BGMManager.Get( "2BGM3" ).BGM_FadeIn( 720, 127 );
		
		// コメント(１
		MessageWindowManager.Speak( "SRF_MR_S2P03S04_0000" );

		yield return null;

		// コメント(２
		MessageWindowManager.Speak( "SRF_MR_S2P03S04_0010" );

		yield return null;

		// ウィンドウを閉じる
		global::Common.WindowGeneric<int>.CloseB();

		// The panorama 3D window is destroyed only after CloseB has had a step, and then MORI's
		// face is released.
		yield return null;

		// ３Ｄウィンドウの廃棄
		SolneVik.Window3DGeneric<int>.Destroy( "SPE_SPC_TYP_PANORAMA" );
		
		// 顔リリース
		FaceContact.FaceRelease( "MORI" );
	}

	public IEnumerator _Spe2_S4_3(){

		// ビジュアルシーンをロード
		VisualSceneManager.Create( "Vis_Prc4_2_1" );

		// メニューボタンを操作不可に指定
		SilverMenu.Menu.OperateDisable();

		// コメント(１
		MessageWindowManager.Speak( "SRF_KO_S2P04S02_0001" );

		// KOUI's view point is set to -1, and then the coroutine yields until camera 7 reports it
		// has stopped moving, so comment 2 waits for the camera.
		yield return null;

		// 待機視点指定
		FaceContact.SetStayViewPoint( "KOUI", -1 );

		// カメラ
		SolneVik.Window3DGeneric<int>.CameraPlay( 7, 0f );

		while( SolneVik.Window3DGeneric<int>.IsCameraMove() == true ) yield return null;

		// コメント(２
		MessageWindowManager.Speak( "SRF_KO_S2P04S02_0000" );

		yield return null;

		// ウィンドウを閉じる
		Common.WindowGeneric<int>.CloseB();

		yield return null;

		// ビデオ読み込み
		if( SilverSettings.PropCG.IsHD() )
		{
			// IsHD chooses between "yunomi" and "old/yunomi"; both are loaded with LoadB and given
			// one step before placement and playback are set.
			SilverVideo.Video.LoadB( "yunomi" );
		}
		else
		{
			SilverVideo.Video.LoadB( "old/yunomi" );
		}

		yield return null;

		// ビデオ再生
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO );
		// The video window is set to PSEUDO placement at (80, 176) while this clip plays, and it
		// is set back to ENABLE only after it has closed and had a step.
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY( 80, 176 );
		SilverVideo.Video.Play();

		yield return null;

		// ビデオウィンドウを開く
		Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();

		yield return null;

		while( SilverVideo.Video.IsPlay() == true ) yield return null;

		// ビデオウィンドウを閉じる
		Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();

		yield return null;

		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );

		// 顔ロックオン
		FaceManager.SetLockOnX( "KOUI", 16 );
		// KOUI's lock-on box is origin (16, 110), 60 wide and 112 tall, bound to the visual
		// window; it is cleared right after Vis_Prc4_2_1 closes.
		FaceManager.SetLockOnY( "KOUI", 110 );
		FaceManager.SetLockOnW( "KOUI", 60 );
		FaceManager.SetLockOnH( "KOUI", 112 );
		FaceManager.SetLockOnFlag( "KOUI", true );
		FaceManager.SetLockOnWindow( "KOUI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL );

		// ビジュアルウィンドウオープン
		VisualSceneManager.OpenB( "Vis_Prc4_2_1" );

		yield return null;

		// コメント(３
		MessageWindowManager.Speak( "SRF_KO_S2P04S02_0010" );

		yield return null;

		// コメント(４
		MessageWindowManager.Speak( "SRF_KO_S2P04S02_0020" );

		yield return null;

		// コメント(５
		MessageWindowManager.Speak( "SRF_KO_S2P04S02_0030" );

		yield return null;

		// 閉じるビジュアルウィンドウ
		VisualSceneManager.CloseB( "Vis_Prc4_2_1" );

		yield return null;

		VisualSceneManager.SetAllocMode( "Vis_Prc4_2_1", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		FaceManager.SetLockOnFlag( "KOUI", false );

		// ビデオ読み込み
		SilverVideo.Video.LoadB( "hikaru_s06" );

		yield return null;

		// ビデオ再生（終了時にウィンドウを閉じる）
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO );
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY( 80, 120 );
		// The window for this clip is closed by the callback passed to Play rather than by the
		// coroutine, and OpenB is called right after Play in the same step.
		SilverVideo.Video.Play( () => {
			Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
		} );
		Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();

		yield return null;

		// コメント(６
		MessageWindowManager.Speak( "SRF_KO_S2P04S02_0040" );

		// Comment 6 is spoken while hikaru_s06 plays; the loop that follows then yields until
		// IsPlay turns false, so placement is set back only once playback has ended.
		yield return null;

		while( SilverVideo.Video.IsPlay() == true ) yield return null;

		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );

		// ビジュアルシーンディスポーズ
		VisualSceneManager.Destroy( "Vis_Prc4_2_1" );

		// フラグ設定
		FlagManager.SetFlag( 1, true );
		// Flags 1 and 14 are set as the last step, after Vis_Prc4_2_1 has been destroyed.
		FlagManager.SetFlag( 14, true );
	}

	public IEnumerator _Spe2_S4_4(){

		// コメント(１
		MessageWindowManager.Speak( "SRF_KO_S2P04S03_0000" );

		yield return null;

		// ビジュアルシーンをロード
		VisualSceneManager.Create( "Vis_Prc4_3_1" );
		// The same visual scene is opened twice without being destroyed in between: first with
		// tex-size mode 0, then, after closing, with mode 1 and SetAnimation(…, 0, 1) before it is
		// reopened.
		VisualSceneManager.WindowAdjustTexSize( "Vis_Prc4_3_1", 0 );

		// ビジュアルウィンドウオープン
		VisualSceneManager.OpenB( "Vis_Prc4_3_1" );

		yield return null;

		// コメント(２
		MessageWindowManager.Speak( "SRF_KO_S2P04S03_0010" );

		yield return null;

		// 閉じるビジュアルウィンドウ
		VisualSceneManager.CloseB( "Vis_Prc4_3_1" );

		yield return null;

		VisualSceneManager.WindowAdjustTexSize( "Vis_Prc4_3_1", 1 );
		VisualSceneManager.SetAnimation( "Vis_Prc4_3_1", 0, 1 );

		// ビジュアルウィンドウオープン
		VisualSceneManager.OpenB( "Vis_Prc4_3_1" );

		yield return null;

		// コメント(３
		MessageWindowManager.Speak( "SRF_KO_S2P04S03_0020" );

		yield return null;

		// 閉じるビジュアルウィンドウ
		VisualSceneManager.CloseB( "Vis_Prc4_3_1" );

		yield return null;

		// ビジュアルシーンディスポーズ
		VisualSceneManager.Destroy( "Vis_Prc4_3_1" );

		// ビデオ読み込み
		SilverVideo.Video.LoadB( "hikaru12" );

		yield return null;

		// ビデオ再生
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO );
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY( 80, 176 );
		// hikaru12 plays in the same PSEUDO placement at (80, 176) as yunomi, but comment 4 is
		// spoken while it runs, and only then does the coroutine wait for IsPlay to turn false.
		SilverVideo.Video.Play();

		yield return null;

		// ビデオウィンドウを開く
		Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();

		yield return null;

		// コメント(４
		MessageWindowManager.Speak( "SRF_KO_S2P04S03_0030" );

		yield return null;

		while( SilverVideo.Video.IsPlay() == true ) yield return null;

		// ビデオウィンドウを閉じる
		Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();

		yield return null;

		// Here it is the video window's placement that is set back, after the close has had a frame.
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );

		// コメント(５
		MessageWindowManager.Speak( "SRF_KO_S2P04S03_0040" );

		yield return null;

		// コメント(６
		MessageWindowManager.Speak( "SRF_KO_S2P04S03_0050" );

		// After the last line has had a step, KOUI's face is released; that release ends the
		// method.
		yield return null;

		// 顔リリース
		FaceContact.FaceRelease( "KOUI" );
	}
}
