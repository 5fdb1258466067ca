/*
 * Coroutines that handle interactions with objects in a room scene and play scripted sequences
 * that branch on the progress value in flag 0. Some progress values hand the whole interaction to
 * a numbered script function. Otherwise a handler locks the menu, runs a line of dialogue or a
 * desktop event, then unlocks it. Each step is followed by a yield so that call gets a frame
 * before the next one. TK_RoomLoad builds the room window that the other handlers later close and
 * reopen, and S01T040 and S01T050 raise the progress value so that later TK_Computer calls branch
 * differently.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public partial class RDEScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Progress values 13, 15, 21, 41, 51, 61, 71, 91 and 913 each go to their own script function
	/// and end the coroutine. Any other value falls through to computer event 106. For 12, 14, 22,
	/// 81 and 912 the U1BGM0 track is faded out here and faded back in after the event, so both
	/// lists must be kept in step. For 12 with flag 3 below 1, and for 81 with flag 20 below 1, the
	/// received-mail count is set to 2 first.
	/// </summary>
	private IEnumerator TK_Computer()
	{
		if (FlagManager.GetValue(0) == 13)
		{
			ScriptManager.ExecFunc(5);
			yield break;
		}
		else if (FlagManager.GetValue(0) == 15)
		{
			ScriptManager.ExecFunc(7);
			yield break;
		}
		else if (FlagManager.GetValue(0) == 21)
		{
			ScriptManager.ExecFunc(10);
			yield break;
		}
		else if (FlagManager.GetValue(0) == 41)
		{
			ScriptManager.ExecFunc(21);
			yield break;
		}
		else if (FlagManager.GetValue(0) == 51)
		{
			ScriptManager.ExecFunc(25);
			yield break;
		}
		else if (FlagManager.GetValue(0) == 61)
		{
			ScriptManager.ExecFunc(33);
			yield break;
		}
		else if (FlagManager.GetValue(0) == 71)
		{
			ScriptManager.ExecFunc(38);
			yield break;
		}
		else if (FlagManager.GetValue(0) == 91)
		{
			ScriptManager.ExecFunc(46);
			yield break;
		}
		else if (FlagManager.GetValue(0) == 913)
		{
			ScriptManager.ExecFunc(48);
			yield break;
		}
		else
		{
			if (FlagManager.GetValue(0) == 12)
			{
				BGMManager.Get("U1BGM0").FadeOut(60);
				if (FlagManager.GetValue(3) < 1)
				{
					DesktopManager.SetReceiveRMailNum(2);
				}
			}
			if (FlagManager.GetValue(0) == 14)
			{
				BGMManager.Get("U1BGM0").FadeOut(60);
			}
			if (FlagManager.GetValue(0) == 22)
			{
				BGMManager.Get("U1BGM0").FadeOut(60);
			}
			if (FlagManager.GetValue(0) == 81)
			{
				if (FlagManager.GetValue(20) < 1)
				{
					DesktopManager.SetReceiveRMailNum(2);
				}
				BGMManager.Get("U1BGM0").FadeOut(60);
			}
			if (FlagManager.GetValue(0) == 912)
			{
				BGMManager.Get("U1BGM0").FadeOut(60);
			}
			SilverMenu.Menu.OperateDisableB();
			yield return null;
		}
		// The room window is closed and the message window enlarged to 288 by 335 while event 106
		// runs. The loop polls once per frame until the event's state reads false.
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager.Get("U1BGMP").BGM_FadeIn(1);
		ScriptManager.EventCall(106);
		while (ScriptManager.GetEventState(106))
		{
			yield return null;
		}
		BGMManager.Get("U1BGMP").FadeOut(60);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		// This mirrors the fade-out list above, so every value that silenced U1BGM0 brings it
		// back.
		if (FlagManager.GetValue(0) == 12)
		{
			BGMManager.Get("U1BGM0").BGM_FadeIn(1);
		}
		if (FlagManager.GetValue(0) == 14)
		{
			BGMManager.Get("U1BGM0").BGM_FadeIn(1);
		}
		if (FlagManager.GetValue(0) == 22)
		{
			BGMManager.Get("U1BGM0").BGM_FadeIn(1);
		}
		if (FlagManager.GetValue(0) == 81)
		{
			BGMManager.Get("U1BGM0").BGM_FadeIn(1);
		}
		if (FlagManager.GetValue(0) == 912)
		{
			BGMManager.Get("U1BGM0").BGM_FadeIn(1);
		}
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}
	/// <summary>
	/// Flag 0 is set only for the frame in which mail operation is enabled, and it is cleared as
	/// operation is disabled again. Automatic mail display is turned off before the double-click.
	/// </summary>
	private IEnumerator TK_MailOpen()
	{
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait(50);
		yield return null;
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailDblClickB();
		yield return null;
		FlagManager.SetFlag(0, true);
		DesktopManager.RMailOperateEnableB();
		yield return null;
		FlagManager.SetFlag(0, false);
		DesktopManager.RMailOperateDisable();
		yield return null;
	}
	/// <summary>
	/// Creates the RDE_U_TKO_ROOM2 room, fades the screen in, and opens the room window at 288 by
	/// 232. S01T050 later destroys this room by the same name.
	/// </summary>
	private IEnumerator TK_RoomLoad()
	{
		SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM2");
		yield return null;
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU_TKROOM", "JIMAKU_NODISP");
		yield return null;
	}
	private IEnumerator TK_Suisou()
	{
		// The achievement check runs on every interaction, before the progress branch, and fires
		// once AddCommonValue returns 50 or more.
		if (SilverSaveLoad.SaveLoad.AddCommonValue() >= 50)
		{
			SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_AKAMIMI.ToString());
		}
		// Progress 12, 22 and 912 delegate to script functions. Every other value plays a line
		// that differs only for progress 41.
		if (FlagManager.GetValue(0) == 12)
		{
			ScriptManager.ExecFunc(4);
		}
		else if (FlagManager.GetValue(0) == 22)
		{
			ScriptManager.ExecFunc(11);
		}
		else if (FlagManager.GetValue(0) == 912)
		{
			ScriptManager.ExecFunc(47);
		}
		else
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			if (FlagManager.GetValue(0) == 41)
			{
				MessageWindowManager.Speak("SRF_TK_SUI_00101");
			}
			else
			{
				MessageWindowManager.Speak("SRF_TK_SUI_00001");
			}
			yield return null;
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
	}
	private IEnumerator TK_Telephone()
	{
		// Progress 14 and 81 delegate to script functions. All other values play the same fixed
		// line.
		if (FlagManager.GetValue(0) == 14)
		{
			ScriptManager.ExecFunc(6);
		}
		else if (FlagManager.GetValue(0) == 81)
		{
			ScriptManager.ExecFunc(41);
		}
		else
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			MessageWindowManager.Speak("SRF_TK_TEL_00001");
			yield return null;
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
	}
	private IEnumerator TK_Window()
	{
		SilverMenu.Menu.OperateDisableB();
		yield return null;
		MessageWindowManager.Speak("SRF_TK_WIN_00001");
		yield return null;
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}
	private IEnumerator S01T040()
	{
		// Setting progress to 13 first means the next TK_Computer call takes its 13 branch instead of
		// replaying this scene.
		FlagManager.SetValue(0, 13);
		// The visual scene is placed at 176, 56 while the room window is narrowed to 156 wide. The
		// FX position and alloc mode are reset before the scene is destroyed, and the window is
		// widened back to 288.
		VisualSceneManager.Create("VS02");
		SilverMenu.Menu.OperateDisableB();
		yield return null;
		Common.WindowGeneric<int>.Size(156, 232);
		VisualSceneManager.OpenB("VS02");
		yield return null;
		VisualSceneManager.SetAllocMode("VS02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetFXPos("VS02", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.MoveB("VS02", 176, 56);
		MessageWindowManager.Speak("SRF_TK_S01T040_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T040_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T040_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T040_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T040_0040");
		yield return null;
		VisualSceneManager.CloseB("VS02");
		yield return null;
		VisualSceneManager.SetFXPos("VS02", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS02");
		Common.WindowGeneric<int>.SizeB(288, 232);
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}
	private IEnumerator S01T050()
	{
		// Setting progress to 14 means a later TK_Computer call fades the base track and restores it
		// afterwards.
		FlagManager.SetValue(0, 14);
		if (FlagManager.GetValue(3) < 1)
		{
			DesktopManager.SetReceiveRMailNum(2);
		}
		// ROOM5 is created hidden while ROOM2 is still in place. ROOM2 is destroyed only after the
		// window closes, and ROOM5 is made visible after the curtain reopens.
		SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM5");
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM5", 0);
		BGMManager.Get("U1BGM0").FadeOut(60);
		SilverMenu.Menu.OperateDisableB();
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM2");
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager.Get("U1BGMP").BGM_FadeIn(1);
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait(50);
		yield return null;
		DesktopManager.MemoDblClickB(79, false);
		yield return null;
		// Memo 79 is opened through the desktop, and the coroutine waits frame by frame until the
		// mailer reports Closed.
		while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
		{
			yield return null;
		}
		BGMManager.Get("U1BGMP").FadeOut(60);
		SystemWindowManager.CurtainCloseB();
		yield return null;
		SystemWindowManager.CurtainOpenB();
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM5", 1);
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("JIMAKU_02_1", "JIMAKU_02_2", "JIMAKU_02_3", "JIMAKU_NODISP");
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		BGMManager.Get("U1BGMP").BGM_FadeIn(1);
		// MAIL_WRITE mode covers only event 80. It is reset to NORMAL before event 106, so the
		// following speech runs in the normal mode.
		MessageWindowManager.mode = MessageWindowManager.MODE.MAIL_WRITE;
		ScriptManager.EventCall(80);
		yield return null;
		while (ScriptManager.GetEventState(80))
		{
			yield return null;
		}
		MessageWindowManager.mode = MessageWindowManager.MODE.NORMAL;
		ScriptManager.EventCall(106);
		while (ScriptManager.GetEventState(106))
		{
			yield return null;
		}
		BGMManager.Get("U1BGMP").FadeOut(60);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		// This restores the default message window size and the base track before the closing
		// line, matching what TK_Computer does after its own event 106.
		MessageWindowManager.SetSrfWinDefMaxSize();
		BGMManager.Get("U1BGM0").BGM_FadeIn(1);
		MessageWindowManager.Speak("SRF_TK_S01T050_0000");
		yield return null;
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}
}
