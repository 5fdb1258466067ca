/*
 * Runs one chapter's scenario. Awake loads the chapter's messages, sets frame, cursor and UI
 * colors, initializes flags, spawns the face-manager prefab and registers three coroutines with
 * ScriptManager under ids 0, 1 and 2. Launch runs id 1 (DT_0000), which resets flag 0, builds the
 * room window, music and visual scenes, and enables the menu. CONT_ISU (id 0) starts id 2
 * (DT_0010) only while flag 0 is still 0. DT_0010 is the closing sequence of dialogue, visuals and
 * credits, and it ends by calling ChapterManager.ScenarioClear.
 */
using UnityEngine;
using System.Collections;using SilverChapter;

public class NiwScript : MonoBehaviour , ISilverChapter
{
    void Awake ()
    {
		// Messages must be loaded before any Speak call below, since every dialogue line is
		// requested by key.
		MessageManager.LoadFromJson("NIWMessage");
		FilmWindowManager.SetFrameColor( new Color(0.47f, 0.47f, 0.47f, 255f));
		FilmWindowManager.SetLockonCursorColor( new Color(0.66f, 0.57f, 0.23f, 1.0f));

		#region flags

		// Flag 0 is the only flag this script reads or writes, and it acts as the guard between
		// CONT_ISU and DT_0010.
		FlagManager.Init(0, 1);

		#endregion

		// Color32 takes byte channels from 0 to 255, unlike the float Color values above.
		TELRIMEX.ColorManager.SetColor( new Color32(120, 120, 120, 255), new Color32(57, 132, 4, 255), new Color32(0, 0, 0, 255));
		GameObject.Instantiate(Resources.Load( "Chapter/Niw_FaceManager", typeof(GameObject)) as GameObject);

		#region funcs

		// These ids are the numbers passed to ScriptManager.ExecFunc. Launch uses 1 and CONT_ISU
		// uses 2, so renumbering here means changing those calls too. Registration must finish
		// before Launch runs.
		ScriptManager.AddFunc( CONT_ISU, 0);
		ScriptManager.AddFunc( DT_0000, 1);
		ScriptManager.AddFunc( DT_0010, 2);

		#endregion
    }

	/// <summary>
	/// Coroutine registered as id 0. Each yield return null pauses until whatever drives the
	/// enumerator calls MoveNext again.
	/// </summary>
	public System.Collections.IEnumerator CONT_ISU()
	{
		// While flag 0 is still 0, as DT_0000 leaves it, this starts the closing sequence. Once
		// DT_0010 has set the flag to 10, further calls skip it.
		if(FlagManager.GetValue(0) == 0)
		{
			ScriptManager.ExecFunc( 2);
		}
		// Disables the menu's B operation for one step and then restores it.
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
		yield return null;
	}

	/// <summary>
	/// Chapter entry point from ISilverChapter. It runs id 1, DT_0000.
	/// </summary>
	public void Launch()
	{
		ScriptManager.ExecFunc( 1);
	}

	public System.Collections.IEnumerator DT_0000()
	{
		// Resetting flag 0 to 0 is what allows a later CONT_ISU call to start DT_0010.
		FlagManager.SetValue(0, 0);
		// The BGM is created and opened here, then faded in only after a yield. DT_0010 later
		// fetches it by the same key to stop and close it.
		BGMManager.Create("U1BGMZ");
		BGMManager.Get("U1BGMZ").Open();
		SolneVik.Window3DGeneric<int>.CreateB("NIW_DANWA_ROOM");
		yield return null;
		BGMManager.Get("U1BGMZ").FadeIn(300, 127);
		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		// VS_01, VS_03 and VS_02 are created ahead of time for DT_0010, which opens and destroys
		// each of them. VS_04 is instead created inside DT_0010.
		VisualSceneManager.Create("VS_01");
		VisualSceneManager.Create("VS_03");
		VisualSceneManager.Create("VS_02");
		SoundPlayer.PlayOnceSE("SE_KARANKORON", 1f, 1f);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		// Sets up the KUSABI face's event and stay settings, and the menu's view-point symbol,
		// before the menu is enabled.
		FaceContact.EventId("KUSABI", 2);
		FaceContact.SetStayViewPoint("KUSABI", 3);
		FaceContact.SetStayDirection("KUSABI", 0);
		SilverMenu.Menu.SetViewPointSymbolDisp(3, 1);
		yield return null;
		// The menu is enabled last, after the room window has opened.
		SilverMenu.Menu.OperateEnable(null);
		yield return null;
	}

	public System.Collections.IEnumerator DT_0010()
	{
		// The flag is set to 10 before anything else, so CONT_ISU will not start this sequence
		// again.
		FlagManager.SetValue(0, 10);
		SystemWindowManager.ScreenOut();
		// The room window is closed first and destroyed only after a yield.
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("NIW_DANWA_ROOM");
		VisualSceneManager.WindowAdjustTexSize("VS_01", 0);
		VisualSceneManager.OpenB("VS_01");
		yield return null;
		FaceManager.SetLockOnFlag("KUSABI", true);
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KUSABI", 50);
		FaceManager.SetLockOnY("KUSABI", 15);
		FaceManager.SetLockOnW("KUSABI", 65);
		FaceManager.SetLockOnH("KUSABI", 120);
		// Each Speak is followed by a yield, so the lines SRF_KS_0000 through SRF_KS_0210 are
		// played one at a time in key order.
		MessageWindowManager.Speak("SRF_KS_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0160");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0170");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0180");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0190");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_0200");
		yield return null;
		// The music stops before the last line of this run, SRF_KS_0210.
		BGMManager.Get("U1BGMZ").Stop();
		MessageWindowManager.Speak("SRF_KS_0210");
		yield return null;
		VisualSceneManager.CloseB("VS_01");
		yield return null;
		VisualSceneManager.Destroy("VS_01");
		SystemManager.TimeWait(90);
		yield return null;
		SoundPlayer.PlayOnceSE("XA_ENDING0710", 1f, 1f);
		FaceManager.SetLockOnFlag("KUSABI", false);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(110, 216);
		MessageWindowManager.KeepOpen(true);
		MessageWindowManager.Speak("SRF_KS_0215");
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		SystemManager.TimeWait(210);
		yield return null;
		// Each fade or flush below is preceded by ScreenSetFadeFrame, with values of 60, 120 or 1.
		SystemWindowManager.ScreenSetFadeFrame(60);
		SystemWindowManager.ScreenFlushOutB();
		yield return null;
		BackGroundManager.SetColor( new Color(1f, 1f, 1f, 1f));
		MessageWindowManager.KeepOpen(false);
		yield return null;
		FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_NORMAL);
		// The music is stopped and closed through its handle, then closed by key.
		BGMManager.Get("U1BGMZ").Stop();
		BGMManager.Get("U1BGMZ").Close();
		BGMManager.Close("U1BGMZ");
		SystemManager.TimeWait(120);
		yield return null;
		// VS_03 is configured before OpenIM: pseudo allocation, position (94, 212), hidden frame
		// and no FX.
		VisualSceneManager.SetAllocMode("VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY("VS_03", 94, 212);
		VisualSceneManager.WindowAdjustTexSize("VS_03", 0);
		VisualSceneManager.FrameHide("VS_03");
		VisualSceneManager.SetFXPos("VS_03", FilmWindowBase.FX_POS.FX_NONE);
		VisualSceneManager.OpenIM("VS_03");
		SystemWindowManager.ScreenSetFadeFrame(120);
		SystemWindowManager.ScreenFlushInB();
		yield return null;
		SystemManager.TimeWait(300);
		yield return null;
		SystemWindowManager.ScreenSetFadeFrame(120);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		BackGroundManager.SetColor( new Color(0f, 0f, 0f, 1f));
		VisualSceneManager.CloseIM("VS_03");
		yield return null;
		// FX and allocation mode are put back to FX_AUTO and WINDOW_ALLOC_ENABLE before Destroy.
		// The same restore-then-destroy order is used for VS_02 and VS_04.
		VisualSceneManager.SetFXPos("VS_03", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_03");
		SystemWindowManager.ScreenSetFadeFrame(1);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		SystemManager.TimeWait(495);
		yield return null;
		VisualSceneManager.SetAllocMode("VS_02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY("VS_02", 83, 48);
		VisualSceneManager.WindowAdjustTexSize("VS_02", 0);
		VisualSceneManager.FrameHide("VS_02");
		VisualSceneManager.OpenIM("VS_02");
		VisualSceneManager.SetAnimation("VS_02", 0, 0);
		yield return null;
		SystemManager.TimeWait(42);
		yield return null;
		VisualSceneManager.CloseB("VS_02");
		yield return null;
		VisualSceneManager.SetAllocMode("VS_02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_02");
		SystemManager.TimeWait(1);
		yield return null;
		// First credits call, followed by a wait of 300 before the epilogue scene.
		SystemWindowManager.Credit();
		yield return null;
		SystemManager.TimeWait(300);
		yield return null;
		VisualSceneManager.Create("VS_04");
		SoundPlayer.PlayOnceSE("SE_KARANKORON", 1f, 1f);
		SystemManager.TimeWait(30);
		yield return null;
		// Places the message window and assigns the position ids 8, 1 and 11 to SAKURA, KUSABI and
		// KOSAKA for the exchange that follows.
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(70, 170);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetWH(80, 100);
		FaceManager.FaceSetAllocMode("SAKURA", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		FaceManager.FaceSetPosID("SAKURA", 8);
		FaceManager.FaceSetAllocMode("KUSABI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		FaceManager.FaceSetPosID("KUSABI", 1);
		FaceManager.FaceSetAllocMode("KOSAKA", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		FaceManager.FaceSetPosID("KOSAKA", 11);
		MessageWindowManager.Speak("SRF_SK_0000");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
		MessageWindowManager.Speak("SRF_KS_0220");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
		MessageWindowManager.Speak("SRF_SK_0010");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
		MessageWindowManager.Speak("SRF_KS_0230");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
		MessageWindowManager.Speak("SRF_KK_0000");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
		MessageWindowManager.Speak("SRF_KS_0240");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
		MessageWindowManager.Speak("SRF_KK_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_SK_0020");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
		MessageWindowManager.Speak("SRF_KS_0250");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
		MessageWindowManager.Speak("SRF_SK_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_0020");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
		MessageWindowManager.Speak("SRF_KS_0260");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
		MessageWindowManager.Speak("SRF_KK_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SK_0040");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
		MessageWindowManager.Speak("SRF_KS_0270");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		SystemManager.TimeWait(60);
		yield return null;
		VisualSceneManager.SetAllocMode("VS_04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY("VS_04", 94, 212);
		VisualSceneManager.WindowAdjustTexSize("VS_04", 0);
		VisualSceneManager.FrameHide("VS_04");
		VisualSceneManager.SetFXPos("VS_04", FilmWindowBase.FX_POS.FX_NONE);
		SystemWindowManager.ScreenSetFadeFrame(60);
		// Unlike the other fades here, this non-B flush-in is followed directly by OpenIM and a
		// 600 wait with no yield in between.
		SystemWindowManager.ScreenFlushIn();
		VisualSceneManager.OpenIM("VS_04");
		SystemManager.TimeWait(600);
		yield return null;
		SystemWindowManager.ScreenSetFadeFrame(120);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		VisualSceneManager.CloseIM("VS_04");
		yield return null;
		VisualSceneManager.SetFXPos("VS_04", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_04");
		SystemManager.TimeWait(60);
		yield return null;
		// Second credits call, followed by a short wait before the chapter ends.
		SystemWindowManager.Credit2();
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		Debug.Log("ScenarioClear");
		// Ends the scenario. No yield follows, so the enumerator finishes here.
		ChapterManager.ScenarioClear();
	}

}
