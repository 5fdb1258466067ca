/*
 * Coroutines that each play one scripted scene of a chapter. Each one writes a progress value into
 * flag slot 0, then sets up music tracks, windows, 3D scenes and subtitles. It waits on them by
 * polling camera movement, subtitle display, event state or mailer state once per frame. It ends
 * either by returning input to the menu or by calling ScriptManager.ExecFunc with a number. Music
 * tracks are shared by name across methods: U1BGM0 is opened in RDE_U_60 and RDE_U_90 and stays
 * playing until RDE_U_65 and RDE_U_90_1 fade it out and release it, so those pairs must run in
 * that order.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using SolneVik;
using UnityEngine;

public partial class RDEScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Starts a scene that is already loaded. Camera clip 1 is started paused and the 3D image is
    /// set fully transparent, so nothing moves or shows until the screen fade has begun. Afterwards
    /// it hands control to the menu, leaving U1BGM0 playing for RDE_U_65.
    /// </summary>
    public IEnumerator RDE_U_60()
    {
        FlagManager.SetValue(0, 61);
        BGMManager.Create("U1BGM0");
        BGMManager.Get("U1BGM0").Open();
        Window3DGeneric<int>.CameraPlay(1, 0f);
        // Pausing right after CameraPlay holds clip 1 until CameraPause(false), which comes one
        // frame after the image fade-in starts.
        Window3DGeneric<int>.CameraPause(true);
        // Alpha 0 hides the rendered 3D image; RawImageFadeIn later raises it.
        Window3DGeneric<int>.SetRawImageColor(new Color(1f, 1f, 1f, 0f));
        WindowGeneric<int>.OpenB();
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        BGMManager.Get("U1BGM0").BGM_FadeIn(1, 127);
        JimakuManager.SetLocation("JIMAKU_19_1", "JIMAKU_19_2", "JIMAKU_19_3", "JIMAKU_NODISP", false);
        Window3DGeneric<int>.RawImageFadeIn(120f, true);
        yield return null;
        Window3DGeneric<int>.CameraPause(false);
        yield return null;
        // The two waits run in sequence: first until the camera clip stops, then until the
        // subtitles finish. Clip 2 starts only when both are done.
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        while (JimakuManager.CheckJimaku())
        {
            yield return null;
        }
        Window3DGeneric<int>.CameraPlay(2, 0f);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        // The coroutine ends here with the scene still on screen and the music still running.
        SilverMenu.Menu.OperateEnable(null);
        yield return null;
        yield break;
    }

    /// <summary>
    /// Leaves the scene for the desktop. It opens received mails 62 and 61, runs event 106, speaks
    /// one line, closes the curtain, tears the scene down and ends with ExecFunc(34).
    /// </summary>
    public IEnumerator RDE_U_65()
    {
        FlagManager.SetValue(0, 62);
        // The menu is disabled in the same frame the music starts fading, before any window
        // closes.
        BGMManager.Get("U1BGM0").FadeOut(60, 127);
        SilverMenu.Menu.OperateDisableB(null);
        yield return null;
        WindowGeneric<int>.CloseB();
        yield return null;
        // The message window gets a larger maximum size while the desktop is up;
        // SetSrfWinDefMaxSize restores it before the next line is spoken.
        MessageWindowManager.SetSrfWinMaxSize(288, 335);
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(100);
        yield return null;
        DesktopManager.SetRMailAutoDispFlag(true);
        DesktopManager.SetReceiveRMailNum(3);
        DesktopManager.RMailDblClickB();
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        // Mails are opened in the order 62 then 61. After each click, the same number is polled
        // with GetEventState until it reports false.
        MailManager.DblClick(62);
        yield return null;
        while (ScriptManager.GetEventState(62))
        {
            yield return null;
        }
        MailManager.DblClick(61);
        yield return null;
        while (ScriptManager.GetEventState(61))
        {
            yield return null;
        }
        DesktopManager.SetRMailAutoDispFlag(false);
        DesktopManager.RMailCloseB();
        yield return null;
        ScriptManager.EventCall(106);
        while (ScriptManager.GetEventState(106))
        {
            yield return null;
        }
        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        WindowGeneric<int>.OpenB();
        yield return null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S01T740_0000");
        yield return null;
        SystemWindowManager.CurtainCloseB();
        yield return null;
        WindowGeneric<int>.CloseB();
        yield return null;
        // Cleanup runs only after CurtainCloseB and CloseB have each had a frame. The track is
        // stopped, closed and then released by name, in that order.
        Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM2");
        BGMManager.Get("U1BGM0").Stop();
        BGMManager.Get("U1BGM0").Close();
        BGMManager.Close("U1BGM0");
        ScriptManager.ExecFunc(34);
        yield return null;
        yield break;
    }

    /// <summary>
    /// A scene that builds its own setup. It clears the location info, puts the screen out, shows
    /// the minimap for map _12 at (100, 80) and creates the room. It opens U1BGMV, speaks five
    /// lines and releases everything before ExecFunc(35). It writes flag value 62, the same value
    /// RDE_U_65 writes.
    /// </summary>
    public IEnumerator RDE_U_70()
    {
        FlagManager.SetValue(0, 62);
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainOpenB();
        yield return null;
        // Window allocation stays disabled while the minimap is placed and the room is created. It
        // is re-enabled before the 288 by 232 window size is set.
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        MiniMapWindowManager.SetXY(100, 80);
        MiniMapWindowManager.MiniMap(MapDefine.eMap._12);
        yield return null;
        Window3DGeneric<int>.CreateB("RDE_U_KA_ROOM");
        yield return null;
        BGMManager.Create("U1BGMV");
        BGMManager.Get("U1BGMV").Open();
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        WindowGeneric<int>.SetWH(288, 232);
        yield return null;
        BGMManager.Get("U1BGMV").FadeIn(1, 127);
        Window3DGeneric<int>.CameraPlay(0, 0f);
        WindowGeneric<int>.OpenB();
        yield return null;
        // The real location strings replace the NO_LOCINFO values only after the window has
        // opened.
        SystemWindowManager.SetLocation("ADD_24", "ADD_D2", "ADD_05_3", "ADD_05_4");
        SystemWindowManager.ScreenIn();
        JimakuManager.SetLocation("JIMAKU_20_1", "JIMAKU_20_2", "JIMAKU_20_3", "JIMAKU_NODISP", true);
        yield return null;
        // Each Speak gets one yielded frame; the five lines run in id order, 0000 through 0040.
        MessageWindowManager.Speak("SRF_TK_S01T750_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T750_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T750_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T750_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T750_0040");
        yield return null;
        BGMManager.Get("U1BGMV").FadeOut(60, 127);
        SystemWindowManager.CurtainCloseB();
        yield return null;
        WindowGeneric<int>.CloseB();
        yield return null;
        Window3DGeneric<int>.Destroy("RDE_U_KA_ROOM");
        BGMManager.Get("U1BGMV").Stop();
        BGMManager.Get("U1BGMV").Close();
        BGMManager.Close("U1BGMV");
        ScriptManager.ExecFunc(35);
        yield return null;
        yield break;
    }

    /// <summary>
    /// Plays two 3D scenes in turn: the building with camera clips 2 then 1, and the room with clip
    /// 11. Then it runs a desktop sequence of memos 92 and 93 and composes a mail through event 94.
    /// It ends with dialogue, a fade out and ExecFunc(36).
    /// </summary>
    public IEnumerator RDE_U_80()
    {
        FlagManager.SetValue(0, 63);
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainOpenB();
        yield return null;
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        MiniMapWindowManager.SetXY(176, 56);
        MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
        yield return null;
        Window3DGeneric<int>.CreateB("RDE_U_TYFOON_BILL2");
        yield return null;
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        WindowGeneric<int>.SetWH(288, 232);
        yield return null;
        Window3DGeneric<int>.CameraPlay(2, 0f);
        Window3DGeneric<int>.CameraPause(true);
        WindowGeneric<int>.OpenB();
        yield return null;
        Window3DGeneric<int>.CameraPause(false);
        JimakuManager.SetLocation("JIMAKU_21_1", "JIMAKU_21_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        // Clip 1 starts as soon as clip 2 stops, even if subtitles are still showing. The second
        // camera wait covers clip 1.
        Window3DGeneric<int>.CameraPlay(1, 0f);
        while (JimakuManager.CheckJimaku())
        {
            yield return null;
        }
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        WindowGeneric<int>.CloseB();
        yield return null;
        Window3DGeneric<int>.Destroy("RDE_U_TYFOON_BILL2");
        Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM3");
        yield return null;
        // The new room is made invisible while its field, location and window size are set. It
        // becomes visible only in the frame where the viewpoint and clip 11 are applied.
        Window3DGeneric<int>.CameraSetField(1024);
        Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM3", 0);
        SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");
        SystemWindowManager.ScreenIn();
        WindowGeneric<int>.SetWH(288, 232);
        yield return null;
        Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM3", 1);
        Window3DGeneric<int>.CameraSetViewPoint(1, 0);
        Window3DGeneric<int>.CameraPlay(11, 0f);
        WindowGeneric<int>.OpenB();
        yield return null;
        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU_TKROOM", "JIMAKU_NODISP", true);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        WindowGeneric<int>.CloseB();
        yield return null;
        MessageWindowManager.SetSrfWinMaxSize(288, 335);
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(100);
        yield return null;
        DesktopManager.MemoDblClickB(92, false);
        yield return null;
        // Memo 92 is treated as done when the mailer state returns to Closed.
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }
        MessageWindowManager.Speak("SRF_TK_S01T760_0000");
        yield return null;
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        // No frame is yielded between this click and the poll, so the first state check runs in
        // the same frame as the click.
        DesktopManager.MemoDblClickB(93, false);
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        DesktopManager.TMailClickB();
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        SystemManager.TimeWait(10);
        yield return null;
        // The message window stays in MAIL_WRITE mode only while event 94 runs. If the event never
        // ends, the mode is never reset to NORMAL.
        MessageWindowManager.mode = MessageWindowManager.MODE.MAIL_WRITE;
        ScriptManager.EventCall(94);
        while (ScriptManager.GetEventState(94))
        {
            yield return null;
        }
        MessageWindowManager.mode = MessageWindowManager.MODE.NORMAL;
        DesktopManager.Close();
        yield return null;
        // Two frames pass after closing the desktop before the next line is spoken.
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T765_0000");
        yield return null;
        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        WindowGeneric<int>.OpenB();
        yield return null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S01T770_0000");
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        WindowGeneric<int>.CloseB();
        yield return null;
        Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM3");
        ScriptManager.ExecFunc(36);
        yield return null;
        yield break;
    }

    /// <summary>
    /// Follows the same opening pattern as RDE_U_60 with flag value 71. There is no image fade,
    /// only camera clip 2 plays, and there is no wait for subtitles before the menu is re-enabled.
    /// </summary>
    public IEnumerator RDE_U_90()
    {
        FlagManager.SetValue(0, 71);
        BGMManager.Create("U1BGM0");
        BGMManager.Get("U1BGM0").Open();
        Window3DGeneric<int>.CameraPlay(2, 0f);
        Window3DGeneric<int>.CameraPause(true);
        WindowGeneric<int>.OpenB();
        yield return null;
        BGMManager.Get("U1BGM0").BGM_FadeIn(1, 127);
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        JimakuManager.SetLocation("JIMAKU_22_1", "JIMAKU_22_2", "JIMAKU_22_3", "JIMAKU_NODISP", true);
        yield return null;
        Window3DGeneric<int>.CameraPause(false);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        SilverMenu.Menu.OperateEnable(null);
        yield return null;
        yield break;
    }

    /// <summary>
    /// Writes flag value 712. It opens received mail 64 with a count of 2 set, speaks, then blacks
    /// out and returns with two waits of 60. It then opens memo 95, runs event 106, speaks three
    /// lines, fades out, destroys RDE_U_TKO_ROOM2 and calls ExecFunc(39).
    /// </summary>
    public IEnumerator RDE_U_90_1()
    {
        FlagManager.SetValue(0, 712);
        BGMManager.Get("U1BGM0").FadeOut(60, 127);
        SilverMenu.Menu.OperateDisableB(null);
        yield return null;
        WindowGeneric<int>.CloseB();
        yield return null;
        MessageWindowManager.SetSrfWinMaxSize(288, 335);
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();
        // TimeWait(100) runs in the same frame as DesktopManager.OpenB, with no yield between
        // them.
        SystemManager.TimeWait(100);
        yield return null;
        // U1BGM0 is released here, one frame after the desktop opens, not at the end of the
        // method.
        BGMManager.Get("U1BGM0").Stop();
        BGMManager.Get("U1BGM0").Close();
        BGMManager.Close("U1BGM0");
        DesktopManager.SetReceiveRMailNum(2);
        DesktopManager.SetRMailAutoDispFlag(true);
        DesktopManager.RMailDblClickB();
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        MailManager.DblClick(64);
        yield return null;
        while (ScriptManager.GetEventState(64))
        {
            yield return null;
        }
        // The mail window closes and the music fade starts with no frame yielded in between.
        DesktopManager.SetRMailAutoDispFlag(false);
        DesktopManager.RMailCloseB();
        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        WindowGeneric<int>.OpenB();
        yield return null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S01T780_0000");
        yield return null;
        // Fade out, wait 60, fade in, wait 60: a blackout between the two desktop sessions.
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        SystemManager.TimeWait(60);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        SystemManager.TimeWait(60);
        yield return null;
        WindowGeneric<int>.CloseB();
        yield return null;
        MessageWindowManager.SetSrfWinMaxSize(288, 335);
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        DesktopManager.MemoDblClickB(95, false);
        yield return null;
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }
        ScriptManager.EventCall(106);
        while (ScriptManager.GetEventState(106))
        {
            yield return null;
        }
        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        WindowGeneric<int>.OpenB();
        yield return null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S01T790_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T790_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T790_0020");
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        // This close goes through WindowGeneric with MessageWindowManager.WindowType as its type
        // argument. Destroy follows in the same frame, without a yield.
        WindowGeneric<MessageWindowManager.WindowType>.CloseB();
        Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM2");
        ScriptManager.ExecFunc(39);
        yield return null;
        yield break;
    }

    /// <summary>
    /// Same sequence as RDE_U_60, using flag value 81 and subtitle set 23.
    /// </summary>
    public IEnumerator RDE_U_100()
    {
        FlagManager.SetValue(0, 81);
        BGMManager.Create("U1BGM0");
        BGMManager.Get("U1BGM0").Open();
        Window3DGeneric<int>.CameraPlay(1, 0f);
        Window3DGeneric<int>.CameraPause(true);
        Window3DGeneric<int>.SetRawImageColor(new Color(1f, 1f, 1f, 0f));
        WindowGeneric<int>.OpenB();
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        BGMManager.Get("U1BGM0").BGM_FadeIn(1, 127);
        JimakuManager.SetLocation("JIMAKU_23_1", "JIMAKU_23_2", "JIMAKU_23_3", "JIMAKU_NODISP", false);
        Window3DGeneric<int>.RawImageFadeIn(120f, true);
        yield return null;
        Window3DGeneric<int>.CameraPause(false);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        while (JimakuManager.CheckJimaku())
        {
            yield return null;
        }
        Window3DGeneric<int>.CameraPlay(2, 0f);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        SilverMenu.Menu.OperateEnable(null);
        yield return null;
        yield break;
    }

    /// <summary>
    /// Does nothing: the iterator finishes on its first MoveNext.
    /// </summary>
    public IEnumerator RDE_KI_10()
    {
        yield break;
    }
}
