/*
 * Coroutines here script the opening chapter as fixed sequences of 3D scene, window, camera,
 * sound, desktop and message calls, with a yield after most steps so the caller resumes them one
 * step at a time. EnterChapter starts one music track and runs script function 2. RepeatChapter
 * resets value 0 to 0, plays three scenes in turn and re-enables the menu. TutorialEvent runs only
 * while value 0 is still 0 and sets it to 12 near its end, so RepeatChapter must run again before
 * the tutorial can replay. TutorialEvent also expects the U1BGM1 track that RepeatChapter creates,
 * since it fades, stops and closes that track by name.
 */
using UnityEngine;
using System.Collections;

public partial class RDEScript : MonoBehaviour, ISilverChapter {
    /// <summary>
    /// Builds the RDE_U_TYFOON_BILL scene, sizes the window to 288x232 (0x120 by 0xe8), disables
    /// menu operation, then runs script function 24, yielding between steps so each call lands on a
    /// later step than the one before it.
    /// </summary>
    private IEnumerator BILL_ANIME()
    {
        SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TYFOON_BILL");
        yield return null;
        Common.WindowGeneric<int>.SetWH(0x120, 0xe8);
        yield return null;
        SilverMenu.Menu.OperateDisable();
        ScriptManager.ExecFunc(24);
        yield return null;
    }

    /// <summary>
    /// Shares one shape with AYA_ANIME2, MINA_ANIME2 and KUMI_ANIME2: create RDE_U_TKO_ROOM2, set
    /// camera field 1024, size the window to 288x232, reset the viewpoint to (0, 0), then run a
    /// script function whose id alone differs (32, 37, 40, 45); a change to the shared setup has to
    /// be made in all four.
    /// </summary>
    public IEnumerator BILL_ANIME2()
    {
        SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM2");
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        Common.WindowGeneric<int>.SetWH(0x120, 0xe8);
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 0);
        ScriptManager.ExecFunc(32);
        yield return null;
    }

    /// <summary>
    /// Same room setup as BILL_ANIME2, ending in script function 37.
    /// </summary>
    public IEnumerator AYA_ANIME2()
    {
        SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM2");
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        Common.WindowGeneric<int>.SetWH(0x120, 0xe8);
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 0);
        ScriptManager.ExecFunc(37);
        yield return null;
    }

    /// <summary>
    /// Same room setup as BILL_ANIME2, ending in script function 40.
    /// </summary>
    public IEnumerator MINA_ANIME2()
    {
        SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM2");
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        Common.WindowGeneric<int>.SetWH(0x120, 0xe8);
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 0);
        ScriptManager.ExecFunc(40);
        yield return null;
    }

    /// <summary>
    /// Same room setup as BILL_ANIME2, ending in script function 45.
    /// </summary>
    public IEnumerator KUMI_ANIME2()
    {
        SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM2");
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        Common.WindowGeneric<int>.SetWH(0x120, 0xe8);
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 0);
        ScriptManager.ExecFunc(45);
        yield return null;
    }

    /// <summary>
    /// Creates and opens U1BGMP, clears flag 0 through SetFlag, and runs script function 2 before
    /// one final yield.
    /// </summary>
    public IEnumerator EnterChapter()
    {
        BGMManager.Create("U1BGMP");
        BGMManager.Get("U1BGMP").Open();
        FlagManager.SetFlag(0, false);
        ScriptManager.ExecFunc(2);
        yield return null;
    }

    public IEnumerator RepeatChapter()
    {
        // Value 0 is the gate that TutorialEvent checks first; resetting it to 0 here lets the
        // tutorial run again after an earlier run left it at 12.
        FlagManager.SetValue(0, 0);
        BGMManager.Create("U1BGM1");
        BGMManager.Get("U1BGM1").Open();
        // The fade-in arguments 120 and 127 match the fade-out that TutorialEvent applies to the
        // same track.
        BGMManager.Get("U1BGM1").BGM_FadeIn(120, 127);
        SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_CAR");
        yield return null;
        Common.WindowGeneric<int>.SetWH(0x120, 0xe8);
        yield return null;
        // The looping car sound starts with three fades that share the duration 200: volume 100 to
        // 127, pan -64 to 0 and pitch 56 to 64.
        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
        SoundPlayer.PlayLoopSE("SE_CAR_URA");
        SoundPlayer.VolumeFadeSE("SE_CAR_URA", 100, 127, 200);
        SoundPlayer.PanMoveSE("SE_CAR_URA", -64, 0, 200);
        SoundPlayer.PitchFadeSE("SE_CAR_URA", 56, 64, 200);
        SystemWindowManager.ScreenFadeIn();
        yield return null;
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        SystemManager.TimeWait(60);
        yield return null;
        // Message windows are capped at 288x335 for the tutorial lines; TutorialEvent restores the
        // default cap with SetSrfWinDefMaxSize before it ends.
        MessageWindowManager.SetSrfWinMaxSize(0x120, 0x14f);
        MessageWindowManager.Speak("SRF_TUTO_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0001");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0002");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0003");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0004");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0005");
        yield return null;
        SystemManager.TimeWait(180);
        yield return null;
        // The car sound is faded from 127 to 16 as camera track 0 starts, and StopSE waits until
        // the camera has stopped moving, so the sound cuts only after the shot ends.
        SoundPlayer.VolumeFadeSE("SE_CAR_URA", 127, 16, 200);
        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
        // Polls once per step until the camera track finishes; the same wait follows each camera
        // play or move below.
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        SoundPlayer.StopSE("SE_CAR_URA");
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        // Each scene is destroyed before the next one is created, here and when the bill scene
        // gives way to the room.
        SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_CAR");
        SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TYFOON_BILL");
        yield return null;
        Common.WindowGeneric<int>.SetWH(0x120, 0xe8);
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("RDE_U_TYFOON_BILL", 1);
        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
        // Camera track 1 is paused before the window opens and unpaused only after the OpenB
        // yield, so the shot begins once the window is shown.
        SolneVik.Window3DGeneric<int>.CameraPause(true);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraPause(false);
        MessageWindowManager.Speak("SRF_TUTO_0006");
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
        MessageWindowManager.Speak("SRF_TUTO_0007");
        yield return null;
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TYFOON_BILL");
        SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM2");
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        // The room is hidden (0) while the window is resized and shown (1) only after the resize
        // has had a yield.
        SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM2", 0);
        Common.WindowGeneric<int>.SetWH(0x120, 0xe8);
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM2", 1);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0010");
        yield return null;
        // Ends the chapter opening by re-enabling the menu that other code disabled.
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    public IEnumerator TutorialEvent()
    {
        // Any value other than 0 means the tutorial already ran or state moved on, and the
        // coroutine ends at once.
        if (FlagManager.GetValue(0) != 0)
        {
            yield break;
        }
        // Menu operation stays disabled for the whole tutorial and is re-enabled only in its final
        // step.
        SilverMenu.Menu.OperateDisableB(null);
        yield return null;
        SystemWindowManager.ScreenOut();
        MessageWindowManager.Speak("SRF_TUTO_0020");
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(100);
        yield return null;
        // The auto-display flag and received count are set before the mail is opened, and the flag
        // is cleared again once event 73 has finished.
        DesktopManager.SetRMailAutoDispFlag(true);
        DesktopManager.SetReceiveRMailNum(1);
        DesktopManager.RMailDblClickB();
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        MailManager.DblClick(73);
        yield return null;
        // Waits while event 73 reports an active state; event 75 gets the same wait below, while
        // 74 is opened with no wait.
        while (ScriptManager.GetEventState(73))
        {
            yield return null;
        }
        DesktopManager.SetRMailAutoDispFlag(false);
        DesktopManager.RMailCloseB();
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0030");
        yield return null;
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        DesktopManager.TMailDblClickB(74);
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0031");
        yield return null;
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        DesktopManager.MemoDblClickB(75, false);
        yield return null;
        while (ScriptManager.GetEventState(75))
        {
            yield return null;
        }
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0032");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0033");
        yield return null;
        VisualSceneManager.Create("VS_TUTO");
        yield return null;
        // After the leftward camera move finishes, one extra yield and a 10-unit wait pass before
        // the window shrinks.
        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_LEFT, false);
        yield return null;
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        yield return null;
        SystemManager.TimeWait(10);
        yield return null;
        // The window is narrowed to 156x232 so VS_TUTO, moved to x 176, lies past its width; SizeB
        // restores 288x232 after the scene closes.
        Common.WindowGeneric<int>.Size(156, 232);
        VisualSceneManager.OpenB("VS_TUTO");
        yield return null;
        // Allocation is disabled and effects pinned right while VS_TUTO is placed by hand; both
        // are switched back (FX_AUTO, ALLOC_ENABLE) once it closes.
        VisualSceneManager.SetAllocMode("VS_TUTO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS_TUTO", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.MoveB("VS_TUTO", 176, 56);
        MessageWindowManager.Speak("SRF_TUTO_0040");
        yield return null;
        VisualSceneManager.CloseB("VS_TUTO");
        yield return null;
        VisualSceneManager.SetFXPos("VS_TUTO", FilmWindowBase.FX_POS.FX_AUTO);
        Common.WindowGeneric<int>.SizeB(0x120, 0xe8);
        VisualSceneManager.SetAllocMode("VS_TUTO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        SystemManager.TimeWait(30);
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_BACK, false);
        yield return null;
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        SystemManager.TimeWait(10);
        yield return null;
        Common.WindowGeneric<int>.Size(156, 232);
        // The second showing of VS_TUTO uses texture size 1 and animation (0, 1) before the same
        // manual placement as the first.
        VisualSceneManager.WindowAdjustTexSize("VS_TUTO", 1);
        VisualSceneManager.SetAnimation("VS_TUTO", 0, 1);
        VisualSceneManager.OpenB("VS_TUTO");
        yield return null;
        VisualSceneManager.SetAllocMode("VS_TUTO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS_TUTO", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.MoveB("VS_TUTO", 176, 56);
        MessageWindowManager.Speak("SRF_TUTO_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0060");
        yield return null;
        VisualSceneManager.CloseB("VS_TUTO");
        yield return null;
        VisualSceneManager.SetFXPos("VS_TUTO", FilmWindowBase.FX_POS.FX_AUTO);
        // VS_TUTO is released and replaced by VS_TUTO2, which starts with automatic allocation
        // enabled.
        VisualSceneManager.Destroy("VS_TUTO");
        VisualSceneManager.Create("VS_TUTO2");
        Common.WindowGeneric<int>.SizeB(0x120, 0xe8);
        VisualSceneManager.SetAllocMode("VS_TUTO2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        MessageWindowManager.Speak("SRF_TUTO_0070");
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraPlay(13, 0f);
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        VisualSceneManager.OpenB("VS_TUTO2");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0080");
        yield return null;
        VisualSceneManager.CloseB("VS_TUTO2");
        yield return null;
        // Camera event checks are enabled, the viewpoint is reset to (0, 0) and menu movement is
        // stopped before the run of five messages.
        SolneVik.Window3DGeneric<int>.CameraSetEventCheck(true);
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 0);
        SilverMenu.Menu.MoveStop();
        MessageWindowManager.Speak("SRF_TUTO_0090");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0100");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0110");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0120");
        yield return null;
        MessageWindowManager.Speak("SRF_TUTO_0130");
        yield return null;
        // U1BGM1 fades out with the same 120 and 127 used to fade it in, as the lighter sound
        // plays.
        BGMManager.Get("U1BGM1").BGM_FadeOut(120, 127);
        SoundPlayer.PlayOnceSE("SE_ZIPPO");
        VisualSceneManager.WindowAdjustTexSize("VS_TUTO2", 1);
        VisualSceneManager.SetAnimation("VS_TUTO2", 0, 1);
        VisualSceneManager.OpenB("VS_TUTO2");
        yield return null;
        SystemManager.TimeWait(100);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_IKI_HAKU");
        VisualSceneManager.CloseB("VS_TUTO2");
        yield return null;
        SystemManager.TimeWait(100);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        SoundPlayer.PlayOnceSE("XA_RINCH05");
        // While the screen is faded out, VS_TUTO2 is set up for a framed-off, effect-free showing
        // at (112, 120) with texture size 2 and animation (0, 2).
        VisualSceneManager.SetAllocMode("VS_TUTO2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetXY("VS_TUTO2", 112, 120);
        VisualSceneManager.FrameHide("VS_TUTO2");
        VisualSceneManager.WindowAdjustTexSize("VS_TUTO2", 2);
        VisualSceneManager.SetAnimation("VS_TUTO2", 0, 2);
        VisualSceneManager.SetFXPos("VS_TUTO2", FilmWindowBase.FX_POS.FX_NONE);
        VisualSceneManager.OpenB("VS_TUTO2");
        yield return null;
        // The background is made opaque black and the fade speed raised to 32 for this fade-in
        // only, then set to 4 afterwards.
        BackGroundManager.SetColor(new Color(0f, 0f, 0f, 1f));
        SystemWindowManager.SetScreenFadeSpeed(32);
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        SystemWindowManager.SetScreenFadeSpeed(4);
        // U1BGM1 is stopped, closed and released, then U1BGM0 is created and opened but faded in
        // only after the window reopens.
        BGMManager.Get("U1BGM1").Stop();
        BGMManager.Get("U1BGM1").Close();
        BGMManager.Close("U1BGM1");
        BGMManager.Create("U1BGM0");
        BGMManager.Get("U1BGM0").Open();
        SystemManager.TimeWait(100);
        yield return null;
        // After VS_TUTO2 closes, its effect position, frame and allocation settings are returned
        // to FX_AUTO, shown and ENABLE before it is destroyed.
        VisualSceneManager.CloseB("VS_TUTO2");
        yield return null;
        VisualSceneManager.SetFXPos("VS_TUTO2", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.FrameDisp("VS_TUTO2");
        VisualSceneManager.SetAllocMode("VS_TUTO2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS_TUTO2");
        // Setting value 0 to 12 makes any later call of TutorialEvent exit at its first check
        // until RepeatChapter resets the value.
        FlagManager.SetValue(0, 12);
        // Undoes the 288x335 message cap that RepeatChapter set, and clears the background alpha
        // left opaque by the black fade.
        MessageWindowManager.SetSrfWinDefMaxSize();
        BackGroundManager.SetAlpha(0f);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        // The new track fades in with duration 1 to 127 as the screen is brought in and location
        // and subtitle labels are set.
        BGMManager.Get("U1BGM0").BGM_FadeIn(1, 127);
        SystemWindowManager.ScreenIn();
        SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");
        JimakuManager.SetLocation("JIMAKU_00_1", "JIMAKU_00_2", "JIMAKU_00_3", "JIMAKU_NODISP", true);
        yield return null;
        // Re-enables the menu disabled at the start of the tutorial, closing the pair.
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }
}
