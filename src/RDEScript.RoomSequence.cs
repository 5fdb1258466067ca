/*
 * Plays one scripted scene as a Unity coroutine: PlayRoomSequence runs dialogue lines, music
 * tracks, sound effects, pop-up visual scenes, camera moves and desktop actions in one fixed
 * order, yielding a frame between steps. The work goes through static manager calls keyed by
 * strings, so each track or scene is created, opened, closed and destroyed by name. Settings put
 * on a shared window are put back before the next step that uses that window. Some waits poll a
 * condition every frame (a sound still playing, the camera moving, the mailer not closed) instead
 * of a fixed count. The scene ends by destroying the 3D room it made visible at the start and
 * calling ScriptManager.ExecFunc.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;
using SolneVik;

public partial class RDEScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Being an iterator, this does nothing until it is enumerated, so it has to be driven as a
    /// coroutine. Each yield return null gives control back for one frame and separates a call from
    /// the next; dropping one can let two steps start in the same frame. It yields no values and
    /// ends with yield break.
    /// </summary>
    private IEnumerator PlayRoomSequence()
    {
        FlagManager.SetValue(0, 0x228);
        // 0xe8 is 232, so the int window is sized 288 by 232; the same width, 288 (0x120), comes
        // back later as the surface window's maximum width for the desktop part.
        WindowGeneric<int>.SetWH(288, 0xe8);
        yield return null;
        // The room made visible here is destroyed at the very end. Camera play 4 is started and
        // paused at once, and stays paused until CameraPause(false) near the end, where the code
        // then waits for the camera to stop moving.
        Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM3", 1);
        VisualSceneManager.Create("VS15_16");
        Window3DGeneric<int>.CameraPlay(4, 0f);
        Window3DGeneric<int>.CameraPause(true);
        // Every music track goes through the same lifecycle: Create, Get(...).Open, BGM_FadeIn,
        // later FadeOut, then Stop, Close on the track and BGMManager.Close on the name, always
        // with the same name string.
        BGMManager.Create("U1BGM9");
        BGMManager.Get("U1BGM9").Open();
        WindowGeneric<int>.OpenB();
        yield return null;
        BGMManager.Get("U1BGM9").BGM_FadeIn(60, 0x7f);
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");
        JimakuManager.SetLocation("JIMAKU_16_1", "JIMAKU_16_2", "JIMAKU_TKROOM", "JIMAKU_NODISP", true);
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T510_0000");
        yield return null;
        // The music fade-out and the window close start in the same frame; TimeWait(60) then puts
        // a pause before the next group of lines.
        BGMManager.Get("U1BGM9").FadeOut(60, 0x7f);
        WindowGeneric<int>.CloseB();
        yield return null;
        SystemManager.TimeWait(60);
        yield return null;
        MessageWindowManager.Speak("SRF_ON_S01T510_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_ON_S01T510_0010");
        yield return null;
        // U1BGM9 is torn down in full before U1BGM8 is created, and the XA_RINCH01 effect starts
        // in the same frame that VS15_16 opens.
        BGMManager.Get("U1BGM9").Stop();
        BGMManager.Get("U1BGM9").Close();
        BGMManager.Close("U1BGM9");
        SoundPlayer.PlayOnceSE("XA_RINCH01", 1f, 1f);
        BGMManager.Create("U1BGM8");
        BGMManager.Get("U1BGM8").Open();
        VisualSceneManager.OpenB("VS15_16");
        yield return null;
        // The fade-in is given 550 and 64 (0x40) here, where U1BGM9 was given 60 and 127 (0x7f).
        BGMManager.Get("U1BGM8").BGM_FadeIn(550, 0x40);
        while (SoundPlayer.IsPlaySE("XA_RINCH01"))
        {
            yield return null;
        }
        MessageWindowManager.Speak("SRF_ON_S01T510_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_ON_S01T510_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_ON_S01T510_0040");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        WindowGeneric<MessageWindowManager.WindowType>.SetXY(0xd4, 0x38);
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
        MessageWindowManager.Speak("SRF_ON_S01T510_0050");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        MessageWindowManager.Speak("SRF_ON_S01T510_0060");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        WindowGeneric<MessageWindowManager.WindowType>.SetXY(0xd4, 0x38);
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
        MessageWindowManager.Speak("SRF_ON_S01T510_0070");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        MessageWindowManager.Speak("SRF_ON_S01T510_0080");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        WindowGeneric<MessageWindowManager.WindowType>.SetXY(0xd4, 0x38);
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
        MessageWindowManager.Speak("SRF_ON_S01T510_0090");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        MessageWindowManager.Speak("SRF_ON_S01T510_0100");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        WindowGeneric<MessageWindowManager.WindowType>.SetXY(0xd4, 0x38);
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
        MessageWindowManager.Speak("SRF_ON_S01T510_0110");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        MessageWindowManager.Speak("SRF_ON_S01T510_0120");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        WindowGeneric<MessageWindowManager.WindowType>.SetXY(0xd4, 0x38);
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
        MessageWindowManager.Speak("SRF_ON_S01T510_0130");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        MessageWindowManager.Speak("SRF_ON_S01T510_0140");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        WindowGeneric<MessageWindowManager.WindowType>.SetXY(0xd4, 0x38);
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
        MessageWindowManager.Speak("SRF_ON_S01T510_0150");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        MessageWindowManager.Speak("SRF_ON_S01T510_0160");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        WindowGeneric<MessageWindowManager.WindowType>.SetXY(0xd4, 0x38);
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
        MessageWindowManager.Speak("SRF_ON_S01T510_0170");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        MessageWindowManager.Speak("SRF_ON_S01T510_0180");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        WindowGeneric<MessageWindowManager.WindowType>.SetXY(0xd4, 0x38);
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
        MessageWindowManager.Speak("SRF_ON_S01T510_0190");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        // This is the last restore of the alternating block; from here on the message window's
        // allocation mode is not changed again, only its effect position, around lines
        // S01T520_0030 and 0070.
        WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        MessageWindowManager.Speak("SRF_ON_S01T510_0200");
        yield return null;
        // From here on, VS15_16 switches between a pop-up form (allocation disabled, at 170, 150,
        // texture size 1, animation 0,1, with XA_RINCH03) and a normal form (allocation enabled,
        // texture size 0, animation 0,0, with XA_RINCH01). Each switch closes the scene, changes
        // the settings, then reopens it, so settings are never changed while it is open.
        VisualSceneManager.CloseB("VS15_16");
        yield return null;
        SoundPlayer.PlayOnceSE("XA_RINCH03", 1f, 1f);
        BGMManager.Get("U1BGM8").Crescendo(8, 0x3f);
        VisualSceneManager.SetAllocMode("VS15_16", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetXY("VS15_16", 170, 150);
        VisualSceneManager.WindowAdjustTexSize("VS15_16", 1);
        VisualSceneManager.SetAnimation("VS15_16", 0, 1);
        VisualSceneManager.OpenB("VS15_16");
        yield return null;
        MessageWindowManager.Speak("SRF_ON_S01T510_0210");
        yield return null;
        MessageWindowManager.Speak("SRF_ON_S01T510_0220");
        yield return null;
        // Two lines are spoken before this wait, so XA_RINCH03 may already have ended and the loop
        // may not wait at all.
        while (SoundPlayer.IsPlaySE("XA_RINCH03"))
        {
            yield return null;
        }
        MessageWindowManager.Speak("SRF_ON_S01T510_0230");
        yield return null;
        MessageWindowManager.Speak("SRF_ON_S01T510_0240");
        yield return null;
        MessageWindowManager.Speak("SRF_ON_S01T510_0250");
        yield return null;
        BGMManager.Get("U1BGM8").Decrescendo(8, 0x3f);
        VisualSceneManager.CloseB("VS15_16");
        yield return null;
        VisualSceneManager.SetAllocMode("VS15_16", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        SoundPlayer.PlayOnceSE("XA_RINCH01", 1f, 1f);
        VisualSceneManager.WindowAdjustTexSize("VS15_16", 0);
        VisualSceneManager.SetAnimation("VS15_16", 0, 0);
        VisualSceneManager.OpenB("VS15_16");
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_RINCH01"))
        {
            yield return null;
        }
        MessageWindowManager.Speak("SRF_ON_S01T510_0260");
        yield return null;
        VisualSceneManager.CloseB("VS15_16");
        yield return null;
        SoundPlayer.PlayOnceSE("XA_RINCH03", 1f, 1f);
        VisualSceneManager.SetAllocMode("VS15_16", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetXY("VS15_16", 170, 150);
        VisualSceneManager.WindowAdjustTexSize("VS15_16", 1);
        VisualSceneManager.SetAnimation("VS15_16", 0, 1);
        VisualSceneManager.OpenB("VS15_16");
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_RINCH01"))
        {
            yield return null;
        }
        MessageWindowManager.Speak("SRF_ON_S01T510_0270");
        yield return null;
        VisualSceneManager.CloseB("VS15_16");
        yield return null;
        VisualSceneManager.SetAllocMode("VS15_16", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        SoundPlayer.PlayOnceSE("XA_RINCH01", 1f, 1f);
        VisualSceneManager.WindowAdjustTexSize("VS15_16", 0);
        VisualSceneManager.SetAnimation("VS15_16", 0, 0);
        VisualSceneManager.OpenB("VS15_16");
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_RINCH01"))
        {
            yield return null;
        }
        MessageWindowManager.Speak("SRF_ON_S01T510_0280");
        yield return null;
        // The last pop-up round has no normal-form reopen after it: allocation goes back to
        // enabled and the scene stays closed until it is reused with new positions for the S01T520
        // lines.
        VisualSceneManager.CloseB("VS15_16");
        yield return null;
        SoundPlayer.PlayOnceSE("XA_RINCH03", 1f, 1f);
        VisualSceneManager.SetAllocMode("VS15_16", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetXY("VS15_16", 170, 150);
        VisualSceneManager.WindowAdjustTexSize("VS15_16", 1);
        VisualSceneManager.SetAnimation("VS15_16", 0, 1);
        VisualSceneManager.OpenB("VS15_16");
        yield return null;
        MessageWindowManager.Speak("SRF_ON_S01T510_0290");
        yield return null;
        VisualSceneManager.CloseB("VS15_16");
        yield return null;
        VisualSceneManager.SetAllocMode("VS15_16", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_DISABLE);
        MessageWindowManager.Speak("SRF_TK_S01T510_0010");
        yield return null;
        FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_NORMAL);
        // The music fade-out and the screen fade-out start together. The int window opens a frame
        // later, and U1BGM8 is torn down before U1BGM1 is created and faded in with 60 and 80.
        BGMManager.Get("U1BGM8").FadeOut(60, 0x7f);
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        WindowGeneric<int>.OpenB();
        yield return null;
        BGMManager.Get("U1BGM8").Stop();
        BGMManager.Get("U1BGM8").Close();
        BGMManager.Close("U1BGM8");
        BGMManager.Create("U1BGM1");
        BGMManager.Get("U1BGM1").Open();
        SystemManager.TimeWait(100);
        yield return null;
        BGMManager.Get("U1BGM1").BGM_FadeIn(60, 80);
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0001");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0002");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0003");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0004");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0005");
        yield return null;
        // VS15_16 is reused at 65, 70 (0x41, 0x46) in normal texture form with effect position
        // FX_NONE and held open for TimeWait(120). FX_AUTO is put back only after the close, so
        // the next opening starts from the default.
        SoundPlayer.PlayOnceSE("XA_RINCH01", 1f, 1f);
        VisualSceneManager.SetAllocMode("VS15_16", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetXY("VS15_16", 0x41, 0x46);
        VisualSceneManager.WindowAdjustTexSize("VS15_16", 0);
        VisualSceneManager.SetAnimation("VS15_16", 0, 0);
        VisualSceneManager.SetFXPos("VS15_16", FilmWindowBase.FX_POS.FX_NONE);
        VisualSceneManager.OpenB("VS15_16");
        yield return null;
        SystemManager.TimeWait(120);
        yield return null;
        VisualSceneManager.CloseB("VS15_16");
        yield return null;
        VisualSceneManager.SetFXPos("VS15_16", FilmWindowBase.FX_POS.FX_AUTO);
        while (SoundPlayer.IsPlaySE("XA_RINCH01"))
        {
            yield return null;
        }
        MessageWindowManager.Speak("SRF_TK_S01T520_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0011");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0012");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0013");
        yield return null;
        // Two yields in a row make a two-frame gap before XA_RINCH03 and the second appearance.
        yield return null;
        SoundPlayer.PlayOnceSE("XA_RINCH03", 1f, 1f);
        // The second appearance is at 100, 75 (0x4b) with texture size 1 and animation 0,1.
        // Allocation is not set here, so it stays disabled from the call before the first
        // appearance.
        VisualSceneManager.SetXY("VS15_16", 100, 0x4b);
        VisualSceneManager.WindowAdjustTexSize("VS15_16", 1);
        VisualSceneManager.SetAnimation("VS15_16", 0, 1);
        VisualSceneManager.SetFXPos("VS15_16", FilmWindowBase.FX_POS.FX_NONE);
        VisualSceneManager.OpenB("VS15_16");
        yield return null;
        SystemManager.TimeWait(120);
        yield return null;
        VisualSceneManager.CloseB("VS15_16");
        yield return null;
        VisualSceneManager.SetFXPos("VS15_16", FilmWindowBase.FX_POS.FX_AUTO);
        // VS15_16 is destroyed only after its final close. VS17 is created here but only opened
        // six lines later, keeping creation and display as separate steps.
        VisualSceneManager.Destroy("VS15_16");
        VisualSceneManager.Create("VS17");
        MessageWindowManager.Speak("SRF_TK_S01T520_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0021");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0022");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0023");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0024");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0025");
        yield return null;
        SoundPlayer.PlayOnceSE("SE_INPACTHIT6", 1f, 1f);
        VisualSceneManager.SetAllocMode("VS17", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.OpenB("VS17");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
        MessageWindowManager.Speak("SRF_TK_S01T520_0030");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.CloseB("VS17");
        yield return null;
        VisualSceneManager.Destroy("VS17");
        VisualSceneManager.Create("VS18");
        MessageWindowManager.Speak("SRF_TK_S01T520_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0041");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0042");
        yield return null;
        SoundPlayer.PlayOnceSE("SE_INPACTHIT9", 1f, 1f);
        // VS18 is sized 40 by 384 (0x180) and is the only scene in this method opened with Open
        // rather than OpenB; it is closed after TimeWait(120) and destroyed before the next lines.
        VisualSceneManager.SizeB("VS18", 40, 0x180);
        VisualSceneManager.Open("VS18");
        yield return null;
        SystemManager.TimeWait(120);
        yield return null;
        VisualSceneManager.CloseB("VS18");
        yield return null;
        VisualSceneManager.Destroy("VS18");
        MessageWindowManager.Speak("SRF_TK_S01T520_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0051");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0052");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0053");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0054");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0060");
        yield return null;
        // VS01 is created while the camera is still paused. After the unpause, the loop waits a
        // frame at a time until IsCameraMove is false, so SE_ZIPPO and VS01 only appear once the
        // camera has stopped.
        VisualSceneManager.Create("VS01");
        Window3DGeneric<int>.CameraPause(false);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        SoundPlayer.PlayOnceSE("SE_ZIPPO", 1f, 1f);
        VisualSceneManager.OpenB("VS01");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);
        MessageWindowManager.Speak("SRF_TK_S01T520_0070");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0071");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T520_0072");
        yield return null;
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1f, 1f);
        VisualSceneManager.CloseB("VS01");
        yield return null;
        VisualSceneManager.Destroy("VS01");
        BGMManager.Get("U1BGM1").FadeOut(60, 0x7f);
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        // The view point is set after the fade-out call, and camera play 11 starts just before the
        // fade-in, while U1BGM1 is torn down between the two.
        Window3DGeneric<int>.CameraSetViewPoint(1, 0);
        BGMManager.Get("U1BGM1").Stop();
        BGMManager.Get("U1BGM1").Close();
        BGMManager.Close("U1BGM1");
        SystemManager.TimeWait(30);
        yield return null;
        Window3DGeneric<int>.CameraPlay(11, 0f);
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        JimakuManager.SetLocation("JIMAKU_17_1", "JIMAKU_17_2", "JIMAKU_17_3", "JIMAKU_NODISP", true);
        yield return null;
        SystemManager.TimeWait(20);
        yield return null;
        WindowGeneric<int>.CloseB();
        yield return null;
        // For the desktop part, the surface window's maximum size is set to 288 by 335 (0x120,
        // 0x14f). SetSrfWinDefMaxSize puts it back before the final line S01T730_0000.
        MessageWindowManager.SetSrfWinMaxSize(0x120, 0x14f);
        // Unlike the other tracks, U1BGMP is neither created nor closed in this method; it is only
        // fetched, faded in with 1 and 127, and faded out with 60 and 127.
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 0x7f);
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(100);
        yield return null;
        DesktopManager.TMailDblClickB(0x59);
        yield return null;
        BGMManager.Get("U1BGMP").FadeOut(60, 0x7f);
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        WindowGeneric<int>.OpenB();
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        JimakuManager.SetLocation("JIMAKU_18_1", "JIMAKU_18_2", "JIMAKU_18_3", "JIMAKU_NODISP", true);
        yield return null;
        WindowGeneric<int>.CloseB();
        yield return null;
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 0x7f);
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        // The memo action is followed by a wait on the mailer rather than a fixed delay.
        DesktopManager.MemoDblClickB(90, false);
        yield return null;
        // The desktop is only reopened once the mailer reports Closed. If it never does, the
        // sequence stays in this loop and goes no further.
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        DesktopManager.TMailDblClickB(0x5b);
        yield return null;
        // Unlike after the first mail, no screen fade-out is started here. The music fade and the
        // window opening start in the same frame, and the screen fades out only after the last
        // line.
        BGMManager.Get("U1BGMP").FadeOut(60, 0x7f);
        WindowGeneric<int>.OpenB();
        yield return null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S01T730_0000");
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        WindowGeneric<int>.CloseB();
        yield return null;
        // The cleanup mirrors the start: the room made visible in the first steps is destroyed,
        // ExecFunc is called with 31 (0x1f), one more frame passes, and the iterator ends.
        Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM3");
        ScriptManager.ExecFunc(0x1f);
        yield return null;
        yield break;
    }
}
