/*
 * Scripts four story scenes as Unity coroutines on the RPAScript partial class. Each body makes
 * calls to static managers and then yields null, so each block between two yields runs as one step
 * of the coroutine. Steps and coroutines share state only through those managers, keyed by strings
 * and numbers: a BGM track, visual scene or 3D scene is created in one step, used by name in later
 * steps, and closed or destroyed at the end. Psycho creates the U1BGM5 track and the
 * RPA_SCN_TKO_ROOM_N scene that TKORoom tears down, and it starts event 130, which HomeKatsuyo
 * waits on. KouenRisou and TKORoom each end by handing off through ScriptManager.ExecFunc.
 */
using Common;
using UnityEngine;

public partial class RPAScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Runs one scene in a fixed order: it sets up the 3D scene, plays three dialogue blocks (T450,
    /// T460 and T470) and a closing line, then tears down and hands off. U1BGMY plays during the
    /// first block and U1BGMG after it, and a VS_17A inset sits beside a narrowed main window
    /// during the middle block.
    /// </summary>
    System.Collections.IEnumerator KouenRisou()
    {
        // Value slots 0 to 3 are set before the 3D scene is created. Psycho writes the same four
        // slots with the same values except slot 1, which gets 3 instead of 2.
        FlagManager.SetValue(3, 1);
        FlagManager.SetValue(0, 4);
        FlagManager.SetValue(1, 2);
        FlagManager.SetValue(2, 0);
        // The name registered here must match the Destroy call in the teardown. A different string
        // would leave this scene loaded.
        SolneVik.Window3DGeneric<int>.CreateB("RPA_SCN_KOUEN");
        yield return null;

        // The main window starts at 0x120 by 0xe8, which is 288 by 232. Later steps shrink it and
        // restore it around the inset.
        WindowGeneric<int>.SetWH(0x120, 0xe8);
        SolneVik.Window3DGeneric<int>.CameraSetField(0x400);
        // All four location fields are blanked while the screen goes out. The real location is set
        // only just before ScreenIn.
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainCloseB();
        yield return null;

        SystemWindowManager.CurtainOpenB();
        yield return null;

        // MiniMap is called while the DL_UR_DR_UL realloc order is in effect. The order is
        // switched to UL_DR_UR_DL before VS_17A and the rest of the scene are created.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
        MiniMapWindowManager.MiniMap(MapDefine.eMap._54);
        yield return null;

        // Both tracks are created and opened at the start, but only U1BGMY is played now. U1BGMG
        // starts only after U1BGMY has faded and been closed. Each track goes through Create,
        // Get().Open, play, BGM_Stop, Get().Close and then Close(name); no Get is made on a name
        // after its Close.
        BGMManager.Create("U1BGMY");
        BGMManager.Get("U1BGMY").Open();
        BGMManager.Create("U1BGMG");
        BGMManager.Get("U1BGMG").Open();
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        VisualSceneManager.Create("VS_17A");
        SystemWindowManager.SetLocation("STR_24_WARD", "STR_AREA_D4", "STR_APRICOT_SQUARE", "NO_LOCINFO");
        SystemWindowManager.ScreenIn();
        BGMManager.Get("U1BGMY").BGM_Play();
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPlay(3, 0f);
        WindowGeneric<int>.OpenB();
        yield return null;

        JimakuManager.SetLocation("STRJ_SAME_DAY", "STRJ_KOUEN_TIME42",
            "STRJ_KOUEN_PLACE", "JIMAKU_NODISP", true);
        yield return null;

        // Dialogue takes one Speak per step. Keys alternate between the ER and TK prefixes, and
        // the suffix grows by 10, so block T450 runs 0000 through 0100: eleven lines per prefix,
        // twenty-two steps.
        MessageWindowManager.Speak("SRF_NR_S03T440_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T450_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T450_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T450_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T450_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T450_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T450_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T450_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T450_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T450_0040");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T450_0040");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T450_0050");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T450_0050");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T450_0060");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T450_0060");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T450_0070");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T450_0070");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T450_0080");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T450_0080");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T450_0090");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T450_0090");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T450_0100");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T450_0100");
        yield return null;

        // The wait uses the same 120 as the fade length, so BGM_Stop comes in the step after the
        // fade.
        BGMManager.Get("U1BGMY").FadeOut(120, 0x7f);
        SystemManager.TimeWait(120);
        yield return null;

        BGMManager.Get("U1BGMY").BGM_Stop();
        BGMManager.Get("U1BGMY").Close();
        BGMManager.Close("U1BGMY");
        BGMManager.Get("U1BGMG").BGM_Play();
        // The width goes from 288 down to 0xa4 (164). The inset is placed at x 0xb8 (184), which
        // leaves a 20-unit gap to the right of the main window.
        WindowGeneric<int>.SizeB(0xa4, 0xe8);
        yield return null;

        // Allocation is disabled while VS_17A holds its fixed position of 184,56 (0xb8,0x38) with
        // its effect on the right. Both settings are reset to AUTO and ENABLE after CloseB, before
        // Destroy.
        VisualSceneManager.SetAllocMode("VS_17A", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetXY("VS_17A", 0xb8, 0x38);
        VisualSceneManager.SetFXPos("VS_17A", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.OpenB("VS_17A");
        yield return null;

        // Lock-on for the ERIKA face targets the visual window. The rectangle is x 16 (0x10), y
        // 50, width 68 (0x44) and height 153 (0x99). It is set before the T460 lines and turned
        // off once the inset is gone.
        FaceManager.SetLockOnFlag("ERIKA", true);
        FaceManager.SetLockOnWindow("ERIKA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("ERIKA", 0x10);
        FaceManager.SetLockOnY("ERIKA", 50);
        FaceManager.SetLockOnW("ERIKA", 0x44);
        FaceManager.SetLockOnH("ERIKA", 0x99);
        MessageWindowManager.Speak("SRF_ER_S03T460_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T460_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T460_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T460_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T460_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T460_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T460_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T460_0030");
        yield return null;

        // The Decrescendo is paired with a Crescendo that takes the same arguments (300, 0x40)
        // after the T470 block. The third block plays between the two.
        BGMManager.Get("U1BGMG").Decrescendo(300, 0x40);
        VisualSceneManager.CloseB("VS_17A");
        yield return null;

        VisualSceneManager.SetFXPos("VS_17A", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS_17A", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS_17A");
        // Restores the original width of 288 once the inset is destroyed.
        WindowGeneric<int>.SizeB(0x120, 0xe8);
        yield return null;

        FaceManager.SetLockOnFlag("ERIKA", false);
        MessageWindowManager.Speak("SRF_ER_S03T470_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T470_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T470_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T470_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T470_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T470_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T470_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T470_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T470_0040");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T470_0040");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T470_0050");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T470_0050");
        yield return null;

        BGMManager.Get("U1BGMG").Crescendo(300, 0x40);
        SystemManager.TimeWait(120);
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T480_0000");
        yield return null;

        // The face is released before the main window closes.
        FaceContact.FaceRelease("ERIKA");
        WindowGeneric<int>.CloseB();
        yield return null;

        // The 3D scene is destroyed in the same step that the U1BGMG fade starts. The next step
        // waits the full 120 before stopping the track.
        SolneVik.Window3DGeneric<int>.Destroy("RPA_SCN_KOUEN");
        BGMManager.Get("U1BGMG").FadeOut(120, 0x7f);
        SystemManager.TimeWait(120);
        yield return null;

        BGMManager.Get("U1BGMG").BGM_Stop();
        BGMManager.Get("U1BGMG").Close();
        BGMManager.Close("U1BGMG");
        // A short wait of 8 separates the BGM teardown from the handoff. TKORoom ends with the
        // same pattern.
        SystemManager.TimeWait(8);
        yield return null;

        // Hands off to script function 0x5b (91). TKORoom hands off to 0x5e (94) instead.
        ScriptManager.ExecFunc(0x5b);
        yield return null;
    }

    /// <summary>
    /// Runs a scene in three parts: an exterior shot, a room shot with a subtitle, and a desktop
    /// mailer event. It then sets up the ERIKA face mode, calls event 130 and speaks one line. It
    /// ends by re-enabling the menu while U1BGM5 is still playing and RPA_SCN_TKO_ROOM_N is still
    /// loaded.
    /// </summary>
    System.Collections.IEnumerator Psycho()
    {
        FlagManager.SetValue(3, 1);
        FlagManager.SetValue(0, 4);
        FlagManager.SetValue(1, 3);
        FlagManager.SetValue(2, 0);
        // Flags 0 to 3 are set to true, true, false, true. HomeKatsuyo later sets flag 1 to false
        // and flag 2 to true.
        FlagManager.SetFlag(0, true);
        FlagManager.SetFlag(1, true);
        FlagManager.SetFlag(2, false);
        FlagManager.SetFlag(3, true);
        // U1BGM5 is opened here but is first heard in the fade-in after event 40. TKORoom stops
        // and closes it.
        BGMManager.Create("U1BGM5");
        BGMManager.Get("U1BGM5").Open();
        SolneVik.Window3DGeneric<int>.CreateB("RPA_SCN_PSYCHO_N");
        yield return null;

        WindowGeneric<int>.SetWH(0x120, 0xe8);
        SolneVik.Window3DGeneric<int>.CameraSetField(0x400);
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainCloseB();
        yield return null;

        // Value slot 4 is written between the curtain closing and opening, and the camera field is
        // set again before CurtainOpenB.
        FlagManager.SetValue(4, 3);
        SolneVik.Window3DGeneric<int>.CameraSetField(0x400);
        SystemWindowManager.CurtainOpenB();
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
        MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        SystemWindowManager.SetLocation("STR_24_WARD", "STR_AREA_D4", "STR_TYPHOON", "STR_HOME");
        SystemWindowManager.ScreenIn();
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPlay(2, 0f);
        WindowGeneric<int>.OpenB();
        yield return null;

        // The window closes only after three waits, checked frame by frame: first the unpaused
        // camera 2 pass finishes, then camera 1 is started and the subtitle finishes, and then the
        // camera 1 move finishes.
        JimakuManager.SetLocation("STRJ_SAME_DAY", "STRJ_TKO_ROOM_TIME43", "JIMAKU_NODISP", "JIMAKU_NODISP", false);
        SolneVik.Window3DGeneric<int>.CameraPause(false);
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
        while (JimakuManager.CheckJimaku())
        {
            yield return null;
        }
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        WindowGeneric<int>.CloseB();
        yield return null;

        // The exterior scene is destroyed before the room scene is created by name.
        // RPA_SCN_TKO_ROOM_N stays loaded past the end of this coroutine.
        SolneVik.Window3DGeneric<int>.Destroy("RPA_SCN_PSYCHO_N");
        SolneVik.Window3DGeneric<int>.CreateB("RPA_SCN_TKO_ROOM_N");
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraSetField(0x400);
        SolneVik.Window3DGeneric<int>.Visible("RPA_SCN_TKO_ROOM_N", 0);
        SolneVik.Window3DGeneric<int>.Visible("RPA_SCN_TKO_ROOM_N", 1);
        yield return null;

        // Different camera
        WindowGeneric<int>.SetWH(0x120, 0xe8);
        SolneVik.Window3DGeneric<int>.CameraPlay(11, 0f);
        WindowGeneric<int>.OpenB();
        yield return null;

        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_TKO_ROOM2_PLACE", "JIMAKU_NODISP", true);
        yield return null;

        // The room subtitle stays up for a wait of 120 before the window closes.
        SystemManager.TimeWait(120);
        yield return null;

        WindowGeneric<int>.CloseB();
        yield return null;

        BGMManager.Get("U1BGMP").BGM_FadeIn(60, 0x7f);
        DesktopManager.OpenB();
        yield return null;

        // Opening the memo starts event 40. The code first waits until the mailer state is Closed,
        // then widens the speech window to 0x118 by 340 (280 by 340) and waits until event 40
        // ends. The default size is restored right after event 40 ends.
        DesktopManager.MemoDblClickB(40, false);
        yield return null;

        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }
        MessageWindowManager.SetSrfWinMaxSize(0x118, 340);
        while (ScriptManager.GetEventState(40))
        {
            yield return null;
        }
        MessageWindowManager.SetSrfWinDefMaxSize();
        // Crossfade: U1BGMP fades out over 120 while U1BGM5 fades in over the same 120.
        BGMManager.Get("U1BGMP").FadeOut(120, 0x7f);
        BGMManager.Get("U1BGM5").BGM_FadeIn(120, 0x7f);
        // Copies the current value of slot 5 into slot 7 at this moment; a later change to slot 5
        // does not carry over.
        FlagManager.SetValue(7, FlagManager.GetValue(5));
        // The ERIKA face mode is set before event 130 is called. HomeKatsuyo waits for event 130
        // to end and then sets the mode back to FACE_NORMAL.
        FaceManager.SetFaceMode("ERIKA", FaceManager.FACE_MODE.FACE_MUSEN);
        ScriptManager.EventCall(130);
        SystemManager.TimeWait(60);
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraSetField(0x400);
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);
        yield return null;

        WindowGeneric<int>.OpenB();
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T490_0000");
        yield return null;

        // Returns control to the menu once the closing line has been spoken.
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;

        yield return null;
    }

    /// <summary>
    /// Shows a VS_12 inset beside a narrowed main window for three TK lines. It then tears down the
    /// room scene that Psycho left loaded, fades out the screen and U1BGM5, and hands off through
    /// ExecFunc.
    /// </summary>
    System.Collections.IEnumerator TKORoom()
    {
        VisualSceneManager.Create("VS_12");
        // The width is 0x98 (152) and the inset is at x 0xb0 (176), a 24-unit gap. This method
        // never restores the width; the main window is closed instead.
        WindowGeneric<int>.SizeB(0x98, 0xe8);
        yield return null;

        VisualSceneManager.SetAllocMode("VS_12", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS_12", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.SetXY("VS_12", 0xb0, 0x38);
        VisualSceneManager.OpenB("VS_12");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T510_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T510_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T510_0020");
        yield return null;

        VisualSceneManager.CloseB("VS_12");
        yield return null;

        VisualSceneManager.SetFXPos("VS_12", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS_12", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS_12");
        WindowGeneric<int>.CloseB();
        yield return null;

        SolneVik.Window3DGeneric<int>.Destroy("RPA_SCN_TKO_ROOM_N");
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.ScreenFadeOutB();
        yield return null;

        // The wait of 180 matches the fade length, so the stop and close come in the next step.
        BGMManager.Get("U1BGM5").FadeOut(180, 0x7f);
        SystemManager.TimeWait(180);
        yield return null;

        BGMManager.Get("U1BGM5").BGM_Stop();
        BGMManager.Get("U1BGM5").Close();
        BGMManager.Close("U1BGM5");
        SystemManager.TimeWait(8);
        yield return null;

        ScriptManager.ExecFunc(0x5e);
        yield return null;
    }

    /// <summary>
    /// Creates three visual scenes at the start. VS_02 is shown alone for a wait of 120, then VS_03
    /// is opened. The code waits for event 130 to end before the T500 dialogue. Finally it shows
    /// VS_10 over two sound effects, flips flags 1 and 2, and re-enables the menu.
    /// </summary>
    System.Collections.IEnumerator HomeKatsuyo()
    {
        VisualSceneManager.Create("VS_02");
        VisualSceneManager.Create("VS_03");
        VisualSceneManager.Create("VS_10");
        // VS_02 and VS_03 are placed by hand with no effect position: VS_02 at 172,64 (0xac,0x40)
        // and VS_03 at 252,64 (0xfc,0x40). Each has its FX and alloc settings reset before
        // Destroy.
        VisualSceneManager.WindowAdjustTexSize("VS_02", 0);
        VisualSceneManager.SetAllocMode("VS_02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS_02", FilmWindowBase.FX_POS.FX_NONE);
        VisualSceneManager.SetXY("VS_02", 0xac, 0x40);
        VisualSceneManager.OpenB("VS_02");
        yield return null;

        SystemManager.TimeWait(120);
        yield return null;

        VisualSceneManager.CloseB("VS_02");
        yield return null;

        VisualSceneManager.SetFXPos("VS_02", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS_02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS_02");
        VisualSceneManager.WindowAdjustTexSize("VS_03", 0);
        VisualSceneManager.SetAllocMode("VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS_03", FilmWindowBase.FX_POS.FX_NONE);
        VisualSceneManager.SetXY("VS_03", 0xfc, 0x40);
        VisualSceneManager.OpenB("VS_03");
        yield return null;

        // Slot 10 is set to -1 before the wait on event 130, which Psycho started.
        FlagManager.SetValue(10, -1);
        while (ScriptManager.GetEventState(130))
        {
            yield return null;
        }

        MessageWindowManager.Speak("SRF_TK_S03T500_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T500_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T500_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T500_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T500_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T500_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T500_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T500_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T500_0040");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T500_0040");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S03T500_0050");
        yield return null;

        MessageWindowManager.Speak("SRF_ER_S03T500_0050");
        yield return null;

        VisualSceneManager.CloseB("VS_03");
        yield return null;

        VisualSceneManager.SetFXPos("VS_03", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS_03");
        // The face is released and its mode reset only after VS_03 is destroyed, so the dialogue
        // above runs with the mode that Psycho set.
        FaceContact.FaceRelease("ERIKA");
        FaceManager.SetFaceMode("ERIKA", FaceManager.FACE_MODE.FACE_NORMAL);
        // VS_10 keeps the default alloc mode and effect position, unlike the two insets before it.
        VisualSceneManager.WindowAdjustTexSize("VS_10", 0);
        VisualSceneManager.OpenB("VS_10");
        yield return null;

        // Each sound effect is followed by a wait of 60 so that the next step starts after it.
        SoundPlayer.PlayOnceSE("SE_ZIPPO", 1f, 1f);
        SystemManager.TimeWait(60);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1f, 1f);
        SystemManager.TimeWait(60);
        yield return null;

        VisualSceneManager.CloseB("VS_10");
        yield return null;

        VisualSceneManager.Destroy("VS_10");
        // Reverses flags 1 and 2 from the true and false values that Psycho set.
        FlagManager.SetFlag(1, false);
        FlagManager.SetFlag(2, true);
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }
}
