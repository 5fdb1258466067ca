/*
 * Five coroutine steps run a chapter's scripted events. Each step first sets slot 0 of FlagManager
 * to its own value, then issues a fixed series of window, sound, camera and dialogue calls, with a
 * yield return null between them so whatever steps the iterator gets control back after each
 * command. The background tracks are state shared across the steps: Script_02 closes "U1BGM0",
 * Script_03 creates and opens it again, Script_04 fades it and "U1BGMP" in turn, and Script_05
 * stops and closes it and creates "U1BGM2". Script_02 and Script_05 disable the menu and end by
 * fading the screen out and passing a number to ScriptManager.ExecFunc instead of re-enabling the
 * menu.
 */
using System.Collections;
using UnityEngine;

public partial class RDEScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Opens visual scene VS03_4 beside a narrowed main window, plays the dial, ring and pickup
	/// sounds, runs the call dialogue, then undoes the window setup in reverse order.
	/// </summary>
	private IEnumerator Script_01()
	{
		FlagManager.SetValue(0, 15);

		VisualSceneManager.Create("VS03_4");

		// The menu stays disabled until OperateEnableB at the end, after the window layout and
		// face mode have been restored.
		SilverMenu.Menu.OperateDisableB();

		yield return null;

		// The main window shrinks from 288 to 156 wide while the scene is shown; SizeB(288, 232)
		// after the scene is destroyed restores the width.
		Common.WindowGeneric<int>.Size(156, 232);
		VisualSceneManager.OpenB("VS03_4");

		yield return null;

		// Allocation is disabled and the effect side fixed to FX_RIGHT here; both are reset to
		// ENABLE and FX_AUTO just before Destroy, so a change here needs the matching reset below.
		VisualSceneManager.SetAllocMode("VS03_4", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetFXPos("VS03_4", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.MoveB("VS03_4", 176, 56);

		MessageWindowManager.Speak("SRF_TK_S01T060_0000");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T060_0010");

		yield return null;

		VisualSceneManager.CloseB("VS03_4");

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE");
		// The scene is closed before WindowAdjustTexSize and SetAnimation(0, 1) are applied, then
		// opened again with those settings.
		VisualSceneManager.WindowAdjustTexSize("VS03_4", 1);
		VisualSceneManager.SetAnimation("VS03_4", 0, 1);
		VisualSceneManager.OpenB("VS03_4");

		yield return null;

		SystemManager.TimeWait(60);

		yield return null;

		// Eleven dial sounds follow, each with its own third argument and a wait of 15 before the
		// next; the last one waits 60 instead.
		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.9206349f);
		SystemManager.TimeWait(15);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.96825397f);
		SystemManager.TimeWait(15);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.95238096f);
		SystemManager.TimeWait(15);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.9047619f);
		SystemManager.TimeWait(15);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.93650794f);
		SystemManager.TimeWait(15);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.984127f);
		SystemManager.TimeWait(15);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.95238096f);
		SystemManager.TimeWait(15);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.95238096f);
		SystemManager.TimeWait(15);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.9206349f);
		SystemManager.TimeWait(15);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.984127f);
		SystemManager.TimeWait(15);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.96825397f);
		SystemManager.TimeWait(60);

		yield return null;

		// Three play/stop cycles of SE_TEL_OWN: play, wait 60, stop, wait 120, except that the
		// final stop waits only 30 before the pickup sound.
		SoundPlayer.PlayOnceSE("SE_TEL_OWN");
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.StopSE("SE_TEL_OWN");
		SystemManager.TimeWait(120);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_OWN");
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.StopSE("SE_TEL_OWN");
		SystemManager.TimeWait(120);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_OWN");
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.StopSE("SE_TEL_OWN");
		SystemManager.TimeWait(30);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE");
		// Face mode is set for the dialogue; FaceContact.FaceRelease is called on the same name
		// after the last line, and FACE_NORMAL is set at the very end.
		FaceManager.SetFaceMode("ERIKA", FaceManager.FACE_MODE.FACE_MUSEN);
		MessageWindowManager.Speak("SRF_ER_S01T070_0000");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T070_0000");

		yield return null;

		MessageWindowManager.Speak("SRF_ER_S01T070_0010");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T070_0010");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T070_0020");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T070_0021");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T070_0022");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T070_0030");

		yield return null;

		FaceContact.FaceRelease("ERIKA");

		SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE");
		SystemManager.TimeWait(60);

		yield return null;

		// Three SE_TEL_DOWN sounds, each followed by a wait of 60, play before the scene closes.
		SoundPlayer.PlayOnceSE("SE_TEL_DOWN");
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_DOWN");
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_DOWN");
		SystemManager.TimeWait(60);

		yield return null;

		VisualSceneManager.CloseB("VS03_4");

		yield return null;

		VisualSceneManager.SetFXPos("VS03_4", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS03_4", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS03_4");

		Common.WindowGeneric<int>.SizeB(288, 232);

		MessageWindowManager.Speak("SRF_TK_S01T080_0000");

		yield return null;

		FaceManager.SetFaceMode("ERIKA", FaceManager.FACE_MODE.FACE_NORMAL);

		SilverMenu.Menu.OperateEnableB();

		yield return null;
	}

	/// <summary>
	/// Swaps the main window for the desktop with its own track, opens memo 81 and waits for its
	/// event, then reopens the main window, speaks a line, fades out and hands off through
	/// ExecFunc(8).
	/// </summary>
	private IEnumerator Script_02()
	{
		FlagManager.SetValue(0, 16);

		// Only a fade starts here; U1BGM0 is closed further down, after the desktop is open and a
		// wait of 50.
		BGMManager.Get("U1BGM0").BGM_FadeOut(60, 127);

		SilverMenu.Menu.OperateDisableB();

		yield return null;

		Common.WindowGeneric<int>.CloseB();

		yield return null;

		// The message window's max size is raised to 288 by 335 while the desktop is shown;
		// SetSrfWinDefMaxSize restores the default once the main window reopens.
		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
		DesktopManager.OpenB();

		yield return null;

		SystemManager.TimeWait(50);

		yield return null;

		BGMManager.Get("U1BGM0").Close();
		// Both the track's own Close and BGMManager.Close are called for U1BGM0; Script_03 calls
		// BGMManager.Create("U1BGM0") again before it uses the track.
		BGMManager.Close("U1BGM0");

		DesktopManager.MemoDblClickB(81);

		yield return null;

		// The loop continues only once ScriptManager reports event 81 as no longer active,
		// checking once per step.
		while (ScriptManager.GetEventState(81))
			yield return null;

		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		Common.WindowGeneric<int>.OpenB();

		yield return null;

		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak("SRF_TK_S01T090_0000");

		yield return null;

		SystemWindowManager.ScreenFadeOutB();

		yield return null;

		Common.WindowGeneric<int>.CloseB();

		yield return null;

		// The 3D room window is destroyed after the screen fade and window close, just before
		// ExecFunc(8).
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM5");

		ScriptManager.ExecFunc(8);

		yield return null;
	}

	/// <summary>
	/// Starts with camera clip 3 paused, recreates U1BGM0, fades in over chime sounds, then resumes
	/// the camera and plays clips 4 and 2, waiting for each motion to end.
	/// </summary>
	private IEnumerator Script_03()
	{
		FlagManager.SetValue(0, 21);

		// Clip 3 starts at 0 and is paused at once, then paused again after the window fade, and
		// it stays paused until CameraPause(false) below.
		SolneVik.Window3DGeneric<int>.CameraPlay(3, 0f);
		SolneVik.Window3DGeneric<int>.CameraPause(true);

		// The window fades out with 1 before it opens, and fades in with 30 only after the chimes
		// and the first line.
		Common.WindowGeneric<int>.FadeOut(1);

		SolneVik.Window3DGeneric<int>.CameraPause(true);

		BGMManager.Create("U1BGM0");
		BGMManager.Get("U1BGM0").Open();

		Common.WindowGeneric<int>.OpenB();

		yield return null;

		SystemWindowManager.ScreenFadeInB();

		yield return null;

		SoundPlayer.PlayOnceSE("SE_CHIMEU1");
		SystemManager.TimeWait(180);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_CHIMEU1");
		SystemManager.TimeWait(60);

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T100_0000");

		yield return null;

		SoundPlayer.PlayOnceSE("SE_CHIMEU1");
		SystemManager.TimeWait(60);

		yield return null;

		BGMManager.Get("U1BGM0").BGM_FadeIn(120, 127);
		Common.WindowGeneric<int>.FadeIn(30);

		yield return null;

		SystemManager.TimeWait(200);

		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPause(false);

		// Each IsCameraMove loop holds the script until the current camera motion ends, so the
		// next line or clip starts only after it.
		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
			yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T100_0010");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T100_0020");

		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPlay(4, 0f);

		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
			yield return null;

		SoundPlayer.PlayOnceSE("SE_ZIPPO");
		VisualSceneManager.OpenB("VS01");

		yield return null;

		SystemManager.TimeWait(100);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_IKI_HAKU");

		VisualSceneManager.CloseB("VS01");

		yield return null;

		VisualSceneManager.Destroy("VS01");

		JimakuManager.SetLocation("JIMAKU_03_1", "JIMAKU_03_2", "JIMAKU_03_3", "JIMAKU_NODISP", true);

		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPlay(2, 0f);

		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
			yield return null;

		// This step ends with OperateEnable rather than OperateEnableB and has no menu disable at
		// its start.
		SilverMenu.Menu.OperateEnable();

		yield return null;
	}

	/// <summary>
	/// Opens the desktop and received mail, opens mails 53, 52 and 51 in that order, each after the
	/// previous event ends, then runs event 106 and returns to the main window.
	/// </summary>
	private IEnumerator Script_04()
	{
		FlagManager.SetValue(0, 22);

		// U1BGM0 is faded here but not closed, so the FadeIn at the end can bring it back.
		BGMManager.Get("U1BGM0").FadeOut(60, 127);

		SilverMenu.Menu.OperateDisableB();

		yield return null;

		Common.WindowGeneric<int>.CloseB();

		yield return null;

		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager.Get("U1BGMP").FadeIn(1, 127);
		DesktopManager.OpenB();

		yield return null;

		SystemManager.TimeWait(100);

		yield return null;

		// Auto display is switched on with a received count of 4 before the mail list opens, and
		// switched off again before RMailCloseB.
		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.SetReceiveRMailNum(4);
		DesktopManager.RMailDblClickB();

		yield return null;

		SystemManager.TimeWait(50);

		yield return null;

		// Each DblClick is followed by a yield and a poll of the event with the same number, so
		// the mails open strictly one after another.
		MailManager.DblClick(53);

		yield return null;

		while (ScriptManager.GetEventState(53))
			yield return null;

		MailManager.DblClick(52);

		yield return null;

		while (ScriptManager.GetEventState(52))
			yield return null;

		MailManager.DblClick(51);

		yield return null;

		while (ScriptManager.GetEventState(51))
			yield return null;

		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();

		yield return null;

		ScriptManager.EventCall(106);

		while (ScriptManager.GetEventState(106))
			yield return null;

		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		Common.WindowGeneric<int>.OpenB();

		yield return null;

		MessageWindowManager.SetSrfWinDefMaxSize();
		BGMManager.Get("U1BGM0").FadeIn(1, 127);
		SilverMenu.Menu.OperateEnableB();

		yield return null;
	}

	/// <summary>
	/// Shows VS02 the same way Script_01 shows VS03_4, then swaps 3D room ROOM2 for RDE_U_24_BILL
	/// and track U1BGM0 for U1BGM2, opens memo 82 and waits for the mailer to close before
	/// ExecFunc(12).
	/// </summary>
	private IEnumerator Script_05()
	{
		FlagManager.SetValue(0, 222);

		VisualSceneManager.Create("VS02");

		SilverMenu.Menu.OperateDisableB();

		yield return null;

		Common.WindowGeneric<int>.Size(156, 232);
		VisualSceneManager.OpenB("VS02");

		yield return null;

		VisualSceneManager.SetAllocMode("VS02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetFXPos("VS02", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.MoveB("VS02", 176, 56);

		MessageWindowManager.Speak("SRF_TK_S01T110_0000");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T110_0010");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T110_0020");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S01T110_0030");

		yield return null;

		BGMManager.Get("U1BGM0").FadeOut(60, 127);

		SystemWindowManager.ScreenFadeOutB();

		yield return null;

		VisualSceneManager.CloseB("VS02");

		yield return null;

		VisualSceneManager.SetFXPos("VS02", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS02");

		Common.WindowGeneric<int>.SizeB(288, 232);

		// VS05 and VS06 are created while the screen is faded out, before the camera viewpoint and
		// clip 9 are set.
		VisualSceneManager.Create("VS05");
		VisualSceneManager.Create("VS06");

		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);
		SolneVik.Window3DGeneric<int>.CameraPlay(9, 0f);

		yield return null;

		SystemWindowManager.ScreenFadeInB();

		yield return null;

		SystemManager.TimeWait(120);

		yield return null;

		Common.WindowGeneric<int>.CloseB();

		yield return null;

		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM2");
		// The new 3D window is created, and only after a yield is Visible called on it with 0.
		SolneVik.Window3DGeneric<int>.CreateB("RDE_U_24_BILL");

		yield return null;

		SolneVik.Window3DGeneric<int>.Visible("RDE_U_24_BILL", 0);
		BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
		DesktopManager.OpenB();

		yield return null;

		SystemManager.TimeWait(50);

		yield return null;

		// U1BGM0 is stopped and closed after the desktop track has started; only Create and Open
		// are called on U1BGM2 here.
		BGMManager.Get("U1BGM0").Stop();
		BGMManager.Get("U1BGM0").Close();
		BGMManager.Close("U1BGM0");

		BGMManager.Create("U1BGM2");
		BGMManager.Get("U1BGM2").Open();

		DesktopManager.MemoDblClickB(82);

		yield return null;

		// This wait polls the mailer state until it reaches Closed, rather than polling the memo's
		// event number as Script_02 does.
		while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
			yield return null;

		MessageWindowManager.SetSrfWinDefMaxSize();
		BGMManager.Get("U1BGMP").FadeOut(60, 127);

		SystemWindowManager.ScreenFadeOutB();

		yield return null;

		ScriptManager.ExecFunc(12);

		yield return null;
	}
}
