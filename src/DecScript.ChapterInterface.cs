/*
 * Runs the ISilverChapter coroutines for one scene. Each method is an IEnumerator that calls
 * static managers for BGM, 2D and 3D windows, flags, the menu and messages, and yields between
 * steps so each step lands on a later frame. ScriptMain swaps the audio and waits on create and
 * release events. It then shows the room view and picks location strings from flag value 10.
 * ScriptBranch, ScriptContact, ScriptMouse and MenuMain answer player input and mostly end by
 * calling OperateEnableB. The methods share state only through FlagManager values and flags, which
 * they read to choose dialogue and write to change later runs.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using UnityEngine;

public partial class DecScript : MonoBehaviour, ISilverChapter
{
	IEnumerator ISilverChapter.ScriptMain()
	{
		// The "1BGM6" track fades out here but is only stopped once the release event has
		// finished.
		BGMManager.Get("1BGM6").FadeOut(240, 127);
		WindowGeneric<int>.CloseB();
		yield return null;
		// Both events start back to back. The first loop waits on release only, so the air sound
		// can start while the create event is still running. Only the second loop waits for
		// create.
		ScriptManager.EventCall(DecConst.P06S01_R_CREATE_EVENT);
		ScriptManager.EventCall(DecConst.P06S01_B_RELEASE_EVENT);
		// The loop yields one frame per check until the event state goes false.
		while (ScriptManager.GetEventState(DecConst.P06S01_B_RELEASE_EVENT))
		{
			yield return null;
		}
		BGMManager.Get("1BGM6").BGM_Stop();
		BGMManager.Get("SE_AIR").BGM_FadeIn(240, 127);
		while (ScriptManager.GetEventState(DecConst.P06S01_R_CREATE_EVENT))
		{
			yield return null;
		}
		// Each 3D window step gets its own frame before the camera is positioned and played.
		SolneVik.Window3DGeneric<int>.Visible("DEC_SCN_SH_ROOM", 1);
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 2);
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
		WindowGeneric<int>.SetWH(288, 232);
		WindowGeneric<int>.OpenB();
		yield return null;
		// If flag value 10 is outside 1 to 8, both strings stay empty and are passed as-is. For
		// example, value 3 picks "STR_SHELTER_NO3" and "STRJ_SHROOM_PLACE23".
		string text = string.Empty;
		string text2 = string.Empty;
		switch (FlagManager.GetValue(10))
		{
		case 1:
			text = "STR_SHELTER_NO1";
			text2 = "STRJ_SHROOM_PLACE21";
			break;
		case 2:
			text = "STR_SHELTER_NO2";
			text2 = "STRJ_SHROOM_PLACE22";
			break;
		case 3:
			text = "STR_SHELTER_NO3";
			text2 = "STRJ_SHROOM_PLACE23";
			break;
		case 4:
			text = "STR_SHELTER_NO4";
			text2 = "STRJ_SHROOM_PLACE24";
			break;
		case 5:
			text = "STR_SHELTER_NO5";
			text2 = "STRJ_SHROOM_PLACE25";
			break;
		case 6:
			text = "STR_SHELTER_NO6";
			text2 = "STRJ_SHROOM_PLACE26";
			break;
		case 7:
			text = "STR_SHELTER_NO7";
			text2 = "STRJ_SHROOM_PLACE27";
			break;
		case 8:
			text = "STR_SHELTER_NO8";
			text2 = "STRJ_SHROOM_PLACE28";
			break;
		}
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_C3", "STR_DIV_SHELTER", text);
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_SHROOM_PLACE1", text2, true);
		yield return null;
		// ScriptBranch and ScriptMouse use the same threshold of 5 on flag value 10 to switch
		// behaviour.
		if (FlagManager.GetValue(10) >= 5)
		{
			FaceContact.SetStayViewPoint("AYAME", 6);
			SilverMenu.Menu.SetViewPointSymbolDisp(6, 1);
		}
		SilverMenu.Menu.SetContactOnlyFlag(0);
		SilverMenu.Menu.SetMovementOperateFlag(1);
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
		// At most one symbol is turned on by this chain, and the first true test wins. The last
		// test needs flags 5 and 6 clear, values 2 to 5 all nonzero and value 34 zero. It can
		// re-show symbol 6, which was already shown above when value 10 is 5 or more.
		if (FlagManager.GetValue(1) >= 2 && !FlagManager.GetFlag(3))
		{
			SilverMenu.Menu.SetViewPointSymbolDisp(5, 1);
		}
		else if (FlagManager.GetValue(1) >= 4 && FlagManager.GetFlag(3) && !FlagManager.GetFlag(4))
		{
			SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
		}
		else if (!FlagManager.GetFlag(6) && !FlagManager.GetFlag(5) && FlagManager.GetValue(2) != 0 && FlagManager.GetValue(3) != 0 && FlagManager.GetValue(4) != 0 && FlagManager.GetValue(5) != 0 && FlagManager.GetValue(34) == 0)
		{
			SilverMenu.Menu.SetViewPointSymbolDisp(6, 1);
		}
		yield return null;
	}

	IEnumerator ISilverChapter.ScriptBranch(string ElementExec)
	{
		// Branch requests are dropped while the camera moves. This exit leaves the menu state
		// untouched.
		if (SolneVik.Window3DGeneric<int>.CameraGetMoveOption() != SolneVik.CLERA_MOVE_OPTION.CLERA_MOVE_OPTION_NONE)
		{
			yield break;
		}
		// When value 10 is 5 or more, the move is cancelled and only one line is spoken, so the
		// scene does not change.
		if (FlagManager.GetValue(10) >= 5)
		{
			SilverMenu.Menu.CameraMoveCancel();
			SilverMenu.Menu.OperateDisableB(null);
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P06S01_2010");
			yield return null;
			SilverMenu.Menu.OperateEnableB(null);
			yield break;
		}
		// Clears flag 5, one of the flags ScriptMain checks before showing symbol 6.
		FlagManager.SetFlag(5, false);
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		SystemManager.TimeWait(300);
		yield return null;
		BGMManager.Get("SE_AIR").FadeOut(240, 127);
		WindowGeneric<int>.CloseB();
		yield return null;
		// Reverses ScriptMain's event order: the R release runs first, then "1BGM6" fades back in
		// and the B create event runs, each awaited frame by frame.
		ScriptManager.EventCall(DecConst.P06S01_R_RELEASE_EVENT);
		while (ScriptManager.GetEventState(DecConst.P06S01_R_RELEASE_EVENT))
		{
			yield return null;
		}
		BGMManager.Get("SE_AIR").BGM_Stop();
		BGMManager.Get("1BGM6").BGM_FadeIn(60, 127);
		ScriptManager.EventCall(DecConst.P06S01_B_CREATE_EVENT);
		while (ScriptManager.GetEventState(DecConst.P06S01_B_CREATE_EVENT))
		{
			yield return null;
		}
		SolneVik.Window3DGeneric<int>.Visible("DEC_SCN_SHB_BILL", 1);
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(2, 0);
		WindowGeneric<int>.SetWH(220, 232);
		yield return null;
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_C3", "STR_DIV_SHELTER", "NO_LOCINFO");
		WindowGeneric<int>.OpenB();
		yield return null;
		// Value 35 selects the dialogue set, 1 or 2, and flag 7 selects the variant within it. Any
		// other value speaks nothing and goes straight to the reset below.
		if (FlagManager.GetValue(35) == 1)
		{
			if (FlagManager.GetFlag(7))
			{
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0430");
				yield return null;
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0440");
				yield return null;
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0450");
				yield return null;
			}
			else
			{
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0460");
				yield return null;
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0470");
				yield return null;
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0480");
				yield return null;
			}
		}
		else if (FlagManager.GetValue(35) == 2)
		{
			if (FlagManager.GetFlag(7))
			{
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0490");
				yield return null;
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0510");
				yield return null;
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0520");
				yield return null;
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0530");
				yield return null;
			}
			else
			{
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0540");
				yield return null;
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0550");
				yield return null;
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0560");
				yield return null;
				MessageWindowManager.Speak("SRF_SM_S01P06S01_0570");
				yield return null;
			}
		}
		// Resetting value 34 to zero satisfies one of ScriptMain's conditions for symbol 6.
		// Resetting value 35 means a later branch speaks nothing until it is set again.
		FlagManager.SetValue(34, 0);
		FlagManager.SetValue(35, 0);
		// Puts the menu in contact-only mode, the opposite of the flags ScriptMain sets.
		SilverMenu.Menu.SetMovementOperateFlag(0);
		SilverMenu.Menu.SetContactOnlyFlag(1);
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	IEnumerator ISilverChapter.ScriptContact(string ElementExec)
	{
		// Unlike the other handlers, this one does not disable the menu before speaking.
		MessageWindowManager.Speak("SRF_SM_S01P06S01_2000");
		yield return null;
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	IEnumerator ISilverChapter.ScriptMouse()
	{
		// Flag 8 makes this dialogue run once. It is set before the first yield, so a later click
		// is skipped even if this run is still speaking. Below value 5, nothing happens.
		if (FlagManager.GetValue(10) >= 5 && !FlagManager.GetFlag(8))
		{
			FlagManager.SetFlag(8, true);
			SilverMenu.Menu.OperateDisableB(null);
			yield return null;
			FaceManager.SetFaceMode("SUMIO", FaceManager.FACE_MODE.FACE_NORMAL);
			FaceContact.SetStayViewPoint("SUMIO", -2);
			FaceContact.EventId("SUMIO", 80);
			MessageWindowManager.Speak("SRF_SM_S01P06S01_0600");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P06S01_0610");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P06S01_0620");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S01P06S01_0630");
			yield return null;
			SilverMenu.Menu.OperateEnableB(null);
			yield return null;
		}
	}

	IEnumerator ISilverChapter.MenuMain()
	{
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		if (FlagManager.GetValue(0) == 0)
		{
			MessageWindowManager.Speak("SRF_SM_S01P06S01_1000");
			yield return null;
			FlagManager.SetValue(0, FlagManager.GetValue(0) + 1);
		}
		else if (FlagManager.GetValue(0) == 1)
		{
			MessageWindowManager.Speak("SRF_SM_S01P06S01_1010");
			yield return null;
			FlagManager.SetValue(0, FlagManager.GetValue(0) + 1);
		}
		else
		{
			MessageWindowManager.Speak("SRF_SM_S01P06S01_1020");
			yield return null;
		}
		SilverMenu.Menu.SetMovementOperateFlag(0);
		SilverMenu.Menu.SetContactOnlyFlag(1);
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	IEnumerator ISilverChapter.MenuPassMain()
	{
		// The visual scene is opened with window allocation disabled and no FX. After the
		// dialogue, both settings are set back to auto and enabled before Destroy.
		VisualSceneManager.Create("VS_P06S02");
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(3, 3);
		WindowGeneric<int>.OpenB();
		yield return null;
		VisualSceneManager.SetAllocMode("VS_P06S02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS_P06S02", 24, 64);
		VisualSceneManager.SetFXPos("VS_P06S02", FilmWindowBase.FX_POS.FX_NONE);
		VisualSceneManager.OpenB("VS_P06S02");
		yield return null;
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "STR_INVESTIGATE");
		SystemWindowManager.ScreenIn();
		MessageWindowManager.Speak("SRF_MR_S01P06S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_NK_S01P06S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P06S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_NK_S01P06S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P06S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_NK_S01P06S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P06S02_0030");
		yield return null;
		// The 2D window, the visual scene and the screen location are closed in turn, and the
		// screen goes out before the 3D window and faces are released.
		WindowGeneric<int>.Close();
		yield return null;
		VisualSceneManager.CloseB("VS_P06S02");
		yield return null;
		VisualSceneManager.SetFXPos("VS_P06S02", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_P06S02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_P06S02");
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		WindowGeneric<int>.CloseB();
		yield return null;
		// The scene's 3D window and the two faces are released before ExecFunc runs.
		SolneVik.Window3DGeneric<int>.Destroy("DEC_SCN_24");
		FaceContact.FaceRelease("MORIKAWA");
		FaceContact.FaceRelease("NAKATEGAWA");
		ScriptManager.ExecFunc(85);
		yield return null;
	}

	IEnumerator ISilverChapter.MenuPassMain2()
	{
		// "1BGM8" is opened here but only fades in after the curtain reopens and the mini map is
		// set.
		BGMManager.Create("1BGM8");
		BGMManager.Get("1BGM8").Open();
		SystemWindowManager.CurtainCloseB();
		yield return null;
		// The room is built while the curtain is closed, and the view size and camera field are
		// set before it opens.
		SolneVik.Window3DGeneric<int>.CreateB("DEC_SCN_KSY_ROOM");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._15);
		yield return null;
		BGMManager.Get("1BGM8").BGM_FadeIn(840, 127);
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_E4", "STR_IMM_HOSPITAL", "STR_LANDING");
		SystemWindowManager.ScreenIn();
		SystemManager.TimeWait(8);
		yield return null;
		WindowGeneric<int>.OpenB();
		yield return null;
		// "1BGM7" is created and opened but not played in this method.
		BGMManager.Create("1BGM7");
		BGMManager.Get("1BGM7").Open();
		JimakuManager.SetLocation("STRJ_KSYROOM_DATE", "STRJ_KSYROOM_TIME", "STRJ_HOS_PLACE1", "STRJ_KSYROOM_PLACE2", true);
		yield return null;
		// Player control returns only after the location text is set.
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}
}
