/*
 * Scripted story steps written as coroutines on a partial MonoBehaviour that advance one frame at
 * each yield. Each step first writes a value to flag slot 0 and then drives shared managers:
 * windows, 3D scenes, sound, background music, desktop mail, subtitles and dialogue. Named
 * resources pass from one step to the next. A 3D scene or music track is created and left hidden
 * or idle at the end of one step, then shown or played by a later step. Steps either end by
 * re-enabling the menu or by handing control on through ScriptManager.ExecFunc, in which case the
 * menu is left as it is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class RSPScript : MonoBehaviour, ISilverChapter
{

    IEnumerator Chapter_Func_14()
    {
        // The flag is written before anything else, so it is already set when the phone-call scene
        // below starts.
        FlagManager.SetValue(0, 313);
        // The visual scene must exist before OpenB and the later calls can address it by the name
        // "VS02_3".
        VisualSceneManager.Create("VS02_3");
        SilverMenu.Menu.OperateDisableB();
        yield return null;
        // Narrowing the main window to 156 wide frees the right side of the screen, where the
        // scene is moved to x 176 below; SizeB(288, 232) near the end restores the width.
        Common.WindowGeneric<int>.Size(156, 232);
        VisualSceneManager.OpenB("VS02_3");
        yield return null;
        // Allocation is disabled and the effect position is pinned to the right only for this
        // scene; both are reset to FX_AUTO and ENABLE just before Destroy, in reverse order.
        VisualSceneManager.SetAllocMode("VS02_3", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS02_3", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.MoveB("VS02_3", 176, 56);
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        VisualSceneManager.CloseB("VS02_3");
        yield return null;
        SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1f, 1f);
        VisualSceneManager.WindowAdjustTexSize("VS02_3", 1);
        VisualSceneManager.SetAnimation("VS02_3", 0, 1);
        VisualSceneManager.OpenB("VS02_3");
        yield return null;
        // Eight dial presses follow, each 15 wait units apart, each with its own pitch argument;
        // the last press is followed by a 60-unit pause before the ringing starts.
        SystemManager.TimeWait(60);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.95238096f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.984127f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.93650794f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.96825397f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.95238096f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.9047619f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.9206349f);
        SystemManager.TimeWait(60);
        yield return null;
        // The ring tone plays three times, on for 60 and off for 120 each time, except that the
        // gap after the third ring is only 30 before the pickup sound.
        SoundPlayer.PlayOnceSE("SE_TEL_OWN", 1f, 1f);
        SystemManager.TimeWait(60);
        yield return null;
        SoundPlayer.StopSE("SE_TEL_OWN");
        SystemManager.TimeWait(120);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_TEL_OWN", 1f, 1f);
        SystemManager.TimeWait(60);
        yield return null;
        SoundPlayer.StopSE("SE_TEL_OWN");
        SystemManager.TimeWait(120);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_TEL_OWN", 1f, 1f);
        SystemManager.TimeWait(60);
        yield return null;
        SoundPlayer.StopSE("SE_TEL_OWN");
        SystemManager.TimeWait(30);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1f, 1f);
        // The face mode is set before the first line of dialogue so the call lines use it; it is
        // switched back to FACE_NORMAL only after the closing line.
        FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_MUSEN);
        // The lines alternate between the TK and KS speakers, 0000 to 0070, with a one-frame yield
        // after each Speak call.
        MessageWindowManager.Speak("SRF_TK_S02T230_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S02T230_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T230_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S02T230_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T230_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S02T230_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T230_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S02T230_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T230_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S02T230_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T230_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S02T230_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T230_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S02T230_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T230_0070");
        yield return null;
        // The face is released before the scene closes, while its final teardown steps still
        // follow.
        FaceContact.FaceRelease("KUSABI");
        SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1f, 1f);
        VisualSceneManager.CloseB("VS02_3");
        yield return null;
        VisualSceneManager.SetFXPos("VS02_3", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS02_3", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS02_3");
        Common.WindowGeneric<int>.SizeB(288, 232);
        MessageWindowManager.Speak("SRF_TK_S02T240_0000");
        yield return null;
        FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_NORMAL);
        // This B variant matches the OperateDisableB at the start of the step.
        SilverMenu.Menu.OperateEnableB();
        yield return null;
    }

    IEnumerator Chapter_Func_17()
    {
        FlagManager.SetValue(0, 314);
        // The current track fades out while the menu is locked, before the main window closes for
        // the desktop view.
        BGMManager.Get("U1BGM9").BGM_FadeOut(1, 127);
        SilverMenu.Menu.OperateDisableB();
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        // The message window's maximum size is enlarged only while the desktop is shown;
        // SetSrfWinDefMaxSize at the end of the step restores it.
        MessageWindowManager.SetSrfWinMaxSize(288, 335);
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(100);
        yield return null;
        // Opens memo 74, then polls the mailer state once per frame until it reports Closed. If it
        // never closes, the coroutine keeps waiting and the step does not go on.
        DesktopManager.MemoDblClickB(74, false);
        yield return null;
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }
        BGMManager.Get("U1BGMP").BGM_FadeOut(60, 127);
        // The curtain hides the switch back to the main window; the desktop music is stopped
        // outright under the curtain before it reopens.
        SystemWindowManager.CurtainCloseB();
        yield return null;
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        BGMManager.Get("U1BGMP").Stop();
        SystemWindowManager.CurtainOpenB();
        yield return null;
        // The subtitles are set between the two desktop visits, while the main window is open.
        JimakuManager.SetLocation("JIMAKU_31_1", "JIMAKU_31_2", "JIMAKU_31_3", "JIMAKU_NODISP", true);
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(100);
        yield return null;
        // The second desktop visit repeats the first with memo 75 and the same wait-until-closed
        // loop.
        DesktopManager.MemoDblClickB(75, false);
        yield return null;
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }
        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        BGMManager.Get("U1BGM9").FadeIn(1, 127);
        // The previous track resumes and the menu is re-enabled, the opposite of the lock taken at
        // the start.
        SilverMenu.Menu.OperateEnable();
        yield return null;
    }

    IEnumerator Chapter_Func_18()
    {
        FlagManager.SetValue(0, 32);
        VisualSceneManager.Create("VS04");
        SilverMenu.Menu.OperateDisableB();
        yield return null;
        // Same window layout as the phone-call step, with scene "VS04" in place of "VS02_3": a
        // narrowed main window and the scene pinned at 176, 56 on the right.
        Common.WindowGeneric<int>.Size(156, 232);
        VisualSceneManager.OpenB("VS04");
        yield return null;
        VisualSceneManager.SetAllocMode("VS04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS04", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.MoveB("VS04", 176, 56);
        MessageWindowManager.Speak("SRF_TK_S02T250_0000");
        yield return null;
        BGMManager.Get("U1BGM9").FadeOut(60, 127);
        // The screen fades out here and is not faded back in by this step; the next step's
        // ScreenFadeInB brings it back.
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        VisualSceneManager.CloseB("VS04");
        yield return null;
        VisualSceneManager.SetFXPos("VS04", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS04");
        Common.WindowGeneric<int>.SizeB(288, 232);
        // The track is torn down in three calls: stopped, closed on its handle, then closed in the
        // manager by name. After this, Get("U1BGM9") can no longer be relied on to find it.
        BGMManager.Get("U1BGM9").Stop();
        BGMManager.Get("U1BGM9").Close();
        BGMManager.Close("U1BGM9");
        // Hands control on without re-enabling the menu, so the menu lock taken earlier stays in
        // place.
        ScriptManager.ExecFunc(16);
        yield return null;
    }

    IEnumerator Chapter_Func_19()
    {
        FlagManager.SetValue(0, 33);
        // The camera viewpoint and animation are set while the screen is still dark, so the
        // faded-in view starts already in place.
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);
        SolneVik.Window3DGeneric<int>.CameraPlay(9, 0f);
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        JimakuManager.SetLocation("JIMAKU_32_1", "JIMAKU_32_2", "JIMAKU_32_3", "JIMAKU_NODISP", true);
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        MessageWindowManager.SetSrfWinMaxSize(288, 335);
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(100);
        yield return null;
        // Same desktop pattern as the earlier step, opening memo 76 and polling each frame until
        // the mailer is Closed.
        DesktopManager.MemoDblClickB(76, false);
        yield return null;
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }
        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S02T260_0000");
        yield return null;
        SystemWindowManager.CurtainCloseB();
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        // The old room scene is destroyed and the next scene is created, then hidden at once with
        // Visible 0, so it is loaded but not seen until the following step shows it.
        SolneVik.Window3DGeneric<int>.Destroy("RSP_U_TKO_ROOM2");
        SolneVik.Window3DGeneric<int>.CreateB("RSP_U_TYFOON_BILL");
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("RSP_U_TYFOON_BILL", 0);
        ScriptManager.ExecFunc(17);
        yield return null;
    }

    IEnumerator Chapter_Func_20()
    {
        FlagManager.SetValue(0, 34);
        // The window is reshaped to 152 by 384 before the hidden scene is made visible and the
        // window opens around it.
        Common.WindowGeneric<int>.SetWH(152, 384);
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("RSP_U_TYFOON_BILL", 1);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraPlay(6, 0f);
        SystemWindowManager.CurtainOpenB();
        yield return null;
        // The track must be created and opened before BGM_FadeIn can play it; it starts only after
        // the first dialogue line.
        BGMManager.Create("U1BGME");
        BGMManager.Get("U1BGME").Open();
        SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_09_3", "ADD_09_4");
        JimakuManager.SetLocation("JIMAKU_33_1", "JIMAKU_33_2", "JIMAKU_33_3", "JIMAKU_NODISP", true);
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T270_0000");
        yield return null;
        BGMManager.Get("U1BGME").BGM_FadeIn(1, 127);
        MessageWindowManager.Speak("SRF_KO_S02T280_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T290_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T300_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S02T310_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T310_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S02T310_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T310_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S02T310_0020");
        yield return null;
        // Only the KO speaker's face is released here, before the TK speaker's closing lines.
        FaceContact.FaceRelease("KOUICHI");
        MessageWindowManager.Speak("SRF_TK_S02T310_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T320_0000");
        yield return null;
        BGMManager.Get("U1BGME").FadeOut(60, 127);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        // The scene swap repeats the earlier pattern: destroy the current scene, create
        // RSP_U_TKO_ROOM3, then hide it. CameraSetField(1024) is applied to the new scene before
        // it is shown.
        SolneVik.Window3DGeneric<int>.Destroy("RSP_U_TYFOON_BILL");
        SolneVik.Window3DGeneric<int>.CreateB("RSP_U_TKO_ROOM3");
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        SolneVik.Window3DGeneric<int>.Visible("RSP_U_TKO_ROOM3", 0);
        // The music is torn down in the same three-call order used for U1BGM9 before control is
        // handed on.
        BGMManager.Get("U1BGME").Stop();
        BGMManager.Get("U1BGME").Close();
        BGMManager.Close("U1BGME");
        ScriptManager.ExecFunc(18);
        yield return null;
    }

    IEnumerator Chapter_Func_21()
    {
        FlagManager.SetValue(0, 35);
        // The window is reset to 288 by 232 before the hidden room scene is made visible.
        Common.WindowGeneric<int>.SetWH(288, 232);
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("RSP_U_TKO_ROOM3", 1);
        BGMManager.Create("U1BGM5");
        BGMManager.Get("U1BGM5").Open();
        // The camera animation starts and is paused at once, so the view holds still through the
        // opening line and resumes only after it.
        SolneVik.Window3DGeneric<int>.CameraPlay(3, 0f);
        SolneVik.Window3DGeneric<int>.CameraPause(true);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        BGMManager.Get("U1BGM5").BGM_FadeIn(1, 127);
        SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");
        JimakuManager.SetLocation("JIMAKU_34_1", "JIMAKU_34_2", "JIMAKU_34_3", "JIMAKU_NODISP", true);
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S02T330_0000");
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraPause(false);
        // Re-enables the menu with the plain call, while the lock came from an earlier step that
        // handed on control.
        SilverMenu.Menu.OperateEnable();
        yield return null;
    }

    IEnumerator Chapter_Func_22()
    {
        FlagManager.SetValue(0, 352);
        // The room music fades while the desktop opens, and is torn down only after the 100-unit
        // wait, by which point its fade has had time to run.
        BGMManager.Get("U1BGM5").FadeOut(60, 127);
        SilverMenu.Menu.OperateDisableB();
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        MessageWindowManager.SetSrfWinMaxSize(288, 335);
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(100);
        yield return null;
        BGMManager.Get("U1BGM5").Stop();
        BGMManager.Get("U1BGM5").Close();
        BGMManager.Close("U1BGM5");
        // Unlike the memo steps, this opens mail 77 with no polling loop; the main window reopens
        // right after the call's single yield.
        DesktopManager.TMailDblClickB(77);
        yield return null;
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S02T350_0000");
        yield return null;
        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        SystemWindowManager.CurtainCloseB();
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        // The room scene created two steps earlier is destroyed here, under the closed curtain and
        // window, before control is handed on.
        SolneVik.Window3DGeneric<int>.Destroy("RSP_U_TKO_ROOM3");
        ScriptManager.ExecFunc(20);
        yield return null;
    }
}
