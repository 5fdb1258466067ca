/*
 * Scripts an elevator as a set of coroutines that share state through FlagManager: the MAP_AREA
 * value holds the current floor, and numbered or named flags record which one-time scenes have
 * played. ELEVATOR_ENTER_SCENE builds the view, labels the floor and shows any pending marker.
 * FLOOR_6F_0000 plays the floor-6 scene once and sets ISEVENT, which ELEVATOR_RIDE needs to
 * advance the floor and ELEVATOR_FOLLOW_UP needs to dispatch. The talk, follow-up and remark
 * routines pick a ScriptManager function or a one-time line by floor value. Steps are separated by
 * yield return null, so each step runs on a later resume of the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using SolneVik;
using UnityEngine;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Plays the floor-6 scene once, guarded by flag 4. That flag is written only at the very end,
    /// so a run stopped before that point would play again on the next call. Input stays disabled
    /// for the whole scene.
    /// </summary>
    private IEnumerator FLOOR_6F_0000()

    {
        if (!FlagManager.GetFlag(4))

        {
            SilverMenu.Menu.OperateDisableB();
            yield return null;

            // Fades the track down with the same arguments (60, 32) that the crescendo near the
            // end uses to bring it back.
            BGMManager.Get("5BGMM").Decrescendo(60, 32);
            // Locks the face window onto a fixed rectangle: x 10, y 0, width 109, height 214. The
            // lock is released only after VS09 has closed and the size has been restored.
            FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
            FaceManager.SetLockOnX("KUSABI", 10);
            FaceManager.SetLockOnY("KUSABI", 0);
            FaceManager.SetLockOnW("KUSABI", 109);
            FaceManager.SetLockOnH("KUSABI", 214);
            FaceManager.SetLockOnFlag("KUSABI", true);
            FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
            FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
            // Temporary size while VS09 is open. It is restored to 288x232 below, the same size ELEVATOR_ENTER_SCENE
            // sets on entry.
            Common.WindowGeneric<int>.SizeB(150, 256);
            yield return null;

            VisualSceneManager.SetAnimation("VS09");
            VisualSceneManager.OpenB("VS09");
            yield return null;

            SystemManager.TimeWait(60);
            yield return null;

            MessageWindowManager.Speak("SRF_KS_S05P03S03_0000");
            yield return null;

            MessageWindowManager.Speak("SRF_KS_S05P03S03_0010");
            yield return null;

            MessageWindowManager.Speak("SRF_SK_S05P03S03_0010");
            yield return null;

            MessageWindowManager.Speak("SRF_KS_S05P03S03_0020");
            yield return null;

            MessageWindowManager.Speak("SRF_SK_S05P03S03_0020");
            yield return null;

            MessageWindowManager.Speak("SRF_KS_S05P03S03_0030");
            yield return null;

            SystemManager.TimeWait(60);
            yield return null;

            VisualSceneManager.CloseB("VS09");
            yield return null;

            Common.WindowGeneric<int>.SizeB(288, 232);
            yield return null;

            FaceManager.SetLockOnFlag("KUSABI", false);
            // A third allocation order is set here, replacing the two set before the scene.
            FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
            SystemManager.TimeWait(30);
            yield return null;

            MessageWindowManager.Speak("SRF_NK_S05P03S03_0030_A192");
            yield return null;

            SystemManager.TimeWait(30);
            yield return null;

            BGMManager.Get("5BGMM").Crescendo(60, 32);
            SilverMenu.Menu.OperateEnableB();
            yield return null;

            // Written after input is re-enabled, so this scene's guard and the floor-6 marker
            // check in ELEVATOR_ENTER_SCENE both change only once the whole scene has run.
            FlagManager.SetFlag(4, true);
            // Flag 14 arms the elevator ride in ELEVATOR_RIDE and the per-floor dispatch in ELEVATOR_FOLLOW_UP.
            FlagManager.SetFlag(FlagManager.ValName.ISEVENT, true);
            // Called with the single argument 18, unlike the two-argument (18, 1) form that
            // ELEVATOR_ENTER_SCENE uses for the same marker.
            SilverMenu.Menu.SetViewPointSymbolDisp(18);
        }
    }

    /// <summary>
    /// One-time line guarded by flag 5. As in FLOOR_6F_0000, the flag is written last, after input
    /// comes back.
    /// </summary>
    private IEnumerator FLOOR_6F_0010()

    {
        if (!FlagManager.GetFlag(5))

        {
            SilverMenu.Menu.OperateDisableB();
            yield return null;

            MessageWindowManager.Speak("SRF_NK_S05P03S03_0032");
            yield return null;

            SilverMenu.Menu.OperateEnableB();
            yield return null;

            FlagManager.SetFlag(5, true);
        }
    }

    /// <summary>
    /// Backs the camera out, waits 120, then runs the motor sound over camera takes 2 and 3 (waits
    /// of 240 and 60). It then swaps that sound for the stop sound and advances the floor one stop
    /// along the chain 6 → 19 → 47 → 52 → 60. This routine never produces 35.
    /// </summary>
    private IEnumerator ELEVATOR_RIDE()

    {
        // Runs only while flag 14 is set. FLOOR_6F_0000 sets it and this routine clears it, so one ride is
        // allowed per arming.
        if (FlagManager.GetFlag(FlagManager.ValName.ISEVENT))

        {
            SilverMenu.Menu.OperateDisableB();
            yield return null;

            Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_BACK, useFrame: false);
            yield return null;

            SystemManager.TimeWait(120);
            yield return null;

            SoundPlayer.PlayOnceSE("SE_EREVETOR5");
            Window3DGeneric<int>.CameraPlay(2);
            SystemManager.TimeWait(240);
            yield return null;

            Window3DGeneric<int>.CameraPlay(3);
            SystemManager.TimeWait(60);
            yield return null;

            SoundPlayer.StopSE("SE_EREVETOR5");
            SoundPlayer.PlayOnceSE("SE_ERE_STOP");
            // Each branch writes MAP_AREA twice in a row, and the second value is the one that
            // matches the new location label. For example, from 6 the writes are 21 then 19, with
            // label S_19F.
            if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 6)

            {
                // The location label, the new value 4 and the view marker must agree with the
                // floor that ELEVATOR_ENTER_SCENE and ELEVATOR_FOLLOW_UP expect for the same value. For example, 19 pairs with S_19F
                // in ELEVATOR_ENTER_SCENE and marker 16.
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_19F");
                FlagManager.SetValue(FlagManager.ValName.MAP_AREA, 21);
                FlagManager.SetValue(FlagManager.ValName.MAP_AREA, 19);
                // The camera moves forward and the new floor's marker is shown whatever its
                // completion flag. Input returns only after a wait of 180.
                Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD);
                yield return null;
                SilverMenu.Menu.SetViewPointSymbolDisp(16, 1);
                SystemManager.TimeWait(180);
                yield return null;
                SilverMenu.Menu.MoveStop();
                SilverMenu.Menu.OperateEnableB();
                yield return null;
            }
            else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 19)

            {
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_47F");
                FlagManager.SetValue(FlagManager.ValName.MAP_AREA, 13);
                FlagManager.SetValue(FlagManager.ValName.MAP_AREA, 47);
                Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD);
                yield return null;
                SilverMenu.Menu.SetViewPointSymbolDisp(10, 1);
                SystemManager.TimeWait(180);
                yield return null;
                SilverMenu.Menu.MoveStop();
                SilverMenu.Menu.OperateEnableB();
                yield return null;
            }
            else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 47)
            {
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_52F");
                FlagManager.SetValue(FlagManager.ValName.MAP_AREA, 13);
                FlagManager.SetValue(FlagManager.ValName.MAP_AREA, 52);
                Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD);
                yield return null;
                SilverMenu.Menu.SetViewPointSymbolDisp(6, 1);
                SystemManager.TimeWait(180);
                yield return null;
                SilverMenu.Menu.MoveStop();
                SilverMenu.Menu.OperateEnableB();
                yield return null;
            }
            else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 52)
            {
                // The roof stop ends differently. There is no camera move, no marker and no input
                // re-enable here. Control passes to event 32, and the flag below is cleared with
                // no yield in between.
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_ROOF");
                FlagManager.SetValue(FlagManager.ValName.MAP_AREA, 13);
                FlagManager.SetValue(FlagManager.ValName.MAP_AREA, 60);
                ScriptManager.EventCall(32);
            }
            else
            {
                // Any other value, such as 35 or 60, only re-enables input; the sound and camera
                // sequence above has already played.
                SilverMenu.Menu.OperateEnableB();
                yield return null;
            }
            // Flag 14 is cleared whether or not a branch matched, so the next ride needs FLOOR_6F_0000 (or
            // whatever sets flag 14) again. A value outside 6/19/47/52, such as 35, leaves the
            // floor unchanged but still uses up the ride.
            FlagManager.SetFlag(FlagManager.ValName.ISEVENT, false);
        }
    }

    /// <summary>
    /// ELEVATOR_TALK_47F, ELEVATOR_TALK_19F, ELEVATOR_TALK_6F and ELEVATOR_TALK_52F each run their function only on one floor value (47, 19, 6 and 52
    /// respectively) and always yield one frame.
    /// </summary>
    private IEnumerator ELEVATOR_TALK_47F()

    {
        if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 47)

        {
            // The talk and follow-up ids pair up per floor, with each follow-up id one more than
            // the talk id. That gives 28/29 here, 24/25 on 19, 22/23 on 6 and 30/31 on 52.
            ScriptManager.ExecFunc(28);
        }
        yield return null;
    }

    private IEnumerator ELEVATOR_TALK_19F()

    {
        if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 19)

        {
            ScriptManager.ExecFunc(24);
        }

        yield return null;
    }

    private IEnumerator ELEVATOR_TALK_6F()

    {
        if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 6)

        {
            ScriptManager.ExecFunc(22);
        }

        yield return null;
    }

    /// <summary>
    /// Dispatches a per-floor function only while ISEVENT is set; when it is unset the routine ends
    /// without yielding. Floors 6, 19, 35, 47 and 52 map to ids 23, 25, 27, 29 and 31.
    /// </summary>
    private IEnumerator ELEVATOR_FOLLOW_UP()

    {
        if (FlagManager.GetFlag(FlagManager.ValName.ISEVENT))

        {
            if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 6)

            {
                ScriptManager.ExecFunc(23);
            }
            else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 19)

            {
                ScriptManager.ExecFunc(25);
            }
            else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 35)

            {
                ScriptManager.ExecFunc(27);
            }
            else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 47)

            {
                ScriptManager.ExecFunc(29);
            }
            else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 52)

            {
                ScriptManager.ExecFunc(31);
            }

            // Any other value, such as 60, runs nothing but still yields one frame.
            yield return null;
        }
    }

    /// <summary>
    /// Plays at most one remark per call, chosen by floor. Each spoken line is one-time, guarded by
    /// its own flag (29 on 6, 30 on 19, 32 on 52), and that flag is written after input is
    /// re-enabled. On 35 and 47 the routine does nothing and ends without yielding.
    /// </summary>
    private IEnumerator ELEVATOR_REMARK()

    {
        if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 6)

        {
            if (!FlagManager.GetFlag(29))

            {
                SilverMenu.Menu.OperateDisableB();
                yield return null;

                MessageWindowManager.Speak("SRF_NK_S05P03S03_0030_A61");
                yield return null;

                SilverMenu.Menu.OperateEnableB();
                yield return null;

                FlagManager.SetFlag(29, true);
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 19)

        {
            // While ISEVENT8 is unset, flag 6 takes precedence. Once flag 6 is set, function 26
            // runs on every call, because nothing here marks it done, and the flag-30 line can no
            // longer play. Once ISEVENT8 is set, floor 19 gets nothing.
            if (!FlagManager.GetFlag(FlagManager.ValName.ISEVENT8) && FlagManager.GetFlag(6))

            {
                ScriptManager.ExecFunc(26);
                yield return null;
            }
            else if (!FlagManager.GetFlag(FlagManager.ValName.ISEVENT8) && !FlagManager.GetFlag(30))

            {
                SilverMenu.Menu.OperateDisableB();
                yield return null;

                MessageWindowManager.Speak("SRF_NK_S05P03S03_0030_A191");
                yield return null;

                SilverMenu.Menu.OperateEnableB();
                yield return null;

                FlagManager.SetFlag(30, true);
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) != 35 && FlagManager.GetValue(FlagManager.ValName.MAP_AREA) != 47)

        {
            // Reached for 52 and for values outside the listed floors, such as 60. On 52 with flag
            // 32 already set, neither branch matches and the routine ends without yielding. Any
            // other value yields one frame.
            if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 52 && !FlagManager.GetFlag(32))

            {
                SilverMenu.Menu.OperateDisableB();
                yield return null;

                MessageWindowManager.Speak("SRF_NK_S05P03S03_0030_A521");
                yield return null;

                SilverMenu.Menu.OperateEnableB();
                yield return null;

                FlagManager.SetFlag(32, true);
                yield return null;
            }
            else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) != 52)

            {
                yield return null;
            }
        }
    }

    private IEnumerator ELEVATOR_TALK_52F()

    {
        if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 52)

        {
            ScriptManager.ExecFunc(30);
        }

        yield return null;
    }

    /// <summary>
    /// Sets up the elevator view on entry. It creates the 3D window, sizes it to 288x232 and fades
    /// in. It then labels the floor, opens the window and prepares VS09 before giving input back
    /// and showing any pending marker.
    /// </summary>
    private IEnumerator ELEVATOR_ENTER_SCENE()

    {
        Window3DGeneric<int>.CreateB("LIF_SC_ECR");
        yield return null;

        Common.WindowGeneric<int>.SetWH(288, 232);
        SystemWindowManager.ScreenFadeInB();
        yield return null;

        // Only 6, 19, 35, 47 and 52 get a label here. Any other value, such as 60 after the roof
        // stop, leaves whatever label was set before.
        if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 6)

        {
            SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_6F");
        }
        else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 19)

        {
            SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_19F");
        }
        else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 35)

        {
            SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_35F");
        }
        else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 47)

        {
            SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_47F");
        }
        else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 52)

        {
            SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_52F");
        }
        yield return null;

        FaceContact.SetStayViewPoint("SAKURA", -2);
        Window3DGeneric<int>.CameraSetViewPoint();
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        // VS09 is only created here. FLOOR_6F_0000 later animates and opens it, so this scene entry has to
        // run before FLOOR_6F_0000.
        VisualSceneManager.Create("VS09");
        SystemManager.TimeWait(60);
        yield return null;

        // Input is enabled before the marker checks below, which run without a further yield.
        SilverMenu.Menu.MoveStop();
        SilverMenu.Menu.OperateEnableB();
        yield return null;

        FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_MUSEN);
        // A floor's view marker is shown only while that floor's completion flag is unset. For
        // example, on 6 marker 18 appears until flag 4 is set by FLOOR_6F_0000.
        if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 6)

        {
            if (!FlagManager.GetFlag(4))

            {
                SilverMenu.Menu.SetViewPointSymbolDisp(18, 1);
            }
        }
        else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 19)

        {
            if (!FlagManager.GetFlag(6))

            {
                SilverMenu.Menu.SetViewPointSymbolDisp(16, 1);
            }
        }
        else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 35)

        {
            // Floor 35 is keyed on ISEVENT8, the same flag that silences floor 19's remarks in
            // ELEVATOR_REMARK.
            if (!FlagManager.GetFlag(FlagManager.ValName.ISEVENT8))

            {
                SilverMenu.Menu.SetViewPointSymbolDisp(3, 1);
            }
        }
        else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 47)

        {
            // Floors 47 and 52 use ISEVENT10 and ISEVENT12. Marker ids 16, 10 and 6 match the ones
            // ELEVATOR_RIDE shows on arrival at 19, 47 and 52.
            if (!FlagManager.GetFlag(FlagManager.ValName.ISEVENT10))

            {
                SilverMenu.Menu.SetViewPointSymbolDisp(10, 1);
            }
        }
        else if (FlagManager.GetValue(FlagManager.ValName.MAP_AREA) == 52 && !FlagManager.GetFlag(FlagManager.ValName.ISEVENT12))

        {
            SilverMenu.Menu.SetViewPointSymbolDisp(6, 1);
        }
    }
}
