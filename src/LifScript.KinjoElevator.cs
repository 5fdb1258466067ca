/*
 * Coroutines for this class that swap the 3D scene shown for each floor mode, play short camera
 * moves on those scenes, and run a closing chain of room, dialogue and curtain sequences. Several
 * flag values link the routines. LifMode records which floor scene is loaded, so each In routine
 * knows which scene to destroy. Text records that SilverCurtainRoom enabled the room's advance
 * point, so both room routines restore it, and Flag is the exit signal those room routines poll.
 * CameraMove creates VS11, starts 5BGMS and shows LIF_SC_KINJOR; SilverEventReader later opens and
 * destroys VS11, stops 5BGMS and destroys LIF_SC_KINJOR.
 */
using System.Collections;
using Common;
using SolneVik;
using UnityEngine;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Swaps in the 3F scene unless LifMode is already 3. The new scene is created and made visible
    /// before the old one is hidden and destroyed. LifMode is read before it is set to 3 at the
    /// end, so it still names the outgoing scene: from mode 1 it removes LIF_SC_KINJO1F, and from
    /// mode 4 it removes LIF_SC_KINJOF. When the mode is already 3, only the location, the flag and
    /// the menu enable run.
    /// </summary>
    private IEnumerator
    CallLif3FIn()
    {
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAD3", "S_KINJOBUILDING", "S_3F");
        if (FlagManager.GetValue(FlagManager.ID.LifMode) != 3)
        {
            // The window stays closed for the whole swap and is reopened only after the stop sound
            // has played.
            WindowGeneric<int>.CloseB();
            yield return null;
            SoundPlayer.PlayOnceSE("SE_EREVETOR5", 1f, 1f);
            Window3DGeneric<int>.CreateB("LIF_SC_KINJO3F");
            yield return (object)null;
            WindowGeneric<int>.SetWH(288, 232);
            SystemManager.TimeWait(120);
            yield return null;
            yield return null;
            // Mode 3 cannot reach these checks, and they test distinct values, so at most one old
            // scene is removed. Mode 4's scene has no number in its name.
            Window3DGeneric<int>.Visible("LIF_SC_KINJO3F", 1);
            if (FlagManager.GetValue(FlagManager.ID.LifMode) == 1)
            {
                Window3DGeneric<int>.Visible("LIF_SC_KINJO1F", 0);
                Window3DGeneric<int>.Destroy("LIF_SC_KINJO1F");
            }
            if (FlagManager.GetValue(FlagManager.ID.LifMode) == 2)
            {
                Window3DGeneric<int>.Visible("LIF_SC_KINJO2F", 0);
                Window3DGeneric<int>.Destroy("LIF_SC_KINJO2F");
            }
            if (FlagManager.GetValue(FlagManager.ID.LifMode) == 4)
            {
                Window3DGeneric<int>.Visible("LIF_SC_KINJOF", 0);
                Window3DGeneric<int>.Destroy("LIF_SC_KINJOF");
            }
            SystemManager.TimeWait(60);
            yield return null;
            // The sound started before the scene was created is stopped here and replaced by the
            // stop sound.
            SoundPlayer.StopSE("SE_EREVETOR5");
            SoundPlayer.PlayOnceSE("SE_ERE_STOP", 1f, 1f);
            WindowGeneric<int>.OpenB();
            yield return (object)null;
        }
        // This runs even when the swap was skipped. It must follow the checks above, because they
        // depend on the previous value.
        FlagManager.SetValue(FlagManager.ID.LifMode, 3);
        yield return null;
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    /// <summary>
    /// Moves the 3F camera forward and back with advance index 3 enabled only during the forward
    /// leg. It waits 60 before the move, 200 after moving forward and 140 after moving back, then
    /// re-enables the menu.
    /// </summary>
    private IEnumerator CallLif3FOut()
    {
        SystemManager.TimeWait(60);
        yield return (object)null;
        Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_KINJO3F", 3, 0, 1);
        Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
        yield return (object)null;
        SystemManager.TimeWait(200);
        yield return null;
        // The advance is disabled again before the return move, so it is on only while the camera
        // sits forward.
        Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_KINJO3F", 3, 0, 0);
        Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_BACK, true);
        yield return (object)null;
        SystemManager.TimeWait(140);
        yield return null;
        SilverMenu.Menu.OperateEnableB(null);
        yield return (object)null;
    }

    /// <summary>
    /// Same swap as the 3F routine but for mode 4, whose scene is LIF_SC_KINJOF. Here the mode-3
    /// branch removes LIF_SC_KINJO3F, and SetWH is given four values instead of two.
    /// </summary>
    private IEnumerator
    CallLif4FIn()
    {
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAD3", "S_KINJOBUILDING", "S_4F");
        if (FlagManager.GetValue(FlagManager.ID.LifMode) != 4)
        {
            WindowGeneric<int>.CloseB();
            yield return null;
            SoundPlayer.PlayOnceSE("SE_EREVETOR5", 1f, 1f);
            Window3DGeneric<int>.CreateB("LIF_SC_KINJOF");
            yield return (object)null;
            Window3DGeneric<int>.SetWH(288, 232, 288, 240);
            SystemManager.TimeWait(120);
            yield return null;
            yield return null;
            Window3DGeneric<int>.Visible("LIF_SC_KINJOF", 1);
            if (FlagManager.GetValue(FlagManager.ID.LifMode) == 1)
            {
                Window3DGeneric<int>.Visible("LIF_SC_KINJO1F", 0);
                Window3DGeneric<int>.Destroy("LIF_SC_KINJO1F");
            }
            if (FlagManager.GetValue(FlagManager.ID.LifMode) == 2)
            {
                Window3DGeneric<int>.Visible("LIF_SC_KINJO2F", 0);
                Window3DGeneric<int>.Destroy("LIF_SC_KINJO2F");
            }
            if (FlagManager.GetValue(FlagManager.ID.LifMode) == 3)
            {
                Window3DGeneric<int>.Visible("LIF_SC_KINJO3F", 0);
                Window3DGeneric<int>.Destroy("LIF_SC_KINJO3F");
            }
            SystemManager.TimeWait(60);
            yield return null;
            SoundPlayer.StopSE("SE_EREVETOR5");
            SoundPlayer.PlayOnceSE("SE_ERE_STOP", 1f, 1f);
            WindowGeneric<int>.OpenB();
            yield return (object)null;
        }
        FlagManager.SetValue(FlagManager.ID.LifMode, 4);
        yield return null;
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    /// <summary>
    /// Same forward-and-back move as the 3F version, on LIF_SC_KINJOF with advance index 1.
    /// </summary>
    private IEnumerator CallLif4FOut()
    {
        SystemManager.TimeWait(60);
        yield return (object)null;
        Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_KINJOF", 1, 0, 1);
        Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
        yield return (object)null;
        SystemManager.TimeWait(200);
        yield return null;
        Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_KINJOF", 1, 0, 0);
        Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_BACK, true);
        yield return (object)null;
        SystemManager.TimeWait(140);
        yield return null;
        SilverMenu.Menu.OperateEnableB(null);
        yield return (object)null;
    }

    /// <summary>
    /// Does anything only when the current camera move option is MOVE_FORWARD; otherwise the
    /// coroutine ends at once. It replaces LIF_SC_KINJOF with LIF_SC_KINJOR and narrows the window
    /// to 200 wide during the forward move. It crossfades the music and restores a width of 288
    /// after the 240 wait, then destroys LIF_SC_KINJOF and creates VS11.
    /// </summary>
    private IEnumerator
    CameraMove()
    {
        if (Window3DGeneric<int>.CameraGetMoveOption() == Camera3D.MoveOption.MOVE_FORWARD)
        {
            SilverMenu.Menu.CameraMoveCancel();
            // Menu input is cut and four frames pass before the visible scene is switched.
            SilverMenu.Menu.OperateDisableB((System.Action)null);
            yield return null;
            yield return (object)null;
            yield return (object)null;
            yield return (object)null;
            Window3DGeneric<int>.Visible("LIF_SC_KINJOF", 0);
            Window3DGeneric<int>.Visible("LIF_SC_KINJOR", 1);
            WindowGeneric<int>.Size(200, 240);
            yield return (object)null;
            Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
            yield return (object)null;
            // Both fades use 360 with the same value, so one track fades out while the other fades
            // in.
            BGMManager.Get("5BGM6").FadeOut(360, 127);
            BGMManager.Get("5BGMS").BGM_FadeIn(360, 127);
            SystemWindowManager.SetLocation("S_24WARD", "S_AREAD3", "S_KINJOBUILDING", "S_4F");
            SystemManager.TimeWait(240);
            yield return null;
            WindowGeneric<int>.Size(288, 240);
            SilverMenu.Menu.OperateEnableB((System.Action)null);
            yield return (object)null;
            // LIF_SC_KINJOF was already hidden; it is destroyed only after the window is restored
            // and the menu is enabled again.
            Window3DGeneric<int>.Destroy("LIF_SC_KINJOF");
            VisualSceneManager.Create("VS11");
        }
    }

    /// <summary>
    /// Runs the ending room. On a first entry it plays an intro with LIF_SC_AKBILL2 before handing
    /// over to LIF_SC_AKROOM. It then waits until Flag becomes true and tears down the music, the
    /// window and the scene before running RESULT_POINT.
    /// </summary>
    private IEnumerator
    SilverEndingRoom()
    {
        // The value serves only as a marker: it is stored in NextPart below and compared with
        // NextPart here.
        int Saveflag = 42;
        // When NextPart already equals 42, the intro is skipped and the routine goes straight to
        // the waiting phase, so LIF_SC_AKROOM and 5BGML must already exist.
        if (FlagManager.GetValue(FlagManager.ID.NextPart) != Saveflag)
        {
            FlagManager.SetValue(FlagManager.ID.FlagA, 4);
            FlagManager.SetValue(FlagManager.ID.FlagB, 2);
            FlagManager.SetValue(FlagManager.ID.FlagC, 0);
            // Minimap allocation is disabled while the minimap is placed at 16,60 and shown, and
            // is re-enabled once LIF_SC_AKBILL2 exists.
            MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
            MiniMapWindowManager.SetXY(16, 60);
            SystemWindowManager.CurtainOpenB();
            yield return null;
            MiniMapWindowManager.MiniMap(MapDefine.eMap._08);
            yield return null;
            SystemManager.TimeWait(60);
            yield return null;
            BGMManager.Create("5BGML");
            BGMManager.Get("5BGML").Open();
            Window3DGeneric<int>.CreateB("LIF_SC_AKBILL2");
            yield return null;
            MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
            SystemWindowManager.ScreenIn();
            SystemWindowManager.SetLocation("S_24WARD", "S_AREAB2", "S_DIVISION12", "NO_LOCINFO");
            WindowGeneric<int>.SetWH(288, 232);
            // LIF_SC_AKROOM is created hidden while LIF_SC_AKBILL2 plays, and is shown only after
            // LIF_SC_AKBILL2 is destroyed.
            Window3DGeneric<int>.CreateB("LIF_SC_AKROOM");
            yield return null;
            Window3DGeneric<int>.Visible("LIF_SC_AKROOM", 0);
            yield return null;
            BGMManager.Get("5BGML").BGM_FadeIn(600, 127);
            Window3DGeneric<int>.CameraPlay(0, 0.0f);
            WindowGeneric<int>.OpenB();
            yield return null;
            SystemManager.TimeWait(30);
            yield return null;
            JimakuManager.SetLocation("S4_2_1", "S4_2_AK", "S5_2_3A", "JIMAKU_NODISP", false);
            yield return null;
            SystemManager.TimeWait(180);
            yield return null;
            // After the camera resumes, 660 in total is waited before the window closes.
            Window3DGeneric<int>.CameraPause(false);
            SystemManager.TimeWait(600);
            yield return null;
            SystemManager.TimeWait(60);
            yield return null;
            WindowGeneric<int>.CloseB();
            yield return null;
            Window3DGeneric<int>.Destroy("LIF_SC_AKBILL2");
            SystemWindowManager.SetLocation("S_24WARD", "S_AREAB2", "S_DIVISION12", "S_HOME");
            yield return null;
            Window3DGeneric<int>.Visible("LIF_SC_AKROOM", 1);
            WindowGeneric<int>.SetWH(288, 232);
            Window3DGeneric<int>.CameraSetField(1024);
            WindowGeneric<int>.OpenB();
            yield return null;
            SilverMenu.Menu.OperateEnableB((System.Action)null);
            yield return null;
            // Text is cleared only on a first entry, so a fresh run starts with the advance point
            // off. A skipped intro keeps whatever value SilverCurtainRoom set.
            FlagManager.SetFlag(FlagManager.ID.Text, false);
        }
        // Flag is cleared before the loop so that a leftover true cannot end the wait immediately.
        FlagManager.SetFlag(FlagManager.ID.Flag, false);
        if (FlagManager.GetFlag(FlagManager.ID.Text))
            Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_AKROOM", 0, 0, 1);
        // Registering FUNC_EndingRoom and storing 42 both happen before the wait, and both are
        // undone right after it.
        ScriptManager.OnLoadAddFunction(ChapterFunctionDefine.eChapterFunc.FUNC_EndingRoom);
        FlagManager.SetValue(FlagManager.ID.NextPart, Saveflag);
        // Checks once per frame.
        while (!FlagManager.GetFlag(FlagManager.ID.Flag))
            yield return null;
        ScriptManager.OnLoadRemoveFunction(ChapterFunctionDefine.eChapterFunc.FUNC_EndingRoom);
        FlagManager.SetValue(FlagManager.ID.NextPart, 0);
        SilverMenu.Menu.OperateDisableB((System.Action)null);
        yield return null;
        // Music teardown order is fade over 60, wait 60, stop, close the instance, then close it
        // by name.
        BGMManager.Get("5BGML").FadeOut(60, 127);
        SystemManager.TimeWait(60);
        yield return null;
        BGMManager.Get("5BGML").Stop();
        BGMManager.Get("5BGML").Close();
        BGMManager.Close("5BGML");
        WindowGeneric<int>.CloseB();
        yield return null;
        Window3DGeneric<int>.Destroy("LIF_SC_AKROOM");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.CurtainCloseB();
        yield return null;
        // RESULT_POINT runs only after the curtain has closed.
        ScriptManager.ExecFunc(ChapterFunctionDefine.eChapterFunc.RESULT_POINT);
        yield return (object)null;
    }

    /// <summary>
    /// Enters LIF_SC_AKROOM directly without the intro, setting FlagA, FlagB and FlagC exactly as
    /// the ending room does. Its teardown matches the ending room's, except that it does not call
    /// ScreenOut and leaves NextPart and the load function untouched. It fades out 5BGML without
    /// creating it, so that track must already be open.
    /// </summary>
    private IEnumerator SilverEvntCallRoom()
    {
        FlagManager.SetValue(FlagManager.ID.FlagA, 4);
        FlagManager.SetValue(FlagManager.ID.FlagB, 2);
        FlagManager.SetValue(FlagManager.ID.FlagC, 0);
        Window3DGeneric<int>.CreateB("LIF_SC_AKROOM");
        yield return null;
        Window3DGeneric<int>.CameraSetField(1024);
        WindowGeneric<int>.SetWH(288, 232);
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAB2", "S_DIVISION12", "S_HOME");
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        yield return (object)null;
        // The view point is set after two frames of fade-in and before the window opens.
        Window3DGeneric<int>.CameraSetViewPoint(0, 0);
        // Restores the advance point when SilverCurtainRoom has already run.
        if (FlagManager.GetFlag(FlagManager.ID.Text))
            Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_AKROOM", 0, 0, 1);
        WindowGeneric<int>.OpenB();
        yield return null;
        SilverMenu.Menu.OperateEnableB((System.Action)null);
        yield return null;
        // Flag is cleared only after the menu is enabled, then polled once per frame.
        FlagManager.SetFlag(FlagManager.ID.Flag, false);
        while (!FlagManager.GetFlag(FlagManager.ID.Flag))
            yield return null;
        SilverMenu.Menu.OperateDisableB((System.Action)null);
        yield return null;
        BGMManager.Get("5BGML").FadeOut(60, 127);
        SystemManager.TimeWait(60);
        yield return null;
        BGMManager.Get("5BGML").Stop();
        BGMManager.Get("5BGML").Close();
        BGMManager.Close("5BGML");
        WindowGeneric<int>.CloseB();
        yield return null;
        Window3DGeneric<int>.Destroy("LIF_SC_AKROOM");
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.CurtainCloseB();
        yield return null;
        ScriptManager.ExecFunc(ChapterFunctionDefine.eChapterFunc.RESULT_POINT);
        yield return (object)null;
    }

    /// <summary>
    /// Plays the dialogue scene VS11 beside a narrowed window, then dismantles everything
    /// CameraMove set up and runs FUNC_EndingText.
    /// </summary>
    private IEnumerator SilverEventReader()
    {
        // 5BGM6 was faded out by CameraMove and is fully stopped and closed here.
        BGMManager.Get("5BGM6").Stop();
        BGMManager.Get("5BGM6").Close();
        BGMManager.Close("5BGM6");
        // Locks the KINJO face onto the rectangle 11,0 sized 59 by 110 in the visual window; the
        // lock is released after VS11 closes.
        FaceManager.SetLockOnWindow("KINJO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("KINJO", 11);
        FaceManager.SetLockOnY("KINJO", 0);
        FaceManager.SetLockOnW("KINJO", 59);
        FaceManager.SetLockOnH("KINJO", 110);
        FaceManager.SetLockOnFlag("KINJO", true);
        SilverMenu.Menu.OperateDisableB((System.Action)null);
        yield return (object)null;
        // The allocation order is set to UL while VS11 is open and restored to UL_DR_UR_DL
        // afterwards.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        WindowGeneric<int>.SizeB(200, 240);
        yield return (object)null;
        // The effect position is set to right for opening and reset to auto before VS11 is
        // destroyed.
        VisualSceneManager.SetFXPos("VS11", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.OpenB("VS11");
        yield return (object)null;
        SystemManager.TimeWait(60);
        yield return (object)null;
        // Thirteen lines are spoken in order, each followed by a yield.
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0000");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0010");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0020");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0030");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0040");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0050");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0052");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0054");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0056");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0057");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0058");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0059");
        yield return (object)null;
        MessageWindowManager.Speak("SRF_KJ_S05P04S02_0060");
        yield return (object)null;
        SystemManager.TimeWait(60);
        yield return (object)null;
        VisualSceneManager.CloseB("VS11");
        yield return (object)null;
        VisualSceneManager.SetFXPos("VS11", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.Destroy("VS11");
        WindowGeneric<int>.SizeB(288, 240);
        yield return (object)null;
        FaceManager.SetLockOnFlag("KINJO", false);
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        // The 5BGMS fade starts before the window closes; the track is stopped only after the
        // screen has faded out.
        BGMManager.Get("5BGMS").FadeOut(60, 127);
        WindowGeneric<int>.CloseB();
        yield return (object)null;
        Window3DGeneric<int>.Destroy("LIF_SC_KINJOR");
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenFadeOutB();
        yield return (object)null;
        BGMManager.Get("5BGMS").Stop();
        BGMManager.Get("5BGMS").Close();
        BGMManager.Close("5BGMS");
        ScriptManager.ExecFunc(ChapterFunctionDefine.eChapterFunc.FUNC_EndingText);
        yield return (object)null;
    }

    /// <summary>
    /// Plays camera track 2 and waits for it to finish, then closes the window and shows two
    /// messages in a message window enlarged to 280 by 338. The default size is restored before the
    /// window reopens. Setting Text with the same advance call lets both room routines restore this
    /// state later.
    /// </summary>
    private IEnumerator SilverCurtainRoom()
    {
        Window3DGeneric<int>.CameraPlay(2, 0.0f);
        // Polls once per frame until the camera stops moving.
        while (Window3DGeneric<int>.IsCameraMove())
            yield return null;
        WindowGeneric<int>.CloseB();
        yield return (object)null;
        Window3DGeneric<int>.CameraSetViewPoint(4, 3);
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        MessageWindowManager.Speak("MS_TOKIOMAIL");
        yield return (object)null;
        MessageWindowManager.Speak("MS_TOKIOMAIL2");
        yield return (object)null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        WindowGeneric<int>.OpenB();
        yield return (object)null;
        FlagManager.SetFlag(FlagManager.ID.Text, true);
        Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_AKROOM", 0, 0, 1);
        SilverMenu.Menu.OperateEnableB((System.Action)null);
        yield return (object)null;
        yield return (object)null;
    }
}
