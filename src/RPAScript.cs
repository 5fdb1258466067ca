/*
 * Sets up the RPA chapter and answers its contacts. Awake loads the chapter's messages and
 * prefabs, sizes the flag storage and fills ScriptManager's table, which maps RPAConst event
 * numbers to coroutines; Launch relies on that table to start the story by number. The computer,
 * SUI and TEL contact routines read the story position from L_STORY_CHAPTER, L_STORY_SCENES,
 * L_STORY_DAY and L_STORY_TIME. For each position they either start an event and poll until it
 * ends, or hand control to one and stop at once. Noise reads only FlagManager slots, so whatever
 * writes LV_NOISE_FLAG and LV_NOISE_CNT steers it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;

public partial class RPAScript : MonoBehaviour, ISilverChapter {

    /// <summary>
    /// Loads the chapter's message data and managers, sizes the flag storage by RPAConst and
    /// registers each routine under its RPAConst event number.
    /// </summary>
    private void Awake() {
        MessageManager.LoadFromJson("RPAMessage");
        Instantiate(Resources.Load("Chapter/RPA_FaceManager", typeof(GameObject)) as GameObject);
        Instantiate(Resources.Load("Desktop/Mail/RPA_MailManager", typeof(GameObject)) as GameObject);
        MailManager.SetDifferenceNum(RPAConst.D_NUM);
        Instantiate(Resources.Load("Chapter/PLAC_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
        // Inside RPAScript the name FlagManager resolves to the nested class below, so this Init
        // is the one it inherits from global::FlagManager. It runs before any routine is
        // registered, and Noise and the contact routines later read and write the slots it sizes.
        FlagManager.Init(RPAConst.FLAG_NUM, RPAConst.VALUE_NUM);

        ScriptManager.AddFunc(Start, RPAConst.EV_CONTACT_PC);
        ScriptManager.AddFunc(RPALogin, RPAConst.EV_CONTACT_SUI);
        ScriptManager.AddFunc(TELLogin, RPAConst.EV_CONTACT_TEL);
        ScriptManager.AddFunc(PlayBranchEvent, RPAConst.EV_CONTACT_WIN);
        // The mails, sent mails and memos that the desktop opens run under their own numbers.
        for (int mail = RPAConst.EV_SMAIL_1; mail <= RPAConst.EV_MAIL_43; mail++) {
            // The copy is needed because a lambda captures the for loop's variable, not its value.
            // Without the copy, every registered mail would run with the value mail holds once the
            // loop ends, which is one past EV_MAIL_43.
            int num = mail;
            // Each number in the range gets its own routine, so a range of 10 to 12 would register
            // three. If EV_SMAIL_1 were larger than EV_MAIL_43, nothing would be registered.
            ScriptManager.AddFunc(() => Mail(num), num);
        }
        ScriptManager.AddFunc(Noise, RPAConst.EV_NOISE);
        ScriptManager.AddFunc(OpeningSequence, RPAConst.EV_D01S01);
        ScriptManager.AddFunc(MailSequence, RPAConst.EV_D01S01_PC);
        ScriptManager.AddFunc(ClosingSequence, RPAConst.EV_D01S01_SUI);
        ScriptManager.AddFunc(DebugInitialize_0, RPAConst.EV_D01S02);
        ScriptManager.AddFunc(DebugInitialize_1, RPAConst.EV_D01S03);
        ScriptManager.AddFunc(TkoRoomMail, RPAConst.EV_D01S03_PC);
        ScriptManager.AddFunc(DebugInitialize_2, RPAConst.EV_D02S01);
        // Routines that take an argument are wrapped in parameterless lambdas so that
        // ScriptManager can store them, and each wrapped routine is entered with 0.
        ScriptManager.AddFunc(() => psycho(0), RPAConst.EV_D02S01_PC);
        ScriptManager.AddFunc(() => hakuStart(0), RPAConst.EV_D02S04_SUI);
        ScriptManager.AddFunc(() => hakuTalk(0), RPAConst.EV_D02S05);
        ScriptManager.AddFunc(() => rMail(0), RPAConst.EV_D02S05_PC);
        ScriptManager.AddFunc(() => bar(0), RPAConst.EV_D02S06);
        ScriptManager.AddFunc(ErList_KOUEN, RPAConst.EV_D03S02);
        ScriptManager.AddFunc(ErList_TAKOROOMN, RPAConst.EV_D03S03);
        ScriptManager.AddFunc(OnPsychoConnect, RPAConst.EV_D04S01);
        ScriptManager.AddFunc(OnInternetConnect, RPAConst.EV_D04S01_PC);
        ScriptManager.AddFunc(OnRMail, RPAConst.EV_D04S01_SUI);
        ScriptManager.AddFunc(OnTMail, RPAConst.EV_D04S01_TEL);
        ScriptManager.AddFunc(KouenRisou, RPAConst.EV_D04S02);
        ScriptManager.AddFunc(Psycho, RPAConst.EV_D04S03);
        ScriptManager.AddFunc(TKORoom, RPAConst.EV_D04S03_SUI);
        ScriptManager.AddFunc(HomeKatsuyo, RPAConst.EV_D04S03_TEL);
        ScriptManager.AddFunc(s03_KusabiRadioCall, RPAConst.EV_D12S01_TEL);
        ScriptManager.AddFunc(s03_322_108, RPAConst.EV_D12S02);
        ScriptManager.AddFunc(s03_322_111, RPAConst.EV_D12S03);
        ScriptManager.AddFunc(s03_322_112, RPAConst.EV_D12S04);
        ScriptManager.AddFunc(EX110, RPAConst.EV_D14S01_PC);
        ScriptManager.AddFunc(EX111, RPAConst.EV_D14S02);
        ScriptManager.AddFunc(EX112, RPAConst.EV_D14S03);
        ScriptManager.AddFunc(EX113, RPAConst.EV_D15S01);
        ScriptManager.AddFunc(TalkLine1, RPAConst.EV_D01S01_0SUI);
        ScriptManager.AddFunc(TalkLine2, RPAConst.EV_D01S01_0TEL);
        ScriptManager.AddFunc(TalkLine3, RPAConst.EV_D01S01_0WIN);
        ScriptManager.AddFunc(Monologue_0, RPAConst.EV_D02S01_0SUI);
        ScriptManager.AddFunc(Monologue_1, RPAConst.EV_D02S01_0TEL);
        ScriptManager.AddFunc(Monologue_2, RPAConst.EV_D02S01_0WIN);
        ScriptManager.AddFunc(() => hakuEvent(0), RPAConst.EV_D02S05_0SUI);
        ScriptManager.AddFunc(() => hakuEvent2(0), RPAConst.EV_D02S05_0TEL);
        ScriptManager.AddFunc(() => hakuEvent3(0), RPAConst.EV_D02S05_0WIN);
        ScriptManager.AddFunc(OnPsycho, RPAConst.EV_D04S01_0SUI);
        ScriptManager.AddFunc(OnPsycho2, RPAConst.EV_D04S01_0TEL);
        ScriptManager.AddFunc(OnPsycho3, RPAConst.EV_D04S01_0WIN);
        ScriptManager.AddFunc(EX978, RPAConst.EV_D15S01_0SUI);
        ScriptManager.AddFunc(EX979, RPAConst.EV_D15S01_0TEL);
        ScriptManager.AddFunc(EX980, RPAConst.EV_D15S01_0WIN);
        // Start (below) is the computer's routine, which ScriptManager runs: the script stays
        // disabled so that the engine does not also start it as the chapter loads.
        enabled = false;
    }

    /// <summary>
    /// Chapter entry point: starts the story at its first scene.
    /// </summary>
    public void Launch() {
        // Goes through the table built in Awake: EV_D01S01 was registered to OpeningSequence, so
        // that routine is what this call runs. Launch must therefore come after Awake.
        ScriptManager.ExecFunc(RPAConst.EV_D01S01);
    }

    // The names the contact and scene routines give to the flag and value slots, and the number of
    // each chapter whose track L_BGM_CHAPTER can name.
    class FlagManager : global::FlagManager
    {
        public static class Flag
        {
            public const int Central3DCameraArround = 0;
            public const int Central3DCameraLinear = 1;
            public const int Central3DCameraOneLoop = 2;
            public const int Central3DCameraLoop = 3;
        }

        public static class FLG
        {
            public const int FRAG_ORDER_VALUE = 0;
            public const int FRAG_ADVENTURE_39 = 1;
            public const int FRAG_ADVENTURE_40 = 2;
            public const int FRAG_ORDER_HAPPEN = 3;
            public const int FRAG_ADVENTURE_58 = 4;
        }

        /// <summary>
        /// Calls that pass an E_CHAPTER pick this overload, while calls that pass a FlagLabel keep
        /// reading the stored slots.
        /// </summary>
        public static int GetValue(E_CHAPTER chapter)
        {
            // Returns whatever number the chapter holds. Start compares it with the L_BGM_CHAPTER
            // slot, so a chapter track is chosen only when the slot holds exactly that number.
            return chapter.number;
        }
    }

    /// <summary>
    /// EV_NOISE: SE_DADADADA loops under the scenes until one sets LV_NOISE_FLAG to -1. Each pass
    /// lasts LV_NOISE_CNT frames, and LV_SE_VOICEID reads 0 during one pass and -1 during the next.
    /// </summary>
    IEnumerator Noise() {
        // Resetting to 0 first means a -1 left behind by an earlier run cannot stop this run
        // before its first pass.
        FlagManager.SetValue(RPAConst.LV_NOISE_FLAG, 0);
        SoundPlayer.PlayLoopSE("SE_DADADADA", 1f, 1f);
        while (FlagManager.GetValue(RPAConst.LV_NOISE_FLAG) != -1) {
            // Any negative value becomes 0 and any other value becomes -1. Starting from 0 the
            // passes read -1, 0, -1 and so on; starting from 5, the first pass already reads -1.
            FlagManager.SetValue(RPAConst.LV_SE_VOICEID, FlagManager.GetValue(RPAConst.LV_SE_VOICEID) < 0 ? 0 : -1);
            // frame runs from 0 through LV_NOISE_CNT inclusive, so a count of 3 yields four
            // frames. Both values are read again every frame, so a -1 ends the pass early and a
            // new count takes effect partway through a pass.
            for (int frame = 0; frame <= FlagManager.GetValue(RPAConst.LV_NOISE_CNT) && FlagManager.GetValue(RPAConst.LV_NOISE_FLAG) != -1; frame++) yield return null;
        }
        // Reached only once LV_NOISE_FLAG reads -1; until then the looping effect started above
        // keeps playing.
        SoundPlayer.StopSE("SE_DADADADA");
    }

    /// <summary>
    /// EV_SMAIL_1 to EV_MAIL_43: a mail, sent mail or memo opened on the desktop speaks its text.
    /// </summary>
    IEnumerator Mail(int mail) {
        // The key is the event number padded to three digits: 7 gives MAIL_007, 43 gives MAIL_043,
        // and 1234 would give MAIL_1234. Each registered number therefore maps to its own key.
        MessageWindowManager.Speak("MAIL_" + mail.ToString("000"));
        // The one yield makes the routine last a single frame after Speak is called.
        yield return null;
    }

    /// <summary>
    /// Computer contact routine. After the window and music set-up, it picks at most one event from
    /// the story position. Branches that use EventCall wait until the event's state clears, then
    /// fall through to the tail, which restores the window size, reopens the window and re-enables
    /// the menu. Branches that use ExecFunc end the coroutine at once, so the tail does not run for
    /// them. A position that matches no branch, such as chapter 3, runs only the tail.
    /// </summary>
    IEnumerator Start() {
        // When RF_HITORIGOTO is clear, the generic window is closed first. Every path that reaches
        // the tail opens it again with OpenB.
        if (!FlagManager.GetFlag(FlagLabel.RF_HITORIGOTO)) {
            Common.WindowGeneric<int>.CloseB();
            yield return null;
        }

        // The 280 by 340 limit stays in force until SetSrfWinDefMaxSize in the tail. The ExecFunc
        // branches end before that call, so for them the limit is left in place.
        MessageWindowManager.SetSrfWinMaxSize(280, 340);

        // RF_ASA takes precedence over the story position: when it is set, the chapter dispatch
        // below is skipped and only the desktop mail sequence runs before the tail.
        if (FlagManager.GetFlag(FlagLabel.RF_ASA)) {
            // L_BGM_CHAPTER, compared through the nested GetValue(E_CHAPTER) overload, decides
            // which chapter track fades out. If it matches none of E_3, E_1, E_5 and E_9, nothing
            // fades out, but U1BGMP still fades in.
            if (FlagManager.GetValue(FlagLabel.L_BGM_CHAPTER) == FlagManager.GetValue(E_CHAPTER.E_3))BGMManager.Get("U1BGMM4").FadeOut(120, 127);
            else if (FlagManager.GetValue(FlagLabel.L_BGM_CHAPTER) == FlagManager.GetValue(E_CHAPTER.E_1))BGMManager.Get("U1BGM").FadeOut(120, 127);
            else if (FlagManager.GetValue(FlagLabel.L_BGM_CHAPTER) == FlagManager.GetValue(E_CHAPTER.E_5))BGMManager.Get("U1BGM5").FadeOut(120, 127);
            else if (FlagManager.GetValue(FlagLabel.L_BGM_CHAPTER) == FlagManager.GetValue(E_CHAPTER.E_9))BGMManager.Get("U1BGM9").FadeOut(120, 127);

            BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);
            SystemManager.TimeWait(60);

            yield return null;
            // Only at chapter 2, scene 6, day 1, time 0 are the two minutely-event values set to 1
            // and one received RMail queued. This is done before the desktop opens.
            if (FlagManager.GetValue(FlagLabel.L_STORY_CHAPTER) == 2 && FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 6 && FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1 && FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 0) {
                FlagManager.SetValue(FlagLabel.L_MINUTELY_EVENT, 1);
                FlagManager.SetValue(FlagLabel.L_MINUTELY_EVENT_SRF_CHAT_37, 1);
                DesktopManager.SetReceiveRMailNum(1);
            }

            // The steps run one per frame. The desktop opens, RMail auto display is switched off,
            // the RMail is double-clicked, and then its operation is enabled and disabled again.
            // RMail operation is therefore left disabled when this branch reaches the tail.
            DesktopManager.OpenB();
            yield return null;
            DesktopManager.SetRMailAutoDispFlag(false);
            DesktopManager.RMailDblClickB();
            yield return null;
            DesktopManager.RMailOperateEnableB();
            yield return null;
            DesktopManager.RMailOperateDisable();
            yield return null;
            // Reverses the earlier swap: U1BGMP fades out, and the same L_BGM_CHAPTER test fades
            // the chapter track back in with the same 120 and 127 arguments.
            BGMManager.Get("U1BGMP").FadeOut(120, 127);

            if (FlagManager.GetValue(FlagLabel.L_BGM_CHAPTER) == FlagManager.GetValue(E_CHAPTER.E_3))BGMManager.Get("U1BGMM4").BGM_FadeIn(120, 127);
            else if (FlagManager.GetValue(FlagLabel.L_BGM_CHAPTER) == FlagManager.GetValue(E_CHAPTER.E_1))BGMManager.Get("U1BGM").BGM_FadeIn(120, 127);
            else if (FlagManager.GetValue(FlagLabel.L_BGM_CHAPTER) == FlagManager.GetValue(E_CHAPTER.E_5))BGMManager.Get("U1BGM5").BGM_FadeIn(120, 127);
            else if (FlagManager.GetValue(FlagLabel.L_BGM_CHAPTER) == FlagManager.GetValue(E_CHAPTER.E_9))BGMManager.Get("U1BGM9").BGM_FadeIn(120, 127);

            SystemManager.TimeWait(60);

            yield return null;
        }
        else if (FlagManager.GetValue(FlagLabel.L_STORY_CHAPTER) == 1) {
            //１章
            if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 1) {
                // In scene 1, day 1 runs its event and waits, while day 3 hands off with ExecFunc
                // and skips the tail. Any other day, such as 2, runs only the tail.
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C1S1D1_RPA);
                    // One frame passes before the first GetEventState poll. The loop then yields
                    // every frame for as long as the event reports itself active.
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S1D1_RPA)) yield return null;
                }
                else if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 3) {
                    ScriptManager.ExecFunc(EventLabel.EL_C1S1D3_RPA);
                    yield break;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 2) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.ExecFunc(EventLabel.EL_C1S2D1_RPA);
                    yield break;
                }

                // This is a separate if rather than an else-if, but day 1 has already ended the
                // coroutine above, so only days 4, 5 and 7 act here.
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 4) {
                    ScriptManager.EventCall(EventLabel.EL_C1S2D4_RPA);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S2D4_RPA)) yield return null;
                }
                else if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 5) {
                    ScriptManager.ExecFunc(EventLabel.EL_C1S2D5_RPA);
                    yield break;
                }
                else if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 7) {
                    ScriptManager.ExecFunc(EventLabel.EL_C1S2D7_RPA);
                    yield break;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 3) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.ExecFunc(EventLabel.EL_C1S3D1_RPA);
                    yield break;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 4) {
                // Scene 4 acts only at day 1, time 1. Day 1 at time 0, for example, runs just the
                // tail.
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1 && FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C1S4D1T1_RPA);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S4D1T1_RPA)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 5 && FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                // Scene 5 matches only on day 1. Time 0 and time 1 each hand off, and any other
                // time falls through to the tail.
                if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 0) {
                    ScriptManager.ExecFunc(EventLabel.EL_C1S5D1T0_RPA);
                    yield break;
                }

                if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 1) {
                    ScriptManager.ExecFunc(EventLabel.EL_C1S5D1T1_RPA);
                    yield break;
                }
            }
        }
        else if (FlagManager.GetValue(FlagLabel.L_STORY_CHAPTER) == 2) {
            //２章
            if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 1) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.ExecFunc(EventLabel.EL_C2S1D1_RPA);
                    yield break;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 2) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    // Time 0 runs the T0 event. Every other day-1 time, such as 2, runs
                    // EL_C2S2D1_RPA.
                    if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 0) {
                        ScriptManager.EventCall(EventLabel.EL_C2S2D1T0_RPA);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C2S2D1T0_RPA)) yield return null;
                    }
                    else {
                        ScriptManager.EventCall(EventLabel.EL_C2S2D1_RPA);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C2S2D1_RPA)) yield return null;
                    }
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 4) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.ExecFunc(EventLabel.EL_C2S4D1_RPA);
                    yield break;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 5) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.ExecFunc(EventLabel.EL_C2S5D1_RPA);
                    yield break;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 6) {
                // Scene 6 hands off only at day 1, time 3. Outside the RF_ASA branch, day 1 at
                // time 0 runs just the tail.
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1 && FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 3) {
                    ScriptManager.ExecFunc(EventLabel.EL_C2S6D1T3_RPA);
                    yield break;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 7 && FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                // Time 0 waits for its event and time 2 hands off. Times 1 and 3 run only the
                // tail.
                if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 0) {
                    ScriptManager.EventCall(EventLabel.EL_C2S7D1T0_RPA);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C2S7D1T0_RPA)) yield return null;
                }
                else if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 2) {
                    ScriptManager.ExecFunc(EventLabel.EL_C2S7D1T2_RPA);
                    yield break;
                }
            }
        }

        // Common tail, reached after any waited event, after the RF_ASA branch, and when no
        // position matched. It restores the default window size, reopens the generic window and
        // re-enables the menu, one frame apart.
        MessageWindowManager.SetSrfWinDefMaxSize();
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        SilverMenu.Menu.OperateEnableB();
        yield return null;
    }

    /// <summary>
    /// SUI contact routine, built like Start. A waited EventCall continues to the menu re-enable at
    /// the end, while an ExecFunc hand-off ends the routine without it.
    /// </summary>
    IEnumerator RPALogin() {
        // The check runs on every SUI contact, before RF_RIN is read, so it applies on the short
        // path too. While AddCommonValue returns 50 or more, each contact asks Steam to unlock
        // ACH_AKAMIMI again.
        if (SilverSaveLoad.SaveLoad.AddCommonValue() >= 50) {
            SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_AKAMIMI.ToString());
        }

        // RF_RIN replaces the whole story dispatch with the single line SRF_TK_SUI_00003, after
        // which the menu is re-enabled.
        if (FlagManager.GetFlag(FlagLabel.RF_RIN)) {
            MessageWindowManager.Speak("SRF_TK_SUI_00003");
            yield return null;
        }
        else if (FlagManager.GetValue(FlagLabel.L_STORY_CHAPTER) == 1) {
            //１章
            if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 1) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    // Time 1 hands off and skips the menu re-enable. Any other time at scene 1,
                    // day 1 runs the waited day-1 event.
                    if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 1) {
                        ScriptManager.ExecFunc(EventLabel.EL_C1S1D1T1_RPA_LOGIN);
                        yield break;
                    }

                    ScriptManager.EventCall(EventLabel.EL_C1S1D1_RPA_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S1D1_RPA_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 2) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C1S2D1_RPA_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S2D1_RPA_LOGIN)) yield return null;
                }
                else if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 4) {
                    // At day 4, time 1 hands off in the same way, and every other time waits on
                    // the generic day-4 event.
                    if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 1) {
                        ScriptManager.ExecFunc(EventLabel.EL_C1S2D4T1_RPA_LOGIN);
                        yield break;
                    }

                    ScriptManager.EventCall(EventLabel.EL_C1S2D4_RPA_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S2D4_RPA_LOGIN)) yield return null;
                }
                else if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 5) {
                    ScriptManager.EventCall(EventLabel.EL_C1S2D5_RPA_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S2D5_RPA_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 3) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C1S3D1_RPA_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S3D1_RPA_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 4) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    // Time 0 picks the T0 event and any other time picks the generic day-1 event.
                    // Day 3 hands off instead.
                    if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 0) {
                        ScriptManager.EventCall(EventLabel.EL_C1S4D1T0_RPA_LOGIN);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C1S4D1T0_RPA_LOGIN)) yield return null;
                    }
                    else {
                        ScriptManager.EventCall(EventLabel.EL_C1S4D1_RPA_LOGIN);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C1S4D1_RPA_LOGIN)) yield return null;
                    }
                }
                else if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 3) {
                    ScriptManager.ExecFunc(EventLabel.EL_C1S4D3_RPA_LOGIN);
                    yield break;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 5 && FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                // Scene 5 needs day 1 but ignores the time: every time runs this one event.
                ScriptManager.EventCall(EventLabel.EL_C1S5D1_RPA_LOGIN);
                yield return null;
                while (ScriptManager.GetEventState(EventLabel.EL_C1S5D1_RPA_LOGIN)) yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagLabel.L_STORY_CHAPTER) == 2) {
            //２章
            if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 1) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C2S1D1_RPA_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C2S1D1_RPA_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 2) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    // Time 2 hands off, and every other time waits on the generic event.
                    if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 2) {
                        ScriptManager.ExecFunc(EventLabel.EL_C2S2D1T2_RPA_LOGIN);
                        yield break;
                    }

                    ScriptManager.EventCall(EventLabel.EL_C2S2D1_RPA_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C2S2D1_RPA_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 4) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C2S4D1_RPA_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C2S4D1_RPA_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 5) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C2S5D1_RPA_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C2S5D1_RPA_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 6) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    // Times 0 and 2 share the generic event and time 1 has its own. Any other
                    // value, whether 3, 5 or a negative number, runs the T3 event.
                    if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 0 || FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 2) {
                        ScriptManager.EventCall(EventLabel.EL_C2S6D1_RPA_LOGIN);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C2S6D1_RPA_LOGIN)) yield return null;
                    }
                    else if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 1) {
                        ScriptManager.EventCall(EventLabel.EL_C2S6D1T1_RPA_LOGIN);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C2S6D1T1_RPA_LOGIN)) yield return null;
                    }
                    else {
                        ScriptManager.EventCall(EventLabel.EL_C2S6D1T3_RPA_LOGIN);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C2S6D1T3_RPA_LOGIN)) yield return null;
                    }
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 7 && FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                // Time 1 runs its own event; every other time, including 0 and 2, runs the generic
                // one.
                if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C2S7D1T1_RPA_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C2S7D1T1_RPA_LOGIN)) yield return null;
                }
                else {
                    ScriptManager.EventCall(EventLabel.EL_C2S7D1_RPA_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C2S7D1_RPA_LOGIN)) yield return null;
                }
            }
        }

        // Runs on every path except the ExecFunc hand-offs, including the RF_RIN path and
        // positions that matched nothing.
        SilverMenu.Menu.OperateEnableB();
        yield return null;
    }

    /// <summary>
    /// TEL contact routine with the same shape as RPALogin. It is gated by RF_TEL instead of RF_RIN
    /// and has no achievement check.
    /// </summary>
    IEnumerator TELLogin() {
        // When RF_TEL is set, SRF_TK_TEL_00003 is spoken and the whole dispatch is skipped.
        if (FlagManager.GetFlag(FlagLabel.RF_TEL)) {
            MessageWindowManager.Speak("SRF_TK_TEL_00003");
            yield return null;
        }
        else if (FlagManager.GetValue(FlagLabel.L_STORY_CHAPTER) == 1) {
            //１章
            if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 1) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C1S1D1_TEL_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S1D1_TEL_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 2) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C1S2D1_TEL_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S2D1_TEL_LOGIN)) yield return null;
                }
                else if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 4) {
                    ScriptManager.EventCall(EventLabel.EL_C1S2D4_TEL_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S2D4_TEL_LOGIN)) yield return null;
                }
                else if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 5) {
                    ScriptManager.EventCall(EventLabel.EL_C1S2D5_TEL_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S2D5_TEL_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 3) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C1S3D1_TEL_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S3D1_TEL_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 4) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    // This is the only hand-off in this routine: scene 4, day 1, time 2 ends it
                    // without re-enabling the menu. Other day-1 times wait on the generic event.
                    if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 2) {
                        ScriptManager.ExecFunc(EventLabel.EL_C1S4D1T2_TEL_LOGIN);
                        yield break;
                    }

                    ScriptManager.EventCall(EventLabel.EL_C1S4D1_TEL_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S4D1_TEL_LOGIN)) yield return null;
                }
                else if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 3) {
                    ScriptManager.EventCall(EventLabel.EL_C1S4D3_TEL_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C1S4D3_TEL_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 5 && FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                ScriptManager.EventCall(EventLabel.EL_C1S5D1_TEL_LOGIN);
                yield return null;
                while (ScriptManager.GetEventState(EventLabel.EL_C1S5D1_TEL_LOGIN)) yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagLabel.L_STORY_CHAPTER) == 2) {
            //２章
            if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 1) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C2S1D1_TEL_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C2S1D1_TEL_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 2) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    // Time 1 has its own event, and every other time uses the generic one.
                    if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 1) {
                        ScriptManager.EventCall(EventLabel.EL_C2S2D1T1_TEL_LOGIN);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C2S2D1T1_TEL_LOGIN)) yield return null;
                    }
                    else {
                        ScriptManager.EventCall(EventLabel.EL_C2S2D1_TEL_LOGIN);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C2S2D1_TEL_LOGIN)) yield return null;
                    }
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 4) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C2S4D1_TEL_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C2S4D1_TEL_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 5) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    ScriptManager.EventCall(EventLabel.EL_C2S5D1_TEL_LOGIN);
                    yield return null;
                    while (ScriptManager.GetEventState(EventLabel.EL_C2S5D1_TEL_LOGIN)) yield return null;
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 6) {
                if (FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                    // Time 2 and time 3 each have their own event. Any other time, such as 0 or 1,
                    // runs the generic one.
                    if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 2) {
                        ScriptManager.EventCall(EventLabel.EL_C2S6D1T2_TEL_LOGIN);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C2S6D1T2_TEL_LOGIN)) yield return null;
                    }
                    else if (FlagManager.GetValue(FlagLabel.L_STORY_TIME) == 3) {
                        ScriptManager.EventCall(EventLabel.EL_C2S6D1T3_TEL_LOGIN);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C2S6D1T3_TEL_LOGIN)) yield return null;
                    }
                    else {
                        ScriptManager.EventCall(EventLabel.EL_C2S6D1_TEL_LOGIN);
                        yield return null;
                        while (ScriptManager.GetEventState(EventLabel.EL_C2S6D1_TEL_LOGIN)) yield return null;
                    }
                }
            }
            else if (FlagManager.GetValue(FlagLabel.L_STORY_SCENES) == 7 && FlagManager.GetValue(FlagLabel.L_STORY_DAY) == 1) {
                // Scene 7 needs day 1 but ignores the time.
                ScriptManager.EventCall(EventLabel.EL_C2S7D1_TEL_LOGIN);
                yield return null;
                while (ScriptManager.GetEventState(EventLabel.EL_C2S7D1_TEL_LOGIN)) yield return null;
            }
        }

        // Reached after every branch except the scene 4, day 1, time 2 hand-off.
        SilverMenu.Menu.OperateEnableB();
        yield return null;
    }
}
