/*
 * Coroutines for one room scene built on the 3D window "LIF_SC_AKROOM", all coordinating through
 * FlagManager flags and values. ARIA sets up the room, gives the player control and parks until
 * flag 27 turns true. ExitRoom sets flag 27 once flag 28 is on, and when ARIA is not waiting it
 * runs the same teardown itself. ARIB, gated on value 20, plays a message and sets flag 28. ARIC
 * steps value 31 through a series of camera and visual sequences.
 */
using SolneVik;
using System.Collections;
using UnityEngine;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Does nothing while the camera move option is nonzero, and nothing beyond a final frame until
    /// ARIB has set flag 28.
    /// </summary>
    private IEnumerator ExitRoom()
    {
        if (Window3DGeneric<int>.CameraGetMoveOption() != 0)
        {
            yield break;
        }
        if (FlagManager.GetFlag(28))
        {
            // ARIA runs as event 53 (E_5_2_LS); Exec_SC_START, which also writes the three values
            // below, leaves the room with no routine waiting.
            bool ariaWaiting = ScriptManager.GetEventState(53);
            // Flag 27 is set whether or not ARIA is waiting. When event 53 reports true, this
            // write alone ends the room: ARIA's wait loop sees it on its next frame and runs its
            // own teardown.
            FlagManager.SetFlag(27, true);
            // These are the three values ARIA writes on entry. When they all match and ARIA is not
            // waiting, the same teardown as the end of ARIA runs here instead.
            if (!ariaWaiting && FlagManager.GetValue(20) == 5 && FlagManager.GetValue(19) == 2 && FlagManager.GetValue(21) == 1)
            {
                // Same order as the end of ARIA. Input is disabled first, and "5BGML" fades over
                // 60 with a 60 wait before it is stopped and closed. The window closes before the
                // 3D window is destroyed, then the location is cleared, the screen goes out and
                // the curtain closes before function 56 runs.
                SilverMenu.Menu.OperateDisableB(null);
                yield return null;
                BGMManager.Get("5BGML").FadeOut(60, 127);
                SystemManager.TimeWait(60);
                yield return null;
                BGMManager.Get("5BGML").Stop();
                BGMManager.Get("5BGML").Close();
                BGMManager.Close("5BGML");
                Common.WindowGeneric<int>.CloseB();
                yield return null;
                Window3DGeneric<int>.Destroy("LIF_SC_AKROOM");
                SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
                SystemWindowManager.ScreenOut();
                SystemWindowManager.CurtainCloseB();
                yield return null;
                ScriptManager.ExecFunc(56);
            }
        }
        yield return null;
    }

    /// <summary>
    /// Writes the entry values that ExitRoom and ARIB test (value 20 = 5, value 19 = 2, value 21 =
    /// 1). It then builds and opens the room and hands over input, and finishes only after flag 27
    /// is set.
    /// </summary>
    private IEnumerator ARIA()
    {
        FlagManager.SetValue(20, 5);
        FlagManager.SetValue(19, 2);
        FlagManager.SetValue(21, 1);
        FlagManager.SetValue(6, 5200);
        Window3DGeneric<int>.CreateB("LIF_SC_AKROOM");
        yield return null;
        Window3DGeneric<int>.CameraSetField(1024);
        Common.WindowGeneric<int>.SetWH(288, 232);
        // The four location names set here are replaced with "NO_LOCINFO" in both teardown paths.
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAB2", "S_DIVISION12", "S_HOME");
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        yield return null;
        Window3DGeneric<int>.CameraSetViewPoint(0, 0);
        // On a re-entry after ARIB has set flag 28, advance is enabled here; on a first entry ARIB
        // enables it itself.
        if (FlagManager.GetFlag(28))
        {
            Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_AKROOM", 0, 0, 1);
        }
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
        // Cleared just before the loop, so a true value left over from an earlier exit cannot end
        // the wait at once. In this code only ExitRoom sets it back to true.
        FlagManager.SetFlag(27, false);
        while (!FlagManager.GetFlag(27))
        {
            yield return null;
        }
        // Identical teardown to the ExitRoom branch; function 56 runs last on either path.
        SilverMenu.Menu.OperateDisableB(null);
        yield return null;
        BGMManager.Get("5BGML").FadeOut(60, 127);
        SystemManager.TimeWait(60);
        yield return null;
        BGMManager.Get("5BGML").Stop();
        BGMManager.Get("5BGML").Close();
        BGMManager.Close("5BGML");
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        Window3DGeneric<int>.Destroy("LIF_SC_AKROOM");
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainCloseB();
        yield return null;
        ScriptManager.ExecFunc(56);
        yield return null;
    }

    /// <summary>
    /// When value 20 is not 5, meaning ARIA's entry values are not in place, control passes to
    /// function 35 and nothing else happens.
    /// </summary>
    private IEnumerator ARIB()
    {
        if (FlagManager.GetValue(20) != 5)
        {
            ScriptManager.ExecFunc(35);
            yield break;
        }
        // Waits for camera clip 2 to finish before the window closes for the message.
        Window3DGeneric<int>.CameraPlay(2, 0f);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        Window3DGeneric<int>.CameraSetViewPoint(4, 3);
        // The message window is enlarged to 280x338 only for this one speech and is returned to
        // its default size right after.
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        MessageWindowManager.Speak("MS_KINJOMAIL");
        yield return null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        // Setting flag 28 turns on ExitRoom's exit handling, and on later entries it makes ARIA
        // enable advance itself.
        FlagManager.SetFlag(28, true);
        Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_AKROOM", 0, 0, 1);
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
        yield return null;
    }

    /// <summary>
    /// A state machine on value 31: 1 becomes 2, 2 becomes 3, 4 becomes 5 and 5 becomes 6. At 0 it
    /// replays the "LIF_SC_ROKA" sequence without changing the value; at 3, 6 or any other value it
    /// does nothing. The whole routine is skipped while a camera move option is set.
    /// </summary>
    private IEnumerator ARIC()
    {
        if (Window3DGeneric<int>.CameraGetMoveOption() == 0)
        {
            // This is a separate if, but the 0 branch leaves value 31 at 0, so none of the
            // branches below can match in the same call.
            if (FlagManager.GetValue(31) == 0)
            {
                SilverMenu.Menu.CameraMoveCancel();
                SilverMenu.Menu.OperateDisable();
                Window3DGeneric<int>.Visible("LIF_SC_ODORIBA", 0);
                Window3DGeneric<int>.Visible("LIF_SC_ROKA", 1);
                // Clip 1 is started and given one frame, then clip 0 plays, and input comes back
                // only after the camera stops.
                Window3DGeneric<int>.CameraPlay(1, 0f);
                yield return null;
                Window3DGeneric<int>.CameraPlay(0, 0f);
                while (Window3DGeneric<int>.IsCameraMove())
                {
                    yield return null;
                }
                SilverMenu.Menu.OperateEnableB(null);
                yield return null;
            }
            if (FlagManager.GetValue(31) == 1)
            {
                // Each branch writes its next value before its first yield, and the else-if chain
                // keeps a call to one branch. With plain ifs, value 1 would become 2 and then run
                // the value-2 branch in the same call.
                FlagManager.SetValue(31, 2);
                SilverMenu.Menu.CameraMoveCancel();
                SilverMenu.Menu.OperateDisable();
                Window3DGeneric<int>.Visible("LIF_SC_ODORIBA", 0);
                Window3DGeneric<int>.Visible("LIF_SC_ESKA", 1);
                // Plays clip 0 from view point (2,0) with "LIF_SC_ESKA" shown, swaps back to
                // "LIF_SC_ODORIBA" at view point (0,2), resets the north direction to 0, and waits
                // out a forward move before input is re-enabled.
                Window3DGeneric<int>.CameraSetViewPoint(2, 0);
                Window3DGeneric<int>.CameraPlay(0, 0f);
                while (Window3DGeneric<int>.IsCameraMove())
                {
                    yield return null;
                }
                Window3DGeneric<int>.Visible("LIF_SC_ESKA", 0);
                Window3DGeneric<int>.Visible("LIF_SC_ODORIBA", 1);
                Window3DGeneric<int>.CameraSetViewPoint(0, 2);
                SilverMenu.Menu.SetNorthDir(0);
                Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
                while (Window3DGeneric<int>.IsCameraMove())
                {
                    yield return null;
                }
                SilverMenu.Menu.OperateEnableB(null);
                yield return null;
            }
            else if (FlagManager.GetValue(31) == 2)
            {
                FlagManager.SetValue(31, 3);
                SilverMenu.Menu.CameraMoveCancel();
                SilverMenu.Menu.OperateDisable();
                Window3DGeneric<int>.Visible("LIF_SC_ODORIBA", 0);
                Window3DGeneric<int>.Visible("LIF_SC_ROKA", 1);
                Window3DGeneric<int>.CameraPlay(1, 0f);
                yield return null;
                Window3DGeneric<int>.CameraPlay(0, 0f);
                while (Window3DGeneric<int>.IsCameraMove())
                {
                    yield return null;
                }
                // Value 0 is set to 2 for the length of the visual scene and put back to 1 at the
                // end of this branch.
                VisualSceneManager.Create("VS15AC");
                FlagManager.SetValue(0, 2);
                BGMManager.Get("5BGM1").Close();
                BGMManager.Close("5BGM1");
                // "5BGM1" is closed for good, while "5BGM2" is lowered with Decrescendo(60, 64)
                // here and raised again with Crescendo(60, 64) once the scene is gone.
                BGMManager.Get("5BGM2").Decrescendo(60, 64);
                SystemManager.TimeWait(60);
                yield return null;
                // Locks "TOKIO" to a region of the visual window at x 11, y 15, width 56, height
                // 159; the lock is released after the two speeches.
                FaceManager.SetLockOnWindow("TOKIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
                FaceManager.SetLockOnX("TOKIO", 11);
                FaceManager.SetLockOnY("TOKIO", 15);
                FaceManager.SetLockOnW("TOKIO", 56);
                FaceManager.SetLockOnH("TOKIO", 159);
                FaceManager.SetLockOnFlag("TOKIO", true);
                FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
                // The main window shrinks from 288x232 (ARIA's size) to 200x232 while the visual
                // sits on the right, and is restored afterwards.
                Common.WindowGeneric<int>.SizeB(200, 232);
                yield return null;
                VisualSceneManager.SetFXPos("VS15AC", FilmWindowBase.FX_POS.FX_RIGHT);
                VisualSceneManager.OpenB("VS15AC");
                yield return null;
                MessageWindowManager.Speak("SRF_TK_S05P05S02_0000");
                yield return null;
                MessageWindowManager.Speak("SRF_TK_S05P05S02_0010");
                yield return null;
                // The allocation order and the face lock are restored before the visual closes;
                // its FX position goes back to auto before it is destroyed.
                FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
                FaceManager.SetLockOnFlag("TOKIO", false);
                VisualSceneManager.CloseB("VS15AC");
                yield return null;
                VisualSceneManager.SetFXPos("VS15AC", FilmWindowBase.FX_POS.FX_AUTO);
                VisualSceneManager.Destroy("VS15AC");
                Common.WindowGeneric<int>.SizeB(288, 232);
                yield return null;
                BGMManager.Get("5BGM2").Crescendo(60, 64);
                FlagManager.SetValue(0, 1);
                SilverMenu.Menu.OperateEnableB(null);
                yield return null;
            }
            else if (FlagManager.GetValue(31) == 4)
            {
                // Same sequence as the value 1 branch, moving 4 to 5.
                FlagManager.SetValue(31, 5);
                SilverMenu.Menu.CameraMoveCancel();
                SilverMenu.Menu.OperateDisable();
                Window3DGeneric<int>.Visible("LIF_SC_ODORIBA", 0);
                Window3DGeneric<int>.Visible("LIF_SC_ESKA", 1);
                Window3DGeneric<int>.CameraSetViewPoint(2, 0);
                Window3DGeneric<int>.CameraPlay(0, 0f);
                while (Window3DGeneric<int>.IsCameraMove())
                {
                    yield return null;
                }
                Window3DGeneric<int>.Visible("LIF_SC_ESKA", 0);
                Window3DGeneric<int>.Visible("LIF_SC_ODORIBA", 1);
                Window3DGeneric<int>.CameraSetViewPoint(0, 2);
                SilverMenu.Menu.SetNorthDir(0);
                Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
                while (Window3DGeneric<int>.IsCameraMove())
                {
                    yield return null;
                }
                SilverMenu.Menu.OperateEnableB(null);
                yield return null;
            }
            else if (FlagManager.GetValue(31) == 5)
            {
                // Same sequence as the value 0 branch, but this one advances the value to 6.
                FlagManager.SetValue(31, 6);
                SilverMenu.Menu.CameraMoveCancel();
                SilverMenu.Menu.OperateDisable();
                Window3DGeneric<int>.Visible("LIF_SC_ODORIBA", 0);
                Window3DGeneric<int>.Visible("LIF_SC_ROKA", 1);
                Window3DGeneric<int>.CameraPlay(1, 0f);
                yield return null;
                Window3DGeneric<int>.CameraPlay(0, 0f);
                while (Window3DGeneric<int>.IsCameraMove())
                {
                    yield return null;
                }
                SilverMenu.Menu.OperateEnableB(null);
                yield return null;
            }
        }
        yield break;
    }
}
