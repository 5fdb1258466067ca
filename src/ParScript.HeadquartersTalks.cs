/*
 * Drives scripted scenes for a partial MonoBehaviour as Unity coroutines, each yielding null
 * between steps so that every call gets its own frame. The short routines lock menu operation,
 * optionally speak a line and unlock again. A flag-guarded variant speaks only once. The long
 * scene runs dialogue, a video clip, a still visual scene, two background-music swaps and a
 * location change, and ends by calling event 46. The scene waits on event 56 twice by polling its
 * state, so it must run as a coroutine that is resumed every frame.
 */
using UnityEngine;
using System.Collections;
using Common;
using SolneVik;
using SilverMenu;
using SilverVideo;

public partial class ParScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Resets value slots 5 and 6, then on every frame adds 450 to slot 5 and 1 to slot 6, so slot
	/// 5 stays at 450 times slot 6; after three frames they hold 1350 and 3. The loop has no exit,
	/// so whoever started it must stop it.
	/// </summary>
	private IEnumerator CountUpFlagsLoop()
	{
		FlagManager.SetValue(5, 0);
		FlagManager.SetValue(6, 0);
		while (true)
		{
			FlagManager.SetValue(5, FlagManager.GetValue(5)+450);
			FlagManager.SetValue(6, FlagManager.GetValue(6)+1);
			yield return null;
		}
	}

	/// <summary>
	/// Disables menu operation for one frame and then re-enables it; the B and C variants below
	/// have the same body.
	/// </summary>
	private IEnumerator ToggleMenuOperationA()
	{
		Menu.OperateDisableB();
		yield return null;
		Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator ToggleMenuOperationB()
	{
		Menu.OperateDisableB();
		yield return null;
		Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator ToggleMenuOperationC()
	{
		Menu.OperateDisableB();
		yield return null;
		Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator SpeakFirstVisit()
	{
		// Flag 5 makes this line play only on the first run; because the flag is set before Speak,
		// a run that is stopped midway still counts as having spoken.
		if (!FlagManager.GetFlag(5))
		{
			Menu.OperateDisableB();
			yield return null;
			FlagManager.SetFlag(5, true);
			MessageWindowManager.Speak("SRF_SM_S03P06S03_0040");
			yield return null;
			Menu.OperateEnableB();
			yield return null;
		}
	}

	/// <summary>
	/// Same disable, speak and re-enable pattern as the first-visit line, but it has no flag, so it
	/// repeats on every call.
	/// </summary>
	private IEnumerator SpeakKusabiAppend()
	{
		Menu.OperateDisableB();
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03APPEND_0010");
		yield return null;
		Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator SpeakSumioAppend()
	{
		Menu.OperateDisableB();
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03APPEND_0030");
		yield return null;
		Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator PlayHeadquartersScene()
	{
		// Menu operation is disabled here and is not re-enabled anywhere in this routine.
		Menu.OperateDisableB();
		yield return null;
		FaceContact.SetStayViewPoint(FaceContact.FaceObject.SUMIO);
		FaceContact.SetStayViewPoint(FaceContact.FaceObject.KUSABI);

		MessageWindowManager.Speak("SRF_SM_S03P06S03_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0140");
		yield return null;
		// The generic window is closed before its room is destroyed, and the video is loaded in
		// the same frame as the destroy.
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("PAR_KAKEN_ROOM");
		Video.LoadB("dachi03");
		yield return null;
		// The pseudo allocation mode covers only the video window's open, play and close span; the
		// mode is switched back to ENABLE once the window has closed.
		WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		WindowGeneric<Video.WindowType>.SetXY(80, 152);
		WindowGeneric<Video.WindowType>.Open();
		yield return null;
		Video.PlayB();
		yield return null;
		WindowGeneric<Video.WindowType>.CloseB();
		yield return null;
		WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		// Create, set animation 0 and open all run in the same frame, so the scene first appears
		// with that animation already set.
		VisualSceneManager.Create("VS_SUKASHI");
		VisualSceneManager.SetAnimation("VS_SUKASHI", 0);
		VisualSceneManager.Open("VS_SUKASHI");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0160");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0170");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0180");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0181");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0160");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0190");
		yield return null;
		// The animation switch and the sound effect fire together with the next line of dialogue.
		VisualSceneManager.SetAnimation("VS_SUKASHI", 0, 1);
		SoundPlayer.PlayOnceSE("XA_RINCH10", 1f, 1f);
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0170");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0200");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0180");
		yield return null;
		VisualSceneManager.CloseB("VS_SUKASHI");
		yield return null;
		VisualSceneManager.Destroy("VS_SUKASHI");
		// The fade length and the wait both use 30, so the track is stopped only after its fade;
		// the instance is stopped and closed through Get before the manager releases the name.
		BGMManager.Get("3BGM1").FadeOut(30, 127);
		SystemManager.TimeWait(30);
		yield return null;
		BGMManager.Get("3BGM1").BGM_Stop();
		BGMManager.Get("3BGM1").Close();
		BGMManager.Close("3BGM1");
		// Event 56 is started before the new tracks and the 3D room are set up, so that setup
		// overlaps the event; the window opens only once the event state reads false.
		ScriptManager.EventCall(56);
		BGMManager.Create("3BGM6");
		BGMManager.Get("3BGM6").Open();
		BGMManager.Create("3BGM7");
		BGMManager.Get("3BGM7").Open();
		Window3DGeneric<int>.CreateB("PAR_SO_HONBU");
		yield return null;
		WindowGeneric<int>.SetWH(288, 220);
		yield return null;
		while (ScriptManager.GetEventState(56))
		{
			yield return null;
		}
		WindowGeneric<int>.Open();
		yield return null;
		SystemWindowManager.SetLocation("_24_WARD", "AREA_A3", "_24_PRECINCT", "HEADQUARTERS");
		BGMManager.Get("3BGM7").BGM_Play();
		JimakuManager.SetLocation("JM61_1", "JM61_2", "JM65_3", "JM65_4");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0210");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0190");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0220");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0200");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0230");
		yield return null;
		// A crossfade: 3BGM7 fades out while 3BGM6 fades in, both over 180, and the wait below
		// also uses 180.
		BGMManager.Get("3BGM7").FadeOut(180, 127);
		BGMManager.Get("3BGM6").FadeIn(180, 127);
		Window3DGeneric<int>.CameraMoveToB(Camera3D.MoveOption.MOVE_FORWARD);
		yield return null;
		SystemManager.TimeWait(180);
		yield return null;
		MessageWindowManager.Speak("SRF_SG_S03P06S03_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P06S03_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_SG_S03P06S03_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P06S03_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_SG_S03P06S03_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P06S03_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_SG_S03P06S03_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P06S03_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SG_S03P06S03_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_KK_S03P06S03_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_SG_S03P06S03_0050");
		yield return null;
		// The reverse crossfade brings 3BGM7 back, and the camera moves forward a second time.
		BGMManager.Get("3BGM6").FadeOut(180, 127);
		BGMManager.Get("3BGM7").BGM_FadeIn(180, 127);
		Window3DGeneric<int>.CameraMoveToB(Camera3D.MoveOption.MOVE_FORWARD);
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0240");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0210");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03P06S03_0250");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03P06S03_0220");
		yield return null;
		// Cleanup closes and destroys the window, then releases all four faces, including the two
		// that were not set as stay viewpoints at the start.
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("PAR_SO_HONBU");
		FaceContact.FaceRelease(FaceContact.FaceObject.SUMIO);
		FaceContact.FaceRelease(FaceContact.FaceObject.KUSABI);
		FaceContact.FaceRelease(FaceContact.FaceObject.SAKAGUCHI);
		FaceContact.FaceRelease(FaceContact.FaceObject.KOUSAKA);
		BGMManager.Get("3BGM6").Stop();
		BGMManager.Get("3BGM6").Close();
		BGMManager.Close("3BGM6");
		// This repeats the earlier pattern: fade over 30, wait 30, stop, close, then start event
		// 56 again and set up the next track while it runs.
		BGMManager.Get("3BGM7").FadeOut(30, 127);
		SystemManager.TimeWait(30);
		yield return null;
		BGMManager.Get("3BGM7").BGM_Stop();
		BGMManager.Get("3BGM7").Close();
		BGMManager.Close("3BGM7");
		ScriptManager.EventCall(56);
		BGMManager.Create("3BGM5");
		BGMManager.Get("3BGM5").Open();
		while (ScriptManager.GetEventState(56))
		{
			yield return null;
		}
		// Value slot 9 is cleared only after event 56 ends, just before the 720 fade-in and the
		// call to event 46 that ends the scene.
		FlagManager.SetValue(9, 0);
		BGMManager.Get("3BGM5").BGM_FadeIn(720, 127);
		ScriptManager.EventCall(46);
	}
}
