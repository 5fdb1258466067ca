/*
 * Scripted coroutines for one chapter: a looping camera replay, a three-layer side scroll, a
 * one-line talk, the president-room scene and a two-stage headquarters sequence. The scene
 * coroutines work in the same way. They call an engine manager (window, camera, BGM, message,
 * face) and then yield one frame before the next call, so the steps run strictly in order. Scenes
 * hand off through shared state: FlagManager flags and values, the menu's enabled state (disabled
 * at the start and, in most paths, enabled again at the end) and event 56, which each teardown
 * calls through ScriptManager and some scenes then poll until it ends.
 */
using System.Collections.Generic;
using System.Collections;

using SolneVik;
using SilverMenu;
using SilverVideo;
using Common;
using UnityEngine;

public partial class ParScript : MonoBehaviour, ISilverChapter
{
    // カメラモーションのループ再生
    private IEnumerator LoopCameraPlay()
    {
        // Has no exit condition, so it runs until the coroutine is stopped from outside.
        while (true)
        {
            // Checked once per frame, so CameraPlay(1, 2103f) is issued on every frame where the
            // frame counter is at or above 5300.
            if (SolneVik.Window3DGeneric<int>.GetFrame() >= 5300)
            {
                SolneVik.Window3DGeneric<int>.CameraPlay(1, 2103f);
            }

            yield return null;
        }
    }

    /// <summary>
    /// The camera loop the snow tower scene starts and stops by this name.
    /// </summary>
    private IEnumerator CameraLoop()
    {
        // Each call gets a new enumerator from LoopCameraPlay, so a restart begins a fresh loop
        // instead of resuming an old one.
        return LoopCameraPlay();
    }

    /// <summary>
    /// The VS820 layer scroll the road scene starts and stops by this name.
    /// </summary>
    private IEnumerator VS820Anim()
    {
        // Returns a new ScrollVS820 enumerator each time, so every start resets the three layer
        // positions to their initial values.
        return ScrollVS820();
    }

    // VS820 の各レイヤーを横スクロール
    private IEnumerator ScrollVS820()
    {
        // Layer 3 starts at x 0 and layers 1 and 2 start at 256, so the layers begin out of step.
        float layer3X = 0f;
        float layer2X = 256f;
        float layer1X = 256f;
        // Speeds are in units per second because they are scaled by Time.deltaTime. At 60 fps,
        // layer 3 moves 240/60 = 4 per frame and layer 1 moves 2.
        float layer3Speed = 240f;
        float layer2Speed = 180f;
        float layer1Speed = 120f;

        while (true)
        {
            // Layers 3 and 2 move left and layer 1 moves right, with each layer at its own speed.
            layer3X -= layer3Speed * Time.deltaTime;
            layer2X -= layer2Speed * Time.deltaTime;
            layer1X += layer1Speed * Time.deltaTime;

            // The wrap points are -200 and 320. Layer 2 starts at 256 and moves at 180 per second,
            // so it needs (256 + 200) / 180 ≈ 2.5 s to pass -200, then it jumps back to 320.
            if (layer3X < -200f)
            {
                layer3X = 320f;
            }
            if (layer2X < -200f)
            {
                layer2X = 320f;
            }
            // Layer 1 moves the other way, so it wraps from past 320 back to -200.
            if (layer1X > 320f)
            {
                layer1X = -200f;
            }

            // The (int) cast truncates toward zero, so -12.7 is drawn at -12. Layer 2 is the only
            // layer drawn with a y offset (-10).
            VisualSceneManager.SetXY("VS820", 1, (int)layer1X, 0);
            VisualSceneManager.SetXY("VS820", 2, (int)layer2X, -10);
            VisualSceneManager.SetXY("VS820", 3, (int)layer3X, 0);

            yield return null;
        }
    }

    /// <summary>
    /// Menu operation is disabled around the single line, so the player cannot act while it is
    /// spoken.
    /// </summary>
    private IEnumerator S_AppendTalk()
    {
        SilverMenu.Menu.OperateDisableB();
        yield return null;

        MessageWindowManager.Speak("SRF_KS_S03APPEND_0030");
        yield return null;

        SilverMenu.Menu.OperateEnableB();
        yield return null;
    }

    // 署長室
    private IEnumerator S_PresidentRoom()
    {
        // Flag 0 gates the scene. If it is clear, the coroutine ends before the menu is disabled,
        // and nothing changes.
        if (!FlagManager.GetFlag(0))
        {
            yield break;
        }

        // Stay view points are set to -1 during the scene. The end of the scene sets them to -2
        // and attaches event ids.
        FaceContact.SetStayViewPoint("KUSABI", -1);
        FaceContact.SetStayViewPoint("SUMIO", -1);
        SilverMenu.Menu.OperateDisableB();
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_BACK, false);
        yield return null;

        SystemManager.TimeWait(180);
        yield return null;

        // The 3D window is closed before the snow-front scene is destroyed, so nothing is drawn
        // from a destroyed scene.
        Common.WindowGeneric<int>.CloseB();
        yield return null;

        // Teardown order: release faces, destroy the 3D scene, start event 56, then fade the BGM.
        // The wait matches the 30-step fade, so the fade finishes before the track is stopped.
        FaceContact.FaceRelease("SUMIO");
        FaceContact.FaceRelease("KUSABI");
        SolneVik.Window3DGeneric<int>.Destroy("PAR_SNOW_FRONT");
        ScriptManager.EventCall(56);
        BGMManager.Get("3BGM0").FadeOut(30, 127);
        SystemManager.TimeWait(30);
        yield return null;

        // The BGM is stopped, its instance is closed, and then it is closed by name. Every track
        // switch in this class uses this same order.
        BGMManager.Get("3BGM0").BGM_Stop();
        BGMManager.Get("3BGM0").Close();
        BGMManager.Close("3BGM0");
        // The location is set before the new 3D window is created.
        SystemWindowManager.SetLocation("_24_WARD", "AREA_A4", "_SNOW_TOWER", "PRESIDENT_ROOM");
        SolneVik.Window3DGeneric<int>.CreateB("PAR_PRESIDENT");
        yield return null;

        // 288×220 is the window size used for every 3D scene in this class.
        Common.WindowGeneric<int>.SetWH(288, 220);
        yield return null;

        // イベント終了待ち
        while (ScriptManager.GetEventState(56))
        {
            // Polls once per frame until event 56, started during teardown, stops running. Only
            // then are the view point set and the window opened.
            yield return null;
        }

        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(3, 0);
        Common.WindowGeneric<int>.Open();
        yield return null;

        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JM68_3", "JM68_4", true);
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);
        yield return null;

        SystemManager.TimeWait(240);
        yield return null;

        // The realloc order is switched to UR_DL_UL_DR for the second line only, then put back to
        // UL_DR_UR_DL.
        MessageWindowManager.Speak("SRF_SM_S03P04S01_0110");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        MessageWindowManager.Speak("SRF_KS_S03P04S01_0100");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        // Clears flag 2, attaches event 61 to SUMIO and event 62 to KUSABI, shows the view-point
        // symbol and then returns menu control.
        FlagManager.SetFlag(2, false);
        FaceContact.SetStayViewPoint("SUMIO", -2);
        FaceContact.EventId("SUMIO", 61);
        FaceContact.SetStayViewPoint("KUSABI", -2);
        FaceContact.EventId("KUSABI", 62);
        SilverMenu.Menu.SetViewPointSymbolDisp(0, 1);
        SilverMenu.Menu.OperateEnableB();
        yield return null;
    }

    // 捜査本部会議／24係 → 科捜研
    private IEnumerator S_HeadquartersMeeting()
    {
        // The menu is disabled before value 9 is read, so every branch, including the empty one,
        // starts with the menu off.
        SilverMenu.Menu.OperateDisableB();
        yield return null;

        // Value 9 selects the stage of this scene: 0 plays the headquarters meeting and sets it to
        // 1, and 1 plays the squad room and the lab. Any other value only gives the menu back.
        if (FlagManager.GetValue(9) == 0)
        {
            // The camera moves up and a 120 wait follows before the room window closes.
            SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_UP, true);
            yield return null;

            SystemManager.TimeWait(120);
            yield return null;

            Common.WindowGeneric<int>.CloseB();
            yield return null;

            // The previous room's 3D scene is destroyed before VS510 opens in its place.
            SolneVik.Window3DGeneric<int>.Destroy("PAR_FUYUKI_ROOM");
            VisualSceneManager.Open("VS510");
            yield return null;

            // Music switches from 3BGM8 to 3BGM3 on the same frame as the sound effect and the
            // first line.
            BGMManager.Get("3BGM8").BGM_Stop();
            BGMManager.Get("3BGM8").Close();
            BGMManager.Close("3BGM8");
            BGMManager.Get("3BGM3").BGM_Play();
            SoundPlayer.PlayOnceSE("XA_RINCH05", 1f, 1f);
            MessageWindowManager.Speak("SRF_SM_S03P05S01_0010");
            yield return null;

            MessageWindowManager.Speak("SRF_KS_S03P05S01_0010");
            yield return null;

            VisualSceneManager.CloseB("VS510");
            yield return null;

            VisualSceneManager.Destroy("VS510");
            // KUSABI's lock-on box is set before VS511 is created. The flag is cleared again after
            // VS511 is destroyed.
            FaceManager.SetLockOnX("KUSABI", -2);
            FaceManager.SetLockOnY("KUSABI", -4);
            FaceManager.SetLockOnH("KUSABI", 260);
            FaceManager.SetLockOnW("KUSABI", 132);
            FaceManager.SetLockOnFlag("KUSABI", true);
            FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
            VisualSceneManager.Create("VS511");
            VisualSceneManager.SetAllocMode("VS511", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
            VisualSceneManager.SetXY("VS511", 146, 110);
            // The message window is placed in pseudo alloc mode at (38, 326) beside VS511, and set
            // back to enable mode after VS511 is destroyed.
            Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
            Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(38, 326);
            FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
            // FX_RIGHT applies only while VS511 is shown. It is reset to FX_AUTO before the scene
            // is destroyed.
            VisualSceneManager.SetFXPos("VS511", FilmWindowBase.FX_POS.FX_RIGHT);
            VisualSceneManager.Open("VS511");
            yield return null;

            MessageWindowManager.Speak("SRF_KS_S03P05S01_0020");
            yield return null;

            // The 120-step fade-out runs while VS511 closes, so the music and the visual end
            // together.
            BGMManager.Get("3BGM3").FadeOut(120, 127);
            VisualSceneManager.CloseB("VS511");
            yield return null;

            VisualSceneManager.SetFXPos("VS511", FilmWindowBase.FX_POS.FX_AUTO);
            VisualSceneManager.Destroy("VS511");
            FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
            FaceManager.SetLockOnFlag("KUSABI", false);
            Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
            Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
            FaceContact.FaceRelease("SUMIO");
            FaceContact.FaceRelease("KUSABI");
            // During the screen fade and the 60 wait, 3BGM3 is torn down and 3BGM0 is created and
            // opened. 3BGM0 only starts playing with the fade-in after the screen is back.
            SystemWindowManager.ScreenFadeOutB();
            yield return null;

            SystemManager.TimeWait(60);
            yield return null;

            BGMManager.Get("3BGM3").BGM_Stop();
            BGMManager.Get("3BGM3").Close();
            BGMManager.Close("3BGM3");
            BGMManager.Create("3BGM0");
            BGMManager.Get("3BGM0").Open();
            yield return null;

            // 捜査本部
            SystemWindowManager.SetLocation("_24_WARD", "AREA_A3", "_24_PRECINCT", "HEADQUARTERS");
            SolneVik.Window3DGeneric<int>.CreateB("PAR_SO_HONBU");
            yield return null;

            Common.WindowGeneric<int>.SetWH(288, 220);
            yield return null;

            Common.WindowGeneric<int>.Open();
            yield return null;

            SystemWindowManager.ScreenFadeInB();
            yield return null;

            // 3BGM0 fades in over 600 while the subtitle slots are set for the meeting room.
            BGMManager.Get("3BGM0").BGM_FadeIn(600, 127);
            JimakuManager.SetLocation("JM62_1", "JM62_2", "JM65_3", "JM65_4", true);
            yield return null;

            // Each key is spoken in array order, with one frame between keys, so the lines
            // alternate between speakers exactly as listed.
            foreach (string key in new string[] {
                "SRF_KS_S03P06S01_0000", "SRF_SM_S03P06S01_0000",
                "SRF_KS_S03P06S01_0010", "SRF_SM_S03P06S01_0010",
                "SRF_KS_S03P06S01_0020", "SRF_SM_S03P06S01_0020",
                "SRF_KS_S03P06S01_0030", "SRF_SM_S03P06S01_0030",
                "SRF_KS_S03P06S01_0040" })
            {
                MessageWindowManager.Speak(key);
                yield return null;
            }

            // The camera moves forward between the two dialogue blocks.
            SolneVik.Window3DGeneric<int>.CameraMoveToB(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);
            yield return null;

            foreach (string key in new string[] {
                "SRF_KE_S03P06S01_0000", "SRF_SG_S03P06S01_0000",
                "SRF_KE_S03P06S01_0010", "SRF_SG_S03P06S01_0010" })
            {
                MessageWindowManager.Speak(key);
                yield return null;
            }

            Common.WindowGeneric<int>.CloseB();
            yield return null;

            // 映像再生
            SilverVideo.Video.LoadB("dachi02");
            yield return null;

            Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
            Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(80, 152);
            // Music is lowered over 60 before the first clip and raised over 60 after the second,
            // so it stays quiet under both clips.
            BGMManager.Get("3BGM0").Decrescendo(60, 127);
            Common.WindowGeneric<SilverVideo.Video.WindowType>.Open();
            yield return null;

            SilverVideo.Video.PlayB();
            yield return null;

            Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
            yield return null;

            SilverVideo.Video.LoadB("dachi03");
            yield return null;

            Common.WindowGeneric<SilverVideo.Video.WindowType>.Open();
            yield return null;

            SilverVideo.Video.PlayB();
            yield return null;

            Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
            yield return null;

            BGMManager.Get("3BGM0").Crescendo(60, 127);
            // Video alloc mode is set back to enable before the 3D window reopens.
            Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
            Common.WindowGeneric<int>.Open();
            yield return null;

            foreach (string key in new string[] {
                "SRF_SG_S03P06S01_0020", "SRF_KE_S03P06S01_0020",
                "SRF_SG_S03P06S01_0030", "SRF_KE_S03P06S01_0030",
                "SRF_SG_S03P06S01_0040" })
            {
                MessageWindowManager.Speak(key);
                yield return null;
            }

            // KOUSAKA is in FACE_MUSEN mode for all of the KK lines and returns to FACE_NORMAL
            // after the last one.
            FaceManager.SetFaceMode("KOUSAKA", FaceManager.FACE_MODE.FACE_MUSEN);
            MessageWindowManager.Speak("SRF_KK_S03P06S01_0000");
            yield return null;

            foreach (string key in new string[] {
                "SRF_SG_S03P06S01_0050", "SRF_KK_S03P06S01_0010",
                "SRF_SG_S03P06S01_0060", "SRF_KK_S03P06S01_0020",
                "SRF_SG_S03P06S01_0070", "SRF_KK_S03P06S01_0030",
                "SRF_SG_S03P06S01_0080", "SRF_KK_S03P06S01_0040",
                "SRF_SG_S03P06S01_0090", "SRF_KK_S03P06S01_0050",
                "SRF_SG_S03P06S01_0100", "SRF_KK_S03P06S01_0060",
                "SRF_SG_S03P06S01_0110", "SRF_SG_S03P06S01_0120" })
            {
                MessageWindowManager.Speak(key);
                yield return null;
            }

            FaceManager.SetFaceMode("KOUSAKA", FaceManager.FACE_MODE.FACE_NORMAL);
            Common.WindowGeneric<int>.CloseB();
            yield return null;

            // All five faces used in the meeting are released before the scene is destroyed.
            FaceContact.FaceRelease("SUMIO");
            FaceContact.FaceRelease("KUSABI");
            FaceContact.FaceRelease("KEIJI");
            FaceContact.FaceRelease("SAKAGUCHI");
            FaceContact.FaceRelease("KOUSAKA");
            // The 30-step fade is paired with a 30 wait, so the fade completes before 3BGM0 is
            // stopped.
            BGMManager.Get("3BGM0").FadeOut(30, 127);
            SystemManager.TimeWait(30);
            yield return null;

            BGMManager.Get("3BGM0").BGM_Stop();
            BGMManager.Get("3BGM0").Close();
            BGMManager.Close("3BGM0");
            SolneVik.Window3DGeneric<int>.Destroy("PAR_SO_HONBU");
            // Event 56 is started, but this branch does not wait for it, unlike the president-room
            // scene and the second stage.
            ScriptManager.EventCall(56);
            BGMManager.Create("3BGM4");
            BGMManager.Get("3BGM4").Open();
            yield return null;

            // Values 7 and 8 are set to 60 and 61. Value 9 is set to 1, so the next run of this
            // coroutine takes the squad-room branch.
            FlagManager.SetValue(7, 60);
            FlagManager.SetValue(8, 61);
            FlagManager.SetValue(9, 1);
            BGMManager.Get("3BGM4").BGM_FadeIn(720, 127);
            ScriptManager.EventCall(10);
            // Leaves after event 10 is called. The menu is not re-enabled on this path, and the
            // final yield is skipped.
            yield break;
        }
        else if (FlagManager.GetValue(9) == 1)
        {
            // 24係
            SystemWindowManager.SetLocation("_24_WARD", "AREA_A3", "_24_PRECINCT", "FELONIOUS_DPT_2");
            // KOUSAKA switches to FACE_MUSEN for this conversation and returns to FACE_NORMAL
            // after the last line.
            FaceManager.SetFaceMode("KOUSAKA", FaceManager.FACE_MODE.FACE_MUSEN);
            MessageWindowManager.Speak("SRF_KS_S03P06S02_0000");
            yield return null;

            // Three call sounds play, each followed by a 20 wait and a frame, before the dialogue
            // starts.
            for (int i = 0; i < 3; i++)
            {
                SoundPlayer.PlayOnceSE("SE_MUSENCALL31", 1f, 1f);
                SystemManager.TimeWait(20);
                yield return null;
            }

            foreach (string key in new string[] {
                "SRF_KK_S03P06S02_0000", "SRF_KS_S03P06S02_0010",
                "SRF_KK_S03P06S02_0010", "SRF_KS_S03P06S02_0020",
                "SRF_KS_S03P06S02_0030", "SRF_KK_S03P06S02_0020",
                "SRF_KS_S03P06S02_0040", "SRF_KK_S03P06S02_0030",
                "SRF_KS_S03P06S02_0050" })
            {
                MessageWindowManager.Speak(key);
                yield return null;
            }

            SoundPlayer.PlayOnceSE("XA_HARAKIRI", 1f, 1f);
            FaceManager.SetFaceMode("KOUSAKA", FaceManager.FACE_MODE.FACE_NORMAL);
            Common.WindowGeneric<int>.CloseB();
            yield return null;

            // The squad-room teardown destroys the 3D scene, releases five faces, stops 3BGM4,
            // starts event 56, blanks the screen and clears the location. It then creates 3BGM1
            // for the next scene.
            SolneVik.Window3DGeneric<int>.Destroy("PAR__24_ROOM");
            FaceContact.FaceRelease("SUMIO");
            FaceContact.FaceRelease("KUSABI");
            FaceContact.FaceRelease("MORIKAWA");
            FaceContact.FaceRelease("NAKATEGAWA");
            FaceContact.FaceRelease("KOUSAKA");
            BGMManager.Get("3BGM4").BGM_Stop();
            BGMManager.Get("3BGM4").Close();
            BGMManager.Close("3BGM4");
            ScriptManager.EventCall(56);
            SystemWindowManager.ScreenOut();
            SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
            BGMManager.Create("3BGM1");
            BGMManager.Get("3BGM1").Open();

            // イベント終了待ち
            while (ScriptManager.GetEventState(56))
            {
                // No new scene is built until event 56 has finished.
                yield return null;
            }

            // Each minimap call is preceded by its own realloc order. The first call gets two
            // frames before the order changes again.
            FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
            MiniMapWindowManager.MiniMap(MapDefine.eMap._07);
            yield return null;
            yield return null;

            FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR);
            MiniMapWindowManager.MiniMap(MapDefine.eMap._23);
            yield return null;

            // 科捜研外観
            FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
            SystemWindowManager.ScreenIn();
            SystemWindowManager.SetLocation("_24_WARD", "AREA_C4", "FORENSIC_SCIENC_LAB", "NO_LOCINFO");
            SolneVik.Window3DGeneric<int>.CreateB("PAR_KAKEN_BUIL");
            yield return null;

            Common.WindowGeneric<int>.SetWH(288, 220);
            yield return null;

            Common.WindowGeneric<int>.Open();
            yield return null;

            // The camera replay starts from 0 and 3BGM1 fades in over 720.
            SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
            BGMManager.Get("3BGM1").BGM_FadeIn(720, 127);
            JimakuManager.SetLocation("JM66_1", "JM72_2", "JM72_3", "JIMAKU_NODISP", true);
            yield return null;

            foreach (string key in new string[] {
                "SRF_SM_S03P06S03_0000", "SRF_KS_S03P06S03_0000",
                "SRF_SM_S03P06S03_0010" })
            {
                MessageWindowManager.Speak(key);
                yield return null;
            }

            Common.WindowGeneric<int>.CloseB();
            yield return null;

            // 科捜研実験室
            SolneVik.Window3DGeneric<int>.Destroy("PAR_KAKEN_BUIL");
            SolneVik.Window3DGeneric<int>.CreateB("PAR_KAKEN_ROOM");
            yield return null;

            // The camera field is set to 1024 before the window is sized and opened.
            SolneVik.Window3DGeneric<int>.CameraSetField(1024);
            Common.WindowGeneric<int>.SetWH(288, 220);
            yield return null;

            SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 1);
            Common.WindowGeneric<int>.Open();
            yield return null;

            JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JM73_3", "JIMAKU_NODISP", true);
            yield return null;

            MessageWindowManager.Speak("SRF_KS_S03P06S03_0010");
            yield return null;

            MessageWindowManager.Speak("SRF_SM_S03P06S03_0030");
            yield return null;

            // Flag 5 is cleared and events 57 and 58 are attached to SUMIO and KUSABI before menu
            // control is returned.
            FlagManager.SetFlag(5, false);
            FaceContact.SetStayViewPoint("SUMIO", -2);
            FaceContact.EventId("SUMIO", 57);
            FaceContact.SetStayViewPoint("KUSABI", -2);
            FaceContact.EventId("KUSABI", 58);
            SilverMenu.Menu.OperateEnableB();
            yield return null;
        }
        else
        {
            // For any value of 9 other than 0 or 1, control is only handed back, with no scene
            // played.
            SilverMenu.Menu.OperateEnableB();
        }

        // Only the squad-room branch and the fallback reach this last frame. The meeting branch
        // leaves earlier.
        yield return null;
    }
}
