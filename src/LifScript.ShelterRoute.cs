/*
 * Plays two scripted scenes as Unity coroutines, working almost entirely through static managers
 * that are addressed by string keys such as "VS18" or "SE_AIR". Because those keys are shared
 * across steps, the order of create, open, close and destroy calls matters. Start runs a
 * two-window conversation with corner-placed dialogue, a sliding visual, two gunshot cues and a
 * full teardown, then calls ScriptManager.ExecFunc(60). LifText1 sets two flags, opens a looping
 * 3D window, moves its camera back, speaks one line and enables the menu. Each yield return null
 * hands control back for a frame between groups of calls.
 */
using System.Collections;
using UnityEngine;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Unity runs this as a coroutine because it returns IEnumerator. Every resource it creates
    /// here is released in the last two steps.
    /// </summary>
    public IEnumerator Start()
    {
        // The "SE_AIR" handle must be created before Get can reach it. It is stopped, closed and
        // released at the end, in that order.
        BGMManager.Create("SE_AIR");
        BGMManager.Get("SE_AIR").Open();
        SystemWindowManager.ScreenSetFadeFrame(300);
        SystemWindowManager.ScreenFadeInB();
        yield return null;

        SystemWindowManager.SetScreenFadeSpeed(4);
        // The four location keys set here are reset to NO_LOCINFO during teardown.
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAC4", "S_HARAKIRIBC", "NO_LOCINFO");
        SystemWindowManager.ScreenIn();
        BGMManager.Get("SE_AIR").BGM_Play();
        // The 3D window "LIF_SC_BAT3" lives for the whole scene and is destroyed by name during
        // teardown.
        SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_BAT3");
        yield return null;

        Common.WindowGeneric<int>.SetWH(288, 240);
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        // Both visual scenes are created up front. VS18 is later destroyed and replaced by VS18A,
        // and VS19 is destroyed at the end.
        VisualSceneManager.Create("VS18");
        VisualSceneManager.Create("VS19");
        JimakuManager.SetLocation("S_SAME", "S6_1_2", "S2_2_3", "S6_1_4", true);
        yield return null;

        SystemManager.TimeWait(30);
        yield return null;

        // The face lock-on rectangles are attached to the visual window before VS18 is opened.
        LockFaceOn("NAKATEGAWA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL, 170, 8, 38, 152);
        LockFaceOn("MUNAKATA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL, 77, 60, 47, 102);
        Common.WindowGeneric<int>.CloseB();
        yield return null;

        VisualSceneManager.SetWH("VS18", 140, 160);
        VisualSceneManager.OpenB("VS18");
        yield return null;

        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UL, "SRF_MN_S05P06S01_0000");
        yield return null;

        SystemManager.TimeWait(30);
        yield return null;

        VisualSceneManager.SizeB("VS18", 288, 160);
        SystemManager.TimeWait(30);
        yield return null;

        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UR, "SRF_NK_S05P06S01_0000");
        yield return null;

        // Runs six exchanges with line = 10, 20, …, 60. Each pass speaks SRF_MN_S05P06S01_00xx at
        // upper left, then SRF_NK_S05P06S01_00xx at upper right.
        for (int line = 10; line <= 60; line += 10)
        {
            SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UL, DialogueKey("MN", line));
            yield return null;
            SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UR, DialogueKey("NK", line));
            yield return null;
        }

        // This call speaks without SpeakAt, so it keeps the upper-right order set by the last loop
        // pass.
        MessageWindowManager.Speak("SRF_NK_S05P06S01_0070");
        yield return null;
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UL, "SRF_MN_S05P06S01_0070");
        yield return null;
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UR, "SRF_NK_S05P06S01_0080");
        yield return null;
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UL, "SRF_MN_S05P06S01_0080");
        yield return null;
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UR, "SRF_NK_S05P06S01_0090");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        SystemManager.TimeWait(30);
        yield return null;

        LockFaceOn("NAKATEGAWA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL2, 94, 0, 38, 72);
        // Allocation for VS18 is turned off before the manual resize and the position loop below.
        VisualSceneManager.SetAllocMode("VS18", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SizeB("VS18", 140, 160);
        yield return null;

        // Flag 28 holds VS18's y position. It starts at 56 and rises by 5 each frame: 56, 61, …,
        // 196, then 201, which is clamped to 200. That makes 29 passes. Without the clamp the
        // slide would stop at 201, because 144 is not a multiple of 5. The flag is left at 200
        // afterwards.
        FlagManager.SetValue(28, 56);
        while (FlagManager.GetValue(28) < 200)
        {
            FlagManager.SetValue(28, FlagManager.GetValue(28) + 5);
            if (FlagManager.GetValue(28) > 200)
            {
                FlagManager.SetValue(28, 200);
            }
            VisualSceneManager.SetXY("VS18", 16, FlagManager.GetValue(28));
            SystemManager.TimeWait(1);
            yield return null;
        }
        SystemManager.TimeWait(30);
        yield return null;

        VisualSceneManager.SetAllocMode("VS19", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetXY("VS19", 160, 120);
        VisualSceneManager.SetFXPos("VS19", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.OpenB("VS19");
        yield return null;

        SystemManager.TimeWait(30);
        yield return null;

        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_DL, "SRF_MN_S05P06S01_0090");
        yield return null;

        // Runs thirteen exchanges with line = 100 to 220. Each pass speaks NK at lower right
        // first, then MN at lower left.
        for (int line = 100; line <= 220; line += 10)
        {
            SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_DR, DialogueKey("NK", line));
            yield return null;
            SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_DL, DialogueKey("MN", line));
            yield return null;
        }

        SystemManager.TimeWait(30);
        yield return null;

        VisualSceneManager.CloseB("VS18");
        yield return null;

        // The background sound fades out while VS18 is reset. Its texture size and animation are
        // changed and it reopens at y 224.
        BGMManager.Get("SE_AIR").FadeOut(60, 127);
        VisualSceneManager.WindowAdjustTexSize("VS18", 1);
        VisualSceneManager.SetAnimation("VS18", 0, 1);
        VisualSceneManager.SetXY("VS18", 16, 224);
        VisualSceneManager.OpenB("VS18");
        yield return null;

        SystemManager.TimeWait(180);
        yield return null;

        // The first gunshot. Its end is awaited further down before the dialogue continues.
        SoundPlayer.PlayOnceSE("XA_JYU_9MM", 1f, 1f);
        SystemManager.TimeWait(3);
        yield return null;

        // Both visuals flush at level 128 over a 64-frame wait, then close together.
        VisualSceneManager.FlushIn("VS18", 128, false);
        VisualSceneManager.FlushIn("VS19", 128, false);
        SystemManager.TimeWait(64);
        yield return null;

        VisualSceneManager.Close("VS18");
        VisualSceneManager.CloseB("VS19");
        yield return null;

        // The FX position and allocation mode are restored before VS18 is destroyed. VS18A is then
        // created to take its place.
        VisualSceneManager.SetFXPos("VS19", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS18", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS18");
        VisualSceneManager.SetAllocMode("VS19", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        VisualSceneManager.Create("VS18A");
        LockFaceOn("MIKOSHIBA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL2, 24, 16, 43, 146);
        VisualSceneManager.WindowAdjustTexSize("VS19", 1);
        VisualSceneManager.SetAnimation("VS19", 0, 1);
        VisualSceneManager.SetAllocMode("VS19", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        SystemManager.TimeWait(120);
        yield return null;

        BGMManager.Get("SE_AIR").FadeIn(60, 127);
        // While MUNAKATA's face is disabled, the message window uses pseudo allocation at a fixed
        // position. Face mode, lock-on and normal allocation are restored once VS19 reopens.
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(95, 225);
        FaceManager.SetLockOnFlag("MUNAKATA", false);
        FaceManager.SetFaceMode("MUNAKATA", FaceManager.FACE_MODE.FACE_DISABLE);
        MessageWindowManager.Speak("SRF_MN_S05P06S01_0230");
        yield return null;

        VisualSceneManager.OpenB("VS19");
        yield return null;

        FaceManager.SetFaceMode("MUNAKATA", FaceManager.FACE_MODE.FACE_NORMAL);
        LockFaceOn("MUNAKATA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL2, 79, 58, 43, 104);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UL, "SRF_MK_S05P06S01_0000");
        yield return null;

        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UR, "SRF_MN_S05P06S01_0240");
        yield return null;
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UL, "SRF_MK_S05P06S01_0010");
        yield return null;
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UR, "SRF_MN_S05P06S01_0250");
        yield return null;
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UL, "SRF_MK_S05P06S01_0020");
        yield return null;

        // Polls every frame until the first gunshot effect stops. If it has already ended, the
        // loop body never runs.
        while (SoundPlayer.IsPlaySE("XA_JYU_9MM"))
        {
            yield return null;
        }

        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UR, "SRF_MN_S05P06S01_0260");
        yield return null;
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UL, "SRF_MK_S05P06S01_0030");
        yield return null;
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UR, "SRF_MN_S05P06S01_0270");
        yield return null;
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UL, "SRF_MK_S05P06S01_0040");
        yield return null;
        SpeakAt(FilmWindowManager.ORDER.WALLOC_ORDER_UR, "SRF_MN_S05P06S01_0280");
        yield return null;

        VisualSceneManager.CloseB("VS19");
        yield return null;

        BGMManager.Get("SE_AIR").FadeOut(60, 127);
        SystemManager.TimeWait(60);
        yield return null;

        // The second gunshot is followed by waits of 10 and then 110 frames, each in its own frame
        // step.
        SoundPlayer.PlayOnceSE("XA_JYU_9MM", 1f, 1f);
        SystemManager.TimeWait(10);
        yield return null;

        SystemManager.TimeWait(110);
        yield return null;

        // The upper-left order and MUNAKATA's lock-on rectangle are set again before VS18A opens
        // for the final line.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        LockFaceOn("MUNAKATA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL2, 79, 58, 43, 104);
        VisualSceneManager.WindowAdjustTexSize("VS18A", 0);
        VisualSceneManager.OpenB("VS18A");
        yield return null;

        MessageWindowManager.Speak("SRF_MN_S05P06S01_0290");
        yield return null;

        VisualSceneManager.CloseB("VS18A");
        yield return null;

        // Teardown releases VS19, VS18A, the three face lock-ons and the 3D window, clears the
        // location, and fades out. VS18 was already destroyed earlier.
        VisualSceneManager.Destroy("VS19");
        VisualSceneManager.Destroy("VS18A");
        FaceManager.SetLockOnFlag("MUNAKATA", false);
        FaceManager.SetLockOnFlag("MIKOSHIBA", false);
        FaceManager.SetLockOnFlag("NAKATEGAWA", false);
        SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_BAT3");
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.ScreenFadeOutB();
        yield return null;

        // Stop, Close on the handle, then Close on the manager releases "SE_AIR". Only after that
        // does control pass on through ExecFunc(60).
        BGMManager.Get("SE_AIR").Stop();
        BGMManager.Get("SE_AIR").Close();
        BGMManager.Close("SE_AIR");
        ScriptManager.ExecFunc(60);
        yield return null;
    }

    /// <summary>
    /// A short coroutine that opens the underground route scene. It ends by enabling the menu.
    /// </summary>
    public IEnumerator LifText1()
    {
        // Flags 20 and 19 are set before any window is created.
        FlagManager.SetValue(20, 7);
        FlagManager.SetValue(19, 1);
        SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_LOOP");
        yield return null;

        Common.WindowGeneric<int>.SetWH(288, 232);
        // Fade speed 2 applies only to this blocking fade-in. It is raised to 4 right after.
        SystemWindowManager.SetScreenFadeSpeed(2);
        SystemWindowManager.ScreenFadeInB();
        yield return null;

        SystemWindowManager.SetScreenFadeSpeed(4);
        SystemWindowManager.ScreenIn();
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_UNDERGROUND", "S_ROUTE");
        yield return null;

        Common.WindowGeneric<int>.OpenB();
        yield return null;

        // The view point and event id for SAKURA are set just before the "5BGMN" background sound
        // is opened.
        FaceContact.SetStayViewPoint("SAKURA", -2);
        FaceContact.EventId("SAKURA", 110);
        BGMManager.Create("5BGMN");
        BGMManager.Get("5BGMN").Open();
        SystemManager.TimeWait(60);
        yield return null;

        // The camera moves back, and then the scene holds for 120 frames before the single spoken
        // line.
        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_BACK, true);
        yield return null;

        SystemManager.TimeWait(120);
        yield return null;

        MessageWindowManager.Speak("SRF_SK_S05P07S01_0000");
        yield return null;

        // Menu operation is re-enabled with a null argument as the final step.
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    /// <summary>
    /// Sets the reallocation order first so the message opens in that corner. The order stays set,
    /// so later plain Speak calls reuse it.
    /// </summary>
    private static void SpeakAt(FilmWindowManager.ORDER order, string key)
    {
        FilmWindowManager.SetReAllocOrder(order);
        MessageWindowManager.Speak(key);
    }

    /// <summary>
    /// Builds keys from the speaker code and a four-digit, zero-padded number. For example, ("NK",
    /// 100) gives "SRF_NK_S05P06S01_0100" and ("MN", 10) gives "SRF_MN_S05P06S01_0010".
    /// </summary>
    private static string DialogueKey(string speaker, int line)
    {
        return "SRF_" + speaker + "_S05P06S01_" + line.ToString("0000");
    }

    /// <summary>
    /// Sets the target window and the x, y, w, h rectangle first and enables the lock-on flag last.
    /// Callers switch it off with SetLockOnFlag(face, false). MUNAKATA is locked on three times
    /// across Start.
    /// </summary>
    private static void LockFaceOn(string face, FaceManager.LOCKONWINDOW window, int x, int y, int w, int h)
    {
        FaceManager.SetLockOnWindow(face, window);
        FaceManager.SetLockOnX(face, x);
        FaceManager.SetLockOnY(face, y);
        FaceManager.SetLockOnW(face, w);
        FaceManager.SetLockOnH(face, h);
        FaceManager.SetLockOnFlag(face, true);
    }
}
