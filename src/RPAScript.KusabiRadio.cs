/*
 * Three scripted scene sequences written as iterator methods. Each one runs a fixed list of calls
 * on static managers and yields between steps, so whatever drives the enumerator sets the pace one
 * step at a time. The radio call swaps two film windows and cross-fades between two music tracks
 * around a run of dialogue. It ends by copying flag 0 into flag 7. The three s03_322 methods share
 * a pattern: the same opening flag writes, curtain and mini-map setup, a scene, and teardown. Each
 * ends with TimeWait(8) and ScriptManager.ExecFunc, using 109, 110 and 111 in turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class RPAScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Neither window is made visible until its own OpenB. VS_03 is configured only after VS_02 has
    /// been closed and destroyed, so the two are never open together.
    /// </summary>
    private IEnumerator s03_KusabiRadioCall()
    {
        // Both handles are created here, before either is used. VS_03 therefore already exists
        // while VS_02 goes through its whole open, close and destroy cycle.
        VisualSceneManager.Create("VS_02");
        VisualSceneManager.Create("VS_03");
        VisualSceneManager.WindowAdjustTexSize("VS_02", 0);
        // Allocation is disabled and FX is set to FX_NONE before an explicit SetXY. Before
        // Destroy, each handle is set back to FX_AUTO and WINDOW_ALLOC_ENABLE; every window in
        // this file configured this way gets the same reversal.
        VisualSceneManager.SetAllocMode("VS_02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS_02", FilmWindowBase.FX_POS.FX_NONE);
        VisualSceneManager.SetXY("VS_02", 172, 64);
        VisualSceneManager.OpenB("VS_02");
        yield return null;
        // The wait is issued and then followed by a single yield. Any longer hold comes from
        // TimeWait itself, not from this method.
        SystemManager.TimeWait(120);
        yield return null;
        VisualSceneManager.CloseB("VS_02");
        yield return null;
        VisualSceneManager.SetFXPos("VS_02", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS_02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS_02");
        // U1BGMS and U1BGMM4 are fetched with Get and never created in this method, unlike the
        // three s03_322 methods, which create their own tracks. The cross-fade both starts with
        // 120 and 127 here and is reversed with the same arguments after the dialogue.
        BGMManager.Get("U1BGMM4").FadeOut(120, 127);
        BGMManager.Get("U1BGMS").BGM_FadeIn(120, 127);
        SystemManager.TimeWait(60);
        yield return null;
        VisualSceneManager.WindowAdjustTexSize("VS_03", 0);
        VisualSceneManager.SetAllocMode("VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS_03", FilmWindowBase.FX_POS.FX_NONE);
        // VS_03 goes at x 252, whereas VS_02 went at x 172; both use y 64.
        VisualSceneManager.SetXY("VS_03", 252, 64);
        VisualSceneManager.OpenB("VS_03");
        yield return null;
        // Flag 10 is set to -1 immediately before the loop that polls event state 130.
        FlagManager.SetValue(10, -1);
        // The loop checks event state 130 again on each resume and moves on only once the check
        // returns false. If it never does, the dialogue never starts.
        while (ScriptManager.GetEventState(130))
            yield return null;
        // Face mode FACE_MUSEN stays set for the whole exchange. It returns to FACE_NORMAL right
        // after the last KS line.
        FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_MUSEN);
        // Sixteen lines alternate between TK and KS keys, numbered 0000 through 0070 in steps of
        // 10, with one yield after each Speak.
        MessageWindowManager.Speak("SRF_TK_S03T680_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S03T680_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T680_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S03T680_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T680_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S03T680_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T680_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S03T680_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T680_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S03T680_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T680_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S03T680_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T680_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S03T680_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T680_0070");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S03T680_0070");
        yield return null;
        FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_NORMAL);
        // Four sound steps follow: one SE_TEL_HELLO_GOODBYE, then three SE_TEL_DOWN. Each has its
        // own TimeWait(60) and yield before VS_03 closes.
        SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1f, 1f);
        SystemManager.TimeWait(60);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_TEL_DOWN", 1f, 1f);
        SystemManager.TimeWait(60);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_TEL_DOWN", 1f, 1f);
        SystemManager.TimeWait(60);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_TEL_DOWN", 1f, 1f);
        SystemManager.TimeWait(60);
        yield return null;
        VisualSceneManager.CloseB("VS_03");
        yield return null;
        VisualSceneManager.SetFXPos("VS_03", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS_03");
        // These three TK lines play only after VS_03 has been destroyed.
        MessageWindowManager.Speak("SRF_TK_S03T690_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T690_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T690_0020");
        yield return null;
        // Flag 2 becomes 2 here. Each s03_322 method sets it back to 0 in its opening writes.
        FlagManager.SetValue(2, 2);
        BGMManager.Get("U1BGMS").FadeOut(120, 127);
        BGMManager.Get("U1BGMM4").BGM_FadeIn(120, 127);
        SystemManager.TimeWait(60);
        yield return null;
        // U1BGMS is released in three steps: Stop on the track, Close on the track, then Close
        // through the manager. The other methods use BGM_Stop as the first step instead.
        BGMManager.Get("U1BGMS").Stop();
        BGMManager.Get("U1BGMS").Close();
        BGMManager.Close("U1BGMS");
        // This method copies flag 0 into flag 7 as its final step. Unlike the s03_322 methods, it
        // makes no ExecFunc call.
        FlagManager.SetValue(7, FlagManager.GetValue(0));
        yield return null;
    }

    /// <summary>
    /// Opening flag writes: 3 = 2, 0 = 2, 1 = 2, 2 = 0. The other two s03_322 methods repeat these
    /// writes and differ only in flag 1, which becomes 3 and 4 there. The track is created and
    /// opened here, played after ScreenIn, and released after the window is torn down.
    /// </summary>
    private IEnumerator s03_322_108()
    {
        FlagManager.SetValue(3, 2);
        FlagManager.SetValue(0, 2);
        FlagManager.SetValue(1, 2);
        FlagManager.SetValue(2, 0);
        BGMManager.Create("U1BGM3");
        BGMManager.Get("U1BGM3").Open();
        // The 3D scene is created by name. The generic window is sized 288 × 232 and the camera
        // field set to 1024 only after a yield.
        SolneVik.Window3DGeneric<int>.CreateB("RPA_SCN_CELICA");
        yield return null;
        Common.WindowGeneric<int>.SetWH(288, 232);
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        // The location is cleared to NO_LOCINFO before the curtain close and open. The real
        // location is set only after the mini map step.
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainCloseB();
        yield return null;
        SystemWindowManager.CurtainOpenB();
        yield return null;
        // The realloc order is set to one value for the MiniMap call and then to
        // WALLOC_ORDER_UL_DR_UR_DL. The other two methods bracket their mini maps (_55, _56) the
        // same way, but start from WALLOC_ORDER_UR_DL_UL_DR.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
        MiniMapWindowManager.MiniMap(MapDefine.eMap._18);
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        SystemWindowManager.SetLocation("STR_OWN_CAR", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenIn();
        BGMManager.Get("U1BGM3").BGM_Play();
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraPlay(2);
        // Three fades shape the looped SE_CAR_URA, all sharing the final argument 200. A later
        // volume fade with 127, 0, 256 runs alongside the BGM FadeOut(256). StopSE is called only
        // after the window has closed.
        SoundPlayer.PlayLoopSE("SE_CAR_URA");
        SoundPlayer.VolumeFadeSE("SE_CAR_URA", 100, 127, 200);
        SoundPlayer.PanMoveSE("SE_CAR_URA", 32, 0, 200);
        SoundPlayer.PitchFadeSE("SE_CAR_URA", 56, 64, 200);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        JimakuManager.SetLocation("STRJ_SAME_DAY", "STRJ_CAR_TIME22B", "STRJ_CAR_PLACE", "STRJ_CAR_STATE", true);
        yield return null;
        MessageWindowManager.Speak("SRF_NR_S03T710_0000");
        yield return null;
        BGMManager.Get("U1BGM3").FadeOut(256);
        SoundPlayer.VolumeFadeSE("SE_CAR_URA", 127, 0, 256);
        // The generic window fades out with 30, then TimeWait(250) runs. After CloseB it fades
        // back in with 1, presumably so the next user finds it faded in.
        Common.WindowGeneric<int>.FadeOut(30);
        yield return null;
        SystemManager.TimeWait(250);
        yield return null;
        // Visibility of the 3D scene is set to 0 before CloseB and back to 1 just before Destroy.
        SolneVik.Window3DGeneric<int>.Visible("RPA_SCN_CELICA", 0);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        Common.WindowGeneric<int>.FadeIn(1);
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("RPA_SCN_CELICA", 1);
        SolneVik.Window3DGeneric<int>.Destroy("RPA_SCN_CELICA");
        SoundPlayer.StopSE("SE_CAR_URA");
        // Flag 5 is set to -1 at the start of teardown, before the track is released.
        FlagManager.SetValue(5, -1);
        BGMManager.Get("U1BGM3").BGM_Stop();
        BGMManager.Get("U1BGM3").Close();
        BGMManager.Close("U1BGM3");
        SystemManager.TimeWait(8);
        yield return null;
        // This hands control on with 109. The other methods pass 110 and 111 at the same point.
        ScriptManager.ExecFunc(109);
        yield return null;
    }

    /// <summary>
    /// Same prologue as s03_322_108, but with flag 1 = 3, the scene RPA_SCN_ROJIN, a BGM fade-in
    /// with 840, and two film windows created after ScreenIn.
    /// </summary>
    private IEnumerator s03_322_111()
    {
        FlagManager.SetValue(3, 2);
        FlagManager.SetValue(0, 2);
        FlagManager.SetValue(1, 3);
        FlagManager.SetValue(2, 0);
        BGMManager.Create("U1BGMA");
        BGMManager.Get("U1BGMA").Open();
        SolneVik.Window3DGeneric<int>.CreateB("RPA_SCN_ROJIN");
        yield return null;
        Common.WindowGeneric<int>.SetWH(288, 232);
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainCloseB();
        yield return null;
        SystemWindowManager.CurtainOpenB();
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MiniMapWindowManager.MiniMap(MapDefine.eMap._55);
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        SystemWindowManager.SetLocation("STR_24_WARD", "STR_AREA_C2", "STR_YAMIKUMO", "STR_102");
        SystemWindowManager.ScreenIn();
        // VS_11 opens only in the middle of the dialogue and is destroyed without the alloc and FX
        // changes that VS_22 receives.
        VisualSceneManager.Create("VS_22");
        VisualSceneManager.Create("VS_11");
        BGMManager.Get("U1BGMA").BGM_FadeIn(840);
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraPlay(1);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        JimakuManager.SetLocation("STRJ_SAME_DAY", "STRJ_MIKUMO_TIME23B", "STRJ_MIKUMO_PLACE", "JIMAKU_NODISP", true);
        yield return null;
        MessageWindowManager.Speak("SRF_NR_S03T720_0000");
        yield return null;
        SystemManager.TimeWait(60);
        yield return null;
        // After CameraPlay(2), IsCameraMove is polled on every resume. VS_22 is placed and opened
        // only once the camera reports it has stopped moving.
        SolneVik.Window3DGeneric<int>.CameraPlay(2);
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            yield return null;
        VisualSceneManager.SetAllocMode("VS_22", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetXY("VS_22", 96, 76);
        VisualSceneManager.SetFXPos("VS_22", FilmWindowBase.FX_POS.FX_NONE);
        VisualSceneManager.OpenB("VS_22");
        yield return null;
        // The ROJIN lock-on targets the visual window with x 44, y 14, w 48 and h 122. The flag is
        // cleared again only after VS_22 has been destroyed.
        FaceManager.SetLockOnFlag("ROJIN", true);
        FaceManager.SetLockOnWindow("ROJIN", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("ROJIN", 44);
        FaceManager.SetLockOnY("ROJIN", 14);
        FaceManager.SetLockOnW("ROJIN", 48);
        FaceManager.SetLockOnH("ROJIN", 122);
        MessageWindowManager.Speak("SRF_RJ_S03T730_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T730_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T730_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T730_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T730_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T730_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T730_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T730_0030");
        yield return null;
        // VS_11 appears for one TimeWait(120) between the S03T730 and S03T740 dialogue blocks.
        VisualSceneManager.OpenB("VS_11");
        yield return null;
        SystemManager.TimeWait(120);
        yield return null;
        VisualSceneManager.CloseB("VS_11");
        yield return null;
        VisualSceneManager.Destroy("VS_11");
        // Twelve TK/RJ pairs follow, numbered 0000 through 0110, then one last TK line at 0120,
        // for 25 lines in total.
        MessageWindowManager.Speak("SRF_TK_S03T740_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0070");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0070");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0080");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0080");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0090");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0090");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0100");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0100");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0110");
        yield return null;
        MessageWindowManager.Speak("SRF_RJ_S03T740_0110");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T740_0120");
        yield return null;
        VisualSceneManager.CloseB("VS_22");
        yield return null;
        VisualSceneManager.SetFXPos("VS_22", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS_22", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS_22");
        FaceManager.SetLockOnFlag("ROJIN", false);
        // Here the generic window closes and the 3D scene is destroyed directly. Unlike
        // s03_322_108, there is no fade or visibility toggle.
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Destroy("RPA_SCN_ROJIN");
        // FadeOut(120) is paired with TimeWait(120) before the track is stopped and released.
        BGMManager.Get("U1BGMA").FadeOut(120);
        SystemManager.TimeWait(120);
        yield return null;
        BGMManager.Get("U1BGMA").BGM_Stop();
        BGMManager.Get("U1BGMA").Close();
        BGMManager.Close("U1BGMA");
        SystemManager.TimeWait(8);
        yield return null;
        ScriptManager.ExecFunc(110);
        yield return null;
    }

    /// <summary>
    /// Flag 1 = 4 here. In place of a 3D scene, this method uses film window VS_01 together with
    /// the desktop.
    /// </summary>
    private IEnumerator s03_322_112()
    {
        FlagManager.SetValue(3, 2);
        FlagManager.SetValue(0, 2);
        FlagManager.SetValue(1, 4);
        FlagManager.SetValue(2, 0);
        BGMManager.Create("U1BGM");
        BGMManager.Get("U1BGM").Open();
        VisualSceneManager.Create("VS_01");
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainCloseB();
        yield return null;
        SystemWindowManager.CurtainOpenB();
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MiniMapWindowManager.MiniMap(MapDefine.eMap._56);
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        SystemWindowManager.SetLocation("STR_OWN_CAR", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenIn();
        VisualSceneManager.OpenB("VS_01");
        yield return null;
        BGMManager.Get("U1BGM").BGM_Play();
        // The desktop opens, then MemoDblClickB runs with 49. Progress waits until GetMailerState
        // reports Closed.
        DesktopManager.OpenB();
        yield return null;
        DesktopManager.MemoDblClickB(49, true);
        yield return null;
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
            yield return null;
        // The speech window maximum is set to 280 × 340 before the wait. It is not reset anywhere
        // in this method.
        MessageWindowManager.SetSrfWinMaxSize(280, 340);
        SystemManager.TimeWait(60);
        yield return null;
        // This polls event state 49, the same number passed to MemoDblClickB, before the two TK
        // lines.
        while (ScriptManager.GetEventState(49))
            yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T750_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S03T750_0010");
        yield return null;
        VisualSceneManager.CloseB("VS_01");
        yield return null;
        VisualSceneManager.Destroy("VS_01");
        // Teardown clears the location, calls ScreenOut, and starts a 300 BGM fade alongside
        // ScreenFadeOutB. It then waits 250 before stopping the track.
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        BGMManager.Get("U1BGM").FadeOut(300);
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        SystemManager.TimeWait(250);
        yield return null;
        BGMManager.Get("U1BGM").BGM_Stop();
        BGMManager.Get("U1BGM").Close();
        BGMManager.Close("U1BGM");
        SystemManager.TimeWait(8);
        yield return null;
        // This hands control on with 111 after the usual TimeWait(8) and yield.
        ScriptManager.ExecFunc(111);
        yield return null;
    }
}
