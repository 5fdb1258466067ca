/*
 * Scripted scene steps for one chapter, each written as an IEnumerator coroutine; every yield
 * return null gives up a frame before the next batch of calls runs. UserFunc0 to UserFunc2 move
 * the story forward by recording 912, 913 and 914 in flag 0. They disable menu input first, swap
 * the 3D window for the desktop along with the background tracks, and restore both at the end.
 * UserFunc3 to UserFunc13 are short spoken lines, and two of them also enable the phone mail. The
 * ExecFunc methods build a 3D window, set its size and camera, and hand control to another
 * numbered ExecFunc through ScriptManager.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using SolneVik;
using Common;
using LitJson;
using SilverChapter;

/// <summary>
/// 7日目 兎＋チャット（後半）
/// </summary>
public partial class RDEScript : MonoBehaviour, ISilverChapter
{
	//------------------------------------------------------------------------
	//!@brief	チャット：TKOとバンテンの死を知り、空閑と会話
	//------------------------------------------------------------------------
	public IEnumerator UserFunc0()
	{
		// Flag 0 is written before the first yield, so it holds 912 from the moment this coroutine
		// starts.
		FlagManager.SetValue(0, 912);
		
		// Flag 20 guards a one-time setup. The first run sets it and flag 19 to 1 and resets the
		// received phone mail count to 0. Later runs skip the block, so a repeat entry leaves that
		// count alone.
		if(FlagManager.GetValue(20) < 1)
		{
			FlagManager.SetValue(20, 1);
			FlagManager.SetValue(19, 1);
			DesktopManager.SetReceiveRMailNum(0);
		}
		
		// The room track fades and menu input is disabled here. The menu is enabled again only in
		// the last block of this method, which every run reaches because the body has no early
		// exit.
		BGMManager             .Get("U1BGM0")  .FadeOut(60, 127);
		SilverMenu.Menu        .OperateDisableB(null);
		
		yield return null;
		
		// The 3D window closes a frame after input is disabled; the matching OpenB near the end of
		// the method reopens it.
		WindowGeneric<int>     .CloseB();
		yield return null;
		
		// The message window maximum is raised to 288 by 335 while the desktop is up;
		// SetSrfWinDefMaxSize restores the default before this method returns.
		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager             .Get("U1BGMP").BGM_FadeIn(1, 127);
		DesktopManager        .OpenB();
		
		yield return null;
		
		SystemManager         .TimeWait(100);
		
		yield return null;
		
		//============================
		// 携帯メールを開く
		//============================
		DesktopManager        .SetRMailAutoDispFlag(true);
		// Auto display is switched on and the received count is set to 3 before the phone mail is
		// double clicked. Auto display is switched off again only after both mails below have been
		// handled.
		DesktopManager        .SetReceiveRMailNum(3);
		DesktopManager        .RMailDblClickB();
		yield return null;
		
		SystemManager         .TimeWait(50);
		yield return null;
		
		// Mails 69 and 68 are opened in that order. Each while loop polls the event state once per
		// frame, so mail 68 is not opened until event 69 reports false.
		MailManager            .DblClick(69);
		yield return null;
		
		while(ScriptManager.GetEventState(69))
		{ yield return null; }
		
		MailManager            .DblClick(68);
		yield return null;
		
		while(ScriptManager.GetEventState(68))
		{ yield return null; }
		
		DesktopManager        .SetRMailAutoDispFlag(false);
		DesktopManager        .RMailCloseB();
		
		//============================
		// TMail（チャット）
		//============================
		{
			yield return null;
			
			DesktopManager        .OpenB();
			yield return null;
			
			SystemManager         .TimeWait(50);
			yield return null;
			
			DesktopManager        .TMailDblClickB(98);
			yield return null;
			
			//============================
			// 知っている情報を探す
			//============================
			{
				// バンテンの火葬場
				VisualSceneManager    .Create("VS01");
				// One sound effect starts just before VS01 opens and another just before it
				// closes, so each plays with a transition.
				SoundPlayer           .PlayOnceSE("SE_ZIPPO", 1f, 1f);
				VisualSceneManager    .OpenB("VS01");
				yield return null;
				
				SystemManager         .TimeWait(100);
				yield return null;
				
				SoundPlayer           .PlayOnceSE("SE_IKI_HAKU", 1f, 1f);
				VisualSceneManager    .CloseB("VS01");
				yield return null;
				
				// Create, OpenB, CloseB and Destroy run in that order on the name VS01, so the
				// scene exists only inside this block.
				VisualSceneManager    .Destroy("VS01");
			}
			
			//============================
			// デスクトップメモ（デブが残していったメモ）
			//============================
			DesktopManager        .OpenB();
			yield return null;
			
			SystemManager         .TimeWait(50);
			yield return null;
			
			// Memo 99 is opened with false as its second argument. The loop then waits frame by
			// frame until the mailer state reads Closed, and only after that is the next line
			// spoken.
			DesktopManager        .MemoDblClickB(99, false);
			yield return null;
			
			while(DesktopManager.GetMailerState() != DesktopManager.State.Closed)
			{ yield return null; } // 閉じるまで待つ
			
			MessageWindowManager.Speak("SRF_TK_S01T860_0000");
			yield return null;
		}
		
		//============================
		// TMail：ブラックのサイトを覗いてくる
		//============================
		{
			DesktopManager        .OpenB();
			yield return null;
			
			SystemManager         .TimeWait(50);
			yield return null;
			
			// TMail 100 is opened, then event 106 is called directly and polled per frame in the
			// same way as the mails above.
			DesktopManager        .TMailDblClickB(100);
			yield return null;
			
			//============================
			// ブラックのブログを見る
			//============================
			ScriptManager.EventCall(106);
			yield return null;
			
			while(ScriptManager.GetEventState(106))
			{ yield return null; } // 閉じるまで待つ
		}
		
		//============================
		// チャットの部屋に移動
		//============================
		BGMManager             .Get("U1BGMP").FadeOut(60, 127);
		
		// This block reverses the setup at the top of the method: the desktop track fades out, the
		// 3D window reopens, the message window returns to its default size, the room track fades
		// in, and menu input is enabled.
		WindowGeneric<int>     .OpenB();
		yield return null;
		
		MessageWindowManager.SetSrfWinDefMaxSize();
		BGMManager             .Get("U1BGM0").BGM_FadeIn(1, 127);
		SilverMenu.Menu        .OperateEnableB(null);
		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	空閑と話す
	//------------------------------------------------------------------------
	public IEnumerator UserFunc1()
	{
		//============================
		// 空閑：心配しているよ。
		//============================
		{
			// Flag 0 becomes 913 before any yield, following the 912 written by UserFunc0.
			FlagManager.SetValue(0, 913);
			
			VisualSceneManager     .Create("VS02");
			SilverMenu.Menu        .OperateDisableB(null);
			
			yield return null;
			
			// The 3D window shrinks to 156 by 232 before VS02 opens. VS02 is then set to FX_RIGHT
			// with allocation disabled and moved to 176, 56.
			WindowGeneric<int>     .Size(156, 232);
			VisualSceneManager     .OpenB("VS02");
			yield return null;
			
			VisualSceneManager     .SetAllocMode("VS02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			VisualSceneManager     .SetFXPos("VS02", FilmWindowBase.FX_POS.FX_RIGHT);
			VisualSceneManager     .MoveB("VS02", 176, 56);
			yield return null;
			
			// Five lines are spoken in sequence, with one frame yielded after each.
			MessageWindowManager.Speak("SRF_TK_S01T870_0000");
			yield return null;
			
			MessageWindowManager.Speak("SRF_TK_S01T870_0010");
			yield return null;
			
			MessageWindowManager.Speak("SRF_TK_S01T870_0020");
			yield return null;
			
			MessageWindowManager.Speak("SRF_TK_S01T870_0030");
			yield return null;
			
			MessageWindowManager.Speak("SRF_TK_S01T870_0040");
			yield return null;
			
			VisualSceneManager     .CloseB("VS02");
			yield return null;
			
			// The VS02 settings are undone in reverse: FX position back to auto, then allocation
			// re-enabled. After that the scene is destroyed, the window returns to 288 by 232, and
			// the menu is enabled.
			VisualSceneManager     .SetFXPos("VS02", FilmWindowBase.FX_POS.FX_AUTO);
			VisualSceneManager     .SetAllocMode("VS02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("VS02");
			WindowGeneric<int>     .SizeB(288, 232);
			SilverMenu.Menu        .OperateEnableB(null);
			yield return null;
		}
	}
	//------------------------------------------------------------------------
	//!@brief	チャットを再び開く → 1日目に移動
	//------------------------------------------------------------------------
	public IEnumerator UserFunc2()
	{
		// Flag 0 becomes 914, the last of the three values this file writes.
		FlagManager.SetValue(0, 914);
		
		//============================
		// DesktopMailerを起動し、チャット
		//============================
		BGMManager             .Get("U1BGM0")  .FadeOut(60, 127);
		
		SilverMenu.Menu        .OperateDisableB(null);
		
		yield return null;
		
		// A third track, U1BGMC, is created and opened while U1BGM0 is still fading. U1BGM0 is
		// released only after the wait below, and U1BGMC and U1BGMP are released only once the
		// screen has faded out.
		BGMManager             .Create("U1BGMC");
		BGMManager             .Get("U1BGMC")  .Open();
		SoundPlayer            .PlayOnceSE("SE_WAKE_UP", 1f, 1f);
		WindowGeneric<int>     .CloseB();
		yield return null;
		
		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager             .Get("U1BGMP")  .BGM_FadeIn(1, 127);
		DesktopManager         .OpenB();
		yield return null;
		
		SystemManager.TimeWait(100);
		
		yield return null;
		
		// Each track is released in three calls: Stop, Close on the track, then Close by name on
		// the manager. U1BGMC and U1BGMP follow the same order below.
		BGMManager             .Get("U1BGM0")  .Stop();
		BGMManager             .Get("U1BGM0")  .Close();
		BGMManager             .Close("U1BGM0");
		// Chat 101 is opened, and the loop waits per frame for the mailer state to read Closed
		// before the closing line is spoken.
		DesktopManager         .ChatDblClickB(101);
		yield return null;
		
		while(DesktopManager.GetMailerState() != DesktopManager.State.Closed)
		{ yield return null; } // 閉じるまで待つ
		
		MessageWindowManager.Speak("SRF_TK_S01T880_0000");
		yield return null;
		
		//============================
		// チャプター終了
		//============================
		BGMManager             .Get("U1BGMC")  .FadeOut(120, 127);
		// The fade speed is set before the fade starts. Location info is cleared with NO_LOCINFO
		// in all four slots only after the fade step.
		SystemWindowManager    .SetScreenFadeSpeed(1);
		SystemWindowManager    .ScreenFadeOutB();
		yield return null;
		
		SystemWindowManager    .SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager    .ScreenOutIM();
		SystemManager          .TimeWait(60);
		
		yield return null;
		
		BGMManager             .Get("U1BGMC")  .Stop();
		BGMManager             .Get("U1BGMC")  .Close();
		BGMManager             .Close("U1BGMC");
		BGMManager             .Get("U1BGMP")  .Stop();
		BGMManager             .Get("U1BGMP")  .Close();
		BGMManager             .Close("U1BGMP");
		// The RDE_U_TKO_ROOM2 window built by ExecFunc0 and ExecFunc1 is destroyed before
		// ChapterEnd runs.
		Window3DGeneric<int>   .Destroy("RDE_U_TKO_ROOM2");
		
		// 無条件で念のため
		FaceContact            .FaceRelease("TOKIO");
		FaceContact            .FaceRelease("ENZAWA");
		FaceContact            .FaceRelease("BARTEN");
		
		// ChapterEnd runs first, then film2 is loaded, set to full screen and played.
		// ScenarioClear is called last, with no yield after it, so the coroutine ends on that
		// call.
		SystemWindowManager    .ChapterEnd();
		yield return null;
		
		SilverVideo.Video      .LoadB("film2");
		yield return null;
		
		SilverVideo.Video      .SetFullScreen(1);
		SilverVideo.Video      .PlayB();
		yield return null;
		
		ChapterManager         .ScenarioClear();
	}
	
	/// ここからは兎（行動割り込みイベント）
	
	//------------------------------------------------------------------------
	//!@brief	rMailが操作可に＋空閑に電話する(1回目)
	//------------------------------------------------------------------------
	public IEnumerator UserFunc3()
	{
		//============================
		// rMailが操作可の説明、空閑に電話
		//============================
		MessageWindowManager.Speak("SMAIL_S1_0010");
		// The phone mail is enabled a frame after the line is spoken.
		yield return null;
		
		// ケータイが使えるように
		DesktopManager.RMailOperateEnableB();
		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	空閑に電話する（2回目）
	//------------------------------------------------------------------------
	public IEnumerator UserFunc4()
	{
		//============================
		// rMailが操作可の説明、空閑に電話
		//============================
		MessageWindowManager.Speak("SMAIL_S1_0020", new string[] { "SMAIL_S1_0021", "SMAIL_S1_0021_5" });
		// UserFunc4 differs from UserFunc3 only in these two Speak calls, each of which also
		// passes an array of further message keys.
		yield return null;
		
		MessageWindowManager.Speak("SMAIL_S1_0022", new string[] { "SMAIL_S1_0023" });
		yield return null;
		
		// ケータイが使えるように
		DesktopManager.RMailOperateEnableB();
		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	電孤に電話する
	//------------------------------------------------------------------------
	public IEnumerator UserFunc5()
	{
		// UserFunc5 to UserFunc11 each speak one line and then yield twice, so one extra frame
		// passes before the coroutine finishes.
		MessageWindowManager.Speak("SMAIL_S1_0030");
		yield return null;

		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	リラに電話する
	//------------------------------------------------------------------------
	public IEnumerator UserFunc6()
	{
		MessageWindowManager.Speak("SMAIL_S1_0040");
		yield return null;

		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	フィーアに電話する
	//------------------------------------------------------------------------
	public IEnumerator UserFunc7()
	{
		MessageWindowManager.Speak("SMAIL_S1_0050");
		yield return null;

		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	ブラックに電話する
	//------------------------------------------------------------------------
	public IEnumerator UserFunc8()
	{
		MessageWindowManager.Speak("SMAIL_S1_0060");
		yield return null;

		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	バンテンに電話する
	//------------------------------------------------------------------------
	public IEnumerator UserFunc9()
	{
		MessageWindowManager.Speak("SMAIL_S1_0070");
		yield return null;

		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	TKOに電話する
	//------------------------------------------------------------------------
	public IEnumerator UserFunc10()
	{
		MessageWindowManager.Speak("SMAIL_S1_0080");
		yield return null;

		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	rMailを送る
	//------------------------------------------------------------------------
	public IEnumerator UserFunc11()
	{
		//============================
		// 送ったmailに返事を返さなきゃ
		//============================
		MessageWindowManager.Speak("SMAIL_S1_0090");
		yield return null;

		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	DesktopMailerが未操作、相手からの返信が1通も届いていない場合
	//------------------------------------------------------------------------
	public IEnumerator UserFunc12()
	{
		//============================
		// メールはまだ届いていない（メーラー未開封状態。この状態ではメールは送れない指摘）
		//============================
		MessageWindowManager.Speak("SMAIL_S1_0100");
		// Five lines run one frame apart, and nothing else changes here; unlike UserFunc3 and
		// UserFunc4, this does not enable the phone mail.
		yield return null;

		// メールは送れない
		MessageWindowManager.Speak("SMAIL_S1_0101");
		yield return null;
		
		// メールは送れない
		MessageWindowManager.Speak("SMAIL_S1_0102");
		yield return null;
		
		// メールを確認するにはメーラーを開く
		MessageWindowManager.Speak("SMAIL_S1_0103");
		yield return null;
		
		MessageWindowManager.Speak("SMAIL_S1_0104");
		yield return null;

		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	DesktopMailerが操作可だが、相手からの返信が1通も届いていない場合
	//------------------------------------------------------------------------
	public IEnumerator UserFunc13()
	{
		//============================
		// メールを確認してみよう
		//============================
		MessageWindowManager.Speak("SMAIL_S1_0110");
		// This speaks a single line and changes no state.
		yield return null;

		yield return null;
	}

	//------------------------------------------------------------------------
	// ここからは3D部分
	//------------------------------------------------------------------------
	
	//------------------------------------------------------------------------
	// チャットを再び開く
	//------------------------------------------------------------------------
	public IEnumerator ExecFunc0()
	{
		// Only ExecFunc0 creates VS01 alongside the room; ExecFunc1 builds the same room without
		// it.
		VisualSceneManager     .Create("VS01");
		Window3DGeneric<int>   .CreateB("RDE_U_TKO_ROOM2");
		
		yield return null;
		
		// Camera field 1024 and window size 288 by 232 are applied a frame after CreateB. The
		// viewpoint is set in the next frame, just before control passes to ExecFunc 9.
		Window3DGeneric<int>   .CameraSetField(1024);
		WindowGeneric<int>     .SetWH(288, 232);
		
		yield return null;
		
		Window3DGeneric<int>   .CameraSetViewPoint(0, 0);
		ScriptManager          .ExecFunc(9);
		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	空閑と雑談
	//------------------------------------------------------------------------
	public IEnumerator ExecFunc1()
	{
		Window3DGeneric<int>   .CreateB("RDE_U_TKO_ROOM2");
		
		yield return null;
		
		Window3DGeneric<int>   .CameraSetField(1024);
		WindowGeneric<int>     .SetWH(288, 232);
		
		yield return null;
		
		// The setup matches ExecFunc0 except for viewpoint 1, 0 and the hand-off to ExecFunc 15.
		Window3DGeneric<int>   .CameraSetViewPoint(1, 0);
		ScriptManager          .ExecFunc(15);
		yield return null;
	}
	//------------------------------------------------------------------------
	//!@brief	チャプター終了
	//------------------------------------------------------------------------
	public IEnumerator ExecFunc2()
	{
		// This builds a different 3D window and sets no camera field or viewpoint.
		Window3DGeneric<int>   .CreateB("RDE_U_TYFOON_BILL2");
		
		yield return null;
		
		WindowGeneric<int>     .SetWH(288, 232);
		
		yield return null;
		
		// The menu is disabled with OperateDisable here, not OperateDisableB, right before control
		// passes to ExecFunc 20.
		SilverMenu.Menu        .OperateDisable();
		ScriptManager          .ExecFunc(20);
		yield return null;
	}
}
