/*
 * Runs scripted scene steps for a room and its mail desktop. Each step is a coroutine marked
 * [AdvFunction] that yields on message, window, camera and sound calls, so each action finishes
 * before the next starts. One value, Flag.RSP_TK_MOUSE, drives them: TK_KeyDisp, TK_RoomExit and
 * TK_MouseCallBack branch on its number, TK_TimeSkipB sets it to 11, and TK_MailOpen and TK_Return
 * read it as a bool to pass mail operation back and forth. Many branches end by handing a script
 * number to ScriptManager.ExecFunc rather than acting here. TK_TimeSkipB and TK_RoomLoad build the
 * same room view, RSP_U_TKO_ROOM2 in a 288 by 232 window with camera field 1024, which TK_RoomExit
 * later destroys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SilverMessage;
using SilverMenu;
using SolneVik;
using Common;
using SilverAdv;
using SilverSaveLoad;

public partial class RSPScript : MonoBehaviour, ISilverChapter
{
	[AdvFunction]
	public IEnumerator TK_Coming()
	{
		yield return MessageWindowManager.Speak(@"MAIL_S2_0250");
	}

	[AdvFunction]
	public IEnumerator TK_Yatsuh()
	{
		yield return MessageWindowManager.Speak(@"MAIL_S2_0260");
	}

	/// <summary>
	/// Speaks the two lines in order, then yields one more frame before ending.
	/// </summary>
	[AdvFunction]
	public IEnumerator TK_Bye()
	{
		yield return MessageWindowManager.Speak(@"MAIL_S2_0270");
		yield return MessageWindowManager.Speak(@"MAIL_S2_0271");
		yield return null;
	}

	/// <summary>
	/// Re-enables mail operation only while the flag is true. TK_MailOpen sets it true just before
	/// it waits in RMailOperateEnableB and false afterwards; at any other time only the line is
	/// spoken.
	/// </summary>
	[AdvFunction]
	public IEnumerator TK_Return()
	{
		yield return MessageWindowManager.Speak(@"MAIL_S2_0280");

		if (FlagManager.GetFlag((int)Flag.RSP_TK_MOUSE))
		{
			DesktopManager.RMailOperateEnableB();
		}
		yield return null;
	}

	/// <summary>
	/// Dispatches on the value of Flag.RSP_TK_MOUSE. Fifteen values (11, 21, 31, 313, 35, 41, 42,
	/// 45, 51, 513, 61, 63, 633, 71, 72) each hand off to one ExecFunc script and end at once, with
	/// no menu, window or music change; for example, 313 runs script 14. Any other value, 0
	/// included, runs the mail operation event, with the room music paused around it.
	/// </summary>
	[AdvFunction]
	public IEnumerator TK_KeyDisp()
	{
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 11)
		{
			ScriptManager.ExecFunc(3);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 21)
		{
			ScriptManager.ExecFunc(7);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 31)
		{
			ScriptManager.ExecFunc(12);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 313)
		{
			ScriptManager.ExecFunc(14);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 35)
		{
			ScriptManager.ExecFunc(19);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 41)
		{
			ScriptManager.ExecFunc(23);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 42)
		{
			ScriptManager.ExecFunc(24);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 45)
		{
			ScriptManager.ExecFunc(27);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 51)
		{
			ScriptManager.ExecFunc(30);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 513)
		{
			ScriptManager.ExecFunc(32);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 61)
		{
			ScriptManager.ExecFunc(37);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 63)
		{
			ScriptManager.ExecFunc(41);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 633)
		{
			ScriptManager.ExecFunc(43);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 71)
		{
			ScriptManager.ExecFunc(46);
			yield break;
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 72)
		{
			ScriptManager.ExecFunc(50);
			yield break;
		}
		
		
		// Values 312, 314, 512, 612, 712, 713, 714 and 722 fade out U1BGM9, and 632 fades out
		// U1BGM5, before U1BGMP fades in below. Any other value leaves the current music as it is.
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 312)
		{
			BGMManager.Get("U1BGM9").FadeOut(60, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 314)
		{
			BGMManager.Get("U1BGM9").FadeOut(60, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 512)
		{
			BGMManager.Get("U1BGM9").FadeOut(60, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 612)
		{
			BGMManager.Get("U1BGM9").FadeOut(60, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 632)
		{
			BGMManager.Get("U1BGM5").FadeOut(60, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 712)
		{
			BGMManager.Get("U1BGM9").FadeOut(60, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 713)
		{
			BGMManager.Get("U1BGM9").FadeOut(60, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 714)
		{
			BGMManager.Get("U1BGM9").FadeOut(60, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 722)
		{
			BGMManager.Get("U1BGM9").FadeOut(60, 127);
		}

		// Menu input is disabled and the generic window closed before the event starts; after the
		// event ends, both are restored in reverse order.
		yield return SilverMenu.Menu.OperateDisableB();
		yield return Common.WindowGeneric<int>.CloseB();

		// The 288 by 335 message window limit applies only while the event runs;
		// SetSrfWinDefMaxSize puts the default back afterwards.
		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
		ScriptManager.EventCall((int)Event.RSP_TK_MOUSE);
		// One frame passes between EventCall and the first GetEventState poll. The loop then
		// yields one frame per check until the event no longer reports itself running.
		yield return null;

		while(ScriptManager.GetEventState((int)Event.RSP_TK_MOUSE))
		{
			yield return null;
		}

		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		yield return Common.WindowGeneric<int>.OpenB();
		MessageWindowManager.SetSrfWinDefMaxSize();

		// The value is read again here, after the event, so the track that fades back in follows
		// the value as the event left it. For example, with 632 both before and after, U1BGM5 is
		// faded out above and faded back in here.
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 312)
		{
			BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 314)
		{
			BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 512)
		{
			BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 612)
		{
			BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 632)
		{
			BGMManager.Get("U1BGM5").BGM_FadeIn(1, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 712)
		{
			BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 713)
		{
			BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 714)
		{
			BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);
		}
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 722)
		{
			BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);
		}
		
		yield return SilverMenu.Menu.OperateEnableB();
	}

	/// <summary>
	/// Opens the desktop, waits 50, turns off automatic mail display and double-clicks the mail.
	/// The flag is true only while RMailOperateEnableB runs, which lets TK_Return re-enable
	/// operation during that wait; afterwards the flag is cleared and operation is disabled again.
	/// </summary>
	[AdvFunction]
	public IEnumerator TK_MailOpen()
	{
		yield return DesktopManager.OpenB();
		yield return SystemManager.TimeWait(50);

		DesktopManager.SetRMailAutoDispFlag(false);
		yield return DesktopManager.RMailDblClickB();

		FlagManager.SetFlag((int)Flag.RSP_TK_MOUSE, true);
		yield return DesktopManager.RMailOperateEnableB();

		FlagManager.SetFlag((int)Flag.RSP_TK_MOUSE, false);
		DesktopManager.RMailOperateDisable();
		yield return null;
	}

	[AdvFunction]
	public IEnumerator TK_RoomExit()
	{
		// The whole exit runs only for value 713; any other value ends the routine without doing
		// anything.
		if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) != 713)
		{
			yield break;
		}

		yield return SilverMenu.Menu.OperateDisableB();
		yield return MessageWindowManager.Speak(@"SRF_TK_S02T720_0000");

		Window3DGeneric<int>.CameraPlay(OBJ_TK_MOUSE_CAMNUM.CAM_TKROOM_CL);
		yield return SystemManager.TimeWait(200);

		BGMManager.Get("U1BGM9").FadeOut(60, 127);
		yield return SystemManager.TimeWait(60);

		// RSP_U_TKO_ROOM2, created by TK_RoomLoad or TK_TimeSkipB, is destroyed only after the
		// window showing it has closed. Script 48 then takes over.
		WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_LO_RC);
		yield return WindowGeneric<int>.CloseB();

		Window3DGeneric<int>.Destroy(@"RSP_U_TKO_ROOM2");
		ScriptManager.ExecFunc(48);
		yield return null;
	}

	/// <summary>
	/// Builds the room view: creates RSP_U_TKO_ROOM2, fades the screen in, then sizes and opens the
	/// 288 by 232 window. It then places the system labels and room subtitles before giving input
	/// back to the menu. The second half of TK_TimeSkipB uses the same setup.
	/// </summary>
	[AdvFunction]
	public IEnumerator TK_RoomLoad()
	{
		yield return Window3DGeneric<int>.CreateB(@"RSP_U_TKO_ROOM2");

		Window3DGeneric<int>.CameraSetField(1024);
		yield return SystemWindowManager.ScreenFadeInB();

		// One frame passes after SetWH before OpenB runs.
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;

		yield return WindowGeneric<int>.OpenB();

		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("ADD_24","ADD_D4","ADD_01_3","ADD_01_4");
		JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","JIMAKU_TKROOM","JIMAKU_NODISP",true);
		yield return null;

		SilverMenu.Menu.OperateEnable();
	}

	/// <summary>
	/// Five values (314, 512, 612, 632, 722), each also one that TK_KeyDisp pauses the room music
	/// for, go to their own ExecFunc script. Any other value speaks one line with menu input
	/// disabled around it.
	/// </summary>
	[AdvFunction]
	public IEnumerator TK_MouseCallBack()
	{
		// SaveLoad.AddCommonValue is called on every run. The achievement unlock is requested
		// whenever its result is 50 or more, so every later run past that point requests it again.
		if (SaveLoad.AddCommonValue() >= 50)
		{
            SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_AKAMIMI.ToString());
        }

        //ここから食いつく処理
        
        if (FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 314)
		{
			ScriptManager.ExecFunc(15);//テディへ放置
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 512)
		{
			ScriptManager.ExecFunc(31);//おもちゃ箱へ放置
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 612)
		{
			ScriptManager.ExecFunc(38);//水槽へ放置
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 632)
		{
			ScriptManager.ExecFunc(42);//植木鉢へ放置
		}
		else if(FlagManager.GetValue((int)Flag.RSP_TK_MOUSE) == 722)
		{
			ScriptManager.ExecFunc(51);//ベッドの下へ放置
		}
		else
		{
			yield return SilverMenu.Menu.OperateDisableB();
			yield return MessageWindowManager.Speak(@"SRF_TK_SUI_00002");
			yield return SilverMenu.Menu.OperateEnableB();
		}
	}

	/// <summary>
	/// Uses the same disabled-menu wrapper as the fallback branch of TK_MouseCallBack, with a
	/// different line.
	/// </summary>
	[AdvFunction]
	public IEnumerator TK_MinitCallBack()
	{
		yield return SilverMenu.Menu.OperateDisableB();
		yield return MessageWindowManager.Speak(@"SRF_TK_WIN_00002");
		yield return SilverMenu.Menu.OperateEnableB();
	}
	
	
	
	/// <summary>
	/// Plays the time skip into the room. It first sets the value to 11, so a later TK_KeyDisp
	/// hands straight off to script 3. It then shows the building shots, swaps in the room, and
	/// plays the room's opening with chimes, a spoken line and a visual scene before enabling the
	/// menu.
	/// </summary>
	[AdvFunction]
	public IEnumerator TK_TimeSkipB()
	{
		FlagManager.SetValue((int)Flag.RSP_TK_MOUSE, 11);
		Window3DGeneric<int>.CameraPlay(OBJ_TK_MOUSE_CAMNUM.CAM_TKROOM_CL_2);
		// The camera is started paused and only unpaused after the window has opened, so the shot
		// begins moving once it is on screen.
		Window3DGeneric<int>.CameraPause(true);
		
		yield return SystemWindowManager.ScreenFadeInB();
		yield return WindowGeneric<int>.OpenB();
		Window3DGeneric<int>.CameraPause(false);
		
		JimakuManager.SetLocation("JIMAKU_24_1","JIMAKU_24_2","JIMAKU_NODISP","JIMAKU_NODISP",false);

		// Each IsCameraMove loop waits for one shot to finish before the next CameraPlay. The
		// window closes only after the subtitles have also finished.
		while(Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		Window3DGeneric<int>.CameraPlay(OBJ_TK_MOUSE_CAMNUM.CAM_TKROOM_KW_2);

		while(Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}

		while(JimakuManager.CheckJimaku())
		{
			yield return null;
		}

		yield return WindowGeneric<int>.CloseB();
		
		// The building object is swapped for the room while the window is closed.
		Window3DGeneric<int>.Destroy(@"RSP_U_TYFOON_BILL");
		yield return Window3DGeneric<int>.CreateB(@"RSP_U_TKO_ROOM2");
		Window3DGeneric<int>.CameraSetField(1024);

		SystemWindowManager.SetLocation("ADD_24","ADD_D4","ADD_01_3","ADD_01_4");
		SystemWindowManager.ScreenIn();
		WindowGeneric<int>.SetWH(288, 232);

		yield return null;
		
		Window3DGeneric<int>.CameraPlay(OBJ_TK_MOUSE_CAMNUM.CAM_TKROOM_I_);
		Window3DGeneric<int>.CameraPause(true);
		// The 3D image is made fully transparent before the window opens, so the room stays hidden
		// during the two chimes.
		Window3DGeneric<int>.SetRawImageColor(new Color(1f,1f,1f,0f));
		yield return WindowGeneric<int>.OpenB();
		
		// U1BGM9 is created and opened here, but it is faded in only after VS01 has closed.
		BGMManager.Create("U1BGM9");
		BGMManager.Get("U1BGM9").Open();

		JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","JIMAKU_TKROOM","JIMAKU_NODISP",true);
		yield return null;
		
		SoundPlayer.PlayOnceSE(@"SE_CHIMEU1");
		yield return SystemManager.TimeWait(60);
		SoundPlayer.PlayOnceSE(@"SE_CHIMEU1");
		yield return SystemManager.TimeWait(60);
		
		// Alpha is set back to 1 while the window is faded out over 1. The window then fades in
		// over 30, so the room appears through the fade.
		yield return WindowGeneric<int>.FadeOut(1);
		Window3DGeneric<int>.SetRawImageColor(new Color(1f,1f,1f,1f));
		yield return WindowGeneric<int>.FadeIn(30);
		
		Window3DGeneric<int>.CameraPause(false);
		
		while(Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}

		yield return MessageWindowManager.Speak(@"SRF_TK_S02T010_0000");
		
		Window3DGeneric<int>.CameraPlay(OBJ_TK_MOUSE_CAMNUM.CAM_TKROOM_MOUSE_BYEBYE);

		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}

		SoundPlayer.PlayOnceSE(@"SE_ZIPPO");

		// VS01 is opened, held for 100, then closed and destroyed, with one sound effect before it
		// and one during the hold.
		yield return VisualSceneManager.OpenB("VS01");

		yield return SystemManager.TimeWait(100);
		
		SoundPlayer.PlayOnceSE(@"SE_IKI_HAKU");	//いきはく

		yield return VisualSceneManager.CloseB("VS01");
		VisualSceneManager.Destroy("VS01");
		
		BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);
		
		Window3DGeneric<int>.CameraPlay(OBJ_TK_MOUSE_CAMNUM.CAM_TKROOM_KW);
		
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}

		SilverMenu.Menu.OperateEnable();
		yield return null;
	}

	// Flag and value 0, which these routines read under one name: the mail operation flag
	// (RSPConst.MAIL_SOUSA_FLAG) and the scene value (RSPConst.R2_SCENE_FLAG) are both 0.
	private enum Flag
	{
		RSP_TK_MOUSE = RSPConst.MAIL_SOUSA_FLAG,
	}

	// The routine that TK_KeyDisp runs on the desktop: the mail operation routine, R2_COM_MANU.
	private enum Event
	{
		/// <summary>
		/// TK_KeyDisp starts this event by number, then polls GetEventState with the same number
		/// until it stops.
		/// </summary>
		RSP_TK_MOUSE = RSPConst.R2_COM_MANU,
	}

	// Camera shots of the typhoon building (_2) and of the TKO room: the numbers that S02T040
	// plays for the same shots, and the room's door shot, RSPConst.CA_TKO_DOOR.
	private static class OBJ_TK_MOUSE_CAMNUM
	{
		/// <summary>
		/// CL_2 and KW_2 play in the building part of TK_TimeSkipB, and I_, MOUSE_BYEBYE and KW in
		/// its room part; CL is used only in TK_RoomExit.
		/// </summary>
		public const int CAM_TKROOM_CL_2 = 1;
		public const int CAM_TKROOM_KW_2 = 0;
		public const int CAM_TKROOM_I_ = 3;
		public const int CAM_TKROOM_MOUSE_BYEBYE = 4;
		public const int CAM_TKROOM_KW = 2;
		public const int CAM_TKROOM_CL = RSPConst.CA_TKO_DOOR;
	}
}
