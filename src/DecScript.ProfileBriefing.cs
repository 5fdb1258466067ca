/*
 * Plays one scripted scene as a Unity coroutine that moves forward a step at a time through static
 * managers for music, windows, 3D backdrops, message text and visual scenes. An opening backdrop
 * with a location caption comes first. A briefing backdrop follows, where six profile cards are
 * shown in turn; each card opens one animation of a shared visual scene beside a narrowed main
 * window and prints two profile pages. A room backdrop comes next, where the dialogue twice waits
 * on flag 32 while the event started by EventCall runs. The scene ends with a document image and a
 * fade to a full-screen still, then starts the next routine.
 */
using UnityEngine;
using System.Collections;

public partial class DecScript : MonoBehaviour, ISilverChapter {
    /// <summary>
    /// Start is run as a Unity coroutine, so this call returns at once and the steps below play out
    /// across later frames.
    /// </summary>
    public void OnChapterStart() {
        StartCoroutine(Start());
    }

    // Routine 20, P03S01_EVENT, is this scene (VS_P03S01_PR, the S01P03S01 lines): ScriptManager
    // runs Start under that id.
    IEnumerator P03S01_EVENT() { return Start(); }

    /// <summary>
    /// Each yield return null suspends until the next frame. The sequence yields between creating
    /// something and first using it, as with CreateB followed by SetWH, and between opening and
    /// closing windows.
    /// </summary>
    IEnumerator Start() {
        // Both tracks are created and opened up front, but only 1BGMA plays during the briefing;
        // 1BGM4 is faded in when the room backdrop loads. Each track is torn down with
        // Get(id).Close() followed by Close(id).
        BGMManager.Create("1BGMA");
        BGMManager.Get("1BGMA").Open();
        BGMManager.Create("1BGM4");
        BGMManager.Get("1BGM4").Open();

        // The curtain stays closed while the opening backdrop is created, sized and given a camera
        // field, and reopens only after those steps.
        SystemWindowManager.CurtainCloseB();

        yield return null;

        //OP

        SolneVik.Window3DGeneric<int>.CreateB("DEC_SCN_24_BILL");

        yield return null;

        // 288x232 is the full width used for plain dialogue. Every profile card narrows the window
        // to 204 and then restores 288.
        Common.WindowGeneric<int>.SetWH(288, 232);

        SolneVik.Window3DGeneric<int>.CameraSetField(1024);

        SystemWindowManager.CurtainOpenB();

        yield return null;

        // The re-alloc order and minimap change over three consecutive frames: maps _05 and then
        // _06, and then the order from this line is set again. The order in force afterward is
        // therefore UL_DR_UR_DL.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        MiniMapWindowManager.MiniMap(MapDefine.eMap._05);

        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
        MiniMapWindowManager.MiniMap(MapDefine.eMap._06);

        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        // The location's fourth field is NO_LOCINFO here and becomes STR_FELONIOUS1 once the
        // briefing backdrop loads.
        BGMManager.Get("1BGMA").BGM_Play();
        SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "NO_LOCINFO");
        SystemWindowManager.ScreenIn();
        // Camera index 4 is used on the opening backdrop, and index 5 is used on every load of
        // DEC_SCN_24.
        SolneVik.Window3DGeneric<int>.CameraPlay(4, 0f);

        Common.WindowGeneric<int>.Open();

        yield return null;
        JimakuManager.SetLocation("STRJ_24BILL_DATE", "STRJ_24BILL_TIME", "STRJ_24BILL_PLACE1", "JIMAKU_NODISP", true);
        yield return null;

        // The window is closed before its backdrop is destroyed, and the next backdrop is created
        // after that. Every backdrop change below keeps this close, destroy, create order.
        Common.WindowGeneric<int>.CloseB();

        yield return null;

        SolneVik.Window3DGeneric<int>.Destroy("DEC_SCN_24_BILL");

        //OP終了
        SolneVik.Window3DGeneric<int>.CreateB("DEC_SCN_24");
        yield return null;
        // The profile visual scene is created once and reused for all six cards by changing its
        // animation index. It is destroyed only after the last card has been closed.
        VisualSceneManager.Create("VS_P03S01_PR");

      SolneVik.Window3DGeneric<int>.CameraPlay(5, 0f);

        SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "STR_FELONIOUS1");

      Common.WindowGeneric<int>.OpenB();
        yield return null;

        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_24ROOM_PLACE1", "JIMAKU_NODISP", true);
        yield return null;


      MessageWindowManager.Speak("SRF_KT_S01P03S01_0000");
        yield return null;

      // Every card runs the same cycle. The window narrows to 204, the card opens, the window
      // closes, and two profile pages print at a manual 204x384. The size mode then returns to
      // auto, the window reopens, the card closes, and the window widens to 288. Between cycles
      // only the speaker ids and the animation index change.
      Common.WindowGeneric<int>.SizeB(204, 232);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        // The animation index chooses the card, always in row 0. The index is 0 here and rises by
        // one per cycle up to 5 for the sixth speaker.
        VisualSceneManager.SetAnimation("VS_P03S01_PR", 0, 0);
        VisualSceneManager.OpenB("VS_P03S01_PR");
        yield return null;

      Common.WindowGeneric<int>.CloseB();
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        // Manual mode is set before the size, and both are set before Speak, so both profile pages
        // use 204x384. Auto mode is switched back on afterward so that the later dialogue sizes
        // itself again.
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
        MessageWindowManager.SetSrfWinSize(204, 384);
        MessageWindowManager.Speak("KT_PROFILE");
        yield return null;
        MessageWindowManager.Speak("KT_PROFILE2");
        yield return null;
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
      // Both the narrow 204x232 and the full 288x232 sizes of this cycle are passed before the
      // main window reopens.
      SolneVik.Window3DGeneric<int>.SetWH(204, 232, 288, 232);
      Common.WindowGeneric<int>.OpenB();
        yield return null;
        // The card closes while the window is still narrow, and the window widens back to 288 only
        // one frame later.
        VisualSceneManager.CloseB("VS_P03S01_PR");
        yield return null;
      Common.WindowGeneric<int>.SizeB(288, 232);
        yield return null;
        // This face id is released partway through the scene. Five other ids are released together
        // just before the final fade.
        FaceContact.FaceRelease("KOTOBUKI");
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0000");
        yield return null;

      Common.WindowGeneric<int>.SizeB(204, 232);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        VisualSceneManager.SetAnimation("VS_P03S01_PR", 0, 1);
        VisualSceneManager.OpenB("VS_P03S01_PR");
        yield return null;

      Common.WindowGeneric<int>.CloseB();
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
        MessageWindowManager.SetSrfWinSize(204, 384);
        MessageWindowManager.Speak("NK_PROFILE");
        yield return null;
        MessageWindowManager.Speak("NK_PROFILE2");
        yield return null;
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
      SolneVik.Window3DGeneric<int>.SetWH(204, 232, 288, 232);
      Common.WindowGeneric<int>.OpenB();
        yield return null;
        VisualSceneManager.CloseB("VS_P03S01_PR");
        yield return null;
      Common.WindowGeneric<int>.SizeB(288, 232);
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_1000");
        yield return null;

      Common.WindowGeneric<int>.SizeB(204, 232);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        VisualSceneManager.SetAnimation("VS_P03S01_PR", 0, 2);
        VisualSceneManager.OpenB("VS_P03S01_PR");
        yield return null;

      Common.WindowGeneric<int>.CloseB();
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
        MessageWindowManager.SetSrfWinSize(204, 384);
        MessageWindowManager.Speak("KS_PROFILE");
        yield return null;
        MessageWindowManager.Speak("KS_PROFILE2");
        yield return null;
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
      SolneVik.Window3DGeneric<int>.SetWH(204, 232, 288, 232);
      Common.WindowGeneric<int>.OpenB();
        yield return null;
        VisualSceneManager.CloseB("VS_P03S01_PR");
        yield return null;
      Common.WindowGeneric<int>.SizeB(288, 232);
        yield return null;
      MessageWindowManager.Speak("SRF_SM_S01P03S01_1000");
        yield return null;

      Common.WindowGeneric<int>.SizeB(204, 232);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        VisualSceneManager.SetAnimation("VS_P03S01_PR", 0, 3);
        VisualSceneManager.OpenB("VS_P03S01_PR");
        yield return null;

      Common.WindowGeneric<int>.CloseB();
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
        MessageWindowManager.SetSrfWinSize(204, 384);
        MessageWindowManager.Speak("SM_PROFILE");
        yield return null;
        MessageWindowManager.Speak("SM_PROFILE2");
        yield return null;
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
      SolneVik.Window3DGeneric<int>.SetWH(204, 232, 288, 232);
      Common.WindowGeneric<int>.OpenB();
        yield return null;
        VisualSceneManager.CloseB("VS_P03S01_PR");
        yield return null;
      Common.WindowGeneric<int>.SizeB(288, 232);
        yield return null;
      MessageWindowManager.Speak("SRF_TZ_S01P03S01_1000");
        yield return null;

      Common.WindowGeneric<int>.SizeB(204, 232);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        VisualSceneManager.SetAnimation("VS_P03S01_PR", 0, 4);
        VisualSceneManager.OpenB("VS_P03S01_PR");
        yield return null;

      Common.WindowGeneric<int>.CloseB();
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
        MessageWindowManager.SetSrfWinSize(204, 384);
        MessageWindowManager.Speak("TZ_PROFILE");
        yield return null;
        MessageWindowManager.Speak("TZ_PROFILE2");
        yield return null;
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
      SolneVik.Window3DGeneric<int>.SetWH(204, 232, 288, 232);
      Common.WindowGeneric<int>.OpenB();
        yield return null;
        VisualSceneManager.CloseB("VS_P03S01_PR");
        yield return null;
      Common.WindowGeneric<int>.SizeB(288, 232);
        yield return null;
      MessageWindowManager.Speak("SRF_MR_S01P03S01_1000");
        yield return null;

      Common.WindowGeneric<int>.SizeB(204, 232);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        VisualSceneManager.SetAnimation("VS_P03S01_PR", 0, 5);
        VisualSceneManager.OpenB("VS_P03S01_PR");
        yield return null;

      Common.WindowGeneric<int>.CloseB();
        yield return null;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
        MessageWindowManager.SetSrfWinSize(204, 384);
        MessageWindowManager.Speak("MR_PROFILE");
        yield return null;
        MessageWindowManager.Speak("MR_PROFILE2");
        yield return null;
        MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
      SolneVik.Window3DGeneric<int>.SetWH(204, 232, 288, 232);
      Common.WindowGeneric<int>.OpenB();
        yield return null;
        VisualSceneManager.CloseB("VS_P03S01_PR");
        yield return null;
      Common.WindowGeneric<int>.SizeB(288, 232);
        yield return null;
        // Destroy follows the last card's close and the widen back to 288, so nothing from the
        // shared profile scene is still open.
        VisualSceneManager.Destroy("VS_P03S01_PR");
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0010");
        yield return null;
      Common.WindowGeneric<int>.CloseB();
        yield return null;
        // The briefing backdrop is destroyed in the same frame that 1BGMA starts fading out.
        SolneVik.Window3DGeneric<int>.Destroy("DEC_SCN_24");

        // 1BGMA fades out and 1BGM4 fades in with the same arguments (120, 127), so the two tracks
        // overlap. 1BGMA is closed only after the room window opens and TimeWait(60) has run.
        BGMManager.Get("1BGMA").FadeOut(120, 127);

        SolneVik.Window3DGeneric<int>.CreateB("DEC_SCN_SJ_ROOM");
        yield return null;
        Common.WindowGeneric<int>.SetWH(240, 232);
        BGMManager.Get("1BGM4").BGM_FadeIn(120, 127);
      // The event starts once the room backdrop exists but before its window opens. From this
      // point the event and this routine coordinate only through flag 32.
      ScriptManager.EventCall(DecConst.P03S01_FIFO_EVENT);

      Common.WindowGeneric<int>.OpenB();
        yield return null;
      SystemManager.TimeWait(60);
        yield return null;
        BGMManager.Get("1BGMA").Close();
        BGMManager.Close("1BGMA");
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0020");
        yield return null;
      SystemManager.TimeWait(2);
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0000");
        yield return null;

      MessageWindowManager.Speak("SRF_NK_S01P03S01_0030");
        yield return null;
      MessageWindowManager.Speak("SRF_MR_S01P03S01_0000");
        yield return null;

      MessageWindowManager.Speak("SRF_NK_S01P03S01_0040");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0010");
        yield return null;

      MessageWindowManager.Speak("SRF_HS_S01P03S01_0000");
        yield return null;

      MessageWindowManager.Speak("SRF_NK_S01P03S01_0050");
        yield return null;

        // This routine writes -1 and then polls once per frame until flag 32 reads -2. The loop
        // has no timeout, so the dialogue stays here until the value changes. A second wait later
        // uses -3 and -4 in the same way.
        FlagManager.SetValue(32, -1);
        while (FlagManager.GetValue(32) != -2) {
            yield return null;
        }
        MessageWindowManager.Speak("SRF_SM_S01P03S01_0000");
        yield return null;

      MessageWindowManager.Speak("SRF_NK_S01P03S01_0060");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0020");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0070");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0030");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0080");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0040");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0090");
        yield return null;
      MessageWindowManager.Speak("SRF_HS_S01P03S01_0010");
        yield return null;

      MessageWindowManager.Speak("SRF_SM_S01P03S01_0010");
        yield return null;

      MessageWindowManager.Speak("SRF_NK_S01P03S01_0100");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0050");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0110");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0060");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0120");
        yield return null;
      MessageWindowManager.Speak("SRF_HS_S01P03S01_0020");
        yield return null;
      MessageWindowManager.Speak("SRF_MR_S01P03S01_0010");
        yield return null;
      MessageWindowManager.Speak("SRF_HS_S01P03S01_0030");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0130");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0070");
        yield return null;
      MessageWindowManager.Speak("SRF_SM_S01P03S01_0020");
        yield return null;
      MessageWindowManager.Speak("SRF_HS_S01P03S01_0040");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0080");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0140");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0090");
        yield return null;
      MessageWindowManager.Speak("SRF_SM_S01P03S01_0030");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0100");
        yield return null;

        // This second wait follows the same pattern, and it ends the room dialogue. The window
        // closes and the room backdrop is destroyed only after flag 32 reads -4.
        FlagManager.SetValue(32, -3);
        while (FlagManager.GetValue(32) != -4) {
            yield return null;
        }
      
      Common.WindowGeneric<int>.CloseB();
        yield return null;
        SolneVik.Window3DGeneric<int>.Destroy("DEC_SCN_SJ_ROOM");

        // The briefing backdrop is rebuilt with camera 5 and the full 288 width, as it was before
        // the room.
        SolneVik.Window3DGeneric<int>.CreateB("DEC_SCN_24");
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraPlay(5, 0f);

        Common.WindowGeneric<int>.SetWH(288, 232);
      Common.WindowGeneric<int>.OpenB();
        yield return null;

      MessageWindowManager.Speak("SRF_NK_S01P03S01_0150");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0160");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0170");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0180");
        yield return null;
      // The document scene is created here but stays hidden until several lines later, after the
      // window is resized to 220.
      VisualSceneManager.Create("VS_P03S01");
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0190");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0110");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0200");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0210");
        yield return null;
      // The width is 220 here rather than 204, so this image is given a different split than the
      // profile cards.
      Common.WindowGeneric<int>.SizeB(220, 232);
        yield return null;

        // UL_UR_DL_DR is in force only while the document is shown. The order returns to
        // UL_DR_UR_DL after the backdrop is destroyed.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR);
        SoundPlayer.PlayOnceSE("SE_PAPER_OPEN", 1f, 1f);
        VisualSceneManager.SetAnimation("VS_P03S01", 0, 0);
      VisualSceneManager.OpenB("VS_P03S01");
        yield return null;

      MessageWindowManager.Speak("SRF_MR_S01P03S01_0020");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0220");
        yield return null;
      MessageWindowManager.Speak("SRF_KS_S01P03S01_0120");
        yield return null;
      MessageWindowManager.Speak("SRF_HS_S01P03S01_0050");
        yield return null;
      MessageWindowManager.Speak("SRF_NK_S01P03S01_0230");
        yield return null;
        SoundPlayer.PlayOnceSE("SE_PAPER_PUT", 1f, 1f);
        VisualSceneManager.CloseB("VS_P03S01");
        yield return null;
      Common.WindowGeneric<int>.CloseB();
        yield return null;

        SolneVik.Window3DGeneric<int>.Destroy("DEC_SCN_24");
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        FaceContact.FaceRelease("SUMIO");
        FaceContact.FaceRelease("MORIKAWA");
        FaceContact.FaceRelease("KUSABI");
        FaceContact.FaceRelease("NAKATEGAWA");
        FaceContact.FaceRelease("HACHISUKA");
        // All four location fields are cleared before ScreenOut, so no caption remains over the
        // fade.
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        // The fade length of 300 matches the 1BGM4 fade-out and the TimeWait that follow, so the
        // picture and the music end together.
        SystemWindowManager.ScreenSetFadeFrame(300);
        SystemWindowManager.ScreenFadeOut();
        yield return null;

        BGMManager.Get("1BGM4").FadeOut(300, 127);
        SystemManager.TimeWait(300);
        yield return null;
        // 1BGM4 is stopped explicitly before the same Get(id).Close() and Close(id) teardown that
        // 1BGMA used.
        BGMManager.Get("1BGM4").BGM_Stop();
        BGMManager.Get("1BGM4").Close();
        BGMManager.Close("1BGM4");

        // The same document scene is reused for the full-screen still: it gets animation 1, and
        // the index-0 overload of SetXY sets 178,140.
        VisualSceneManager.SetAnimation("VS_P03S01", 0, 1);
        VisualSceneManager.SetXY("VS_P03S01", 0, 178, 140);
        // Allocation is disabled so the scene can be placed by hand at -54,0 with size 428x480.
        // The disabled mode stays set until the scene is closed.
        VisualSceneManager.SetAllocMode("VS_P03S01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetXY("VS_P03S01", -54, 0);
        VisualSceneManager.SetWH("VS_P03S01", 428, 480);
        VisualSceneManager.OpenB("VS_P03S01");
        yield return null;
        // The screen fades back in over 300 frames. The waits after it are 150, then 150 once the
        // sound starts, then 300, and the screen fades out after that.
        SystemWindowManager.ScreenSetFadeFrame(300);
        SystemWindowManager.ScreenFadeIn();
        SystemManager.TimeWait(150);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_U_RINCH_03", 1f, 1f);
        SystemManager.TimeWait(150);
        yield return null;
        SystemManager.TimeWait(300);
        yield return null;
        SystemWindowManager.ScreenFadeOutB();
        yield return null;

        VisualSceneManager.CloseB("VS_P03S01");
        yield return null;
        // Allocation is switched back to enabled after the close and before Destroy, so the scene
        // does not end in disabled mode.
        VisualSceneManager.SetAllocMode("VS_P03S01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS_P03S01");

        // The routine polls once per frame until the sound effect stops, then adds TimeWait(8).
        // The next routine therefore never starts while this sound is still playing.
        while (SoundPlayer.IsPlaySE("XA_U_RINCH_03")) {
            yield return null;
        }
        SystemManager.TimeWait(8);
        yield return null;
        // The next routine is started here. After one more frame this coroutine ends and runs
        // nothing further.
        ScriptManager.ExecFunc(DecConst.P04S01_EVENT);
        yield return null;
    }
}
