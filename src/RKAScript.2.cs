using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class RKAScript : MonoBehaviour, ISilverChapter {

    /// <summary>
    /// Registers the chapter's text, managers, colours, flags and numbered scene events. The
    /// numbers passed to AddFunc are the ids used by ExecFunc, EventCall, GetEventState and
    /// MailManager.DblClick, so changing one means updating every caller that uses it.
    /// </summary>
    private void Awake () {
        // Message text is loaded first so the events registered below can speak keys such as
        // "SRF_TK_S04T010_0000".
        MessageManager.LoadFromJson("RKAMessage");

        Instantiate(Resources.Load("Chapter/RKA_FaceManager", typeof(GameObject)) as GameObject);

        Instantiate(Resources.Load("Desktop/Mail/RKA_MailManager", typeof(GameObject)) as GameObject);
        // Set right after the mail manager prefab is instantiated, so the call reaches this
        // chapter's manager.
        MailManager.SetDifferenceNum(53);

        FilmWindowManager.SetFrameColor(new Color(0f, 0.47f, 0.11f, 255f));
        FilmWindowManager.SetLockonCursorColor(new Color(0.68f, 0.50f, 0.66f));
        // Flag storage is sized here. E_INIT writes values 0 to 3 and flags 0 to 3, and E_LoadInit
        // uses flag 4, so all of them must stay within these sizes.
        FlagManager.Init(6, 61);
        TELRIMEX.ColorManager.SetColor(new Color32(0, 120, 31, 255), new Color32(57, 132, 4, 255), new Color32(0, 125, 25, 255));
        Instantiate(Resources.Load("Chapter/PLAC_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);

        // Id 0 is the entry point that Launch runs.
        ScriptManager.AddFunc(E_INIT, 0);
        ScriptManager.AddFunc(E_LoadInit, 1);

        ScriptManager.AddFunc(E_C_PC, 2);
        ScriptManager.AddFunc(E_C_KAME, 3);
        ScriptManager.AddFunc(E_C_WIN, 4);
        ScriptManager.AddFunc(E_C_TEL, 5);
        ScriptManager.AddFunc(E_MAILVIEW, 6);
        ScriptManager.AddFunc(E_MAILVIEW2, 7);

        ScriptManager.AddFunc(E_1_1, 8);
        ScriptManager.AddFunc(E_1_1_PC, 9);
        ScriptManager.AddFunc(E_1_1_E, 10);
        ScriptManager.AddFunc(E_1_2, 11);
        ScriptManager.AddFunc(E_1_3, 12);
        ScriptManager.AddFunc(E_1_4, 13);
        ScriptManager.AddFunc(E_1_5, 14);
        ScriptManager.AddFunc(E_1_6, 15);

        ScriptManager.AddFunc(E_2_1, 16);
        ScriptManager.AddFunc(E_2_1_PC, 17);
        ScriptManager.AddFunc(E_2_1_KAME, 18);
        ScriptManager.AddFunc(E_2_1_E, 19);
        ScriptManager.AddFunc(E_2_2, 20);
        ScriptManager.AddFunc(E_2_3, 21);

        ScriptManager.AddFunc(E_3_1, 22);
        ScriptManager.AddFunc(E_3_1_PC, 23);
        ScriptManager.AddFunc(E_3_1_E, 24);
        ScriptManager.AddFunc(E_3_2, 25);
        ScriptManager.AddFunc(E_3_3, 26);

        ScriptManager.AddFunc(E_4_1, 27);
        ScriptManager.AddFunc(E_4_1_PC, 28);
        ScriptManager.AddFunc(E_4_1_E, 29);

        ScriptManager.AddFunc(E_5_1, 30);
        ScriptManager.AddFunc(E_5_1_PC, 31);
        ScriptManager.AddFunc(E_5_1_E, 32);
        ScriptManager.AddFunc(E_5_2, 33);
        ScriptManager.AddFunc(E_5_3, 34);
        ScriptManager.AddFunc(E_5_3_PC, 35);
        ScriptManager.AddFunc(E_5_3_E, 36);

        ScriptManager.AddFunc(E_6_1, 37);
        ScriptManager.AddFunc(E_6_1_PC, 38);
        ScriptManager.AddFunc(E_6_1_E, 39);

        ScriptManager.AddFunc(E_7_1, 40);
        ScriptManager.AddFunc(E_7_1_PC, 41);
        ScriptManager.AddFunc(E_7_1_E, 42);
        ScriptManager.AddFunc(E_7_2, 43);
        ScriptManager.AddFunc(E_7_3, 44);

        ScriptManager.AddFunc(E_8_1, 45);
        ScriptManager.AddFunc(E_8_1_PC, 46);
        ScriptManager.AddFunc(E_8_1_TEL, 47);
        ScriptManager.AddFunc(E_8_1_E, 48);
        ScriptManager.AddFunc(E_8_2, 49);
        ScriptManager.AddFunc(E_8_3, 50);
        ScriptManager.AddFunc(E_8_4, 51);
        ScriptManager.AddFunc(E_8_4_PC, 52);
        ScriptManager.AddFunc(E_8_4_E, 53);
        ScriptManager.AddFunc(E_8_5, 54);
        ScriptManager.AddFunc(E_8_5_KAME, 55);
        ScriptManager.AddFunc(E_8_5_E, 56);
        ScriptManager.AddFunc(E_8_6, 57);
        ScriptManager.AddFunc(E_8_6_PC, 58);
        ScriptManager.AddFunc(E_8_6_E, 59);

        // Ids 60 to 100 are the mail and memo events. E_M_3 opens mail 60 and 61 by id and waits
        // on those same ids, so their order here matters.
        ScriptManager.AddFunc(E_M_1, 60);
        ScriptManager.AddFunc(E_M_2, 61);
        ScriptManager.AddFunc(E_M_3, 62);
        ScriptManager.AddFunc(E_M_4, 63);
        ScriptManager.AddFunc(E_M_5, 64);
        ScriptManager.AddFunc(E_M_6, 65);
        ScriptManager.AddFunc(E_M_7, 66);
        ScriptManager.AddFunc(E_M_8, 67);
        ScriptManager.AddFunc(E_M_9, 68);
        ScriptManager.AddFunc(E_M_10, 69);
        ScriptManager.AddFunc(E_M_11, 70);
        ScriptManager.AddFunc(E_M_12, 71);
        ScriptManager.AddFunc(E_M_13, 72);
        ScriptManager.AddFunc(E_M_14, 73);
        ScriptManager.AddFunc(E_M_15, 74);
        ScriptManager.AddFunc(E_M_16, 75);
        ScriptManager.AddFunc(E_M_17, 76);
        ScriptManager.AddFunc(E_M_18, 77);
        ScriptManager.AddFunc(E_M_19, 78);
        ScriptManager.AddFunc(E_M_20, 79);
        ScriptManager.AddFunc(E_M_21, 80);
        ScriptManager.AddFunc(E_M_22, 81);
        ScriptManager.AddFunc(E_M_23, 82);
        ScriptManager.AddFunc(E_M_24, 83);
        ScriptManager.AddFunc(E_M_25, 84);
        ScriptManager.AddFunc(E_M_26, 85);
        ScriptManager.AddFunc(E_M_27, 86);
        ScriptManager.AddFunc(E_M_28, 87);
        ScriptManager.AddFunc(E_M_29, 88);
        ScriptManager.AddFunc(E_M_30, 89);
        ScriptManager.AddFunc(E_M_31, 90);
        ScriptManager.AddFunc(E_M_32, 91);
        ScriptManager.AddFunc(E_M_33, 92);
        ScriptManager.AddFunc(E_M_34, 93);
        ScriptManager.AddFunc(E_M_35, 94);
        ScriptManager.AddFunc(E_M_36, 95);
        ScriptManager.AddFunc(E_M_37, 96);
        ScriptManager.AddFunc(E_M_38, 97);
        ScriptManager.AddFunc(E_M_39, 98);
        ScriptManager.AddFunc(E_M_40, 99);
        ScriptManager.AddFunc(E_M_41, 100);

        ScriptManager.AddFunc(E_C_1, 101);
        ScriptManager.AddFunc(E_C_2, 102);
        ScriptManager.AddFunc(E_C_3, 103);

        ScriptManager.AddFunc(E_SM_1, 104);
        ScriptManager.AddFunc(E_SM_2, 105);
        ScriptManager.AddFunc(E_SM_3, 106);
        ScriptManager.AddFunc(E_SM_4, 107);
        ScriptManager.AddFunc(E_SM_5, 108);
        ScriptManager.AddFunc(E_SM_6, 109);
        ScriptManager.AddFunc(E_SM_7, 110);
        ScriptManager.AddFunc(E_SM_8, 111);
        ScriptManager.AddFunc(E_SM_9, 112);
        ScriptManager.AddFunc(E_TEL_SOUND, 113);
    }

    /// <summary>
    /// Starts the chapter by running event 0, E_INIT.
    /// </summary>
    public void Launch()
    {
        ScriptManager.ExecFunc(0);
    }
	/// <summary>
	/// Opening cutscene. The two BGM tracks created here are left open on purpose: E_LoadInit stops
	/// and closes U1BGMM5 later, while U1BGMC is shut down at the end of this method.
	/// </summary>
	IEnumerator E_INIT () {
        SystemWindowManager.ScreenOut();
        yield return null;

        // Runs one frame after ScreenOut so the screen is already covered while the flags are
        // reset.
        SystemWindowManager.ScreenFadeOutIM();
        FlagManager.SetValue(0, 1);
        FlagManager.SetValue(1, 1);
        FlagManager.SetValue(2, 0);
        FlagManager.SetValue(3, 1);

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

        Common.WindowGeneric<int>.SetWH(288, 232);
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        SystemWindowManager.ScreenFadeInB();
        yield return null;

        // The camera field is set again one frame after CreateB, after the fade-in has started.
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        BGMManager.Create("U1BGMC");
        BGMManager.Get("U1BGMC").Open();
        BGMManager.Get("U1BGMM5").BGM_Play();
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0.0f);
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        JimakuManager.SetLocation("S1_1_1", "S1_1_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false);
        SolneVik.Window3DGeneric<int>.CameraPause(false);

        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;
        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);

        while (JimakuManager.CheckJimaku()) yield return null;
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;
        BGMManager.Get("U1BGMM5").FadeOut(60, 127);
        Common.WindowGeneric<int>.CloseB();

        yield return null;
        
        // The old 3D scene is destroyed before the next one is created. The two empty frames after
        // this give the new scene time to settle before CameraPlay.
        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_PSYCHO_D");
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_TKOR_D");
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);

        yield return null;
        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPlay(3, 0.0f);
        // Camera 3 starts paused and is held until the window has faded in; CameraPause(false)
        // further down releases it.
        SolneVik.Window3DGeneric<int>.CameraPause(true);
        Common.WindowGeneric<int>.SetWH(288, 232);
        Common.WindowGeneric<int>.FadeOut(1);
        yield return null;

        Common.WindowGeneric<int>.OpenB();
        yield return null;

        BGMManager.Get("U1BGMC").BGM_Play();
        VisualSceneManager.Create("VS01");
        // The face is disabled only for the first line, then set back to normal one frame later.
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

        VisualSceneManager.Destroy("VS01");
        SolneVik.Window3DGeneric<int>.CameraPlay(2, 0.0f);
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;
        BGMManager.Get("U1BGMC").FadeOut(120, 127);
        // Value 2 is set to 1 only at this point; E_INIT reset it to 0, so it marks that the
        // opening has played through.
        FlagManager.SetValue(2, 1);

        // The track is stopped, closed on its handle and then closed in the manager, in that
        // order, so that Get("U1BGMC") is not used after Close.
        BGMManager.Get("U1BGMC").BGM_Stop();
        BGMManager.Get("U1BGMC").Close();
        BGMManager.Close("U1BGMC");
        // The menu is re-enabled only after all cutscene audio has been shut down.
        SilverMenu.Menu.OperateEnableB(null);

        yield return null;
    }
	/// <summary>
	/// Loading handoff. It runs event 7 and waits for flag 4 to be set before tearing the scene
	/// down.
	/// </summary>
	IEnumerator E_LoadInit () {
        // Flag 4 is cleared before the call so that a true value left over from an earlier run
        // cannot end the wait below at once.
        FlagManager.SetFlag(4, false);
        ScriptManager.EventCall(7);
        yield return null;
        while (!FlagManager.GetFlag(4)) yield return null;
        Common.WindowGeneric<int>.CloseB();
        yield return null;

        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_TKOR_D");

        // Stops U1BGMP without closing it. Only U1BGMM5 is closed and removed here.
        BGMManager.Get("U1BGMP").BGM_Stop();
        BGMManager.Get("U1BGMM5").BGM_Stop();
        BGMManager.Get("U1BGMM5").Close();
        BGMManager.Close("U1BGMM5");
        SystemWindowManager.CurtainCloseB();
        yield return null;

        // Hands off to id 11, E_1_2, once the curtain has closed.
        ScriptManager.ExecFunc(11);
        yield return null;
    }

    /// <summary>
    /// Desktop scene: the player reads received mails 60 and 61, then memo 62, with a line of
    /// dialogue after each step.
    /// </summary>
    IEnumerator E_M_3()
    {
        yield return null;
        DesktopManager.OpenB();
        yield return null;

        DesktopManager.SetRMailAutoDispFlag(true);
        // The receive count and the auto-display flag are set before the mailer is opened.
        DesktopManager.SetReceiveRMailNum(3);
        DesktopManager.RMailDblClickB();
        yield return null;

        MailManager.DblClick(60);
        yield return null;
        // Waits until mail event 60 has ended before opening mail 61, so the two mails never
        // overlap.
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
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S04T030_0000");
        yield return null;

        // Auto-display is turned off before the mailer closes, so that reopening the desktop does
        // not show the mails again.
        DesktopManager.SetRMailAutoDispFlag(false);
        DesktopManager.RMailCloseB();
        yield return null;

        DesktopManager.OpenB();
        yield return null;

        DesktopManager.MemoDblClickB(62, false);
        yield return null;
        // The memo must wait until the mailer is fully closed. The window size set afterwards
        // applies only while the memo is shown.
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        while (ScriptManager.GetEventState(62))
        {
            yield return null;
        }

        DesktopManager.OpenB();
        yield return null;

        // The window is put back to its default size before the closing line is spoken.
        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S04T040_0000");
        yield return null;

        // Flag 0 is set only once every mail and the memo have been read, just before the desktop
        // closes.
        FlagManager.SetFlag(0, true);
        DesktopManager.Close();
        yield return null;
    }
}
