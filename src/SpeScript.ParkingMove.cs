using UnityEngine;
using System.Collections;
using SolneVik;
using Common;
using CommonDefine;

public partial class SpeScript : MonoBehaviour, ISilverChapter {
    /// <summary>
    /// Coroutine that does real work only when the camera's move option is MOVE_FORWARD. It closes
    /// the first-floor stage, builds the parking stage, and on the home route registers the face
    /// contacts. Any other move option skips straight to re-enabling menu operation at the end.
    /// Each yield return null waits one frame, so the calls before it take effect before the next
    /// step runs.
    /// </summary>
    private IEnumerator MainSceneProcess()
    {
        if (Window3D.CameraGetMoveOption() == SolneVik.Camera3D.MoveOption.MOVE_FORWARD)
        {
            // NEXTMOVE is set and menu operation is switched off before any frame passes, so input
            // cannot start another move while the scene changes.
            FlagManager.SetFlag(ConstantID.FLAG_MV_NEXTMOVE, true);
            SilverMenu.Menu.SetOperateFlag(0);
            SilverMenu.Menu.OperateDisable();

            yield return null;

            // The camera is paused only for the frame in which obstacle 0 opens, and is resumed in
            // the next frame.
            Window3D.CameraPause(true);
            Window3D.OpenObstacleB(0);

            yield return null;

            Window3D.CameraPause(false);
            SystemManager.TimeWait(40);

            yield return null;

            // The window fades out, and is closed a frame later. Only then is the first-floor
            // stage destroyed.
            Window.FadeOut(10);
            SystemManager.TimeWait(30);

            yield return null;

            Window.CloseB();

            yield return null;

            Window3D.Destroy("SPE_SPC_2_TYPHOON1F");

            // On the home route with the turnback flag set, nothing is done here. Otherwise, when
            // NEXTMOVE is clear, CHZU gets stay viewpoint -1 and its face is released.
            if (FlagManager.GetValue(ConstantID.FLAG_MV_NEXTNO) == ConstantID.FLAGV_NEXTNO_HOME)
            {
                if (FlagManager.GetFlag(ConstantID.FLAG_MV_HOME_TURNBACK))
                {
                }
                else if (FlagManager.GetFlag(ConstantID.FLAG_MV_NEXTMOVE) == false)
                {
                    FaceContact.SetStayViewPoint("CHZU", -1);
                    FaceContact.FaceRelease("CHZU");
                }
            }

            // The parking stage is created and given a frame to exist before the window size and
            // camera viewpoint 11, 3 are applied to it.
            Window3D.CreateB("SPE_SPC_5_T_PARKING");

            yield return null;

            Window.SetWH(288, 238);
            Window3D.CameraSetViewPoint(11, 3);

            // Whether the symbol for viewpoint 10 is shown depends on the destination. For home,
            // it shows unless turnback is set. For NEXTNO 6, it shows unless flag 16 is set. For
            // NEXTNO 5, it shows unless flag 3 is set. Any other destination leaves it unchanged.
            if (FlagManager.GetValue(ConstantID.FLAG_MV_NEXTNO) == ConstantID.FLAGV_NEXTNO_HOME)
            {
                if (FlagManager.GetFlag(ConstantID.FLAG_MV_HOME_TURNBACK) == false)
                {
                    SilverMenu.Menu.SetViewPointSymbolDisp(10, 1);
                }
            }
            else if (FlagManager.GetValue(ConstantID.FLAG_MV_NEXTNO) == 6)
            {
                if (FlagManager.GetFlag(16) == false)
                {
                    SilverMenu.Menu.SetViewPointSymbolDisp(10, 1);
                }
            }
            else if (FlagManager.GetValue(ConstantID.FLAG_MV_NEXTNO) == 5)
            {
                if (FlagManager.GetFlag(3) == false)
                {
                    SilverMenu.Menu.SetViewPointSymbolDisp(10, 1);
                }
            }

            // This open style is active only for the OpenB below; it is reset to the default ID
            // once the window has opened.
            Window.SetOpclID(FilmWindowBase.OPCL.WINOPCL_LO_RC);

            SilverMenu.Menu.SetNorthDir(1);

            SystemWindowManager.SetLocation(
                "INFO_1",
                "INFO_2_D4",
                "INFO_3_TYP",
                "INFO_4_PARK");

            // FadeIn(0) is called before OpenB, so the window opens without a gradual fade.
            Window.FadeIn(0);
            Window.OpenB();

            yield return null;

            JimakuManager.SetLocation(
                "JIMAKU_NODISP",
                "JIMAKU_NODISP",
                "TTL_P_TYP_NIWA",
                "JIMAKU_NODISP",
                false);

            Window.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID);

            if (FlagManager.GetValue(ConstantID.FLAG_MV_NEXTNO) == ConstantID.FLAGV_NEXTNO_HOME)
            {
                if (FlagManager.GetFlag(ConstantID.FLAG_MV_HOME_TURNBACK) == false)
                {
                    SystemWindowManager.SetLocation(
                        "INFO_1",
                        "INFO_2_D4",
                        "INFO_3_TYP",
                        "INFO_4_PARK");

                    // Event 15 fires at most once. It needs REFUSE_SOUGO clear and all three meet
                    // flags set. The coroutine polls GetEventState each frame until the event
                    // ends, then sets REFUSE_SOUGO so later passes skip it.
                    if (FlagManager.GetFlag(ConstantID.FLAG_SC_ST3_REFUSE_SOUGO) == false)
                    {
                        if (FlagManager.GetFlag(ConstantID.FLAG_SC_ST3_KAWADA_MEET) &&
                            FlagManager.GetFlag(ConstantID.FLAG_SC_ST3_CHIZURU_MEET) &&
                            FlagManager.GetFlag(ConstantID.FLAG_SC_ST3_CHIZURU_MEET2))
                        {
                            ScriptManager.EventCall(15);

                            while (ScriptManager.GetEventState(15))
                            {
                                yield return null;
                            }

                            FlagManager.SetFlag(ConstantID.FLAG_SC_ST3_REFUSE_SOUGO, true);
                        }
                    }

                    // This test follows the block above, so a REFUSE_SOUGO that was just set there
                    // already registers MORI in the same pass.
                    if (FlagManager.GetFlag(ConstantID.FLAG_SC_ST3_REFUSE_SOUGO))
                    {
                        FaceContact.EventId("MORI", 16);
                        FaceContact.SetStayDirection("MORI", 1);
                        FaceContact.SetStayViewPoint("MORI", 10);
                    }

                    // The KAWA event depends on the meet flag. With KAWADA_MEET set, it uses event
                    // 14; with it clear, event 11. Either way, its stay viewpoint and direction
                    // are then set the same.
                    if (FlagManager.GetFlag(ConstantID.FLAG_SC_ST3_KAWADA_MEET))
                    {
                        FaceContact.EventId("KAWA", 14);
                    }
                    else
                    {
                        FaceContact.EventId("KAWA", 11);
                    }

                    FaceContact.SetStayViewPoint("KAWA", 10);
                    FaceContact.SetStayDirection("KAWA", 3);

                    FaceContact.EventId("SEI2", 13);
                    FaceContact.SetStayViewPoint("SEI2", 10);
                    FaceContact.SetStayDirection("SEI2", 0);

                    FaceContact.EventId("SEI1", 12);
                    FaceContact.SetStayViewPoint("SEI1", 10);
                    FaceContact.SetStayDirection("SEI1", 2);

                    // MIZO is registered only when value 11 is above zero; otherwise it is left as
                    // it was.
                    if (FlagManager.GetValue(11) > 0)
                    {
                        FaceContact.EventId("MIZO", 18);
                        FaceContact.SetStayViewPoint("MIZO", 10);
                        FaceContact.SetStayDirection("MIZO", 0);
                    }

                    // Operation is turned off before the NEXTMOVE check. The early-exit branch
                    // turns it back on itself.
                    SilverMenu.Menu.SetOperateFlag(0);

                    // When NEXTMOVE is clear, the camera is sent forward, the flag is set and
                    // operation is restored. The yield break then ends the coroutine without
                    // reaching OperateEnableB below.
                    if (!FlagManager.GetFlag(ConstantID.FLAG_MV_NEXTMOVE))
                    {
                        Window3D.CameraMoveToB(Camera3D.MoveOption.MOVE_FORWARD, true);
                        FlagManager.SetFlag(ConstantID.FLAG_MV_NEXTMOVE, true);
                        SilverMenu.Menu.SetOperateFlag(1);

                        yield break;
                    }
                }
            }
        }

        // Reached for any move option other than MOVE_FORWARD, and for forward moves that did not
        // leave early. Operation is enabled, and one frame later the operate flag is set to 1.
        SilverMenu.Menu.OperateEnableB();

        yield return null;

        SilverMenu.Menu.SetOperateFlag(1);

        yield return null;
    }

    /// <summary>
    /// Coroutine that, unless value 22 is above zero, sets up the first-floor stage. It then polls
    /// every frame until FLAG_MV_EVENT_TRANSITION is set and tears the current floor down.
    /// </summary>
    private IEnumerator EventStart()
    {

        Window3D.CameraSetField(1024);

        // When value 22 is above zero, the whole setup is skipped and the coroutine goes straight
        // to the polling loop.
        if (FlagManager.GetValue(22) <= 0)
        {
            // Value 16 holds the current floor number, read by the teardown below: 1 here matches
            // the SPE_SPC_2_TYPHOON1F stage created next.
            FlagManager.SetValue(16, 1);

            yield return null;

            {
                // The BGM starts only when NEXTNO is neither 3 nor 6; those destinations keep
                // whatever is already playing. Each BGMManager.Get looks the track up again by its
                // name.
                if (FlagManager.GetValue(ConstantID.FLAG_MV_NEXTNO) != 3 &&
                    FlagManager.GetValue(ConstantID.FLAG_MV_NEXTNO) != 6)
                {
                    SystemManager.TimeWait(4);

                    yield return null;

                    BGMManager.Create("2BGM3");
                    BGMManager.Get("2BGM3").Open();
                    BGMManager.Get("2BGM3").BGM_Play();
                }

                Window3D.CreateB("SPE_SPC_2_TYPHOON1F");

                yield return null;

                // The window size is applied a frame after CreateB, once the stage exists.
                Window.SetWH(140, 380);

                yield return null;

                SystemWindowManager.SetLocation(
                    "INFO_1",
                    "INFO_2_D4",
                    "INFO_3_TYP",
                    "INFO_4_1F");

                Window.OpenB();

                yield return null;

                JimakuManager.SetLocation(
                    "JIMAKU_NODISP",
                    "JIMAKU_NODISP",
                    "TTL_P_TYP1F",
                    "JIMAKU_NODISP",
                    true);

                yield return null;

                // On the home route, the line is spoken and one frame passes. Then CHZU gets stay
                // viewpoint -2, direction -2 and event 84, but only if NEXTMOVE is clear.
                if (FlagManager.GetValue(ConstantID.FLAG_MV_NEXTNO) == ConstantID.FLAGV_NEXTNO_HOME)
                {
                    MessageWindowManager.Speak("SRF_TZ_S2P02S05_1010");

                    yield return null;
                }

                if (FlagManager.GetValue(ConstantID.FLAG_MV_NEXTNO) == ConstantID.FLAGV_NEXTNO_HOME)
                {
                    if (FlagManager.GetFlag(ConstantID.FLAG_MV_NEXTMOVE) == false)
                    {
                        FaceContact.SetStayViewPoint("CHZU", -2);
                        FaceContact.SetStayDirection("CHZU", -2);
                        FaceContact.EventId("CHZU", 84);
                    }
                }

                SilverMenu.Menu.OperateEnableB();

                yield return null;
            }
        }

        // This loop has no other exit, so the coroutine stays alive, yielding once per frame,
        // until the transition flag is set.
        while (true)
        {
            if (FlagManager.GetFlag(ConstantID.FLAG_MV_EVENT_TRANSITION))
            {
                // With NEXTNO 6 and flag 17 set, the loop ends without closing or destroying
                // anything.
                if (FlagManager.GetValue(ConstantID.FLAG_MV_NEXTNO) == 6 &&
                    FlagManager.GetFlag(17))
                {
                }
                else
                {
                    Common.Window.CloseB();

                    yield return null;

                    // Value 16 selects which floor stage to destroy. For example, a value of 3
                    // closes the window and destroys SPE_SPC_2_TYPHOON3F. A value outside 1 to 5
                    // destroys nothing, but the window is still closed once above.
                    if (FlagManager.GetValue(16) == 1)
                    {
                        Common.Window.CloseB();

                        yield return null;

                        Window3D.Destroy("SPE_SPC_2_TYPHOON1F");
                    }
                    else if (FlagManager.GetValue(16) == 2)
                    {
                        Common.Window.CloseB();

                        yield return null;

                        Window3D.Destroy("SPE_SPC_2_TYPHOON2F");
                    }
                    else if (FlagManager.GetValue(16) == 3)
                    {
                        Common.Window.CloseB();

                        yield return null;

                        Window3D.Destroy("SPE_SPC_2_TYPHOON3F");
                    }
                    else if (FlagManager.GetValue(16) == 4)
                    {
                        Common.Window.CloseB();

                        yield return null;

                        Window3D.Destroy("SPE_SPC_2_TYPHOON4F");
                    }
                    else if (FlagManager.GetValue(16) == 5)
                    {
                        Common.Window.CloseB();

                        yield return null;

                        Window3D.Destroy("SPE_SPC_2_TYPHOON5F");
                    }
                }

                break;
            }

            yield return null;
        }

        yield break;
    }

    /// <summary>
    /// Coroutine that plays the floor-change effect between two stage models. It uses a temporary
    /// transit stage that it creates and destroys itself.
    /// </summary>
    private IEnumerator Transition()
    {
        Window3D.CreateB("SPE_SPE_TYP_TRANSIT");

        yield return null;

        {
            int camera_index = 0;
            string source_name = string.Empty;
            string target_name = string.Empty;
            int index_src = 0;
            int index_dst = 0;

            // Cases 0 to 3 move up one floor and cases 4 to 7 move down one, each with its own
            // camera index. Any other transitionNo keeps the defaults: camera 0, empty labels, and
            // model 0 as both source and destination.
            switch (transitionNo)
            {
                case 0:
                    camera_index = 0;
                    source_name = "Typhoon 1F";
                    target_name = "Typhoon 2F";
                    index_src = 0;
                    index_dst = 1;
                    break;

                case 1:
                    camera_index = 3;
                    source_name = "Typhoon 2F";
                    target_name = "Typhoon 3F";
                    index_src = 1;
                    index_dst = 2;
                    break;

                case 2:
                    camera_index = 2;
                    source_name = "Typhoon 3F";
                    target_name = "Typhoon 4F";
                    index_src = 2;
                    index_dst = 3;
                    break;

                case 3:
                    camera_index = 1;
                    source_name = "Typhoon 4F";
                    target_name = "Typhoon 5F";
                    index_src = 3;
                    index_dst = 4;
                    break;

                case 4:
                    camera_index = 4;
                    source_name = "Typhoon 2F";
                    target_name = "Typhoon 1F";
                    index_src = 1;
                    index_dst = 0;
                    break;

                case 5:
                    camera_index = 5;
                    source_name = "Typhoon 3F";
                    target_name = "Typhoon 2F";
                    index_src = 2;
                    index_dst = 1;
                    break;

                case 6:
                    camera_index = 6;
                    source_name = "Typhoon 4F";
                    target_name = "Typhoon 3F";
                    index_src = 3;
                    index_dst = 2;
                    break;

                case 7:
                    camera_index = 7;
                    source_name = "Typhoon 5F";
                    target_name = "Typhoon 4F";
                    index_src = 4;
                    index_dst = 3;
                    break;
            }

            // All five models start fully transparent black, so only the source and destination
            // pair animated below shows any color.
            for (int model_index = 0; model_index < 5; model_index++)
            {
                Window3D.GetModel(model_index).MotionSetModelEmissionColor(0, new Color32(0, 0, 0, 0));
                Window3D.GetModel(model_index).MotionSetModelColor(0, new Color32(0, 0, 0, 0));
            }

            Window3D.CameraPlay(camera_index);
            Window3D.CameraSetAccelEnable(true);
            // The accel speed is read once, so a settings change during the effect is not picked
            // up.
            float accel_speed = SilverSettings.PropMoveSpeed.GetAccelSpeed();

            Window.FadeIn(30);

            // The timeline runs from 0 to 6 on sec. Up to 2, the source pulses red. From 2 to 3.5,
            // both models pulse magenta. After that, the source goes transparent blue while the
            // destination pulses blue.
            float sec = 0.0f;
            float sec_space = 6.0f;
            float sec_anim = 2.0f;
            bool flag1 = false;
            bool flag2 = false;
            bool flag3 = false;

            SolneVik.StageModel stage_model_src = Window3D.GetModel(index_src);
            SolneVik.StageModel stage_model_dst = Window3D.GetModel(index_dst);

            while (sec < sec_space)
            {
                if (sec < sec_anim)
                {
                    stage_model_src.MotionSetModelEmissionColor(0, new Color32(255, 00, 0, 255));
                    // The alpha is PingPong(sec * 4, 1) * 192, which rises from 0 to 192 over 0.25
                    // of sec and falls back over the next 0.25. For example, sec 0.125 gives 0.5 *
                    // 192 = 96, and sec 0.25 gives 192.
                    stage_model_src.MotionSetModelColor(0, new Color32(255, 000, 000, (byte)(Mathf.PingPong(sec * 4.0f, 1.0f) * 192.0f)));
                }
                else if (sec < (sec_anim + 1.0f + 0.5f))
                {
                    stage_model_src.MotionSetModelEmissionColor(0, new Color32(255, 000, 255, 255));
                    stage_model_src.MotionSetModelColor(0, new Color32(255, 000, 255, (byte)(Mathf.PingPong(sec * 4.0f, 1.0f) * 192.0f)));

                    stage_model_dst.MotionSetModelEmissionColor(0, new Color32(255, 000, 255, 255));
                    stage_model_dst.MotionSetModelColor(0, new Color32(255, 000, 255, (byte)(Mathf.PingPong(sec * 4.0f, 1.0f) * 192.0f)));
                }
                else
                {
                    stage_model_src.MotionSetModelEmissionColor(0, new Color32(000, 000, 255, 255));
                    stage_model_src.MotionSetModelColor(0, new Color32(000, 000, 255, 000));

                    stage_model_dst.MotionSetModelEmissionColor(0, new Color32(000, 000, 255, 255));
                    stage_model_dst.MotionSetModelColor(0, new Color32(000, 000, 255, (byte)(Mathf.PingPong(sec * 4.0f, 1.0f) * 192.0f)));
                }

                // Each flag makes its action fire only once. The source label appears at 0.5, the
                // target label at 3.0, and the fade-out starts at 5.0, all before the loop ends at
                // 6.
                if (flag1 == false)
                {
                    if (sec >= (0.0f + 0.5f))
                    {
                        flag1 = true;
                        JimakuManager.CenterDraw(source_name, 1.0f);
                    }
                }

                if (flag2 == false)
                {
                    if (sec >= (sec_anim + 1.0f))
                    {
                        flag2 = true;

                        JimakuManager.CenterDraw(target_name, 4.0f);
                    }
                }

                if (flag3 == false)
                {
                    if (sec >= (sec_anim + 3.0f))
                    {
                        flag3 = true;
                        Common.Window.FadeOut(30);
                    }
                }

                yield return null;

                // sec advances after the frame's yield. While Submit is held, it advances at
                // accel_speed times the normal rate. For example, with an accel speed of 3, the
                // 6-unit timeline passes in about 2 seconds.
                sec += Time.deltaTime * (SilverInput.GetButton("Submit") ? accel_speed : 1.0f);
            }

            // The camera clip may outlast the timeline, so the transit stage is removed only after
            // the camera stops moving and acceleration is turned off.
            while (Window3D.IsCameraMove())
            {
                yield return null;
            }

            Window3D.CameraSetAccelEnable(false);
            Window3D.Destroy("SPE_SPE_TYP_TRANSIT");

            yield return null;
        }

        yield break;
    }
}
