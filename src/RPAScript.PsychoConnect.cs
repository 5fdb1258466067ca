/*
 * Coroutine scene scripts: each public method returns an IEnumerator that its caller steps
 * through, issuing calls to the window, camera, sound, message and flag managers and yielding null
 * between steps. OnPsychoConnect builds the first 3D scene and then the room scene, starts the
 * "U1BGMM4" track and creates "VS_30". OnRMail later opens and destroys "VS_30" without creating
 * it. OnTMail tears down that room scene and that track. OnInternetConnect and OnRMail leave
 * different states in flag 0 and value 2, and two methods end by passing control on with
 * ScriptManager.ExecFunc.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class RPAScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Sets the starting flag state and plays a camera intro in "RPA_SCN_PSYCHO_D". It then swaps
    /// to "RPA_SCN_TKO_ROOM_D" for a spoken sequence with visual scene "VS_10", and ends by
    /// creating "VS_30" and calling script function 88.
    /// </summary>
    public IEnumerator OnPsychoConnect()
    {
        // The screen fade-out and a yielded frame come before any state or scene change, so the
        // setup below runs while faded out, ahead of ScreenFadeInB.
        SystemWindowManager.ScreenFadeOutIM();

        yield return null;

        // Resets numbered values 0 to 3 and flags 0 to 3 to this section's starting state; value 0
        // becomes 4, which is copied into value 7 further down.
        FlagManager.SetValue(3, 1);
        FlagManager.SetValue(0, 4);
        FlagManager.SetValue(1, 1);
        FlagManager.SetValue(2, 0);

        FlagManager.SetFlag(0, true);
        FlagManager.SetFlag(1, false);
        FlagManager.SetFlag(2, false);
        FlagManager.SetFlag(3, false);

        // Each CreateB is followed by a yield, so the new 3D scene gets a frame before any camera
        // or window call is made on it.
        SolneVik.Window3DGeneric<int>.CreateB("RPA_SCN_PSYCHO_D");

        yield return null;

        Common.WindowGeneric<int>.SetWH(288, 232);

        SolneVik.Window3DGeneric<int>.CameraSetField(1024);

        BGMManager.Create("U1BGMM4");
        BGMManager.Get("U1BGMM4").Open();

        SystemWindowManager.ScreenFadeInB();

        yield return null;

        SystemWindowManager.SetLocation("STR_24_WARD", "STR_AREA_D4", "STR_TYPHOON", "STR_HOME");

        SystemWindowManager.ScreenIn();

        FlagManager.SetValue(4, 1);

        SolneVik.Window3DGeneric<int>.CameraSetField(1024);

        // Fade-in length is 140 * 6 = 840, with 127 as the second argument, the same value every
        // BGM fade in this file passes.
        BGMManager.Get("U1BGMM4").BGM_FadeIn(140 * 6, 127);

        // Copies value 0 into value 7; nothing in this method writes value 0 after setting it to 4
        // above.
        FlagManager.SetValue(7, FlagManager.GetValue(0));

        yield return null;

        // The subtitle is set before CameraPause(false). The method then waits for the camera to
        // stop and starts track 0. It waits for both the subtitle and that second move to finish
        // before closing the window.
        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0);

        Common.WindowGeneric<int>.OpenB();

        yield return null;

        JimakuManager.SetLocation("STRJ_TKO_ROOM_DATE41", "STRJ_TKO_ROOM_TIME41", "JIMAKU_NODISP", "JIMAKU_NODISP", false);

        SolneVik.Window3DGeneric<int>.CameraPause(false);

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            yield return null;

        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0);

        while (JimakuManager.CheckJimaku())
            yield return null;

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            yield return null;
        
        Common.WindowGeneric<int>.CloseB();

        yield return null;

        // The first scene is destroyed only after CloseB and a yielded frame, then the room scene
        // is created in its place.
        SolneVik.Window3DGeneric<int>.Destroy("RPA_SCN_PSYCHO_D");

        SolneVik.Window3DGeneric<int>.CreateB("RPA_SCN_TKO_ROOM_D");

        yield return null;

        SolneVik.Window3DGeneric<int>.CameraSetField(1024);

        VisualSceneManager.Create("VS_10");

        yield return null;

        // Track 3 is started and paused at once, holding the camera while the window opens and the
        // first two lines are spoken; it is unpaused and replayed from track 3 after the subtitle
        // location is set below.
        SolneVik.Window3DGeneric<int>.CameraPlay(3, 0);
        SolneVik.Window3DGeneric<int>.CameraPause(true);

        Common.WindowGeneric<int>.SetWH(288, 232);
        // FadeOut(1) here is paired with FadeIn(60) after the first two spoken lines.
        Common.WindowGeneric<int>.FadeOut(1);

        yield return null;

        Common.WindowGeneric<int>.OpenB();

        yield return null;

        SystemManager.TimeWait(120);

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T340_0000");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T350_0000");

        yield return null;

        Common.WindowGeneric<int>.FadeIn(60);

        yield return null;

        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_TKO_ROOM2_PLACE", "JIMAKU_NODISP", false);

        SolneVik.Window3DGeneric<int>.CameraPause(false);
        SolneVik.Window3DGeneric<int>.CameraPlay(3, 0);

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T360_0000");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T360_0010");

        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPlay(4, 0);

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            yield return null;

        SoundPlayer.PlayOnceSE("SE_ZIPPO", 1f, 1f);

        VisualSceneManager.OpenB("VS_10");

        yield return null;

        SystemManager.TimeWait(60);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1f, 1f);

        SystemManager.TimeWait(60);

        yield return null;

        // The FX position is switched off only for this one line and set back to FX_AUTO right
        // after, before VS_10 is closed.
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);

        MessageWindowManager.Speak("SRF_TK_S03T370_0000");

        yield return null;

        Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);

        VisualSceneManager.CloseB("VS_10");

        yield return null;

        // VS_10 is destroyed after its CloseB frame. VS_30 is created here but not opened, because
        // OnRMail opens and destroys it without creating it.
        VisualSceneManager.Destroy("VS_10");
        VisualSceneManager.Create("VS_30");

        SolneVik.Window3DGeneric<int>.CameraPlay(2, 0);

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            yield return null;

        // The right, forward and left moves run strictly in turn: each call yields a frame, then
        // waits until IsCameraMove turns false before the next move starts.
        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_RIGHT, true);

        yield return null;

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            yield return null;

        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);

        yield return null;

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            yield return null;

        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_LEFT, true);

        yield return null;

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            yield return null;

        // Passes control to script function 88 while the room scene, VS_30 and the U1BGMM4 track
        // are still alive for the mail and phone methods.
        ScriptManager.ExecFunc(88);

        yield return null;
    }

    public IEnumerator OnPsycho()
    {
        MessageWindowManager.Speak("SRF_TK_S03T1060_0000");

        yield return null;

        yield return null;
    }

    public IEnumerator OnPsycho2()
    {
        MessageWindowManager.Speak("SRF_TK_S03T1060_0010");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T1060_0020");

        yield return null;

        yield return null;
    }

    public IEnumerator OnPsycho3()
    {
        MessageWindowManager.Speak("SRF_TK_S03T1060_0030");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T1060_0040");

        yield return null;

        yield return null;
    }

    /// <summary>
    /// Swaps U1BGMM4 for U1BGMP and opens the desktop. It plays mails 36 to 39 in turn, then swaps
    /// the music back and speaks two closing lines.
    /// </summary>
    public IEnumerator OnInternetConnect()
    {
        // Both tracks fade over 60 * 2 = 120 in opposite directions. The outgoing track is stopped
        // only after the TimeWait(60) frame, so it is not cut off mid-fade. U1BGMP is fetched here
        // without a Create in this file.
        BGMManager.Get("U1BGMM4").FadeOut(60 * 2, 127);
        BGMManager.Get("U1BGMP").BGM_FadeIn(60 * 2, 127);

        SystemManager.TimeWait(60);

        yield return null;

        BGMManager.Get("U1BGMM4").Stop();

        DesktopManager.OpenB();

        yield return null;

        // Auto display is turned on and the received count set to 4 before the double click; auto
        // display is turned off again before RMailCloseB.
        DesktopManager.SetRMailAutoDispFlag(true);
        DesktopManager.SetReceiveRMailNum(4);
        DesktopManager.RMailDblClickB();

        yield return null;

        // Each mail double click gets a frame, then the loop polls GetEventState with the same
        // number until it turns false. This plays mails 36, 37 and 38 one at a time; an event that
        // never clears holds this coroutine in its loop.
        MailManager.DblClick(36);

        yield return null;

        while (ScriptManager.GetEventState(36))
            yield return null;

        MailManager.DblClick(37);

        yield return null;

        while (ScriptManager.GetEventState(37))
            yield return null;

        MailManager.DblClick(38);

        yield return null;

        while (ScriptManager.GetEventState(38))
            yield return null;

        // The default max size is restored for this line. Then 280 x 340 is set while the desktop
        // is reopened and mail 39 runs, and the default is restored afterwards.
        MessageWindowManager.SetSrfWinDefMaxSize();

        MessageWindowManager.Speak("SRF_TK_S03T390_0000");

        yield return null;

        DesktopManager.SetRMailAutoDispFlag(false);
        DesktopManager.RMailCloseB();

        yield return null;

        MessageWindowManager.SetSrfWinMaxSize(280, 340);
        DesktopManager.OpenB();

        yield return null;

        DesktopManager.TMailDblClickB(39);

        yield return null;

        // Waits on event 39 the same way as the earlier mails, so the music swap back starts only
        // after mail 39 ends.
        while (ScriptManager.GetEventState(39))
            yield return null;

        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.SetSrfWinDefMaxSize();

        BGMManager.Get("U1BGMP").FadeOut(60 * 2, 127);
        BGMManager.Get("U1BGMM4").BGM_FadeIn(60 * 2, 127);

        SystemManager.TimeWait(60);

        yield return null;

        BGMManager.Get("U1BGMP").Stop();

        Common.WindowGeneric<int>.OpenB();

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T400_0000");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T400_0010");

        yield return null;

        // Leaves flag 2 false, flag 0 true and value 2 at 2, whereas OnRMail leaves flag 0 false
        // and value 2 at 1.
        FlagManager.SetFlag(2, false);
        FlagManager.SetFlag(0, true);
        FlagManager.SetValue(2, 2);

        yield return null;
    }

    /// <summary>
    /// Narrows the film window to 152 x 232, shows VS_30 beside it and speaks four lines. It then
    /// restores VS_30's settings, destroys it and returns the window to 288 x 232.
    /// </summary>
    public IEnumerator OnRMail()
    {
        Common.WindowGeneric<int>.SizeB(152, 232);

        yield return null;

        // Allocation is disabled and FX set before VS_30 is placed at (88 * 2, 28 * 2) = (176,
        // 56). Both settings are restored after CloseB and before Destroy, the same order used for
        // VS_02 and VS_03 in OnTMail.
        VisualSceneManager.SetAllocMode("VS_30", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS_30", FilmWindowBase.FX_POS.FX_RIGHT);

        VisualSceneManager.SetXY("VS_30", 88 * 2, 28 * 2);

        VisualSceneManager.OpenB("VS_30");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T380_0000");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T380_0010");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T380_0020");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T380_0030");

        yield return null;

        VisualSceneManager.CloseB("VS_30");

        yield return null;

        VisualSceneManager.SetFXPos("VS_30", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS_30", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

        VisualSceneManager.Destroy("VS_30");
        FlagManager.SetFlag(0, false);
        FlagManager.SetValue(2, 1);

        Common.WindowGeneric<int>.SizeB(288, 232);

        yield return null;

        // The menu is stopped and re-enabled last, after the window resize has had its frame.
        SilverMenu.Menu.MoveStop();
        SilverMenu.Menu.OperateEnableB(null);

        yield return null;
    }

    /// <summary>
    /// Shows VS_02 for one line, then VS_03 during a dial and ring sequence and a phone
    /// conversation. It finally tears down the room scene and the U1BGMM4 track and calls script
    /// function 90.
    /// </summary>
    public IEnumerator OnTMail()
    {
        VisualSceneManager.Create("VS_02");
        VisualSceneManager.Create("VS_03");

        VisualSceneManager.WindowAdjustTexSize("VS_02", 0);
        VisualSceneManager.SetAllocMode("VS_02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS_02", FilmWindowBase.FX_POS.FX_NONE);

        // (86 * 2, 32 * 2) = (172, 64); VS_03 below uses the same y with x = 126 * 2 = 252.
        VisualSceneManager.SetXY("VS_02", 86 * 2, 32 * 2);

        VisualSceneManager.OpenB("VS_02");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T410_0000");

        yield return null;

        VisualSceneManager.CloseB("VS_02");

        yield return null;

        VisualSceneManager.SetFXPos("VS_02", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS_02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

        VisualSceneManager.Destroy("VS_02");

        VisualSceneManager.WindowAdjustTexSize("VS_03", 0);
        VisualSceneManager.SetAllocMode("VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS_03", FilmWindowBase.FX_POS.FX_NONE);

        VisualSceneManager.SetXY("VS_03", 126 * 2, 32 * 2);

        VisualSceneManager.OpenB("VS_03");

        yield return null;

        SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1f, 1f);

        SystemManager.TimeWait(60);

        yield return null;

        // Eleven dial presses follow: the first ten are each followed by TimeWait(15), the last by
        // TimeWait(90).
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);

        SystemManager.TimeWait(15);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);

        SystemManager.TimeWait(15);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);

        SystemManager.TimeWait(15);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);

        SystemManager.TimeWait(15);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);

        SystemManager.TimeWait(15);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);

        SystemManager.TimeWait(15);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);

        SystemManager.TimeWait(15);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);

        SystemManager.TimeWait(15);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);

        SystemManager.TimeWait(15);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);

        SystemManager.TimeWait(15);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);

        SystemManager.TimeWait(90);

        yield return null;

        // Value 9 counts the rings down. Starting at 3, the loop runs at 3, 2 and 1 and exits at
        // 0, so the ring plays three times, each as play, wait 60, stop, wait 120. A start value
        // of 0 would skip the loop.
        FlagManager.SetValue(9, 3);

        while (FlagManager.GetValue(9) != 0)
        {
            SoundPlayer.PlayOnceSE("SE_TEL_OWN", 1f, 1f);

            SystemManager.TimeWait(60);

            yield return null;

            SoundPlayer.StopSE("SE_TEL_OWN");

            SystemManager.TimeWait(120);

            yield return null;

            FlagManager.SetValue(9, FlagManager.GetValue(9) - 1);
        }

        SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1f, 1f);

        SystemManager.TimeWait(30);

        yield return null;

        // The face mode is FACE_MUSEN only for the call; it is set back to FACE_NORMAL and the
        // face released after the last line.
        FaceManager.SetFaceMode("ERIKA", FaceManager.FACE_MODE.FACE_MUSEN);

        MessageWindowManager.Speak("SRF_ER_S03T420_0000");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T420_0000");

        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T420_0010");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T420_0010");

        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T420_0020");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T420_0020");

        yield return null;

        // The two TimeWait(90) calls split the conversation into three runs of alternating lines.
        SystemManager.TimeWait(90);

        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T420_0030");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T420_0030");

        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T420_0040");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T420_0040");

        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T420_0050");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T420_0050");

        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T420_0060");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T420_0060");

        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T420_0070");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T420_0070");

        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T420_0080");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T420_0080");

        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T420_0090");

        yield return null;

        SystemManager.TimeWait(90);

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T430_0000");

        yield return null;

        FaceManager.SetFaceMode("ERIKA", FaceManager.FACE_MODE.FACE_NORMAL);

        FaceContact.FaceRelease("ERIKA");

        // VS_03 is closed and reset in the same order as VS_02. Then the film window is closed,
        // and after a frame the room scene created in OnPsychoConnect is destroyed.
        VisualSceneManager.CloseB("VS_03");

        yield return null;

        VisualSceneManager.SetFXPos("VS_03", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

        VisualSceneManager.Destroy("VS_03");

        Common.WindowGeneric<int>.CloseB();

        yield return null;

        SolneVik.Window3DGeneric<int>.Destroy("RPA_SCN_TKO_ROOM_D");

        // Fades U1BGMM4 over 60, then stops it, closes it and removes it through BGMManager.Close,
        // ending the track OnPsychoConnect created.
        BGMManager.Get("U1BGMM4").FadeOut(60, 127);

        SystemManager.TimeWait(60);

        yield return null;

        BGMManager.Get("U1BGMM4").BGM_Stop();
        BGMManager.Get("U1BGMM4").Close();
        BGMManager.Close("U1BGMM4");

        SystemManager.TimeWait(8);

        yield return null;

        // Passes control to script function 90 after a short TimeWait(8) frame.
        ScriptManager.ExecFunc(90);

        yield return null;
    }
}
