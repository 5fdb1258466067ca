using SolneVik;
using SilverChapter;
using UnityEngine;

public partial class RLIScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// The debug window is destroyed before the scenario starts.
    /// </summary>
    private void Start()
    {
        global::DebugNullScene.DestroyWindow();
        ChapterManager.ScenarioStart();
    }

#if false // a second Awake: RLIScript.cs holds the one that builds, which readies the chapter
    private void Awake()
    {
        // Frame rate fixed at 60, so one frame of wait is about 1/60 s. For example, 120 frames is
        // 2 s.
        Application.targetFrameRate = 60;
    }
#endif

    /// <summary>
    /// Stops any of the eleven voice clips the scenario may still be playing when the app quits.
    /// The names must match the clips played in scenario(), and a new clip needs a check here too.
    /// </summary>
    private void OnApplicationQuit()
    {
        if (SoundPlayer.IsPlaySE("XA_ASIOTO01"))
        {
            SoundPlayer.StopSE("XA_ASIOTO01");
        }
        if (SoundPlayer.IsPlaySE("XA_ASIOTO02"))
        {
            SoundPlayer.StopSE("XA_ASIOTO02");
        }
        if (SoundPlayer.IsPlaySE("XA_ASIOTO03"))
        {
            SoundPlayer.StopSE("XA_ASIOTO03");
        }
        if (SoundPlayer.IsPlaySE("XA_ASIOTO04"))
        {
            SoundPlayer.StopSE("XA_ASIOTO04");
        }
        if (SoundPlayer.IsPlaySE("XA_ASIOTO05"))
        {
            SoundPlayer.StopSE("XA_ASIOTO05");
        }
        if (SoundPlayer.IsPlaySE("XA_ASIOTO06"))
        {
            SoundPlayer.StopSE("XA_ASIOTO06");
        }
        if (SoundPlayer.IsPlaySE("XA_ASIOTO07"))
        {
            SoundPlayer.StopSE("XA_ASIOTO07");
        }
        if (SoundPlayer.IsPlaySE("XA_ASIOTO08"))
        {
            SoundPlayer.StopSE("XA_ASIOTO08");
        }
        if (SoundPlayer.IsPlaySE("XA_ASIOTO09"))
        {
            SoundPlayer.StopSE("XA_ASIOTO09");
        }
        if (SoundPlayer.IsPlaySE("XA_ASIOTO10"))
        {
            SoundPlayer.StopSE("XA_ASIOTO10");
        }
        if (SoundPlayer.IsPlaySE("XA_ASIOTO11"))
        {
            SoundPlayer.StopSE("XA_ASIOTO11");
        }
    }

    /// <summary>
    /// Chapter coroutine. Each yield return null gives control back for at least one frame, and
    /// every Speak or blocking B call is followed by one before the next step runs.
    /// </summary>
    public System.Collections.IEnumerator scenario()
    {
        // Sets flag 0 to 42 as soon as the scenario starts, before any window is created.
        FlagManager.SetValue(0, 42);
        // The name given to CreateB must match the name given to Destroy further down.
        Window3DGeneric<int>.CreateB("RLI_U_BAR_ROOM");
        yield return null;
        Common.WindowGeneric<int>.SetWH(288, 232);
        yield return null;
        // TimeWait values here are counts passed to SystemManager. A new delay should use the same
        // unit.
        SystemManager.TimeWait(1);
        yield return null;
        Window3DGeneric<int>.CameraPlay(8, 0f);
        Window3DGeneric<int>.CameraPause(true);
        // The 3D view is made fully transparent before the window opens. It is shown again, at
        // alpha 1, just before the 30-frame fade-in below.
        Window3DGeneric<int>.SetRawImageColor(new Color(1f, 1f, 1f, 0f));
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        SystemWindowManager.ScreenIn();
        // The four location keys are replaced by NO_LOCINFO once the bar scene ends.
        SystemWindowManager.SetLocation("ADR_24W", "ADR_AC4", "ADR_306", "NO_LOCINFO");
        JimakuManager.SetLocation("JIMAKU120_1", "JIMAKU120_2", "JIMAKU120_3", "JIMAKU120_4", true);
        yield return null;
        FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_DISABLE);
        MessageWindowManager.Speak("SRF_TK_S05T285_0000");
        yield return null;
        FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_NORMAL);
        Common.WindowGeneric<int>.FadeOut(1);
        yield return null;
        Window3DGeneric<int>.SetRawImageColor(new Color(1f, 1f, 1f, 1f));
        Common.WindowGeneric<int>.FadeIn(30);
        // VS_12 is created once here and reused for every picture until it is destroyed near the
        // end.
        VisualSceneManager.Create("VS_12");
        SystemManager.TimeWait(200);
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S05T290_0000");
        yield return null;
        Window3DGeneric<int>.CameraPause(false);
        MessageWindowManager.Speak("SRF_TK_S05T290_0010");
        yield return null;
        // Holds the next line until the camera started by CameraPause(false) has finished moving.
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        MessageWindowManager.Speak("SRF_TK_S05T290_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S05T290_0030");
        yield return null;
        SoundPlayer.PlayOnceSE("SE_PAPER_OPEN", 1f, 1f);
        // Enlarges the message window for the letter text only. The default size is restored right
        // after.
        MessageWindowManager.SetSrfWinMaxSize(280, 335);
        MessageWindowManager.Speak("SRF_BT_S05T300_TEGAMI");
        yield return null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S05T310_0000");
        yield return null;
        // The 3D window is closed and the bar room destroyed before VS_12 opens in its place.
        Common.WindowGeneric<int>.CloseB();
        yield return null;
        Window3DGeneric<int>.Destroy("RLI_U_BAR_ROOM");
        // Uses texture size 0 for the first opening of VS_12, before any SetAnimation call.
        VisualSceneManager.WindowAdjustTexSize("VS_12", 0);
        VisualSceneManager.OpenB("VS_12");
        yield return null;
        MessageWindowManager.Speak("SRF_HA_S05T320_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S05T320_0000");
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        // The black background is set while the screen is faded out, so the door sounds play over
        // black.
        BackGroundManager.SetColor(new Color(0f, 0f, 0f));
        SystemManager.TimeWait(32);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DOOR_OPEN", 1f, 1f);
        SystemManager.TimeWait(12);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_KISSATEN_BELL", 1f, 1f);
        SystemManager.TimeWait(120);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_DOOR_CLOSE", 1f, 1f);
        SystemManager.TimeWait(120);
        yield return null;
        // This track stays open through all eleven voice blocks and fades in at volume 127 on the
        // next screen.
        BGMManager.Create("U1BGMT");
        BGMManager.Get("U1BGMT").Open();
        VisualSceneManager.CloseB("VS_12");
        yield return null;
        SystemWindowManager.ScreenOutIM();
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        BGMManager.Get("U1BGMT").BGM_FadeIn(1, 127);
        // VS_12 uses pseudo allocation for the pictures that follow.
        VisualSceneManager.SetAllocMode("VS_12", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
        VisualSceneManager.SetXY("VS_12", 64, 48);
        // The animation index given to SetAnimation and to WindowAdjustTexSize is kept the same
        // for each showing of VS_12: 1 here, then 2, 3 and 4 later.
        VisualSceneManager.SetAnimation("VS_12", 0, 1);
        VisualSceneManager.WindowAdjustTexSize("VS_12", 1);
        VisualSceneManager.OpenB("VS_12");
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        VisualSceneManager.CloseB("VS_12");
        yield return null;
        // The message window uses pseudo allocation during the voice blocks and goes back to
        // ENABLE before each VS_12 picture.
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
        // Start of the first of eleven voice blocks that share the same shape: set pseudo
        // allocation, play the clip, keep the message window open, place it, speak, wait 90
        // frames, fade in, wait for the clip to end, wait 120 frames, fade out, then release the
        // window. Keep the clip name, the position and the text key matching within each block.
        SoundPlayer.PlayOnceSE("XA_ASIOTO01", 1f, 1f);
        // KeepOpen(true) keeps the text on screen through the fade-in and while the clip plays. It
        // is undone at the end of the block, and each later block sets it again.
        MessageWindowManager.KeepOpen(true);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(134, 142);
        MessageWindowManager.Speak("SRF_E1_S05T330_0000");
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        // Each voice block waits here for its own clip to finish, so the clip's length, not a
        // fixed delay, decides how long the text stays up. The 120-frame wait after it gives a
        // pause before the fade-out.
        while (SoundPlayer.IsPlaySE("XA_ASIOTO01"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        // Releases the kept-open window only after the fade-out, so the text does not vanish while
        // the screen is still visible.
        MessageWindowManager.KeepOpen(false);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_ASIOTO02", 1f, 1f);
        MessageWindowManager.KeepOpen(true);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(180, 189);
        MessageWindowManager.Speak("SRF_E1_S05T340_0000");
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_ASIOTO02"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        MessageWindowManager.KeepOpen(false);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_ASIOTO03", 1f, 1f);
        MessageWindowManager.KeepOpen(true);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(38, 270);
        MessageWindowManager.Speak("SRF_E1_S05T350_0000");
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_ASIOTO03"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        MessageWindowManager.KeepOpen(false);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_ASIOTO04", 1f, 1f);
        MessageWindowManager.KeepOpen(true);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(48, 48);
        MessageWindowManager.Speak("SRF_E1_S05T360_0000");
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_ASIOTO04"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        MessageWindowManager.KeepOpen(false);
        yield return null;
        // Switches the message window back to ENABLE before the picture between the fourth and
        // fifth clips. The next block switches it to PSEUDO again.
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.SetAnimation("VS_12", 0, 2);
        VisualSceneManager.SetXY("VS_12", 64, 48);
        VisualSceneManager.WindowAdjustTexSize("VS_12", 2);
        VisualSceneManager.OpenB("VS_12");
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        SystemManager.TimeWait(30);
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S05T370_0000");
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        VisualSceneManager.CloseB("VS_12");
        yield return null;
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
        SoundPlayer.PlayOnceSE("XA_ASIOTO05", 1f, 1f);
        MessageWindowManager.KeepOpen(true);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(122, 202);
        MessageWindowManager.Speak("SRF_E1_S05T380_0000");
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_ASIOTO05"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        MessageWindowManager.KeepOpen(false);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_ASIOTO06", 1f, 1f);
        MessageWindowManager.KeepOpen(true);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(32, 370);
        MessageWindowManager.Speak("SRF_E1_S05T390_0000");
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_ASIOTO06"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        MessageWindowManager.KeepOpen(false);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_ASIOTO07", 1f, 1f);
        MessageWindowManager.KeepOpen(true);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(200, 273);
        MessageWindowManager.Speak("SRF_E1_S05T400_0000");
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_ASIOTO07"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        MessageWindowManager.KeepOpen(false);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_ASIOTO08", 1f, 1f);
        MessageWindowManager.KeepOpen(true);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(120, 205);
        MessageWindowManager.Speak("SRF_E1_S05T410_0000");
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_ASIOTO08"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        MessageWindowManager.KeepOpen(false);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_ASIOTO09", 1f, 1f);
        MessageWindowManager.KeepOpen(true);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(200, 50);
        MessageWindowManager.Speak("SRF_E1_S05T420_0000");
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_ASIOTO09"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        MessageWindowManager.KeepOpen(false);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_ASIOTO10", 1f, 1f);
        MessageWindowManager.KeepOpen(true);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(30, 135);
        MessageWindowManager.Speak("SRF_E1_S05T430_0000");
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_ASIOTO10"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        MessageWindowManager.KeepOpen(false);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_ASIOTO11", 1f, 1f);
        MessageWindowManager.KeepOpen(true);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(115, 208);
        MessageWindowManager.Speak("SRF_E1_S05T440_0000");
        yield return null;
        SystemManager.TimeWait(90);
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_ASIOTO11"))
        {
            yield return null;
        }
        SystemManager.TimeWait(120);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        MessageWindowManager.KeepOpen(false);
        yield return null;
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.SetAnimation("VS_12", 0, 3);
        VisualSceneManager.SetXY("VS_12", 64, 48);
        VisualSceneManager.WindowAdjustTexSize("VS_12", 3);
        VisualSceneManager.OpenB("VS_12");
        yield return null;
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        SystemManager.TimeWait(30);
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S05T450_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S05T450_0010");
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        VisualSceneManager.CloseB("VS_12");
        yield return null;
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.SetAnimation("VS_12", 0, 4);
        VisualSceneManager.WindowAdjustTexSize("VS_12", 4);
        // The 150-frame fade length set here matches the TimeWait(150) below, so the flash
        // finishes before the next line.
        SystemWindowManager.ScreenSetFadeFrame(150);
        SystemWindowManager.ScreenFlushIn();
        yield return null;
        // The picture is opened at 16,56 here, while earlier showings used 64,48.
        VisualSceneManager.SetAllocMode("VS_12", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
        VisualSceneManager.SetXY("VS_12", 16, 56);
        VisualSceneManager.OpenB("VS_12");
        yield return null;
        SystemManager.TimeWait(150);
        yield return null;
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
        // Turns off the face display for this single line and restores it right after. The same
        // pairing is used at the opening line.
        FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_DISABLE);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(170, 90);
        MessageWindowManager.Speak("SRF_TK_S05T460_0000");
        yield return null;
        FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_NORMAL);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        FaceContact.FaceRelease("TOKIO");
        // Closes the U1BGM0 and U1BGMP tracks, which are not created in this method. U1BGMP is
        // created by sub_U1BGM. U1BGMT is only stopped here, and it is closed after the flush
        // below.
        BGMManager.Get("U1BGM0").Close();
        BGMManager.Close("U1BGM0");
        BGMManager.Get("U1BGMP").Close();
        BGMManager.Close("U1BGMP");
        BGMManager.Get("U1BGMT").Stop();
        SystemWindowManager.ScreenFlushOutB();
        yield return null;
        VisualSceneManager.CloseB("VS_12");
        yield return null;
        // Puts the allocation mode of VS_12 back to ENABLE before destroying it. That is the mode
        // it had before it was switched to pseudo for the first time.
        VisualSceneManager.SetAllocMode("VS_12", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS_12");
        SystemWindowManager.ScreenFlushInB();
        yield return null;
        // Final release of U1BGMT, which was created and opened before the first voice block.
        // Stop, Close on the instance, then Close by name.
        BGMManager.Get("U1BGMT").Stop();
        BGMManager.Get("U1BGMT").Close();
        BGMManager.Close("U1BGMT");
        // Ends the chapter before the film is loaded. The film plays full screen, and
        // ScenarioClear is called only after PlayB and one more frame.
        SystemWindowManager.ChapterEnd();
        yield return null;
        SilverVideo.Video.LoadB("film2");
        yield return null;
        SilverVideo.Video.SetFullScreen(1);
        SilverVideo.Video.PlayB();
        yield return null;
        ChapterManager.ScenarioClear();
    }

    /// <summary>
    /// Helper coroutine that fades the screen in, creates and opens U1BGMP, then runs script
    /// functions 24, 40 and 46 in that order within one frame. U1BGMP is closed at the end of
    /// scenario().
    /// </summary>
    public static System.Collections.IEnumerator sub_U1BGM()
    {
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        BGMManager.Create("U1BGMP");
        BGMManager.Get("U1BGMP").Open();
        ScriptManager.ExecFunc(24);
        ScriptManager.ExecFunc(40);
        ScriptManager.ExecFunc(46);
        yield return null;
    }

    /// <summary>
    /// Coroutine that only waits one frame.
    /// </summary>
    public static System.Collections.IEnumerator nop()
    {
        yield return null;
    }
}
