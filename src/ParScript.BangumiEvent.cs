/*
 * Plays a multi-scene story sequence as a Unity coroutine and picks its path from the BANGUMI
 * value in FlagManager. Every path first opens the building and room 3D windows and shows the
 * subtitles. It then runs a path-specific chain of dialogue lines, window, music and visual-scene
 * calls, yielding one frame after almost every step. Paths 2 and 3 rewrite BANGUMI and call
 * another script event, so a later run of this method takes a different path; path 0 moves through
 * several locations and ends with yield break. Script event 56 is called and then polled until its
 * state clears, and the helper coroutines CameraLoop and VS820Anim are started and stopped by
 * reference within one path.
 */
using UnityEngine;
using System.Collections;

public partial class ParScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Runs as a coroutine started with StartCoroutine, so each yield return null gives up one
	/// frame. BANGUMI is read again at each test rather than stored once. Negative values take the
	/// event-56 wait, values above 4 take the plain fade, and neither matches a dialogue path, so
	/// only the shared building and room setup runs before the last yield.
	/// </summary>
	IEnumerator BangumiEvent()
	{
		// Sets the location for the opening building shot. Each later scene change calls
		// SetLocation again, and NO_LOCINFO fills all four slots while the screen is out between
		// locations.
		SystemWindowManager.SetLocation("_24_WARD", "AREA_A3", "_24_PRECINCT", "FELONIOUS_DPT_1");
		// 3D resources are created and later destroyed by name, so the string passed to CreateB
		// and Destroy must match. PAR__24_BUIL is swapped for PAR__24_ROOM once the subtitles have
		// been set.
		SolneVik.Window3DGeneric<int>.CreateB("PAR__24_BUIL");
		yield return null;
		// The 288 by 220 size is set after each CreateB plus one frame, in every scene this method
		// builds.
		Common.WindowGeneric<int>.SetWH(288, 220);
		yield return null;
		// Picks the opening. A value of 1 or below waits on event 56, 4 uses the long fade below,
		// and 2 or 3 take the plain fade-in.
		if (FlagManager.GetValue(FLAG.BANGUMI) <= 1)
		{
			// Event 56 is not called before this point in the method, so this loop only waits on a
			// state set elsewhere. It passes straight through when GetEventState returns false.
			while (ScriptManager.GetEventState(56))
			{
				yield return null;
			}
		}
		else if (FlagManager.GetValue(FLAG.BANGUMI) == 4)
		{
			// The fade frame is set to 480 for this one transition. The speed is set to 4 after
			// the fade call and one frame, and the same bracket wraps later fade-outs.
			SystemWindowManager.ScreenSetFadeFrame(480);
			SystemWindowManager.ScreenFadeInB();
			yield return null;
			SystemWindowManager.SetScreenFadeSpeed(4);
		}
		else
		{
			SystemWindowManager.ScreenFadeInB();
			yield return null;
		}
		// Camera track 0 plays from time 0 as the building window opens.
		SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		// Maps JIMAKU_LEFT to a left subtitle name. Any value not listed leaves jimakuLeft as
		// string.Empty, and that is passed on as it stands. For example, path 2 stores 79 before
		// calling event 10, so the next run picks JM81_1 here.
		string jimakuLeft = string.Empty;
		switch (FlagManager.GetValue(FLAG.JIMAKU_LEFT))
		{
		case 32:
			jimakuLeft = "JM61_1";
			break;
		case 34:
			jimakuLeft = "JM62_1";
			break;
		case 36:
			jimakuLeft = "JM63_1";
			break;
		case 40:
			jimakuLeft = "JM64_1";
			break;
		case 45:
			jimakuLeft = "JM66_1";
			break;
		case 54:
			jimakuLeft = "JM69_1";
			break;
		case 60:
			jimakuLeft = "JM71_1";
			break;
		case 67:
			jimakuLeft = "JM76_1";
			break;
		case 77:
			jimakuLeft = "JM80_1";
			break;
		case 79:
			jimakuLeft = "JM81_1";
			break;
		case 83:
			jimakuLeft = "JM83_1";
			break;
		case 88:
			jimakuLeft = "JM85_1";
			break;
		}
		// Same lookup for the right subtitle. Cases mostly pair as n on the left and n+1 on the
		// right (32 and 33 give JM61_1 and JM61_2), but 65, 69 and 74 exist only here. Path 2's
		// stored 80 picks JM81_2.
		string jimakuRight = string.Empty;
		switch (FlagManager.GetValue(FLAG.JIMAKU_RIGHT))
		{
		case 33:
			jimakuRight = "JM61_2";
			break;
		case 35:
			jimakuRight = "JM62_2";
			break;
		case 37:
			jimakuRight = "JM63_2";
			break;
		case 41:
			jimakuRight = "JM64_2";
			break;
		case 46:
			jimakuRight = "JM66_2";
			break;
		case 55:
			jimakuRight = "JM69_2";
			break;
		case 61:
			jimakuRight = "JM71_2";
			break;
		case 65:
			jimakuRight = "JM74_2";
			break;
		case 68:
			jimakuRight = "JM76_2";
			break;
		case 69:
			jimakuRight = "JM77_2";
			break;
		case 74:
			jimakuRight = "JM79_2";
			break;
		case 78:
			jimakuRight = "JM80_2";
			break;
		case 80:
			jimakuRight = "JM81_2";
			break;
		case 84:
			jimakuRight = "JM83_2";
			break;
		case 89:
			jimakuRight = "JM85_2";
			break;
		}
		// The third slot is fixed to JM64_3 and the fourth to JIMAKU_NODISP whatever the flags
		// hold; JIMAKU_NODISP is the name this method also passes for other slots it leaves
		// without a subtitle.
		JimakuManager.SetLocation(jimakuLeft, jimakuRight, "JM64_3", "JIMAKU_NODISP", true);
		yield return null;
		// Close comes before Destroy here and in every later scene swap in this method.
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("PAR__24_BUIL");
		SolneVik.Window3DGeneric<int>.CreateB("PAR__24_ROOM");
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 220);
		yield return null;
		Common.WindowGeneric<int>.Open();
		yield return null;
		// The room uses camera track 5, and every dialogue path below starts from this view.
		SolneVik.Window3DGeneric<int>.CameraPlay(5, 0.0f);
		// Path 0 is the longest. It runs room dialogue, headquarters, a video, and the snow tower
		// exterior and front, then leaves through yield break.
		if (FlagManager.GetValue(FLAG.BANGUMI) == 0)
		{
			// Each Speak is followed by a single frame yield. This method adds no other wait
			// between lines.
			MessageWindowManager.Speak("SRF_KS_S03P03S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P03S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P03S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P03S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P03S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P03S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P03S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P03S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P03S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P03S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P03S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P03S01_0000");
			yield return null;
			// The room window is closed, its resource destroyed and five faces released before
			// event 56 is called.
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("PAR__24_ROOM");
			FaceContact.FaceRelease("SUMIO");
			FaceContact.FaceRelease("KUSABI");
			FaceContact.FaceRelease("MORIKAWA");
			FaceContact.FaceRelease("HACHISUKA");
			FaceContact.FaceRelease("NAKATEGAWA");
			// Event 56 is called here and waited on further down. The music swap and the
			// headquarters resource creation in between run while it is active.
			ScriptManager.EventCall(56);
			// Teardown order used for every track: fade out, TimeWait, one frame, BGM_Stop, close
			// the instance, then BGMManager.Close by name. The next track is created and opened by
			// name before it plays. 3BGMC is never created in this method and is fetched as
			// already present.
			BGMManager.Get("3BGMC").FadeOut(30, 127);
			SystemManager.TimeWait(30);
			yield return null;
			BGMManager.Get("3BGMC").BGM_Stop();
			BGMManager.Get("3BGMC").Close();
			BGMManager.Close("3BGMC");
			BGMManager.Create("3BGM7");
			BGMManager.Get("3BGM7").Open();
			SystemWindowManager.SetLocation("_24_WARD", "AREA_A3", "_24_PRECINCT", "HEADQUARTERS");
			// Sets SAKAGUCHI's lock-on box (X 32, Y 150, H 80, W 34) before its flag and window.
			// The box is rewritten with new numbers before VS322 opens, and the flag is cleared
			// after VS322 is destroyed.
			FaceManager.SetLockOnX("SAKAGUCHI", 32);
			FaceManager.SetLockOnY("SAKAGUCHI", 150);
			FaceManager.SetLockOnH("SAKAGUCHI", 80);
			FaceManager.SetLockOnW("SAKAGUCHI", 34);
			FaceManager.SetLockOnFlag("SAKAGUCHI", true);
			FaceManager.SetLockOnWindow("SAKAGUCHI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			// The headquarters resource is created and sized while event 56 may still be active,
			// before the wait below.
			SolneVik.Window3DGeneric<int>.CreateB("PAR_SO_HONBU");
			yield return null;
			Common.WindowGeneric<int>.SetWH(288, 220);
			yield return null;
			// The headquarters window opens only once event 56 reports it has ended.
			while (ScriptManager.GetEventState(56))
			{
				yield return null;
			}
			Common.WindowGeneric<int>.Open();
			yield return null;
			// 3BGM7 was only opened above; it starts playing once the window is open.
			BGMManager.Get("3BGM7").BGM_Play();
			JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JM65_3", "JM65_4", true);
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P03S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S02_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P03S02_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S02_0020");
			yield return null;
			BGMManager.Get("3BGM7").FadeOut(30, 127);
			SystemManager.TimeWait(30);
			yield return null;
			BGMManager.Get("3BGM7").BGM_Stop();
			BGMManager.Get("3BGM7").Close();
			BGMManager.Close("3BGM7");
			BGMManager.Create("3BGM6");
			BGMManager.Get("3BGM6").Open();
			BGMManager.Get("3BGM6").BGM_Play();
			// The camera moves forward and TimeWait 180 runs before the window closes and the
			// visual scenes take over.
			SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);
			yield return null;
			SystemManager.TimeWait(180);
			yield return null;
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			// Face allocation for SUMIO and KUSABI is disabled and both are set to position 2 for
			// the VS320 stretch. Both are re-enabled just after VS320 is destroyed.
			FaceManager.FaceSetAllocMode("SUMIO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			FaceManager.FaceSetAllocMode("KUSABI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			FaceManager.FaceSetPosID("SUMIO", 2);
			FaceManager.FaceSetPosID("KUSABI", 2);
			VisualSceneManager.Create("VS320");
			VisualSceneManager.OpenB("VS320");
			yield return null;
			VisualSceneManager.SetAllocMode("VS320", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			// The re-allocation order is set before each speaker change. SG lines here take
			// DL_UR_DR_UL, and SM and KS lines take DR_UL_DL_UR.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0000");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_KS_S03P03S02_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S02_0030");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0010");
			yield return null;
			// VS321 is created, the order is set to UR_DL_UL_DR, then it opens. It is closed and
			// destroyed after one SG line while VS320 stays open.
			VisualSceneManager.Create("VS321");
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			VisualSceneManager.OpenB("VS321");
			yield return null;
			SystemManager.TimeWait(60);
			yield return null;
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0020");
			yield return null;
			VisualSceneManager.CloseB("VS321");
			yield return null;
			VisualSceneManager.Destroy("VS321");
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S03P03S02_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P03S02_0030");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0040");
			yield return null;
			// Music fades with 127 while VS320 fades over 60. VS320 is set back to
			// allocation-enabled before Destroy, undoing the disable set when it opened.
			BGMManager.Get("3BGM6").FadeOut(127, 127);
			VisualSceneManager.FadeOut("VS320", 60, true);
			yield return null;
			VisualSceneManager.CloseB("VS320");
			yield return null;
			VisualSceneManager.SetAllocMode("VS320", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("VS320");
			// The order goes back to UL_DR_UR_DL, the value this method sets after each
			// window-heavy stretch.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			FaceManager.FaceSetAllocMode("SUMIO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			FaceManager.FaceSetAllocMode("KUSABI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			// VS322 is created and faded to 0, then opened with allocation enabled. It is faded in
			// over 60 and set to allocation-disabled right after, so it is enabled only while it
			// opens.
			VisualSceneManager.Create("VS322");
			FaceManager.SetLockOnX("SAKAGUCHI", 64);
			FaceManager.SetLockOnY("SAKAGUCHI", 4);
			FaceManager.SetLockOnH("SAKAGUCHI", 210);
			FaceManager.SetLockOnW("SAKAGUCHI", 78);
			FaceManager.SetLockOnX("KOTOBUKI", 11);
			FaceManager.SetLockOnY("KOTOBUKI", 60);
			FaceManager.SetLockOnH("KOTOBUKI", 120);
			FaceManager.SetLockOnW("KOTOBUKI", 48);
			FaceManager.SetLockOnFlag("KOTOBUKI", true);
			FaceManager.SetLockOnWindow("KOTOBUKI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			VisualSceneManager.SetAllocMode("VS322", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.FadeOut("VS322", 0, true);
			VisualSceneManager.OpenB("VS322");
			yield return null;
			VisualSceneManager.FadeIn("VS322", 60, true);
			VisualSceneManager.SetAllocMode("VS322", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			// From here SG and KT lines alternate strictly, and each has its own order call:
			// DR_UL_DL_UR before SG and DL_UR_DR_UL before KT. A line added here needs its
			// matching order call.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0050");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KT_S03P03S02_0000");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0060");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KT_S03P03S02_0010");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0070");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KT_S03P03S02_0020");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0080");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KT_S03P03S02_0030");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0090");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KT_S03P03S02_0040");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0100");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KT_S03P03S02_0050");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0110");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KT_S03P03S02_0060");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0120");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KT_S03P03S02_0070");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0130");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KT_S03P03S02_0080");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0140");
			yield return null;
			MessageWindowManager.Speak("SRF_KE_S03P03S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0150");
			yield return null;
			VisualSceneManager.CloseB("VS322");
			yield return null;
			VisualSceneManager.Destroy("VS322");
			// Message windows go back to allocation-enabled and the order to UL_DR_UR_DL before
			// both lock-on flags are cleared.
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			FaceManager.SetLockOnFlag("KOTOBUKI", false);
			FaceManager.SetLockOnFlag("SAKAGUCHI", false);
			// The video window is kept out of allocation and placed at 80, 152 while it plays. It
			// is re-enabled after it closes.
			SilverVideo.Video.LoadB("dachi04");
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(80, 152);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.Open();
			yield return null;
			SilverVideo.Video.PlayB();
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			// 3BGM6 was faded out before the video and is faded back in with 1 as the headquarters
			// window reopens at view point 1, 0.
			BGMManager.Get("3BGM6").FadeIn(1, 127);
			SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);
			Common.WindowGeneric<int>.Open();
			yield return null;
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0160");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P03S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0170");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P03S02_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_SG_S03P03S02_0180");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P03S02_0020");
			yield return null;
			SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);
			yield return null;
			SystemManager.TimeWait(180);
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S02_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P03S02_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S02_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P03S02_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P03S02_0070");
			yield return null;
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			// KUSABI's lock-on box is rewritten for VS324, with negative X and Y passed as they
			// stand.
			BGMManager.Get("3BGM6").FadeOut(60, 127);
			FaceManager.SetLockOnX("KUSABI", -2);
			FaceManager.SetLockOnY("KUSABI", -4);
			FaceManager.SetLockOnH("KUSABI", 231);
			FaceManager.SetLockOnW("KUSABI", 123);
			FaceManager.SetLockOnFlag("KUSABI", true);
			FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			VisualSceneManager.Create("VS324");
			// VS324 is faded to 0 before it opens and faded in over 60 after. VS324 and the
			// message window both use PSEUDO allocation at fixed positions for its one line, then
			// both return to ENABLE before VS324 closes.
			VisualSceneManager.FadeOut("VS324", 0, true);
			yield return null;
			VisualSceneManager.SetAllocMode("VS324", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			VisualSceneManager.SetXY("VS324", 54, 104);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(64, 336);
			VisualSceneManager.Open("VS324");
			yield return null;
			VisualSceneManager.FadeIn("VS324", 60, true);
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P03S02_0060");
			yield return null;
			VisualSceneManager.SetAllocMode("VS324", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			FaceManager.SetLockOnFlag("KUSABI", false);
			VisualSceneManager.CloseB("VS324");
			yield return null;
			VisualSceneManager.Destroy("VS324");
			// Four faces are released and event 56 is called again. 3BGM6 teardown, screen-out and
			// destroying PAR_SO_HONBU all run before the wait below.
			FaceContact.FaceRelease("SAKAGUCHI");
			FaceContact.FaceRelease("KOUSAKA");
			FaceContact.FaceRelease("SUMIO");
			FaceContact.FaceRelease("KUSABI");
			ScriptManager.EventCall(56);
			BGMManager.Get("3BGM6").BGM_Stop();
			BGMManager.Get("3BGM6").Close();
			BGMManager.Close("3BGM6");
			SystemWindowManager.ScreenOut();
			SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
			SolneVik.Window3DGeneric<int>.Destroy("PAR_SO_HONBU");
			// The mini-map steps start only after event 56 has ended.
			while (ScriptManager.GetEventState(56))
			{
				yield return null;
			}
			// Each MiniMap call gets its own order first, and the order is reset to UL_DR_UR_DL
			// after the pair.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MiniMapWindowManager.MiniMap(MapDefine.eMap._07);
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MiniMapWindowManager.MiniMap(MapDefine.eMap._20);
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			BGMManager.Create("3BGME");
			BGMManager.Get("3BGME").Open();
			// 3BGME fades in with 720 while the screen comes in on the snow tower.
			BGMManager.Get("3BGME").BGM_FadeIn(720, 127);
			SystemWindowManager.SetLocation("_24_WARD", "AREA_A4", "_SNOW_TOWER", "NO_LOCINFO");
			SystemWindowManager.ScreenIn();
			SolneVik.Window3DGeneric<int>.CreateB("PAR_SNOW_TOWER");
			yield return null;
			Common.WindowGeneric<int>.SetWH(288, 220);
			yield return null;
			Common.WindowGeneric<int>.Open();
			yield return null;
			SolneVik.Window3DGeneric<int>.CameraPlay(1, 0.0f);
			JimakuManager.SetLocation("JM66_1", "JM66_2", "JM66_3", "JM66_4", true);
			yield return null;
			// The IEnumerator is kept in a local so StopCoroutine can stop this exact CameraLoop
			// instance later, since StopCoroutine(IEnumerator) needs the reference that was
			// started.
			IEnumerator cameraLoop = CameraLoop();
			StartCoroutine(cameraLoop);
			// Waits frame by frame until the 3D window's frame counter reaches 1700. If the
			// counter never reaches it, the coroutine stays in this loop.
			while (SolneVik.Window3DGeneric<int>.GetFrame() < 1700)
			{
				yield return null;
			}
			// SUMIO's face is disabled for this one line only and set back to normal right after.
			FaceManager.SetFaceMode("SUMIO", FaceManager.FACE_MODE.FACE_DISABLE);
			MessageWindowManager.Speak("SRF_SM_S03P04S01_0000");
			yield return null;
			FaceManager.SetFaceMode("SUMIO", FaceManager.FACE_MODE.FACE_NORMAL);
			SystemManager.TimeWait(60);
			yield return null;
			// CameraLoop is stopped before track 0 plays. The window then stays open until
			// IsCameraMove returns false.
			StopCoroutine(cameraLoop);
			SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);
			while (SolneVik.Window3DGeneric<int>.IsCameraMove())
			{
				yield return null;
			}
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			// KUSABI and SUMIO both get lock-on boxes for VS410, and both flags are cleared once
			// VS410 is destroyed.
			FaceManager.SetLockOnX("KUSABI", 2);
			FaceManager.SetLockOnY("KUSABI", 199);
			FaceManager.SetLockOnH("KUSABI", 128);
			FaceManager.SetLockOnW("KUSABI", 48);
			FaceManager.SetLockOnFlag("KUSABI", true);
			FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnX("SUMIO", 65);
			FaceManager.SetLockOnY("SUMIO", 254);
			FaceManager.SetLockOnH("SUMIO", 92);
			FaceManager.SetLockOnW("SUMIO", 38);
			FaceManager.SetLockOnFlag("SUMIO", true);
			FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			VisualSceneManager.Create("VS410");
			VisualSceneManager.Open("VS410");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P04S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P04S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P04S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P04S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P04S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P04S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P04S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P04S01_0030");
			yield return null;
			VisualSceneManager.CloseB("VS410");
			yield return null;
			VisualSceneManager.Destroy("VS410");
			FaceManager.SetLockOnFlag("KUSABI", false);
			FaceManager.SetLockOnFlag("SUMIO", false);
			// Here the tower resource is destroyed and event 56 is called during the 60 fade,
			// before 3BGME is stopped.
			BGMManager.Get("3BGME").FadeOut(60, 127);
			SolneVik.Window3DGeneric<int>.Destroy("PAR_SNOW_TOWER");
			ScriptManager.EventCall(56);
			SystemManager.TimeWait(60);
			yield return null;
			BGMManager.Get("3BGME").BGM_Stop();
			BGMManager.Get("3BGME").Close();
			BGMManager.Close("3BGME");
			BGMManager.Create("3BGM0");
			BGMManager.Get("3BGM0").Open();
			SystemWindowManager.SetLocation("_24_WARD", "AREA_A4", "_SNOW_TOWER", "INFORMATION");
			SolneVik.Window3DGeneric<int>.CreateB("PAR_SNOW_FRONT");
			yield return null;
			// Camera field 1024, view point 0, 0 and advance settings 3, 0, 0 are applied to
			// PAR_SNOW_FRONT before the event-56 wait, so the window opens with them in place.
			SolneVik.Window3DGeneric<int>.CameraSetField(1024);
			Common.WindowGeneric<int>.SetWH(288, 220);
			yield return null;
			SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 0);
			SolneVik.Window3DGeneric<int>.SetAdvanceEnabled("PAR_SNOW_FRONT", 3, 0, 0);
			while (ScriptManager.GetEventState(56))
			{
				yield return null;
			}
			Common.WindowGeneric<int>.Open();
			yield return null;
			BGMManager.Get("3BGM0").BGM_Play();
			JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JM67_3", "JM67_4", true);
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P04S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P04S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P04S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P04S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P04S01_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P04S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P04S01_0080");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P04S01_0070");
			yield return null;
			// Path 0 ends by clearing FLAG_ID_OP_ENTRY_OK and setting TABLET to 2. SUMIO gets
			// event id 59 and KUSABI 60, both with stay view point -2, and then the menu is
			// enabled; BANGUMI is left unchanged.
			FlagManager.SetFlag(FlagManager.FLAG_ID.FLAG_ID_OP_ENTRY_OK, false);
			FlagManager.SetValue(FLAG.TABLET, 2);
			FaceContact.SetStayViewPoint("SUMIO", -2);
			FaceContact.EventId("SUMIO", 59);
			FaceContact.SetStayViewPoint("KUSABI", -2);
			FaceContact.EventId("KUSABI", 60);
			SilverMenu.Menu.OperateEnableB(null);
			yield return null;
			// yield break ends the coroutine here, so path 0 never reaches the shared last yield.
			yield break;
		}
		// Path 1 stays in the room. After the dialogue it stops 3BGM4, resets the camera and
		// reopens the room for menu control, without changing BANGUMI.
		if (FlagManager.GetValue(FLAG.BANGUMI) == 1)
		{
			MessageWindowManager.Speak("SRF_MR_S03P06S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P06S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P06S02_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P06S02_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P06S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P06S02_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P06S02_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P06S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P06S02_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P06S02_0010");
			yield return null;
			FaceContact.FaceRelease("HACHISUKA");
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			// 3BGM4 is never created in this method and is fetched as already present. Its
			// teardown follows the usual order.
			BGMManager.Get("3BGM4").FadeOut(30, 127);
			SystemManager.TimeWait(30);
			yield return null;
			BGMManager.Get("3BGM4").BGM_Stop();
			BGMManager.Get("3BGM4").Close();
			BGMManager.Close("3BGM4");
			// View point 0, 2, field 1024 and advance 0, 1, 0 are applied to PAR__24_ROOM, which
			// stays loaded in this path, before the window reopens.
			SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 2);
			SolneVik.Window3DGeneric<int>.CameraSetField(1024);
			SolneVik.Window3DGeneric<int>.SetAdvanceEnabled("PAR__24_ROOM", 0, 1, 0);
			Common.WindowGeneric<int>.Open();
			yield return null;
			SilverMenu.Menu.OperateEnableB(null);
			yield return null;
		}
		else if (FlagManager.GetValue(FLAG.BANGUMI) == 2)
		{
			// Path 2 plays two dialogue scenes in the room, then the road sequence. It ends by
			// setting the subtitle flags and BANGUMI to 3, then calls event 10.
			MessageWindowManager.Speak("SRF_NK_S03P08S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P08S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P08S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P08S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P08S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P08S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P08S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P08S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P08S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P08S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P08S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P08S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P08S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P08S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P08S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P08S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0020");
			yield return null;
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			// Only the last location slot changes and the camera moves to view point 1, 0; the
			// room resource stays loaded.
			SystemWindowManager.SetLocation("_24_WARD", "AREA_A3", "_24_PRECINCT", "FELONIOUS_DPT_2");
			SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);
			Common.WindowGeneric<int>.Open();
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0080");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0090");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0100");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0110");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0080");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0120");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0090");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0130");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0100");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0140");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0110");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0150");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0120");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0160");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0130");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0170");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0140");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0180");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0150");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0190");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0160");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0200");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0170");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0210");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0180");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0220");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0190");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0230");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0200");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0240");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S01_0210");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P08S01_0250");
			yield return null;
			// 3BGM9 starts a 60 fade before the window closes, and is stopped only after the long
			// screen fade-out.
			BGMManager.Get("3BGM9").FadeOut(60, 127);
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("PAR__24_ROOM");
			FaceContact.FaceRelease("KUSABI");
			FaceContact.FaceRelease("KOUSAKA");
			FaceContact.FaceRelease("NAKATEGAWA");
			FaceContact.FaceRelease("MORIKAWA");
			FaceContact.FaceRelease("HACHISUKA");
			// The same 480 fade-frame bracket as the opening, here around a fade-out, with the
			// speed set to 4 afterward.
			SystemWindowManager.ScreenSetFadeFrame(480);
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			SystemWindowManager.SetScreenFadeSpeed(4);
			BGMManager.Get("3BGM9").BGM_Stop();
			BGMManager.Get("3BGM9").Close();
			BGMManager.Close("3BGM9");
			SystemWindowManager.SetLocation("_24_WARD", "AREA_A4", "ROUTE_4", "NO_LOCINFO");
			yield return null;
			// SE_KOUTU goes through BGMManager like the music tracks. It is opened here and faded
			// in over 60 once VS820 is open.
			BGMManager.Create("SE_KOUTU");
			BGMManager.Get("SE_KOUTU").Open();
			VisualSceneManager.Create("VS820");
			// VS820 is set up before VS820Anim starts and before it opens. Indices 0 to 4 get
			// animations, and fixed sizes are 1536 by 768 for 0 and 4, and 288, 1152 and 768 wide
			// for 1, 2 and 3.
			VisualSceneManager.WindowAdjustTexSize("VS820", 1);
			VisualSceneManager.SetAnimation("VS820", 0, 1);
			VisualSceneManager.SetAnimation("VS820", 1, 4);
			VisualSceneManager.SetAnimation("VS820", 2, 2);
			VisualSceneManager.SetAnimation("VS820", 3, 3);
			VisualSceneManager.SetAnimation("VS820", 4, 0);
			VisualSceneManager.SetFixSize("VS820", 0, 1536f, 768f);
			VisualSceneManager.SetFixSize("VS820", 4, 1536f, 768f);
			VisualSceneManager.SetFixSize("VS820", 1, 288f, 768f);
			VisualSceneManager.SetFixSize("VS820", 2, 1152f, 768f);
			VisualSceneManager.SetFixSize("VS820", 3, 768f, 768f);
			IEnumerator scrollVS820 = VS820Anim();
			StartCoroutine(scrollVS820);
			VisualSceneManager.Open("VS820");
			yield return null;
			BGMManager.Get("SE_KOUTU").FadeIn(60, 127);
			SystemWindowManager.ScreenFadeIn();
			yield return null;
			// The positions are kept in flags rather than locals, so code outside this method can
			// read them while the loop runs. TIMER counts from 0 to 600 in steps of one per frame,
			// so the loop lasts 600 frames.
			FlagManager.SetValue(FLAG.TIMER, 0);
			FlagManager.SetValue(FLAG.IMAGE_0_ANIM_POS, 256);
			FlagManager.SetValue(FLAG.IMAGE_1_ANIM_POS, 256);
			FlagManager.SetValue(FLAG.IMAGE_2_ANIM_POS, 0);
			while (FlagManager.GetValue(FLAG.TIMER) < 600)
			{
				// IMAGE_0 drops by IMAGE_0_ANIM_VEC each frame, a flag this method never sets.
				FlagManager.SetValue(FLAG.IMAGE_0_ANIM_POS, FlagManager.GetValue(FLAG.IMAGE_0_ANIM_POS) - FlagManager.GetValue(FLAG.IMAGE_0_ANIM_VEC));
				// IMAGE_1 and IMAGE_2 feed each other, and IMAGE_2 uses the new IMAGE_1 before any
				// wrap. Starting from 256 and 0: frame 1 gives 256, 256; frame 2 gives 0, 256;
				// frame 3 gives -256 and 0, then IMAGE_1 wraps to 320; frame 4 gives 320, 320.
				FlagManager.SetValue(FLAG.IMAGE_1_ANIM_POS, FlagManager.GetValue(FLAG.IMAGE_1_ANIM_POS) - FlagManager.GetValue(FLAG.IMAGE_2_ANIM_POS));
				FlagManager.SetValue(FLAG.IMAGE_2_ANIM_POS, FlagManager.GetValue(FLAG.IMAGE_2_ANIM_POS) + FlagManager.GetValue(FLAG.IMAGE_1_ANIM_POS));
				// Wraps are checked after all three updates. A value under -200 jumps to 320, and
				// IMAGE_2 above 320 jumps to -200.
				if (FlagManager.GetValue(FLAG.IMAGE_0_ANIM_POS) < (-200))
				{
					FlagManager.SetValue(FLAG.IMAGE_0_ANIM_POS, 320);
				}
				if (FlagManager.GetValue(FLAG.IMAGE_1_ANIM_POS) < (-200))
				{
					FlagManager.SetValue(FLAG.IMAGE_1_ANIM_POS, 320);
				}
				if (FlagManager.GetValue(FLAG.IMAGE_2_ANIM_POS) > 320)
				{
					FlagManager.SetValue(FLAG.IMAGE_2_ANIM_POS, -200);
				}
				FlagManager.SetValue(FLAG.TIMER, FlagManager.GetValue(FLAG.TIMER) + 1);
				yield return null;
			}
			// VS820 is closed before its animation coroutine is stopped and before it is
			// destroyed.
			VisualSceneManager.CloseB("VS820");
			yield return null;
			StopCoroutine(scrollVS820);
			VisualSceneManager.Destroy("VS820");
			SystemWindowManager.ScreenSetFadeFrame(480);
			BGMManager.Get("SE_KOUTU").FadeOut(420, 127);
			SystemWindowManager.ScreenFadeOutB();
			yield return null;
			SystemWindowManager.SetScreenFadeSpeed(4);
			BGMManager.Get("SE_KOUTU").Stop();
			BGMManager.Get("SE_KOUTU").Close();
			BGMManager.Close("SE_KOUTU");
			// Three frames pass after SE_KOUTU is closed before 3BGM9 is created again.
			yield return null;
			yield return null;
			yield return null;
			BGMManager.Create("3BGM9");
			BGMManager.Get("3BGM9").Open();
			// Stores 79 and 80 so the next run maps them to JM81_1 and JM81_2. It also sets
			// BANGUMI to 3, so that run takes path 3 after the plain fade-in. Event 10 is called
			// last, once the flags are in place.
			FlagManager.SetValue(FLAG.JIMAKU_LEFT, 79);
			FlagManager.SetValue(FLAG.JIMAKU_RIGHT, 80);
			FlagManager.SetValue(FLAG.BANGUMI, 3);
			BGMManager.Get("3BGM9").BGM_FadeIn(720, 127);
			ScriptManager.EventCall(10);
		}
		else if (FlagManager.GetValue(FLAG.BANGUMI) == 3)
		{
			// Path 3 runs room dialogue and tears down 3BGM9. It then sets BANGUMI back to 1 and
			// calls event 46, so a following run takes the event-56 wait and path 1.
			MessageWindowManager.Speak("SRF_KS_S03P08S03_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P08S03_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P08S03_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S03_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P08S03_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S03_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P08S03_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S03_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P08S03_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S03_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P08S03_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S03_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P08S03_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P08S03_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P08S03_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P08S03_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P08S03_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P08S03_0060");
			yield return null;
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("PAR__24_ROOM");
			FaceContact.FaceRelease("KUSABI");
			FaceContact.FaceRelease("NAKATEGAWA");
			FaceContact.FaceRelease("MORIKAWA");
			FaceContact.FaceRelease("HACHISUKA");
			BGMManager.Get("3BGM9").FadeOut(30, 127);
			SystemManager.TimeWait(30);
			yield return null;
			BGMManager.Get("3BGM9").BGM_Stop();
			BGMManager.Get("3BGM9").Close();
			BGMManager.Close("3BGM9");
			// Event 56 is called here, but this path does not wait for it before moving on.
			ScriptManager.EventCall(56);
			BGMManager.Create("3BGM3");
			BGMManager.Get("3BGM3").Open();
			FlagManager.SetValue(FLAG.BANGUMI, 1);
			BGMManager.Get("3BGM3").BGM_FadeIn(720, 127);
			ScriptManager.EventCall(46);
		}
		else if (FlagManager.GetValue(FLAG.BANGUMI) == 4)
		{
			// Path 4 follows the long opening fade. It runs room dialogue, event 56 and two
			// mini-map steps, then the shed exterior and room, and ends under menu control.
			MessageWindowManager.Speak("SRF_NK_S03P09S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P09S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P09S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P09S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P09S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P09S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P09S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_HS_S03P09S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P09S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P09S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P09S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P09S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P09S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P09S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P09S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P09S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_MR_S03P09S01_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P09S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_NK_S03P09S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P09S01_0020");
			yield return null;
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("PAR__24_ROOM");
			FaceContact.FaceRelease("KUSABI");
			FaceContact.FaceRelease("NAKATEGAWA");
			FaceContact.FaceRelease("MORIKAWA");
			FaceContact.FaceRelease("HACHISUKA");
			ScriptManager.EventCall(56);
			SystemWindowManager.ScreenOut();
			SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
			BGMManager.Create("3BGM0");
			BGMManager.Get("3BGM0").Open();
			while (ScriptManager.GetEventState(56))
			{
				yield return null;
			}
			// The order values differ from path 0's mini-map pair, and two frames pass after each
			// map here instead of one.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_DL_UR_UL);
			MiniMapWindowManager.MiniMap(MapDefine.eMap._07);
			yield return null;
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
			MiniMapWindowManager.MiniMap(MapDefine.eMap._24);
			yield return null;
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			SystemWindowManager.ScreenIn();
			SystemWindowManager.SetLocation("_24_WARD", "AREA_D2", "SHED_YUKIMURA", "ENTRANCE_SHOW_ROOM");
			SolneVik.Window3DGeneric<int>.CreateB("PAR_YUKI_SOUKO");
			yield return null;
			Common.WindowGeneric<int>.SetWH(288, 220);
			yield return null;
			SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);
			Common.WindowGeneric<int>.Open();
			yield return null;
			BGMManager.Get("3BGM0").BGM_FadeIn(720, 127);
			// The left slot reuses JM66_1 from the snow tower scene, and the other three slots
			// take JM84 names.
			JimakuManager.SetLocation("JM66_1", "JM84_2", "JM84_3", "JM84_4", true);
			yield return null;
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			SolneVik.Window3DGeneric<int>.Destroy("PAR_YUKI_SOUKO");
			SolneVik.Window3DGeneric<int>.CreateB("PAR_SOUKO_ROOM");
			yield return null;
			Common.WindowGeneric<int>.SetWH(288, 220);
			yield return null;
			Common.WindowGeneric<int>.Open();
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P09S02_0000");
			yield return null;
			// Clears three flags and sets TABLET to 4. Advance 7, 2, 0 is applied to the room and
			// KUSABI gets event id 63 before control passes to the menu; BANGUMI stays 4.
			FlagManager.SetFlag(FlagManager.FLAG_ID.FLAG_ID_VS_FINGER, false);
			FlagManager.SetFlag(FlagManager.FLAG_ID.FLAG_ID_OP_STRING, false);
			FlagManager.SetFlag(FlagManager.FLAG_ID.FLAG_ID_VS_MAN, false);
			FlagManager.SetValue(FLAG.TABLET, 4);
			SolneVik.Window3DGeneric<int>.SetAdvanceEnabled("PAR_SOUKO_ROOM", 7, 2, 0);
			FaceContact.SetStayViewPoint("KUSABI", -2);
			FaceContact.EventId("KUSABI", 63);
			SilverMenu.Menu.SetViewPointSymbolDisp(7, 1);
			SilverMenu.Menu.OperateEnableB(null);
			yield return null;
		}
		// Reached by paths 1 to 4 and by any value that matches no path. Path 0 returns earlier.
		yield return null;
	}
}
