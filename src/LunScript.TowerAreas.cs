/*
 * Coroutines for a tower area's 3D scenes. Area setup and teardown create or destroy the scene
 * windows and visual scenes, and set what can be selected from saved flags. Event scripts share
 * one pattern: turn off menu operation, run a step (a mini-game, dialogue, a fade, an awaited
 * ScriptManager event), update FlagManager entries, then turn the menu back on. They share state
 * only through FlagManager. For example, the -2 that the door-lock script writes to value 15 is
 * checked later by the stairs and light-power scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class LunScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Each yield returns null, so the setup is spread over several frames rather than done in one
	/// call.
	/// </summary>
	public IEnumerator AreaInitializeB()
	{
		SolneVik.Window3DGeneric<int>.CreateB("LUN_SCN_TOWER3F");
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		SolneVik.Window3DGeneric<int>.CameraSetField(1228);
		yield return null;
		yield return null;
		VisualSceneManager.Create("VS14");
		VisualSceneManager.Create("VS15");
		yield return null;
	}

	/// <summary>
	/// Runs every step in one frame. With flag 5 set and the tool selectable, only the second
	/// branch runs and block 2 is turned off. With the tool not selectable, only block 0 is turned
	/// off.
	/// </summary>
	public IEnumerator AreaInitializeO()
	{
		if (!FlagManager.GetFlag(5) || !SilverMenu.MenuTool.GetSelectable("TOOL_HANDYCONPANE"))
		{
			SolneVik.Window3DGeneric<int>.SceneSetBlockSelectable("LUN_SCN_TOWER2F", 0, 0);
		}
		if (SilverMenu.MenuTool.GetSelectable("TOOL_HANDYCONPANE"))
		{
			SolneVik.Window3DGeneric<int>.MotionSetModelFlag(0, 0, false);
			SolneVik.Window3DGeneric<int>.SceneSetBlockSelectable("LUN_SCN_TOWER2F", 2, 0);
		}
		// Value 13 equal to 2 places SAKAMOTO at view point 15; value 14 equal to 2 does the same
		// for INOMATA at 16.
		if (FlagManager.GetValue(13) == 2)
		{
			FaceContact.SetStayViewPoint("SAKAMOTO", 15);
		}
		if (FlagManager.GetValue(14) == 2)
		{
			FaceContact.SetStayViewPoint("INOMATA", 16);
		}
		if (!FlagManager.GetFlag(8))
		{
			SilverMenu.Menu.SetViewPointSymbolDisp(LunConst.SCN_TOWER2F_YAYOI_FIND_VP, 1);
		}
		yield return null;
	}

	/// <summary>
	/// Waits one frame before destroying, then one more after.
	/// </summary>
	public IEnumerator AreaFinalizeB()
	{
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("LUN_SCN_TOWER2F");
		VisualSceneManager.Destroy("VS12");
		yield return null;
	}

	/// <summary>
	/// Polls the mini-game every frame until it reports Finish. Only a result of 1 changes state,
	/// setting flag 6 and marking value 15 and SAKAMOTO's stay point as -2. Any other result just
	/// re-enables the menu.
	/// </summary>
	public IEnumerator TOWER2F_DOOR_LOCK_SCRIPT()
	{
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		MiniGameManager.TASK_PWIN(1);
		while (Task_Pwin.GetState() != Task_Pwin.State.Finish)
		{
			yield return null;
		}
		MiniGameManager.TaskObjDestroy();
		if (MiniGameManager.GetResult() == 1)
		{
			FlagManager.SetFlag(6, true);
			SoundPlayer.PlayOnceSE("SE_LOCK_OK", 1f, 1f);
			FaceContact.SetStayViewPoint("SAKAMOTO", -2);
			FlagManager.SetValue(15, -2);
		}
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	/// <summary>
	/// Returns at once, with no flags written, when the camera move option is nonzero.
	/// </summary>
	public IEnumerator TOWER2F_1FSTAIRS_SCRIPT()
	{
		if ((int)SolneVik.Window3DGeneric<int>.CameraGetMoveOption() != 0)
		{
			yield break;
		}
		FlagManager.SetValue(9, LunConst.SCN_TOWER2F_1FSTAIRS);
		FlagManager.SetValue(5, 0);
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		SystemManager.TimeWait(90);
		yield return null;
		Common.WindowGeneric<int>.FadeOut(30);
		SystemManager.TimeWait(60);
		yield return null;
		SolneVik.Window3DGeneric<int>.Visible("LUN_SCN_TOWER2F", 0);
		ScriptManager.EventCall(35);
		// Blocks the coroutine until event 35 reports it is no longer running.
		while (ScriptManager.GetEventState(35))
		{
			yield return null;
		}
		// When value 13 is 2 and the door was unlocked (value 15 is -2), value 13 becomes 1. The
		// light-power script sets 3 in the same case.
		if (FlagManager.GetValue(13) == 2 && FlagManager.GetValue(15) == -2)
		{
			FlagManager.SetValue(13, 1);
		}
		// The light-power script ends with the same two steps, using 1 and 38.
		transitionNo = 3;
		ScriptManager.ExecFunc(7);
		yield return null;
	}

	/// <summary>
	/// Events 3 and 21 each run to completion in turn. Event 22 is started but not awaited, so the
	/// fade-in and window opening run alongside it.
	/// </summary>
	public IEnumerator TOWER_0FOIL_SCRIPT()
	{
		ScriptManager.EventCall(3);
		while (ScriptManager.GetEventState(3))
		{
			yield return null;
		}
		ScriptManager.EventCall(21);
		while (ScriptManager.GetEventState(21))
		{
			yield return null;
		}
		ScriptManager.EventCall(22);
		Common.WindowGeneric<int>.FadeIn(30);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_E3", "STR_CAULIFLOWER", "STR_2F");
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_2F", "JIMAKU_NODISP", true);
		yield return null;
		// The dialogue plays only while flag 3 is clear. Setting the flag afterwards means later
		// runs go straight to value 3 and re-enabling the menu.
		if (!FlagManager.GetFlag(3))
		{
			MessageWindowManager.Speak("SRF_NT_S00P03S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_SA_S00P03S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_NT_S00P03S02_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_SA_S00P03S02_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NT_S00P03S02_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_SA_S00P03S02_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_NT_S00P03S02_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_SA_S00P03S02_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NT_S00P03S02_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_SA_S00P03S02_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_NT_S00P03S02_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_SA_S00P03S02_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_NT_S00P03S02_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_SA_S00P03S02_0060");
			yield return null;
			FaceContact.FaceRelease("NATSUME");
			FlagManager.SetFlag(3, true);
			// SAKAMOTO's stay point and value 15 are given the same view point. Value 15 is what
			// the stairs and light-power scripts compare with -2.
			FaceContact.SetStayViewPoint("SAKAMOTO", LunConst.SCN_TOWER2F_RDOOR_VP);
			FlagManager.SetValue(15, LunConst.SCN_TOWER2F_RDOOR_VP);
		}
		FlagManager.SetValue(3, 1);
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	/// <summary>
	/// Flag 10 makes this a one-time event. It also waits for any camera movement to stop before
	/// taking control.
	/// </summary>
	public IEnumerator TOWER2F_ACE_EVENT()
	{
		if (FlagManager.GetFlag(10))
		{
			yield break;
		}
		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		// Music fades out here and fades back in after VS15 closes.
		BGMManager.Get("0BGM5").FadeOut(180, 127);
		SystemManager.TimeWait(180);
		yield return null;
		yield return null;
		yield return null;
		SoundPlayer.PlayOnceSE("XA_RINCH06", 1f, 1f);
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		VisualSceneManager.OpenB("VS15");
		yield return null;
		SystemManager.TimeWait(3);
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S03_0110");
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S03_0120");
		yield return null;
		VisualSceneManager.CloseB("VS15");
		yield return null;
		BGMManager.Get("0BGM5").BGM_FadeIn(60, 127);
		// Flag 10 is set before waiting for the sound effect, so the event counts as done even
		// while that wait is still in progress.
		FlagManager.SetFlag(10, true);
		while (SoundPlayer.IsPlaySE("XA_RINCH06"))
		{
			yield return null;
		}
		// A second argument of 0 turns off both view-point symbols. The reverse call with 1 is in
		// AreaInitializeO.
		SilverMenu.Menu.SetViewPointSymbolDisp(LunConst.SCN_TOWER3F_BODY, 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(LunConst.SCN_TOWER3F_PLATE, 0);
		FaceContact.SetStayViewPoint("SAKAMOTO", LunConst.SCN_TOWER3F_BODY);
		FlagManager.SetValue(13, 3);
		FlagManager.SetValue(15, LunConst.SCN_TOWER3F_BODY);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	/// <summary>
	/// Waits until at most one event is executing and the menu is enabled, so the dialogue does not
	/// cut into another event. Value 17 goes to 2 at the start and 3 at the end.
	/// </summary>
	public IEnumerator O010_TOWER_PLATE_EYE_ANIM()
	{
		FlagManager.SetValue(17, 2);
		SystemManager.TimeWait(600);
		yield return null;
		while (ScriptManager.GetExecEventCount() > 1 || !SilverMenu.Menu.isEnabled)
		{
			yield return null;
		}
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S03_0220");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S03_0230");
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S03_0240");
		yield return null;
		FlagManager.SetFlag(14, true);
		FlagManager.SetValue(17, 3);
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	/// <summary>
	/// Uses the same wait as the plate animation, but sets value 17 to 1 and, after re-enabling the
	/// menu, runs function 45.
	/// </summary>
	public IEnumerator O005_EYE_ANIMATION()
	{
		FlagManager.SetValue(17, 1);
		SystemManager.TimeWait(600);
		yield return null;
		while (ScriptManager.GetExecEventCount() > 1 || !SilverMenu.Menu.isEnabled)
		{
			yield return null;
		}
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S03_0180");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S03_0190");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S03_0200");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S03_0210");
		yield return null;
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
		ScriptManager.ExecFunc(45);
		yield return null;
	}

	/// <summary>
	/// When flag 8 is clear, cancels the camera move and gives control back. When it is set, it
	/// only yields.
	/// </summary>
	public IEnumerator FIND_COUNTER_SIGN_EVENT()
	{
		if (!FlagManager.GetFlag(8))
		{
			SilverMenu.Menu.CameraMoveCancel();
			SilverMenu.Menu.OperateEnableB(null);
		}
		yield return null;
	}

	/// <summary>
	/// Values 9 and 5 are written before the camera check, unlike the stairs script, so they stay
	/// set even when the method returns early.
	/// </summary>
	public IEnumerator TOWER2F_LIGHTPOWER_SCRIPT()
	{
		FlagManager.SetValue(9, LunConst.SCN_TOWER2F_LIGHTPOWER_VP);
		FlagManager.SetValue(5, 2);
		if ((int)SolneVik.Window3DGeneric<int>.CameraGetMoveOption() != 0)
		{
			yield break;
		}
		// With flag 8 clear, plays one line and returns. The face is FACE_MUSEN unless value 15 is
		// -2, and it is reset to FACE_NORMAL afterwards.
		if (!FlagManager.GetFlag(8))
		{
			SilverMenu.Menu.CameraMoveCancel();
			yield return null;
			SilverMenu.Menu.OperateDisableB(null);
			yield return null;
			if (FlagManager.GetValue(15) != -2)
			{
				FaceManager.SetFaceMode("SAKAMOTO", FaceManager.FACE_MODE.FACE_MUSEN);
			}
			MessageWindowManager.Speak("SRF_SA_DUMMY");
			yield return null;
			FaceManager.SetFaceMode("SAKAMOTO", FaceManager.FACE_MODE.FACE_NORMAL);
			SilverMenu.Menu.OperateEnableB(null);
			yield return null;
			yield break;
		}
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		SystemManager.TimeWait(90);
		yield return null;
		Common.WindowGeneric<int>.FadeOut(30);
		SystemManager.TimeWait(60);
		yield return null;
		SolneVik.Window3DGeneric<int>.Visible("LUN_SCN_TOWER2F", 0);
		ScriptManager.EventCall(35);
		while (ScriptManager.GetEventState(35))
		{
			yield return null;
		}
		// Same condition as the stairs script, but it sets value 13 to 3 and clears value 17.
		if (FlagManager.GetValue(13) == 2 && FlagManager.GetValue(15) == -2)
		{
			FlagManager.SetValue(13, 3);
			FlagManager.SetValue(17, 0);
		}
		FlagManager.SetValue(10, LunConst.SCN_TOWER3F_2FSTAIRS);
		FlagManager.SetValue(6, 1);
		transitionNo = 1;
		ScriptManager.ExecFunc(38);
		yield return null;
	}
}
