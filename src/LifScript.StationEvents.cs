/*
 * Plays a scripted station sequence as Unity coroutines on the partial LifScript class; each
 * method yields null between steps to give up control for a frame, so it must be iterated, for
 * example by StartCoroutine. EVT_01_000 and EVT_01_002 branch on flag 6 against fixed thresholds
 * and share flag 0: EVT_01_000 sets it to 1, and EVT_01_002 clears it on entry and sets it back to
 * 1 partway through. EVT_01_000 loads several 3D scenes, hides all but the first, and swaps them
 * as camera moves finish. EVT_01_003 builds one scene and moves its models frame by frame with
 * interpolation driven by Time.deltaTime, starting, fading and stopping sound effects around each
 * camera cut. Reset_Script counts three flags down together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Sets flags 23, 24 and 25 to 255, then lowers all three by 4 each frame while flag 23 stays
    /// above zero. Only flag 23 is tested, so the other two just follow it. Starting from 255, the
    /// loop runs 64 frames: after 63 steps flag 23 is 3, which is still positive, and one more step
    /// takes it to -1 if SetValue stores the value as given.
    /// </summary>
    public IEnumerator Reset_Script()
    {
        FlagManager.SetValue(23, 255);
        FlagManager.SetValue(24, 255);
        FlagManager.SetValue(25, 255);
        while (FlagManager.GetValue(23) > 0)
        {
            FlagManager.SetValue(23, FlagManager.GetValue(23) - 4);
            FlagManager.SetValue(24, FlagManager.GetValue(24) - 4);
            FlagManager.SetValue(25, FlagManager.GetValue(25) - 4);
            yield return null;
        }
        yield break;
    }

    public IEnumerator EVT_01_000()
    {
        // Flag 6 at or below 5210 plays the full opening. The next check is the strict opposite of
        // this one, so the two blocks split flag 6 at 5210.
        if (5210 >= FlagManager.GetValue(6))
        {
            SystemWindowManager.ScreenOut();
            // Allocation stays disabled while the minimap is placed and drawn at two positions,
            // and is re-enabled only after the scene is created; each yield gives the preceding
            // calls a frame before the next step.
            MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
            MiniMapWindowManager.SetXY(90, 56);
            SystemWindowManager.CurtainOpenB();
            yield return null;
            MiniMapWindowManager.MiniMap(MapDefine.eMap._09);
            yield return null;
            MiniMapWindowManager.SetXY(16, 180);
            MiniMapWindowManager.MiniMap(MapDefine.eMap._28);
            yield return null;
            SystemManager.TimeWait(60);
            yield return null;
            BGMManager.Create("5BGM");
            BGMManager.Get("5BGM").Open();
            BGMManager.Create("5BGM2");
            BGMManager.Get("5BGM2").Open();
            SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_TABAKOYA");
            yield return null;
            MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
            SoundPlayer.PlayLoopSE("SE_NIGHT_GAYA", 1f, 1f);
            SystemWindowManager.ScreenIn();
            SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_MULHOLLAND", "S_MALLCIRCUS");
            Common.WindowGeneric<int>.SetWH(288, 232);
            yield return null;
            SolneVik.Window3DGeneric<int>.CameraPlay(2, 0f);
            Common.WindowGeneric<int>.OpenB();
            yield return null;
            SystemManager.TimeWait(30);
            yield return null;
            JimakuManager.SetLocation("S_SAME", "S5_2_2B", "S5_2_3B", "S5_2_4B", false);
            yield return null;
            SystemManager.TimeWait(850);
            yield return null;
            SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
            SystemManager.TimeWait(900);
            yield return null;
            SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
            SystemManager.TimeWait(400);
            yield return null;
            SystemManager.TimeWait(60);
            yield return null;
            SoundPlayer.StopSE("SE_NIGHT_GAYA");
            Common.WindowGeneric<int>.CloseB();
            yield return null;
            SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_TABAKOYA");
        }
        // Reached when the opening is skipped; it only creates and opens 5BGM1 and 5BGM2, with
        // none of the opening's screen, minimap or scene setup.
        if (FlagManager.GetValue(6) > 5210)
        {
            BGMManager.Create("5BGM1");
            BGMManager.Get("5BGM1").Open();
            BGMManager.Create("5BGM2");
            BGMManager.Get("5BGM2").Open();
        }
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_UNDERGROUND", "S_ROUTE");
        BGMManager.Get("5BGM1").BGM_Play();
        // Flag 0 becomes 1 here; EVT_01_002 clears it again on entry.
        FlagManager.SetValue(0, 1);
        // Each scene is created with a frame yielded after it, and every one except LIF_SC_KAIDAN
        // is hidden at once, so only that scene shows when the window opens. LIF_SC_ROKA is made
        // visible later, once the forward camera move ends.
        SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_KAIDAN");
        yield return null;
        SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_ROKA");
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_ROKA", 0);
        SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_ODORIBA");
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_ODORIBA", 0);
        SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_ESKA");
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_ESKA", 0);
        SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_PLATHOME");
        yield return null;
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_PLATHOME", 0);
        Common.WindowGeneric<int>.SetWH(288, 240);
        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        // Polls the forward move started before the window opened; the loop ends on the first
        // frame IsCameraMove reports false.
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        // The fade-out, the visibility swap and the new camera play all start in the same frame,
        // and LIF_SC_KAIDAN is destroyed right after being hidden. After that, camera plays 1 and
        // then 0 are each waited out in turn.
        BGMManager.Get("5BGM1").BGM_FadeOut(360, 127);
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_KAIDAN", 0);
        SolneVik.Window3DGeneric<int>.Visible("LIF_SC_ROKA", 1);
        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
        SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_KAIDAN");
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        // Menu operation is handed back only after both camera plays have finished.
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
        yield break;
    }

    public IEnumerator EVT_01_002()
    {
        // Flag 0 is cleared on entry and set back to 1 only inside the branch below. When flag 6
        // is above 5280, the method only re-enables the menu and leaves flag 0 at 0.
        FlagManager.SetValue(0, 0);
        if (5280 >= FlagManager.GetValue(6))
        {
            SolneVik.Window3DGeneric<int>.CameraPlay(5, 0f);
            while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            {
                yield return null;
            }
            SystemManager.TimeWait(10);
            yield return null;
            // The 3D window is closed while VS15 is shown and reopened after VS15 closes. This
            // close, show and reopen pattern runs twice, first with animation 3 and then with 2,
            // each time with the same impact sound and a FlushIn of 60.
            Common.WindowGeneric<int>.CloseIM();
            yield return null;
            VisualSceneManager.WindowAdjustTexSize("VS15", 3);
            VisualSceneManager.SetAnimation("VS15", 0, 3);
            SoundPlayer.PlayOnceSE("SE_INPACTHIT1", 1f, 1f);
            VisualSceneManager.FlushIn("VS15", 60, true);
            VisualSceneManager.OpenIM("VS15");
            yield return null;
            SystemManager.TimeWait(240);
            yield return null;
            VisualSceneManager.CloseB("VS15");
            yield return null;
            Common.WindowGeneric<int>.OpenIM();
            yield return null;
            SystemManager.TimeWait(30);
            yield return null;
            SolneVik.Window3DGeneric<int>.CameraPlay(6, 0f);
            while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            {
                yield return null;
            }
            SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_LEFT, false);
            yield return null;
            while (SolneVik.Window3DGeneric<int>.IsCameraMove())
            {
                yield return null;
            }
            SystemManager.TimeWait(30);
            yield return null;
            Common.WindowGeneric<int>.CloseIM();
            yield return null;
            VisualSceneManager.WindowAdjustTexSize("VS15", 2);
            VisualSceneManager.SetAnimation("VS15", 0, 2);
            SoundPlayer.PlayOnceSE("SE_INPACTHIT1", 1f, 1f);
            VisualSceneManager.FlushIn("VS15", 60, true);
            VisualSceneManager.OpenIM("VS15");
            yield return null;
            SystemManager.TimeWait(240);
            yield return null;
            VisualSceneManager.CloseB("VS15");
            yield return null;
            // VS15 is destroyed only after its second close, because the first pass reuses the
            // same visual scene.
            VisualSceneManager.Destroy("VS15");
            FlagManager.SetValue(0, 1);
            // 5BGM7 is faded, then after the wait it is stopped, closed on its handle and closed
            // by name in that order.
            BGMManager.Get("5BGM7").BGM_FadeOut(120, 127);
            SystemManager.TimeWait(180);
            yield return null;
            SoundPlayer.VolumeFadeSE("SE_TARAINSTOP_IDOLING", 0, 32, 30);
            BGMManager.Get("5BGM7").BGM_Stop();
            BGMManager.Get("5BGM7").Close();
            BGMManager.Close("5BGM7");
            Common.WindowGeneric<int>.OpenIM();
            yield return null;
        }
        SilverMenu.Menu.OperateEnable(null);
        yield return null;
        yield break;
    }

    /// <summary>
    /// Builds LIF_SC_DOC, fades the screen in, then runs a chain of timed loops. Each loop adds
    /// Time.deltaTime to num and sets a model from Mathf.Lerp over num divided by the loop length,
    /// so each move lasts that many seconds whatever the frame rate. Camera shots and sound changes
    /// are issued between loops, and the scene is destroyed after the final fade-out.
    /// </summary>
    public IEnumerator EVT_01_003()
    {
        SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_DOC");
        yield return null;
        Common.WindowGeneric<int>.SetWH(288, 232);
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraPlay(8, 0f);
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        JimakuManager.SetLocation("JIMAKU_NO_DISP", "JIMAKU_NO_DISP", "S5_3_3C", "S5_3_4C", true);
        yield return null;
        SystemManager.TimeWait(50);
        yield return null;
        SoundPlayer.PlayLoopSE("SE_TRAINRUN", 1f, 1f);
        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
        // Linear move: at num = 2 of 4, the value is Lerp(320, 160, 0.5) = 240. The loop stops
        // once num reaches 4, so its last frame sets a value just above 160 rather than 160
        // exactly.
        for (float num = 0f; num < 4f; num += Time.deltaTime)
        {
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(320f, 160f, num / 4f));
            yield return null;
        }
        // The last argument is then set straight to 400, outside the 320 to 160 range just used.
        SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, 400f);
        SoundPlayer.StopSE("SE_TRAINRUN");
        SolneVik.Window3DGeneric<int>.CameraPlay(2, 0f);
        SystemManager.TimeWait(300);
        yield return null;
        // Starts at level 0, which matches the 0 that the following VolumeFadeSE begins from, so
        // the sound rises from silence.
        SoundPlayer.PlayLoopSE("SE_TRAINRUN", 0f, 1f);
        SoundPlayer.VolumeFadeSE("SE_TRAINRUN", 0, 32, 180);
        for (float num = 0f; num < 3f; num += Time.deltaTime)
        {
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(400f, 350f, num / 3f));
            yield return null;
        }
        SoundPlayer.StopSE("SE_TRAINRUN");
        SoundPlayer.PlayLoopSE("SE_TRAINRUN", 1f, 1f);
        SolneVik.Window3DGeneric<int>.CameraPlay(9, 0f);
        for (float num = 0f; num < 4f; num += Time.deltaTime)
        {
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(320f, 160f, num / 4f));
            yield return null;
        }
        SoundPlayer.StopSE("SE_TRAINRUN");
        // 0.503937 equals 64/127, the same level the following VolumeFadeSE starts from, so the
        // fade begins without a jump.
        SoundPlayer.PlayLoopSE("SE_TRAINRUN", 0.503937f, 1f);
        SoundPlayer.VolumeFadeSE("SE_TRAINRUN", 64, 80, 500);
        SoundPlayer.PitchFadeSE("SE_TRAINRUN", 60, 10, 300);
        SolneVik.Window3DGeneric<int>.CameraPlay(4, 0f);
        for (float num = 0f; num < 8.333333f; num += Time.deltaTime)
        {
            // Ease-out: with t = num / 8.333333, the weight (1 - t)^2 falls from 1 to 0, so the
            // value starts at 110 and slows as it nears 93. At t = 0.5 the weight is 0.25, giving
            // 93 + 17 × 0.25 = 97.25. The Min calls change nothing while the loop condition holds.
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(93f, 110f, (1f - Mathf.Min(8.333333f, num) / 8.333333f) * (1f - Mathf.Min(8.333333f, num) / 8.333333f)));
            yield return null;
        }
        SoundPlayer.StopSE("SE_TRAINRUN");
        SoundPlayer.PlayOnceSE("SE_TARAINSTOP_IDOLING", 1f, 1f);
        SystemManager.TimeWait(200);
        yield return null;
        SoundPlayer.PlayLoopSE("SE_TRAINRUN", 1f, 1f);
        SoundPlayer.PitchFadeSE("SE_TRAINRUN", 10, 30, 100);
        for (float num = 0f; num < 1.3333334f; num += Time.deltaTime)
        {
            // Ease-in: the weight t^2 makes the move from 93 to 90 start slowly; at t = 0.5 the
            // value is 93 - 3 × 0.25 = 92.25.
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(93f, 90f, num / 1.3333334f * (num / 1.3333334f)));
            yield return null;
        }
        SoundPlayer.StopSE("SE_TARAINSTOP_IDOLING");
        SoundPlayer.StopSE("SE_TRAINRUN");
        // The third argument, 0.23622048, equals 30/127 and matches the 30 that the following
        // PitchFadeSE holds.
        SoundPlayer.PlayLoopSE("SE_TRAINRUN", 0.23622048f, 0.23622048f);
        SoundPlayer.PitchFadeSE("SE_TRAINRUN", 30, 30, 10);
        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
        SolneVik.Window3DGeneric<int>.SetFrame(360);
        for (float num = 0f; num < 4f; num += Time.deltaTime)
        {
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(85f, 70f, num / 4f));
            yield return null;
        }
        SoundPlayer.StopSE("SE_TRAINRUN");
        SoundPlayer.PlayLoopSE("SE_TRAINRUN", 0.78740156f, 0.23622048f);
        SoundPlayer.PitchFadeSE("SE_TRAINRUN", 30, 30, 10);
        SoundPlayer.PanMoveSE("SE_TRAINRUN", -32, 32, 470);
        SolneVik.Window3DGeneric<int>.CameraPlay(3, 0f);
        for (float num = 0f; num < 7.8333335f; num += Time.deltaTime)
        {
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(70f, 10f, num / 7.8333335f));
            yield return null;
        }
        SoundPlayer.PitchFadeSE("SE_TRAINRUN", 30, 10, 200);
        SoundPlayer.PanMoveSE("SE_TRAINRUN", -32, 0, 300);
        SolneVik.Window3DGeneric<int>.CameraPlay(5, 0f);
        for (float num = 0f; num < 4.3333335f; num += Time.deltaTime)
        {
            // Same ease-out shape as the earlier approach: the value starts at 10 and slows as it
            // settles toward 0.
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(0f, 10f, (1f - Mathf.Min(4.3333335f, num) / 4.3333335f) * (1f - Mathf.Min(4.3333335f, num) / 4.3333335f)));
            yield return null;
        }
        SoundPlayer.StopSE("SE_TRAINRUN");
        SoundPlayer.PlayOnceSE("SE_TARAINSTOP_IDOLING", 1f, 1f);
        SystemManager.TimeWait(230);
        yield return null;
        SoundPlayer.VolumeFadeSE("SE_TARAINSTOP_IDOLING", 127, 32, 15);
        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
        SolneVik.Window3DGeneric<int>.SetFrame(360);
        SystemManager.TimeWait(180);
        yield return null;
        SoundPlayer.VolumeFadeSE("SE_TARAINSTOP_IDOLING", 32, 127, 15);
        SolneVik.Window3DGeneric<int>.CameraPlay(5, 0f);
        SolneVik.Window3DGeneric<int>.SetFrame(1730);
        SystemManager.TimeWait(60);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_GACHAAAAN", 1f, 1f);
        SoundPlayer.PlayOnceSE("SE_WEEEN", 1f, 0.23622048f);
        SoundPlayer.PitchFadeSE("SE_WEEEN", 30, 60, 60);
        // Both models are turned with one progress value spread over three loops of 4, 3 and 11
        // seconds, 18 in all. This loop covers 0 to 10 (45 × 4/18); the next adds 4 to num and
        // covers 10 to 17.5; the last adds 7 and ends at 45. The rotation therefore carries on
        // without a jump across the camera cuts.
        for (float num = 0f; num < 4f; num += Time.deltaTime)
        {
            SolneVik.Window3DGeneric<int>.MotionSetModelRot(0, 1, 0f, Mathf.Lerp(0f, 45f, num / 18f), 0f);
            SolneVik.Window3DGeneric<int>.MotionSetModelRot(1, 0, 0f, Mathf.Lerp(0f, 45f, num / 18f), 0f);
            yield return null;
        }
        // Both sounds are lowered from 127 to 32 for the next shot and raised back to 127 after
        // it.
        SoundPlayer.VolumeFadeSE("SE_WEEEN", 127, 32, 15);
        SoundPlayer.VolumeFadeSE("SE_TARAINSTOP_IDOLING", 127, 32, 15);
        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
        SolneVik.Window3DGeneric<int>.SetFrame(360);
        for (float num = 0f; num < 3f; num += Time.deltaTime)
        {
            SolneVik.Window3DGeneric<int>.MotionSetModelRot(0, 1, 0f, Mathf.Lerp(0f, 45f, (num + 4f) / 18f), 0f);
            SolneVik.Window3DGeneric<int>.MotionSetModelRot(1, 0, 0f, Mathf.Lerp(0f, 45f, (num + 4f) / 18f), 0f);
            yield return null;
        }
        SoundPlayer.VolumeFadeSE("SE_WEEEN", 32, 127, 15);
        SoundPlayer.VolumeFadeSE("SE_TARAINSTOP_IDOLING", 32, 127, 15);
        SolneVik.Window3DGeneric<int>.CameraPlay(6, 0f);
        SolneVik.Window3DGeneric<int>.SetFrame(420);
        for (float num = 0f; num < 11f; num += Time.deltaTime)
        {
            SolneVik.Window3DGeneric<int>.MotionSetModelRot(0, 1, 0f, Mathf.Lerp(0f, 45f, (num + 7f) / 18f), 0f);
            SolneVik.Window3DGeneric<int>.MotionSetModelRot(1, 0, 0f, Mathf.Lerp(0f, 45f, (num + 7f) / 18f), 0f);
            yield return null;
        }
        SoundPlayer.StopSE("SE_WEEEN");
        SoundPlayer.PlayOnceSE("SE_GACHAAAAN", 1f, 1f);
        SystemManager.TimeWait(180);
        yield return null;
        SoundPlayer.VolumeFadeSE("SE_TARAINSTOP_IDOLING", 127, 8, 15);
        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
        SolneVik.Window3DGeneric<int>.SetFrame(360);
        SystemManager.TimeWait(100);
        yield return null;
        SoundPlayer.PlayLoopSE("SE_TRAINRUN", 0.2519685f, 1f);
        SoundPlayer.PitchFadeSE("SE_TRAINRUN", 10, 30, 100);
        for (float num = 0f; num < 3f; num += Time.deltaTime)
        {
            // Ease-in from 0 to -5. The next loop starts at -5 and the one after at -25, so each
            // move picks up where the previous one was headed.
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(0f, -5f, num / 3f * (num / 3f)));
            yield return null;
        }
        SoundPlayer.StopSE("SE_TARAINSTOP_IDOLING");
        SoundPlayer.VolumeFadeSE("SE_TRAINRUN", 32, 127, 15);
        SoundPlayer.PitchFadeSE("SE_TRAINRUN", 30, 40, 240);
        SolneVik.Window3DGeneric<int>.CameraPlay(6, 0f);
        SolneVik.Window3DGeneric<int>.SetFrame(1080);
        for (float num = 0f; num < 4f; num += Time.deltaTime)
        {
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(-5f, -25f, num / 4f));
            yield return null;
        }
        SoundPlayer.VolumeFadeSE("SE_TRAINRUN", 100, 127, 15);
        SoundPlayer.PitchFadeSE("SE_TRAINRUN", 40, 60, 400);
        SolneVik.Window3DGeneric<int>.CameraPlay(7, 0f);
        SolneVik.Window3DGeneric<int>.SetFrame(420);
        for (float num = 0f; num < 6.6666665f; num += Time.deltaTime)
        {
            // Ease-in over 6.6666665 seconds: at the halfway point the value is -25 + (-125 ×
            // 0.25) = -56.25.
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(-25f, -150f, num / 6.6666665f * (num / 6.6666665f)));
            yield return null;
        }
        SoundPlayer.VolumeFadeSE("SE_TRAINRUN", 80, 0, 240);
        SolneVik.Window3DGeneric<int>.CameraPlay(6, 0f);
        SolneVik.Window3DGeneric<int>.SetFrame(1080);
        for (float num = 0f; num < 6f; num += Time.deltaTime)
        {
            SolneVik.Window3DGeneric<int>.MotionSetModelPos(0, 0, 0f, 0f, Mathf.Lerp(-150f, -300f, num / 6f));
            yield return null;
        }
        // The looped sound is stopped and the scene destroyed only after the fade-out call and one
        // yielded frame.
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        SoundPlayer.StopSE("SE_TRAINRUN");
        SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_DOC");
        yield break;
    }
}
