/*
 * Runs scripted story segments as iterator coroutines. Each one writes a progress value into
 * FlagManager slot 0, drives windows, 3D scenes, subtitles, music and dialogue by string key, and
 * ends by passing a number to ScriptManager.ExecFunc. Between steps each method yields null,
 * handing control back to whatever steps the enumerator, and polling loops keep yielding until a
 * camera move, subtitle, event or the mailer finishes. The methods share state through named
 * resources: S01T120 builds the hidden RDE_U_TYFOON_BILL2 that S01T170 shows, and S01T180 builds
 * the hidden RDE_U_TKO_CAR and U1BGM3 that S01T200 uses. So each of those methods must run after
 * the one that creates its resources.
 */
using System.Collections;
using UnityEngine;

public partial class RDEScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Sets progress to 23 and plays a dialogue over RDE_U_24_BILL with visual-scene windows VS05
	/// and VS06 opened and closed around it. Before calling function 13 it tears down what it
	/// opened, except the hidden RDE_U_TYFOON_BILL2 and U1BGM2, which S01T170 releases.
	/// </summary>
	private IEnumerator S01T120()
	{
		FlagManager.SetValue(0, 23);
		// Disabling VS06's allocation here is paired with re-enabling it just before VS06 is
		// destroyed, so the two calls bracket all of VS06's use in this method.
		VisualSceneManager.SetAllocMode("VS06", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		// RDE_U_24_BILL is only shown here and destroyed at the end; this method never creates it,
		// so it must already exist when the method starts.
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_24_BILL", 1);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraPlay(3, 0f);
		BGMManager.Get("U1BGM2").BGM_FadeIn(1, 127);
		SystemWindowManager.ScreenFadeIn();
		yield return null;
		SystemWindowManager.SetLocation("ADD_24", "ADD_A3", "ADD_02_3", "ADD_02_4");
		JimakuManager.SetLocation("JIMAKU_04_1", "JIMAKU_04_2", "JIMAKU_04_3", "JIMAKU_NODISP", true);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T120_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T120_0010");
		yield return null;
		// Kusabi's face is off for exactly one line, SRF_KS_S01T130_0000, because FACE_NORMAL is
		// restored right after that line's yield.
		FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_DISABLE);
		MessageWindowManager.Speak("SRF_KS_S01T130_0000");
		yield return null;
		FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_NORMAL);
		VisualSceneManager.WindowAdjustTexSize("VS05", 1);
		VisualSceneManager.SetAnimation("VS05", 0, 1);
		VisualSceneManager.OpenB("VS05");
		yield return null;
		// The lock-on rectangle from RDEConst and the target window are set before the flag turns
		// lock-on on. The flag is cleared again once VS06 is gone, just before VS05 closes.
		FaceManager.SetLockOnX("KUSABI", RDEConst.KS_LOCK_X);
		FaceManager.SetLockOnY("KUSABI", RDEConst.KS_LOCK_Y);
		FaceManager.SetLockOnW("KUSABI", RDEConst.KS_LOCK_W);
		FaceManager.SetLockOnH("KUSABI", RDEConst.KS_LOCK_H);
		FaceManager.SetLockOnFlag("KUSABI", true);
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL3);
		// Message windows use the left effect position while VS05 is open and go back to FX_AUTO
		// after VS05 is destroyed.
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
		MessageWindowManager.Speak("SRF_NA_S01T140_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T140_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01T140_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T140_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01T140_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T140_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T140_0021");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01T140_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T140_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01T140_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T140_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T140_0041");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01T140_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T140_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01T140_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T140_0060");
		yield return null;
		// VS06 opens at a fixed position, 220 by 330, with FX_NONE. The effect position is set
		// back to FX_AUTO between closing and destroying it.
		VisualSceneManager.WindowAdjustTexSize("VS06", 0);
		VisualSceneManager.SetXY("VS06", 220, 330);
		VisualSceneManager.SetFXPos("VS06", FilmWindowBase.FX_POS.FX_NONE);
		VisualSceneManager.OpenB("VS06");
		yield return null;
		// The next scene's building model is created and hidden (Visible 0) while the dialogue is
		// still running, so S01T170 can just show it.
		SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TYFOON_BILL2");
		yield return null;
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_TYFOON_BILL2", 0);
		MessageWindowManager.Speak("SRF_KS_S01T150_0000");
		yield return null;
		// Close first, then undo the effect-position and allocation changes made earlier, and
		// destroy last.
		VisualSceneManager.CloseB("VS06");
		yield return null;
		VisualSceneManager.SetFXPos("VS06", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS06", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS06");
		MessageWindowManager.Speak("SRF_TK_S01T150_0000");
		yield return null;
		FaceManager.SetLockOnFlag("KUSABI", false);
		VisualSceneManager.CloseB("VS05");
		yield return null;
		VisualSceneManager.Destroy("VS05");
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		MessageWindowManager.Speak("SRF_NA_S01T160_0000");
		yield return null;
		// Screen out, cleared location, the 60-step music fade and the main window close all start
		// in one step. The model is destroyed only after that step has yielded.
		SystemWindowManager.ScreenOut();
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		BGMManager.Get("U1BGM2").FadeOut(60, 127);
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_24_BILL");
		ScriptManager.ExecFunc(13);
		yield return null;
	}

	/// <summary>
	/// Sets progress to 24 and shows the building prepared by S01T120. It then swaps to
	/// RDE_U_TKO_ROOM3, releases U1BGM2 and runs desktop mail 83 before a narration line and
	/// function 14.
	/// </summary>
	private IEnumerator S01T170()
	{
		FlagManager.SetValue(0, 24);
		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_TYFOON_BILL2", 1);
		// Camera 2 is started and paused before OpenB, then unpaused one step later, so its path
		// begins no earlier than the step after the window opens.
		SolneVik.Window3DGeneric<int>.CameraPlay(2, 0f);
		SolneVik.Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraPause(false);
		JimakuManager.SetLocation("JIMAKU_05_1", "JIMAKU_05_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false);
		// The room is built only after camera 2 stops. It is created hidden with field 1024 while
		// camera 1 plays on the building.
		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM3");
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM3", 0);
		// U1BGM2 is released in three calls: stop, close the instance, then close the name. After
		// this no method here fetches U1BGM2 again.
		BGMManager.Get("U1BGM2").Stop();
		BGMManager.Get("U1BGM2").Close();
		BGMManager.Close("U1BGM2");
		SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
		// The subtitle is checked first, then the camera, so the window closes only after both
		// have finished, whichever ends last.
		while (JimakuManager.CheckJimaku())
		{
			yield return null;
		}
		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TYFOON_BILL2");
		// The building is destroyed after the window close step. The room is then shown with
		// viewpoint (1, 0), and field 1024 is applied again after Visible.
		SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");
		SystemWindowManager.ScreenIn();
		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM3", 1);
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU_TKROOM", "JIMAKU_NODISP", true);
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// The message window max size is raised to 288 by 335 for the desktop phase and reset with
		// SetSrfWinDefMaxSize before the next spoken line. S01T180 and S01T210 repeat this pair.
		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager.Get("U1BGMP").FadeIn(1, 127);
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait(100);
		yield return null;
		DesktopManager.TMailDblClickB(83);
		yield return null;
		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak("SRF_NA_S01T170_0000");
		yield return null;
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM3");
		ScriptManager.ExecFunc(14);
		yield return null;
	}

	/// <summary>
	/// Sets progress to 31 and creates U1BGM0 for an opening shot on camera 9. It then works
	/// through the desktop: two received mails, mail 55, mail 84 and event 106. It prepares the car
	/// and U1BGM3, speaks a line and calls function 16.
	/// </summary>
	private IEnumerator S01T180()
	{
		FlagManager.SetValue(0, 31);
		BGMManager.Create("U1BGM0");
		BGMManager.Get("U1BGM0").Open();
		SolneVik.Window3DGeneric<int>.CameraPlay(9, 0f);
		SolneVik.Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		BGMManager.Get("U1BGM0").BGM_FadeIn(1, 127);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraPause(false);
		JimakuManager.SetLocation("JIMAKU_06_1", "JIMAKU_06_2", "JIMAKU_06_3", "JIMAKU_NODISP", true);
		yield return null;
		// U1BGM0 is only stopped and closed after the desktop opens and TimeWait(100) passes, so
		// its fade-out starts well before the stop.
		BGMManager.Get("U1BGM0").BGM_FadeOut(60, 127);
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait(100);
		yield return null;
		BGMManager.Get("U1BGM0").Stop();
		BGMManager.Get("U1BGM0").Close();
		BGMManager.Close("U1BGM0");
		// Auto-display is turned on and the received count is set to 2 before the mail is opened.
		// The flag is turned off again once event 55 ends.
		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.SetReceiveRMailNum(2);
		DesktopManager.RMailDblClickB();
		yield return null;
		SystemManager.TimeWait(50);
		yield return null;
		MailManager.DblClick(55);
		yield return null;
		// There is no timeout, so the method stays here for as long as the event state for 55
		// stays true.
		while (ScriptManager.GetEventState(55))
		{
			yield return null;
		}
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T180_0000");
		yield return null;
		// The car model is created hidden so S01T200 only has to make it visible.
		SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_CAR");
		yield return null;
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_CAR", 0);
		// U1BGM3 is created and opened here but not played. S01T200 fades it in when the car scene
		// starts.
		BGMManager.Create("U1BGM3");
		BGMManager.Get("U1BGM3").Open();
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait(50);
		yield return null;
		DesktopManager.TMailDblClickB(84);
		yield return null;
		// Event 106 is started directly and polled the same way as event 55.
		ScriptManager.EventCall(106);
		while (ScriptManager.GetEventState(106))
		{
			yield return null;
		}
		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak("SRF_TK_S01T190_0000");
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// This destroys RDE_U_TKO_ROOM2, while the room built in S01T170 was RDE_U_TKO_ROOM3.
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM2");
		ScriptManager.ExecFunc(16);
		yield return null;
	}

	/// <summary>
	/// Sets progress to 32 and plays the car ride with the looping sound SE_CAR_URA and U1BGM3
	/// faded in. It ends by destroying the car, releasing U1BGM3 and calling function 18.
	/// </summary>
	private IEnumerator S01T200()
	{
		FlagManager.SetValue(0, 32);
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_CAR", 1);
		SolneVik.Window3DGeneric<int>.CameraPlay(3, 0f);
		SoundPlayer.PlayLoopSE("SE_CAR_URA", 0f, 0f);
		// The fade numbers chain: pitch goes 70 to 64, and the later fade continues 64 to 80.
		// Volume rises 16 to 127 and later falls 127 back to 16.
		SoundPlayer.VolumeFadeSE("SE_CAR_URA", 16, 127, 200);
		SoundPlayer.PitchFadeSE("SE_CAR_URA", 70, 64, 200);
		BGMManager.Get("U1BGM3").BGM_FadeIn(1, 127);
		// Open is used here instead of OpenB, and the subtitle location follows one step later.
		Common.WindowGeneric<int>.Open();
		yield return null;
		JimakuManager.SetLocation("JIMAKU_07_1", "JIMAKU_07_2", "JIMAKU_07_3", "JIMAKU_07_4", true);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T200_0000");
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
		SoundPlayer.PitchFadeSE("SE_CAR_URA", 64, 80, 200);
		SystemManager.TimeWait(180);
		yield return null;
		SoundPlayer.VolumeFadeSE("SE_CAR_URA", 127, 16, 200);
		BGMManager.Get("U1BGM3").FadeOut(250, 127);
		BGMManager.Create("U1BGM4");
		BGMManager.Get("U1BGM4").Open();
		// U1BGM4 is opened before the wait so the next function finds it ready. The looping sound
		// is stopped only after camera 0 stops moving.
		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		SoundPlayer.StopSE("SE_CAR_URA");
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_CAR");
		BGMManager.Get("U1BGM3").Stop();
		BGMManager.Get("U1BGM3").Close();
		BGMManager.Close("U1BGM3");
		ScriptManager.ExecFunc(18);
		yield return null;
	}

	/// <summary>
	/// Sets progress to 33 and shows VS12 with one line. It then opens memo 85 on the desktop,
	/// waits for the mailer, and releases U1BGM3, which must still be open from S01T180.
	/// </summary>
	private IEnumerator S01T210()
	{
		FlagManager.SetValue(0, 33);
		SystemWindowManager.SetLocation("ADD_15_1", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		VisualSceneManager.OpenB("VS12");
		yield return null;
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S01T210_0000");
		yield return null;
		VisualSceneManager.CloseB("VS12");
		yield return null;
		VisualSceneManager.Destroy("VS12");
		// As with U1BGM0 in S01T180, the fade starts here and the stop comes only after the
		// desktop opens and the wait passes.
		BGMManager.Get("U1BGM3").FadeOut(60, 127);
		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait(100);
		yield return null;
		BGMManager.Get("U1BGM3").Stop();
		BGMManager.Get("U1BGM3").Close();
		BGMManager.Close("U1BGM3");
		// U1BGM4 is created and opened here, as S01T200 also does, so the next scene finds it ready on
		// either path.
		BGMManager.Create("U1BGM4");
		BGMManager.Get("U1BGM4").Open();
		DesktopManager.MemoDblClickB(85, false);
		yield return null;
		// Unlike the event loops, this one ends on the mailer state reaching Closed, not on an
		// event state.
		while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
		{
			yield return null;
		}
		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		// Both S01T200 and S01T210 hand off to function 18.
		ScriptManager.ExecFunc(18);
		yield return null;
	}
}
