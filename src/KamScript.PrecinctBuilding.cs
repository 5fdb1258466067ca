/*
 * Plays one scripted scene as a Unity coroutine, choosing what happens from the integer in flag
 * slot 1 and handing control on by rewriting flags and raising numbered script events. Main first
 * shows an exterior window with two subtitle keys picked from flags 3 and 4, unless flag 1 is 2.
 * It then opens the room window and runs at most one branch, for flag 1 values 0, 2, 4, 5 or 6;
 * any other value only opens the room. Each branch sends commands to static managers for windows,
 * dialogue, visual scenes, video, music and faces. It yields between steps and polls event, video
 * or window state where it has to wait. Branches end by writing the next flag values and raising
 * another event, enabling the menu, or clearing the scenario.
 */
using System.Collections;
using SilverChapter;
using UnityEngine;

public partial class KamScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Reads flag 1 afresh at each check instead of caching it. The branches that write flag 1 do
	/// so at their end, inside an if/else-if chain, so the new value cannot select a second branch
	/// in the same call. Every path reaches the final yield at the end of the method.
	/// </summary>
	public IEnumerator Main()
	{
		// When flag 1 is 2 the exterior window and its subtitles are skipped. For example, value 0
		// builds, opens and destroys "KAM__24_BUIL" here. Value 2 goes to the else block, which
		// only waits, sets the location and fades the music in over 480 instead of 720.
		if (FlagManager.GetValue(1) != 2)
		{
			// Polls event state 29 once per frame until it reads false. The else block does the
			// same wait, so neither path sets the location or starts music while that event still
			// reports true.
			while (ScriptManager.GetEventState(29))
			{
				yield return null;
			}
			// The window name passed here must match the name passed to Destroy at the end of this
			// block. Each create, size and open step is followed by a yield, so the next call runs
			// on a later frame.
			SolneVik.Window3DGeneric<int>.CreateB("KAM__24_BUIL");
			yield return null;
			Common.WindowGeneric<int>.SetWH(288, 220);
			yield return null;
			// Both paths pass the same four arguments, so the location shown does not depend on
			// which path was taken.
			SystemWindowManager.SetLocation("_24WARD", "AREA_A3", "_24_PRE", "FELO1");
			// Plays camera index 0 on the exterior window; the room window later uses index 5 or a
			// fixed viewpoint instead.
			SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
			Common.WindowGeneric<int>.OpenB();
			yield return null;
			// Only Get is called, so "4BGM6" must already exist in BGMManager. Branches 0 and 4
			// recreate and open "4BGM6" just before raising event 6. That way this call finds an
			// instance on the next pass.
			BGMManager.Get("4BGM6").BGM_FadeIn(720, 127);
			// Both keys start empty. A flag value with no matching case leaves its key unchanged,
			// and SetLocation receives it as it is.
			string j_string = string.Empty;
			string j_string2 = string.Empty;
			// Flag 3 picks the first subtitle key. For example, branch 4 writes 53, so the next
			// pass shows "JM97_1". Branch 5 writes 41, so the next pass shows "JM91_1".
			switch (FlagManager.GetValue(3))
			{
			case 31:
				j_string = "JM86_1";
				break;
			case 36:
				j_string = "JM88_1";
				break;
			case 41:
				j_string = "JM91_1";
				break;
			case 51:
				j_string = "JM96_1";
				break;
			case 53:
				j_string = "JM97_1";
				break;
			case 56:
				j_string = "JM99_1";
				break;
			case 62:
				j_string = "JM103_1";
				break;
			case 65:
				j_string = "JM105_1";
				break;
			}
			// Flag 4 picks the second key, and the key numbers do not follow the flag values one
			// to one: 29 gives "JM84_2", 30 gives "JM85_2" and 32 gives "JM86_2". Branch 4 writes
			// 54, giving "JM97_2", and branch 5 writes 55, giving "JM98_2".
			switch (FlagManager.GetValue(4))
			{
			case 29:
				j_string2 = "JM84_2";
				break;
			case 30:
				j_string2 = "JM85_2";
				break;
			case 32:
				j_string2 = "JM86_2";
				break;
			case 37:
				j_string2 = "JM88_2";
				break;
			case 48:
				j_string2 = "JM93_2";
				break;
			case 49:
				j_string2 = "JM94_2";
				break;
			case 50:
				j_string2 = "JM95_2";
				break;
			case 52:
				j_string2 = "JM96_2";
				break;
			case 54:
				j_string2 = "JM97_2";
				break;
			case 55:
				j_string2 = "JM98_2";
				break;
			case 57:
				j_string2 = "JM99_2";
				break;
			case 58:
				j_string2 = "JM100_2";
				break;
			case 61:
				j_string2 = "JM102_2";
				break;
			case 63:
				j_string2 = "JM103_2";
				break;
			case 64:
				j_string2 = "JM104_2";
				break;
			case 66:
				j_string2 = "JM105_2";
				break;
			case 76:
				j_string2 = "JM112_2";
				break;
			}
			// The third and fourth keys are fixed. The exterior window is closed and destroyed
			// right after this, so it exists only inside this block.
			JimakuManager.SetLocation(j_string, j_string2, "JM92_3", "JIMAKU_NODISP", true);
			yield return null;
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("KAM__24_BUIL");
		}
		else
		{
			// The short path for flag 1 equal to 2 still waits on event 29 before touching the
			// location or music, as the long path does.
			while (ScriptManager.GetEventState(29))
			{
				yield return null;
			}
			SystemWindowManager.SetLocation("_24WARD", "AREA_A3", "_24_PRE", "FELO1");
			// Fades the same track in over 480 rather than the 720 used on the long path.
			BGMManager.Get("4BGM6").BGM_FadeIn(480, 127);
		}
		// The room window opens on every path at the same 288 by 220 size as the exterior window.
		// Branches 0, 4, 5 and 6 close and destroy "KAM__24_ROOM" themselves. Branch 2 and
		// unmatched flag values leave it open.
		SolneVik.Window3DGeneric<int>.CreateB("KAM__24_ROOM");
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 220);
		yield return null;
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		// Chooses the room camera. Flag 1 equal to 1 gets the fixed viewpoint (0, 2). Any other
		// value plays camera 5 and, unless the value is 2, also shows subtitle "JM90_3". Traced: 0
		// gives camera 5 plus the subtitle, 2 gives camera 5 alone, and 1 gives the viewpoint
		// alone.
		if (FlagManager.GetValue(1) != 1)
		{
			SolneVik.Window3DGeneric<int>.CameraPlay(5, 0f);
			if (FlagManager.GetValue(1) != 2)
			{
				JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JM90_3", "JIMAKU_NODISP", true);
				yield return null;
			}
		}
		else
		{
			SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 2);
		}
		// Branch 0 plays room dialogue, then a run of visual scenes, videos and music changes, and
		// ends by writing 2 to flag 1 and raising event 6. Each dialogue key is issued on its own
		// frame step, in the order written.
		if (FlagManager.GetValue(1) == 0)
		{
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P03S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S4P03S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P03S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P03S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S4P03S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P03S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P03S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P03S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S4P03S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0080");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P03S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0090");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P03S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0100");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S4P03S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0110");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P03S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0120");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P03S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0130");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0140");
			yield return null;
			// Starts fading "4BGM6" before the room window closes. The track is stopped and closed
			// a few lines later, once event 29 has been raised.
			BGMManager.Get("4BGM6").FadeOut(60, 127);
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("KAM__24_ROOM");
			// Raises event 29 and blanks the screen. The track swap and the creation of "VS320"
			// happen next, and the loop further down waits for event 29 to read false before
			// "4BGM5" starts playing.
			ScriptManager.EventCall(29);
			SystemWindowManager.ScreenOut();
			SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
			VisualSceneManager.Create("VS320");
			// A track is swapped in a fixed order: stop, close the instance, close the name in
			// BGMManager, create the new name, then open it. Play is held back until after the
			// wait on event 29.
			BGMManager.Get("4BGM6").BGM_Stop();
			BGMManager.Get("4BGM6").Close();
			BGMManager.Close("4BGM6");
			BGMManager.Create("4BGM5");
			BGMManager.Get("4BGM5").Open();
			while (ScriptManager.GetEventState(29))
			{
				yield return null;
			}
			BGMManager.Get("4BGM5").BGM_Play();
			// Every visual scene in this branch follows one pattern: create it, set the
			// reallocation order, set layer 0 to animation -1, open it and flush out, then set
			// animation 0 and flush in. The reveal therefore happens with animation 0 already set.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			VisualSceneManager.SetAnimation("VS320", 0, -1);
			VisualSceneManager.Open("VS320");
			VisualSceneManager.FlushOut("VS320", 60, true);
			yield return null;
			VisualSceneManager.SetAnimation("VS320", 0, 0);
			VisualSceneManager.FlushIn("VS320", 60, true);
			yield return null;
			// NAKATEGAWA's face mode is switched to disabled for the lines spoken over a visual
			// scene and set back to normal afterwards. The same pair brackets each such group in
			// this branch.
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_DISABLE);
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0150");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0160");
			yield return null;
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_NORMAL);
			VisualSceneManager.FlushOut("VS320", 60, true);
			yield return null;
			VisualSceneManager.CloseB("VS320");
			yield return null;
			VisualSceneManager.Destroy("VS320");
			VisualSceneManager.Create("VS321");
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			VisualSceneManager.SetAnimation("VS321", 0, -1);
			VisualSceneManager.Open("VS321");
			VisualSceneManager.FlushOut("VS321", 60, true);
			yield return null;
			VisualSceneManager.SetAnimation("VS321", 0, 0);
			VisualSceneManager.FlushIn("VS321", 60, true);
			yield return null;
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_DISABLE);
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0170");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0180");
			yield return null;
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_NORMAL);
			VisualSceneManager.FlushOut("VS321", 60, true);
			yield return null;
			// The second half of "VS321" switches to layer 1, animation 1, between a flush out and
			// a flush in, instead of changing layer 0.
			VisualSceneManager.SetAnimation("VS321", 1, 1);
			VisualSceneManager.FlushIn("VS321", 60, true);
			yield return null;
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_DISABLE);
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0181");
			yield return null;
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_NORMAL);
			VisualSceneManager.FlushOut("VS321", 60, true);
			yield return null;
			VisualSceneManager.CloseB("VS321");
			yield return null;
			VisualSceneManager.Destroy("VS321");
			// Lowers "4BGM5" with Decrescendo(60, 30) before the two video clips. Crescendo(60,
			// 127) after the clips brings it back.
			BGMManager.Get("4BGM5").Decrescendo(60, 30);
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			// The "club" clip plays in the shared video window, placed with pseudo allocation at
			// (80, 120). The "akiba" clip reuses that mode and position because only Open is
			// called for it. Allocation goes back to enabled after both clips.
			SilverVideo.Video.LoadB("club");
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(80, 120);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.Open();
			yield return null;
			// Play receives a callback that calls CloseB on the video window. The dialogue right
			// after it runs without waiting for the clip. The loop below waits for the window
			// state to read 0 before the next clip is loaded.
			SilverVideo.Video.Play(() => Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB());
			yield return null;
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_DISABLE);
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0190");
			yield return null;
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_NORMAL);
			while (Common.WindowGeneric<SilverVideo.Video.WindowType>.GetState() != 0)
			{
				yield return null;
			}
			// Loaded only after the wait loop, so the two clips never share the video window at
			// the same moment.
			SilverVideo.Video.LoadB("akiba");
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.Open();
			yield return null;
			SilverVideo.Video.Play(() => Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB());
			yield return null;
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_DISABLE);
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0200");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0210");
			yield return null;
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_NORMAL);
			while (Common.WindowGeneric<SilverVideo.Video.WindowType>.GetState() != 0)
			{
				yield return null;
			}
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			// Brings "4BGM5" back up after the Decrescendo that came before the clips.
			BGMManager.Get("4BGM5").Crescendo(60, 127);
			VisualSceneManager.Create("VS322");
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			VisualSceneManager.SetAnimation("VS322", 0, -1);
			VisualSceneManager.Open("VS322");
			VisualSceneManager.FlushOut("VS322", 60, true);
			yield return null;
			VisualSceneManager.SetAnimation("VS322", 0, 0);
			VisualSceneManager.FlushIn("VS322", 60, true);
			yield return null;
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_DISABLE);
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0220");
			yield return null;
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_NORMAL);
			VisualSceneManager.FlushOut("VS322", 60, true);
			yield return null;
			VisualSceneManager.CloseB("VS322");
			yield return null;
			VisualSceneManager.Destroy("VS322");
			// Raises event 21 once "VS_SHOJO_MAIL" exists. For the single line spoken over it, the
			// message window is pinned at (58, 123) with allocation disabled and effects on the
			// right. All three settings are restored right after that line.
			VisualSceneManager.Create("VS_SHOJO_MAIL");
			ScriptManager.EventCall(21);
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			VisualSceneManager.SetAnimation("VS_SHOJO_MAIL", 0, -1);
			VisualSceneManager.Open("VS_SHOJO_MAIL");
			VisualSceneManager.FlushOut("VS_SHOJO_MAIL", 60, true);
			yield return null;
			// The five-second-style long fade of "4BGM5" (300) starts before the flush in, so the
			// music fades while the mail scene is shown; the track is stopped and closed once the
			// scene is destroyed.
			BGMManager.Get("4BGM5").FadeOut(300, 127);
			VisualSceneManager.SetAnimation("VS_SHOJO_MAIL", 0, 0);
			VisualSceneManager.FlushIn("VS_SHOJO_MAIL", 60, true);
			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(58, 123);
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_DISABLE);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0230");
			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
			FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_NORMAL);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.FlushOut("VS_SHOJO_MAIL", 60, true);
			yield return null;
			VisualSceneManager.CloseB("VS_SHOJO_MAIL");
			yield return null;
			VisualSceneManager.Destroy("VS_SHOJO_MAIL");
			BGMManager.Get("4BGM5").BGM_Stop();
			BGMManager.Get("4BGM5").Close();
			BGMManager.Close("4BGM5");
			BGMManager.Create("4BGM4");
			BGMManager.Get("4BGM4").Open();
			// "VS_DSITE_S" repeats layer 0 and is pinned at (80, 120) with allocation disabled. It
			// is shown for TimeWait(300), then allocation is re-enabled before Destroy.
			VisualSceneManager.Create("VS_DSITE_S");
			VisualSceneManager.SetRepeat("VS_DSITE_S", 0, kind: true);
			VisualSceneManager.SetAnimation("VS_DSITE_S", 0, 0);
			BGMManager.Get("4BGM4").BGM_Play();
			VisualSceneManager.SetAllocMode("VS_DSITE_S", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			VisualSceneManager.SetXY("VS_DSITE_S", 80, 120);
			VisualSceneManager.Open("VS_DSITE_S");
			yield return null;
			SystemManager.TimeWait(300);
			yield return null;
			VisualSceneManager.CloseB("VS_DSITE_S");
			yield return null;
			VisualSceneManager.SetAllocMode("VS_DSITE_S", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("VS_DSITE_S");
			// Fades "4BGM4" out over 30 and waits 30, so the stop below comes after the same
			// length as the fade.
			BGMManager.Get("4BGM4").FadeOut(30, 127);
			SystemManager.TimeWait(30);
			yield return null;
			BGMManager.Get("4BGM4").BGM_Stop();
			BGMManager.Get("4BGM4").Close();
			BGMManager.Close("4BGM4");
			// Hands control back. Event 29 is raised again, the screen comes back, and "4BGM6" is
			// recreated and opened but not played. Flag 1 is set to 2 and event 6 is raised. A
			// later call with flag 1 equal to 2 takes the short path at the top and then branch 2.
			ScriptManager.EventCall(29);
			SystemWindowManager.ScreenIn();
			BGMManager.Create("4BGM6");
			BGMManager.Get("4BGM6").Open();
			FlagManager.SetValue(1, 2);
			ScriptManager.EventCall(6);
			yield return null;
		}
		else if (FlagManager.GetValue(1) == 2)
		{
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0240");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P03S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0250");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P03S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P03S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0260");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P03S01_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0270");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P03S01_0080");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P03S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0280");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P03S01_0090");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P03S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0290");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P03S01_0100");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P03S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0300");
			yield return null;
			// Shrinks the shared int window to 180 by 200 while "VS_FURA" is shown. It goes back
			// to 288 by 220, the size set when the room opened, once the scene is destroyed.
			Common.WindowGeneric<int>.Size(180, 200);
			VisualSceneManager.Create("VS_FURA");
			VisualSceneManager.Open("VS_FURA");
			yield return null;
			SoundPlayer.PlayOnceSE("SE_ITEM_GET", 1f, 1f);
			// Effects move to the left for the single item line and go back to automatic right
			// after it.
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
			MessageWindowManager.Speak("SRF_NK_S4P03S01_0310");
			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
			VisualSceneManager.CloseB("VS_FURA");
			yield return null;
			VisualSceneManager.Destroy("VS_FURA");
			FaceContact.FaceRelease("NAKATEGAWA");
			FaceContact.FaceRelease("MORIKAWA");
			FaceContact.FaceRelease("CHIDURU");
			Common.WindowGeneric<int>.Size(288, 220);
			SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 2);
			// Branch 2 is the only branch that leaves the room window open. It ends by handing
			// input back to the menu instead of raising an event.
			SilverMenu.MenuTool.SetSelectable("TOOL_FLYER", 1);
			FlagManager.SetValue(1, -1);
			SilverMenu.Menu.OperateEnableB(null);
			yield return null;
		}
		else if (FlagManager.GetValue(1) == 4)
		{
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0080");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0090");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0100");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0120");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0130");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0080");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0140");
			yield return null;
			FaceContact.FaceRelease("NAKATEGAWA");
			FaceContact.FaceRelease("MORIKAWA");
			FaceContact.FaceRelease("CHIDURU");
			// The music fade (480) and the screen fade (420 frames) are started together. The
			// location is cleared and the room window destroyed only after the blocking fade.
			BGMManager.Get("4BGM6").FadeOut(480, 127);
			SystemWindowManager.ScreenSetFadeFrame(420);
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("KAM__24_ROOM");
			SystemWindowManager.ScreenOut();
			// The clip path depends on IsHD. HD loads the single clip "tousatu". Otherwise
			// "old/tousatu01" plays first and "old/tousatu02" follows partway through the chat.
			if (SilverSettings.PropCG.IsHD())
			{
				SilverVideo.Video.LoadB("tousatu");
			}
			else
			{
				SilverVideo.Video.LoadB("old/tousatu01");
			}
			yield return null;
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.Open();
			yield return null;
			// Play is called without a callback, and the chat lines run while the clip plays. The
			// loop after the second batch of lines waits on IsPlay before the video window is
			// closed.
			SilverVideo.Video.Play();
			yield return null;
			// Caps the message window size for the chat lines. SetSrfWinDefMaxSize, called once
			// the video window closes, restores the default.
			MessageWindowManager.SetSrfWinMaxSize(-1, 130);
			SystemManager.TimeWait(300);
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0000");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0010");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0020");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0030");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0040");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0050");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0060");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0070");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0080");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0090");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0100");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0110");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0120");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0130");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0140");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0150");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0160");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0170");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0180");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0190");
			yield return null;
			// Only in the non-HD path: waits for the first clip to end, closes the window, then
			// loads, reopens and plays the second part. The HD path skips this block. Both paths
			// then wait 240 and continue with the second batch of chat lines.
			if (!SilverSettings.PropCG.IsHD())
			{
				while (SilverVideo.Video.IsPlay())
				{
					yield return null;
				}
				Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
				yield return null;
				SilverVideo.Video.LoadB("old/tousatu02");
				yield return null;
				Common.WindowGeneric<SilverVideo.Video.WindowType>.Open();
				yield return null;
				SilverVideo.Video.Play();
				yield return null;
			}
			SystemManager.TimeWait(240);
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0200");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0210");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0220");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0230");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0240");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0250");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0260");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0270");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0280");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0290");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0300");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0310");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0320");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0330");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0340");
			yield return null;
			MessageWindowManager.Speak("CHAT_S4P05S01_0350");
			yield return null;
			while (SilverVideo.Video.IsPlay())
			{
				yield return null;
			}
			Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
			yield return null;
			MessageWindowManager.SetSrfWinDefMaxSize();
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			// Swaps "4BGM6" for "4BGM4" while the screen is faded out. The new track is opened
			// here but only played when the next clip starts.
			BGMManager.Get("4BGM6").BGM_Stop();
			BGMManager.Get("4BGM6").Close();
			BGMManager.Close("4BGM6");
			BGMManager.Create("4BGM4");
			BGMManager.Get("4BGM4").Open();
			// The immediate fade variants bracket the full-screen "sayaka2" clip. The video window
			// is pinned with allocation disabled at (-54, 0), 428 by 480, and SetFullScreen(2) is
			// set before PlayB.
			SystemWindowManager.ScreenFadeOutIM();
			yield return null;
			if (SilverSettings.PropCG.IsHD())
			{
				SilverVideo.Video.LoadB("sayaka2");
			}
			else
			{
				SilverVideo.Video.LoadB("old/sayaka2");
			}
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(-54, 0);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetWH(428, 480);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
			yield return null;
			SystemWindowManager.ScreenFadeInIM();
			yield return null;
			SilverVideo.Video.SetFullScreen(2);
			SilverVideo.Video.PlayB();
			yield return null;
			SystemWindowManager.ScreenFadeOutIM();
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
			yield return null;
			// The clip is unloaded before the next one is loaded. The next path comes from two
			// checks: HD with Japanese gives "jisatu", HD with another language "jisatu_EN",
			// non-HD Japanese "old/jisatu", and otherwise "old/jisatu_EN".
			SilverVideo.Video.Unload();
			if (SilverSettings.PropCG.IsHD())
			{
				if (SystemManager.GetLanguage() == Language.Kind.Japanese)
				{
					SilverVideo.Video.LoadB("jisatu");
				}
				else
				{
					SilverVideo.Video.LoadB("jisatu_EN");
				}
			}
			else if (SystemManager.GetLanguage() == Language.Kind.Japanese)
			{
				SilverVideo.Video.LoadB("old/jisatu");
			}
			else
			{
				SilverVideo.Video.LoadB("old/jisatu_EN");
			}
			yield return null;
			BGMManager.Get("4BGM4").BGM_Play();
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			// Moves the video window back to pseudo allocation at (80, 120) for this clip and
			// re-enables allocation after it closes.
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(80, 120);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.Open();
			yield return null;
			SilverVideo.Video.PlayB();
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			// Same fade-then-wait of 30 as the earlier "4BGM4" teardown, so the stop comes after
			// the fade length.
			BGMManager.Get("4BGM4").FadeOut(30, 127);
			SystemManager.TimeWait(30);
			yield return null;
			BGMManager.Get("4BGM4").BGM_Stop();
			BGMManager.Get("4BGM4").Close();
			BGMManager.Close("4BGM4");
			// Raises event 29, waits 120 and brings the screen back. Then "4BGM6" and "4BGMC" are
			// both created and opened without playing. Branch 5 later crossfades between these two
			// names.
			ScriptManager.EventCall(29);
			SystemManager.TimeWait(120);
			yield return null;
			SystemWindowManager.ScreenIn();
			BGMManager.Create("4BGM6");
			BGMManager.Get("4BGM6").Open();
			BGMManager.Create("4BGMC");
			BGMManager.Get("4BGMC").Open();
			// Worked handoff: flag 3 equal to 53 and flag 4 equal to 54 make the next pass show
			// "JM97_1" and "JM97_2" on the exterior. Flag 1 equal to 5 then selects branch 5 after
			// the room opens.
			FlagManager.SetValue(3, 53);
			FlagManager.SetValue(4, 54);
			FlagManager.SetValue(1, 5);
			ScriptManager.EventCall(6);
			yield return null;
		}
		else if (FlagManager.GetValue(1) == 5)
		{
			SystemManager.TimeWait(120);
			yield return null;
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("KAM__24_ROOM");
			VisualSceneManager.Create("VS510");
			VisualSceneManager.Open("VS510");
			yield return null;
			// Sets four values (X, Y, H, W) per character for MORIKAWA and CHIDURU, enables each
			// and targets the visual window. NAKATEGAWA is added and the other two get new values
			// when "VS510" reopens. All three flags are cleared before the branch ends.
			FaceManager.SetLockOnX("MORIKAWA", 18);
			FaceManager.SetLockOnY("MORIKAWA", 8);
			FaceManager.SetLockOnH("MORIKAWA", 128);
			FaceManager.SetLockOnW("MORIKAWA", 60);
			FaceManager.SetLockOnFlag("MORIKAWA", flag: true);
			FaceManager.SetLockOnWindow("MORIKAWA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnX("CHIDURU", 90);
			FaceManager.SetLockOnY("CHIDURU", 8);
			FaceManager.SetLockOnH("CHIDURU", 132);
			FaceManager.SetLockOnW("CHIDURU", 58);
			FaceManager.SetLockOnFlag("CHIDURU", flag: true);
			FaceManager.SetLockOnWindow("CHIDURU", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0150");
			yield return null;
			// The reallocation order changes with the speaker: lines keyed MR use UL_DL_DR_UR, and
			// NK and TZ lines use UL_DR_UR_DL. A speaker repeating the previous order gets no new
			// call, as with the TZ line that follows an NK line.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0060");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0160");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0070");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0090");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0170");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0080");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0100");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0180");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0090");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0190");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0100");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0200");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0110");
			yield return null;
			VisualSceneManager.CloseB("VS510");
			yield return null;
			// Only NAKATEGAWA gets a new flag and window call here. MORIKAWA and CHIDURU keep the
			// flag and window set earlier and just receive new values.
			FaceManager.SetLockOnX("NAKATEGAWA", 26);
			FaceManager.SetLockOnY("NAKATEGAWA", 2);
			FaceManager.SetLockOnH("NAKATEGAWA", 76);
			FaceManager.SetLockOnW("NAKATEGAWA", 28);
			FaceManager.SetLockOnFlag("NAKATEGAWA", flag: true);
			FaceManager.SetLockOnWindow("NAKATEGAWA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnX("MORIKAWA", 6);
			FaceManager.SetLockOnY("MORIKAWA", 102);
			FaceManager.SetLockOnH("MORIKAWA", 66);
			FaceManager.SetLockOnW("MORIKAWA", 28);
			FaceManager.SetLockOnX("CHIDURU", 48);
			FaceManager.SetLockOnY("CHIDURU", 100);
			FaceManager.SetLockOnH("CHIDURU", 60);
			FaceManager.SetLockOnW("CHIDURU", 30);
			// Reopens "VS510" with texture size index 1 and animation 1. Allocation stays disabled
			// from just after the open until just before Destroy.
			VisualSceneManager.WindowAdjustTexSize("VS510", 1);
			VisualSceneManager.SetAnimation("VS510", 0, 1);
			VisualSceneManager.OpenB("VS510");
			yield return null;
			VisualSceneManager.SetAllocMode("VS510", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			// In this layout each speaker has its own order: NK uses UR_DL_UL_DR, MR uses
			// DL_UR_DR_UL and TZ uses DR_UL_DL_UR. After the last line the order is reset to
			// UL_DR_UR_DL.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0210");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0110");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0220");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0120");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0120");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0130");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0130");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0140");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0230");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0140");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0150");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0150");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_NK_S4P05S01_0240");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0160");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_TZ_S4P05S01_0160");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_MR_S4P05S01_0170");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			// Crossfade: "4BGM6" fades out while "4BGMC" fades in, both over 480, and the scene
			// closes meanwhile.
			BGMManager.Get("4BGM6").FadeOut(480, 127);
			BGMManager.Get("4BGMC").BGM_FadeIn(480, 127);
			VisualSceneManager.CloseB("VS510");
			yield return null;
			VisualSceneManager.SetAllocMode("VS510", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("VS510");
			FaceManager.SetLockOnFlag("NAKATEGAWA", flag: false);
			FaceManager.SetLockOnFlag("MORIKAWA", flag: false);
			FaceManager.SetLockOnFlag("CHIDURU", flag: false);
			FaceContact.FaceRelease("NAKATEGAWA");
			FaceContact.FaceRelease("MORIKAWA");
			FaceContact.FaceRelease("CHIDURU");
			// Screen fade speed 2 applies to this fade out and the fade in after the wait. It is
			// then set to 4, the value the later title fade also returns to.
			SystemWindowManager.SetScreenFadeSpeed(2);
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			SystemWindowManager.ScreenOut();
			SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
			SystemManager.TimeWait(60);
			yield return null;
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			SystemWindowManager.SetScreenFadeSpeed(4);
			// Same HD and language choice as "jisatu": "baian", "baian_EN", "old/baian" or
			// "old/baian_EN". The window sits at (80, 152), lower than the 120 used for the other
			// pseudo-placed clips.
			if (SilverSettings.PropCG.IsHD())
			{
				if (SystemManager.GetLanguage() == Language.Kind.Japanese)
				{
					SilverVideo.Video.LoadB("baian");
				}
				else
				{
					SilverVideo.Video.LoadB("baian_EN");
				}
			}
			else if (SystemManager.GetLanguage() == Language.Kind.Japanese)
			{
				SilverVideo.Video.LoadB("old/baian");
			}
			else
			{
				SilverVideo.Video.LoadB("old/baian_EN");
			}
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(80, 152);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.Open();
			yield return null;
			SilverVideo.Video.PlayB();
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			// The title scene is pinned at (94, 212) with its frame hidden and no effects. It
			// shows for TimeWait(300) while "4BGMC" starts a 360 fade and the screen fades at
			// speed 1. Fade speed, effect position and allocation are all restored before Destroy.
			VisualSceneManager.Create("VS_B_TITLE");
			VisualSceneManager.SetAllocMode("VS_B_TITLE", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			VisualSceneManager.SetXY("VS_B_TITLE", 94, 212);
			VisualSceneManager.SetAnimation("VS_B_TITLE", 0, 1);
			VisualSceneManager.FrameHide("VS_B_TITLE");
			VisualSceneManager.SetFXPos("VS_B_TITLE", FilmWindowBase.FX_POS.FX_NONE);
			VisualSceneManager.Open("VS_B_TITLE");
			yield return null;
			SystemManager.TimeWait(300);
			yield return null;
			BGMManager.Get("4BGMC").FadeOut(360, 127);
			SystemWindowManager.SetScreenFadeSpeed(1);
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			SystemWindowManager.SetScreenFadeSpeed(4);
			VisualSceneManager.CloseB("VS_B_TITLE");
			yield return null;
			VisualSceneManager.SetFXPos("VS_B_TITLE", FilmWindowBase.FX_POS.FX_AUTO);
			VisualSceneManager.SetAllocMode("VS_B_TITLE", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("VS_B_TITLE");
			// Both tracks are torn down with Stop rather than BGM_Stop, then closed by instance
			// and by name.
			BGMManager.Get("4BGM6").Stop();
			BGMManager.Get("4BGM6").Close();
			BGMManager.Close("4BGM6");
			BGMManager.Get("4BGMC").Stop();
			BGMManager.Get("4BGMC").Close();
			BGMManager.Close("4BGMC");
			SystemWindowManager.ScreenIn();
			SystemManager.TimeWait(60);
			yield return null;
			// Creates "4BGM1" rather than "4BGM6" and raises event 3 instead of 6. If Main runs
			// again with these flags (1 equal to 4, 3 equal to 41, 4 equal to 55), the exterior
			// shows "JM91_1" and "JM98_2" and branch 4 runs again.
			BGMManager.Create("4BGM1");
			BGMManager.Get("4BGM1").Open();
			FlagManager.SetValue(1, 4);
			FlagManager.SetValue(3, 41);
			FlagManager.SetValue(4, 55);
			ScriptManager.EventCall(3);
			yield return null;
		}
		else if (FlagManager.GetValue(1) == 6)
		{
			MessageWindowManager.Speak("SRF_NK_S4P09S05_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P09S05_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P09S05_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P09S05_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P09S05_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KT_S4P09S05_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P09S05_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KT_S4P09S05_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P09S05_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P09S05_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P09S05_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P09S05_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P09S05_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_KT_S4P09S05_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P09S05_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P09S05_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P09S05_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P09S05_0050");
			yield return null;
			BGMManager.Get("4BGM6").FadeOut(60, 127);
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			// After the room window is destroyed, four faces are released here, KOTOBUKI among
			// them, one more than in branches 2, 4 and 5.
			SolneVik.Window3DGeneric<int>.Destroy("KAM__24_ROOM");
			FaceContact.FaceRelease("NAKATEGAWA");
			FaceContact.FaceRelease("MORIKAWA");
			FaceContact.FaceRelease("CHIDURU");
			FaceContact.FaceRelease("KOTOBUKI");
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			BGMManager.Get("4BGM6").BGM_Stop();
			BGMManager.Get("4BGM6").Close();
			BGMManager.Close("4BGM6");
			// Replaces "4BGM6" with "4BGM9" while the screen is faded out. "4BGM9" only starts
			// when "VS962" is open.
			BGMManager.Create("4BGM9");
			BGMManager.Get("4BGM9").Open();
			// FURUYA and NAKAMA get face values and flags for "VS960". Both flags are cleared
			// before that scene closes.
			FaceManager.SetLockOnX("FURUYA", 12);
			FaceManager.SetLockOnY("FURUYA", 4);
			FaceManager.SetLockOnH("FURUYA", 182);
			FaceManager.SetLockOnW("FURUYA", 110);
			FaceManager.SetLockOnFlag("FURUYA", flag: true);
			FaceManager.SetLockOnWindow("FURUYA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnX("NAKAMA", 162);
			FaceManager.SetLockOnY("NAKAMA", 4);
			FaceManager.SetLockOnH("NAKAMA", 192);
			FaceManager.SetLockOnW("NAKAMA", 102);
			FaceManager.SetLockOnFlag("NAKAMA", flag: true);
			FaceManager.SetLockOnWindow("NAKAMA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			VisualSceneManager.Create("VS960");
			VisualSceneManager.OpenB("VS960");
			yield return null;
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			SystemManager.TimeWait(60);
			yield return null;
			// FR lines use UR_DL_UL_DR and NM lines use UL_DR_UR_DL. The order is left at
			// UL_DR_UR_DL afterwards.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_FR_S4P09S06_0000");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_NM_S4P09S06_0000");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_FR_S4P09S06_0010");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			FaceManager.SetLockOnFlag("FURUYA", flag: false);
			FaceManager.SetLockOnFlag("NAKAMA", flag: false);
			VisualSceneManager.CloseB("VS960");
			yield return null;
			VisualSceneManager.Destroy("VS960");
			VisualSceneManager.Create("VS962");
			VisualSceneManager.OpenB("VS962");
			yield return null;
			// Starts "4BGM9" with BGM_FadeIn(1, 89). It is raised by Crescendo(1200, 38) after the
			// first VS961 line and faded out over 300 before the scenes close.
			BGMManager.Get("4BGM9").BGM_FadeIn(1, 89);
			// Sets up six layers. Layer 0 plays animation 0. Layers 1 to 5 play animation 1 at y
			// 108, x 20, 45, 69, 93 and 117, each fixed at 144 by 72. Layers 2 to 5 start at
			// keyframes 9, 7, 4 and 3; layer 1 has no keyframe set. Priority is raised to 19 here
			// and set to 17 before Destroy.
			VisualSceneManager.Create("VS_COUNTER_START");
			VisualSceneManager.SetPriority("VS_COUNTER_START", 19);
			VisualSceneManager.SetRepeat("VS_COUNTER_START", 5, kind: true);
			VisualSceneManager.SetAnimation("VS_COUNTER_START", 0, 0);
			VisualSceneManager.SetRepeat("VS_COUNTER_START", 0, kind: true);
			VisualSceneManager.SetXY("VS_COUNTER_START", 1, 20, 108);
			VisualSceneManager.SetAnimation("VS_COUNTER_START", 1, 1);
			VisualSceneManager.SetFixSize("VS_COUNTER_START", 1, 144f, 72f);
			VisualSceneManager.SetRepeat("VS_COUNTER_START", 1, kind: true);
			VisualSceneManager.SetXY("VS_COUNTER_START", 2, 45, 108);
			VisualSceneManager.SetAnimation("VS_COUNTER_START", 2, 1);
			VisualSceneManager.SetKeyFrame("VS_COUNTER_START", 2, 9);
			VisualSceneManager.SetFixSize("VS_COUNTER_START", 2, 144f, 72f);
			VisualSceneManager.SetRepeat("VS_COUNTER_START", 2, kind: true);
			VisualSceneManager.SetXY("VS_COUNTER_START", 3, 69, 108);
			VisualSceneManager.SetAnimation("VS_COUNTER_START", 3, 1);
			VisualSceneManager.SetKeyFrame("VS_COUNTER_START", 3, 7);
			VisualSceneManager.SetFixSize("VS_COUNTER_START", 3, 144f, 72f);
			VisualSceneManager.SetRepeat("VS_COUNTER_START", 3, kind: true);
			VisualSceneManager.SetXY("VS_COUNTER_START", 4, 93, 108);
			VisualSceneManager.SetAnimation("VS_COUNTER_START", 4, 1);
			VisualSceneManager.SetKeyFrame("VS_COUNTER_START", 4, 4);
			VisualSceneManager.SetFixSize("VS_COUNTER_START", 4, 144f, 72f);
			VisualSceneManager.SetRepeat("VS_COUNTER_START", 4, kind: true);
			VisualSceneManager.SetXY("VS_COUNTER_START", 5, 117, 108);
			VisualSceneManager.SetAnimation("VS_COUNTER_START", 5, 1);
			VisualSceneManager.SetKeyFrame("VS_COUNTER_START", 5, 3);
			VisualSceneManager.SetFixSize("VS_COUNTER_START", 5, 144f, 72f);
			VisualSceneManager.SetFXPos("VS_COUNTER_START", FilmWindowBase.FX_POS.FX_LEFT);
			VisualSceneManager.OpenB("VS_COUNTER_START");
			yield return null;
			// Four characters are set up for the third visual window used by "VS961". All four
			// flags are cleared after the counter end scene.
			FaceManager.SetLockOnX("NAKATEGAWA", 14);
			FaceManager.SetLockOnY("NAKATEGAWA", 28);
			FaceManager.SetLockOnH("NAKATEGAWA", 200);
			FaceManager.SetLockOnW("NAKATEGAWA", 80);
			FaceManager.SetLockOnFlag("NAKATEGAWA", flag: true);
			FaceManager.SetLockOnWindow("NAKATEGAWA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL3);
			FaceManager.SetLockOnX("MORIKAWA", 12);
			FaceManager.SetLockOnY("MORIKAWA", 24);
			FaceManager.SetLockOnH("MORIKAWA", 160);
			FaceManager.SetLockOnW("MORIKAWA", 70);
			FaceManager.SetLockOnFlag("MORIKAWA", flag: true);
			FaceManager.SetLockOnWindow("MORIKAWA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL3);
			FaceManager.SetLockOnX("CHIDURU", 80);
			FaceManager.SetLockOnY("CHIDURU", 24);
			FaceManager.SetLockOnH("CHIDURU", 192);
			FaceManager.SetLockOnW("CHIDURU", 68);
			FaceManager.SetLockOnFlag("CHIDURU", flag: true);
			FaceManager.SetLockOnWindow("CHIDURU", FaceManager.LOCKONWINDOW.WINDOW_VISUAL3);
			FaceManager.SetLockOnX("KOTOBUKI", -2);
			FaceManager.SetLockOnY("KOTOBUKI", -4);
			FaceManager.SetLockOnH("KOTOBUKI", 248);
			FaceManager.SetLockOnW("KOTOBUKI", 108);
			FaceManager.SetLockOnFlag("KOTOBUKI", flag: true);
			FaceManager.SetLockOnWindow("KOTOBUKI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL3);
			VisualSceneManager.Create("VS961");
			// Texture size index and animation are changed together before each line. Size 0 goes
			// with animations 0 and 1, size 2 with 2 and 3, and size 4 with 4 and 5.
			VisualSceneManager.WindowAdjustTexSize("VS961", 2);
			VisualSceneManager.SetAnimation("VS961", 0, 2);
			VisualSceneManager.OpenB("VS961");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S4P09S06_0000");
			yield return null;
			BGMManager.Get("4BGM9").Crescendo(1200, 38);
			VisualSceneManager.WindowAdjustTexSize("VS961", 0);
			VisualSceneManager.SetAnimation("VS961", 0, 0);
			// Effects move to the right for the MR and TZ lines inside this pair and go back to
			// automatic afterwards. The same bracket is used around the later TZ lines.
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
			MessageWindowManager.Speak("SRF_MR_S4P09S06_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_TZ_S4P09S06_0000");
			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
			MessageWindowManager.Speak("SRF_MR_S4P09S06_0010");
			yield return null;
			VisualSceneManager.WindowAdjustTexSize("VS961", 2);
			VisualSceneManager.SetAnimation("VS961", 0, 2);
			MessageWindowManager.Speak("SRF_NK_S4P09S06_0010");
			yield return null;
			VisualSceneManager.WindowAdjustTexSize("VS961", 0);
			VisualSceneManager.SetAnimation("VS961", 0, 0);
			MessageWindowManager.Speak("SRF_MR_S4P09S06_0020");
			yield return null;
			VisualSceneManager.WindowAdjustTexSize("VS961", 2);
			VisualSceneManager.SetAnimation("VS961", 0, 2);
			MessageWindowManager.Speak("SRF_NK_S4P09S06_0015");
			yield return null;
			VisualSceneManager.WindowAdjustTexSize("VS961", 0);
			VisualSceneManager.SetAnimation("VS961", 0, 0);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
			MessageWindowManager.Speak("SRF_TZ_S4P09S06_0010");
			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
			VisualSceneManager.WindowAdjustTexSize("VS961", 4);
			VisualSceneManager.SetAnimation("VS961", 0, 4);
			MessageWindowManager.Speak("SRF_KT_S4P09S06_0000");
			yield return null;
			VisualSceneManager.WindowAdjustTexSize("VS961", 2);
			VisualSceneManager.SetAnimation("VS961", 0, 2);
			MessageWindowManager.Speak("SRF_NK_S4P09S06_0020");
			yield return null;
			VisualSceneManager.WindowAdjustTexSize("VS961", 0);
			VisualSceneManager.SetAnimation("VS961", 0, 0);
			MessageWindowManager.Speak("SRF_MR_S4P09S06_0030");
			yield return null;
			VisualSceneManager.WindowAdjustTexSize("VS961", 2);
			VisualSceneManager.SetAnimation("VS961", 0, 2);
			MessageWindowManager.Speak("SRF_NK_S4P09S06_0030");
			yield return null;
			VisualSceneManager.WindowAdjustTexSize("VS961", 0);
			VisualSceneManager.SetAnimation("VS961", 0, 1);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
			MessageWindowManager.Speak("SRF_TZ_S4P09S06_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S4P09S06_0040");
			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
			VisualSceneManager.WindowAdjustTexSize("VS961", 2);
			VisualSceneManager.SetAnimation("VS961", 0, 3);
			MessageWindowManager.Speak("SRF_NK_S4P09S06_0040");
			yield return null;
			VisualSceneManager.WindowAdjustTexSize("VS961", 4);
			VisualSceneManager.SetAnimation("VS961", 0, 5);
			MessageWindowManager.Speak("SRF_KT_S4P09S06_0010");
			yield return null;
			// The three scenes close in order. "VS961" and "VS962" are destroyed, but the counter
			// is kept and moved to pseudo allocation at (85, 210) to be shown again.
			BGMManager.Get("4BGM9").FadeOut(300, 127);
			VisualSceneManager.CloseB("VS961");
			yield return null;
			VisualSceneManager.CloseB("VS962");
			yield return null;
			VisualSceneManager.CloseB("VS_COUNTER_START");
			yield return null;
			VisualSceneManager.SetFXPos("VS_COUNTER_START", FilmWindowBase.FX_POS.FX_AUTO);
			VisualSceneManager.Destroy("VS961");
			VisualSceneManager.Destroy("VS962");
			VisualSceneManager.SetAllocMode("VS_COUNTER_START", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			VisualSceneManager.SetXY("VS_COUNTER_START", 85, 210);
			// "VS960" was destroyed earlier, so it is created again, closed, sized 288 by 210, set
			// to animation 1 and reopened. The counter then reopens with no effects.
			VisualSceneManager.Create("VS960");
			VisualSceneManager.CloseB("VS960");
			yield return null;
			VisualSceneManager.SetWH("VS960", 288, 210);
			VisualSceneManager.SetAnimation("VS960", 0, 1);
			VisualSceneManager.OpenB("VS960");
			yield return null;
			VisualSceneManager.SetFXPos("VS_COUNTER_START", FilmWindowBase.FX_POS.FX_NONE);
			VisualSceneManager.OpenB("VS_COUNTER_START");
			yield return null;
			// Five steps follow the first wait of 60. Each plays "SE_ENTER2", switches one counter
			// layer (1, then 2, up to 5) to animation 2 and waits 60. That is six waits of 60 in
			// all.
			SystemManager.TimeWait(60);
			yield return null;
			SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
			VisualSceneManager.SetAnimation("VS_COUNTER_START", 1, 2);
			SystemManager.TimeWait(60);
			yield return null;
			SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
			VisualSceneManager.SetAnimation("VS_COUNTER_START", 2, 2);
			SystemManager.TimeWait(60);
			yield return null;
			SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
			VisualSceneManager.SetAnimation("VS_COUNTER_START", 3, 2);
			SystemManager.TimeWait(60);
			yield return null;
			SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
			VisualSceneManager.SetAnimation("VS_COUNTER_START", 4, 2);
			SystemManager.TimeWait(60);
			yield return null;
			SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
			VisualSceneManager.SetAnimation("VS_COUNTER_START", 5, 2);
			SystemManager.TimeWait(60);
			yield return null;
			VisualSceneManager.CloseB("VS960");
			yield return null;
			VisualSceneManager.Destroy("VS960");
			// The counter is torn down with effects back to automatic, allocation enabled and
			// priority back to 17 before Destroy.
			VisualSceneManager.CloseB("VS_COUNTER_START");
			yield return null;
			VisualSceneManager.SetFXPos("VS_COUNTER_START", FilmWindowBase.FX_POS.FX_AUTO);
			VisualSceneManager.SetAllocMode("VS_COUNTER_START", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.SetPriority("VS_COUNTER_START", 17);
			VisualSceneManager.Destroy("VS_COUNTER_START");
			// The end counter sits with pseudo allocation at (85, 120), plays a sound, waits 80
			// and writes 0 to flag 0. It then flushes out with 255 instead of the 60 used
			// elsewhere.
			VisualSceneManager.Create("VS_COUNTER_END");
			VisualSceneManager.SetAllocMode("VS_COUNTER_END", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			VisualSceneManager.SetXY("VS_COUNTER_END", 85, 120);
			VisualSceneManager.SetAnimation("VS_COUNTER_END", 0, 0);
			VisualSceneManager.Open("VS_COUNTER_END");
			yield return null;
			SoundPlayer.PlayOnceSE("XA_RINCH02", 1f, 1f);
			SystemManager.TimeWait(80);
			yield return null;
			FlagManager.SetValue(0, 0);
			VisualSceneManager.FlushOut("VS_COUNTER_END", 255, true);
			yield return null;
			VisualSceneManager.CloseB("VS_COUNTER_END");
			yield return null;
			VisualSceneManager.SetAllocMode("VS_COUNTER_END", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("VS_COUNTER_END");
			FaceManager.SetLockOnFlag("NAKATEGAWA", flag: false);
			FaceManager.SetLockOnFlag("MORIKAWA", flag: false);
			FaceManager.SetLockOnFlag("CHIDURU", flag: false);
			FaceManager.SetLockOnFlag("KOTOBUKI", flag: false);
			BGMManager.Get("4BGM9").BGM_Stop();
			BGMManager.Get("4BGM9").Close();
			BGMManager.Close("4BGM9");
			// Loaded before the screen fade. The full-screen window uses the same (-54, 0), 428 by
			// 480 placement as "sayaka2", but without a SetFullScreen call. ScreenOutIM and
			// ScreenInIM bracket the playback.
			SilverVideo.Video.LoadB("teiden2");
			yield return null;
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			SystemWindowManager.ScreenOutIM();
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(-54, 0);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetWH(428, 480);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
			yield return null;
			SystemWindowManager.ScreenFadeInIM();
			yield return null;
			SilverVideo.Video.PlayB();
			yield return null;
			SystemWindowManager.ScreenFadeOutIM();
			yield return null;
			SystemWindowManager.ScreenInIM();
			Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
			yield return null;
			SilverVideo.Video.Unload();
			SystemManager.TimeWait(120);
			yield return null;
			SystemWindowManager.SetScreenFadeSpeed(1);
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			// Raises event 9 and polls once per frame until it reads false. The window closed and
			// "KAM_BATTING" destroyed afterwards are handled after that event.
			ScriptManager.EventCall(9);
			while (ScriptManager.GetEventState(9))
			{
				yield return null;
			}
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0000");
			yield return null;
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("KAM_BATTING");
			// MUNAKATA and KUSABI get face values for "VS970" and "VS972". KUSABI's values are
			// replaced later for "VS971", and SUMIO is added there.
			FaceManager.SetLockOnX("MUNAKATA", 70);
			FaceManager.SetLockOnY("MUNAKATA", 58);
			FaceManager.SetLockOnH("MUNAKATA", 98);
			FaceManager.SetLockOnW("MUNAKATA", 52);
			FaceManager.SetLockOnFlag("MUNAKATA", flag: true);
			FaceManager.SetLockOnWindow("MUNAKATA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnX("KUSABI", 164);
			FaceManager.SetLockOnY("KUSABI", 58);
			FaceManager.SetLockOnH("KUSABI", 98);
			FaceManager.SetLockOnW("KUSABI", 44);
			FaceManager.SetLockOnFlag("KUSABI", flag: true);
			FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			VisualSceneManager.Create("VS970");
			VisualSceneManager.OpenB("VS970");
			yield return null;
			// MN lines use UR_DL_UL_DR and KS lines use UL_DR_UR_DL. Consecutive KS lines keep the
			// order without a new call, and the order is reset to UL_DR_UR_DL after the last MN
			// line.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0000");
			yield return null;
			VisualSceneManager.CloseB("VS970");
			yield return null;
			VisualSceneManager.Destroy("VS970");
			VisualSceneManager.Create("VS972");
			VisualSceneManager.Open("VS972");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0010");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0020");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0020");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0030");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0040");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0040");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0050");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0050");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0060");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0060");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0070");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0070");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0080");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0080");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0090");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0090");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0100");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0100");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0110");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0110");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0120");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_MN_S4P09S07_0120");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			VisualSceneManager.CloseB("VS972");
			yield return null;
			VisualSceneManager.Destroy("VS972");
			// "SE_BATTING" goes through BGMManager and is torn down like a music track: stop,
			// close the instance, close the name.
			BGMManager.Get("SE_BATTING").Stop();
			BGMManager.Get("SE_BATTING").Close();
			BGMManager.Close("SE_BATTING");
			// Raises event 29 and blanks the screen. "VS971" is created and face values are set
			// meanwhile. The loop waits for event 29 to read false before the car sound starts and
			// the scene opens.
			ScriptManager.EventCall(29);
			SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
			SystemWindowManager.ScreenOutB();
			SystemManager.TimeWait(120);
			yield return null;
			FaceManager.SetLockOnX("KUSABI", 136);
			FaceManager.SetLockOnY("KUSABI", 30);
			FaceManager.SetLockOnH("KUSABI", 122);
			FaceManager.SetLockOnW("KUSABI", 52);
			FaceManager.SetLockOnX("SUMIO", 8);
			FaceManager.SetLockOnY("SUMIO", 26);
			FaceManager.SetLockOnH("SUMIO", 136);
			FaceManager.SetLockOnW("SUMIO", 68);
			FaceManager.SetLockOnFlag("SUMIO", flag: true);
			FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			VisualSceneManager.Create("VS971");
			while (ScriptManager.GetEventState(29))
			{
				yield return null;
			}
			SoundPlayer.PlayOnceSE("SE_CAR42", 1f, 1f);
			VisualSceneManager.SetAnimation("VS971", 0, 1);
			VisualSceneManager.Open("VS971");
			yield return null;
			MessageWindowManager.Speak("SRF_E2_S4P09S07_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0130");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0140");
			yield return null;
			// "VS971" fades out, switches to animation 0, fades in, then goes back to animation 1
			// the same way. For the one line in between, the message window is pinned at (16, 370)
			// with pseudo allocation and re-enabled afterwards.
			VisualSceneManager.FadeOut("VS971", 60, true);
			yield return null;
			VisualSceneManager.SetAnimation("VS971", 0, 0);
			VisualSceneManager.FadeIn("VS971", 60, true);
			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 370);
			MessageWindowManager.Speak("SRF_SM_S4P09S07_0000");
			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.FadeOut("VS971", 60, true);
			yield return null;
			VisualSceneManager.SetAnimation("VS971", 0, 1);
			VisualSceneManager.FadeIn("VS971", 60, true);
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S4P09S07_0150");
			yield return null;
			SystemWindowManager.SetScreenFadeSpeed(1);
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			// Sets the background to opaque black (RGBA 0, 0, 0, 1) while the screen is faded out
			// and before "VS971" closes.
			BackGroundManager.SetColor(new Color(0f, 0f, 0f, 1f));
			VisualSceneManager.CloseB("VS971");
			yield return null;
			VisualSceneManager.Destroy("VS971");
			FaceManager.SetLockOnFlag("MUNAKATA", flag: false);
			FaceManager.SetLockOnFlag("KUSABI", flag: false);
			FaceManager.SetLockOnFlag("SUMIO", flag: false);
			FaceContact.FaceRelease("KUSABI");
			FaceContact.FaceRelease("MUNAKATA");
			// Stops the car sound started when "VS971" opened.
			SoundPlayer.StopSE("SE_CAR42");
			BGMManager.Create("4BGM4");
			BGMManager.Get("4BGM4").Open();
			BGMManager.Get("4BGM4").BGM_FadeIn(300, 127);
			// "VS980" is pinned at (108, 10) with its frame hidden and no effects. At fade speed 3
			// the screen then fades in and out five times, ending faded out before "4BGM4" fades
			// and the scene closes.
			VisualSceneManager.Create("VS980");
			VisualSceneManager.SetAllocMode("VS980", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			VisualSceneManager.SetXY("VS980", 108, 10);
			VisualSceneManager.FrameHide("VS980");
			VisualSceneManager.SetFXPos("VS980", FilmWindowBase.FX_POS.FX_NONE);
			VisualSceneManager.OpenB("VS980");
			yield return null;
			SystemWindowManager.SetScreenFadeSpeed(3);
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			BGMManager.Get("4BGM4").FadeOut(120, 127);
			VisualSceneManager.CloseB("VS980");
			yield return null;
			VisualSceneManager.SetFXPos("VS980", FilmWindowBase.FX_POS.FX_AUTO);
			VisualSceneManager.SetAllocMode("VS980", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("VS980");
			BGMManager.Get("4BGM4").BGM_Stop();
			BGMManager.Get("4BGM4").Close();
			BGMManager.Close("4BGM4");
			// Ends the chapter, plays "film2" with SetFullScreen(1) (not the 2 used for
			// "sayaka2"), then clears the scenario.
			SystemWindowManager.ChapterEnd();
			yield return null;
			SilverVideo.Video.LoadB("film2");
			yield return null;
			SilverVideo.Video.SetFullScreen(1);
			SilverVideo.Video.PlayB();
			yield return null;
			SilverChapter.ChapterManager.ScenarioClear();
			yield return null;
		}
		// Every path ends here, including flag 1 values that match no branch, which only open the
		// room window before reaching this yield.
		yield return null;
	}
}
