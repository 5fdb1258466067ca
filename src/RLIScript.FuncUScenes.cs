/*
 * Six coroutines play a chain of cutscenes on the partial RLIScript class. Each one writes a value
 * into flag slot 0, opens a curtain and sets up a minimap, BGM tracks, 3D windows or visual
 * scenes. It then plays dialogue and releases everything by the same string keys it used to create
 * them. Every `yield return null` hands control back for a frame between steps. FuncU4, FuncU5 and
 * FuncU6 share state and must run in that order: FuncU4 leaves U1BGM5 and RLI_U_TKO_ROOM3 open,
 * FuncU5 releases them, and FuncU6 uses and releases U1BGMF and VS_04, which FuncU5 creates.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using MapDefine;

public partial class RLIScript : MonoBehaviour, ISilverChapter 
{
	/// <summary>
	/// Sets flag 0 to 32 and builds the RLI_U_ATORIE scene with track U1BGMV. It speaks three
	/// lines, tears down in reverse order and hands off through ExecFunc(29).
	/// </summary>
	public IEnumerator FuncU1 ()
	{
		FlagManager.SetValue(0, 32);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		
		// The minimap stays in PSEUDO allocation mode while the 3D window is created and returns
		// to ENABLE a step later; FuncU1 to FuncU4 all use this same bracket.
		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		MiniMapWindowManager.SetXY (160, 100);
		MiniMapWindowManager.MiniMap (eMap._12);
		yield return null;
		
		// Create must come before Get, and the same key string is used through Open, FadeIn, Stop
		// and both Close calls, so every use must spell it identically.
		BGMManager.Create ("U1BGMV");
		BGMManager.Get ("U1BGMV").Open ();
		
		SolneVik.Window3DGeneric<int>.CreateB ("RLI_U_ATORIE");
		yield return null;
		
		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		// The track was opened earlier but is faded in only here, after the 3D window exists.
		BGMManager.Get ("U1BGMV").BGM_FadeIn (1, 127);
		Common.WindowGeneric<int>.SetWH (288, 232);
		yield return null;
		
		SystemManager.TimeWait (1);
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CameraPlay (0, 0);
		Common.WindowGeneric<int>.OpenB ();
		yield return null;
		
		// The location labels set alongside ScreenIn are reset to NO_LOCINFO when the scene ends.
		SystemWindowManager.ScreenIn ();
		SystemWindowManager.SetLocation ("ADR_24W", "ADR_AD2", "ADR_305", "ADR_405");
		JimakuManager.SetLocation ("JIMAKU114_1", "JIMAKU114_2", "JIMAKU114_3", "JIMAKU_NODISP", true);
		yield return null;
		
		// Each Speak is followed by a yield, so the three lines run one after another in this
		// order.
		MessageWindowManager.Speak ("SRF_TK_S05T170_0000");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_TK_S05T170_0010");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_TK_S05T170_0020");
		yield return null;
		
		BGMManager.Get ("U1BGMV").Stop ();
		SystemWindowManager.ScreenOut ();
		SystemWindowManager.SetLocation ("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.CurtainCloseB ();
		yield return null;
		
		// Teardown order is Stop, then Close on the track object, then BGMManager.Close by name to
		// release the key.
		BGMManager.Get ("U1BGMV").Stop ();
		BGMManager.Get ("U1BGMV").Close ();
		BGMManager.Close ("U1BGMV");
		Common.WindowGeneric<int>.CloseB ();
		yield return null;
		
		// Destroy uses the key passed to CreateB; ExecFunc(29) then starts the next numbered
		// script function.
		SolneVik.Window3DGeneric<int>.Destroy ("RLI_U_ATORIE");
		ScriptManager.ExecFunc (29);
		yield return null;
	}

	/// <summary>
	/// Sets flag 0 to 33 and shows camera work in RLI_U_PSYCO3. It swaps to RLI_U_TKO_ROOM4, opens
	/// the desktop on memo 59, speaks one line and hands off through ExecFunc(31).
	/// </summary>
	public IEnumerator FuncU2 ()
	{
		FlagManager.SetValue (0, 33);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		
		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		MiniMapWindowManager.SetXY (100, 48);
		MiniMapWindowManager.MiniMap (eMap._17);
		yield return null;

		SolneVik.Window3DGeneric<int>.CreateB ("RLI_U_PSYCO3");
		yield return null;
		
		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		Common.WindowGeneric<int>.SetWH (288, 232);
		yield return null;

		SystemManager.TimeWait (1);
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPlay (2, 0);
		Common.WindowGeneric<int>.OpenB ();
		yield return null;

		// These loops poll each frame until camera motion 2 stops, then camera 9 stops, then
		// CheckJimaku returns false. The window closes only after both the camera and the
		// subtitles are done.
		JimakuManager.SetLocation ("JIMAKU115_1", "JIMAKU115_2", "JIMAKU115_3", "JIMAKU_NODISP", false);
		while (SolneVik.Window3DGeneric<int>.IsCameraMove ()) {
			yield return null;
		}
		Common.WindowGeneric<int>.SetWH (288, 232);
		SolneVik.Window3DGeneric<int>.CameraPlay (9, 0);
		while (SolneVik.Window3DGeneric<int>.IsCameraMove ()) {
			yield return null;
		}
		while (JimakuManager.CheckJimaku ()) {
			yield return null;
		}
		Common.WindowGeneric<int>.CloseB ();
		yield return null;

		SolneVik.Window3DGeneric<int>.Destroy ("RLI_U_PSYCO3");
		yield return null;

		SolneVik.Window3DGeneric<int>.CreateB ("RLI_U_TKO_ROOM4");
		yield return null;
		
		// The second window gets field value 1024, and Visible is called with both 0 and 1 before
		// the camera plays.
		SolneVik.Window3DGeneric<int>.CameraSetField (1024);
		SolneVik.Window3DGeneric<int>.Visible ("RLI_U_TKO_ROOM4", 0);
		SolneVik.Window3DGeneric<int>.Visible ("RLI_U_TKO_ROOM4", 1);

		SystemManager.TimeWait (1);
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPlay (9, 0);
		Common.WindowGeneric<int>.OpenB ();
		yield return null;

		SystemWindowManager.ScreenIn ();
		SystemWindowManager.SetLocation ("ADR_24W", "ADR_AD4", "ADR_301", "ADR_401");
		JimakuManager.SetLocation ("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU200_3", "JIMAKU_NODISP", true);
		yield return null;
	
		SystemManager.TimeWait (200);
		yield return null;
		
		SoundPlayer.PlayOnceSE ("SE_WAKE_UP", 1f, 1f);
		Common.WindowGeneric<int>.CloseB ();
		yield return null;
		
		// The message window is resized for the desktop. U1BGMP is fetched by name here without a
		// Create call in this method.
		MessageWindowManager.SetSrfWinMaxSize (288, 340);
		BGMManager.Get ("U1BGMP").BGM_FadeIn (1, 127);
		DesktopManager.OpenB ();
		yield return null;
		
		SystemManager.TimeWait (50);
		yield return null;
		
		DesktopManager.MemoDblClickB (59, false);
		yield return null;
		
		// This polls with no timeout, so the scene stays here until DesktopManager reports its
		// mailer state as Closed.
		while (DesktopManager.GetMailerState () != DesktopManager.State.Closed) {
			yield return null;
		}
		
		BGMManager.Get ("U1BGMP").Stop ();
		Common.WindowGeneric<int>.OpenB ();
		yield return null;

		MessageWindowManager.Speak ("SRF_TK_S05T180_0000");
		yield return null;

		SystemWindowManager.ScreenOut ();
		SystemWindowManager.SetLocation ("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.CurtainCloseB ();
		yield return null;

		// U1BGMP is only stopped, never closed, unlike the tracks this file creates itself.
		BGMManager.Get ("U1BGMP").Stop ();
		Common.WindowGeneric<int>.CloseB ();
		yield return null;

		SolneVik.Window3DGeneric<int>.Destroy ("RLI_U_TKO_ROOM4");
		ScriptManager.ExecFunc (31);
		yield return null;
	}

	/// <summary>
	/// Sets flag 0 to 34 and plays RLI_U_SOUSHAJO with U1BGMW. It then shows the visual scene VS_06
	/// once the 3D window is gone and hands off through ExecFunc(32).
	/// </summary>
	public IEnumerator FuncU3 ()
	{
		FlagManager.SetValue (0, 34);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		
		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		MiniMapWindowManager.SetXY (160, 56);
		MiniMapWindowManager.MiniMap (eMap._57);
		yield return null;
		
		BGMManager.Create ("U1BGMW");
		BGMManager.Get ("U1BGMW").Open ();
		
		SolneVik.Window3DGeneric<int>.CreateB ("RLI_U_SOUSHAJO");
		yield return null;

		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		// VS_06 is created early but stays unopened until the 3D window has been destroyed below.
		VisualSceneManager.Create ("VS_06");
		BGMManager.Get ("U1BGMW").BGM_FadeIn (1, 127);
		Common.WindowGeneric<int>.SetWH (288, 232);
		yield return null;
		
		SystemManager.TimeWait (1);
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CameraPlay (0, 0);
		Common.WindowGeneric<int>.OpenB ();
		yield return null;

		SystemWindowManager.ScreenIn ();
		SystemWindowManager.SetLocation ("ADR_24W", "ADR_AD2", "ADR_314", "NO_LOCINFO");
		JimakuManager.SetLocation ("JIMAKU116_1", "JIMAKU116_2", "JIMAKU116_3", "JIMAKU_NODISP", true);
		yield return null;
		
		MessageWindowManager.Speak ("SRF_TK_S05T190_0000");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_TK_S05T190_0010");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_TK_S05T190_0020");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_TK_S05T190_0030");
		yield return null;
		
		Common.WindowGeneric<int>.CloseB ();
		yield return null;
		
		SolneVik.Window3DGeneric<int>.Destroy ("RLI_U_SOUSHAJO");
		// VS_06 is switched to PSEUDO and placed at 100,96 before OpenB; it is set back to ENABLE
		// just before Destroy.
		VisualSceneManager.SetAllocMode ("VS_06", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY ("VS_06", 100, 96);
		SoundPlayer.PlayOnceSE ("XA_RINCH11", 1f, 1f);
		VisualSceneManager.OpenB ("VS_06");
		yield return null;
		
		// The ENZAWA face is disabled for exactly the two lines spoken over VS_06 and restored
		// before the scene closes.
		FaceManager.SetFaceMode ("ENZAWA", FaceManager.FACE_MODE.FACE_DISABLE);
		MessageWindowManager.Speak ("SRF_EN_S05T200_0000");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_EN_S05T200_0010");
		yield return null;
		
		FaceManager.SetFaceMode ("ENZAWA", FaceManager.FACE_MODE.FACE_NORMAL);
		VisualSceneManager.CloseB ("VS_06");
		yield return null;
		
		VisualSceneManager.SetAllocMode ("VS_06", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy ("VS_06");
		
		BGMManager.Get ("U1BGMW").Stop ();
		SystemWindowManager.ScreenOut ();
		SystemWindowManager.SetLocation ("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.CurtainCloseB ();
		yield return null;
		
		BGMManager.Get ("U1BGMW").Stop ();
		BGMManager.Get ("U1BGMW").Close ();
		BGMManager.Close ("U1BGMW");
		
		ScriptManager.ExecFunc (32);
		yield return null;
	}

	/// <summary>
	/// Sets flag 0 to 35 and leaves its scene open: U1BGM5 is playing, the RLI_U_TKO_ROOM3 window
	/// is shown and the menu is enabled. FuncU5 is what releases these.
	/// </summary>
	public IEnumerator FuncU4 ()
	{
		FlagManager.SetValue (0, 35);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		
		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		MiniMapWindowManager.SetXY (100, 48);
		MiniMapWindowManager.MiniMap (eMap._17);
		yield return null;
		
		BGMManager.Create ("U1BGM5");
		BGMManager.Get ("U1BGM5").Open ();

		SolneVik.Window3DGeneric<int>.CreateB ("RLI_U_PSYCO2");
		yield return null;
		
		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		yield return null;

		BGMManager.Get ("U1BGM5").BGM_FadeIn (1, 127);
		Common.WindowGeneric<int>.SetWH (288, 232);
		yield return null;

		// The back-to-back yields give one extra idle frame before the wait.
		yield return null;
		
		SystemManager.TimeWait (1);
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CameraPlay (2, 0);
		Common.WindowGeneric<int>.OpenB ();
		yield return null;

		JimakuManager.SetLocation ("JIMAKU117_1", "JIMAKU117_2", "JIMAKU117_3", "JIMAKU_NODISP", false);
		while (SolneVik.Window3DGeneric<int>.IsCameraMove ()) {
			yield return null;
		}
		Common.WindowGeneric<int>.SetWH (288, 232);
		SolneVik.Window3DGeneric<int>.CameraPlay (9, 0);
		while (SolneVik.Window3DGeneric<int>.IsCameraMove ()) {
			yield return null;
		}
		while (JimakuManager.CheckJimaku ()) {
			yield return null;
		}
		Common.WindowGeneric<int>.CloseB ();
		yield return null;
		
		SolneVik.Window3DGeneric<int>.Destroy ("RLI_U_PSYCO2");
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CreateB ("RLI_U_TKO_ROOM3");
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CameraSetField (1024);
		SolneVik.Window3DGeneric<int>.Visible ("RLI_U_TKO_ROOM3", 0);
		SolneVik.Window3DGeneric<int>.Visible ("RLI_U_TKO_ROOM3", 1);
		// Unlike FuncU2, this places the camera with CameraSetViewPoint and opens at once, without
		// a TimeWait or CameraPlay.
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint (1, 0);
		Common.WindowGeneric<int>.OpenB ();
		yield return null;
		
		SystemWindowManager.ScreenIn ();
		SystemWindowManager.SetLocation ("ADR_24W", "ADR_AD4", "ADR_301", "ADR_401");
		JimakuManager.SetLocation ("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU200_3", "JIMAKU_NODISP", true);
		yield return null;
							   
		// The method ends by enabling the menu and does not call ExecFunc.
		SilverMenu.Menu.OperateEnable (null);
		yield return null;
	}

	/// <summary>
	/// Sets flag 0 to 352 and first disables the menu that FuncU4 enabled. It runs the desktop chat
	/// and events 61 and 62, then fades out and hands off through ExecFunc(37).
	/// </summary>
	public IEnumerator FuncU5 ()
	{
		FlagManager.SetValue (0, 352);
		SilverMenu.Menu.OperateDisableB (null);
		yield return null;
		
		BGMManager.Get ("U1BGM5").Stop ();
		Common.WindowGeneric<int>.CloseB ();
		yield return null;
		
		SoundPlayer.PlayOnceSE ("SE_WAKE_UP", 1f, 1f);
		MessageWindowManager.SetSrfWinMaxSize (288, 335);
		BGMManager.Get ("U1BGMP").BGM_FadeIn (1, 127);
		DesktopManager.OpenB ();
		yield return null;
		
		SystemManager.TimeWait (100);
		yield return null;
		
		// U1BGM5 from FuncU4 is fully released only after the desktop has opened.
		BGMManager.Get ("U1BGM5").Stop ();
		BGMManager.Get ("U1BGM5").Close ();
		BGMManager.Close ("U1BGM5");
		DesktopManager.ChatDblClickB (60);
		yield return null;

		while (DesktopManager.GetMailerState () != DesktopManager.State.Closed) {
			yield return null;
		}
		
		BGMManager.Get ("U1BGMP").Stop ();
		
		BGMManager.Create ("U1BGM");
		BGMManager.Get ("U1BGM").Open ();
		// VS_04 is created here but opened only in FuncU6, which depends on it existing.
		VisualSceneManager.Create ("VS_04");
		
		// Each event gets one frame, then GetEventState is polled until it returns false. Event 62
		// therefore starts only after 61 finishes, with U1BGM fading in between them.
		ScriptManager.EventCall (61);
		yield return null;
		while ( ScriptManager.GetEventState (61)) {
			yield return null;
		}
		
		BGMManager.Get ("U1BGM").BGM_FadeIn (1, 127);
		
		ScriptManager.EventCall (62);
		yield return null;
		while ( ScriptManager.GetEventState (62)) {
			yield return null;
		}
		
		// This restores the default message size after the two desktop resizes.
		MessageWindowManager.SetSrfWinDefMaxSize ();
		BGMManager.Get ("U1BGM").Stop ();
		
		// U1BGMF is opened but not faded in; FuncU6 fades it in and later closes it.
		BGMManager.Create ("U1BGMF");
		BGMManager.Get ("U1BGMF").Open ();
		Common.WindowGeneric<int>.OpenB ();
		yield return null;
		
		SystemManager.TimeWait (60);
		yield return null;
		
		SystemWindowManager.ScreenFadeOutB ();
		yield return null;
		
		SystemWindowManager.ScreenOutIM ();
		SystemWindowManager.SetLocation ("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		
		BGMManager.Get ("U1BGM").Stop ();
		BGMManager.Get ("U1BGM").Close ();
		BGMManager.Close ("U1BGM");
		Common.WindowGeneric<int>.CloseB ();
		yield return null;
		
		// This removes the RLI_U_TKO_ROOM3 window that FuncU4 created.
		SolneVik.Window3DGeneric<int>.Destroy ("RLI_U_TKO_ROOM3");
		ScriptManager.ExecFunc (37);
		yield return null;
	}

	/// <summary>
	/// Sets flag 0 to 36 and needs FuncU5 to have created U1BGMF and VS_04. It plays alternating
	/// dialogue over VS_04 and hands off through ExecFunc(38).
	/// </summary>
	public IEnumerator FuncU6 ()
	{
		FlagManager.SetValue (0, 36);
		BGMManager.Get ("U1BGMF").BGM_FadeIn (1, 127);
		SystemManager.TimeWait (60);
		yield return null;
		
		VisualSceneManager.SetAllocMode ("VS_04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY ("VS_04", 120, 48);
		
		VisualSceneManager.OpenB ("VS_04");
		yield return null;
		
		SystemWindowManager.ScreenFadeInB ();
		yield return null;
		
		MessageWindowManager.Speak ("SRF_NZ_S05T210_0000");
		yield return null;

		MessageWindowManager.Speak ("SRF_TK_S05T210_0000");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_NZ_S05T210_0010");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_TK_S05T210_0010");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_NZ_S05T210_0020");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_TK_S05T210_0020");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_NZ_S05T210_0030");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_TK_S05T210_0030");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_NZ_S05T210_0040");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_TK_S05T210_0040");
		yield return null;
		
		MessageWindowManager.Speak ("SRF_NZ_S05T210_0050");
		yield return null;
		
		BGMManager.Get ("U1BGMF").Stop ();
		// The fade length is raised to 120 frames for a slow fade out, and VS_04 closes while the
		// screen is dark. A 1-frame fade then brings the screen back almost at once. The length is
		// set to 60 before the curtain closes and stays at 60 for later fades.
		SystemWindowManager.ScreenSetFadeFrame (120);
		SystemWindowManager.ScreenFadeOutB ();
		yield return null;

		VisualSceneManager.CloseB ("VS_04");
		yield return null;

		SystemManager.TimeWait (1);
		yield return null;

		SystemWindowManager.ScreenSetFadeFrame (1);
		SystemWindowManager.ScreenFadeInB ();
		yield return null;

		SystemWindowManager.ScreenSetFadeFrame (60);
		SystemWindowManager.CurtainCloseB ();
		yield return null;

		BGMManager.Get ("U1BGMF").Stop ();
		BGMManager.Get ("U1BGMF").Close ();
		BGMManager.Close ("U1BGMF");
		
		// VS_04 returns to ENABLE before Destroy, matching the VS_06 teardown.
		VisualSceneManager.SetAllocMode ("VS_04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy ("VS_04");
		
		ScriptManager.ExecFunc (38);
		yield return null;
	}
}
