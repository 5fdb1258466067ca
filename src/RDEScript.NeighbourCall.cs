/*
 * Runs four scripted scene steps as Unity coroutines, each advancing one frame at every yield
 * return null. Each one writes the SF1_SCENARIO flag first, then builds windows, 3D scenes, BGM
 * and visual scenes and drives sound effects and spoken lines in a fixed order. Exec480, Exec82
 * and Exec83 tear down what they built and hand control on through ScriptManager.ExecFunc with the
 * next FUNCTION_LABEL. Exec83 and Exec91 poll the 3D camera and subtitles every frame and only
 * move on once both are idle. The "U1BGM0" entry is created in Exec91 and faded, stopped and
 * closed in Exec480, so these coroutines share state through the managers.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public partial class RDEScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Writes 812 into SF1_SCENARIO, not the number in the method name. It never creates "U1BGM0"
    /// or "RDE_U_TKO_ROOM2", yet it fades, stops and destroys both near the end, so they must
    /// already exist when it starts.
    /// </summary>
    IEnumerator Exec480()
    {
        FlagManager.SetValue(FlagManager.SF1_FLAG.SF1_SCENARIO, 812);

        VisualSceneManager.Create("VS03_4");
        // Menu operation is disabled here and not re-enabled in this method. Exec91 is the method
        // in this file that calls OperateEnable(null).
        SilverMenu.Menu.OperateDisableB(null);
        yield return null;

        // Shrinks the generic window to 156x232 while the visual scene is shown on its right.
        // SizeB(288, 232) restores the width after the scene is destroyed.
        Common.WindowGeneric<int>.Size(156, 232);
        VisualSceneManager.OpenB("VS03_4");
        yield return null;

        // Allocation is disabled so the explicit MoveB to 176,56 holds. Both this mode and FX_POS
        // are reset before Destroy near the end, so a change to one end of this pairing needs the
        // matching change at the other.
        VisualSceneManager.SetAllocMode("VS03_4", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS03_4", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.MoveB("VS03_4", 176, 56);

        MessageWindowManager.Speak("SRF_TK_S01T800_0000");
        yield return null;

        // The scene closes, FX goes back to auto, and then it reopens with a new texture size,
        // animation arguments 0,1 and FX_RIGHT. The close has to finish, one frame, before the
        // settings change.
        VisualSceneManager.CloseB("VS03_4");
        yield return null;
        VisualSceneManager.SetFXPos("VS03_4", FilmWindowBase.FX_POS.FX_AUTO);

        SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1f, 1f);
        VisualSceneManager.WindowAdjustTexSize("VS03_4", 1);
        VisualSceneManager.SetAnimation("VS03_4", 0, 1);
        VisualSceneManager.SetFXPos("VS03_4", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.OpenB("VS03_4");
        yield return null;

        SystemManager.TimeWait(60);
        yield return null;

        // Eight dial presses follow. Each press waits 15 and one frame, and the last waits 60
        // before the ring. Only the third argument changes from press to press; the second stays
        // at 1f.
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 1f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.95238096f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.96825397f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.9206349f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.95238096f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.984127f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.9206349f);
        SystemManager.TimeWait(15);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1f, 0.93650794f);
        SystemManager.TimeWait(60);
        yield return null;
        // The ring pattern is play, wait 60, stop, then a gap, done three times. The gaps are 120,
        // 120 and finally 30, after which the pickup sound plays.
        SoundPlayer.PlayOnceSE("SE_TEL_RING", 1f, 1f);

        SystemManager.TimeWait(60);
        yield return null;

        SoundPlayer.StopSE("SE_TEL_RING");
        SystemManager.TimeWait(120);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_TEL_RING", 1, 1);
        SystemManager.TimeWait(60);
        yield return null;
        SoundPlayer.StopSE("SE_TEL_RING");
        SystemManager.TimeWait(120);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_TEL_RING", 1, 1);
        SystemManager.TimeWait(60);
        yield return null;
        SoundPlayer.StopSE("SE_TEL_RING");
        SystemManager.TimeWait(30);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1f, 1f);
        // ENZAWA's face stays in FACE_MUSEN for the whole TK/EN exchange and is set back to
        // FACE_NORMAL just before the scene closes.
        FaceManager.SetFaceMode("ENZAWA", FaceManager.FACE_MODE.FACE_MUSEN);

        // Each Speak is followed by one frame yield before the next line. TK and EN lines
        // alternate from 0000 to 0040, and TK has the last line.
        MessageWindowManager.Speak("SRF_TK_S01T810_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_EN_S01T810_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T810_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_EN_S01T810_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T810_0020");
        yield return null;
        
        MessageWindowManager.Speak("SRF_EN_S01T810_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T810_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_EN_S01T810_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T810_0040");
        yield return null;

        FaceManager.SetFaceMode("ENZAWA", FaceManager.FACE_MODE.FACE_NORMAL);
        SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1f, 1f);
        VisualSceneManager.CloseB("VS03_4");
        yield return null;

        // Restores the FX position and allocation mode changed at the start before destroying
        // "VS03_4", so later users of that name start from the defaults.
        VisualSceneManager.SetFXPos("VS03_4", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS03_4", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS03_4");

        Common.WindowGeneric<int>.SizeB(288, 232);

        MessageWindowManager.Speak("SRF_TK_S01T820_0000");
        yield return null;

        // The teardown order is: fade the BGM, close the curtain, close the window, destroy the 3D
        // room, then stop, close and release the BGM. It ends with ExecFunc for FUNCTION_0_42.
        BGMManager.Get("U1BGM0").FadeOut(60, 127);
        SystemWindowManager.CurtainCloseB();
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;

        SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM2");
        BGMManager.Get("U1BGM0").Stop();
        BGMManager.Get("U1BGM0").Close();
        BGMManager.Close("U1BGM0");

        ScriptManager.ExecFunc(FUNCTION_LABEL.FUNCTION_0_42);
        yield return null;
    }

    /// <summary>
    /// Writes 82 into SF1_SCENARIO, builds "RDE_U_KIS_ROOM" with "U1BGM4", plays a long TK/EN
    /// dialogue, then tears both down and calls FUNCTION_0_43.
    /// </summary>
    IEnumerator Exec82()
    {
        FlagManager.SetValue(FlagManager.SF1_FLAG.SF1_SCENARIO, 82);
        // シーンチェンジ
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        // Location info is cleared and the screen taken out before the curtain opens. Real
        // location values are set only after the window is open, and ScreenIn follows them.
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainOpenB();
        yield return null;

        MiniMapWindowManager.MiniMap(MapDefine.eMap._52);
        yield return null;

        SolneVik.Window3DGeneric<int>.CreateB("RDE_U_KIS_ROOM");
        yield return null;

        // Create must come before the first Get("U1BGM4"). Every later Get in this method depends
        // on this entry.
        BGMManager.Create("U1BGM4");
        BGMManager.Get("U1BGM4").Open();

        Common.WindowGeneric<int>.SetWH(288, 232);
        yield return null;

        // Camera, BGM fade-in and window open all start in the same frame before the single yield.
        SolneVik.Window3DGeneric<int>.CameraPlay(2, 0.0f);
        BGMManager.Get("U1BGM4").BGM_FadeIn(1, 127);
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_07_3", "NO_LOCINFO");
        SystemWindowManager.ScreenIn();

        // The last argument is true here. Exec83 and Exec91 pass false for their first subtitle
        // set.
        JimakuManager.SetLocation("JIMAKU_24_1", "JIMAKU_24_2", "JIMAKU_24_3", "JIMAKU_NODISP", true);
        yield return null;

        //チャイム
        SoundPlayer.PlayOnceSE("SE_KISSATEN_BELL", 1f, 1f);
        // One narrator line follows the bell, then the TK/EN alternation starts.
        MessageWindowManager.Speak("SRF_NA_S01T830_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T830_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0070");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0070");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0080");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0080");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0090");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0090");
        yield return null;
        // Two EN lines run back to back here (0090, 0095), which breaks the alternation.
        MessageWindowManager.Speak("SRF_EN_S01T830_0095");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T830_0100");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0100");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0110");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0110");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0120");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0120");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0130");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0130");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T830_0140");
        yield return null;
        MessageWindowManager.Speak("SRF_EN_S01T830_0140");
        yield return null;

        // Three TK lines in a row close the dialogue before teardown.
        MessageWindowManager.Speak("SRF_TK_S01T840_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T840_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S01T840_0020");
        yield return null;

        // Uses the same teardown order as Exec480, ending in FUNCTION_0_43.
        BGMManager.Get("U1BGM4").FadeOut(60, 127);
        SystemWindowManager.CurtainCloseB();
        yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Destroy("RDE_U_KIS_ROOM");
        BGMManager.Get("U1BGM4").Stop();
        BGMManager.Get("U1BGM4").Close();
        BGMManager.Close("U1BGM4");

        ScriptManager.ExecFunc(FUNCTION_LABEL.FUNCTION_0_43);
        yield return null;
    }

    /// <summary>
    /// Writes 83 into SF1_SCENARIO. The outer loop waits frame by frame until the camera stops,
    /// then runs its whole body once and breaks. That body swaps the 3D scene, opens the desktop,
    /// plays a visual scene and calls FUNCTION_0_44.
    /// </summary>
    IEnumerator Exec83()
    {
        FlagManager.SetValue(FlagManager.SF1_FLAG.SF1_SCENARIO, 83);

        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainOpenB();
        yield return null;

        // Allocation stays disabled only while the minimap is fixed at 176,56 and the 3D scene is
        // created. It is re-enabled right after.
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        MiniMapWindowManager.SetXY(176, 56);            //座標右上固定
        MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
        yield return null;

        SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TYFOON_BILL2");
        yield return null;

        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);//元に戻す

        Common.WindowGeneric<int>.SetWH(288, 232);
        yield return null;

        // The camera is started and paused at once, so it holds still while the window opens. It
        // is unpaused on the next step.
        SolneVik.Window3DGeneric<int>.CameraPlay(2, 0.0f);
        SolneVik.Window3DGeneric<int>.CameraPause(true);
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPause(false);
        JimakuManager.SetLocation("JIMAKU_25_1", "JIMAKU_25_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false);

        // The loop yields one frame while IsCameraMove() is true. On the first frame it is false,
        // the block runs and breaks. If the camera never stops, this coroutine never finishes.
        while (true)
        {
            if (!SolneVik.Window3DGeneric<int>.IsCameraMove())
            {
                // Starts camera 1, then waits for the subtitles to finish and after that for the
                // camera to stop. Both must be done before the window closes.
                SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);

                while (JimakuManager.CheckJimaku())
                {
                    yield return null;
                }

                while (SolneVik.Window3DGeneric<int>.IsCameraMove())
                {
                    yield return null;
                }

                Common.WindowGeneric<int>.CloseB();
                yield return null;

                // The old 3D scene is destroyed before the new one is created. The new one is then
                // hidden with Visible 0 while the field, location and window size are set, and
                // shown one frame later.
                SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TYFOON_BILL2");
                SolneVik.Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM3");
                yield return null;
                SolneVik.Window3DGeneric<int>.CameraSetField(1024);//視点初期化
                SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM3", 0);
                SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");
                SystemWindowManager.ScreenIn();

                Common.WindowGeneric<int>.SetWH(288, 232);
                yield return null;
                SolneVik.Window3DGeneric<int>.Visible("RDE_U_TKO_ROOM3", 1);


                // Sets the viewpoint before playing camera 11. The window opens at once, and the
                // code waits until that camera movement ends.
                SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);
                SolneVik.Window3DGeneric<int>.CameraPlay(11, 0f);
                Common.WindowGeneric<int>.OpenB();
                yield return null;

                JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU_TKROOM", "JIMAKU_NODISP", true);
                yield return null;
                while (SolneVik.Window3DGeneric<int>.IsCameraMove())
                {
                    yield return null;
                }

                Common.WindowGeneric<int>.CloseB();
                yield return null;
                // Message window max size is raised to 288x335 for the desktop phase.
                // SetSrfWinDefMaxSize restores it once the window reopens.
                MessageWindowManager.SetSrfWinMaxSize( 288, 335 );
                // "U1BGMP" is fetched without a Create in this method, so it must already exist.
                BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
                DesktopManager.OpenB();
                yield return null;

                SystemManager.TimeWait(100);
                yield return null;
                DesktopManager.MemoDblClickB(96, false);
                yield return null;

                // Polls each frame until the mailer state is Closed, then reopens the desktop and
                // leaves. If it never closes, the coroutine waits here indefinitely.
                while (true)
                {
                    if (DesktopManager.GetMailerState() == DesktopManager.State.Closed)
                    {
                        DesktopManager.OpenB();
                        break;
                    }
                    yield return null;
                }
                yield return null;

                SystemManager.TimeWait(50);
                yield return null;
                DesktopManager.TMailDblClickB(97);
                yield return null;

                VisualSceneManager.Create("VS11");
                BGMManager.Get("U1BGMP").FadeOut(60, 127);
                Common.WindowGeneric<int>.OpenB();
                yield return null;

                MessageWindowManager.SetSrfWinDefMaxSize();

                VisualSceneManager.OpenB("VS11");
                yield return null;

                SoundPlayer.PlayOnceSE("SE_INPACTHIT3", 1f, 1f);
                // The FX position is FX_NONE only for the four TK lines and goes back to FX_AUTO
                // before the scene closes.
                MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);

                MessageWindowManager.Speak("SRF_TK_S01T850_0000");
                yield return null;
                MessageWindowManager.Speak("SRF_TK_S01T850_0010");
                yield return null;
                MessageWindowManager.Speak("SRF_TK_S01T850_0020");
                yield return null;
                MessageWindowManager.Speak("SRF_TK_S01T850_0030");
                yield return null;

                MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);

                VisualSceneManager.CloseB("VS11");
                yield return null;
                VisualSceneManager.Destroy("VS11");
                // The screen fades out before the window closes and the room is destroyed. The
                // break after ExecFunc ends the outer polling loop.
                SystemWindowManager.ScreenFadeOutB();
                yield return null;


                Common.WindowGeneric<int>.CloseB();
                yield return null;

                SolneVik.Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM3");
                ScriptManager.ExecFunc(FUNCTION_LABEL.FUNCTION_0_44);
                yield return null;
                break;
            }

            yield return null;
        }

    }

    /// <summary>
    /// Writes 91 into SF1_SCENARIO, creates "U1BGM0", fades in the 3D image and music, then waits
    /// for the camera and subtitles. It plays camera 2, waits for it to stop, and re-enables menu
    /// operation without calling ExecFunc.
    /// </summary>
    IEnumerator Exec91()
    {
        FlagManager.SetValue(FlagManager.SF1_FLAG.SF1_SCENARIO, 91);

        //BGM開始
        BGMManager.Create("U1BGM0");
        BGMManager.Get("U1BGM0").Open();

        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
        SolneVik.Window3DGeneric<int>.CameraPause(true);
        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
        // Alpha 0 makes the 3D image start transparent when the window opens. RawImageFadeIn(120f,
        // true) brings it in after the screen fade.
        SolneVik.Window3DGeneric<int>.SetRawImageColor(new Color(1f, 1f, 1f, 0f));
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        SystemWindowManager.ScreenFadeInB();
        yield return null;
        BGMManager.Get("U1BGM0").BGM_FadeIn(1, 127);
        JimakuManager.SetLocation("JIMAKU_26_1", "JIMAKU_26_2", "JIMAKU_26_3", "JIMAKU_NODISP", false);
        SolneVik.Window3DGeneric<int>.RawImageFadeIn(120f, true);
        yield return null;

        // Unpausing after the fade lets the camera move. The loop below then waits for that
        // movement to end.
        SolneVik.Window3DGeneric<int>.CameraPause(false);

        // This uses the same polling pattern as Exec83. Here the subtitles are waited on before
        // camera 2 plays, and yield break ends the coroutine from inside the loop.
        while (true)
        {
            if (!SolneVik.Window3DGeneric<int>.IsCameraMove())
            {
                while (JimakuManager.CheckJimaku())
                {
                    yield return null;
                }

                SolneVik.Window3DGeneric<int>.CameraPlay(2, 0f);

                while (SolneVik.Window3DGeneric<int>.IsCameraMove())
                {
                    yield return null;
                }

                // This is the counterpart of OperateDisableB(null) in Exec480, and it hands menu
                // control back at the end of this step.
                SilverMenu.Menu.OperateEnable(null);
                yield return null;
                yield break;
            }

            yield return null;
        }
    }
}
