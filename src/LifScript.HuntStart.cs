/*
 * Three coroutine scene scripts stage windows, audio handles, location text and spoken lines, with
 * a yield return null between steps so each step gets its own turn from whatever drives the
 * enumerator. Each scene creates its resources by string key, opens them, runs its lines, then
 * closes them roughly in reverse order. Exec_SC_BAT and Exec_SC_24 each end by calling
 * ScriptManager.ExecFunc with a SilverFunction value, so the current script picks the next one at
 * its tail. The same string key must be used at Create, Get, Open, Close and Destroy, and
 * FaceManager lock-ons keyed by name are switched on before dialogue and off during teardown.
 * Exec_SC_START writes save and system flags, then branches on the stored map position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolneVik;

public partial class LifScript : MonoBehaviour , ISilverChapter
{
	/// <summary>
	/// Sets the common window to 288x232 and shrinks it to 288x150 before VS12 opens. It then runs
	/// eleven alternating pairs of lines, releases everything and hands off to SCHuntStart.
	/// </summary>
	public IEnumerator Exec_SC_BAT()
	{
		// The handle must exist before Get can return it. Every later Open, BGM_Play, FadeOut,
		// Stop and Close call here uses this same key.
		BGMManager.Create("SE_BATTING");
		BGMManager.Get("SE_BATTING").Open();
		// LIF_SC_BAT is destroyed only after the common window has closed during teardown.
		Window3DGeneric<int>.CreateB("LIF_SC_BAT");
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		VisualSceneManager.Create("VS12");
		// Fade speed 1 is set just before this fade-in, and the next step sets it to 4. Within
		// this method, the slower value applies only to this fade-in.
		SystemWindowManager.SetScreenFadeSpeed(1);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		SystemWindowManager.SetScreenFadeSpeed(4);
		// The fourth field is NO_LOCINFO here, and teardown sets all four fields to NO_LOCINFO.
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAC4", "S_HARAKIRIBC", "NO_LOCINFO");
		BGMManager.Get("SE_BATTING").BGM_Play();
		yield return null;
		Window3DGeneric<int>.CameraPlay(0, 0);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		SystemManager.TimeWait(30);
		yield return null;
		JimakuManager.SetLocation("S_SAME", "S4_3_2", "S2_2_3", "S4_3_4", true);
		yield return null;
        SystemManager.TimeWait(30);
        yield return null;

        // Each rectangle is given as X, Y, W, H. KUSABI spans x 168 to 207 (168+39) and y 61 to
        // 161; MUNAKATA spans x 81 to 118 (81+37) on the same rows, so the two do not overlap. The
        // flag is set after the rectangle and cleared once VS12 is destroyed.
        FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("KUSABI", 168);
        FaceManager.SetLockOnY("KUSABI", 61);
        FaceManager.SetLockOnW("KUSABI", 39);
        FaceManager.SetLockOnH("KUSABI", 100);
        FaceManager.SetLockOnFlag("KUSABI", true);
        FaceManager.SetLockOnWindow("MUNAKATA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("MUNAKATA", 81);
        FaceManager.SetLockOnY("MUNAKATA", 61);
        FaceManager.SetLockOnW("MUNAKATA", 37);
        FaceManager.SetLockOnH("MUNAKATA", 100);
        FaceManager.SetLockOnFlag("MUNAKATA", true);

        // Size changes the height from the 232 set earlier to 150 before VS12 opens.
        Common.WindowGeneric<int>.Size(288, 150);
        VisualSceneManager.OpenB("VS12");
	    yield return null;
        // Before each KS line the order is set to UL_DR_UR_DL, and before each MN line to
        // UR_DL_UL_DR. Line IDs step by 10 from 0000 to 0100, eleven pairs in all. A new line
        // needs its order call before Speak and a yield after it.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P04S03_0000");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P04S03_0000");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P04S03_0010");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P04S03_0010");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P04S03_0020");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P04S03_0020");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P04S03_0030");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P04S03_0030");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P04S03_0040");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P04S03_0040");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P04S03_0050");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P04S03_0050");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P04S03_0060");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P04S03_0060");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P04S03_0070");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P04S03_0070");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P04S03_0080");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P04S03_0080");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P04S03_0090");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P04S03_0090");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P04S03_0100");
	    yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P04S03_0100");
	    yield return null;

        // This resets the order to UL_DR_UR_DL after the last MN line, so the order left set
        // matches the one used first.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        SystemManager.TimeWait(60);
        yield return null;

        // VS12 is closed first and gets a yield before Destroy removes it.
        VisualSceneManager.CloseB("VS12");
        yield return null;
        VisualSceneManager.Destroy("VS12");
        FaceManager.SetLockOnFlag("KUSABI", false);
        FaceManager.SetLockOnFlag("MUNAKATA", false);
        // The sound fade starts while the window closes. Stop and Close come only after the screen
        // fade, so the fade has those steps to run.
        BGMManager.Get("SE_BATTING").FadeOut(60, 127);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        Window3DGeneric<int>.Destroy("LIF_SC_BAT");

        // All four location fields are cleared before the screen fades out.
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenFadeOutB();
		yield return null;
        BGMManager.Get("SE_BATTING").Stop();
        BGMManager.Get("SE_BATTING").Close();
        // The handle-level Stop and Close come before the manager-level Close, the reverse of
        // Create then Open.
        BGMManager.Close("SE_BATTING");

        // The hand-off to SCHuntStart comes after every resource this method created has been
        // closed or destroyed.
        ScriptManager.ExecFunc((int)SolneVik.Define.SilverFunction.SCHuntStart);
		yield return null;
	}

	/// <summary>
	/// Runs a two-part scene. The first part uses LIF_SC_24OUT_2 with 5BGM5; the second uses
	/// LIF_SC_24_2 with 5BGMT and the VS13 dialogue. It ends with a curtain close and a hand-off to
	/// SCHuntStart2.
	/// </summary>
	public IEnumerator Exec_SC_24()
	{
        Window3DGeneric<int>.CreateB("LIF_SC_24OUT_2");
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		// Both audio keys are opened up front. 5BGM5 plays in the first part and 5BGMT fades in
		// for the second; both stay open until the final teardown.
		BGMManager.Create("5BGM5");
		BGMManager.Get("5BGM5").Open();
		BGMManager.Create("5BGMT");
		BGMManager.Get("5BGMT").Open();
        SystemWindowManager.ScreenFadeInB();
		yield return null;
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAA3", "S_24PRECINCT", "NO_LOCINFO");
		BGMManager.Get("5BGM5").BGM_Play();
		// Camera 4 starts paused. The pause is lifted only after the JimakuManager step and a
		// TimeWait(180).
		Window3DGeneric<int>.CameraPlay(4, 0);
		Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.OpenB();

		yield return null;

		// The second set is created now but hidden with Visible 0. It is shown with Visible 1 only
		// after LIF_SC_24OUT_2 is destroyed, so it is already in place at the switch.
		Window3DGeneric<int>.CreateB("LIF_SC_24_2");
		yield return null;
		Window3DGeneric<int>.Visible("LIF_SC_24_2", 0);
		
		BGMManager.Create("5BGMT");
		BGMManager.Get("5BGMT").Open();
		
		SystemManager.TimeWait(30);
		yield return null;
		
		JimakuManager.SetLocation("S_SAME", "S5_1_2", "S5_1_3", "S5_1_4", false);
		yield return null;
		
		SystemManager.TimeWait(180);
		yield return null;
		
		Window3DGeneric<int>.CameraPause(false);
		
		SystemManager.TimeWait(600);
		yield return null;
		
		// 5BGM5 fades over 120 while the wait is 60, so the fade is still running when the window
		// closes. The handle is not stopped until final teardown.
		BGMManager.Get("5BGM5").FadeOut(120, 127);
		SystemManager.TimeWait(60);
		yield return null;
		
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		Window3DGeneric<int>.Destroy("LIF_SC_24OUT_2");
		// The fourth location field changes from NO_LOCINFO to S_FELONIOUSDPT1 as the scene moves
		// to the second set.
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAA3", "S_24PRECINCT", "S_FELONIOUSDPT1");
		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		BGMManager.Get("5BGMT").BGM_FadeIn(180, 127);
		Window3DGeneric<int>.Visible("LIF_SC_24_2", 1);
		Window3DGeneric<int>.CameraPlay(5, 0);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		
		// VS13 is created here, but it opens only after the common window closes and its texture
		// size, animation, alloc mode, XY and FX position are set.
		VisualSceneManager.Create("VS13");
		SystemManager.TimeWait(120);
		yield return null;
		
		Common.WindowGeneric<int>.CloseB();
		yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		// WindowAdjustTexSize and SetAnimation get the same index every time in this method: 1,
		// then 2, 5, 3, 4, then 1 again. Keep the two calls in step when changing one.
		VisualSceneManager.WindowAdjustTexSize("VS13", 1);
		VisualSceneManager.SetAnimation("VS13", 0, 1);
        // Pseudo alloc mode is set before the first open and stays until it is switched to
        // WINDOW_ALLOC_ENABLE just before the last close.
        VisualSceneManager.SetAllocMode("VS13", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
        // X 144 is half of the 288 width set for the common window.
        VisualSceneManager.SetXY("VS13", 144, 56);
        // FX_RIGHT is set before each OpenB of VS13. After each CloseB and one yield, it is reset
        // to FX_AUTO.
        VisualSceneManager.SetFXPos("VS13", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS13");
		
		yield return null;
		
		MessageWindowManager.Speak("SRF_NK_S05P05S01_0000");		
		yield return null;
		
		MessageWindowManager.Speak("SRF_NK_S05P05S01_0010");		
		yield return null;
		
		VisualSceneManager.CloseB("VS13");
        yield return null;
        VisualSceneManager.SetFXPos("VS13", FilmWindowBase.FX_POS.FX_AUTO);
		
		SystemManager.TimeWait(60);
		yield return null;
		
		VisualSceneManager.WindowAdjustTexSize("VS13", 2);
		VisualSceneManager.SetAnimation("VS13", 0, 2);
		// The impact sound plays four times in this method. Each time it is paired with a new
		// texture and animation index and the next spoken line.
		SoundPlayer.PlayOnceSE("SE_INPACTHIT1", 1, 1);
        VisualSceneManager.SetFXPos("VS13", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS13");

		yield return null;
		MessageWindowManager.Speak("SRF_NK_S05P05S01_0011");		
		yield return null;
		SystemManager.TimeWait(30);
		yield return null;
		
		// VS13 stays open here while the index changes to 5, 3 and then 4, with a 30 wait after
		// each line before the next impact.
		SoundPlayer.PlayOnceSE("SE_INPACTHIT1", 1, 1);
		
		VisualSceneManager.WindowAdjustTexSize("VS13", 5);
		VisualSceneManager.SetAnimation("VS13", 0, 5);
		
		MessageWindowManager.Speak("SRF_NK_S05P05S01_0012");		
		yield return null;
		SystemManager.TimeWait(30);
		yield return null;
		
		SoundPlayer.PlayOnceSE("SE_INPACTHIT1", 1, 1);
		
		VisualSceneManager.WindowAdjustTexSize("VS13", 3);
		VisualSceneManager.SetAnimation("VS13", 0, 3);
		
		MessageWindowManager.Speak("SRF_NK_S05P05S01_0013");		
		yield return null;
		SystemManager.TimeWait(30);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_INPACTHIT1", 1, 1);
		
		VisualSceneManager.WindowAdjustTexSize("VS13", 4);
		VisualSceneManager.SetAnimation("VS13", 0, 4);
		MessageWindowManager.Speak("SRF_NK_S05P05S01_0014");		
		yield return null;
		
		// This close and FX_AUTO reset mirror the earlier close, before VS13 reopens at index 1.
		VisualSceneManager.CloseB("VS13");
        yield return null;
        VisualSceneManager.SetFXPos("VS13", FilmWindowBase.FX_POS.FX_AUTO);
		SystemManager.TimeWait(30);
		yield return null;
		
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		VisualSceneManager.WindowAdjustTexSize("VS13", 1);
		VisualSceneManager.SetAnimation("VS13", 0, 1);
        VisualSceneManager.SetFXPos("VS13", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS13");
		
		yield return null;
		SystemManager.TimeWait(30);
		yield return null;
		
		MessageWindowManager.Speak("SRF_NK_S05P05S01_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_NK_S05P05S01_0030");
		yield return null;
		
        // MIKOSHIBA spans x 8 to 60 and y 8 to 138. SAKURA spans x 96 to 148 and y 50 to 167, so
        // the boxes do not overlap horizontally.
        FaceManager.SetLockOnWindow("MIKOSHIBA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("MIKOSHIBA", 8);
        FaceManager.SetLockOnY("MIKOSHIBA", 8);
        FaceManager.SetLockOnW("MIKOSHIBA", 52);
        FaceManager.SetLockOnH("MIKOSHIBA", 130);
        FaceManager.SetLockOnFlag("MIKOSHIBA", true);
        FaceManager.SetLockOnWindow("SAKURA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("SAKURA", 96);
        FaceManager.SetLockOnY("SAKURA", 50);
        FaceManager.SetLockOnW("SAKURA", 52);
        FaceManager.SetLockOnH("SAKURA", 117);
        FaceManager.SetLockOnFlag("SAKURA", true);

        // Every line in this exchange is preceded by the same UL_DR_UR_DL order, unlike the
        // alternating orders in Exec_SC_BAT.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_MK_S05P05S01_0000");
		yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_NK_S05P05S01_0040");
		yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_MK_S05P05S01_0010");
		yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		MessageWindowManager.Speak("SRF_NK_S05P05S01_0050");
		yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SK_S05P05S01_0000");
		yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_NK_S05P05S01_0060");
		yield return null;
		
		// A 120 wait splits the exchange before the next run of lines.
		SystemManager.TimeWait(120);
		yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_MK_S05P05S01_0020");
		yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SK_S05P05S01_0010");
		yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_MK_S05P05S01_0030");
		yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SK_S05P05S01_0020");
		yield return null;

        // Alloc mode is switched to enable before the final CloseB. FX is reset and VS13 destroyed
        // only after a yield.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        VisualSceneManager.SetAllocMode("VS13", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.CloseB("VS13");
        yield return null;
        VisualSceneManager.SetFXPos("VS13", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.Destroy("VS13");
        FaceManager.SetLockOnFlag("SAKURA", false);
        FaceManager.SetLockOnFlag("MIKOSHIBA", false);
        // NAKATEGAWA is released here alongside clearing the SAKURA and MIKOSHIBA lock-ons; this
        // method sets no lock-on for that key.
        FaceContact.FaceRelease("NAKATEGAWA");
		BGMManager.Get("5BGMT").FadeOut(60, 127);
		SystemManager.TimeWait(60);
		yield return null;

		Common.WindowGeneric<int>.CloseB();
		yield return null;

		Window3DGeneric<int>.Destroy("LIF_SC_24_2");

        // This scene ends with ScreenOut and CurtainCloseB rather than the fade-out in
        // Exec_SC_BAT. Both audio keys are stopped and closed after the curtain step.
        SystemWindowManager.ScreenOut();
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.CurtainCloseB();
        yield return null;
		BGMManager.Get("5BGM5").Stop();
		BGMManager.Get("5BGM5").Close();
		BGMManager.Close("5BGM5");
		BGMManager.Get("5BGMT").Stop();
		BGMManager.Get("5BGMT").Close();
		BGMManager.Close("5BGMT");
		// The hand-off to SCHuntStart2 follows release of both audio keys.
		ScriptManager.ExecFunc((int)SolneVik.Define.SilverFunction.SCHuntStart2);
		
 		yield return null;
	}

    /// <summary>
    /// Sets fixed progress flags, then chooses an entry path from the stored map position.
    /// </summary>
    public IEnumerator Exec_SC_START()
    {
        // Writes 5, 2 and 1 into three save flags on every run, overwriting whatever was stored.
        FlagManager.SetValue((int)FlagManager.SaveFlag.m_nMonitorFlags, 5);
        FlagManager.SetValue((int)FlagManager.SaveFlag.m_nEventFlags, 2);
        FlagManager.SetValue((int)FlagManager.SaveFlag.m_nAftereventFlags, 1);

        // m_nMapPos is set to 5200 just before the checks. If GetValue returns the stored value,
        // 5200 fails >= 5280 and > 5250 and passes <= 5200, so only the last block runs.
        FlagManager.SetValue((int)Define.SystemFlag.m_nMapPos, 5200);

        SystemWindowManager.ScreenFadeInB();
        yield return null;

        // The three tests are separate ifs, not else-if. A value of 5290 passes the first two, so
        // CurtainOpenB and ExecFunc run twice; 5260 passes only the second; 5201 to 5250 pass none
        // and reach just the final yield.
        if (FlagManager.GetValue((int)Define.SystemFlag.m_nMapPos) >= 5280)
        {
            SystemWindowManager.CurtainOpenB();
            yield return null;
            ScriptManager.ExecFunc((int)SolneVik.Define.SilverFunction.SCHunt3Start);
        }

        if (FlagManager.GetValue((int)Define.SystemFlag.m_nMapPos) > 5250)
        {
            SystemWindowManager.CurtainOpenB();
            yield return null;
            ScriptManager.ExecFunc((int)SolneVik.Define.SilverFunction.SCHunt2Start);
        }

        if (FlagManager.GetValue((int)Define.SystemFlag.m_nMapPos) <= 5200)
        {
            // Minimap allocation is disabled while the minimap is placed at 16, 60 and shown. It
            // is enabled again after LIF_SC_AKBILL is created.
            MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
            MiniMapWindowManager.SetXY(16, 60);
            SystemWindowManager.CurtainOpenB();
            yield return null;

            MiniMapWindowManager.MiniMap(MapDefine.eMap._08);
            yield return null;
            SystemManager.TimeWait(60);
            yield return null;

            // 5BGML fades in later over 600 at 127. This method has no Stop or Close for it, so it
            // is still open when the method returns.
            BGMManager.Create("5BGML");
            BGMManager.Get("5BGML").Open();
            SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_AKBILL");
            yield return null;

            MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

            SystemWindowManager.ScreenIn();
            SystemWindowManager.SetLocation("S_24WARD", "S_AREAB2", "S_DIVISION12", "NO_LOCINFO");
            Common.WindowGeneric<int>.SetWH(288, 232);
            // LIF_SC_AKROOM is created hidden and shown only after LIF_SC_AKBILL is destroyed, the
            // same hide-then-swap pattern as Exec_SC_24.
            Window3DGeneric<int>.CreateB("LIF_SC_AKROOM");
            yield return null;
            Window3DGeneric<int>.Visible("LIF_SC_AKROOM", 0);

            yield return null;
            BGMManager.Get("5BGML").BGM_FadeIn(600, 127);
            Window3DGeneric<int>.CameraPlay(1, 0);
            Common.WindowGeneric<int>.OpenB();

            yield return null;
            SystemManager.TimeWait(30);
            yield return null;
            // The fourth argument is JIMAKU_NODISP here, where the other scenes pass a location
            // key.
            JimakuManager.SetLocation("S_SAME", "S5_2_2A", "S5_2_3A", "JIMAKU_NODISP", false);
            yield return null;

            SystemManager.TimeWait(180);
            yield return null;
            Window3DGeneric<int>.CameraPause(false);

            // Two waits, 600 then 60, each followed by its own yield, come before the window
            // closes.
            SystemManager.TimeWait(600);
            yield return null;
            SystemManager.TimeWait(60);
            yield return null;

            Common.WindowGeneric<int>.CloseB();
            yield return null;
            Window3DGeneric<int>.Destroy("LIF_SC_AKBILL");

            // The fourth location field becomes S_HOME before the room window is shown.
            SystemWindowManager.SetLocation("S_24WARD", "S_AREAB2", "S_DIVISION12", "S_HOME");
            yield return null;
            Window3DGeneric<int>.Visible("LIF_SC_AKROOM", 1);
            Window3DGeneric<int>.CameraSetField(1024);
            Common.WindowGeneric<int>.SetWH(288, 232);
            Common.WindowGeneric<int>.OpenB();
            yield return null;

            // Menu operation is enabled with a null argument only after the room window has
            // opened.
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;

            // System flags 41 and 42 are cleared last, only on the <= 5200 path.
            FlagManager.SetFlag((int)FlagManager.FlagID.FLAG_ID_SYSTEM_NO_41, false);
            FlagManager.SetFlag((int)FlagManager.FlagID.FLAG_ID_SYSTEM_NO_42, false);
        }

        // Every path reaches this yield, including values that match no branch.
        yield return null;
	}
}
