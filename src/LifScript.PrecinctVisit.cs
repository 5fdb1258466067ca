/*
 * Two coroutine scene scripts that the engine steps through one yield at a time. Each script
 * builds its scene from static managers addressed by string keys: a sound or BGM, a 3D window with
 * a camera, visual-scene overlays, face lock-on boxes, and a sequence of spoken lines. The
 * managers share state across calls, so an item's Create or Open must come before its Get, Play or
 * Open, and each item is torn down under the same key. Most calls are followed by one yield return
 * null, which hands control back once before the next step. Both scripts clear the location
 * captions, fade the screen out, and finish by passing a number to ScriptManager.ExecFunc.
 */
using UnityEngine;
using System.Collections;
using Common;
using SolneVik;
using UnityEngine.UI;

public partial class LifScript : MonoBehaviour, ISilverChapter {

    //野蛮な現場
    public IEnumerator LIF_002_01()
    {
        // The scene starts with a wait, then closes and reopens the curtain. The fade frame count
        // of 600 is set ahead of ScreenFadeInB.
        SystemManager.TimeWait(60);
        yield return null;

        SystemWindowManager.CurtainCloseB();
        yield return null;
        SystemWindowManager.CurtainOpenB();
        yield return null;

        SystemWindowManager.ScreenSetFadeFrame(600);
        SystemWindowManager.ScreenFadeInB();
        yield return null;

        // 流血バット
        BGMManager.Create("SE_BATTING");
        // The cue is created and opened here, but Play is held back until the 3D window, both
        // visual scenes and the location caption are set up. Every later access goes through Get
        // with this same key.
        BGMManager.Get("SE_BATTING").Open();

        Window3DGeneric<int>.CreateB("LIF_SC_BAT");
        yield return null;
 
        Window3DGeneric<int>.SetWH(288, 232, 288, 256);
        // Both visual scenes are created up front, even though VS03 is first opened much later.
        // Each is opened and closed by key several times and destroyed once, near the end.
        VisualSceneManager.Create("VS04");
        VisualSceneManager.Create("VS03");
        SystemWindowManager.ScreenIn();
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAC4", "S_HARAKIRIBC", "NO_LOCINFO");

        BGMManager.Get("SE_BATTING").Play();

        //カメラ開始
        Window3DGeneric<int>.CameraPlay(0, 0.0f);

        WindowGeneric<int>.OpenB();
        yield return null;

        JimakuManager.SetLocation("S2_2_1", "S2_2_2", "S2_2_3", "S2_2_4", true);
        yield return null;

        SystemManager.TimeWait(30);
        yield return null;

        // Each lock-on is set up in a fixed order: target window, X, Y, width, height, then the
        // flag that enables it. KUSABI's box here spans x 168 to 207 (168 + 39) and y 61 to 161.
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

        WindowGeneric<int>.Size(288, 150);

        VisualSceneManager.OpenB("VS04");
        yield return null;

        // The reallocation order is switched before every line, so each speaker keeps one pattern.
        // Lines with the MN prefix use UR_DL_UL_DR and lines with the KS prefix use UL_DR_UR_DL. A
        // line added here needs its matching order set first.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0000");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P02S02_0000");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0010");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P02S02_0010");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0020");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P02S02_0020");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0030");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P02S02_0030");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0040");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P02S02_0040");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0050");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P02S02_0050");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0060");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_KS_S05P02S02_0060");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0070");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        VisualSceneManager.CloseB("VS04");
        yield return null;

        SystemManager.TimeWait(180);
        yield return null;

        // For the second exchange KOROSHIYA is added, and MUNAKATA's lock-on is redefined with a
        // new box (x 73, y 58, 50 by 104) rather than keeping the earlier 81, 61, 37 by 100.
        FaceManager.SetLockOnWindow("KOROSHIYA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("KOROSHIYA", 125);
        FaceManager.SetLockOnY("KOROSHIYA", 19);
        FaceManager.SetLockOnW("KOROSHIYA", 59);
        FaceManager.SetLockOnH("KOROSHIYA", 143);
        FaceManager.SetLockOnFlag("KOROSHIYA", true);

        FaceManager.SetLockOnWindow("MUNAKATA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("MUNAKATA", 73);
        FaceManager.SetLockOnY("MUNAKATA", 58);
        FaceManager.SetLockOnW("MUNAKATA", 50);
        FaceManager.SetLockOnH("MUNAKATA", 104);
        FaceManager.SetLockOnFlag("MUNAKATA", true);

        // Here the order is set and ReAlloc is also called explicitly. The dialogue steps only
        // change the order ahead of Speak.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        FilmWindowManager.ReAlloc();

        WindowGeneric<int>.SizeB(135, 256);
        yield return null;

        SoundPlayer.PlayOnceSE("XA_RINCH10", 1f, 1f);

        // VS03 is pinned to FX_RIGHT only while it is shown. After CloseB its position is set back
        // to FX_AUTO.
        VisualSceneManager.SetFXPos("VS03", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.OpenB("VS03");
        yield return null;

        SystemManager.TimeWait(180);
        yield return null;

        VisualSceneManager.CloseB("VS03");
        yield return null;
        VisualSceneManager.SetFXPos("VS03", FilmWindowBase.FX_POS.FX_AUTO);
        // The text window is closed and reopened, and VS04 is reconfigured with SetAnimation(0, 1)
        // and WindowAdjustTexSize(1) before it opens again for the next exchange.
        WindowGeneric<int>.CloseB();
        yield return null;
        WindowGeneric<int>.OpenB();
        yield return null;
        VisualSceneManager.SetAnimation("VS04", 0, 1);
        VisualSceneManager.WindowAdjustTexSize("VS04", 1);
        VisualSceneManager.OpenB("VS04");
        yield return null;

        // Same pairing as before, but with single-corner orders: lines with the KR prefix use UR
        // and lines with the MN prefix use UL.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR);
        MessageWindowManager.Speak("SRF_KR_S05P02S02_0000");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0080");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR);
        MessageWindowManager.Speak("SRF_KR_S05P02S02_0010");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0090");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR);
        MessageWindowManager.Speak("SRF_KR_S05P02S02_0020");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0100");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR);
        MessageWindowManager.Speak("SRF_KR_S05P02S02_0030");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        MessageWindowManager.Speak("SRF_MN_S05P02S02_0110");
        yield return null;

        SystemManager.TimeWait(60);
        yield return null;

        VisualSceneManager.CloseB("VS04");
        yield return null;

        // All three lock-ons enabled in this method are switched off before the visual scenes are
        // destroyed.
        FaceManager.SetLockOnFlag("MUNAKATA", false);
        FaceManager.SetLockOnFlag("KUSABI", false);
        FaceManager.SetLockOnFlag("KOROSHIYA", false);

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        VisualSceneManager.Destroy("VS03");
        VisualSceneManager.Destroy("VS04");

        // In C#, 255 / 2 is integer division, so the value passed is 127. The second method uses
        // the same expression.
        BGMManager.Get("SE_BATTING").FadeOut(60, 255 / 2);

        WindowGeneric<int>.CloseB();
        yield return null;

        Window3DGeneric<int>.Destroy("LIF_SC_BAT");

        // All four location slots are reset to NO_LOCINFO before ScreenOut.
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");

        SystemWindowManager.ScreenOut();

        SystemWindowManager.SetScreenFadeSpeed(4);

        // This loop yields once per pass until the XA_RINCH10 effect started earlier stops
        // playing, so the fade-out waits for it. If IsPlaySE keeps returning true, the coroutine
        // stays in this loop.
        while (SoundPlayer.IsPlaySE("XA_RINCH10")) {
            yield return null;
        }

        SystemWindowManager.ScreenFadeOutB();
        yield return null;

        // The sound is torn down only after the fade-out: Stop and Close on the instance, then
        // Close by key, which reverses the Create/Open setup.
        BGMManager.Get("SE_BATTING").Stop();
        BGMManager.Get("SE_BATTING").Close();
        BGMManager.Close("SE_BATTING");

        SystemManager.TimeWait(60);
        yield return null;

        //ゴォーン
        SoundPlayer.PlayOnceSE("XA_JYU_40S_W", 1f, 1f);
        // The wait of 30 runs before the polling loop starts, so the loop begins checking only
        // after it.
        SystemManager.TimeWait(30);
        yield return null;

        while (SoundPlayer.IsPlaySE("XA_JYU_40S_W")) {
            yield return null;
        }

        // As its last step, the scene passes index 4 to ScriptManager.ExecFunc. The second method
        // ends the same way with 5.
        ScriptManager.ExecFunc(4);
        yield return null;
    }

    /// <summary>
    /// The second scene has two 3D windows shown in turn: an exterior shot with a
    /// paused-then-resumed camera, then an interior where dialogue runs with a temporary overlay.
    /// </summary>
    public IEnumerator LIF_002_02()
    {

        BGMManager.Create("5BGM5");
        BGMManager.Get("5BGM5").Open();

        // This window serves only the opening shot. It is destroyed before LIF_SC_24 is created,
        // so the two never exist at the same time.
        Window3DGeneric<int>.CreateB("LIF_SC_24OUT");
        yield return null;

        WindowGeneric<int>.SetWH(288, 232);

        SystemManager.TimeWait(60);
        yield return null;

        SystemWindowManager.SetScreenFadeSpeed(2);
        SystemWindowManager.ScreenFadeInB();
        yield return null;

        SystemWindowManager.ScreenIn();
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAA3", "S_24PRECINCT", "NO_LOCINFO");

        // After the screen is in, the music fades in to 127 (255 / 2) over 600.
        BGMManager.Get("5BGM5").BGM_FadeIn(600, 255 / 2);

        VisualSceneManager.Create("VS05");
        // Camera 3 starts and is paused at once. It stays paused through the subtitle and the 180
        // wait, and resumes only for the 600 wait that follows.
        Window3DGeneric<int>.CameraPlay(3, 0.0f);

        Window3DGeneric<int>.CameraPause(true);

        WindowGeneric<int>.OpenB();
        yield return null;

        SystemManager.TimeWait(30);
        yield return null;

        JimakuManager.SetLocation("S3_1_1", "S3_1_2", "S3_1_3", "JIMAKU_NODISP", false);
        yield return null;

        SystemManager.TimeWait(180);
        yield return null;

        Window3DGeneric<int>.CameraPause(false);

        SystemManager.TimeWait(600);
        yield return null;

        // FadeOut(60) is followed by a matching TimeWait(60) before CloseB.
        WindowGeneric<int>.FadeOut(60);

        SystemManager.TimeWait(60);
        yield return null;

        WindowGeneric<int>.CloseB();
        yield return null;

        Window3DGeneric<int>.Destroy("LIF_SC_24OUT");


        Window3DGeneric<int>.CreateB("LIF_SC_24");
        yield return null;

        SystemWindowManager.SetLocation("S_24WARD", "S_AREAA3", "S_24PRECINCT", "S_FELONIOUSDPT1");

        WindowGeneric<int>.SetWH(288, 240);
        yield return null;

        // The new window is made visible and faded in before camera 5 starts and the text window
        // opens.
        Window3DGeneric<int>.Visible("LIF_SC_24", 1);

        WindowGeneric<int>.FadeIn(60);

        Window3DGeneric<int>.CameraPlay(5, 0.0f);


        WindowGeneric<int>.OpenB();
        yield return null;

        MessageWindowManager.Speak("SRF_NK_S05P03S01_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S05P03S01_0000");
        yield return null;
        // Unlike the first scene, the order here changes only at a few points rather than before
        // every line.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        MessageWindowManager.Speak("SRF_NK_S05P03S01_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_NK_S05P03S01_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_NK_S05P03S01_0030");
        yield return null;
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DL_DR);
        // The text window is narrowed to 125 wide while VS05 is on screen. It is restored to 288
        // by SizeB after VS05 is destroyed.
        WindowGeneric<int>.Size(125, 240);

        // MIKOSHIBA's box spans x 8 to 60 and y 8 to 122. SAKURA's box, set next, spans x 95 to
        // 147 and y 48 to 160.
        FaceManager.SetLockOnWindow("MIKOSHIBA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("MIKOSHIBA", 8);
        FaceManager.SetLockOnY("MIKOSHIBA", 8);
        FaceManager.SetLockOnW("MIKOSHIBA", 52);
        FaceManager.SetLockOnH("MIKOSHIBA", 114);
        FaceManager.SetLockOnFlag("MIKOSHIBA", true);

        FaceManager.SetLockOnWindow("SAKURA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("SAKURA", 95);
        FaceManager.SetLockOnY("SAKURA", 48);
        FaceManager.SetLockOnW("SAKURA", 52);
        FaceManager.SetLockOnH("SAKURA", 112);
        FaceManager.SetLockOnFlag("SAKURA", true);

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
        VisualSceneManager.OpenB("VS05");
        yield return null;

        MessageWindowManager.Speak("SRF_MK_S05P03S01_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_SK_S05P03S01_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_NK_S05P03S01_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_SK_S05P03S01_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_NK_S05P03S01_0050");
        yield return null;

        VisualSceneManager.CloseB("VS05");
        yield return null;

        VisualSceneManager.Destroy("VS05");

        WindowGeneric<int>.SizeB(288, 240);
        yield return null;

        MessageWindowManager.Speak("SRF_NK_S05P03S01_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_NK_S05P03S01_0070");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

        FaceManager.SetLockOnFlag("MIKOSHIBA", false);
        FaceManager.SetLockOnFlag("SAKURA", false);
        // FaceRelease is called for four names. KUSABI and NAKATEGAWA have no lock-on set in this
        // method; the two SetLockOnFlag calls above clear the two that do.
        FaceContact.FaceRelease("KUSABI");
        FaceContact.FaceRelease("NAKATEGAWA");
        FaceContact.FaceRelease("MIKOSHIBA");
        FaceContact.FaceRelease("SAKURA");

        BGMManager.Get("5BGM5").FadeOut(60, 255 / 2);

        WindowGeneric<int>.CloseB();
        yield return null;

        Window3DGeneric<int>.Destroy("LIF_SC_24");

        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");

        SystemWindowManager.ScreenOut();
        // The fade-out uses speed 4, while the fade-in at the start of this method used 2.
        SystemWindowManager.SetScreenFadeSpeed(4);
        SystemWindowManager.ScreenFadeOutB();
        yield return null;

        ScriptManager.ExecFunc(5);
        yield return null;
    }
}
