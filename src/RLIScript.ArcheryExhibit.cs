/*
 * Runs a chain of scripted scenes as coroutines on the partial RLIScript class. Each scene stores
 * its own number as value 0 through FlagManager.SetValue, builds windows, music and a 3D view, and
 * steps through dialogue lines with a frame yield after each call. It then tears down and passes
 * on through ScriptManager.ExecFunc or the menu. Resources cross method boundaries by name:
 * FLAG_014 creates U1BGMF and VS_04, which FLAG_015 plays, opens and destroys. FLAG_015 creates
 * RLI_U_PSYCO4, which FLAG_021 destroys. FLAG_021 creates U1BGMM6 and RLI_U_TKO_ROOM5 and enables
 * the menu, and FLAG_212 disables the menu and releases both.
 */
using UnityEngine;
using System.Collections;
using SolneVik;
using Common;

public partial class RLIScript : MonoBehaviour, ISilverChapter
{
	//--------------------------------------------//
	// ヤスハルのPCにタクオの声が届くイベント

	IEnumerator FLAG_013()
	{
		// Stored before the first yield, so value 0 already reads 13 while any later step of this
		// scene runs; every scene below opens the same way with its own number.
		FlagManager.SetValue( 0, 13 );

		SystemWindowManager.CurtainOpenB();
		yield return null;

		// Pseudo allocation is set only around the minimap setup and is switched back to enabled
		// once the 3D view has been created.
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO );
		MiniMapWindowManager.SetXY( 100, 180 );
		MiniMapWindowManager.MiniMap( MapDefine.eMap._10 );
		yield return null;

		BGMManager.Create( "U1BGMU" );
		BGMManager.Get( "U1BGMU" ).Open();

		// The camera calls below act on this 3D view; it is destroyed by the same name after the
		// window has closed and a frame has passed.
		Window3DGeneric<int>.CreateB( "RLI_U_VAVI_V" );
		yield return null;

		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		BGMManager.Get( "U1BGMU" ).BGM_FadeIn( 1, 127 );
		WindowGeneric<int>.SetWH( 152, 384 );
		yield return null;

		SystemManager.TimeWait( 1 );
		yield return null;

		Window3DGeneric<int>.CameraPlay( 0, 0f );
		WindowGeneric<int>.OpenB();
		yield return null;

		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation( "ADR_24W", "ADR_AD4", "ADR_303", "NO_LOCINFO" );
		JimakuManager.SetLocation( "JIMAKU108_1", "JIMAKU108_2", "JIMAKU108_3", "JIMAKU_NODISP", true );
		yield return null;

		// VS_03 is created now but opened only after the four lines and the 3D window are gone,
		// placed at (100, 96) in pseudo mode.
		VisualSceneManager.Create( "VS_03" );
		MessageWindowManager.Speak( "SRF_TK_S05T040_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T040_0010" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T040_0020" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T040_0030" );
		yield return null;

		WindowGeneric<int>.CloseB();
		yield return null;

		Window3DGeneric<int>.Destroy( "RLI_U_VAVI_V" );

		VisualSceneManager.SetAllocMode( "VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO );
		VisualSceneManager.SetXY( "VS_03", 100, 96 );
		VisualSceneManager.OpenB( "VS_03" );
		yield return null;

		// Face display for ONNA is disabled only for these two lines and set back to normal right
		// after.
		FaceManager.SetFaceMode( "ONNA", FaceManager.FACE_MODE.FACE_DISABLE );
		MessageWindowManager.Speak( "SRF_ON_S05T050_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_ON_S05T050_0010" );
		yield return null;

		FaceManager.SetFaceMode( "ONNA", FaceManager.FACE_MODE.FACE_NORMAL );

		BGMManager.Get( "U1BGMU" ).Stop();

		VisualSceneManager.CloseB( "VS_03" );
		yield return null;

		SystemWindowManager.ScreenOut();
		SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
		SystemWindowManager.CurtainCloseB();
		yield return null;

		// Music is released as instance Stop, instance Close, then BGMManager.Close on the name;
		// every track released in this file follows that order.
		BGMManager.Get( "U1BGMU" ).Stop();
		BGMManager.Get( "U1BGMU" ).Close();
		BGMManager.Close( "U1BGMU" );

		// The allocation mode goes back to enabled before Destroy, undoing the pseudo mode set
		// before the scene was opened.
		VisualSceneManager.SetAllocMode( "VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy( "VS_03" );

		// The scenes here pass 15, 16, 17 and 21 in turn.
		ScriptManager.ExecFunc( 15 );
		yield return null;
	}

	//--------------------------------------------//
	// 銀男とタクオがアーチェリーを聞きに行くイベント

	IEnumerator FLAG_014()
	{
		FlagManager.SetValue( 0, 14 );

		SystemWindowManager.CurtainOpenB();
		yield return null;

		MiniMapWindowManager.MiniMap( MapDefine.eMap._51 );
		yield return null;

		BGMManager.Create( "U1BGM6" );
		BGMManager.Get( "U1BGM6" ).Open();

		Window3DGeneric<int>.CreateB( "RLI_U_BAR_ROOM" );
		yield return null;

		BGMManager.Get( "U1BGM6" ).BGM_FadeIn( 1, 127 );
		SoundPlayer.PlayOnceSE( "SE_KISSATEN_BELL", 1f, 1f );

		WindowGeneric<int>.SetWH( 288, 232 );
		yield return null;

		SystemManager.TimeWait( 1 );
		yield return null;

		Window3DGeneric<int>.CameraPlay( 1, 0f );
		WindowGeneric<int>.OpenB();
		yield return null;

		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation( "ADR_24W", "ADR_AC4", "ADR_306", "NO_LOCINFO" );
		JimakuManager.SetLocation( "JIMAKU109_1", "JIMAKU109_2", "JIMAKU109_3", "JIMAKU_NODISP", true );
		yield return null;

		// カメラワークが終わるまで次へ行かない
		while( Window3DGeneric<int>.IsCameraMove() )
		{
			yield return null;
		}

		// U1BGMF and VS_04 are created and opened here, but neither is played or shown in this
		// scene. FLAG_015 fades the music in, opens VS_04 and releases both, so it depends on this
		// method having run first.
		BGMManager.Create( "U1BGMF" );
		BGMManager.Get( "U1BGMF" ).Open();

		VisualSceneManager.Create( "VS_04" );
		MessageWindowManager.Speak( "SRF_BT_S05T060_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T060_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_BT_S05T060_0010" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T060_0010" );
		yield return null;

		MessageWindowManager.Speak( "SRF_BT_S05T060_0020" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T060_0020" );
		yield return null;

		MessageWindowManager.Speak( "SRF_BT_S05T060_0030" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T060_0030" );
		yield return null;

		MessageWindowManager.Speak( "SRF_BT_S05T060_0040" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T060_0040" );
		yield return null;

		MessageWindowManager.Speak( "SRF_BT_S05T060_0050" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T060_0050" );
		yield return null;

		MessageWindowManager.Speak( "SRF_BT_S05T060_0060" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T060_0060" );
		yield return null;

		BGMManager.Get( "U1BGM6" ).Stop();
		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		BGMManager.Get( "U1BGM6" ).Stop();
		BGMManager.Get( "U1BGM6" ).Close();
		BGMManager.Close( "U1BGM6" );

		// The screen goes out at once here because it has already faded out. Then the 3D window
		// closes and the bar room view is destroyed.
		SystemWindowManager.ScreenOutIM();
		SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
		WindowGeneric<int>.CloseB();
		yield return null;

		Window3DGeneric<int>.Destroy( "RLI_U_BAR_ROOM" );

		ScriptManager.ExecFunc( 16 );
		yield return null;
	}

	//--------------------------------------------//
	// 出展内容のサプライズイベント

	IEnumerator FLAG_015()
	{
		// Opens no curtain and creates no music; it relies on the U1BGMF track and VS_04 scene
		// left created by FLAG_014.
		FlagManager.SetValue( 0, 15 );
		yield return null;

		BGMManager.Get( "U1BGMF" ).BGM_FadeIn( 1, 127 );
		SystemManager.TimeWait( 60 );
		yield return null;

		VisualSceneManager.SetAllocMode( "VS_04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO );
		VisualSceneManager.SetXY( "VS_04", 120, 48 );
		VisualSceneManager.OpenB( "VS_04" );
		yield return null;

		SystemWindowManager.ScreenFadeInB();
		yield return null;

		// RLI_U_PSYCO4 is not destroyed in this method; FLAG_021 reuses its window and destroys it
		// by name.
		Window3DGeneric<int>.CreateB( "RLI_U_PSYCO4" );
		yield return null;

		MessageWindowManager.Speak( "SRF_NZ_S05T070_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T070_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_NZ_S05T070_0010" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T070_0010" );
		yield return null;

		MessageWindowManager.Speak( "SRF_NZ_S05T070_0020" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T070_0020" );
		yield return null;

		MessageWindowManager.Speak( "SRF_NZ_S05T070_0030" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T070_0030" );
		yield return null;

		MessageWindowManager.Speak( "SRF_NZ_S05T070_0040" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T070_0040" );
		yield return null;

		MessageWindowManager.Speak( "SRF_NZ_S05T070_0050" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T070_0050" );
		yield return null;

		MessageWindowManager.Speak( "SRF_NZ_S05T070_0060" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T070_0060" );
		yield return null;

		MessageWindowManager.Speak( "SRF_NZ_S05T070_0070" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T070_0070" );
		yield return null;

		BGMManager.Get( "U1BGMF" ).Stop();

		// The fade length is 120 for this one fade out and set back to 60 afterwards, so the
		// longer fade does not carry into later fades.
		SystemWindowManager.ScreenSetFadeFrame( 120 );
		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		SystemWindowManager.ScreenSetFadeFrame( 60 );

		BGMManager.Get( "U1BGMF" ).Stop();
		BGMManager.Get( "U1BGMF" ).Close();
		BGMManager.Close( "U1BGMF" );

		// VS_04 is closed after the screen has faded out, then reset to enabled allocation and
		// destroyed, as VS_03 is.
		VisualSceneManager.CloseB( "VS_04" );
		yield return null;

		VisualSceneManager.SetAllocMode( "VS_04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy( "VS_04" );

		ScriptManager.ExecFunc( 17 );
		yield return null;
	}

	//--------------------------------------------//
	// ES 本編

	IEnumerator FLAG_021()
	{
		// Fades in from the fade out that FLAG_015 ended on and reuses the RLI_U_PSYCO4 view that
		// FLAG_015 created.
		FlagManager.SetValue( 0, 21 );
		SystemWindowManager.ScreenFadeInB();
		yield return null;

		// 銀男
		WindowGeneric<int>.SetWH( 288, 232 );
		yield return null;

		SystemManager.TimeWait( 1 );
		yield return null;

		Window3DGeneric<int>.CameraPlay( 1, 0f );
		// U1BGMM6 stays open past the end of this method; FLAG_212 stops and releases it.
		BGMManager.Create( "U1BGMM6" );
		BGMManager.Get( "U1BGMM6" ).Open();
		WindowGeneric<int>.OpenB();
		yield return null;

		// ES 本編にのみここで使用する
		JimakuManager.SetLocation(
			"JIMAKU110_1", "JIMAKU110_2", "JIMAKU110_3",
			"JIMAKU_NODISP", false );

		// The fade-in starts, then the code waits for camera 1 to stop, plays camera 0, waits
		// again and waits for the subtitle. The window closes only after all three have finished.
		BGMManager.Get( "U1BGMM6" ).BGM_FadeIn( 750, 127 );
		while( Window3DGeneric<int>.IsCameraMove() )
		{
			yield return null;
		}
		WindowGeneric<int>.SetWH( 288, 232 );
		Window3DGeneric<int>.CameraPlay( 0, 0f );
		while( Window3DGeneric<int>.IsCameraMove() ){ yield return null; }

		while( JimakuManager.CheckJimaku() ){ yield return null; }

		WindowGeneric<int>.CloseB();
		yield return null;

		Window3DGeneric<int>.Destroy( "RLI_U_PSYCO4" );
		yield return null;

		Window3DGeneric<int>.CreateB( "RLI_U_TKO_ROOM5" );
		yield return null;

		// The field is set before the wait and CameraPlay. Camera 2 is paused at once, so the view
		// holds still while the window opens.
		Window3DGeneric<int>.CameraSetField( 1024 );
		SystemManager.TimeWait( 1 );
		yield return null;

		Window3DGeneric<int>.CameraPlay( 2, 0f );
		Window3DGeneric<int>.CameraPause( true );

		// The window is faded out over 1 before it opens, so OpenB shows it faded, and FadeIn(30)
		// brings it up after a wait of 60.
		WindowGeneric<int>.FadeOut( 1 );
		yield return null;

		WindowGeneric<int>.OpenB();
		yield return null;

		SystemManager.TimeWait( 60 );
		yield return null;

		WindowGeneric<int>.FadeIn( 30 );
		yield return null;

		SystemManager.TimeWait( 200 );
		yield return null;

		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation( "ADR_24W", "ADR_AD4", "ADR_301", "ADR_401" );
		JimakuManager.SetLocation(
			"JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU200_3",
			"JIMAKU_NODISP", true );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T080_0000" );
		yield return null;

		// Unpausing lets camera 2 run; the loop below holds until it stops before VS_01 is
		// created.
		Window3DGeneric<int>.CameraPause( false );
		SystemManager.TimeWait( 120 );
		yield return null;

		while( Window3DGeneric<int>.IsCameraMove() )
		{
			yield return null;
		}

		VisualSceneManager.Create( "VS_01" );
		SystemManager.TimeWait( 60 );
		yield return null;

		SoundPlayer.PlayOnceSE( "SE_ZIPPO", 1f, 1f );
		VisualSceneManager.OpenB( "VS_01" );
		yield return null;

		SystemManager.TimeWait( 120 );
		yield return null;

		SoundPlayer.PlayOnceSE( "SE_IKI_HAKU", 1f, 1f );
		SystemManager.TimeWait( 60 );
		yield return null;

		// The message FX position is none only for these three lines and goes back to auto before
		// VS_01 closes.
		WindowGeneric<MessageWindowManager.WindowType>.SetFXPos( FilmWindowBase.FX_POS.FX_NONE );
		MessageWindowManager.Speak( "SRF_TK_S05T090_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T090_0010" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T090_0020" );
		yield return null;

		WindowGeneric<MessageWindowManager.WindowType>.SetFXPos( FilmWindowBase.FX_POS.FX_AUTO );
		VisualSceneManager.CloseB( "VS_01" );
		yield return null;

		VisualSceneManager.Destroy( "VS_01" );

		// カメラを弱視野に戻して、カメラが完全に止まったらメニューを有効化する
		Window3DGeneric<int>.CameraPlay( 1, 0f );
		while( Window3DGeneric<int>.IsCameraMove() )
		{
			yield return null;
		}

		SilverMenu.Menu.OperateEnable( null );
		yield return null;
	}

	//--------------------------------------------//
	// アイテム取得　×ボタン
	// トボけた表情のタクオからスマホで連絡が入る

	IEnumerator FLAG_212()
	{
		// Disables the menu that FLAG_021 enabled for the length of this scene.
		FlagManager.SetValue( 0, 212 );
		SilverMenu.Menu.OperateDisableB( null );
		yield return null;

		SoundPlayer.PlayOnceSE( "SE_WAKE_UP", 1f, 1f );

		// U1BGMM6 is stopped here but closed and released only after the desktop is shown, with
		// U1BGMP faded in meanwhile.
		BGMManager.Get( "U1BGMM6" ).Stop();
		WindowGeneric<int>.CloseB();
		yield return null;

		// +α+メール演出
		MessageWindowManager.SetSrfWinMaxSize( 288, 335 );
		// The maximum message size set above is restored by SetSrfWinDefMaxSize once the mail
		// section ends.
		BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 1, 127 );
		DesktopManager.OpenB();
		yield return null;

		// 割り込むメールの時間が来たら、受信完了してダブルクリックされたとする
		DesktopManager.SetRMailAutoDispFlag( true );
		SystemManager.TimeWait( 100 );	// ウェイト超えた瞬間にダブルクリックしてるはず
		yield return null;

		// デモ再生
		BGMManager.Get( "U1BGMM6" ).Stop();
		BGMManager.Get( "U1BGMM6" ).Close();
		BGMManager.Close( "U1BGMM6" );
		DesktopManager.SetReceiveRMailNum( 2 );
		DesktopManager.RMailDblClickB();
		yield return null;

		SystemManager.TimeWait( 50 );
		yield return null;

		// The same number 56 is polled with GetEventState below; the loop holds the scene until
		// that state reads false.
		MailManager.DblClick( 56 );
		yield return null;

		while( ScriptManager.GetEventState( 56 ) ){ yield return null; }

		// 再生が終了したら、メール関連の状態を戻して、孤児院のフラグを立てる
		DesktopManager.SetRMailAutoDispFlag( false );
		// Flag 0 is true only across the RMailOperateEnableB step and its frame, then cleared
		// together with RMailOperateDisable.
		FlagManager.SetFlag( 0, true );


		// デスクトップ操作有効化
		DesktopManager.RMailOperateEnableB();
		yield return null;

		FlagManager.SetFlag( 0, false );
		DesktopManager.RMailOperateDisable();
		yield return null;

		MessageWindowManager.SetSrfWinDefMaxSize();
		BGMManager.Get( "U1BGMP" ).Stop();
		WindowGeneric<int>.OpenB();
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S05T100_0000" );
		yield return null;

		BGMManager.Get( "U1BGMP" ).Stop();

		// Clears the location display and closes the curtain as FLAG_013 does, then closes the
		// window and destroys RLI_U_TKO_ROOM5 from FLAG_021.
		SystemWindowManager.ScreenOut();
		SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
		SystemWindowManager.CurtainCloseB();
		yield return null;

		WindowGeneric<int>.CloseB();
		yield return null;

		Window3DGeneric<int>.Destroy( "RLI_U_TKO_ROOM5" );

		ScriptManager.ExecFunc( 21 );
		yield return null;
	}

}
