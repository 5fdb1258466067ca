/*
 * Coroutines that drive one scene, each yielding null to let a frame pass between steps.
 * EXEC_COMP1 through EXEC_COMP10 store 1 to 10 in flag 15, hide LIF_SC_SHELTERS and hand off to
 * script function 80, and SilverInit reads flag 15 back to pick the matching tower location and
 * subtitle keys. GO_CENTER plays the VS20 visual scene only when flags 15, 10 and bit 0 of flag 14
 * allow it, then adds 1 to flag 14, and EXEC_MINIGAME reads flag 14 again to size the Task_Pane12
 * run. M_OUT_SCENE and L_ENTER_SCENE tear down music, 3D windows and location text before handing
 * control to script function 96 or 66.
 */
using System.Collections;
using UnityEngine;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
    public IEnumerator SilverInit()
    {
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        Common.WindowGeneric<int>.SetWH(288, 232);
        // Playback starts on the "5BGMI" handle before its fade-in is requested, and M_OUT_SCENE
        // later fades, stops and closes this same key.
        BGMManager.Get("5BGMI").BGM_Play();
        BGMManager.Get("5BGMI").FadeIn(60, 127);
        yield return (object) null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_SHELTER", 1);
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 2);
        Common.WindowGeneric<int>.OpenB();
        yield return (object) null;
        // Flag 15 holds the choice written by EXEC_COMPn; the cases differ only in the fourth
        // location key (S_TOWER1..10) and fourth subtitle key (S7_2_4B..K). For example, flag 15 =
        // 3 gives S_TOWER3 and S7_2_4D. Any value outside 1..10, such as 0, matches no case, so no
        // location is set, ScreenIn is not called here, and execution falls straight through to
        // the wait.
        switch (FlagManager.GetValue(15))
        {
            case 1:
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_TOWER1");
                SystemWindowManager.ScreenIn();
                JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S7_2_3B", "S7_2_4B", false);
                yield return (object) null;
                break;
            case 2:
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_TOWER2");
                SystemWindowManager.ScreenIn();
                JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S7_2_3B", "S7_2_4C", false);
                yield return (object) null;
                break;
            case 3:
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_TOWER3");
                SystemWindowManager.ScreenIn();
                JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S7_2_3B", "S7_2_4D", false);
                yield return (object) null;
                break;
            case 4:
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_TOWER4");
                SystemWindowManager.ScreenIn();
                JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S7_2_3B", "S7_2_4E", false);
                yield return (object) null;
                break;
            case 5:
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_TOWER5");
                SystemWindowManager.ScreenIn();
                JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S7_2_3B", "S7_2_4F", false);
                yield return (object) null;
                break;
            case 6:
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_TOWER6");
                SystemWindowManager.ScreenIn();
                JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S7_2_3B", "S7_2_4G", false);
                yield return (object) null;
                break;
            case 7:
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_TOWER7");
                SystemWindowManager.ScreenIn();
                JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S7_2_3B", "S7_2_4H", false);
                yield return (object) null;
                break;
            case 8:
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_TOWER8");
                SystemWindowManager.ScreenIn();
                JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S7_2_3B", "S7_2_4I", false);
                yield return (object) null;
                break;
            case 9:
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_TOWER9");
                SystemWindowManager.ScreenIn();
                JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S7_2_3B", "S7_2_4J", false);
                yield return (object) null;
                break;
            case 10:
                SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_TOWER10");
                SystemWindowManager.ScreenIn();
                JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S7_2_3B", "S7_2_4K", false);
                yield return (object) null;
                break;
        }
        // The coroutine yields once after requesting the wait and does not poll it itself.
        SystemManager.TimeWait(60);
        yield return (object) null;
        // Contact-only is turned off and movement on before input is enabled; EXEC_MINIGAME later
        // sets these two flags the other way round.
        SilverMenu.Menu.SetContactOnlyFlag(0);
        SilverMenu.Menu.SetMovementOperateFlag(1);
        SilverMenu.Menu.OperateEnableB(null);
        yield return (object) null;
        // Flag 26 is cleared only as the last step, after input has been re-enabled.
        FlagManager.SetFlag(26, false);
    }

    /// <summary>
    /// Builds the LIF_SC_SSQUARE 3D window with the route location; L_ENTER_SCENE is the coroutine
    /// that destroys this window again.
    /// </summary>
    public IEnumerator M_ENTER_SCENE()
    {
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_ROUTE");
        SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_SSQUARE");
        yield return (object) null;
        Common.WindowGeneric<int>.SetWH(288, 232);
        SystemWindowManager.ScreenFadeInB();
        // Two consecutive yields let two frames pass after the fade-in request before the camera
        // viewpoint is set and movement stopped.
        yield return (object) null;
        yield return (object) null;
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 0);
        SilverMenu.Menu.MoveStop();
        Common.WindowGeneric<int>.OpenB();
        yield return (object) null;
        SilverMenu.Menu.OperateEnableB(null);
        yield return (object) null;
    }

    /// <summary>
    /// Destroys all three shelter 3D windows, including LIF_SC_SHELTERS, which the EXEC_COMP
    /// coroutines only hide, and releases "5BGMI" in the order fade, stop, close the handle, close
    /// the key.
    /// </summary>
    public IEnumerator M_OUT_SCENE()
    {
        BGMManager.Get("5BGMI").FadeOut(60, 127);
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_SHELTERS");
        SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_SHELTER");
        SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_SHELTERB");
        BGMManager.Get("5BGMI").Stop();
        BGMManager.Get("5BGMI").Close();
        BGMManager.Close("5BGMI");
        // Location text is reset to NO_LOCINFO before the screen is taken out, and script function
        // 96 runs only after one more frame.
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.ScreenFadeOutB();
        yield return (object) null;
        ScriptManager.ExecFunc(96);
        yield return (object) null;
    }

    /// <summary>
    /// Works on the "5BGMU" track rather than "5BGMI", closing the window and destroying
    /// LIF_SC_SSQUARE before handing off to script function 66.
    /// </summary>
    public IEnumerator L_ENTER_SCENE()
    {
        BGMManager.Get("5BGMU").FadeOut(60, 127);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_SSQUARE");
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        // Resetting flag 14 to 0 clears bit 0, so GO_CENTER can run again, and makes EXEC_MINIGAME
        // pass 15 on its next run.
        FlagManager.SetValue(14, 0);
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        BGMManager.Get("5BGMU").Stop();
        BGMManager.Get("5BGMU").Close();
        BGMManager.Close("5BGMU");
        ScriptManager.ExecFunc(66);
        yield return null;
    }

    /// <summary>
    /// The ten EXEC_COMP coroutines are identical except for the value stored in flag 15; that
    /// value decides which case SilverInit takes.
    /// </summary>
    public IEnumerator EXEC_COMP1()
    {
        FlagManager.SetValue(15, 1);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        // The shelter window is hidden with 0 rather than destroyed, so M_OUT_SCENE still has it
        // to destroy.
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_SHELTERS", 0);
        ScriptManager.ExecFunc(80);
        yield return null;
    }

    public IEnumerator EXEC_COMP2()
    {
        FlagManager.SetValue(15, 2);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_SHELTERS", 0);
        ScriptManager.ExecFunc(80);
        yield return null;
    }

    public IEnumerator EXEC_COMP3()
    {
        FlagManager.SetValue(15, 3);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_SHELTERS", 0);
        ScriptManager.ExecFunc(80);
        yield return null;
    }

    public IEnumerator EXEC_COMP4()
    {
        FlagManager.SetValue(15, 4);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_SHELTERS", 0);
        ScriptManager.ExecFunc(80);
        yield return null;
    }

    public IEnumerator EXEC_COMP5()
    {
        FlagManager.SetValue(15, 5);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_SHELTERS", 0);
        ScriptManager.ExecFunc(80);
        yield return null;
    }

    public IEnumerator EXEC_COMP6()
    {
        FlagManager.SetValue(15, 6);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_SHELTERS", 0);
        ScriptManager.ExecFunc(80);
        yield return null;
    }

    public IEnumerator EXEC_COMP7()
    {
        FlagManager.SetValue(15, 7);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_SHELTERS", 0);
        ScriptManager.ExecFunc(80);
        yield return null;
    }

    public IEnumerator EXEC_COMP8()
    {
        FlagManager.SetValue(15, 8);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_SHELTERS", 0);
        ScriptManager.ExecFunc(80);
        yield return null;
    }

    public IEnumerator EXEC_COMP9()
    {
        FlagManager.SetValue(15, 9);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_SHELTERS", 0);
        ScriptManager.ExecFunc(80);
        yield return null;
    }

    public IEnumerator EXEC_COMP10()
    {
        FlagManager.SetValue(15, 10);
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_SHELTERS", 0);
        ScriptManager.ExecFunc(80);
        yield return null;
    }

    public IEnumerator GO_CENTER()
    {
        // Exits unless flag 15 is 7 and bit 0 of flag 14 is clear. Because the last step adds 1 to
        // flag 14, a run starting from 0 leaves it at 1, and later calls stop here until
        // L_ENTER_SCENE resets it.
        if (FlagManager.GetValue(15) != 7 || (FlagManager.GetValue(14) & 0x0001) != 0)
            yield break;
        // A second gate needs flag 10 to equal exactly 8.
        if (FlagManager.GetValue(10) != 8)
            yield break;
        // View-point symbol 6 is hidden and input disabled before the window closes, so nothing
        // can be operated while VS20 plays.
        SilverMenu.Menu.SetViewPointSymbolDisp(6, 0);
        SilverMenu.Menu.OperateDisableB(null);
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        VisualSceneManager.Create("VS20");
        VisualSceneManager.WindowAdjustTexSize("VS20", 1);
        VisualSceneManager.SetAnimation("VS20", 0, 1);
        SoundPlayer.PlayOnceSE("XA_RINCH05", 1f, 1f);
        VisualSceneManager.OpenB("VS20");
        yield return null;
        SystemManager.TimeWait(60);
        yield return null;
        // Polls once per frame while the XA_RINCH05 effect is still playing, then requests a
        // further 120 wait before closing VS20.
        while (SoundPlayer.IsPlaySE("XA_RINCH05"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        VisualSceneManager.CloseB("VS20");
        yield return null;
        VisualSceneManager.Destroy("VS20");
        // Adding 1 to an even value makes it odd, which sets the bit 0 that the guard above
        // checks. For example, 2 becomes 3.
        FlagManager.SetValue(14, FlagManager.GetValue(14) + 1);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    public IEnumerator EXEC_MINIGAME()
    {
        // The window allocation order is narrowed to UL alone and reallocated, and the main window
        // is shrunk to 148 wide to make room for the minigame effect on the right.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        FilmWindowManager.ReAlloc();
        Common.WindowGeneric<int>.SizeB(148, 232);
        yield return null;
        MiniGameManager.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
        // The argument falls as flag 14 rises: flag 14 = 0 passes 15 and flag 14 = 1 passes 14.
        // Within this code only GO_CENTER raises flag 14, and L_ENTER_SCENE resets it.
        MiniGameManager.TASK_PANE12(15 - FlagManager.GetValue(14));
        SystemManager.TimeWait(60);
        yield return null;
        // Waits one frame per iteration with no timeout, so the coroutine stays here until
        // Task_Pane12 reports Finish.
        while (Task_Pane12.GetState() != Task_Pane12.State.Finish)
        {
            yield return null;
        }
        // The effect position returns to automatic before the task objects are destroyed and the
        // window is restored to 288 by 240.
        MiniGameManager.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        MiniGameManager.TaskObjDestroy();
        Common.WindowGeneric<int>.SizeB(288, 240);
        yield return null;
        // Afterwards the code sets allocation order UR_DL_UL_DR and contact-only mode with
        // movement off, the reverse of the flags SilverInit sets.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        SilverMenu.Menu.SetMovementOperateFlag(0);
        SilverMenu.Menu.SetContactOnlyFlag(1);
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }
}
