/*
 * Scripted scenes for chapter 32, each written as a Unity coroutine that drives static managers
 * step by step. These managers cover flags, screen, 3D room window, music, dialogue and desktop
 * mail, with a yield between steps. ScenarioThreadChapter maps FUNC.SC_32+1 to +4 onto SC32_1 to
 * SC32_4 and waits until the chosen scene finishes. Every scene first writes its own SYSTEM flag
 * value. SC32_3 creates the U1BGM9 music and the RSP_U_TKO_ROOM2 room and leaves them open. SC32_2
 * fades that music and swaps the room for RSP_U_TKO_ROOM4, and SC32_1 stops the music, destroys
 * ROOM4 and hands off to SC_26, while SC32_4 is a self-contained bar scene that cleans up and
 * hands off to SC_33.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolneVik;

public partial class RSPScript : MonoBehaviour, ISilverChapter {

	/// <summary>
	/// Bar counter scene: sets the SYSTEM flag to 36, builds the bar room, plays a dialogue
	/// exchange with a VS05 inset, then releases everything it created before chaining to SC_33.
	/// </summary>
	IEnumerator SC32_4(){
		FlagManager.SetValue(FlagManager.FLAG.SYSTEM,36);

		// Location text is cleared and the screen put out before the curtain opens, so setup of
		// the map, room and music happens behind it.
		SystemWindowManager.SetLocation("NO_LOCINFO","NO_LOCINFO","NO_LOCINFO","NO_LOCINFO");
		SystemWindowManager.ScreenOut();	
		SystemWindowManager.CurtainOpenB();
		yield return null;


		MiniMapWindowManager.MiniMap(MapDefine.eMap._51);
		yield return null;

		Window3DGeneric<int>.CreateB("RSP_U_BAR_ROOM");
		yield return null;

		BGMManager.Create("U1BGM6");
		BGMManager.Get("U1BGM6").Open();

		Window3DGeneric<int>.SetWH(288, 232); // バーのほうが広い
		yield return null;
		VisualSceneManager.Create("VS05");
		Window3DGeneric<int>.CameraPlay(9);	// バーのカウンター
		

		// The room window is opened before the music fades in and the location is shown, so the
		// view is visible first.
		Window3DGeneric<int>.OpenB();
		yield return null;
		BGMManager.Get("U1BGM6").BGM_FadeIn(1, 127);
		// ここで画面下に「カウンター席に」「着いた」
		SystemWindowManager.SetLocation("ADD_24","ADD_D4","ADD_06_3","NO_LOCINFO"); // [会話エラー]			
		SystemWindowManager.ScreenIn();
		JimakuManager.SetLocation("JIMAKU_35_1","JIMAKU_35_2","JIMAKU_35_3","JIMAKU_NODISP", true);
		yield return null;


		// カウンターに斧谷と時雨がいる
		MessageWindowManager.Speak("SRF_BT_S02T360_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T360_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_BT_S02T360_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T360_0010");
		yield return null;

		MessageWindowManager.Speak("SRF_BT_S02T360_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T360_0020");
		yield return null;

		MessageWindowManager.Speak("SRF_BT_S02T360_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T360_0030");
		yield return null;

		MessageWindowManager.Speak("SRF_BT_S02T360_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T360_0040");
		yield return null;

		MessageWindowManager.Speak("SRF_BT_S02T360_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T360_0050");
		yield return null;

		MessageWindowManager.Speak("SRF_BT_S02T360_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T360_0060");
		yield return null;

		MessageWindowManager.Speak("SRF_BT_S02T360_0070");
		yield return null;

		// VS05 gets allocation disabled, fixed position 168,112 and no FX before opening; the same
		// three settings are reverted at 104 and 105 before Destroy, so keep each pair matched if
		// one changes.
		VisualSceneManager.SetAllocMode("VS05",FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS05",168,112);
		VisualSceneManager.SetFXPos("VS05", FilmWindowBase.FX_POS.FX_NONE);
		VisualSceneManager.OpenB("VS05");
		yield return null;
		// カウンターに置いてある携帯がいきなり鳴り出す
		MessageWindowManager.Speak("SRF_TK_S02T370_0000");
		yield return null;
		// 時雨が出る
		MessageWindowManager.Speak("SRF_BT_S02T370_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T370_0010");
		yield return null;
		// 斧谷はカウンターに置かれた携帯を見る
		MessageWindowManager.Speak("SRF_BT_S02T370_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T370_0020");
		yield return null;

		VisualSceneManager.CloseB("VS05");
		yield return null;
		VisualSceneManager.SetFXPos("VS05", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS05",FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS05");

		// Music fade-out and screen fade-out start together; the music is only stopped, closed and
		// released at 117 to 119, after the room window has closed.
		BGMManager.Get("U1BGM6").FadeOut(60, 127);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		SystemWindowManager.SetLocation("NO_LOCINFO","NO_LOCINFO","NO_LOCINFO","NO_LOCINFO");
		SystemWindowManager.ScreenOut();	

		// Teardown order is window close, room destroy, music release, and only then the jump to
		// SC_33.
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("RSP_U_BAR_ROOM");
		BGMManager.Get("U1BGM6").Stop();
		BGMManager.Get("U1BGM6").Close();
		BGMManager.Close("U1BGM6");
		ScriptManager.ExecFunc(FUNC.SC_33);

		yield return null;

	}

	/// <summary>
	/// Sets the SYSTEM flag to 41 and creates U1BGM9, which this scene never releases; SC32_2 fades
	/// it and SC32_1 stops and closes it.
	/// </summary>
	IEnumerator SC32_3(){ // 斧谷のケータイがいきなり音を鳴らす
		FlagManager.SetValue(FlagManager.FLAG.SYSTEM,41);
		BGMManager.Create("U1BGM9");
		BGMManager.Get("U1BGM9").Open();

		// The seat camera is paused so the window opens on a still shot; it is unpaused at 139
		// once the window is open.
		Window3DGeneric<int>.CameraPlay(1);	// 座っていた席
		Window3DGeneric<int>.CameraPause(true);

		SystemWindowManager.ScreenFadeInB();
		yield return null;

		Common.WindowGeneric<int>.OpenB();
		yield return null;
		Window3DGeneric<int>.CameraPause(false);
		JimakuManager.SetLocation("JIMAKU_36_1","JIMAKU_36_2","JIMAKU_NODISP","JIMAKU_NODISP",false);
		// The music fade-in waits until the first camera move has stopped.
		while(Window3DGeneric<int>.IsCameraMove()){
			yield return null;
		}
		BGMManager.Get("U1BGM9").BGM_FadeIn(650,127); // 時雨が跳ねるときぐらいから
		Window3DGeneric<int>.CameraPlay(0);



		// Both loops must finish, subtitles and then the camera 0 move, before the window closes.
		while(JimakuManager.CheckJimaku()){
			yield return null;
		}
		while(Window3DGeneric<int>.IsCameraMove()){ // 停止する前に時雨が跳ねた時の処理を入れておく　わざと適当に処理
			yield return null;
		}
		Common.WindowGeneric<int>.CloseB();
		yield return null;


		// 時雨が空を飛びながら「ドトツ」を殴り飛ばすのを止める
		Window3DGeneric<int>.Destroy("RSP_U_TYFOON_BILL");

		Window3DGeneric<int>.CreateB("RSP_U_TKO_ROOM2");
		yield return null;

		Window3DGeneric<int>.CameraSetField(1024);
		SystemWindowManager.SetLocation("ADD_24","ADD_D4","ADD_01_3","ADD_01_4"); // [会話エラー]			
		SystemWindowManager.ScreenIn();


		Window3DGeneric<int>.SetWH(288, 232); // 広さのサイズをデフォルトに戻す
		yield return null;

		Window3DGeneric<int>.CameraPlay(1);	// 座っていた席
		Window3DGeneric<int>.CameraPause(true);
		// Alpha 0 hides the 3D view, so the phone sequence plays as sound and dialogue over an
		// empty window; alpha returns to 1 at 224 between FadeOut(1) and FadeIn(30), so the view
		// reappears with a fade.
		Window3DGeneric<int>.SetRawImageColor(new Color(1,1,1,0));
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","JIMAKU_TKROOM","JIMAKU_NODISP", true);
		yield return null;


		// ◆◆◆ここからSEだけ流す　SE_CHIMEU1 c-05-ke-h-1_short_02_17 一回
		// 時雨は回りがうるさくて気がつかない
		SoundPlayer.PlayOnceSE("SE_CHIMEU1",1.0f,1.0f);
		// Each sound effect is followed by a TimeWait to space it: three door sounds with waits of
		// 15, 15 and 45, then five with 10 each.
		SystemManager.TimeWait(60);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T380_0000");
		yield return null;

		// ◆◆◆ここから以下のエレベーター到着の音が3回繰り返される
		SoundPlayer.PlayOnceSE("SE_ELEVETORDOOROPEN",1.0f,1.0f);
		SystemManager.TimeWait(15);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_ELEVETORDOOROPEN",1.0f,1.0f);
		SystemManager.TimeWait(15);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_ELEVETORDOOROPEN",1.0f,1.0f);
		SystemManager.TimeWait(45);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T390_0000");
		yield return null;
		// ◆◆◆ここから以下のエレベーター到着の音が5回繰り返される
		SoundPlayer.PlayOnceSE("SE_ELEVETORDOOROPEN",1.0f,1.0f);
		SystemManager.TimeWait(10);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_ELEVETORDOOROPEN",1.0f,1.0f);
		SystemManager.TimeWait(10);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_ELEVETORDOOROPEN",1.0f,1.0f);
		SystemManager.TimeWait(10);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_ELEVETORDOOROPEN",1.0f,1.0f);
		SystemManager.TimeWait(10);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_ELEVETORDOOROPEN",1.0f,1.0f);
		SystemManager.TimeWait(10);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T400_0000");
		yield return null;


		Common.WindowGeneric<int>.FadeOut(1);
		yield return null;
		Window3DGeneric<int>.SetRawImageColor(new Color(1,1,1,1));


		Common.WindowGeneric<int>.FadeIn(30);
		yield return null;

		SystemManager.TimeWait(200); // ◆強制　ここまで時間を飛ばす
		yield return null;

		// Camera sequence 1, then 2, then a left move, then 14; each step waits for IsCameraMove
		// to turn false except 14, which uses a fixed wait of 120.
		Window3DGeneric<int>.CameraPause(false);
		Window3DGeneric<int>.CameraPlay(1);	// 座っていた席
		while(Window3DGeneric<int>.IsCameraMove()){
			yield return null;
		}
		Window3DGeneric<int>.CameraPlay(2);
		while(Window3DGeneric<int>.IsCameraMove()){
			yield return null;
		}

		VisualSceneManager.Create("VS15");

		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_LEFT,true);
		yield return null;
		while(Window3DGeneric<int>.IsCameraMove()){
			yield return null;
		}
		Window3DGeneric<int>.CameraPlay(14);	// 右席
		SystemManager.TimeWait(120);
		yield return null;
		Window3DGeneric<int>.MotionPlay(0,0);
		SoundPlayer.PlayOnceSE("SE_DOOR_OPEN",1.0f,1.0f);
		SystemManager.TimeWait(100);
		yield return null;

		// The window is narrowed from 288 to 188 while VS15 shows at 208,56 on the right, and is
		// restored to 288,232 at 300.
		Common.WindowGeneric<int>.SizeB(188,232);
		SoundPlayer.PlayOnceSE("SE_INPACTHIT6",1.0f,1.0f);
		VisualSceneManager.SetAllocMode("VS15",FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS15",208,56);
		VisualSceneManager.SetFXPos("VS15", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS15");
		yield return null;

		// Music is lowered with Decrescendo(60, 64) during the VS15 close-ups and raised back by
		// the matching Crescendo(60, 64) at 301.
		BGMManager.Get("U1BGM9").Decrescendo(60, 64);
		MessageWindowManager.Speak("SRF_TK_S02T410_0000");
		yield return null;

		VisualSceneManager.CloseB("VS15");
		yield return null;
		// TOKIO's face is disabled while VS15 is closed and set back to normal just before each
		// reopen; every reopen also replays SE_INPACTHIT6.
		FaceManager.SetFaceMode("TOKIO",FaceManager.FACE_MODE.FACE_DISABLE);
		MessageWindowManager.Speak("SRF_TK_S02T420_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S02T420_0010");
		yield return null;
		FaceManager.SetFaceMode("TOKIO",FaceManager.FACE_MODE.FACE_NORMAL);
		SoundPlayer.PlayOnceSE("SE_INPACTHIT6",1.0f,1.0f);
		VisualSceneManager.OpenB("VS15");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T421_0000");
		yield return null;
		VisualSceneManager.CloseB("VS15");
		yield return null;
		FaceManager.SetFaceMode("TOKIO",FaceManager.FACE_MODE.FACE_DISABLE);
		MessageWindowManager.Speak("SRF_TK_S02T422_0000");
		yield return null;
		FaceManager.SetFaceMode("TOKIO",FaceManager.FACE_MODE.FACE_NORMAL);
		SoundPlayer.PlayOnceSE("SE_INPACTHIT6",1.0f,1.0f);
		VisualSceneManager.OpenB("VS15");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T423_0000");
		yield return null;
		VisualSceneManager.CloseB("VS15");
		yield return null;
		// VS15 settings from 260 to 262 are reverted before Destroy, mirroring the VS05 handling
		// in SC32_4.
		VisualSceneManager.SetFXPos("VS15", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS15",FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS15");
		Common.WindowGeneric<int>.Size(288,232); // 元に戻す
		BGMManager.Get("U1BGM9").Crescendo(60, 64);
		
		// 斧谷のケータイから時雨がいっぱいメールを送ったというメールを
		// 斧谷が受信したというメールがバックグラウンドで送られてくる
		Window3DGeneric<int>.CameraPlay(15);
		Window3DGeneric<int>.MotionPlay(0,1);
		SoundPlayer.PlayOnceSE("SE_DOOR_CLOSE",1.0f,1.0f);
		SystemManager.TimeWait(120);
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S02T430_0000");
		yield return null;

		// The scene ends with the menu enabled and ROOM2 and U1BGM9 still open.
		SilverMenu.Menu.OperateEnableB();
		yield return null;

	}

	/// <summary>
	/// Sets the SYSTEM flag to 42, disables the menu and runs the desktop mail part, then moves to
	/// ROOM4 for the walk-out.
	/// </summary>
	IEnumerator SC32_2(){	// ポケベルのメール?
		FlagManager.SetValue(FlagManager.FLAG.SYSTEM,42);
		BGMManager.Get("U1BGM9").FadeOut(60, 127);
		SilverMenu.Menu.OperateDisableB();
		yield return null;

		Common.WindowGeneric<int>.CloseB();
		yield return null;


		// The message window limit is enlarged to 288,335 while the desktop is open and reset with
		// SetSrfWinDefMaxSize at 363 before speaking in the room window.
		MessageWindowManager.SetSrfWinMaxSize(288,335);
		BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait(100);
		yield return null;

		// The auto-display flag is set only for this mail viewing and cleared at 349 before the
		// received-mail window closes.
		DesktopManager.SetRMailAutoDispFlag(true); // 受信メールを自動的に表示するフラグを立てて
		DesktopManager.SetReceiveRMailNum(2);
		DesktopManager.RMailDblClickB(); // 受信メールを開く
		yield return null;

		SystemManager.TimeWait(50);
		yield return null;
		// Opening mail 57 starts event 57, and the loop polls its state each frame until it ends;
		// event 93 below uses the same pattern.
		MailManager.DblClick(57);	// リストに存在する最初の時雨からきたポケベルメール開ける
		yield return null;
		while(ScriptManager.GetEventState(57)){ 
			yield return null;
		}

		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();
		yield return null;


		ScriptManager.EventCall(93); // 教えたように　さわれメール開ける
		yield return null;
		while(ScriptManager.GetEventState(93)){
			yield return null;
		}

		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak("SRF_TK_S02T440_0000");
		yield return null;


		// VS06 is created here but opened only at 399, after the walking camera has stopped, and
		// destroyed at 408.
		VisualSceneManager.Create("VS06");
		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// The room swap happens while the screen is faded out and the window is closed, so it is
		// never seen.
		Window3DGeneric<int>.Destroy("RSP_U_TKO_ROOM2");
		Window3DGeneric<int>.CreateB("RSP_U_TKO_ROOM4");
		yield return null;

		Window3DGeneric<int>.CameraSetField(1024);
		Window3DGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetViewPoint(1,1);  // 逆方向に歩いている
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		SystemWindowManager.ScreenFadeInB();
		yield return null;

		JimakuManager.SetLocation("JIMAKU_37_1","JIMAKU_37_2","JIMAKU_37_3","JIMAKU_NODISP", true);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S02T450_0000");
		yield return null;

		Window3DGeneric<int>.CameraPlay(13);	// 歩いて出て行く
		while(Window3DGeneric<int>.IsCameraMove()){
			yield return null;
		}

		Common.WindowGeneric<int>.CloseB();
		yield return null;
		VisualSceneManager.OpenB("VS06");
		yield return null;
		SystemManager.TimeWait(100);
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S02T460_0000");
		yield return null;
		VisualSceneManager.CloseB("VS06");
		yield return null;
		VisualSceneManager.Destroy("VS06");
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		Window3DGeneric<int>.CameraPlay(14);	// 右席
		while(Window3DGeneric<int>.IsCameraMove()){
			yield return null;
		}

		BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);
		SilverMenu.Menu.OperateEnable();
		yield return null;
// ここでクリックまち

	}


	/// <summary>
	/// Sets the SYSTEM flag to 43, runs the mail writing and memo steps on the desktop, closes the
	/// curtain and chains to SC_26.
	/// </summary>
	IEnumerator SC32_1(){
		FlagManager.SetValue(FlagManager.FLAG.SYSTEM,43);
		BGMManager.Get("U1BGM9").FadeOut(60, 127);
		SilverMenu.Menu.OperateDisableB();
		yield return null;
		SoundPlayer.PlayOnceSE("SE_WAKE_UP",1.0f,1.0f);
		Common.WindowGeneric<int>.CloseB();
		yield return null;



		MessageWindowManager.SetSrfWinMaxSize(288,335);
		BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait(100);
		yield return null;

		// U1BGM9 from SC32_3 is stopped, closed and released here, after the desktop has opened.
		BGMManager.Get("U1BGM9").Stop();
		BGMManager.Get("U1BGM9").Close();
		BGMManager.Close("U1BGM9");

		DesktopManager.TMailClickB(); // 受信メールを開く(最初にくるメールはないが)
		SystemManager.TimeWait(50);
		yield return null;

		// ミスコンへのお誘いメール
		SystemManager.TimeWait(10);
		yield return null;
		// MAIL_WRITE mode is set only while event 79 runs and is put back to NORMAL right after
		// its loop.
		MessageWindowManager.mode = MessageWindowManager.MODE.MAIL_WRITE;

		ScriptManager.EventCall(79);// 書き込みモード
		yield return null;
		while(ScriptManager.GetEventState(79)){ 
			yield return null;
		}

		MessageWindowManager.mode = MessageWindowManager.MODE.NORMAL;

		SystemManager.TimeWait(50);
		yield return null;
		// 01234567をメモと交換する
		DesktopManager.MemoDblClickB(80,false); // 紙をダブルして開いたら閉じるまでしばらく待つ
		yield return null;
		// Unlike the event loops, this wait polls the mailer state until it reports Closed after
		// memo 80 is opened.
		while(DesktopManager.GetMailerState() != DesktopManager.State.Closed){ 
			yield return null;
		}

		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak("SRF_TK_S02T470_0000");
		yield return null;

		// The curtain closes before the window closes and ROOM4 is destroyed, then control passes
		// to SC_26.
		SystemWindowManager.CurtainCloseB();
		yield return null;

		Common.WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("RSP_U_TKO_ROOM4");
		ScriptManager.ExecFunc(FUNC.SC_26);
		yield return null;



	}


	#region ISilverChapter メンバ

	/// <summary>
	/// FUNC.SC_32+1 to +4 run SC32_1 to SC32_4; yielding on StartCoroutine makes the dispatcher
	/// resume only when the scene ends, and any other value just yields one frame.
	/// </summary>
	IEnumerator ISilverChapter.ScenarioThreadChapter(FUNC func){ // 1枝1スレッド
		switch(func){
			case FUNC.SC_32+1: yield return StartCoroutine(SC32_1());break;
			case FUNC.SC_32+2: yield return StartCoroutine(SC32_2());break;
			case FUNC.SC_32+3: yield return StartCoroutine(SC32_3());break;
			case FUNC.SC_32+4: yield return StartCoroutine(SC32_4());break;
		}		
		yield return null;
	}

	void ISilverChapter.Reset(){

	}

	#endregion

}
