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

	//!	金庫室脱出モーションを再生する
	public IEnumerator P06S01_SHELTER_EXIT_EVENT(){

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
		ScriptManager.ExecFunc(DecConst.P01S02_EVENT);
		yield return null;
	}

	//!	ムービー再生
	public IEnumerator P06S01_SM_SPEAK_EVENT(){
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
		ScriptManager.ExecFunc(DecConst.P01S03_EVENT);
		yield return null;
	}
#if false // Left out of the build: these routines drive a touch-button layer (ButtonManager, Gadget, HandPoint, PageManager, EventPlayer...) that no file of the project holds.

	//!	スミオ合流イベント
	public IEnumerator P06S01_SUMIO_JOIN_EVENT(){
		//	随男を起こす
		ScriptManager.ExecFunc((int)FLG.test);
		yield return null;
		ScriptManager.ExecFunc((int)FLG.P06S01_SUMIO_MES_EVENT);
		yield return null;
	}

	//!	ムービー再生2
	public IEnumerator P06S01_SUMIO_MES_EVENT(){
		VisualSceneManager.Create("VS_P06S01HR");
		yield return null;
		Window.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		Window.SetXY(248, 34);
		VisualSceneManager.OpenB("VS_P06S01HR");
		yield return null;
		VisualSceneManager.SetFadeRGB("VS_P06S01HR", 0, 192, 0, 0);
		VisualSceneManager.SetFadeSpeed("VS_P06S01HR", 0, 4);
		yield return null;
		while(VisualSceneManager.IsFade("VS_P06S01HR", 0)){
			yield return null;
		}
		Window.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.SetFadeRGB("VS_P06S01HR", 0, 128, 128, 128);
		VisualSceneManager.SetFadeSpeed("VS_P06S01HR", 0, 2);
		yield return null;
		while(VisualSceneManager.IsFade("VS_P06S01HR", 0)){
			yield return null;
		}
		//宰男	「…どうしたォ…まってない！　でるぞォ…」
		//随男	「ぼくが　目を離しちゃったから　宿にいないや……」
		//宰男	「あのオス…待ちきれねェな」
		//随男	「良かった　やっぱり外にいた！　今日は きれいだから」
		//宰男	「急がねェと退却の残り時間もねェぞォ」
		//随男	「外で満月が見たかったんだね　……どうしたの？」
		//宰男	「月なんざァ　どこでもえェ…　急ぐぞォ」
		//変音	「…………」
		//随男	「っ………！？」
		yield return null;
		//	パラメータ設定
		Gadget gadget_KS	= ButtonManager.GetGadget(HandPoint.KS_SELECT);
		Gadget gadget_MN	= ButtonManager.GetGadget(HandPoint.MN_SELECT);
		CutinGadget cutin_SK	= (CutinGadget)ButtonManager.GetGadget(HandPoint.CUTIN_TP03);
		const int AUTO_SIZE=163;
		const int KS_SIZE=85;
		const int MN_SIZE=113;
		const int SK_SIZE=243;
		const int SIZE=45;
		ButtonManager.EraseFromEveryone(gadget_KS.handPoint);
		ButtonManager.EraseFromEveryone(gadget_MN.handPoint);
		ButtonManager.EraseFromEveryone(cutin_SK.handPoint);
		//	それぞれを配置していく
		yield return StartCoroutine(W5X_02GIM_APPEAR_KS(gadget_KS, PaperBasePath.UP	, SIZE,		KS_SIZE, AUTO_SIZE));
		yield return null;
		yield return StartCoroutine(W5X_02GIM_APPEAR_MN(gadget_MN, PaperBasePath.DOWN, SIZE,		MN_SIZE, KS_SIZE));
		yield return null;
		yield return StartCoroutine(W5X_02GIM_APPEAR_SK(cutin_SK, PaperBasePath.UP	, SIZE,	SIZE,	SK_SIZE,	KS_SIZE));
		yield return null;
		//	指カーソル
		yield return StartCoroutine(W5X_02GIM_HAND(gadget_KS, PaperBasePath.UP, KS_SIZE));
		SoundPlayer.PlayOnceVOICE(Codec.VoiceEntry("XA_HP_W5X03NR_0990"),1f, 1f);
		yield return null;
		MessageWindowManager.Speak("SRF_NR_W5X_02GIM_0000");
		yield return null;
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
		Window.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		Window.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.CloseB("VS_P06S01HR");
		ScriptManager.ExecFunc((int)FLG.P06S01_KAMUI_FADE_EVENT);
		yield return null;
	}

	//!	駅前・路地裏
	public IEnumerator P06S02_EVENT(){
		//	画面タッチポイントをすべて消す
		ButtonManager.EraseFromEveryone(HandPoint.HP_OPTION);
		ButtonManager.EraseFromEveryone(HandPoint.HP_DEATH);
		ButtonManager.EraseFromEveryone(HandPoint.HP_START);
		ButtonManager.EraseFromEveryone(HandPoint.HP_RESULT);
		yield return null;
		yield return StartCoroutine("EventPlayer", "デク前半_モーション_モーション_n052.event");
		yield return null;
		//	モーション終了
		StartCoroutine("P06S02_SKPOINT_EVENT");
	}

	//!	協力依頼
	public IEnumerator P07S01_EVENT(){
		//	画面タッチポイントをすべて消す
		ButtonManager.EraseFromEveryone(HandPoint.HP_OPTION);
		ButtonManager.EraseFromEveryone(HandPoint.HP_DEATH);
		ButtonManager.EraseFromEveryone(HandPoint.HP_START);
		ButtonManager.EraseFromEveryone(HandPoint.HP_RESULT);
		yield return null;
		//	バックログを開けないようにする
		PageManager.SetScriptWindowClose(true);
		//	モーション
		yield return StartCoroutine("EventPlayer", "デク前半_モーション_モーション_n063.event");
		yield return null;
		//	コルーチン（選択肢）
		StartCoroutine("P07S01_KAMUIPOINT_EVENT");
		StartCoroutine("P07S01_SKPOINT_EVENT");
	}

	//!	カムイボタンの表示
	public IEnumerator P07S01_KAMUIPOINT_EVENT(){
		//	選択肢表示
		CutinGadget cutin_AK2	= (CutinGadget)ButtonManager.GetGadget(HandPoint.CUTIN_TP10);
		ButtonManager.DrawEveryone(cutin_AK2.handPoint);
		yield return null;
		//	終了までここで待つ
		while(ButtonManager.HasReturnValue(cutin_AK2.handPoint)==false) yield return null;
		//	終了！！
		ButtonManager.EraseFromEveryone(cutin_AK2.handPoint);
		//	次のコルーチンへ
		ScriptManager.ExecFunc((int)FLG.P07S01_KAMUI_FADE_EVENT);
	}

	#region KAMUI_FADE
	//!	カムイボタンを押したら
	public IEnumerator P07S01_KAMUI_FADE_EVENT(){
		//	プレイステータス（通常）
		DataUtility.ChangePlayStatus(PLAY_STATUSS.NORMAL_STATUS);
		//	状態表格納
		GameIndex.StackPlayStatus();

		yield return null;
		StartCoroutine("EventPlayer", "デク前半_モーション_モーション_n065.event"); //モーション終了
		yield return null;
	}
	#endregion KAMUI_FADE

	//!	スカウトポイントの表示
	public IEnumerator P07S01_SKPOINT_EVENT(){
		//	選択肢表示
		CutinGadget cutin_SK	= (CutinGadget)ButtonManager.GetGadget(HandPoint.CUTIN_TP03);
		CutinGadget cutin_SK2	= (CutinGadget)ButtonManager.GetGadget(HandPoint.CUTIN_TP04);
		DecideGadget dec_P01S02	= (DecideGadget)ButtonManager.GetGadget(HandPoint.DEC_P06S02);
		ButtonManager.DrawEveryone(cutin_SK.handPoint);
		ButtonManager.DrawEveryone(cutin_SK2.handPoint);
		ButtonManager.DrawEveryone(dec_P01S02.handPoint);
		yield return null;
		while(true){
			//	入力待ち
			Point point = ButtonManager.GetTappedPoint();
			if(point!=null){
				//	スカウト背景を選んだ場合
				if(point.handPoint==HandPoint.CUTIN_TP04){
					ButtonManager.EraseFromEveryone(cutin_SK.handPoint);
					ButtonManager.EraseFromEveryone(cutin_SK2.handPoint);
					ButtonManager.EraseFromEveryone(dec_P01S02.handPoint);
					//	カムイフェードを止める
					ScriptManager.BreakCoroutine((int)FLG.P07S01_KAMUI_FADE_EVENT);
					//	ムービー再生をしない
					yield break;
				}else if(point.handPoint==HandPoint.DEC_P06S02){
					//	汎用ポイントを選択した場合
					ButtonManager.EraseFromEveryone(cutin_SK.handPoint);
					ButtonManager.EraseFromEveryone(cutin_SK2.handPoint);
					ButtonManager.EraseFromEveryone(dec_P01S02.handPoint);
					//	カムイフェードを止める
					ScriptManager.BreakCoroutine((int)FLG.P07S01_KAMUI_FADE_EVENT);
					//	ムービー再生をしない
					yield break;
				}
			}
			//	入力なし
			yield return null;
		}
	}

	public IEnumerator test(){
		ButtonManager.EraseFromEveryone(HandPoint.KS_SELECT);
		ButtonManager.EraseFromEveryone(HandPoint.MN_SELECT);
		yield return null;
	}
#endif
}
