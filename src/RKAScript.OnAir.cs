/*
 * Two scripted scenes run as iterator coroutines on the partial RKAScript class, each a fixed
 * sequence of calls to static managers with yield return null between steps. Each opens the same
 * way: window allocation is disabled, and the minimap is positioned and chosen while the curtain
 * opens. A BGM track and a 3D scene are then created, allocation is re-enabled, the screen fades
 * in, and location text and flag values are set. Dialogue is driven by MessageWindowManager.Speak
 * keys, with visual scenes and face settings set up before and released after. Each ends by
 * closing what it opened, closing the curtain and calling ScriptManager.ExecFunc with a number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class RKAScript :
    MonoBehaviour, ///< Unityの基本MB
    ISilverChapter  ///< チャプタ管理者
{
    /// <summary>
    /// オンエア-14
    /// </summary>
    private IEnumerator OnAir_14()
    {
        // Allocation stays disabled while the curtain opens and the minimap is chosen, and is
        // enabled again only after the BGM and 3D scene have been created.
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        MiniMapWindowManager.SetXY(90, 120);
        SystemWindowManager.CurtainOpenB();
        // Each yield return null suspends the iterator until its driver resumes it. Under a Unity
        // coroutine that is the next frame, so each preceding call gets a frame before the next
        // step.
        yield return null;

        MiniMapWindowManager.MiniMap(MapDefine.eMap._06);
        yield return null;

        SystemManager.TimeWait(60);
        yield return null;

        // The track is looked up by the same key "U1BGM2" in every later call, so Create must run
        // before any Get. It is opened here but only played after the screen fades in and the
        // flags are set.
        BGMManager.Create("U1BGM2");
        BGMManager.Get("U1BGM2").Open();
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_24BILL_D");
        yield return null;

        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        SystemWindowManager.ScreenIn();
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAA3", "S_24PRECINCT", "S_FELONIOUS");

        // Values for indices 0 to 2 and flags 0 to 3 are set here. OnAir_15 sets the same flags
        // but gives index 1 the value 3 instead of 2 and adds a value at index 3.
        FlagManager.SetValue(0, 1);
        FlagManager.SetValue(1, 2);
        FlagManager.SetValue(2, 0);

        FlagManager.SetFlag(0, true);
        FlagManager.SetFlag(1, true);
        FlagManager.SetFlag(2, true);
        FlagManager.SetFlag(3, true);

        BGMManager.Get("U1BGM2").BGM_Play();

        Common.WindowGeneric<int>.SetWH(288, 232);
        yield return null;

        // The window is sized to 288 by 232 first and opened on the following step, so it opens at
        // that size.
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        JimakuManager.SetLocation("S1_2_1", "S1_2_2", "S1_2_3", "JIMAKU_NODISP", true);
        // The camera is unpaused before CameraPlay(3, 0.0f). The loop below polls IsCameraMove
        // once per step, so no dialogue starts until the camera stops; if it never reports false,
        // the coroutine waits forever.
        SolneVik.Window3DGeneric<int>.CameraPause(false);
        SolneVik.Window3DGeneric<int>.CameraPlay(3, 0.0f);

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        // VS02 is created before the narration line but opened only after the window closes and
        // the KUSABI lock-on is configured.
        VisualSceneManager.Create("VS02");
        MessageWindowManager.Speak("SRF_NA_S04T050_0000");
        yield return null;

        Common.WindowGeneric<int>.CloseB();
        yield return null;
        // The lock-on rectangle for KUSABI (x 17, y 6, w 52, h 80) targets the visual window and
        // is enabled last, after all its values are in place. It is switched off again before VS02
        // closes.
        FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("KUSABI", 17);
        FaceManager.SetLockOnY("KUSABI", 6);
        FaceManager.SetLockOnW("KUSABI", 52);
        FaceManager.SetLockOnH("KUSABI", 80);
        FaceManager.SetLockOnFlag("KUSABI", true);

        VisualSceneManager.OpenB("VS02");
        yield return null;

        // Before each line the reallocation order toggles: UL_DR_UR_DL precedes every TK line and
        // UL_DL_DR_UR every KS line. That gives eight lines each, from 0000 to 0070 in steps of
        // 10.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T050_0000");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T050_0000");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T050_0010");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T050_0010");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T050_0020");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T050_0020");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T050_0030");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T050_0030");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T050_0040");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T050_0040");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T050_0050");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T050_0050");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T050_0060");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T050_0060");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MessageWindowManager.Speak("SRF_TK_S04T050_0070");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
        MessageWindowManager.Speak("SRF_KS_S04T050_0070");
        yield return null;

        // After the last KS line the order returns to UL_DR_UR_DL, the same value OnAir_15 later
        // sets before its closing line.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        FaceManager.SetLockOnFlag("KUSABI", false);

        // VS02 is closed and a step passes before it is destroyed. The screen then fades out and
        // the location text is reset to NO_LOCINFO in all four slots.
        VisualSceneManager.CloseB("VS02");
        yield return null;

        VisualSceneManager.Destroy("VS02");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        Common.WindowGeneric<int>.CloseB();
        yield return null;

        // The 3D scene is destroyed and the BGM fade begins as the curtain closes. Stop, close and
        // the manager-level Close for "U1BGM2" follow only on the next step, after the fade has
        // been started.
        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_24BILL_D");
        BGMManager.Get("U1BGM2").FadeOut(60, 127);
        SystemWindowManager.CurtainCloseB();
        yield return null;

        BGMManager.Get("U1BGM2").BGM_Stop();
        BGMManager.Get("U1BGM2").Close();
        BGMManager.Close("U1BGM2");
        // ExecFunc(12) is the last action, issued after the visual scene, window, 3D scene and BGM
        // created here have been released.
        ScriptManager.ExecFunc(12);
        yield return null;
    }

    /// <summary>
    /// オンエア-15
    /// </summary>
    private IEnumerator OnAir_15()
    {
        // The opening matches OnAir_14 except for minimap position (16, 56) and map _17, and there
        // is no TimeWait(60) before the BGM is created.
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        MiniMapWindowManager.SetXY(16, 56);
        SystemWindowManager.CurtainOpenB();
        yield return null;

        MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
        yield return null;

        BGMManager.Create("U1BGMM5");
        BGMManager.Get("U1BGMM5").Open();
        // RKA_SC_PSYCHO_D lasts only for a short first shot. It is destroyed once the window
        // closes and replaced by RKA_SC_TKOR_D.
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_PSYCHO_D");
        yield return null;

        Common.WindowGeneric<int>.SetWH(288, 232);
        // CameraSetField(1024) is applied here, again after the flags, and again after
        // RKA_SC_TKOR_D is created, so the new scene gets the same field value.
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        SystemWindowManager.ScreenIn();
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");

        FlagManager.SetValue(0, 1);
        FlagManager.SetValue(1, 3);
        FlagManager.SetValue(2, 0);
        FlagManager.SetValue(3, 1);

        FlagManager.SetFlag(0, true);
        FlagManager.SetFlag(1, true);
        FlagManager.SetFlag(2, true);
        FlagManager.SetFlag(3, true);
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        yield return null;

        // CameraPlay starts before the window opens, but the camera is unpaused only on the next
        // step, together with the BGM fade-in. Unlike OnAir_14, there is no wait for the camera to
        // stop before the window closes.
        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPause(false);
        BGMManager.Get("U1BGMM5").BGM_FadeIn(360, 127);
        JimakuManager.SetLocation("S1_2_1", "S1_3_2", "JIMAKU_NODISP", "JIMAKU_NODISP", true);
        yield return null;

        Common.WindowGeneric<int>.CloseB();
        yield return null;

        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_PSYCHO_D");
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_TKOR_D");
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        SolneVik.Window3DGeneric<int>.Visible("RKA_SC_TKOR_D", 0);
        SolneVik.Window3DGeneric<int>.Visible("RKA_SC_TKOR_D", 1);
        Common.WindowGeneric<int>.SetWH(288, 232);
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        // For the second shot only the third caption slot carries a key other than JIMAKU_NODISP.
        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S1_1_3", "JIMAKU_NODISP", true);
        yield return null;

        VisualSceneManager.Create("VS03");
        MessageWindowManager.Speak("SRF_TK_S04T060_0000");
        yield return null;
        // Two camera moves run back to back, forward then right. Each is followed by one step and
        // then a loop that polls IsCameraMove every step, so the second move starts only after the
        // first has finished.
        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);

        yield return null;
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_RIGHT, true);
        yield return null;

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        // The window is narrowed from 288 to 152 wide before VS03 opens with the UL_UR_DR_DL
        // order. It is widened to 232 while VS03 is closed for its second setup and restored to
        // 288 after VS03 is destroyed.
        Common.WindowGeneric<int>.SizeB(152, 232);
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
        VisualSceneManager.OpenB("VS03");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T070_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T070_0010");
        yield return null;
        VisualSceneManager.CloseB("VS03");
        yield return null;

        Common.WindowGeneric<int>.SizeB(232, 232);
        yield return null;

        // VS03 is reconfigured while closed, with WindowAdjustTexSize and SetAnimation, and only
        // then reopened. A TimeWait(60) follows before the sounds start.
        VisualSceneManager.WindowAdjustTexSize("VS03", 1);
        VisualSceneManager.SetAnimation("VS03", 0, 1);
        VisualSceneManager.OpenB("VS03");
        yield return null;
        SystemManager.TimeWait(60);
        yield return null;

        // Eleven SE_DIAL_PUSH plays follow: the first ten are each followed by TimeWait(15) and
        // the eleventh by TimeWait(60). Then SE_TEL_HELLO_GOODBYE plays with another TimeWait(60).
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
        SystemManager.TimeWait(15);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
        SystemManager.TimeWait(15);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
        SystemManager.TimeWait(15);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
        SystemManager.TimeWait(15);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
        SystemManager.TimeWait(15);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
        SystemManager.TimeWait(15);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
        SystemManager.TimeWait(15);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
        SystemManager.TimeWait(15);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
        SystemManager.TimeWait(15);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
        SystemManager.TimeWait(15);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
        SystemManager.TimeWait(60);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1.0f, 1.0f);
        SystemManager.TimeWait(60);
        yield return null;

        // YU is put into FACE_MUSEN before the call dialogue and released with
        // FaceContact.FaceRelease only after VS03 is destroyed.
        FaceManager.SetFaceMode("YU", FaceManager.FACE_MODE.FACE_MUSEN);
        // The call alternates TK and YU lines: TK from 0000 to 0170 and YU from 0000 to 0160, in
        // steps of 10. TK therefore speaks 18 lines and both opens and closes the exchange.
        MessageWindowManager.Speak("SRF_TK_S04T080_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0040");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0040");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0050");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0050");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0060");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0060");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0070");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0070");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0080");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0080");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0090");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0090");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0100");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0100");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0110");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0110");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0120");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0120");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0130");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0130");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0140");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0140");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0150");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0150");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0160");
        yield return null;

        MessageWindowManager.Speak("SRF_YU_S04T080_0160");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T080_0170");
        yield return null;

        // The same SE_TEL_HELLO_GOODBYE that came before the call plays again in the same step
        // that VS03 starts to close.
        SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1.0f, 1.0f);
        VisualSceneManager.CloseB("VS03");
        yield return null;

        VisualSceneManager.Destroy("VS03");
        FaceContact.FaceRelease("YU");
        Common.WindowGeneric<int>.SizeB(288, 232);
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        SystemManager.TimeWait(60);
        yield return null;

        // This closing line plays after the order is set back to UL_DR_UR_DL and the window is
        // back at 288 wide.
        MessageWindowManager.Speak("SRF_TK_S04T090_0000");
        yield return null;

        Common.WindowGeneric<int>.CloseB();
        yield return null;

        // Flag 4 is cleared before EventCall(6) so that the loop below waits for the event to set
        // it; if flag 4 were still true from earlier, the loop would exit at once. If nothing sets
        // flag 4, the coroutine never proceeds.
        FlagManager.SetFlag(4, false);
        ScriptManager.EventCall(6);
        yield return null;

        while (!FlagManager.GetFlag(4))
        {
            yield return null;
        }

        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_TKOR_D");
        BGMManager.Get("U1BGMM5").BGM_Stop();
        BGMManager.Get("U1BGMM5").Close();
        BGMManager.Close("U1BGMM5");
        // U1BGMP is not created in this method and only has BGM_Stop called on it, unlike U1BGMM5,
        // which is stopped, closed and released.
        BGMManager.Get("U1BGMP").BGM_Stop();
        SystemWindowManager.CurtainCloseB();
        yield return null;

        // ExecFunc(13) runs on the step after the curtain starts closing and is the final action.
        ScriptManager.ExecFunc(13);
        yield return null;
    }
}
