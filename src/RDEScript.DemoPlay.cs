/*
 * Runs one scripted scene as a coroutine, one step per resumption. It clears a flag, sizes and
 * opens the window, shows a model, and starts music and the camera. It then plays dialogue with a
 * flashback visual scene and a room section, and ends with a fade-out. The named resources
 * "U1BGMU", "U1BGM8" and "VS13_14" are opened, reused and released in order within this method.
 * The method finishes by calling ScriptManager.ExecFunc(30).
 */
using UnityEngine;

using System.Collections;

public partial class RDEScript :	MonoBehaviour,
									ISilverChapter
{
	////////////////////////
	//		開始			//
	////////////////////////
	protected IEnumerator _DemoPlay()
	{
		//==========================
		//	やり残しフラグを消しておく
		//==========================
		FlagManager.SetValue( 0, 55 );
		
		
		//==========================
		//	ウインドウ出力幅を調整
		//==========================
		Common.WindowGeneric<int>.SetWH( 288, 232 );
		// Each yield return(null) hands control back to whatever iterates this enumerator before
		// the next call runs.
		yield return(null);
		
		
		//==========================
		//	モデルを表示
		//==========================
		SolneVik.Window3DGeneric<int>.Visible( "RDE_U_VAVI_BILL", 1 );
		
		
		//==========================
		//	BGM設定
		//==========================
		BGMManager.Get( "U1BGMU" ).Open();
		BGMManager.Get( "U1BGMU" ).BGM_FadeIn( 60, 127 );
		
		
		//==========================
		//	カメラ演出開始
		//==========================
		SolneVik.Window3DGeneric<int>.CameraPlay( 0, 0.0f );
		
		
		//==========================
		//	ウインドウ開く
		//==========================
		Common.WindowGeneric<int>.OpenB();
		yield return(null);
		
		//	画面フェードイン
		SystemWindowManager.ScreenFadeInB();
		yield return(null);
		
		
		//==========================
		//	ロケを設定
		//==========================
		SystemWindowManager.SetLocation( "ADD_24", "ADD_D4", "ADD_03_3", "NO_LOCINFO" );
		
		
		//==========================
		//	画面演出開始
		//==========================
		SystemWindowManager.ScreenIn();
		
		
		//==========================
		//	ビジュアルシーンを設定
		//==========================
		VisualSceneManager.Create( "VS13_14" );
		
		
		//==========================
		//	字幕を設定
		//==========================
		JimakuManager.SetLocation( "JIMAKU_15_1", "JIMAKU_15_2", "JIMAKU_15_3", "JIMAKU_NODISP", true );
		yield return(null);
		
		
		//==========================
		//	喋る
		//==========================
		MessageWindowManager.Speak( "SRF_TK_S01T420_0010" );
		yield return(null);
		
		MessageWindowManager.Speak( "SRF_TK_S01T420_0011" );
		yield return(null);
		
		MessageWindowManager.Speak( "SRF_TK_S01T420_0012" );
		yield return(null);
		
		MessageWindowManager.Speak( "SRF_TK_S01T420_0020" );
		yield return(null);
		
		MessageWindowManager.Speak( "SRF_TK_S01T420_0021" );
		yield return(null);
		
		MessageWindowManager.Speak( "SRF_TK_S01T420_0022" );
		yield return(null);
		
		MessageWindowManager.Speak( "SRF_TK_S01T420_0023" );
		yield return(null);
		
		
		//	回想
		BGMManager.Create( "U1BGM8" );
		BGMManager.Get( "U1BGM8" ).Open();
		VisualSceneManager.OpenB( "VS13_14" );
		yield return(null);
		// FX_NONE applies to this single line only; the FX_AUTO call after it restores the
		// setting, or every later line would keep the suppressed effect.
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos( FilmWindowBase.FX_POS.FX_NONE );
		MessageWindowManager.Speak( "SRF_TK_S01T420_0030" );
		yield return(null);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos( FilmWindowBase.FX_POS.FX_AUTO );
		// VS13_14 is only closed here, not destroyed, because the room section reopens the same
		// scene with a new texture size and animation.
		VisualSceneManager.CloseB( "VS13_14" );
		yield return(null);
		
		//	前室街
		Common.WindowGeneric<int>.CloseB();
		yield return(null);
		// U1BGMU stops here and returns through FadeIn when the window reopens in the neighbouring
		// room.
		BGMManager.Get( "U1BGMU" ).Stop();
		MessageWindowManager.Speak( "SRF_ON_S01T420_0000" );
		yield return(null);
		Common.WindowGeneric<int>.Open();
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S01T420_0040" );
		yield return(null);
		
		Common.WindowGeneric<int>.CloseB();
		yield return(null);
		MessageWindowManager.Speak( "SRF_ON_S01T420_0010" );
		yield return(null);
		Common.WindowGeneric<int>.Open();
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S01T420_0050" );
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S01T420_0051" );
		yield return(null);
		
		Common.WindowGeneric<int>.CloseB();
		yield return(null);
		MessageWindowManager.Speak( "SRF_ON_S01T420_0020" );
		yield return(null);
		Common.WindowGeneric<int>.Open();
		yield return(null);
		MessageWindowManager.Speak( "SRF_TK_S01T420_0060" );
		yield return(null);
		
		//	部屋
		Common.WindowGeneric<int>.CloseB();
		yield return(null);
		MessageWindowManager.Speak( "SRF_ON_S01T420_0030" );
		yield return(null);
		
		SoundPlayer.PlayOnceSE( "XA_RINCH01", 1.0f, 1.0f );
		// Texture size and animation are set before OpenB reopens the scene.
		VisualSceneManager.WindowAdjustTexSize( "VS13_14", 1 );
		VisualSceneManager.SetAnimation( "VS13_14", 0, 1 );
		VisualSceneManager.OpenB( "VS13_14" );
		yield return(null);
		
		SolneVik.Window3DGeneric<int>.CreateB( "RDE_U_TKO_ROOM3" );
		yield return(null);
		
		SolneVik.Window3DGeneric<int>.CameraSetField( 1024 );
		SolneVik.Window3DGeneric<int>.Visible( "RDE_U_TKO_ROOM3", 0 );
		
		//	隣室
		MessageWindowManager.Speak( "SRF_ON_S01T420_0040" );
		yield return(null);
		VisualSceneManager.CloseB( "VS13_14" );
		yield return(null);
		// The scene is destroyed only after its final CloseB, and nothing later in this method
		// refers to VS13_14.
		VisualSceneManager.Destroy( "VS13_14" );
		// This is a cross-fade: U1BGM8 fades out while U1BGMU fades in, both with the same 60 and
		// 127 arguments.
		BGMManager.Get( "U1BGM8" ).FadeOut( 60, 127 );
		BGMManager.Get( "U1BGMU" ).FadeIn( 60, 127 );
		Common.WindowGeneric<int>.Open();
		yield return(null);
		
		//	喋る
		MessageWindowManager.Speak( "SRF_TK_S01T420_0070" );
		yield return(null);
		
		
		//==========================
		//	終了演出
		//==========================
		BGMManager.Get( "U1BGMU" ).FadeOut( 60, 127 );
		SystemWindowManager.ScreenFadeOutB();
		yield return(null);
		Common.WindowGeneric<int>.CloseB();
		yield return(null);
		
		
		//==========================
		//	モデルを削除
		//==========================
		SolneVik.Window3DGeneric<int>.Destroy( "RDE_U_VAVI_BILL" );
		
		
		//==========================
		//	BGM消去
		//==========================
		BGMManager.Get( "U1BGM8" ).Stop();
		// Each track is stopped and closed through its handle, then closed by name on the manager,
		// before the next script function runs.
		BGMManager.Get( "U1BGM8" ).Close();
		BGMManager.Close( "U1BGM8" );
		BGMManager.Get( "U1BGMU" ).Stop();
		BGMManager.Get( "U1BGMU" ).Close();
		BGMManager.Close( "U1BGMU" );
		
		
		//==========================
		//	フリーバトル2を実行
		//==========================
		ScriptManager.ExecFunc( 30 );
		yield return(null);
		
		// yield break ends the enumerator after the yield that follows ExecFunc.
		yield break;
	}
}
