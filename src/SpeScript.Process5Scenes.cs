/*
 * Coroutines that stage the fifth story section: a bill or panorama window held open for a counted
 * span, the room-to-typhoon-shelter sequence, a camera-move check, and the hideout cutscene that
 * returns to the fourth floor. Each method is a Unity coroutine in which every yield return null
 * hands control back for one frame, so the order of calls between yields is the order in which the
 * window, sound and menu managers receive them. The methods coordinate through FlagManager. Value
 * 22 picks where S02P05_S07 resumes, flag 1 releases its waits, value 16 records which floor
 * window is open for teardown, and flag 3 chooses the branch S03P05_S06 takes. S04P05_S08 ends by
 * setting value 16 to 4 and flag 1 to true, which lets S02P05_S07's final wait end and destroy the
 * fourth-floor window.
 */
using System.Collections;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using SolneVik;
using Common;

public partial class SpeScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Value 5 selects the variant and, once the window is open, is reset and reused as a frame
    /// counter. After a run it holds 301 for case 0, 1 for case 1, and 300 for case 2 or any other
    /// value. Unless it is set again, a later call selects by that leftover number; 300, for
    /// example, falls into the default branch.
    /// </summary>
    public IEnumerator OpenCommonBill()
    {
        switch (FlagManager.GetValue(5))
        {
            case 0:
                // The panorama window gets two frames after creation before it is sized.
                // CameraPlay(4, 0.0f) is then started and paused so the window opens on a still
                // frame, and the pause is lifted one frame after OpenB.
                Window3DGeneric<int>.CreateB("SPE_SPC_TYP_PANORAMA");
                yield return null;
                yield return null;
                Common.WindowGeneric<int>.SetWH(140, 364);
                Window3DGeneric<int>.CameraPlay(4, 0.0f);
                Window3DGeneric<int>.CameraPause(true);
                Common.WindowGeneric<int>.OpenB();
                yield return null;
                Window3DGeneric<int>.CameraPause(false);
                FlagManager.SetValue(5, 0);
                // The <= test runs the loop for counts 0 through 300, so it makes 301 passes, each
                // a TimeWait(1) plus one frame. The count is read back from FlagManager on every
                // pass, so anything else that changes value 5 meanwhile shortens or stretches the
                // wait.
                while (FlagManager.GetValue(5) <= 300)
                {
                    SystemManager.TimeWait(1);
                    yield return null;
                    FlagManager.SetValue(5, FlagManager.GetValue(5) + 1);
                }
                Common.WindowGeneric<int>.CloseB();
                yield return null;
                Window3DGeneric<int>.Destroy("SPE_SPC_TYP_PANORAMA");
                break;
            case 1:
                Window3DGeneric<int>.CreateB("SPC_24_BILL");
                yield return null;
                Common.WindowGeneric<int>.SetWH(288, 238);
                yield return null;
                Window3DGeneric<int>.CameraPlay(0, 0.0f);
                Common.WindowGeneric<int>.OpenB();
                yield return null;
                // There is no wait loop in this case: value 5 goes to 0 and straight to 1, and the
                // window stays open for a single frame before closing.
                FlagManager.SetValue(5, 0);
                FlagManager.SetValue(5, FlagManager.GetValue(5) + 1);
                yield return null;
                // SetOpclID switches the open/close id to WINOPCL_DO_UC for this CloseB only. The
                // default id is restored a frame later so that later windows use the default
                // again.
                Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DO_UC);
                Common.WindowGeneric<int>.CloseB();
                yield return null;
                Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID);
                Window3DGeneric<int>.Destroy("SPC_24_BILL");
                break;
            case 2:
            // Case 2 and any unlisted value, including the leftover counts from earlier runs,
            // share the SPC_AKI_BILL variant.
            default:
                Window3DGeneric<int>.CreateB("SPC_AKI_BILL");
                yield return null;
                Common.WindowGeneric<int>.SetWH(288, 238);
                yield return null;
                Window3DGeneric<int>.CameraPlay(0, 0.0f);
                Common.WindowGeneric<int>.OpenB();
                yield return null;
                FlagManager.SetValue(5, 0);
                // Here the increment comes before the wait and the test is <, so the loop makes
                // exactly 300 passes and leaves value 5 at 300.
                while (FlagManager.GetValue(5) < 300)
                {
                    FlagManager.SetValue(5, FlagManager.GetValue(5) + 1);
                    SystemManager.TimeWait(1);
                    yield return null;
                }
                Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DO_UC);
                Common.WindowGeneric<int>.CloseB();
                yield return null;
                Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID);
                Window3DGeneric<int>.Destroy("SPC_AKI_BILL");
            break;
        }
        yield break;
    }

    /// <summary>
    /// Value 22 chooses the entry point. Anything but 1 or 2 plays the room intro, then the move to
    /// the typhoon shelter, then the final wait. A value of 1 skips the intro. A value of 2 skips
    /// both and only waits on flag 1 before tearing down the floor window named by value 16.
    /// </summary>
    public IEnumerator S02P05_S07()
    {
        FlagManager.SetValue(FlagValueID.SCENE, 5);
        FlagManager.SetValue(FlagValueID.CHILD_SCENE, 2);
        int scene = FlagManager.GetValue(22);
        // The room window is created first but hidden with Visible 0 so the bill window plays over
        // it. It is shown again only after the bill is destroyed.
        if (scene != 1 && scene != 2)
        {
            BGMManager.Create("2BGM5");
            BGMManager.Get("2BGM5").Open();
            SystemWindowManager.SetLocation("INFO_1", "INFO_2_B2", "INFO_3_DV12", "INFO_4_HOME");
            SystemWindowManager.CurtainOpenB();
            yield return null;
            Window3DGeneric<int>.CreateB("SPC_2_AKIRA_ROOM");
            yield return null;
            Window3DGeneric<int>.Visible("SPC_2_AKIRA_ROOM", 0);
            Window3DGeneric<int>.CreateB("SPC_AKI_BILL");
            yield return null;
            Common.WindowGeneric<int>.SetWH(288, 238);
            Window3DGeneric<int>.CameraPlay(0, 0.0f);
            Common.WindowGeneric<int>.OpenB();
            yield return null;
            JimakuManager.SetLocation("TTL_D_50", "TTL_T_64", "TTL_P_TAKU", "JIMAKU_NODISP", true);
            yield return null;
            // TimeWait(180) holds the bill on screen before the 2BGM5 fade-in (720, 127) starts
            // and the bill closes.
            SystemManager.TimeWait(180);
            yield return null;
            BGMManager.Get("2BGM5").BGM_FadeIn(720, 127);
            Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DO_UC);
            Common.WindowGeneric<int>.CloseB();
            yield return null;
            Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID);
            yield return null;
            Window3DGeneric<int>.Destroy("SPC_AKI_BILL");
            yield return null;
            Common.WindowGeneric<int>.SetWH(288, 238);
            yield return null;
            Window3DGeneric<int>.Visible("SPC_2_AKIRA_ROOM", 1);
            Window3DGeneric<int>.CameraSetField(1024);
            Window3DGeneric<int>.CameraSetViewPoint(2, 0);
            Common.WindowGeneric<int>.Open();
            yield return null;
            JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_ROOM", "JIMAKU_NODISP", true);
            yield return null;
            // Menu operation is enabled here, and the coroutine then blocks in the next loop until
            // flag 1 is set.
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
        if (scene != 2)
        {
            // This loop waits one frame at a time. Nothing in this method sets flag 1 to true, so
            // progress depends on it being set from outside, as S04P05_S08 does.
            while (!FlagManager.GetFlag(1))
            {
                yield return null;
            }
            // Value 22 becomes 2 as soon as the room is left, so re-entering S02P05_S07 after this
            // point skips straight to the final wait.
            FlagManager.SetValue(22, 2);
            SilverMenu.Menu.OperateDisable();
            Common.WindowGeneric<int>.CloseB();
            yield return null;
            Window3DGeneric<int>.Destroy("SPC_2_AKIRA_ROOM");
            // 2BGM5 is stopped, closed on its instance and then released by name, and four wait
            // units pass before 2BGM3 is created. All three tracks in this file are torn down with
            // the same three steps.
            BGMManager.Get("2BGM5").BGM_Stop();
            BGMManager.Get("2BGM5").Close();
            BGMManager.Close("2BGM5");
            SystemManager.TimeWait(4);
            yield return null;
            BGMManager.Create("2BGM3");
            BGMManager.Get("2BGM3").Open();
            // Curtain close, ScreenOut and clearing all four location slots hide the change of
            // scene before the minimaps are drawn.
            SystemWindowManager.CurtainCloseB();
            yield return null;
            SystemWindowManager.ScreenOut();
            SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
            SystemWindowManager.CurtainOpenB();
            yield return null;
            Common.WindowGeneric<int>.FadeIn(1);
            // Minimap allocation is disabled while the two maps are placed at (100,56) and
            // (16,120), one frame apart. It is re-enabled once the screen is back in.
            MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
            MiniMapWindowManager.SetXY(100, 56);
            MiniMapWindowManager.MiniMap(MapDefine.eMap._09);
            yield return null;
            MiniMapWindowManager.SetXY(16, 120);
            MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
            yield return null;
            SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "NO_LOCINFO", "NO_LOCINFO");
            SystemWindowManager.ScreenIn();
            MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
            SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "NO_LOCINFO");
            Window3DGeneric<int>.CreateB("SPE_SPC_TYP_PANORAMA");
            yield return null;
            yield return null;
            // This repeats the paused-camera opening of the panorama in OpenCommonBill, but the
            // window is 160 wide and CameraPlay starts at 2.
            Common.WindowGeneric<int>.SetWH(160, 364);
            Window3DGeneric<int>.CameraPlay(2, 0.0f);
            Window3DGeneric<int>.CameraPause(true);
            Common.WindowGeneric<int>.OpenB();
            yield return null;
            JimakuManager.SetLocation("TTL_D_SAME", "TTL_T_50", "TTL_P_TYPOON", "JIMAKU_NODISP", true);
            yield return null;
            Window3DGeneric<int>.CameraPause(false);
            SystemManager.TimeWait(180);
            yield return null;
            BGMManager.Get("2BGM3").BGM_FadeIn(720, 127);
            Common.WindowGeneric<int>.CloseB();
            yield return null;
            Window3DGeneric<int>.Destroy("SPE_SPC_TYP_PANORAMA");
            FlagManager.SetValue(FlagValueID.CHILD_SCENE, 3);
            SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_1F");
            // Flag 1 is cleared so the final wait below does not end on the earlier setting. Value
            // 16 is set to 1 to match the TYPHOON1F window created next, which is the window the
            // teardown switch destroys.
            FlagManager.SetFlag(1, false);
            FlagManager.SetValue(16, 1);
            yield return null;
            Window3DGeneric<int>.CreateB("SPE_SPC_2_TYPHOON1F");
            yield return null;
            Common.WindowGeneric<int>.SetWH(140, 380);
            yield return null;
            Window3DGeneric<int>.CameraSetField(1024);
            Common.WindowGeneric<int>.Open();
            yield return null;
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
            JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP1F", "JIMAKU_NODISP", true);
            yield return null;
        }
        // Every entry value reaches this wait, which ends when flag 1 is set again; S04P05_S08
        // does so at its end.
        while (!FlagManager.GetFlag(1))
        {
            yield return null;
        }
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        // Value 16 must name the floor window that is currently open, with 1 to 5 mapping to
        // TYPHOON1F through TYPHOON5F. Any other value closes the window but destroys nothing.
        switch (FlagManager.GetValue(16))
        {
            case 1:
                Common.WindowGeneric<int>.CloseB();
                yield return null;
                Window3DGeneric<int>.Destroy("SPE_SPC_2_TYPHOON1F");
                break;
            case 2:
                Common.WindowGeneric<int>.CloseB();
                yield return null;
                Window3DGeneric<int>.Destroy("SPE_SPC_2_TYPHOON2F");
                break;
            case 3:
                Common.WindowGeneric<int>.CloseB();
                yield return null;
                Window3DGeneric<int>.Destroy("SPE_SPC_2_TYPHOON3F");
                break;
            case 4:
                Common.WindowGeneric<int>.CloseB();
                yield return null;
                Window3DGeneric<int>.Destroy("SPE_SPC_2_TYPHOON4F");
                break;
            case 5:
                Common.WindowGeneric<int>.CloseB();
                yield return null;
                Window3DGeneric<int>.Destroy("SPE_SPC_2_TYPHOON5F");
                break;
        }
        yield break;
    }



    /// <summary>
    /// This stores 1 in value 22 so that S02P05_S07 skips its room intro, then calls
    /// ScriptManager.ExecFunc(0) and yields one frame.
    /// </summary>
    public IEnumerator S02P05_S0D()
    {
        FlagManager.SetValue(22, 1);
        ScriptManager.ExecFunc(0);
        yield return null;
        yield break;
    }

    /// <summary>
    /// This stores 0 in value 22 so that S02P05_S07 starts again from the room intro, then calls
    /// ScriptManager.ExecFunc(0).
    /// </summary>
    public IEnumerator S02P05_S0E()
    {
        FlagManager.SetValue(22, 0);
        ScriptManager.ExecFunc(0);
        yield return null;
        yield break;
    }


    /// <summary>
    /// Nothing happens unless CameraGetMoveOption returns 0. Outside scene 5 the camera move is
    /// simply cancelled. In scene 5 with flag 3 clear, the move is cancelled with a sound and a
    /// message and flag 21 is set. With flag 3 set, the move is allowed while the menu stays
    /// disabled.
    /// </summary>
    public IEnumerator S03P05_S06()
    {
        if (Window3DGeneric<int>.CameraGetMoveOption() == 0)
        {
            if (FlagManager.GetValue(FlagValueID.SCENE) == 5)
            {
                if (!FlagManager.GetFlag(3))
                {
                    SilverMenu.Menu.CameraMoveCancel();
                    SilverMenu.Menu.OperateDisable();
                    yield return null;
                    SoundPlayer.PlayOnce("Sound/SE_NAZO", 1f, 1f);
                    SystemManager.TimeWait(30);
                    yield return null;
                    MessageWindowManager.Speak("MSG_S2P5S04_0010");
                    yield return null;
                    FlagManager.SetFlag(21, true);
                    SilverMenu.Menu.OperateEnableB(null);
                    yield return null;
                    SystemManager.TimeWait(4);
                    yield return null;
                }
                else
                {
                    SilverMenu.Menu.OperateDisable();
                    JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP_PAK", "JIMAKU_NODISP", true);
                    yield return null;
                    // Menu operation stays disabled for the whole camera move and is re-enabled
                    // only after IsCameraMove turns false.
                    while (Window3DGeneric<int>.IsCameraMove())
                    {
                        yield return null;
                    }
                    SilverMenu.Menu.OperateEnableB(null);
                    yield break;
                }
            }
            else
            {
                SilverMenu.Menu.CameraMoveCancel();
            }
        }
        yield break;
    }

    /// <summary>
    /// The method first stops 2BGM3 and destroys SPE_SPC_5_T_PARKING, so both are expected to exist
    /// when it starts.
    /// </summary>
    public IEnumerator S04P05_S08()
    {
        BGMManager.Get("2BGM3").BGM_Stop();
        BGMManager.Get("2BGM3").Close();
        BGMManager.Close("2BGM3");
        SystemManager.TimeWait(4);
        yield return null;
        BGMManager.Create("2BGM0");
        BGMManager.Get("2BGM0").Open();
        SilverMenu.Menu.OperateDisableB(null);
        yield return null;
        // OpenObstacle(2) is given 220 wait units before the parking window is closed.
        Window3DGeneric<int>.OpenObstacle(2);
        SystemManager.TimeWait(220);
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        Window3DGeneric<int>.Destroy("SPE_SPC_5_T_PARKING");
        // Fade speed 4 is set before each fade-out and set to 4 again one frame after each
        // fade-in.
        SystemWindowManager.SetScreenFadeSpeed(4);
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        VisualSceneManager.Create("Vis_Prc5_3_1");
        Window3DGeneric<int>.CreateB("SPE_SPC_5_KOU_AGITO");
        yield return null;
        Common.WindowGeneric<int>.SetWH(180, 240);
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        SystemWindowManager.SetScreenFadeSpeed(4);
        yield return null;
        SilverMenu.Menu.SetNorthDir(0);
        BGMManager.Get("2BGM0").BGM_Play();
        yield return null;
        Window3DGeneric<int>.CameraPlay(0, 0.0f);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_AJITO", "TTL_I_MOTE", true);
        yield return null;
        // While the visual scene is up, the re-allocation order is switched to UL_UR_DL_DR and the
        // window is sized to 124x240. The order changes to UL_DR_UR_DL once the hideout window is
        // destroyed.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR);
        Common.WindowGeneric<int>.Size(124, 240);
        VisualSceneManager.OpenB("Vis_Prc5_3_1");
        yield return null;
        FaceManager.SetLockOnX("KOUI", 40);
        FaceManager.SetLockOnY("KOUI", 22);
        FaceManager.SetLockOnW("KOUI", 70);
        FaceManager.SetLockOnH("KOUI", 114);
        FaceManager.SetLockOnFlag("KOUI", true);
        FaceManager.SetLockOnWindow("KOUI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetFaceMode("KOUI", FaceManager.FACE_MODE.FACE_DISABLE);
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0050");
        yield return null;
        FaceManager.SetLockOnFlag("KOUI", false);
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0060");
        yield return null;
        FaceManager.SetFaceMode("KOUI", FaceManager.FACE_MODE.FACE_NORMAL);
        VisualSceneManager.CloseB("Vis_Prc5_3_1");
        yield return null;
        // Each picture change follows one pattern for n = 2 to 6. WindowAdjustTexSize(n) and
        // SetAnimation(…, 0, n) are applied while the scene is closed or faded out over 30, then
        // the scene is reopened or faded in over 30 before the next line is spoken.
        VisualSceneManager.WindowAdjustTexSize("Vis_Prc5_3_1", 2);
        VisualSceneManager.SetAnimation("Vis_Prc5_3_1", 0, 2);
        VisualSceneManager.OpenB("Vis_Prc5_3_1");
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0070");
        yield return null;
        VisualSceneManager.FadeOut("Vis_Prc5_3_1", 30, true);
        yield return null;
        VisualSceneManager.WindowAdjustTexSize("Vis_Prc5_3_1", 3);
        VisualSceneManager.SetAnimation("Vis_Prc5_3_1", 0, 3);
        VisualSceneManager.FadeIn("Vis_Prc5_3_1", 30, true);
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0080");
        yield return null;
        VisualSceneManager.FadeOut("Vis_Prc5_3_1", 30, true);
        yield return null;
        VisualSceneManager.WindowAdjustTexSize("Vis_Prc5_3_1", 4);
        VisualSceneManager.SetAnimation("Vis_Prc5_3_1", 0, 4);
        VisualSceneManager.FadeIn("Vis_Prc5_3_1", 30, true);
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0090");
        yield return null;
        VisualSceneManager.FadeOut("Vis_Prc5_3_1", 30, true);
        yield return null;
        VisualSceneManager.WindowAdjustTexSize("Vis_Prc5_3_1", 5);
        VisualSceneManager.SetAnimation("Vis_Prc5_3_1", 0, 5);
        VisualSceneManager.FadeIn("Vis_Prc5_3_1", 30, true);
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0100");
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0101");
        yield return null;
        VisualSceneManager.FadeOut("Vis_Prc5_3_1", 30, true);
        VisualSceneManager.WindowAdjustTexSize("Vis_Prc5_3_1", 6);
        VisualSceneManager.SetAnimation("Vis_Prc5_3_1", 0, 6);
        VisualSceneManager.FadeIn("Vis_Prc5_3_1", 30, true);
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0110");
        yield return null;
        MessageWindowManager.Speak("SRF_KO_S2P05S03_0111");
        yield return null;
        VisualSceneManager.CloseB("Vis_Prc5_3_1");
        yield return null;
        // The visual scene is closed and destroyed before the screen fades, and the hideout window
        // is closed and destroyed while the screen is dark.
        VisualSceneManager.Destroy("Vis_Prc5_3_1");
        SystemWindowManager.SetScreenFadeSpeed(4);
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        Window3DGeneric<int>.Destroy("SPE_SPC_5_KOU_AGITO");
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_4F");
        // The scene returns to the fourth-floor window at the same 140x380 size as the first
        // floor, using viewpoint 4.
        Window3DGeneric<int>.CreateB("SPE_SPC_2_TYPHOON4F");
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        SystemWindowManager.SetScreenFadeSpeed(4);
        yield return null;
        Common.WindowGeneric<int>.SetWH(140, 380);
        Window3DGeneric<int>.CameraSetViewPoint(4, 0);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_TYP4F", "JIMAKU_NODISP", true);
        yield return null;
        // Setting value 16 to 4 tells the teardown switch in S02P05_S07 to destroy
        // SPE_SPC_2_TYPHOON4F.
        FlagManager.SetValue(16, 4);
        MessageWindowManager.Speak("SRF_KO_S2P05S04_0000");
        yield return null;
        // After the last line, KOUI's face contact is released and TOOL_PARK_KEY is set selectable
        // 0, then 2BGM0 is torn down like the earlier tracks.
        FaceContact.FaceRelease("KOUI");
        SilverMenu.MenuTool.SetSelectable("TOOL_PARK_KEY", 0);
        BGMManager.Get("2BGM0").BGM_Stop();
        BGMManager.Get("2BGM0").Close();
        BGMManager.Close("2BGM0");
        SystemManager.TimeWait(4);
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SystemWindowManager.CurtainCloseB();
        yield return null;
        // Setting flag 1 ends the final wait in S02P05_S07, which then closes and destroys the
        // floor window. Clearing flag 3 sends the next S03P05_S06 call in scene 5 back to its
        // cancel-and-message branch.
        FlagManager.SetFlag(1, true);
        FlagManager.SetFlag(3, false);
        yield break;
    }
}
