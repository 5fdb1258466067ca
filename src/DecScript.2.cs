using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Common;
using SilverVideo;
using Window3DManager = SolneVik.Window3DGeneric<int>;
#if UNITY_5_4_OR_NEWER
using UnityEngine.SceneManagement;
#endif

///////////////////////////////////////////
///		各ウィンドウが持つファンクションは
///		ISilverChapter.csから継承している
///////////////////////////////////////////

///////////////////////////////////////////
///		DecScript
///////////////////////////////////////////
public partial class DecScript : MonoBehaviour, ISilverChapter{

	//!	バット小屋
	public IEnumerator P01S01_EVENT(){

		#region	SE再生
		//	banting ロード
		BGMManager.Create("SE_BATTING");
		BGMManager.Get("SE_BATTING").Open();
		//	フェード
		SystemWindowManager.ScreenSetFadeFrame(120);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		//	ちょっと待ってから重低音スタート
		BGMManager.Get("SE_BATTING").BGM_Play();
		#endregion

		//	フェードイン + Location
		SystemWindowManager.SetLocation("STR_24WARD","STR_AREA_C4","STR_HARAKIRI_BC","NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		//	背景ロード
		Window3DManager.CreateB("DEC_SCN_BAT_ROOM");
		yield return null;
		//	ウィンドウ表示
		Window.SetWH(288, 232);
		Window3DManager.CameraSetField(1024);
		VisualSceneManager.Create("VS_Mn");
		Window3DManager.CameraPlay(0, 0f);
		Window.OpenB();
		yield return null;
		//	時計
		JimakuManager.SetLocation(
			"STRJ_BAT_DATE",
			"STRJ_BAT_TIME",
			"STRJ_BAT_PLACE1",
			"STRJ_BAT_PLACE2",
			true
		);
		yield return null;
		Window.SizeB(288, 146);
		yield return null;
		//	台詞
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
		MessageWindowManager.SetSrfWinSize(246, 70);
		//	透明化
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(37, 206);
		VisualSceneManager.OpenB("VS_Mn");
		yield return null;
		FaceManager.SetLockOnFlag("MUNAKATA", true);
		FaceManager.SetLockOnWindow("MUNAKATA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("MUNAKATA", 82);
		FaceManager.SetLockOnY("MUNAKATA", 74);
		FaceManager.SetLockOnW("MUNAKATA", 36);
		FaceManager.SetLockOnH("MUNAKATA", 42);
		FaceManager.SetLockOnFlag("KUSABI", true);
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KUSABI", 167);
		FaceManager.SetLockOnY("KUSABI", 68);
		FaceManager.SetLockOnW("KUSABI", 36);
		FaceManager.SetLockOnH("KUSABI", 47);
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P01S01_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_MN_S01P01S01_0100");
		yield return null;
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		FaceManager.SetLockOnFlag("MUNAKATA", false);
		FaceManager.SetLockOnFlag("KUSABI", false);
		VisualSceneManager.CloseB("VS_Mn");
		yield return null;
		VisualSceneManager.Destroy("VS_Mn");
		Window.CloseB();
		yield return null;
		//	背景破棄
		Window3DManager.Destroy("DEC_SCN_BAT_ROOM");
		//	フェードアウト + Location
		SystemWindowManager.SetLocation("NO_LOCINFO","NO_LOCINFO","NO_LOCINFO","NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		//	動画
		VisualSceneManager.Create("VS_P01S02C");
		VisualSceneManager.Create("VS_P01S02L");
		VisualSceneManager.Create("VS_P01S02R");
		SystemWindowManager.ScreenSetFadeFrame(120);
		SystemWindowManager.ScreenFadeOut();
		yield return null;
		BGMManager.Get("SE_BATTING").Decrescendo(120, 48);
		SystemManager.TimeWait(120);
		yield return null;
		BGMManager.Get("SE_BATTING").BGM_Stop();
		BGMManager.Get("SE_BATTING").Close();
		BGMManager.Close("SE_BATTING");
		ScriptManager.ExecFunc(3);
		yield return null;
	}

	//!	ムービー再生
	public IEnumerator P01S02_EVENT(){
		Video.LoadB("yurikoneo");
		yield return null;
		SystemWindowManager.ScreenSetFadeFrame(120);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(80, 160);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
		yield return null;
		Video.PlayB();
		yield return null;
		Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
		yield return null;

		Video.Unload();
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.SetRGB("VS_P01S02L", 0, 128, 128, 128);
		VisualSceneManager.SetRGB("VS_P01S02R", 0, 0, 0, 0);
		SoundPlayer.PlayOnceSE("XA_RINCHX2", 1f, 1f);
		VisualSceneManager.OpenB("VS_P01S02L");
		yield return null;
		VisualSceneManager.OpenB("VS_P01S02R");
		yield return null;
		VisualSceneManager.SetFadeRGB("VS_P01S02R", 0, 128, 128, 128);
		VisualSceneManager.SetFadeSpeed("VS_P01S02R", 0, 1);
		SystemManager.TimeWait(60);
		yield return null;
		yield return null;
		while(VisualSceneManager.IsFade("VS_P01S02R", 0)){
			yield return null;
		}
		while(SoundPlayer.IsPlaySE("XA_RINCHX2")){
			yield return null;
		}
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(83, 63);
		MessageWindowManager.SetSrfWinSize(154, 370);
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);
		MessageWindowManager.Speak("SRF_NR_S01P01S02_0000");
		yield return null;
		SoundPlayer.PlayOnceSE("SE_INPACTHIT7", 1f, 1f);
		VisualSceneManager.SetFadeRGB("VS_P01S02L", 0, 192, 32, 32);
		VisualSceneManager.SetFadeSpeed("VS_P01S02L", 0, 4);
		yield return null;
		while(VisualSceneManager.IsFade("VS_P01S02L", 0)){
			yield return null;
		}
		VisualSceneManager.SetAllocMode("VS_P01S02C", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY("VS_P01S02C", 16, 56);
		VisualSceneManager.SetRGB("VS_P01S02C", 0, 0, 0, 0);
		MessageWindowManager.Speak("SRF_NR_S01P01S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_NR_S01P01S02_0020");
		yield return null;
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		SoundPlayer.PlayOnceSE("XA_RINCHX2", 1f, 1f);
		VisualSceneManager.SetFadeRGB("VS_P01S02L", 0, 64, 64, 64);
		VisualSceneManager.SetFadeSpeed("VS_P01S02L", 0, 4);
		VisualSceneManager.CloseB("VS_P01S02L");
		yield return null;
		yield return null;
		while(VisualSceneManager.IsFade("VS_P01S02R", 0)){
			yield return null;
		}
		VisualSceneManager.OpenB("VS_P01S02C");
		yield return null;
		VisualSceneManager.SetFadeRGB("VS_P01S02C", 0, 128, 128, 128);
		VisualSceneManager.SetFadeSpeed("VS_P01S02C", 0, 1);
		yield return null;
		while(VisualSceneManager.IsFade("VS_P01S02C", 0)){
			yield return null;
		}
		SystemManager.TimeWait(180);
		yield return null;
		while(SoundPlayer.IsPlaySE("XA_RINCHX2")){
			yield return null;
		}
		SystemWindowManager.ScreenSetFadeFrame(300);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		VisualSceneManager.CloseB("VS_P01S02R");
		yield return null;
		VisualSceneManager.CloseB("VS_P01S02C");
		yield return null;
		VisualSceneManager.SetAllocMode("VS_P01S02C", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_P01S02C");
		VisualSceneManager.Destroy("VS_P01S02L");
		VisualSceneManager.Destroy("VS_P01S02R");
		//	CloseおよびDestroyがフレーム変わんないとちゃんと破棄されないのでウエイト
		SystemManager.TimeWait(8);
		yield return null;
		ScriptManager.ExecFunc(4);
		yield return null;
	}
}
