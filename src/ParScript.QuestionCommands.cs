/*
 * Builds a branching selection menu and the dialogue scenes its entries start, all driven by
 * FlagManager values. ChapterInit must run first: it sets up the menu, the face window and four
 * blocks of entries whose visibility and targets depend on flag values 9 to 12. The public CMD_
 * methods are what those entries name; most start a coroutine through CoroutineManager that blocks
 * menu input with OperateDisableB, plays lines, updates flags and unblocks input. Value 10
 * collects the bits set by the four CMD_PAR0000 commands and is reset to 0 by several other
 * commands. Value 11 collects bits that CheckGameEnd tests. Flags 3 and 4 are set by CMD_PAR0150AD
 * and gate the long scene in CMD_PAR0150B.
 */
using UnityEngine;
using SilverMenu;
using SolneVik;
using SilverR;
using SilverVideo;
using System.Collections;

public partial class ParScript : MonoBehaviour, ISilverChapter
{
	public void ChapterInit()
	{
		// Value 0 is the stage counter that GetGameStep compares against. It is copied from value
		// 2 here, and flag 2 is cleared only after that copy.
		FlagManager.SetValue(0, FlagManager.GetValue(2));
		FlagManager.SetFlag(2, false);
		SelectManager.Create();
		// The selection window is placed at 80,366 with size 484x84, and allocation and
		// reallocation are both enabled before any branch is added.
		SelectManager.SetXY(80, 366);
		SelectManager.SetWH(484, 84);
		SelectManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		SelectManager.SetReAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		// Adds four branches, each with argument 0.
		for (int i = 0; i < 4; i++)
		{
			SelectManager.AddBranch(0);
		}
		// The KUSABI face window is created and then placed at 52,254.
		FaceManager.Create("KUSABI");
		FaceManager.SetResFrameDisable(2011);
		FaceManager.SetXY("KUSABI", 52, 254);
		SilverRAppear.SysY();
		// Each of the next four rows ends with Pad and RowEnd and picks ToPara or End from flag
		// values in a fixed priority. For example, with value 11 nonzero and values 9, 10 and 12
		// all zero, rows one to three each pick ToPara(4), and row four picks ToPara(1).
		SilverRAppear.StoId("SRF_KS_S0320010");
		if (FlagManager.GetValue(11) != 0)
		{
			SilverRAppear.ToPara(4);
		}
		else
		{
			SilverRAppear.End();
		}
		SilverRAppear.Pad();
		SilverRAppear.RowEnd();
		// Row two: a nonzero value 12 wins over value 11, and End is used only when both are zero.
		if (FlagManager.GetValue(12) != 0)
		{
			SilverRAppear.ToPara(3);
		}
		else if (FlagManager.GetValue(11) != 0)
		{
			SilverRAppear.ToPara(4);
		}
		else
		{
			SilverRAppear.End();
		}
		SilverRAppear.Pad();
		SilverRAppear.RowEnd();
		// Row three: value 10 is tested first, then 12, then 11. Values 10 and 12 both lead to
		// ToPara(3).
		if (FlagManager.GetValue(10) != 0)
		{
			SilverRAppear.ToPara(3);
		}
		else if (FlagManager.GetValue(12) != 0)
		{
			SilverRAppear.ToPara(3);
		}
		else if (FlagManager.GetValue(11) != 0)
		{
			SilverRAppear.ToPara(4);
		}
		else
		{
			SilverRAppear.End();
		}
		SilverRAppear.Pad();
		SilverRAppear.RowEnd();
		// Row four never ends with End. It picks ToPara(3) only when values 9, 10 and 12 are all
		// nonzero, and otherwise ToPara(1).
		if (FlagManager.GetValue(9) != 0 && FlagManager.GetValue(10) != 0 && FlagManager.GetValue(12) != 0)
		{
			SilverRAppear.ToPara(3);
		}
		else
		{
			SilverRAppear.ToPara(1);
		}
		// Each entry is the sequence Sif, Add, optional NextArg, End, NextSel. The first arguments
		// of Sif (0, 9, 10, 12, 11) repeat the value indices tested in the rows above.
		SilverRAppear.StoP1();
		SilverRAppear.Sif(0, 1);
		SilverRAppear.Add("SRF_SM_S0320030");
		// NextArg pairs an index with the name of a public method of this class. Here the first
		// entry pairs -1 with CMD_PAR0110, and the others pair 0 to 3 with CMD_PAR0120 to
		// CMD_PAR0150.
		SilverRAppear.NextArg(-1, "CMD_PAR0110");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(9, 2);
		SilverRAppear.Add("SRF_SM_S0322000");
		SilverRAppear.NextArg(0, "CMD_PAR0120");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(10, 2);
		SilverRAppear.Add("SRF_SM_S0322010");
		SilverRAppear.NextArg(1, "CMD_PAR0130");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(12, 2);
		SilverRAppear.Add("SRF_SM_S0322020");
		SilverRAppear.NextArg(2, "CMD_PAR0140");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(11, 2);
		SilverRAppear.Add("SRF_SM_S0322030");
		SilverRAppear.NextArg(3, "CMD_PAR0150");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.EndP1();
		// The second block repeats the five entries of the first with a different opening text. It
		// has no NextArg, so none of its entries names a command.
		SilverRAppear.StoP2();
		SilverRAppear.Sif(0, 1);
		SilverRAppear.Add("SRF_SM_S0320020");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(9, 2);
		SilverRAppear.Add("SRF_SM_S0322000");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(10, 2);
		SilverRAppear.Add("SRF_SM_S0322010");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(12, 2);
		SilverRAppear.Add("SRF_SM_S0322020");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(11, 2);
		SilverRAppear.Add("SRF_SM_S0322030");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.EndP2();
		// The third block leaves out the Sif(9,2) entry. Its opening entry reuses index 0 with
		// CMD_PAR0120.
		SilverRAppear.StoP3();
		SilverRAppear.Sif(0, 1);
		SilverRAppear.Add("SRF_SM_S0320040");
		SilverRAppear.NextArg(0, "CMD_PAR0120");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(10, 2);
		SilverRAppear.Add("SRF_SM_S0322010");
		SilverRAppear.NextArg(1, "CMD_PAR0130");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(12, 2);
		SilverRAppear.Add("SRF_SM_S0322020");
		SilverRAppear.NextArg(2, "CMD_PAR0140");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(11, 2);
		SilverRAppear.Add("SRF_SM_S0322030");
		SilverRAppear.NextArg(3, "CMD_PAR0150");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.EndP3();
		// The fourth block leaves out the Sif(10,2) entry. Both its opening entry and its Sif(9,2)
		// entry pass 0 with CMD_PAR0120.
		SilverRAppear.StoP4();
		SilverRAppear.Sif(0, 1);
		SilverRAppear.Add("SRF_SM_S0320050");
		SilverRAppear.NextArg(0, "CMD_PAR0120");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(9, 2);
		SilverRAppear.Add("SRF_SM_S0322000");
		SilverRAppear.NextArg(0, "CMD_PAR0120");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(12, 2);
		SilverRAppear.Add("SRF_SM_S0322020");
		SilverRAppear.NextArg(2, "CMD_PAR0140");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.Sif(11, 2);
		SilverRAppear.Add("SRF_SM_S0322030");
		SilverRAppear.NextArg(3, "CMD_PAR0150");
		SilverRAppear.End();
		SilverRAppear.NextSel();
		SilverRAppear.EndP4();
	}

	public void CMD_PAR0110()
	{
		// Like the other public CMD_ wrappers, this only starts the coroutine and returns at once;
		// the scene then runs over later frames.
		CoroutineManager.StartCoroutine(this.CMD_PAR0110B());
	}

	private IEnumerator CMD_PAR0110B()
	{
		// Menu input stays blocked until OperateEnableB at the end, so the player cannot start
		// another command mid-scene.
		SilverMenu.Menu.OperateDisableB();
		MessageWindowManager.Speak("SRF_KS_S03P02M_0010");
		MessageWindowManager.Speak("SRF_KS_S03P02M_0020");
		MessageWindowManager.Speak("SRF_KS_S03P02M_0030");
		MessageWindowManager.Speak("SRF_KS_S03P02M_0040");
		// OpenYukiHome closes 3D_PAR if it is open, then fades in the PAR_YUKI_HOME view that the
		// following loop waits on.
		OpenYukiHome();
		// Waits until the 3D view opened by OpenYukiHome is closed by the player before the HPI window
		// is taken down.
		while (SolneVik.Window3DGeneric<int>.IsOpen("PAR_YUKI_HOME"))
		{
			yield return null;
		}
		// CloseHPI starts the HPIPSP fade-out and the music fade. The second loop then holds the
		// coroutine until HPIPSP is no longer open.
		CloseHPI();
		while (SolneVik.Window3DGeneric<int>.IsOpen("HPIPSP"))
		{
			yield return null;
		}
		// Setting value 10 to 0 clears every bit the CMD_PAR0000 commands set, so each of them
		// plays its first-time line again.
		FlagManager.SetValue(10, 0);
		LimitFlagManager.SetFlag(31556L, 11387L, true);
		SilverMenu.Menu.OperateEnableB();
		yield break;
	}

	public void CMD_PAR0120()
	{
		CoroutineManager.StartCoroutine(this.CMD_PAR0120B());
	}

	private IEnumerator CMD_PAR0120B()
	{
		SilverMenu.Menu.OperateDisableB();
		// Bit 1 is ORed into value 11, keeping its other bits. A nonzero value 11 changes rows one
		// to three of ChapterInit; CheckGameEnd does not test bit 1.
		FlagManager.SetValue(11, FlagManager.GetValue(11) | 1);
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0010");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0010");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0020");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0020");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0030");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0030");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0040");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0040");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0050");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0050");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0060");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0060");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0070");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0070");
		// Waits the 30 frames of FadeOut before the dialogue resumes. This uses the component's
		// own StartCoroutine rather than CoroutineManager.
		yield return StartCoroutine(FadeOut());
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0080");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0080");
		SilverMenu.Menu.CameraDefaultDirection();
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0090");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0090");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0100");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0100");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0110");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0120");
		// The body animation fades out before EP3 appears. BASE_S is created and faded in on top,
		// and is faded out and destroyed while EP3 stays and takes three SetAdvanceInfo calls
		// before it disappears and is destroyed.
		SolneVik.Window3DGeneric<int>.FadeOut("ANIM_BODY_KUSABI");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0130");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0110");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0140");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0120");
		SolneVik.Window3DGeneric<int>.Create("ANIM_KUSABI_EP3");
		SolneVik.Window3DGeneric<int>.Appear("ANIM_KUSABI_EP3");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0130");
		SolneVik.Window3DGeneric<int>.Create("ANIM_KUSABI_BASE_S");
		SolneVik.Window3DGeneric<int>.FadeIn("ANIM_KUSABI_BASE_S");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0140");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0150");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0150");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0160");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0160");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0170");
		SolneVik.Window3DGeneric<int>.FadeOut("ANIM_KUSABI_BASE_S");
		SolneVik.Window3DGeneric<int>.Destroy("ANIM_KUSABI_BASE_S");
		SolneVik.Window3DGeneric<int>.SetAdvanceInfo("ANIM_KUSABI_EP3", 1, 5);
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0170");
		SolneVik.Window3DGeneric<int>.SetAdvanceInfo("ANIM_KUSABI_EP3", 0, 2);
		SolneVik.Window3DGeneric<int>.SetAdvanceInfo("ANIM_KUSABI_EP3", 2, 10);
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0180");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0180");
		SolneVik.Window3DGeneric<int>.Disappear("ANIM_KUSABI_EP3");
		SolneVik.Window3DGeneric<int>.Destroy("ANIM_KUSABI_EP3");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0190");
		MessageWindowManager.Speak("SRF_KS_S03P02S01_0190");
		MessageWindowManager.Speak("SRF_SM_S03P02S01_0200");
		SystemManager.TimeWait(30);
		// The coroutine waits for the 3BGM2 fade (30, 1f) to finish. Only then is the track
		// stopped, its instance closed and its name closed in BGMManager, in that order.
		yield return StartCoroutine(BGMManager.Get("3BGM2").BGM_FadeOutCoroutine(30, 1f));
		BGMManager.Get("3BGM2").BGM_Stop();
		BGMManager.Get("3BGM2").Close();
		BGMManager.Close("3BGM2");
		// At step 10 the first CameraDirectionEnable call runs. The second call follows in every
		// case, so at step 10 both are applied in turn.
		if (GetGameStep(10))
		{
			SilverMenu.Menu.CameraDirectionEnable(true, false, true, false);
		}
		SilverMenu.Menu.CameraDirectionEnable(false, true, false, false);
		SilverMenu.Menu.OperateEnableB();
		yield break;
	}

	public void CMD_PAR0130()
	{
		CoroutineManager.StartCoroutine(this.CMD_PAR0130B());
	}

	private IEnumerator CMD_PAR0130B()
	{
		SilverMenu.Menu.OperateDisableB();
		yield return null;
		// Flag 0 picks which of two lines is spoken. One-frame yields separate the disable, the
		// line and the enable.
		if (FlagManager.GetFlag(0))
		{
			MessageWindowManager.Speak("SRF_SM_S03APPEND_0010");
			yield return null;
		}
		else
		{
			MessageWindowManager.Speak("SRF_SM_S03APPEND_0000");
			yield return null;
		}
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	public void CMD_PAR0140()
	{
		CoroutineManager.StartCoroutine(this.CMD_PAR0140B());
	}

	private IEnumerator CMD_PAR0140B()
	{
		// Same shape as the other short commands: disable input, yield a frame, speak one fixed
		// line, yield, enable input.
		SilverMenu.Menu.OperateDisableB();
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S03APPEND_0020");
		yield return null;
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator CMD_PAR0140AB()
	{
		// Same shape as CMD_PAR0140B, but with a different line.
		SilverMenu.Menu.OperateDisableB();
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03APPEND_0020");
		yield return null;
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	public void CMD_PAR0150()
	{
		CoroutineManager.StartCoroutine(this.CMD_PAR0150B());
	}

	private IEnumerator CMD_PAR0150B()
	{
		// The whole scene runs only when flags 3 and 4 are both set; CMD_PAR0150AD sets them.
		// Otherwise the coroutine ends at once without touching menu input.
		if (FlagManager.GetFlag(3) && FlagManager.GetFlag(4))
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			// The 3BGMD fade starts here. The track is stopped and closed only later, before the
			// video.
			BGMManager.Get("3BGMD").FadeOut(180, 127);
			// The message window switches to manual size so that SetSrfWinSize(156,70) below holds
			// during the face scene. The size returns to 288x128 before the video, and to
			// automatic size later.
			MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			// PAR_YUKI_HOME is destroyed here, so the view OpenYukiHome created does not survive
			// this scene.
			SolneVik.Window3DGeneric<int>.Destroy("PAR_YUKI_HOME");
			FaceManager.SetFaceMode("SUMIO", FaceManager.FACE_MODE.FACE_NORMAL);
			MessageWindowManager.SetSrfWinSize(156, 70);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(82, 218);
			// Both face scenes are created with allocation disabled and the same lock-on rect,
			// -9,-9,330,402. SUMIO locks to WINDOW_VISUAL and KUSABI to WINDOW_VISUAL2.
			VisualSceneManager.Create("FACE_SUMIO");
			VisualSceneManager.SetAllocMode("FACE_SUMIO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			VisualSceneManager.SetXY("FACE_SUMIO", 240, 62);
			FaceManager.SetLockOnFlag("SUMIO", true);
			FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnRect("SUMIO", -9f, -9f, 330f, 402f);
			VisualSceneManager.Create("FACE_KUSABI");
			VisualSceneManager.SetAllocMode("FACE_KUSABI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			VisualSceneManager.SetXY("FACE_KUSABI", 26, 314);
			FaceManager.SetLockOnFlag("KUSABI", true);
			FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL2);
			FaceManager.SetLockOnRect("KUSABI", -9f, -9f, 330f, 402f);
			// The FX position is set to the right before FACE_SUMIO opens and reset to FX_AUTO
			// before it is destroyed.
			VisualSceneManager.SetFXPos("FACE_SUMIO", FilmWindowBase.FX_POS.FX_RIGHT);
			VisualSceneManager.Open("FACE_SUMIO");
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0390");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0400");
			yield return null;
			VisualSceneManager.Open("FACE_KUSABI");
			MessageWindowManager.Speak("SRF_KS_S03P02S01_0370");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0410");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P02S01_0380");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0420");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P02S01_0390");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0430");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P02S01_0400");
			yield return null;
			// The video is loaded while the face dialogue is still up. It is only played after the
			// screen has been taken out and the video window reopened.
			SilverVideo.Video.LoadB("cut27");
			yield return null;
			VisualSceneManager.Close("FACE_SUMIO");
			VisualSceneManager.CloseB("FACE_KUSABI");
			yield return null;
			VisualSceneManager.SetFXPos("FACE_SUMIO", FilmWindowBase.FX_POS.FX_AUTO);
			VisualSceneManager.Destroy("FACE_SUMIO");
			VisualSceneManager.Destroy("FACE_KUSABI");
			SystemManager.TimeWait(60);
			yield return null;
			// Lock-on is switched off and window allocation re-enabled before the video. Both are
			// set again for VS211 afterwards.
			FaceManager.SetLockOnFlag("SUMIO", false);
			FaceManager.SetLockOnFlag("KUSABI", false);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			MessageWindowManager.SetSrfWinSize(288, 128);
			BGMManager.Get("3BGMD").BGM_Stop();
			BGMManager.Get("3BGMD").Close();
			BGMManager.Close("3BGMD");
			// The video window is placed at -54,0 with size 428x480 and opened between ScreenOutIM
			// and ScreenFadeInIM.
			SystemWindowManager.ScreenFadeOutIM();
			SystemWindowManager.ScreenOutIM();
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(-54, 0);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetWH(428, 480);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
			yield return null;
			SystemWindowManager.ScreenFadeInIM();
			yield return null;
			SilverVideo.Video.Play();
			yield return null;
			// Both loops end as soon as playback stops. The first also ends at frame 60, after
			// which the second waits for playback to end.
			while (SilverVideo.Video.IsPlay() && SilverVideo.Video.GetCurrentFrame() < 60)
			{
				yield return null;
			}
			while (SilverVideo.Video.IsPlay())
			{
				yield return null;
			}
			// The teardown mirrors the setup: fade out, screen in, close the video window, unload
			// the video, then fade back in.
			SystemWindowManager.ScreenFadeOutIM();
			yield return null;
			SystemWindowManager.ScreenInIM();
			Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
			yield return null;
			SilverVideo.Video.Unload();
			SystemWindowManager.ScreenFadeInIM();
			yield return null;
			BGMManager.Create("3BGM3");
			BGMManager.Get("3BGM3").Open();
			BGMManager.Get("3BGM3").BGM_Play();
			// VS211 opens with allocation enabled and is switched to disabled after one frame. It
			// is switched back to enabled just before it is destroyed.
			VisualSceneManager.Create("VS211");
			VisualSceneManager.SetAllocMode("VS211", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Open("VS211");
			yield return null;
			VisualSceneManager.SetAllocMode("VS211", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			// Lock-on boxes are set field by field: SUMIO at x 34, y 4, w 45, h 100, and KUSABI at
			// x 107, y 54, w 50, h 130, both on WINDOW_VISUAL.
			FaceManager.SetLockOnX("SUMIO", 34);
			FaceManager.SetLockOnY("SUMIO", 4);
			FaceManager.SetLockOnH("SUMIO", 100);
			FaceManager.SetLockOnW("SUMIO", 45);
			FaceManager.SetLockOnFlag("SUMIO", true);
			FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnX("KUSABI", 107);
			FaceManager.SetLockOnY("KUSABI", 54);
			FaceManager.SetLockOnH("KUSABI", 130);
			FaceManager.SetLockOnW("KUSABI", 50);
			FaceManager.SetLockOnFlag("KUSABI", true);
			FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			MessageWindowManager.SetSrfWinDefMaxSize();
			MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
			// The reallocation order alternates with the speaker. DR_UL_DL_UR is set before each
			// KS line and DL_UR_DR_UL before each SM line, and UL_DR_UR_DL is set after the last
			// line.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_KS_S03P02S01_0410");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0440");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_KS_S03P02S01_0420");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0450");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_KS_S03P02S01_0430");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0460");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_KS_S03P02S01_0440");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0470");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_KS_S03P02S01_0450");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0480");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_KS_S03P02S01_0460");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0490");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_KS_S03P02S01_0470");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0500");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			// 3BGM3 is faded twice, over 60 when VS211 closes and over 30 after event 56. It is
			// then stopped and closed.
			BGMManager.Get("3BGM3").FadeOut(60, 127);
			VisualSceneManager.CloseB("VS211");
			yield return null;
			VisualSceneManager.SetAllocMode("VS211", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("VS211");
			FaceManager.SetLockOnFlag("SUMIO", false);
			FaceManager.SetLockOnFlag("KUSABI", false);
			FaceContact.FaceRelease("SUMIO");
			FaceContact.FaceRelease("KUSABI");
			ScriptManager.EventCall(56);
			BGMManager.Get("3BGM3").FadeOut(30, 127);
			SystemManager.TimeWait(30);
			yield return null;
			BGMManager.Get("3BGM3").BGM_Stop();
			BGMManager.Get("3BGM3").Close();
			BGMManager.Close("3BGM3");
			// 3BGMC is opened, values 7, 8 and 9 are set to 40, 41 and 0, and the track fades in
			// over 720 before event 10 is called.
			BGMManager.Create("3BGMC");
			BGMManager.Get("3BGMC").Open();
			FlagManager.SetValue(7, 40);
			FlagManager.SetValue(8, 41);
			FlagManager.SetValue(9, 0);
			BGMManager.Get("3BGMC").BGM_FadeIn(720, 127);
			ScriptManager.EventCall(10);
		}
	}

	private IEnumerator CMD_PAR0150AB()
	{
		// Same one-line shape as CMD_PAR0140B, each with its own line.
		SilverMenu.Menu.OperateDisableB();
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03APPEND_0000");
		yield return null;
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator CMD_PAR0150AC()
	{
		SilverMenu.Menu.OperateDisableB();
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S03APPEND_0001");
		yield return null;
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator CMD_PAR0150AD()
	{
		// The camera direction is read separately for each test. Direction 1 sets flag 3 and
		// direction 3 sets flag 4, each with its own SetAdvanceEnabled on PAR_YUKI_HOME. Once both
		// flags are set, CMD_PAR0150B plays its scene. For any other direction only OperateEnableB
		// runs.
		if (SolneVik.Window3DGeneric<int>.GetCameraDirection() == 1)
		{
			FlagManager.SetFlag(3, true);
			SolneVik.Window3DGeneric<int>.SetAdvanceEnabled("PAR_YUKI_HOME", 2, 2, 1);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0580");
			yield return null;
		}
		if (SolneVik.Window3DGeneric<int>.GetCameraDirection() == 3)
		{
			FlagManager.SetFlag(4, true);
			SolneVik.Window3DGeneric<int>.SetAdvanceEnabled("PAR_YUKI_HOME", 5, 0, 1);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0590");
			yield return null;
		}
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	public void CMD_PAR0110A()
	{
		// At step 10 the first branch runs regardless of flag 6. Flag 6 is checked only otherwise,
		// and the third branch runs when neither holds. Both spoken branches reset value 10 to 0.
		if (GetGameStep(10))
		{
			SilverMenu.Menu.OperateDisableB();
			MessageWindowManager.Speak("SRF_KS_S03P02M_0050");
			MessageWindowManager.Speak("SRF_KS_S03P02M_0060");
			MessageWindowManager.Speak("SRF_KS_S03P02M_0070");
			FlagManager.SetValue(10, 0);
			SilverMenu.Menu.OperateEnableB();
		}
		else if (FlagManager.GetFlag(6))
		{
			CoroutineManager.StartCoroutine(this.CMD_PAR0110AC());
		}
		else
		{
			SilverMenu.Menu.OperateDisableB();
			MessageWindowManager.Speak("SRF_SM_S03P02M_0010");
			MessageWindowManager.Speak("SRF_SM_S03P02M_0020");
			MessageWindowManager.Speak("SRF_SM_S03P02M_0030");
			MessageWindowManager.Speak("SRF_SM_S03P02M_0040");
			FlagManager.SetValue(10, 0);
			SilverMenu.Menu.OperateEnableB();
		}
	}

	private IEnumerator CMD_PAR0110AC()
	{
		// Flag 6 is checked again inside the coroutine; when it is set, the coroutine only
		// disables input and yields one frame.
		if (FlagManager.GetFlag(6))
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
		}
	}

	public void CMD_PAR0110AA()
	{
		// Runs synchronously with no coroutine: input is blocked, one line is spoken and input is
		// unblocked in the same call.
		SilverMenu.Menu.OperateDisableB();
		MessageWindowManager.Speak("SRF_SM_S03APPEND_0100");
		SilverMenu.Menu.OperateEnableB();
	}

	public void CMD_PAR0110AB()
	{
		SilverMenu.Menu.OperateDisableB();
		MessageWindowManager.Speak("SRF_OP3_S03APPEND_0080");
		SilverMenu.Menu.OperateEnableB();
	}

	public void Event_0001()
	{
		// The view is built and faded in exactly as for CMD_PAR0110B, then a forced exit is
		// requested at once.
		OpenYukiHome();
		SolneVik.Window3DGeneric<int>.ForceExitRequest("PAR_YUKI_HOME");
	}

	private void OpenYukiHome()
	{
		// 3D_PAR is closed first, if it is open, before PAR_YUKI_HOME is created.
		if (Common.WindowGeneric<int>.IsOpen("3D_PAR"))
		{
			Common.WindowGeneric<int>.Close("3D_PAR");
		}
		SolneVik.Window3DGeneric<int>.Create("PAR_YUKI_HOME");
		SolneVik.Window3DGeneric<int>.SetXY("PAR_YUKI_HOME", 0, 0);
		SolneVik.Window3DGeneric<int>.SetWH("PAR_YUKI_HOME", 428, 480);
		// The camera gets zero rotations, with default and current direction both 3 and movement
		// disabled. CMD_PAR0150AD later reads the camera direction expecting 1 or 3.
		SolneVik.Window3DGeneric<int>.SetCameraRotateCount("PAR_YUKI_HOME", 0);
		SolneVik.Window3DGeneric<int>.SetCameraDefDir("PAR_YUKI_HOME", 3);
		SolneVik.Window3DGeneric<int>.SetCameraDirection("PAR_YUKI_HOME", 3);
		SolneVik.Window3DGeneric<int>.SetCameraMoveEnable("PAR_YUKI_HOME", false);
		SolneVik.Window3DGeneric<int>.SetPoint("PAR_YUKI_HOME", 0);
		// SetAllocMode and SetFocusMode take no window name, unlike the calls above.
		SolneVik.Window3DGeneric<int>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		SolneVik.Window3DGeneric<int>.SetFocusMode(SolneVik.Window3DGeneric<int>.FOCUS_MODE.FOCUS_ENABLE);
		// FadeInB comes last, after every setting, so the view appears already configured.
		SolneVik.Window3DGeneric<int>.FadeInB("PAR_YUKI_HOME");
	}

	private void CloseHPI()
	{
		// The forced exit is requested only when both windows are open; the fade-out is requested
		// whenever HPIPSP is open. The music fade and the 3D_PAR close run in every case.
		if (SolneVik.Window3DGeneric<int>.IsOpen("PAR_YUKI_HOME") && SolneVik.Window3DGeneric<int>.IsOpen("HPIPSP"))
		{
			SolneVik.Window3DGeneric<int>.ForceExitRequest("PAR_YUKI_HOME");
		}
		if (SolneVik.Window3DGeneric<int>.IsOpen("HPIPSP"))
		{
			SolneVik.Window3DGeneric<int>.FadeOutB("HPIPSP");
		}
		// The music fade and the closing of 3D_PAR run even when neither 3D window is open.
		BGMManager.Get("3BGM2").BGM_FadeOut(30, 1f);
		Common.WindowGeneric<int>.CloseB("3D_PAR");
	}

	public bool CheckGameEnd()
	{
		// True only when bits 2, 4, 8 and 16 of value 11 are all set; bit 1 is ignored. Value 30
		// or 31 gives true; 14 gives false because bit 16 is missing.
		return (FlagManager.GetValue(11) & 2) != 0 && (FlagManager.GetValue(11) & 4) != 0 && (FlagManager.GetValue(11) & 16) != 0 && (FlagManager.GetValue(11) & 8) != 0;
	}

	public void CMD_PAR0110AX()
	{
		CoroutineManager.StartCoroutine(this.CMD_PAR0110AXB());
	}

	private IEnumerator CMD_PAR0110AXB()
	{
		SilverMenu.Menu.OperateDisableB();
		// Waits for the 30-frame FadeOut before CloseHPI, then resets value 10 and calls event 11.
		// Unlike the other scenes, input is not re-enabled here.
		yield return CoroutineManager.StartCoroutine(FadeOut());
		CloseHPI();
		FlagManager.SetValue(10, 0);
		LimitFlagManager.SetFlag(12100L, 12000L, false);
		ScriptManager.EventCall(11);
		yield break;
	}

	public void CMD_PAR0000_001()
	{
		if ((FlagManager.GetValue(10) & 1) == 0)
		{
			CoroutineManager.StartCoroutine(this.CMD_PAR0000_001B());
		}
		else
		{
			SilverMenu.Menu.OperateDisableB();
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0500");
			SilverMenu.Menu.OperateEnableB();
		}
	}

	private IEnumerator CMD_PAR0000_001B()
	{
		// The bit is tested again when the coroutine runs, and is set only after a one-frame
		// yield. CMD_PAR0110B, CMD_PAR0110A and CMD_PAR0110AX clear it by zeroing value 10.
		if ((FlagManager.GetValue(10) & 1) == 0)
		{
			// Of the four commands, only this one cancels camera movement before blocking input.
			SilverMenu.Menu.CameraMoveCancel();
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			FlagManager.SetValue(10, FlagManager.GetValue(10) | 1);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0510");
			yield return null;
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
	}

	public void CMD_PAR0000_002()
	{
		if ((FlagManager.GetValue(10) & 2) == 0)
		{
			CoroutineManager.StartCoroutine(this.CMD_PAR0000_002B());
		}
		else
		{
			SilverMenu.Menu.OperateDisableB();
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0500");
			SilverMenu.Menu.OperateEnableB();
		}
	}

	private IEnumerator CMD_PAR0000_002B()
	{
		if ((FlagManager.GetValue(10) & 2) == 0)
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			FlagManager.SetValue(10, FlagManager.GetValue(10) | 2);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0520");
			yield return null;
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
	}

	public void CMD_PAR0000_003()
	{
		if ((FlagManager.GetValue(10) & 4) == 0)
		{
			CoroutineManager.StartCoroutine(this.CMD_PAR0000_003B());
		}
		else
		{
			SilverMenu.Menu.OperateDisableB();
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0500");
			SilverMenu.Menu.OperateEnableB();
		}
	}

	private IEnumerator CMD_PAR0000_003B()
	{
		if ((FlagManager.GetValue(10) & 4) == 0)
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			FlagManager.SetValue(10, FlagManager.GetValue(10) | 4);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0530");
			yield return null;
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
	}

	public void CMD_PAR0000_004()
	{
		if ((FlagManager.GetValue(10) & 8) == 0)
		{
			CoroutineManager.StartCoroutine(this.CMD_PAR0000_004B());
		}
		else
		{
			SilverMenu.Menu.OperateDisableB();
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0500");
			SilverMenu.Menu.OperateEnableB();
		}
	}

	private IEnumerator CMD_PAR0000_004B()
	{
		if ((FlagManager.GetValue(10) & 8) == 0)
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			FlagManager.SetValue(10, FlagManager.GetValue(10) | 8);
			MessageWindowManager.Speak("SRF_SM_S03P02S01_0540");
			yield return null;
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
	}

	/// <summary>
	/// True while the chapter's stage counter, value 0, stands at step.
	/// </summary>
	private bool GetGameStep(int step)
	{
		// Used for step 10 in CMD_PAR0120B and CMD_PAR0110A.
		return FlagManager.GetValue(0) == step;
	}

	/// <summary>
	/// Fades the screen out over 30 frames and ends once it is dark; the fade speed is then set
	/// back to 4, as after the other timed fades of the chapter.
	/// </summary>
	private IEnumerator FadeOut()
	{
		SystemWindowManager.ScreenSetFadeFrame(30);
		SystemWindowManager.ScreenFadeOut();
		// The loop waits one frame per fade frame, so its count must match the 30 passed to
		// ScreenSetFadeFrame.
		for (int i = 0; i < 30; i++)
		{
			yield return null;
		}
		SystemWindowManager.SetScreenFadeSpeed(4);
	}
}
