/*
 * Sets up the RKA chapter's scripting. Awake loads the message table, spawns the face manager,
 * mail manager and background prefabs, sets colours and the flag store, and registers each chapter
 * coroutine with ScriptManager under a numbered slot. Launch runs slot 0, E_INIT, which plays the
 * opening 3D-camera scene with subtitles, BGM and a visual scene, then enables the menu.
 * E_LoadInit waits on flag 4, tears down the RKA_SC_TKOR_D window and U1BGMM5 that E_INIT leaves
 * open, and passes control to slot 11. E_M_3 walks through the desktop mail and memo steps,
 * waiting on event slots 60, 61 and 62, and sets flag 0 when it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class RKAScript : MonoBehaviour, ISilverChapter {

    /// <summary>
    /// All slots are filled here, so ScriptManager can run these coroutines only once Awake has
    /// finished. Launch depends on slot 0 already holding E_INIT.
    /// </summary>
    private void Awake () {
        MessageManager.LoadFromJson("RKAMessage");

        Instantiate(Resources.Load("Chapter/RKA_FaceManager", typeof(GameObject)) as GameObject);

        Instantiate(Resources.Load("Desktop/Mail/RKA_MailManager", typeof(GameObject)) as GameObject);
        MailManager.SetDifferenceNum(53);

        FilmWindowManager.SetFrameColor(new Color(0f, 0.47f, 0.11f, 255f));
        FilmWindowManager.SetLockonCursorColor(new Color(0.68f, 0.50f, 0.66f));
        FlagManager.Init(6, 61);
        TELRIMEX.ColorManager.SetColor(new Color32(0, 120, 31, 255), new Color32(57, 132, 4, 255), new Color32(0, 125, 25, 255));
        Instantiate(Resources.Load("Chapter/PLAC_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);

        // The numbers are the keys that ExecFunc, MailManager.DblClick, MemoDblClickB and
        // GetEventState look up. E_LoadInit is registered at both 1 and 10, so either number
        // starts the same coroutine.
        ScriptManager.AddFunc(E_INIT, 0);
        ScriptManager.AddFunc(E_LoadInit, 1);

        ScriptManager.AddFunc(DesktopOn2, 2);
        ScriptManager.AddFunc(DesktopOn, 3);
        ScriptManager.AddFunc(UnsetActMonitorModeB_AI, 4);
        ScriptManager.AddFunc(UnsetActMonitorModeA_AI, 5);
        ScriptManager.AddFunc(TALK_INNERIN011Sub, 6);
        ScriptManager.AddFunc(TALK_EX006Sub, 7);

        ScriptManager.AddFunc(E_1_1, 8);
        ScriptManager.AddFunc(E_M_3, 9);
        ScriptManager.AddFunc(E_LoadInit, 10);
        ScriptManager.AddFunc(OnAir_14, 11);
        ScriptManager.AddFunc(OnAir_15, 12);
        ScriptManager.AddFunc(RKAQ2, 13);
        ScriptManager.AddFunc(RKARK1, 14);
        ScriptManager.AddFunc(RKARK2, 15);

        ScriptManager.AddFunc(RKAD4, 16);
        ScriptManager.AddFunc(EVENT01, 17);
        ScriptManager.AddFunc(EVENT00, 18);
        ScriptManager.AddFunc(RKAClear, 19);
        ScriptManager.AddFunc(EVENT02, 20);
        ScriptManager.AddFunc(EVENT03, 21);

        ScriptManager.AddFunc(OnChapter04_SubScene, 22);
        ScriptManager.AddFunc(OnChapter04_Event02, 23);
        ScriptManager.AddFunc(OnChapter04_PhaseC, 24);
        ScriptManager.AddFunc(OnChapter04_Event03, 25);
        ScriptManager.AddFunc(OnChapter04_Event06, 26);

        ScriptManager.AddFunc(Lesson1, 27);
        ScriptManager.AddFunc(TutoA, 28);
        ScriptManager.AddFunc(Lesson2, 29);

        ScriptManager.AddFunc(TutoB, 30);
        ScriptManager.AddFunc(TutoD, 31);
        ScriptManager.AddFunc(TutoC, 32);
        ScriptManager.AddFunc(Event1, 33);
        ScriptManager.AddFunc(Event2, 34);
        ScriptManager.AddFunc(DreamMailWait, 35);
        ScriptManager.AddFunc(Dead1, 36);

        ScriptManager.AddFunc(DreamMailCheck, 37);
        ScriptManager.AddFunc(MailCheck, 38);
        ScriptManager.AddFunc(MemoWait, 39);

        ScriptManager.AddFunc(Event_001, 40);
        ScriptManager.AddFunc(Event_000, 41);
        ScriptManager.AddFunc(Event_008, 42);
        ScriptManager.AddFunc(Event_006, 43);
        ScriptManager.AddFunc(Event_002, 44);

        ScriptManager.AddFunc(Event_007, 45);
        ScriptManager.AddFunc(Chapter1, 46);
        ScriptManager.AddFunc(Chapter2, 47);
        ScriptManager.AddFunc(Event_009, 48);
        ScriptManager.AddFunc(Chapter3, 49);
        ScriptManager.AddFunc(Chapter4, 50);
        ScriptManager.AddFunc(ハースト発見, 51);
        ScriptManager.AddFunc(チラシ読む, 52);
        ScriptManager.AddFunc(ハースト発見エンド, 53);
        ScriptManager.AddFunc(栞加奈子_目覚め, 54);
        ScriptManager.AddFunc(栞加奈子_保健室会話, 55);
        ScriptManager.AddFunc(栞加奈子_目覚めエンド, 56);
        ScriptManager.AddFunc(Start, 57);
        ScriptManager.AddFunc(Debug, 58);
        ScriptManager.AddFunc(Chapter_End, 59);

        // Slots 60, 61 and 62 are the event numbers that E_M_3 opens and then polls. Moving these
        // registrations changes which coroutine that sequence waits on.
        ScriptManager.AddFunc(SetMailN1001_AI, 60);
        ScriptManager.AddFunc(SetMailN1_AI, 61);
        ScriptManager.AddFunc(MailS4_0020, 62);
        ScriptManager.AddFunc(MailS4_0030, 63);
        ScriptManager.AddFunc(TALK_INNERSYS007Sub, 64);
        ScriptManager.AddFunc(TALK_INNERSYS008Sub, 65);
        ScriptManager.AddFunc(TALK_INNERSYS009Sub, 66);
        ScriptManager.AddFunc(TALK_INNERSYS010Sub, 67);
        ScriptManager.AddFunc(TALK_START12Sub, 68);
        ScriptManager.AddFunc(SetMailN1002_AI, 69);
        ScriptManager.AddFunc(SetMailN2_AI, 70);
        ScriptManager.AddFunc(SetMailC1_AI, 71);
        ScriptManager.AddFunc(SetMailC2_AI, 72);
        ScriptManager.AddFunc(SetMailC2_01_AI, 73);
        ScriptManager.AddFunc(SetMailC3_01_AI, 74);
        ScriptManager.AddFunc(SetMailC2_02_AI, 75);
        ScriptManager.AddFunc(SetMailC3_AI, 76);
        ScriptManager.AddFunc(SetMailC4_01_AI, 77);
        ScriptManager.AddFunc(SetMailC3_02_AI, 78);
        ScriptManager.AddFunc(SetMailC4_AI, 79);
        ScriptManager.AddFunc(MailS4_0200, 80);
        ScriptManager.AddFunc(MailS4_0210, 81);
        ScriptManager.AddFunc(MailS4_0220, 82);
        ScriptManager.AddFunc(MailS4_0230, 83);
        ScriptManager.AddFunc(MailS4_0240, 84);
        ScriptManager.AddFunc(MailS4_0250, 85);
        ScriptManager.AddFunc(MailS4_0260, 86);
        ScriptManager.AddFunc(MailS4_0270, 87);
        ScriptManager.AddFunc(MailS4_0280, 88);
        ScriptManager.AddFunc(MailS4_0290, 89);
        ScriptManager.AddFunc(MailS4_0300, 90);
        ScriptManager.AddFunc(MailS4_0310, 91);
        ScriptManager.AddFunc(MailS4_0320, 92);
        ScriptManager.AddFunc(MailS4_0330, 93);
        ScriptManager.AddFunc(MailS4_0340, 94);
        ScriptManager.AddFunc(MailS4_0350, 95);
        ScriptManager.AddFunc(MailS4_0360, 96);
        ScriptManager.AddFunc(MailS4_0370, 97);
        ScriptManager.AddFunc(MailS4_0380, 98);
        ScriptManager.AddFunc(MailS4_0390, 99);
        ScriptManager.AddFunc(MailS4_0400, 100);

        ScriptManager.AddFunc(Chat1, 101);
        ScriptManager.AddFunc(Chat2, 102);
        ScriptManager.AddFunc(Chat3, 103);

        ScriptManager.AddFunc(TALK_110110010Sub, 104);
        ScriptManager.AddFunc(TALK_110110020Sub, 105);
        ScriptManager.AddFunc(TALK_110110030Sub, 106);
        ScriptManager.AddFunc(TALK_110110040Sub, 107);
        ScriptManager.AddFunc(TALK_110110050Sub, 108);
        ScriptManager.AddFunc(TALK_110110060Sub, 109);
        ScriptManager.AddFunc(TALK_120Sub, 110);
        ScriptManager.AddFunc(TALK_EX008Sub, 111);
        ScriptManager.AddFunc(TALK_EX012Sub, 112);
        ScriptManager.AddFunc(TALK_CALL001Sub, 113);
        // Start (RKAScript.Desktop.cs) is routine 57, day 8 scene 6, which ScriptManager runs: the script
        // stays disabled so that the engine does not also start it as the chapter loads.
        enabled = false;
    }

    /// <summary>
    /// Runs slot 0, E_INIT. It works only after Awake has registered the slots.
    /// </summary>
    public void Launch()
    {
        ScriptManager.ExecFunc(0);
    }
	/// <summary>
	/// Each yield return null hands one frame back to Unity, so the managers act on the previous
	/// calls before the next step is issued.
	/// </summary>
	IEnumerator E_INIT () {
        SystemWindowManager.ScreenOut();
        yield return null;

        SystemWindowManager.ScreenFadeOutIM();
        // Value 2 starts at 0 here and is set to 1 only after the final camera shot of this scene
        // has finished moving.
        FlagManager.SetValue(0, 1);
        FlagManager.SetValue(1, 1);
        FlagManager.SetValue(2, 0);
        FlagManager.SetValue(3, 1);

        // Flag 0 stays false until E_M_3 sets it at the end of its mail sequence.
        FlagManager.SetFlag(0, false);
        FlagManager.SetFlag(1, false);
        FlagManager.SetFlag(2, false);
        FlagManager.SetFlag(3, false);

        yield return null;

        SystemWindowManager.ScreenIn();
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");

        BGMManager.Create("U1BGMM5");
        BGMManager.Get("U1BGMM5").Open();
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_PSYCHO_D");
        yield return null;

        // The window size is set before OpenB. It is set again before the second 3D window is
        // opened.
        Common.WindowGeneric<int>.SetWH(288, 232);
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        SystemWindowManager.ScreenFadeInB();
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        BGMManager.Create("U1BGMC");
        BGMManager.Get("U1BGMC").Open();
        BGMManager.Get("U1BGMM5").BGM_Play();
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0.0f);
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        // The subtitles are set before the camera is unpaused. The waits on CheckJimaku and
        // IsCameraMove below keep the window up until both the subtitle and shot 0 have finished.
        JimakuManager.SetLocation("S1_1_1", "S1_1_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false);
        SolneVik.Window3DGeneric<int>.CameraPause(false);

        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;
        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);

        while (JimakuManager.CheckJimaku()) yield return null;
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;
        // U1BGMM5 is only faded out here, not stopped or closed. E_LoadInit later stops it, closes
        // it and releases it.
        BGMManager.Get("U1BGMM5").FadeOut(60, 127);
        Common.WindowGeneric<int>.CloseB();

        yield return null;
        
        // The first 3D scene is destroyed before the next one is created. RKA_SC_TKOR_D outlives
        // this coroutine, and E_LoadInit destroys it.
        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_PSYCHO_D");
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_TKOR_D");
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);

        yield return null;
        yield return null;

        // Shot 3 starts paused, so it holds until the first line has been spoken and the window
        // has faded in. The pause is lifted only after that.
        SolneVik.Window3DGeneric<int>.CameraPlay(3, 0.0f);
        SolneVik.Window3DGeneric<int>.CameraPause(true);
        Common.WindowGeneric<int>.SetWH(288, 232);
        // The window is faded out over 1 here and faded back in over 10 after the first line.
        Common.WindowGeneric<int>.FadeOut(1);
        yield return null;

        Common.WindowGeneric<int>.OpenB();
        yield return null;

        BGMManager.Get("U1BGMC").BGM_Play();
        VisualSceneManager.Create("VS01");
        // The face is disabled during the first line and restored to normal right after it.
        FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_DISABLE);
        MessageWindowManager.Speak("SRF_TK_S04T010_0000");
        yield return null;

        FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_NORMAL);
        SystemManager.TimeWait(60);
        yield return null;
        yield return null;

        Common.WindowGeneric<int>.FadeIn(10);
        SystemManager.TimeWait(30);
        yield return null;

        // The subtitle location for the second part is set only after the resumed camera shot has
        // stopped moving.
        SolneVik.Window3DGeneric<int>.CameraPause(false);
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;
        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S1_1_3", "JIMAKU_NODISP", true);
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S04T020_0000");
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPlay(4, 0.0f);
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;
        SystemManager.TimeWait(30);
        yield return null;

        // VS01, created before the first line, is opened here together with the lighter sound. Two
        // timed waits follow, then it is closed.
        SoundPlayer.PlayOnceSE("SE_ZIPPO", 1.0f, 1.0f);
        VisualSceneManager.OpenB("VS01");
        yield return null;

        SystemManager.TimeWait(90);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1.0f, 1.0f);
        SystemManager.TimeWait(180);
        yield return null;

        VisualSceneManager.CloseB("VS01");
        yield return null;

        // Destroy comes one frame after CloseB, so the close has been issued before the scene is
        // removed.
        VisualSceneManager.Destroy("VS01");
        SolneVik.Window3DGeneric<int>.CameraPlay(2, 0.0f);
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;
        BGMManager.Get("U1BGMC").FadeOut(120, 127);
        // Setting value 2 to 1 here marks that the last camera move of the opening has completed.
        FlagManager.SetValue(2, 1);

        BGMManager.Get("U1BGMC").BGM_Stop();
        BGMManager.Get("U1BGMC").Close();
        BGMManager.Close("U1BGMC");
        // The menu becomes operable only at the very end, after U1BGMC has been released.
        SilverMenu.Menu.OperateEnableB(null);

        yield return null;
    }
	/// <summary>
	/// Flag 4 is cleared before EventCall(7) so that the wait below cannot pass on a value left
	/// from an earlier run. The coroutine resumes only when other code sets flag 4 to true.
	/// </summary>
	IEnumerator E_LoadInit () {
        FlagManager.SetFlag(4, false);
        ScriptManager.EventCall(7);
        yield return null;
        while (!FlagManager.GetFlag(4)) yield return null;
        // Once flag 4 is set, the window, the RKA_SC_TKOR_D scene and U1BGMM5 left over from
        // E_INIT are torn down.
        Common.WindowGeneric<int>.CloseB();
        yield return null;

        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_TKOR_D");

        BGMManager.Get("U1BGMP").BGM_Stop();
        BGMManager.Get("U1BGMM5").BGM_Stop();
        BGMManager.Get("U1BGMM5").Close();
        BGMManager.Close("U1BGMM5");
        // The curtain closes before the next slot starts, so that slot begins behind a closed
        // screen.
        SystemWindowManager.CurtainCloseB();
        yield return null;

        // Slot 11 is registered to OnAir_14 in Awake.
        ScriptManager.ExecFunc(11);
        yield return null;
    }

    /// <summary>
    /// Opens the desktop and shows the received mail. It opens mail events 60 and 61 in order,
    /// waiting for each to end, and speaks a line. It then opens memo event 62, speaks a closing
    /// line and sets flag 0.
    /// </summary>
    IEnumerator E_M_3()
    {
        yield return null;
        DesktopManager.OpenB();
        yield return null;

        // Auto display is switched on before the mail count is set and the mail window is opened.
        // It is switched off again before RMailCloseB.
        DesktopManager.SetRMailAutoDispFlag(true);
        DesktopManager.SetReceiveRMailNum(3);
        DesktopManager.RMailDblClickB();
        yield return null;

        // One frame passes after DblClick before GetEventState(60) is first polled. The loop then
        // holds until event 60 stops reporting as running, and only then is 61 opened.
        MailManager.DblClick(60);
        yield return null;
        while (ScriptManager.GetEventState(60))
        {
            yield return null;
        }
        MailManager.DblClick(61);
        yield return null;

        while (ScriptManager.GetEventState(61))
        {
            yield return null;
        }
        // The default size is restored before speaking, since the memo step below changes the
        // maximum size.
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S04T030_0000");
        yield return null;

        DesktopManager.SetRMailAutoDispFlag(false);
        DesktopManager.RMailCloseB();
        yield return null;

        DesktopManager.OpenB();
        yield return null;

        // The wait on Closed lets the mailer shut first. The speech window is then enlarged to 280
        // by 338 while event 62 is still running.
        DesktopManager.MemoDblClickB(62, false);
        yield return null;
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        while (ScriptManager.GetEventState(62))
        {
            yield return null;
        }

        // The desktop is reopened after event 62 ends, because the memo step closed the mailer.
        DesktopManager.OpenB();
        yield return null;

        // The default maximum size replaces the 280 by 338 size set for event 62 before the next
        // line is spoken.
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S04T040_0000");
        yield return null;

        // Setting flag 0 marks the end of this sequence. E_INIT clears it at the start of the
        // chapter.
        FlagManager.SetFlag(0, true);
        DesktopManager.Close();
        yield return null;
    }
}
