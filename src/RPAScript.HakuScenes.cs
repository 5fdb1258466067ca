/*
 * Runs a chain of scripted scenes as coroutines. Each one issues calls to the window, camera,
 * sound, message and flag managers and yields null between steps, so whatever drives the iterator
 * advances it one step at a time. Scenes hand off through ScriptManager.ExecFunc at their ends.
 * Some state outlives a single coroutine: the BGM track U1BGM5 and the 3D window
 * RPA_SCN_TKO_ROOM_N are opened in hakuTalk and closed in rMail, so rMail depends on hakuTalk
 * having run first. Waits on mails, memos, subtitles and camera motion are polling loops that
 * yield until a manager reports the step finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WindowGeneric = Common.WindowGeneric<int>;


public partial class RPAScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Cross-fades U1BGMM4 out and U1BGMP in, then opens the desktop and takes the player through
	/// two TMail items and one memo. It waits on each event state before going on, and each
	/// double-click comes one yield after its OpenB.
	/// </summary>
	IEnumerator psycho(int scriptArg)
	{
		BGMManager.Get("U1BGMM4").FadeOut(120,127);
		BGMManager.Get("U1BGMP").BGM_FadeIn(120,127);
		SystemManager.TimeWait(60);
		
		yield return null;
		
		BGMManager.Get("U1BGMM4").Stop();
		DesktopManager.OpenB();
		
		yield return null;
		
		DesktopManager.TMailDblClickB(25);
		
		yield return null;
		
		while(ScriptManager.GetEventState(25))
		{
			yield return null;
		}
		
		DesktopManager.OpenB();
		
		yield return null;
		
		DesktopManager.TMailDblClickB(26);
		
		yield return null;
		
		while(ScriptManager.GetEventState(26))
		{
			yield return null;
		}
		
		DesktopManager.OpenB();
		
		yield return null;
		
		DesktopManager.MemoDblClickB(27);
		
		yield return null;
		
		// The memo path waits first for the mailer to report Closed and only then for event 27, so
		// the max size set between the two waits is in force while event 27 finishes.
		while(DesktopManager.GetMailerState() != DesktopManager.State.Closed)
		{
			yield return null;
		}
		
		MessageWindowManager.SetSrfWinMaxSize(280,340);
		while(ScriptManager.GetEventState(27))
		{
			yield return null;
		}
		
		BGMManager.Get("U1BGMP").FadeOut(120,127);
		BGMManager.Get("U1BGMM4").BGM_FadeIn(120,127);
		
		// Value 7 takes value 0 as it stands before flag 0 and value 2 are written; hakuTalk later
		// copies value 5 into the same slot.
		FlagManager.SetValue(7,FlagManager.GetValue(0));
		FlagManager.SetFlag(0,true);
		FlagManager.SetValue(2,1);
		
		yield return null;
	}
	
	/// <summary>
	/// Shows the VS_12 view with the generic window narrowed to 152 wide and plays five lines. It
	/// then tears VS_12 down, closes the generic window, destroys RPA_SCN_TKO_ROOM_D and fades
	/// U1BGMM4 out before passing control to script function 77.
	/// </summary>
	IEnumerator hakuStart(int scriptArg)
	{
		VisualSceneManager.Create("VS_12");
		WindowGeneric.SizeB(152,232);
		
		yield return null;
		
		//白ちゃん視点の窓を作る
		VisualSceneManager.SetAllocMode("VS_12",FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetFXPos("VS_12",FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.SetXY("VS_12",176,56);
		VisualSceneManager.OpenB("VS_12");
		
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S03T200_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T200_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T200_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T200_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T200_0040");
		yield return null;
		
		VisualSceneManager.CloseB("VS_12");
		
		yield return null;
		
		// Undoes the FX position and alloc mode set before opening, in reverse order, before VS_12
		// is destroyed; hakuTalk repeats this sequence.
		VisualSceneManager.SetFXPos("VS_12",FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_12",FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_12");
		WindowGeneric.CloseB();
		
		yield return null;
		
		SolneVik.Window.Destroy("RPA_SCN_TKO_ROOM_D");
		
		BGMManager.Get("U1BGMM4").FadeOut(120,127);
		SystemManager.TimeWait(120);
		
		yield return null;
		
		// The track is stopped, then closed on itself, then closed in the manager; rMail and bar
		// release their tracks with the same stop-then-two-closes sequence.
		BGMManager.Get("U1BGMM4").BGM_Stop();
		BGMManager.Get("U1BGMM4").Close();
		BGMManager.Close("U1BGMM4");
		
		SystemManager.TimeWait(8);
		
		yield return null;
		
		ScriptManager.ExecFunc(77);
		
		yield return null;
	}
	
	/// <summary>
	/// Resets flags 0 to 3, sets values 0 to 3, and creates and opens U1BGM5 without playing it. It
	/// builds RPA_SCN_PSYCHO_N behind a closed curtain with the location text cleared. After the
	/// curtain reopens, it sets the real location, fades the BGM in and plays camera motions 2 then
	/// 1 in the generic window. It then swaps PSYCHO_N for RPA_SCN_TKO_ROOM_N, which it leaves open
	/// for rMail, shows VS_10 and VS_12 and ends by enabling the menu.
	/// </summary>
	IEnumerator hakuTalk(int scriptArg)
	{
		FlagManager.SetValue(3,1);
		FlagManager.SetValue(0,2);
		FlagManager.SetValue(1,5);
		FlagManager.SetValue(2,0);
		FlagManager.SetFlag(0,false);
		FlagManager.SetFlag(1,false);
		FlagManager.SetFlag(2,false);
		FlagManager.SetFlag(3,false);
		
		//BGMをつくっとく
		BGMManager.Create("U1BGM5");
		BGMManager.Get("U1BGM5").Open();
		
		SolneVik.Window.CreateB("RPA_SCN_PSYCHO_N");
		
		yield return null;
		
		WindowGeneric.SetWH(288,232);
		
		SolneVik.Window.CameraSetField(1024);
		
		SystemWindowManager.SetLocation("NO_LOCINFO","NO_LOCINFO","NO_LOCINFO","NO_LOCINFO");
		
		SystemWindowManager.ScreenOut();
		
		SystemWindowManager.CurtainCloseB();
		
		yield return null;
		
		FlagManager.SetValue(4,3);
		
		SolneVik.Window.CameraSetField(1024);
		
		SystemWindowManager.CurtainOpenB();
		
		yield return null;
		
		SystemWindowManager.SetLocation("STR_24_WARD","STR_AREA_D4","STR_TYPHOON","STR_HOME");
		
		SystemWindowManager.ScreenIn();
		
		//BGM再生して
		BGMManager.Get("U1BGM5").BGM_FadeIn(840,127);
		
		FlagManager.SetValue(7,FlagManager.GetValue(5));
		
		yield return null;
		
		//カメラのモーションを再生する、WindowGeneric使う
		SolneVik.Window.CameraPlay(2,0.0f);
		WindowGeneric.OpenB();
		
		yield return null;
		
		//字幕を表示
		JimakuManager.SetLocation("STRJ_MIDNIGHT","STRJ_TKO_ROOM2_TIME25","JIMAKU_NODISP","JIMAKU_NODISP",false);
		
		// Resumes the camera motion started by CameraPlay(2) and waits until it stops moving.
		SolneVik.Window.CameraPause(false);
		
		while(SolneVik.Window.IsCameraMove())
		{
			yield return null;
		}
		
		//シーンを切り替えてカメラモーション再生
		SolneVik.Window.CameraPlay(1,0.0f);
		
		// Motion 1 starts at once, but the window closes only after both the subtitle and the
		// camera report done; because the two loops run in sequence, either may finish first.
		while(JimakuManager.CheckJimaku())
		{
			yield return null;
		}
		
		while(SolneVik.Window.IsCameraMove())
		{
			yield return null;
		}
		
		//カメラのモーション終了
		WindowGeneric.CloseB();
		
		yield return null;
		
		SolneVik.Window.Destroy("RPA_SCN_PSYCHO_N");
		
		//二人目作る
		SolneVik.Window.CreateB("RPA_SCN_TKO_ROOM_N");
		
		yield return null;
		
		SolneVik.Window.CameraSetField(1024);
		
		yield return null;
		
		// Motion 4 is held paused while the window is sized and opened; CameraPause(false) after
		// the next yield releases it.
		SolneVik.Window.CameraPlay(4,0.0f);
		SolneVik.Window.CameraPause(true);
		
		WindowGeneric.SetWH(288,232);
		WindowGeneric.OpenB();
		
		yield return null;
		
		//カメラのモーション再生
		SolneVik.Window.CameraPause(false);
		
		while(SolneVik.Window.IsCameraMove())
		{
			yield return null;
		}
		
		// Both visual scenes are created here but opened later: VS_10 around the two sound
		// effects, and VS_12 after camera motion 9.
		VisualSceneManager.Create("VS_10");
		VisualSceneManager.Create("VS_12");
		
		JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","STRJ_TKO_ROOM2_PLACE","JIMAKU_NODISP",true);
		
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S03T210_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T210_0010");
		yield return null;
		
		VisualSceneManager.WindowAdjustTexSize("VS_10",0);
		
		// The first sound plays as VS_10 opens; each TimeWait(60) that follows is given a yield
		// before the next step runs.
		SoundPlayer.PlayOnceSE("SE_ZIPPO",1.0f,1.0f);
		VisualSceneManager.OpenB("VS_10");
		
		yield return null;
		
		SystemManager.TimeWait(60);
		
		yield return null;
		
		SoundPlayer.PlayOnceSE("SE_IKI_HAKU",1.0f,1.0f);
		
		SystemManager.TimeWait(60);
		
		yield return null;
		
		VisualSceneManager.CloseB("VS_10");
		
		yield return null;
		
		VisualSceneManager.Destroy("VS_10");
		
		SolneVik.Window.CameraPlay(9,0.0f);
		
		while(SolneVik.Window.IsCameraMove())
		{
			yield return null;
		}
		
		//白ちゃん視点の窓を作る
		WindowGeneric.SizeB(152,232);
		
		yield return null;
		
		// Same VS_12 setup as hakuStart, with a texture size adjustment added first.
		VisualSceneManager.WindowAdjustTexSize("VS_12",0);
		VisualSceneManager.SetAllocMode("VS_12",FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetFXPos("VS_12",FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.SetXY("VS_12",176,56);
		VisualSceneManager.OpenB("VS_12");
		
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S03T220_0000");
		
		yield return null;
		
		VisualSceneManager.CloseB("VS_12");
		
		yield return null;
		
		VisualSceneManager.SetFXPos("VS_12",FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_12",FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_12");
		
		// Unlike hakuStart, the generic window is widened back to 288 and stays open for the
		// return motion 8.
		WindowGeneric.SizeB(288,232);
		
		yield return null;
		
		//Windowに戻る
		SolneVik.Window.CameraPlay(8,0.0f);
		while(SolneVik.Window.IsCameraMove() && SolneVik.Window.IsCameraMove())
		{
			yield return null;
		}
		
		yield return null;
		
		//メニュー開放
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}
	
	/// <summary>
	/// Speaks one line and yields twice; hakuEvent2 and hakuEvent3 do the same with the next two
	/// lines of the set.
	/// </summary>
	IEnumerator hakuEvent(int scriptArg)
	{
		MessageWindowManager.Speak("SRF_TK_S03T1040_0000");
		yield return null;
		yield return null;
	}
	
	IEnumerator hakuEvent2(int scriptArg)
	{
		MessageWindowManager.Speak("SRF_TK_S03T1040_0010");
		yield return null;
		yield return null;
	}
	
	IEnumerator hakuEvent3(int scriptArg)
	{
		MessageWindowManager.Speak("SRF_TK_S03T1040_0020");
		yield return null;
		yield return null;
	}
	
	/// <summary>
	/// Cross-fades U1BGM5 out and U1BGMP in, then fully releases U1BGM5, which hakuTalk created. It
	/// opens the RMail view with auto display on and a received count of 2, and double-clicks mails
	/// 28 and 29 in turn, waiting on each event. After three lines it enables and then disables
	/// RMail operation. It closes the generic window, destroys RPA_SCN_TKO_ROOM_N and fades U1BGMP
	/// before running script function 79.
	/// </summary>
	IEnumerator rMail(int scriptArg)
	{
		BGMManager.Get("U1BGM5").FadeOut(120,127);
		BGMManager.Get("U1BGMP").BGM_FadeIn(120,127);
		SystemManager.TimeWait(60);
		
		yield return null;
		
		BGMManager.Get("U1BGM5").Stop();
		BGMManager.Get("U1BGM5").Close();
		BGMManager.Close("U1BGM5");
		
		DesktopManager.OpenB();
		
		yield return null;
		
		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.SetReceiveRMailNum(2);
		DesktopManager.RMailDblClickB();
		
		yield return null;
		
		MailManager.DblClick(28);
		
		yield return null;
		
		while(ScriptManager.GetEventState(28))
		{
			yield return null;
		}
		
		MailManager.DblClick(29);
		
		yield return null;
		
		while(ScriptManager.GetEventState(29))
		{
			yield return null;
		}
		
		// The three lines use the default message window size; afterwards 280 by 340, the size
		// psycho set, is restored.
		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak("SRF_TK_S03T230_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T230_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T230_0020");
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize(280,340);
		
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailOperateEnableB();
		
		yield return null;
		
		DesktopManager.RMailOperateDisable();
		
		yield return null;
		
		WindowGeneric.CloseB();
		
		yield return null;
		
		SolneVik.Window.Destroy("RPA_SCN_TKO_ROOM_N");
		
		BGMManager.Get("U1BGMP").FadeOut(60,127);
		SystemManager.TimeWait(60);
		
		yield return null;
		
		BGMManager.Get("U1BGMP").BGM_Stop();
		
		SystemManager.TimeWait(8);
		
		yield return null;
		
		ScriptManager.ExecFunc(79);
		
		yield return null;
	}
	
	/// <summary>
	/// Sets values 0 to 3 as hakuTalk does but with value 1 at 6 and with no flag resets. It builds
	/// RPA_SCN_BAR_ROOM behind the curtain, places the mini map for map 51, opens and plays U1BGM6
	/// and runs camera motion 6 in the generic window. The talk alternates TK and BT lines, 21 in
	/// all. The window, room, BGM and the BARTEN face are then released, and script function 80
	/// runs.
	/// </summary>
	IEnumerator bar(int scriptArg)
	{
		FlagManager.SetValue(3,1);
		FlagManager.SetValue(0,2);
		FlagManager.SetValue(1,6);
		FlagManager.SetValue(2,0);
		
		//bar
		SolneVik.Window.CreateB("RPA_SCN_BAR_ROOM");
		
		yield return null;
			
		WindowGeneric.SetWH(288,232);
		
		SolneVik.Window.CameraSetField(1024);
		
		SystemWindowManager.SetLocation("NO_LOCINFO","NO_LOCINFO","NO_LOCINFO","NO_LOCINFO");
		
		SystemWindowManager.ScreenOut();
		
		SystemWindowManager.CurtainCloseB();
		
		yield return null;
		
		SystemWindowManager.CurtainOpenB();
		
		yield return null;
		
		//ミニマップを右上に配置だが既存のウィンドウの作画順番のみを反転させる
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._51);
		
		yield return null;
		
		//BGM再生して
		BGMManager.Create("U1BGM6");
		BGMManager.Get("U1BGM6").Open();
		
		// The reallocation order is applied a second time, after the mini map and the BGM track
		// have been set up.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		
		yield return null;
		
		SystemWindowManager.SetLocation("STR_24_WARD","STR_AREA_C4","STR_JACK_HAMMER","NO_LOCINFO");
		
		SystemWindowManager.ScreenIn();
		
		// U1BGM6 starts with BGM_Play rather than with a fade-in as U1BGM5 does in hakuTalk.
		BGMManager.Get("U1BGM6").BGM_Play();
		
		SolneVik.Window.CameraPlay(6,0.0f);
		WindowGeneric.OpenB();
		
		yield return null;
		
		JimakuManager.SetLocation("STRJ_MIDNIGHT","STRJ_BAR_ROOM_TIME26","STRJ_BAR_ROOM_PLACE","JIMAKU_NODISP",true);
		
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S03T240_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S03T240_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T240_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S03T240_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T240_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S03T240_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T240_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S03T240_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T240_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S03T240_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T240_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S03T240_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T240_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S03T240_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T240_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S03T240_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T240_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S03T240_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T240_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_BT_S03T240_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T240_0100");
		yield return null;
		
		WindowGeneric.CloseB();
		
		yield return null;
		
		SolneVik.Window.Destroy("RPA_SCN_BAR_ROOM");
		
		//BGM終了へ
		BGMManager.Get("U1BGM6").FadeOut(60,127);
		
		SystemManager.TimeWait(60);
		
		yield return null;
		
		BGMManager.Get("U1BGM6").BGM_Stop();
		BGMManager.Get("U1BGM6").Close();
		BGMManager.Close("U1BGM6");
		// The face is released only after the bar track has been stopped and closed.
		FaceContact.FaceRelease("BARTEN");
		
		SystemManager.TimeWait(8);
		
		yield return null;
		
		ScriptManager.ExecFunc(80);
		
		yield return null;
	}
}

public partial class RPAScript
{
	// The 3D window under the name this file's scenes give it, SolneVik.Window, beside the
	// window's and camera's own names that the other files use.
	static class SolneVik
	{
		/// <summary>
		/// Inside RPAScript, name lookup finds this nested SolneVik before the global namespace, so
		/// every SolneVik.Window call above lands here; it adds nothing to
		/// Window3DGeneric&lt;int&gt;.
		/// </summary>
		public class Window : global::SolneVik.Window3DGeneric<int>
		{
		}

		/// <summary>
		/// Window3DGeneric&lt;T&gt; and Camera3D likewise derive from their global SolneVik types
		/// and add no members.
		/// </summary>
		public class Window3DGeneric<T> : global::SolneVik.Window3DGeneric<T>
		{
		}

		public class Camera3D : global::SolneVik.Camera3D
		{
		}
	}
}
