/*
 * Each method here is a coroutine that plays one scripted scene, yielding after nearly every call
 * so each step gets a frame before the next one starts. Every scene first sets scenario branch
 * value 0. It then builds its windows, map, 3D view, text window and music, runs its dialog or
 * desktop steps, and tears them down again. Named resources must match across calls: a 3D window
 * destroyed by name was created under that name, and each BGM channel is fetched by its string
 * key. Chapter21 and Chapter22 end by calling ScriptManager.ExecFunc (9, then 10). Chapter24 and
 * Chapter25 instead end with the menu enabled and the U1BGM9 loop still playing.
 */
using SolneVik;
using Common;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Collections;
using System.Collections.Generic;



public partial class RSPScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Sets branch value 0 to 22 and shows map _16 with the RSP_U_HARIKOMI_CAR 3D window. It then
	/// plays the S02T110 to S02T160 lines in a fixed order, closes everything and hands control to
	/// script function 9.
	/// </summary>
	IEnumerator Chapter21()
	{
		// シナリオ分岐フラグ設定
		FlagManager.SetValue(0, 22);
		
		// ロケーション名設定
		SystemWindowManager.SetLocation(
			"NO_LOCINFO", "NO_LOCINFO",
			"NO_LOCINFO", "NO_LOCINFO"
		);
		
		// ロケーション名開始
		SystemWindowManager.ScreenOut();
		
		// カーテンを開く
		SystemWindowManager.CurtainOpenB();
		// Yield once so the curtain starts opening before the map window is set up.
		yield return null;
		
		// 地図ウィンドウ位置セット
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		// The map is placed at (48,112) while allocation is disabled, and allocation is only
		// re-enabled after the 3D window exists. Chapter22 repeats this pattern at (176,56).
		MiniMapWindowManager.SetXY(48, 112);
		
		// 地図ウィンドウを開く
		MiniMapWindowManager.MiniMap(MapDefine.eMap._16);
		yield return null;
		
		// ●●●ブリッジ（クサビO134s）●●●	
		{
			// 3Dウィンドウを開く
			Window3DGeneric<int>.CreateB("RSP_U_HARIKOMI_CAR");
			// The 3D window is created before SetWH, CameraPlay and OpenB run. The Destroy call at
			// the end must use this same name.
			yield return null;
			
			// 地図ウィンドウ位置セット
			MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			
			// サイズセット
			WindowGeneric<int>.SetWH(268, 202);
			yield return null;

			// BGM再生
			BGMManager.Get("U1BGMS").BGM_FadeIn(1);
		
			// カメラ再生
			Window3DGeneric<int>.CameraPlay(0,0.0f);
			
			// テキストウィンドウを元のサイズに戻して開く
			WindowGeneric<int>.OpenB();
			yield return null;
			
			// ロケーション名設定
			SystemWindowManager.SetLocation(
				"ADD_24", "ADD_B1",
				"ADD_16_3", "ADD_16_4"
			);
			
			// ロケーション名
			SystemWindowManager.ScreenIn();
			
			// 字幕セット
			JimakuManager.SetLocation(
				"JIMAKU_27_1", "JIMAKU_27_2", "JIMAKU_27_3", "JIMAKU_NODISP"
			);
			// Subtitles are set only after the new location name has been shown with ScreenIn.
			yield return null;
			
			// 会話開始S02T110
			MessageWindowManager.Speak("SRF_TK_S02T110_0000");
			// Each Speak is followed by its own yield, so the lines play one after another in
			// exactly the order written.
			yield return null;
			
			// 会話開始S02T120
			MessageWindowManager.Speak("SRF_KS_S02T120_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_TK_S02T120_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S02T120_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_TK_S02T120_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S02T120_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_TK_S02T120_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S02T120_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_TK_S02T120_0030");
			yield return null;
			
			// 会話開始S02T130
		MessageWindowManager.Speak( "SRF_KS_S02T130_0000" );
		yield return null;
		MessageWindowManager.Speak( "SRF_SM_S02T130_0000" );
		yield return null;
		
		MessageWindowManager.Speak( "SRF_KS_S02T140_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_SM_S02T150_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0000" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0010" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0010" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0020" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0020" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0030" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0030" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0040" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0040" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0050" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0050" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0060" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0060" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0070" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0070" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0080" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0080" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0090" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0090" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0100" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0100" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0110" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0110" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0120" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0120" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0130" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0130" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0140" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0140" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0150" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0150" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0160" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0160" );
		yield return null;

		MessageWindowManager.Speak( "SRF_KS_S02T160_0170" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T160_0170" );
		yield return null;
		
		// フェードアウト
		FaceContact.FaceRelease("KUSABI");
		FaceContact.FaceRelease("SUMIO");
		BGMManager.Get("U1BGMS").FadeOut(60);

		SystemWindowManager.CurtainCloseB();
		yield return null;

		// テキストウィンドウを閉じる
		WindowGeneric<int>.CloseB();
		// The text window is closed, and a frame passes, before its 3D window is destroyed.
		yield return null;
		
		// 3Dウィンドウを閉じる
		Window3DGeneric<int>.Destroy("RSP_U_HARIKOMI_CAR");
		
		// The channel is stopped and closed through Get, and only then released by name. Both Get
		// lookups therefore run while the name is still registered.
		BGMManager.Get("U1BGMS").Stop();
		BGMManager.Get("U1BGMS").Close();
		BGMManager.Close("U1BGMS");
		}
		
		// スクリプト実行
		ScriptManager.ExecFunc(9);
		// One last yield after handing off to function 9 ends the coroutine.
		yield return null;
	}
	
	
	
	
	/// <summary>
	/// Sets branch value 0 to 23 and shows map _17, then plays two parts. The first is a building
	/// view that waits for two camera runs and the subtitles. The second is a room view with two
	/// desktop memo steps (72 and 73), each followed by one spoken line. The scene ends with the
	/// screen still faded out and hands off to function 10.
	/// </summary>
	IEnumerator Chapter22()
	{
		// シナリオ分岐フラグ設定
		FlagManager.SetValue(0, 23);

		// ロケーション名設定
		SystemWindowManager.SetLocation(
			"NO_LOCINFO", "NO_LOCINFO",
			"NO_LOCINFO", "NO_LOCINFO"
		);
		// ロケーション名開始
		SystemWindowManager.ScreenOut();
		
		// カーテンを開く
		SystemWindowManager.CurtainOpenB();
		yield return null;
		
		// 地図ウィンドウ位置セット
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		MiniMapWindowManager.SetXY(176, 56);
		
		// 地図ウィンドウを開く
		MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
		yield return null;
		
		// ●●●ブリッジ（クサビO134s）●●●
		{
			// 3Dウィンドウを開く
			Window3DGeneric<int>.CreateB("RSP_U_TYFOON_BILL2");
			yield return null;
			
			// 地図ウィンドウ位置セット
			MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			
			// サイズセット
			WindowGeneric<int>.SetWH(288, 232);
			yield return null;
			
			// カメラ再生（建物）
			Window3DGeneric<int>.CameraPlay(2,0.0f);
			
			Window3DGeneric<int>.CameraPause( true );
			
			WindowGeneric<int>.OpenB();
			
			yield return null;
			
			Window3DGeneric<int>.CameraPause( false );
			
			// 字幕セット
			JimakuManager.SetLocation("JIMAKU_28_1", "JIMAKU_28_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false);
			
			// The scene waits here until camera 2 stops, then plays camera 1 and waits again, then
			// waits for the subtitles to end. If any check never returns false, the coroutine
			// stays in that loop.
			while ( Window3DGeneric<int>.IsCameraMove() != false )
			{ yield return null; }
			Window3DGeneric<int>.CameraPlay(1,0.0f);
			while ( Window3DGeneric<int>.IsCameraMove() != false )
			{ yield return null; }
			
			while ( JimakuManager.CheckJimaku() != false )
			{ yield return null; }
			
			// テキストウィンドウを閉じる
			WindowGeneric<int>.CloseB();
			yield return null;
			
			// 3Dウィンドウを閉じる
			Window3DGeneric<int>.Destroy("RSP_U_TYFOON_BILL2");
		}
		
		// ●●●ブリッジ（クサビO214s）●●●
		{
			// 3Dウィンドウを開く
			Window3DGeneric<int>.CreateB("RSP_U_TKO_ROOM3");
			yield return null;
			
			Window3DGeneric<int>.CameraSetField(1024);
			
			Window3DGeneric<int>.Visible("RSP_U_TKO_ROOM3", 0);
			
			// ロケーション名設定
			SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");
			
			// ロケーション名開始
			SystemWindowManager.ScreenIn();
			
			// サイズセット
			WindowGeneric<int>.SetWH( 288, 232 );
			yield return null;
			
			Window3DGeneric<int>.Visible("RSP_U_TKO_ROOM3", 1);
			
			// カメラ位置設定１
			Window3DGeneric<int>.CameraSetViewPoint(1, 0);
			
			// カメラ再生（建物）
			Window3DGeneric<int>.CameraPlay(11,0.0f);
			
			// テキストウィンドウを元のサイズに戻して開く
			WindowGeneric<int>.OpenB();
			yield return null;
			
			// 字幕セット
			JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU_TKROOM", "JIMAKU_NODISP");
			
			// Only one frame passes after the subtitles are set before the text window closes.
			yield return null;
			
			WindowGeneric<int>.CloseB();
			
			yield return null;
			MessageWindowManager.SetSrfWinMaxSize(288, 335);
			BGMManager.Get("U1BGMP").BGM_FadeIn(1);
			
			DesktopManager.OpenB();
			yield return null;
			
			// ベッダーを開いたのを認識させるために追加
			SystemManager.TimeWait(100);
			yield return null;
			DesktopManager.MemoDblClickB(72, false);
			yield return null;

			// Polls every frame, and nothing after this runs until the mailer reports Closed.
			while (DesktopManager.GetMailerState() != DesktopManager.State.Closed) { yield return null; }
			
			BGMManager.Get("U1BGMP").FadeOut(60);
			// テキストウィンドウを元のサイズに戻して開く
			WindowGeneric<int>.OpenB();
			yield return null;
			MessageWindowManager.SetSrfWinDefMaxSize();
			
			MessageWindowManager.Speak("SRF_TK_S02T170_0000");
			yield return null;
			
			// Fade out, a wait of 50, and fade back in make a short blackout between the two memo
			// steps.
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			
			SystemManager.TimeWait(50);
			yield return null;
			
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			
			// 字幕セット
			JimakuManager.SetLocation("JIMAKU_29_1", "JIMAKU_29_2", "JIMAKU_29_3", "JIMAKU_NODISP");
			yield return null;
			
			// テキストウィンドウを元のサイズに戻して閉じる
			WindowGeneric<int>.CloseB();
			
			yield return null;
			MessageWindowManager.SetSrfWinMaxSize(288, 335);
			BGMManager.Get("U1BGMP").BGM_FadeIn(1);
			
			DesktopManager.OpenB();
			yield return null;
			
			// ベッダーを開いたのを認識させるために追加
			SystemManager.TimeWait(100);
			yield return null;
			DesktopManager.MemoDblClickB(73, false);
			yield return null;

			while (DesktopManager.GetMailerState() != DesktopManager.State.Closed) { yield return null; }
			
			BGMManager.Get("U1BGMP").FadeOut(60);
			// テキストウィンドウを元のサイズに戻して開く
			WindowGeneric<int>.OpenB();
			yield return null;
			MessageWindowManager.SetSrfWinDefMaxSize();
			
			MessageWindowManager.Speak("SRF_TK_S02T180_0000");
			yield return null;
			
			// The screen is left faded out when the coroutine ends. Chapter24 fades it back in
			// with ScreenFadeInB.
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			
			// フェードアウト暗いままにしておいて
			
			// テキストウィンドウを閉じる
			WindowGeneric<int>.CloseB();
			yield return null;
			
			// 3Dウィンドウを閉じる
			Window3DGeneric<int>.Destroy("RSP_U_TKO_ROOM3");
		}
		
		// スクリプト実行
		ScriptManager.ExecFunc(10);
		// A final yield after handing off to function 10.
		yield return null;
	}
	
	
	
	
	// 屋根の上
	IEnumerator Chapter24()
	{
		// シナリオ分岐フラグ設定
		FlagManager.SetValue(0, 31);
		
		// ●●●ブリッジ（クサビO214s＿Roof）●●●
		{
			// 環境音設定；自然
			BGMManager.Create("U1BGM9");
			// 常時ループのため初回起動時
			BGMManager.Get("U1BGM9").Open();
			
			// カメラ再生
			Window3DGeneric<int>.CameraPlay(1,0.0f);
			
			Window3DGeneric<int>.CameraPause(true);
			
			Window3DGeneric<int>.SetRawImageColor(new Color(1.0f,1.0f,1.0f,0.0f));
			
			// テキストウィンドウを元のサイズに戻して開く
			WindowGeneric<int>.OpenB();
			
			yield return null;
			
			// U1BGM9 must already be created and opened, as done at the start of this block,
			// before Get can fade it in.
			BGMManager.Get("U1BGM9").BGM_FadeIn(1);
			
			// シーンフェードイン
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			
			// A wait, the chime, and another wait of the same length before the first line.
			SystemManager.TimeWait(60);
			yield return null;
			
			SoundPlayer.PlayOnceSE("SE_CHIMEU1", 1.0f, 1.0f);
			
			SystemManager.TimeWait(60);
			yield return null;
			
			MessageWindowManager.Speak("SRF_TK_S02T190_0000");
			yield return null;
			
			// Three door sounds, spaced by waits of 15, 15 and 45, are played before the next
			// line.
			SoundPlayer.PlayOnceSE("SE_ELEVETORDOOROPEN", 1.0f, 1.0f);
			
			SystemManager.TimeWait(15);
			yield return null;
			
			SoundPlayer.PlayOnceSE("SE_ELEVETORDOOROPEN", 1.0f, 1.0f);
			
			SystemManager.TimeWait(15);
			yield return null;
			
			SoundPlayer.PlayOnceSE("SE_ELEVETORDOOROPEN", 1.0f, 1.0f);
			
			SystemManager.TimeWait(45);
			yield return null;
			
			MessageWindowManager.Speak("SRF_TK_S02T200_0000");
			yield return null;
			
			// フェードアウト
			WindowGeneric<int>.FadeOut(1);
			
			yield return null;
			
			Window3DGeneric<int>.SetRawImageColor(new Color(1.0f,1.0f,1.0f,1.0f));
			// フェードイン
			WindowGeneric<int>.FadeIn(30);
			yield return null;
			
			SystemManager.TimeWait(200);
			yield return null;
			
			MessageWindowManager.Speak("SRF_TK_S02T210_0000");
			yield return null;
			
			Window3DGeneric<int>.CameraPause(false);
			
			Window3DGeneric<int>.CameraPlay(1,0.0f);
			
			// Camera 1 finishes before the subtitles are set, and camera 2 finishes before the
			// menu is enabled.
			while ( Window3DGeneric<int>.IsCameraMove() != false )
			{ yield return null; }
			
			JimakuManager.SetLocation("JIMAKU_30_1", "JIMAKU_30_2", "JIMAKU_30_3", "JIMAKU_NODISP");
			yield return null;
			
			Window3DGeneric<int>.CameraPlay(2,0.0f);
			
			while ( Window3DGeneric<int>.IsCameraMove() != false )
			{ yield return null; }
			
			// The scene ends with the menu enabled and U1BGM9 still playing, with no hand-off
			// call. Chapter25 fades that loop out and disables the menu on entry.
			SilverMenu.Menu.OperateEnable(null);
			
			yield return null;
		}
	}
	
	
	
	
	// ベッダー画面
	IEnumerator Chapter25()
	{
		// Branch value 0 is set to 312.
		FlagManager.SetValue(0, 312);
		
		BGMManager.Get("U1BGM9").FadeOut(60);
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;

		// テキストウィンドウを閉じる
		WindowGeneric<int>.CloseB();
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager.Get("U1BGMP").BGM_FadeIn(1);
		DesktopManager.OpenB();
		yield return null;
		
		// ベッダーを開いたのを認識させるために追加
		SystemManager.TimeWait(100);
		yield return null;
		// The received R mail count is set to 1 before that mail is double-clicked.
		DesktopManager.SetReceiveRMailNum(1);
		DesktopManager.RMailDblClickB();
		yield return null;
		
		// Flag 0 is true only while RMailOperateEnableB runs. It is reset to false one yield
		// later, together with RMailOperateDisable.
		FlagManager.SetFlag(0, true);
		DesktopManager.RMailOperateEnableB();
		yield return null;
		
		FlagManager.SetFlag(0, false);
		DesktopManager.RMailOperateDisable();
		yield return null;
		
		// This mirrors the end of the Chapter22 desktop steps: U1BGMP fades out, the text window
		// reopens, and the default message size is restored.
		BGMManager.Get("U1BGMP").FadeOut(60);
		// テキストウィンドウを元のサイズに戻して開く
		WindowGeneric<int>.OpenB();
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();

		BGMManager.Get("U1BGM9").BGM_FadeIn(1);

		MessageWindowManager.Speak("SRF_TK_S02T220_0000");
		yield return null;

		// Like Chapter24, this scene ends with the menu enabled and U1BGM9 playing.
		SilverMenu.Menu.OperateEnable(null);
		yield return null;
	}
}
