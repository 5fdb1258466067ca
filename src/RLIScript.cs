/*
 * Sets up one chapter's managers and a table of numbered coroutines, then runs the chapter by
 * those numbers. Awake loads message data, spawns the face, mail and background prefabs, sets
 * colours and the flag store, and registers each coroutine under an id; Launch then starts id 2.
 * COMPUTER reads flag value 0 and either hands off to another id or runs a desktop mail sequence.
 * The mail coroutines speak their messages and re-enable mail operation only while flag 0 is set,
 * and COMPUTER sets and clears that flag around its mail step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using LitJson;

public partial class RLIScript : MonoBehaviour , ISilverChapter
{
	private void Awake()
	{
		// Runs first in Awake, ahead of the registrations whose coroutines call Speak.
		MessageManager.LoadFromJson("RLIMessage");
		
		Instantiate(Resources.Load("Chapter/RLI_FaceManager", typeof(GameObject)) as GameObject);
		
		Instantiate(Resources.Load("Desktop/Mail/RLI_MailManager", typeof(GameObject)) as GameObject);
		
		MailManager.SetDifferenceNum(47);
		
		FilmWindowManager.SetFrameColor(new Color(0.470f, 0.470f, 0.470f, 255f)); 
		
		FilmWindowManager.SetLockonCursorColor(new Color(0.660f, 0.57f, 0.23f, 1f));
		
		FlagManager.Init(1, 21);
		
		TELRIMEX.ColorManager.SetColor(new Color32(120, 120, 120, 255), new Color32(57, 132, 4, 255), new Color32(0, 0, 0, 255));
		
		Instantiate(Resources.Load("Chapter/PLAC_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
		
		// Ids are not contiguous: 5 to 10, 19, 20, 25, 26, 30, 34 to 36 and 42 to 45 are not
		// registered here, and several other scripts call ExecFunc by these numbers, so changing
		// an id breaks those callers.
		ScriptManager.AddFunc(DEBUG, 00);
		
		
		ScriptManager.AddFunc(LOAD_CTRL, 01);
		
		
		ScriptManager.AddFunc(RLI_001, 02);
		ScriptManager.AddFunc(COMPUTER, 03);
		ScriptManager.AddFunc(RLI_001_2, 04);
		ScriptManager.AddFunc(CheckAkamimiAndSpeak, 11);
		ScriptManager.AddFunc(RLI_001_3, 12);
		ScriptManager.AddFunc(RLI_002, 13);
		ScriptManager.AddFunc(FLAG_013, 14);
		ScriptManager.AddFunc(FLAG_014, 15);
		ScriptManager.AddFunc(FLAG_015, 16);
		
		ScriptManager.AddFunc(FLAG_021, 17);
		ScriptManager.AddFunc(FLAG_212, 18);
		ScriptManager.AddFunc(FF_5_CUTIN, 21);
		ScriptManager.AddFunc(FF_6_CUTIN, 22);
		ScriptManager.AddFunc(FF_7_CUTIN, 23);
		
		ScriptManager.AddFunc(FF_8_CUTIN, 24);
		ScriptManager.AddFunc(FF_TEGAMI_CUTIN, 27);
		ScriptManager.AddFunc(FuncU1, 28);
		ScriptManager.AddFunc(FuncU2, 29);
		ScriptManager.AddFunc(FuncU3, 31);
		ScriptManager.AddFunc(FuncU4, 32);
		ScriptManager.AddFunc(FuncU5, 33);
		
		ScriptManager.AddFunc(FuncU6, 37);
		ScriptManager.AddFunc(D03S07, 38);
		ScriptManager.AddFunc(P7_001_P, 39);
		
		ScriptManager.AddFunc(LionCycle, 40);
		ScriptManager.AddFunc(P8_002_P, 41);
		ScriptManager.AddFunc(scenario, 46);
		
		ScriptManager.AddFunc(SpeakTelephone, 47);
		ScriptManager.AddFunc(SpeakWindow, 48);
		
		ScriptManager.AddFunc(MailReceiveDouble, 49);
		ScriptManager.AddFunc(DeskfLog_2begin, 50);
		ScriptManager.AddFunc(DeskfLog_2next, 51);
		ScriptManager.AddFunc(DeskfLog_2mid, 52);
		ScriptManager.AddFunc(DeskfLog_2end, 53);
		ScriptManager.AddFunc(DeskfLog_2last, 54);
		ScriptManager.AddFunc(DeskfLog_3end, 55);
		ScriptManager.AddFunc(C_M_S5_0010, 56);
		ScriptManager.AddFunc(MailReceiveReturned, 57);
		ScriptManager.AddFunc(C_M_0020, 58);
		ScriptManager.AddFunc(MailReceiveNo, 59);
		ScriptManager.AddFunc(C_C_S5_0010, 60);
		ScriptManager.AddFunc(C_C_S5_0015, 61);
		ScriptManager.AddFunc(C_C_S5_0020, 62);
		ScriptManager.AddFunc(MailReceiveIgnore, 63);
		ScriptManager.AddFunc(C_M_0050, 64);
		ScriptManager.AddFunc(C_M_0060, 65);
		ScriptManager.AddFunc(C_M_0070, 66);
		
		ScriptManager.AddFunc(MailReceiveLast, 67);
	}
	
	public void Launch()
	{
		// Id 2 is RLI_001, the entry coroutine.
		ScriptManager.ExecFunc(02);
	}

	// Named by the table (ids 0 and 1); no file holds their steps.
	IEnumerator DEBUG()
	{
		yield break;
	}

	IEnumerator LOAD_CTRL()
	{
		yield break;
	}
	
	public IEnumerator COMPUTER()
	{
		// Flag value 0 picks a handoff: 11 runs id 4 (RLI_001_2), 21 runs 18 (FLAG_212), 31 runs
		// 27 (FF_TEGAMI_CUTIN), 35 runs 33 (FuncU5) and 41 runs 41 (P8_002_P); each branch calls
		// ExecFunc and ends without yielding. For example, a value of 21 skips the desktop
		// entirely.
		if(FlagManager.GetValue(0) == 11)
		{
			ScriptManager.ExecFunc(4);
		}
		else if(FlagManager.GetValue(0) == 21)
		{
			ScriptManager.ExecFunc(18);
		}
		else if(FlagManager.GetValue(0) == 31)
		{
			ScriptManager.ExecFunc(27);
		}
		else if(FlagManager.GetValue(0) == 35)
		{
			ScriptManager.ExecFunc(33);
		}
		else if(FlagManager.GetValue(0) == 41)
		{
			ScriptManager.ExecFunc(41);
		}
		else
		{
			// Any other value runs the desktop sequence, whose steps come in pairs undone in
			// reverse at the end: menu disable/enable, window CloseB/OpenB, message window max
			// size/default size, and the swap of U1BGMM6 for U1BGMP.
			SilverMenu.Menu.OperateDisableB(null);
			
			yield return null;
			
			SoundPlayer.PlayOnceSE("SE_WAKE_UP", 1f, 1f);
			
			BGMManager.Get("U1BGMM6").Stop();
			
			Common.WindowGeneric<int>.CloseB();
			
			yield return null;
			
			MessageWindowManager.SetSrfWinMaxSize(288, 335);
			
			BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
			
			DesktopManager.OpenB();
			
			yield return null;
			
			// 0050 is the decimal literal 50, since C# has no octal literals.
			SystemManager.TimeWait(0050);
			
			yield return null;
			
			BGMManager.Get("U1BGMM6").Stop();
		
			// Auto display is turned off so the mail opens only through the scripted double-click
			// on the next line.
			DesktopManager.SetRMailAutoDispFlag(false);
			
			DesktopManager.RMailDblClickB();
			
			yield return null;
			
			// Set only while mail operation is enabled; C_M_0020, C_M_0050, C_M_0060 and
			// C_M_S5_0010 read flag 0 to re-enable mail after their message.
			FlagManager.SetFlag(0, true);
			
			DesktopManager.RMailOperateEnableB();
			
			yield return null;
			
			// Cleared before mail is disabled, so those mail coroutines stop re-enabling operation
			// once the sequence moves on.
			FlagManager.SetFlag(0, false);
			
			DesktopManager.RMailOperateDisable();
			
			yield return null;
			
			BGMManager.Get("U1BGMP").Stop();
			
			Common.WindowGeneric<int>.OpenB();
			
			yield return null;
			
			BGMManager.Get("U1BGMM6").BGM_FadeIn(1, 127);
			
			MessageWindowManager.SetSrfWinDefMaxSize();
			
			SilverMenu.Menu.OperateEnableB(null);
			
			yield return null;
		}
	}
	
	public IEnumerator C_C_S5_0010()
	{
		MessageWindowManager.Speak("CHAT_0010");
		
		yield return null;
		
		MessageWindowManager.Speak("CHAT_0011");
		
		yield return null;
		
		yield return null;
	}
	
	public IEnumerator C_C_S5_0015()
	{
		MessageWindowManager.Speak("CHAT_0015");
		
		yield return null;
	}
	
	public IEnumerator C_C_S5_0020()
	{
		MessageWindowManager.Speak("CHAT_0020");
		
		yield return null;
		
		MessageWindowManager.Speak("CHAT_0021");
		
		yield return null;
		
		MessageWindowManager.Speak("CHAT_0022");
		
		yield return null;
		
		yield return null;
	}
	
	public IEnumerator C_M_0020()
	{
		MessageWindowManager.Speak("MAIL_0020");
		
		yield return null;
		
		// True only during COMPUTER's mail step, so mail operation is restored there and left
		// alone at any other time.
		if(FlagManager.GetFlag(0))
		{
			DesktopManager.RMailOperateEnableB();
		}
		
		yield return null;
	}

	public IEnumerator C_M_0050()
	{
		// Passes two further message keys along with the first.
		MessageWindowManager.Speak("MAIL_0050", new string[]{"MAIL_0051", "MAIL_0052"});
		yield return null;
		
		if(FlagManager.GetFlag(0))
		{
			DesktopManager.RMailOperateEnableB();
			// This extra frame is spent only when mail was re-enabled.
			yield return null;
		}

		yield return null;
	}

	public IEnumerator C_M_0060()
	{
		MessageWindowManager.Speak("MAIL_0060");
		yield return null;
		
		if(FlagManager.GetFlag(0))
		{
			DesktopManager.RMailOperateEnableB();
			yield return null;
		}

		yield return null;
	}

	public IEnumerator C_M_0070()
	{
		MessageWindowManager.Speak("MAIL_0070");
		yield return null;
		
		MessageWindowManager.Speak("MAIL_0071");
		yield return null;

		yield return null;
	}

	public IEnumerator C_M_S5_0010()
	{
		MessageWindowManager.Speak("MAIL_0010", new string[]{"MAIL_0011", "MAIL_0012"});
		yield return null;
		
		if(FlagManager.GetFlag(0))
		{
			DesktopManager.RMailOperateEnableB();
			yield return null;
		}

		yield return null;
	}
}
