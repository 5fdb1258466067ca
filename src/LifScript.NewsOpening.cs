/*
 * Three coroutines play consecutive story scenes as fixed scripts of calls on static managers for
 * screen fades, music, named visual windows, face overlays, message lines and video. Each step is
 * followed by yield return null, which hands control back to whatever drives the enumerator before
 * the next call runs. The managers hold all shared state, keyed by strings such as "VS01" or
 * "5BGM4", so each key must be spelled the same at creation, use and teardown. The first two
 * coroutines end by passing 2 and then 3 to ScriptManager.ExecFunc. The third ends with a chapter
 * end, a second video and a scenario clear.
 */
using UnityEngine;
using System.Collections;

using LitJson;
using SolneVik;
using Common;
using SilverChapter;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
	IEnumerator ClimaxWaitB(){
		//暗転
		SystemWindowManager.ScreenFadeOutIM();
		yield return null;

		//ＢＧＭ
		SystemWindowManager.SetScreenFadeSpeed(4);

		// The track is created and opened here but only played after the next yield, once the
		// screen has started fading back in.
		BGMManager.Create("5BGM4");
		BGMManager.Get("5BGM4").Open();

		// Both windows are created up front, but only VS01 is opened now; VS02 stays unopened
		// until after VS01 closes.
		VisualSceneManager.Create("VS02");

		VisualSceneManager.Create("VS01");

		SystemWindowManager.ScreenFadeInB();

		yield return null;

		//ＢＧＭ
		BGMManager.Get("5BGM4").BGM_Play();

		//文章表示
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DL_DR);
		VisualSceneManager.OpenB("VS01");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S05P01S01_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S05P01S01_0010");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S05P01S01_0020");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S05P01S01_0025");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S05P01S01_0030");
		yield return null;

		VisualSceneManager.CloseB("VS01");
		yield return null;

		// The allocation order changes before VS02 opens.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		// The window opens at 240×230 and is later resized to 200×230, which narrows it by 40
		// while the height stays the same.
		VisualSceneManager.SetWH("VS02", 240, 230);
		VisualSceneManager.OpenB("VS02");
		yield return null;

		// Flag 0 is held at 1 from here until it is reset to 0 before VS02 reopens, so it only
		// covers the stretch in between.
		FlagManager.SetValue(0, 1);
		SystemManager.TimeWait(120);
		yield return null;

		VisualSceneManager.SizeB("VS02", 200, 230);
		yield return null;

		// VS01 is reopened with a new texture fit, a new animation and a width of 80, after its
		// first close.
		VisualSceneManager.WindowAdjustTexSize("VS01", 1);
		VisualSceneManager.SetAnimation("VS01", 0, 1);

		VisualSceneManager.SetWH("VS01", 80, 226);

		VisualSceneManager.OpenB("VS01");

		yield return null;

		SystemManager.TimeWait(90);
		yield return null;
		VisualSceneManager.CloseB("VS01");
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		VisualSceneManager.CloseB("VS02");
		yield return null;

		FlagManager.SetValue(0, 0);
		VisualSceneManager.WindowAdjustTexSize("VS02", 1);
		VisualSceneManager.SetAnimation("VS02", 0, 1);
		VisualSceneManager.OpenB("VS02");
		yield return null;

		//セリフつき顔アニメスタート
		FaceManager.SetLockOnWindow("TOKIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("TOKIO", 0);						//下部の基準値（窓の左上）
		FaceManager.SetLockOnY("TOKIO", 0);						//下部の基準値（窓の左上）
		FaceManager.SetLockOnW("TOKIO", 128);					//下部の幅
		FaceManager.SetLockOnH("TOKIO", 256);					//下部の高さ
		FaceManager.SetLockOnFlag("TOKIO", true);
		MessageWindowManager.Speak("SRF_TK_S05P01S01_0040");
		yield return null;

		//顔アニメ解除
		FaceManager.SetLockOnFlag("TOKIO", false);
		FaceContact.FaceRelease("TOKIO");

		VisualSceneManager.CloseB("VS01");
		yield return null;

		VisualSceneManager.CloseB("VS02");
		yield return null;

		VisualSceneManager.Destroy("VS01");
		VisualSceneManager.Destroy("VS02");

		// Passing "NO_LOCINFO" in all four slots clears the location display before the closing
		// fade.
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");

		//暗転
		BGMManager.Get("5BGM4").FadeOut(400, 127);
		SystemWindowManager.ScreenSetFadeFrame(400);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		// Each of these calls looks the track up by name, so they come before BGMManager.Close
		// removes it by name.
		BGMManager.Get("5BGM4").Stop();
		BGMManager.Get("5BGM4").Close();
		BGMManager.Close("5BGM4");

		SystemWindowManager.CurtainCloseB();
		yield return null;

		SystemWindowManager.CurtainOpenB();
		yield return null;

		// This passes 2 to ExecFunc and so hands control on by number rather than by method.
		ScriptManager.ExecFunc(2);
		yield return null;

		yield break;
	}

	IEnumerator ClimaxMid2(){
		string videoName;

		// Japanese uses the plain video name; any other language gets the "_EN" suffix.
		if (SystemManager.GetLanguage() == SystemManager.LANG_JPN) {
			videoName = "houdou";
		}else{
			videoName = "houdou_EN";
		}
		
		SilverVideo.Video.LoadB(videoName);
		yield return null;
		
		// Allocation is switched off while the video is shown and turned back on after it closes.
		// Because the mode is set through a static member, leaving it off would carry over to
		// later code.
		SilverVideo.Video.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		// With x at -54 and a width of 428, the video spans from -54 to 374 horizontally and 480
		// vertically.
		SilverVideo.Video.SetXY(-54, 0);
		SilverVideo.Video.SetWH(428, 480);
		SilverVideo.Video.OpenB();
		yield return null;
		
		SystemWindowManager.ScreenFadeInIM();
		yield return null;		
		
		SilverVideo.Video.PlayB();
		yield return null;
		
		SystemWindowManager.ScreenFadeOutIM();
		yield return null;

		SilverVideo.Video.CloseB();
		yield return null;

		SilverVideo.Video.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		
		ScriptManager.ExecFunc(3);
		yield return null;

		yield break;	
	}	

	IEnumerator ClimaxMid3B(){
		// The 3D window is created here and destroyed near the end of this coroutine, only after
		// the faces locked onto the scene are released.
		SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_BAT2");
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		SystemWindowManager.CurtainOpenB();
		yield return null;

		SystemWindowManager.ScreenSetFadeFrame(300);
		SystemWindowManager.ScreenFadeInB();
		yield return null;

		SystemWindowManager.SetScreenFadeSpeed(4);
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAC4", "S_HARAKIRIBC", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		yield return null;

		//カメラを旋回状態へ
		SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);
		SolneVik.Window3DGeneric<int>.CameraPause(false);

		//窓を開ける
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		//顔描画
		VisualSceneManager.Create("VS25");
		JimakuManager.SetLocation("S9_1_1", "S9_1_2", "S2_2_3", "S9_1_4", true);
		yield return null;

		// This sound effect loops until StopSE below. Further down, the coroutine also polls
		// IsPlaySE until the effect reports it has stopped.
		SoundPlayer.PlayLoopSE("XA_KOTORI", 1.0f, 1.0f);
		SystemManager.TimeWait(30);
		yield return null;

		SystemManager.TimeWait(120);
		yield return null;

		// Both face locks are set before VS25 opens, so both faces are in place when the window
		// appears.
		FaceManager.SetLockOnWindow("KUSABI",   FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KUSABI",    168);                      //下部の基準値（窓の左上）
		FaceManager.SetLockOnY("KUSABI",    61);                      //下部の基準値（窓の左上）
		FaceManager.SetLockOnW("KUSABI",    40);                       //下部の幅
		FaceManager.SetLockOnH("KUSABI",    100);                       //下部の高さ
		FaceManager.SetLockOnFlag("KUSABI", true);

		FaceManager.SetLockOnWindow("MUNAKATA",   FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("MUNAKATA",    81);                      //下部の基準値（窓の左上）
		FaceManager.SetLockOnY("MUNAKATA",    61);                      //下部の基準値（窓の左上）
		FaceManager.SetLockOnW("MUNAKATA",    40);                       //下部の幅
		FaceManager.SetLockOnH("MUNAKATA",    100);                       //下部の高さ
		FaceManager.SetLockOnFlag("MUNAKATA", true);
		
		// The window changes from 288×232 to 288×150, shrinking its height by 82 while the width
		// stays the same.
		Common.WindowGeneric<int>.Size(288, 150);
		
		VisualSceneManager.OpenB("VS25");
		yield return null;

		// Before each line, the order switches between two values that follow the second segment
		// of the line key, "KS" or "MN".
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S05P10S02_0000");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		MessageWindowManager.Speak("SRF_MN_S05P10S02_0000");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S05P10S02_0010");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		MessageWindowManager.Speak("SRF_MN_S05P10S02_0010");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S05P10S02_0020");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		MessageWindowManager.Speak("SRF_MN_S05P10S02_0020");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S05P10S02_0030");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		MessageWindowManager.Speak("SRF_MN_S05P10S02_0030");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S05P10S02_0040");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		MessageWindowManager.Speak("SRF_MN_S05P10S02_0040");
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S05P10S02_0050");
		yield return null;

		SystemManager.TimeWait(80);
		yield return null;

		SystemManager.TimeWait(30);
		yield return null;

		SoundPlayer.StopSE("XA_KOTORI");

		MessageWindowManager.Speak("SRF_KS_S05P10S02_0060");
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		// This loop waits, one yield per pass, until the stopped effect no longer reports as
		// playing, before the windows close.
		while (SoundPlayer.IsPlaySE("XA_KOTORI") == true) {
			yield return null;
		}
		
		VisualSceneManager.CloseB("VS25");
		yield return null;

		Common.WindowGeneric<int>.CloseB();
		yield return null;

		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		SystemWindowManager.SetScreenFadeSpeed(1);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		//暗転
		BackGroundManager.SetColor(new Color(0.0f, 0.0f, 0.0f, 1.0f));
		SystemWindowManager.SetScreenFadeSpeed(4);
		SystemWindowManager.ScreenFadeInB();
		yield return null;

		VisualSceneManager.WindowAdjustTexSize("VS25", 1);

		// Only this face's lock box is moved, to (23,166) at 73×106. The other face stays locked
		// with its earlier box until both locks are cleared after the three lines.
		FaceManager.SetLockOnWindow("KUSABI",   FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KUSABI",    23);                      //下部の基準値（窓の左上）
		FaceManager.SetLockOnY("KUSABI",    166);                      //下部の基準値（窓の左上）
		FaceManager.SetLockOnW("KUSABI",    73);                       //下部の幅
		FaceManager.SetLockOnH("KUSABI",    106);                       //下部の高さ
		FaceManager.SetLockOnFlag("KUSABI", true);

		VisualSceneManager.SetAnimation("VS25", 0, 1);
		VisualSceneManager.OpenB("VS25");
		yield return null;

		MessageWindowManager.Speak("SRF_KS_S05P10S02_0070");
		yield return null;

		MessageWindowManager.Speak("SRF_KS_S05P10S02_0072");
		yield return null;

		MessageWindowManager.Speak("SRF_KS_S05P10S02_0074");
		yield return null;

		FaceManager.SetLockOnFlag("KUSABI", false);
		FaceManager.SetLockOnFlag("MUNAKATA", false);
		
		SolneVik.Window3DGeneric<int>.Destroy ("LIF_SC_BAT2");
		
		SystemManager.TimeWait(60);
		yield return null;

		SystemWindowManager.ScreenSetFadeFrame(300);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		SystemWindowManager.SetScreenFadeSpeed(4);
		
		VisualSceneManager.CloseB("VS25");
		yield return null;

		VisualSceneManager.Destroy("VS25");

		// Fade speed 2 applies only to this fade-in, and the speed goes back to 4 straight after.
		SystemWindowManager.SetScreenFadeSpeed(2);
		SystemWindowManager.ScreenFadeInIM();
		SystemWindowManager.SetScreenFadeSpeed(4);

		// Flags 23 to 25 start at 0 and each rises by 1 on every pass. The loop runs while flag 23
		// is ≤ 200, so it makes 201 passes with one yield each and ends with all three flags at
		// 201.
		FlagManager.SetValue(23, 0);
		FlagManager.SetValue(24, 0);
		FlagManager.SetValue(25, 0);
		while(FlagManager.GetValue(23) <= 200){
			FlagManager.SetValue(23, FlagManager.GetValue(23) + 1);
			FlagManager.SetValue(24, FlagManager.GetValue(24) + 1);
			FlagManager.SetValue(25, FlagManager.GetValue(25) + 1);
			yield return null;
		}
		SystemManager.TimeWait(60);
		yield return null;

		SystemWindowManager.ChapterEnd();
		yield return null;

		//動画再生始動
		SilverVideo.Video.LoadB("film2");
		yield return null;

		SilverVideo.Video.SetFullScreen(1);
		SilverVideo.Video.PlayB();
		yield return null;

		// The scenario is cleared only after the second video's PlayB call and its following
		// yield.
		ChapterManager.ScenarioClear();

		yield break;
	}
}
