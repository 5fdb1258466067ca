/*
 * Two coroutines on the ParScript partial class that drive a scripted chapter opening through
 * static managers. LoadData sets the location, builds the "PAR_YUKI_HOME" 3D window, fades in and
 * raises event 2. StartScreenDemo runs a longer opening under the 3BGMB track: a full-screen clip,
 * then visual scenes with narration and in-scene clips, and a second full-screen clip. It then
 * rebuilds the same home window as LoadData, switches to 3BGM1 for a two-speaker dialogue, and
 * moves to 3BGMD. It ends by writing flags, enabling advances in the 3D window and turning the
 * menu back on. Most steps are followed by `yield return null`, so the next step runs on a later
 * frame.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using LitJson;

using SilverMenu;
using SilverVideo;

public partial class ParScript : MonoBehaviour, ISilverChapter {

	/// <summary>
	/// Coroutine that prepares the home scene. ScreenIn and SetLocation come before the 3D window
	/// is created. The window is sized to 288x220 one frame after creation, and the fade-in is
	/// requested only after that. EventCall(2) is the last step, so it runs with the screen already
	/// fading in.
	/// </summary>
	private IEnumerator LoadData () {

		SystemWindowManager.ScreenIn ();

		if (FlagManager.GetValue (11) == 0) { }
		if (FlagManager.GetValue (11) == 1) { }
		if (FlagManager.GetValue (11) == 2) { }
		if (FlagManager.GetValue (11) == 3) { }
		if (FlagManager.GetValue (11) == 4) { }
		if (FlagManager.GetValue (11) == 5) { }

		// The same four location keys are written again in StartScreenDemo before it recreates the
		// home window.
		SystemWindowManager.SetLocation ("_24_WARD", "AREA_B1", "DIVISION_SS", "VILLA_YUKIMURA");

		// The yields after CreateB and SetWH put each of these calls on its own frame, in this
		// order.
		SolneVik.Window3DGeneric<int>.CreateB ("PAR_YUKI_HOME");
		yield return null;
		Common.WindowGeneric<int>.SetWH (288, 220);
		yield return null;

		SystemWindowManager.ScreenFadeIn ();
		yield return null;

		// Hands control onward through the script manager's event 2 once the scene is up.
		ScriptManager.EventCall (2);
	}

	/// <summary>
	/// Coroutine for the full opening sequence, ending in the same home window LoadData builds. It
	/// opens at the ScreenFadeOutIM call and closes with Menu.OperateEnableB.
	/// </summary>
	private IEnumerator StartScreenDemo () {

		if (FlagManager.GetValue (11) == 0) { }
		if (FlagManager.GetValue (11) == 1) { }
		if (FlagManager.GetValue (11) == 2) { }
		if (FlagManager.GetValue (11) == 3) { }
		if (FlagManager.GetValue (11) == 4) { }
		if (FlagManager.GetValue (11) == 5) { }

		SystemWindowManager.ScreenFadeOutIM ();
		yield return null;

		// 3BGMB is created and opened here but only starts playing with the slow fade-in after the
		// first clip. Later Get("3BGMB") calls depend on this Create.
		BGMManager.Create ("3BGMB");
		BGMManager.Get ("3BGMB").Open ();

		// Picks the first clip from language and CG quality. For example, non-English with HD
		// loads "cut22a", and English without HD loads "old/cut22a_EN".
		if (SystemManager.GetLanguage () != SystemManager.Language.ENGLISH) {
			if (SilverSettings.PropCG.IsHD ()) {
				Video.LoadB ("cut22a");
			} else {
				Video.LoadB ("old/cut22a");
			}
		} else {
			if (SilverSettings.PropCG.IsHD ()) {
				Video.LoadB ("cut22a_EN");
			} else {
				Video.LoadB ("old/cut22a_EN");
			}
		}
		yield return null;

		// Puts the video window in disabled-alloc mode before placing it at (-54, 0) with size
		// 428x480. The same position and size are set again for the last full-screen clip.
		Common.WindowGeneric<Video.WindowType>.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<Video.WindowType>.SetXY (-54, 0);
		Common.WindowGeneric<Video.WindowType>.SetWH (428, 480);
		Common.WindowGeneric<Video.WindowType>.OpenB ();
		yield return null;

		/* ここでフレームをめくる */
		SystemWindowManager.ScreenFadeInIM ();
		yield return null;
		// PlayB runs between an immediate fade-in and an immediate fade-out. The clip is then
		// closed and unloaded before cut22b is loaded.
		Video.PlayB ();
		yield return null;
		/* ここでフレームをめくる */
		SystemWindowManager.ScreenFadeOutIM ();
		yield return null;
		Common.WindowGeneric<Video.WindowType>.CloseB ();
		yield return null;
		Video.Unload ();
		yield return null;

		// cut22b has no "old/" or English variant, unlike cut22a and cut23.
		Video.LoadB ("cut22b");
		yield return null;
		// Fade speed 1 and a fade frame count of 300 apply to this fade-in, which starts together
		// with 3BGMB playback. The speed is set to 4 one frame later.
		SystemWindowManager.SetScreenFadeSpeed (1);
		BGMManager.Get ("3BGMB").BGM_Play ();
		SystemWindowManager.ScreenSetFadeFrame (300);
		SystemWindowManager.ScreenFadeInB ();
		yield return null;
		SystemWindowManager.SetScreenFadeSpeed (4);

		// Second video setup places the window at (80, 152) inside the scene and sets no size,
		// unlike the full-screen setup.
		Common.WindowGeneric<Video.WindowType>.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<Video.WindowType>.SetXY (80, 152);
		Common.WindowGeneric<Video.WindowType>.Open ();
		yield return null;
		// Video.Play gets a callback that closes the video window. Speak runs while the clip
		// plays, and the IsPlay loop then holds the coroutine until the clip stops, so the next
		// scene cannot start mid-clip.
		Video.Play (() => Common.WindowGeneric<Video.WindowType>.CloseB ());
		yield return null;

		MessageWindowManager.Speak ("SRF_NA_S03P01S01_0000");
		yield return null;

		while (Video.IsPlay ()) {
			yield return null;
		}
		yield return null;

		/* 背景の書き*/
		/* VS110 to VS116 */
		VisualSceneManager.Create ("VS110");
		if (SilverSettings.PropCG.IsHD ()) {
			// cut23 is loaded while VS110 is being created and is played only after VS110 has been
			// shown, spoken over, closed and destroyed.
			Video.LoadB ("cut23");
		} else {
			Video.LoadB ("old/cut23");
		}
		yield return null;
		// Each visual scene follows the same cycle: Create, Open, one or more Speak lines, CloseB,
		// then Destroy. Destroy comes after the CloseB frame.
		VisualSceneManager.Open ("VS110");
		yield return null;
		MessageWindowManager.Speak ("SRF_NA_S03P01S01_0001");
		yield return null;
		VisualSceneManager.CloseB ("VS110");
		yield return null;
		VisualSceneManager.Destroy ("VS110");

		Common.WindowGeneric<Video.WindowType>.Open ();
		yield return null;
		Video.Play (() => Common.WindowGeneric<Video.WindowType>.CloseB ());
		yield return null;
		MessageWindowManager.Speak ("SRF_NA_S03P01S01_0002");
		yield return null;

		while (Video.IsPlay ()) {
			yield return null;
		}
		yield return null;

		// Each of the following scenes sets its own reallocation order just before Create, so the
		// order in effect changes from scene to scene. VS111 uses UR_DL_UL_DR, VS116 uses
		// DL_UR_DR_UL, and VS112 uses DR_UL_DL_UR.
		FilmWindowManager.SetReAllocOrder (FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		VisualSceneManager.Create ("VS111");
		VisualSceneManager.Open ("VS111");
		yield return null;
		MessageWindowManager.Speak ("SRF_NA_S03P01S01_0003");
		yield return null;
		VisualSceneManager.CloseB ("VS111");
		yield return null;
		VisualSceneManager.Destroy ("VS111");

		FilmWindowManager.SetReAllocOrder (FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
		VisualSceneManager.Create ("VS116");
		VisualSceneManager.Open ("VS116");
		yield return null;
		MessageWindowManager.Speak ("SRF_NA_S03P01S01_0004");
		yield return null;
		VisualSceneManager.CloseB ("VS116");
		yield return null;
		VisualSceneManager.Destroy ("VS116");

		FilmWindowManager.SetReAllocOrder (FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
		VisualSceneManager.Create ("VS112");
		VisualSceneManager.Open ("VS112");
		yield return null;
		MessageWindowManager.Speak ("SRF_NA_S03P01S01_0010");
		yield return null;
		VisualSceneManager.CloseB ("VS112");
		yield return null;
		VisualSceneManager.Destroy ("VS112");

		/* VIDEO 再生 */
		FilmWindowManager.SetReAllocOrder (FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		VisualSceneManager.Create ("VS113");
		// cut24 is loaded alongside VS113 and played in the in-scene window after VS113 is
		// destroyed, using the same Play, Speak and wait-loop pattern.
		Video.LoadB ("cut24");
		yield return null;
		VisualSceneManager.Open ("VS113");
		yield return null;
		MessageWindowManager.Speak ("SRF_NA_S03P01S01_0011");
		yield return null;
		VisualSceneManager.CloseB ("VS113");
		yield return null;
		VisualSceneManager.Destroy ("VS113");

		Common.WindowGeneric<Video.WindowType>.Open ();
		yield return null;
		Video.Play (() => Common.WindowGeneric<Video.WindowType>.CloseB ());
		yield return null;
		MessageWindowManager.Speak ("SRF_NA_S03P01S01_0012");
		yield return null;

		while (Video.IsPlay ()) {
			yield return null;
		}
		yield return null;

		FilmWindowManager.SetReAllocOrder (FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		VisualSceneManager.Create ("VS114");
		VisualSceneManager.Open ("VS114");
		yield return null;
		MessageWindowManager.Speak ("SRF_NA_S03P01S01_0013");
		yield return null;
		VisualSceneManager.CloseB ("VS114");
		yield return null;
		VisualSceneManager.Destroy ("VS114");

		/* VIDEO 再生 */
		FilmWindowManager.SetReAllocOrder (FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
		VisualSceneManager.Create ("VS115");
		// cut25 is loaded during VS115 but played later in the full-screen window set up again
		// below.
		Video.LoadB ("cut25");
		yield return null;
		VisualSceneManager.Open ("VS115");
		yield return null;
		MessageWindowManager.Speak ("SRF_NA_S03P01S01_0020");
		yield return null;
		MessageWindowManager.Speak ("SRF_NA_S03P01S01_0021");
		yield return null;
		// The 3BGMB fade-out begins before VS115 closes. The track is stopped and released only
		// after the home window is rebuilt.
		BGMManager.Get ("3BGMB").FadeOut (60, 127);
		VisualSceneManager.CloseB ("VS115");
		yield return null;
		VisualSceneManager.Destroy ("VS115");

		SystemWindowManager.ScreenFadeOutIM ();
		yield return null;

		// The video window's full-screen position and size are restored here, since the in-scene
		// clips moved it to (80, 152). PlayB then runs between immediate fades, as with the first
		// clip.
		Common.WindowGeneric<Video.WindowType>.SetXY (-54, 0);
		Common.WindowGeneric<Video.WindowType>.SetWH (428, 480);
		Common.WindowGeneric<Video.WindowType>.OpenB ();
		yield return null;

		/* ここでフレームをめくる */
		SystemWindowManager.ScreenFadeInIM ();
		yield return null;
		Video.PlayB ();
		yield return null;
		/* ここでフレームをめくる */
		SystemWindowManager.ScreenFadeOutIM ();
		yield return null;
		Common.WindowGeneric<Video.WindowType>.CloseB ();
		yield return null;
		Video.Unload ();
		yield return null;

		/* ここまで */

		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		FilmWindowManager.SetReAllocOrder (FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.SetSrfWinSizeMode (MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
		MessageWindowManager.SetSrfWinSize (288, 128);

		/* StartScreenDemo で移動した数値を再入力 */
		SystemWindowManager.SetLocation ("_24_WARD", "AREA_B1", "DIVISION_SS", "VILLA_YUKIMURA");
		// Repeats LoadData's location, 3D-window creation and 288x220 sizing, but not its fade-in
		// or EventCall(2). Here the fade-in waits until the music has been switched.
		SystemWindowManager.ScreenIn ();

		SolneVik.Window3DGeneric<int>.CreateB ("PAR_YUKI_HOME");
		yield return null;
		Common.WindowGeneric<int>.SetWH (288, 220);
		yield return null;

		// Release order for a track: stop and close the instance from Get, then close it by key in
		// the manager. 3BGM1 is released the same way below.
		BGMManager.Get ("3BGMB").BGM_Stop ();
		BGMManager.Get ("3BGMB").Close ();
		BGMManager.Close ("3BGMB");

		BGMManager.Create ("3BGM1");
		BGMManager.Get ("3BGM1").Open ();
		// 3BGM1 fades in with a count of 720, far longer than the 30 used for its fade-out later.
		BGMManager.Get ("3BGM1").BGM_FadeIn (720, 127);

		SystemWindowManager.ScreenFadeIn ();
		yield return null;
		// The home window is opened, the camera runs with (0, 0) and the caption keys are set, all
		// before CloseB hides the window again for VS210.
		Common.WindowGeneric<int>.Open ();
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraPlay (0, 0);
		JimakuManager.SetLocation ("JM63_1", "JM63_2", "JM63_3", "JM63_4", true);
		yield return null;
		Common.WindowGeneric<int>.CloseB ();
		yield return null;

		VisualSceneManager.Create ("VS210");
		VisualSceneManager.Open ("VS210");
		yield return null;

		// faceset
		FaceManager.SetLockOnX ("SUMIO", 109);
		FaceManager.SetLockOnY ("SUMIO", 20);
		FaceManager.SetLockOnH ("SUMIO", 150);
		FaceManager.SetLockOnW ("SUMIO", 50);
		FaceManager.SetLockOnFlag ("SUMIO", true);
		FaceManager.SetLockOnWindow ("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX ("KUSABI", 75);
		FaceManager.SetLockOnY ("KUSABI", 149);
		FaceManager.SetLockOnH ("KUSABI", 60);
		FaceManager.SetLockOnW ("KUSABI", 30);
		FaceManager.SetLockOnFlag ("KUSABI", true);
		FaceManager.SetLockOnWindow ("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);

		// windowset
		MessageWindowManager.SetSrfWinSizeMode (MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
		MessageWindowManager.SetSrfWinSize (288, 102);
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0000");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0000");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0010");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0010");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0020");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0020");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0030");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0030");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0040");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0040");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0050");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0050");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0060");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0060");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0070");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0070");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0080");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0080");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0090");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0090");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0100");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0100");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0110");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0110");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0120");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0120");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0130");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0130");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0140");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0140");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0150");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0150");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0160");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0160");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0170");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0170");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0180");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0180");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0190");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0190");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0200");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0200");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0210");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0210");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0220");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0220");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0230");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0230");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0240");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0241");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0240");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0250");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0250");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0260");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0260");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0270");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0270");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0280");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0280");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0290");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0290");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0300");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0300");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0310");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0310");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0320");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0320");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0330");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0330");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0340");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0340");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0350");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0350");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0360");
		yield return null;
		MessageWindowManager.Speak ("SRF_KS_S03P02S01_0360");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0370");
		yield return null;
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0380");
		yield return null;

		// Restores the default maximum size and automatic sizing before the scene closes, undoing
		// the manual 288x102.
		MessageWindowManager.SetSrfWinDefMaxSize ();
		MessageWindowManager.SetSrfWinSizeMode (MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);

		VisualSceneManager.CloseB ("VS210");
		yield return null;
		VisualSceneManager.Destroy ("VS210");

		FaceManager.SetLockOnFlag ("SUMIO", false);
		FaceManager.SetLockOnFlag ("KUSABI", false);

		// The wait uses the same 30 as the fade-out, and BGM_Stop follows it on the next frame.
		BGMManager.Get ("3BGM1").FadeOut (30, 127);
		SystemManager.TimeWait (30);
		yield return null;

		BGMManager.Get ("3BGM1").BGM_Stop ();
		BGMManager.Get ("3BGM1").Close ();
		BGMManager.Close ("3BGM1");

		BGMManager.Create ("3BGMD");
		BGMManager.Get ("3BGMD").Open ();
		BGMManager.Get ("3BGMD").BGM_Play ();

		// Writes value 1 to flag slot 11, the slot read at the start of LoadData and
		// StartScreenDemo, before the face mode and view point change.
		FlagManager.SetValue (11, 1);
		FaceManager.SetFaceMode ("SUMIO", FaceManager.FACE_MODE.FACE_MUSEN);
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint (0, 1);
		Common.WindowGeneric<int>.Open ();
		yield return null;

		// Sets slot 10, sets two advance entries on "PAR_YUKI_HOME" with (5, 0, 0) and (2, 2, 0),
		// and clears flags 3 and 4. All of this happens before the final line and before the menu
		// is re-enabled.
		FlagManager.SetValue (10, 1);
		SolneVik.Window3DGeneric<int>.SetAdvanceEnabled ("PAR_YUKI_HOME", 5, 0, 0);
		SolneVik.Window3DGeneric<int>.SetAdvanceEnabled ("PAR_YUKI_HOME", 2, 2, 0);
		FlagManager.SetFlag (3, false);
		FlagManager.SetFlag (4, false);
		
		MessageWindowManager.SetSrfWinSizeMode (MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
		MessageWindowManager.Speak ("SRF_SM_S03P02S01_0510");
		yield return null;

		// Menu operation is re-enabled only as the last step, after the final spoken line.
		Menu.OperateEnableB ();
		yield return null;
	}
}
