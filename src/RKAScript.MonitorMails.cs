/*
 * Coroutines for one chapter's scripted steps, with `yield return null` pausing each routine once
 * between steps so its runner can advance it later. The two unset-monitor routines choose a
 * telephone or window message from the `WatchingStartScript` stage and the
 * `WatchingProgramSuccess2` result, then hand the menu back. In one case, the telephone routine
 * instead plays a classroom event and ends the chapter. Location setup fades in, builds a
 * time-of-day scene and may start a telephone investigation event. The mail routines speak message
 * keys and, when the auto-display flag is off, re-enable mail operation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using SilverMenu;
using Common;
using SolneVik;

public partial class RKAScript : MonoBehaviour , ISilverChapter
{
    // 監視行動設定解除開始
    public IEnumerator UnsetActMonitorModeA_AI()
    {
        // The chalk-location line is spoken independently of the stage checks below, so one run
        // can speak both it and a stage message.
        if (FlagManager.GetFlag(FlagManager.ID.LocationChalk) == true)
        {
            MessageWindowManager.Speak("SRF_TK_TEL_00004");
            yield return null;
        }

        // `WatchingStartScript` is tested against each listed stage in turn and at most one branch
        // runs. A stage not listed speaks nothing. Within the earlier stages only a success value
        // of 1 speaks; any other value falls straight through to re-enabling the menu.
        if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_RF_1_1_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_TEL_1010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_KR_1_1_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_TEL_2010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_1_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_TEL_3010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_2_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_TEL_4010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_3_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_TEL_5010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_4_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_TEL_6010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_5_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_TEL_7010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_6_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                // `FreeExecute_2` splits a success of 1 at the last stage: 0 gives the normal
                // telephone reply, and any nonzero value runs the classroom event instead.
                if (FlagManager.GetValue(FlagManager.ID.FreeExecute_2) == 0)
                {
                    MessageWindowManager.Speak("SRF_TK_TEL_8010");
                    yield return null;
                }
                else
                {
                    // The event is started, then one yield passes before its state is first
                    // polled.
                    ScriptManager.EventCall((int)SilverEvent.TK.SECOND_CLASSROOM_03_00);
                    yield return null;

                    // Waits one pause per loop while the event state for this id still reads true.
                    while (ScriptManager.GetEventState((int)SilverEvent.TK.SECOND_CLASSROOM_03_00))
                    {
                        yield return null;
                    }

                    // Ends the chapter and leaves with `yield break`, so on this path the menu is
                    // never re-enabled below.
                    ScriptManager.ExecFunc((int)SilverEvent.Common.CHAPTER_END);
                    yield break;
                }
            }
            else if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 4)
            {
                // Success values 4, 5 and 6 all speak the same key. Values 2 and 3, or any other
                // value at this stage, speak nothing.
                MessageWindowManager.Speak("SRF_TK_TEL_8040");
                yield return null;
            }
            else if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 5)
            {
                MessageWindowManager.Speak("SRF_TK_TEL_8040");
                yield return null;
            }
            else if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 6)
            {
                MessageWindowManager.Speak("SRF_TK_TEL_8040");
                yield return null;
            }
        }

        // Reached on every path except the chapter-end branch, after any message spoken above.
        Menu.OperateEnableB(null);
        yield return null;

        yield break;
    }

    // 監視行動設定解除開始
    public IEnumerator UnsetActMonitorModeB_AI()
    {
        // Mirrors the telephone routine with window keys and the window-location flag. The last
        // stage has no `FreeExecute_2` split here, so a success of 1 speaks 8010 whatever that
        // flag holds.
        if (FlagManager.GetFlag(FlagManager.ID.LocationWindow) == true)
        {
            MessageWindowManager.Speak("SRF_TK_WIN_00004");
            yield return null;
        }

        if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_RF_1_1_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_WIN_1010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_KR_1_1_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_WIN_2010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_1_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_WIN_3010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_2_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_WIN_4010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_3_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_WIN_5010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_4_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_WIN_6010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_5_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_WIN_7010");
                yield return null;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_6_4010)
        {
            if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1)
            {
                MessageWindowManager.Speak("SRF_TK_WIN_8010");
                yield return null;
            }
            else if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 4)
            {
                MessageWindowManager.Speak("SRF_TK_WIN_8040");
                yield return null;
            }
            else if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 5)
            {
                MessageWindowManager.Speak("SRF_TK_WIN_8040");
                yield return null;
            }
            else if (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 6)
            {
                MessageWindowManager.Speak("SRF_TK_WIN_8040");
                yield return null;
            }
        }

        // As in the telephone routine, every path here ends by re-enabling the menu.
        Menu.OperateEnableB(null);
        yield return null;

        yield break;
    }

    // ノーマル開始
    public IEnumerator NormalBeginningA_AI()
    {
        // `Get` is called with the same key passed to `Create`, so the two strings have to stay
        // identical for the track that was just created to be opened.
        BGMManager.Create("U1BGMP");
        BGMManager.Get("U1BGMP").Open();

        // Starts the still-background function directly rather than through `EventCall`, and
        // nothing waits on it.
        ScriptManager.ExecFunc((int)SilverEvent.Common.BG_STILL_ST);

        yield return null;
    }

    // 場所設定
    public IEnumerator SetLocationImageA_AI()
    {
        // The fade-in gets its own pause before `ScreenIn` and the location labels are applied.
        SystemWindowManager.ScreenFadeIn();
        yield return null;

        SystemWindowManager.ScreenIn();
        // Four location label keys, passed in this order.
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");

        // The `LocationTime` value picks the scene key suffix: Morning gives _M, Noon gives _D,
        // Evening gives _E and Night gives _N. Any other value creates no scene but still reaches
        // the event check and the menu enabling. Apart from the key, all four branches run the
        // same steps.
        if (FlagManager.GetValue(FlagManager.ID.LocationTime) == (int)FlagManager.STATUS.Location_TIME_Morning)
        {
            // A pause follows creation so the scene exists before the camera field is set.
            Window3DGeneric<int>.CreateB("RKA_SC_TKOR_M");
            yield return null;

            Window3DGeneric<int>.CameraSetField((int)FlagManager.STATUS.FIELD_FRONT);

            // The window size is set to 288 by 232 in all four branches, between the camera field
            // and the view point.
            WindowGeneric<int>.SetWH(288, 232);
            yield return null;

            Window3DGeneric<int>.CameraSetViewPoint((int)FlagManager.STATUS.VIEW_NORMAL);

            // Opening comes last, after size and camera are configured, followed by one pause.
            WindowGeneric<int>.OpenB();
            yield return null;
        }
        else if (FlagManager.GetValue(FlagManager.ID.LocationTime) == (int)FlagManager.STATUS.Location_TIME_Noon)
        {
            Window3DGeneric<int>.CreateB("RKA_SC_TKOR_D");
            yield return null;

            Window3DGeneric<int>.CameraSetField((int)FlagManager.STATUS.FIELD_FRONT);

            WindowGeneric<int>.SetWH(288, 232);
            yield return null;

            Window3DGeneric<int>.CameraSetViewPoint((int)FlagManager.STATUS.VIEW_NORMAL);

            WindowGeneric<int>.OpenB();
            yield return null;
        }
        else if (FlagManager.GetValue(FlagManager.ID.LocationTime) == (int)FlagManager.STATUS.Location_TIME_Evening)
        {
            Window3DGeneric<int>.CreateB("RKA_SC_TKOR_E");
            yield return null;

            Window3DGeneric<int>.CameraSetField((int)FlagManager.STATUS.FIELD_FRONT);

            WindowGeneric<int>.SetWH(288, 232);
            yield return null;

            Window3DGeneric<int>.CameraSetViewPoint((int)FlagManager.STATUS.VIEW_NORMAL);

            WindowGeneric<int>.OpenB();
            yield return null;
        }
        else if (FlagManager.GetValue(FlagManager.ID.LocationTime) == (int)FlagManager.STATUS.Location_TIME_Night)
        {
            Window3DGeneric<int>.CreateB("RKA_SC_TKOR_N");
            yield return null;

            Window3DGeneric<int>.CameraSetField((int)FlagManager.STATUS.FIELD_FRONT);

            WindowGeneric<int>.SetWH(288, 232);
            yield return null;

            Window3DGeneric<int>.CameraSetViewPoint((int)FlagManager.STATUS.VIEW_NORMAL);

            WindowGeneric<int>.OpenB();
            yield return null;
        }

        // Same three conditions as the classroom branch of the telephone routine: stage `TYF_1_6`,
        // success 1 and `FreeExecute_2` nonzero. For example, with `FreeExecute_2` = 3 this block
        // runs, and with 0 it is skipped.
        if (
            (FlagManager.GetValue(FlagManager.ID.WatchingStartScript) == (int)FlagManager.STATUS.Watching_TYF_1_6_4010) &&
            (FlagManager.GetValue(FlagManager.ID.WatchingProgramSuccess2) == 1) && (FlagManager.GetValue(FlagManager.ID.FreeExecute_2) != 0)
           )
        {
            // `FreeExecute_1` is cleared before the investigation event is called. Unlike the
            // classroom event, this event is not waited on before the menu is enabled.
            FlagManager.SetFlag(FlagManager.ID.FreeExecute_1, false);
            ScriptManager.EventCall((int)SilverEvent.TK.INVESTIGATION_TEL);
        }

        // Runs whether or not the investigation event was started.
        Menu.OperateEnableB(null);
        yield return null;
        yield break;
    }

    // メールお兄ちゃん01
    public IEnumerator SetMailN1001_AI()
    {
        // Three message keys go to a single `Speak` call, followed by one pause.
        MessageWindowManager.Speak("MAIL_S4_0000", "MAIL_S4_0001", "MAIL_S4_0002");
        yield return null;

        // The empty branch means that with auto-display on nothing further happens. With it off,
        // mail operation is re-enabled and one extra pause follows.
        if (DesktopManager.GetRMailAutoDispFlag() == true)
        {
        }
        else
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }

        yield break;
    }

    // メールお兄ちゃん02
    public IEnumerator SetMailN1002_AI()
    {
        // After the message, a second pause is added before the routine ends.
        MessageWindowManager.Speak("MAIL_S4_0090");
        yield return null;

        yield return null;

        yield break;
    }

    // メール愛
    public IEnumerator SetMailN2_AI()
    {
        // Two separate `Speak` calls, each followed by its own pause, rather than one call with
        // two keys.
        MessageWindowManager.Speak("MAIL_S4_0100");
        yield return null;

        MessageWindowManager.Speak("MAIL_S4_0105");
        yield return null;

        yield return null;

        yield break;
    }

    // メール友人1
    public IEnumerator SetMailC1_AI()
    {
        MessageWindowManager.Speak("MAIL_S4_0110");
        yield return null;

        yield return null;

        yield break;
    }

    // メール妹
    public IEnumerator SetMailC2_AI()
    {
        // Two keys are spoken in one call, then the same auto-display check as the first mail
        // routine decides whether mail operation is re-enabled.
        MessageWindowManager.Speak("MAIL_S4_0120", "MAIL_S4_0125");
        yield return null;

        if (DesktopManager.GetRMailAutoDispFlag() == true)
        {
        }
        else
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }

        yield return null;

        yield break;
    }

    // メール妹02
    public IEnumerator SetMailC2_01_AI()
    {
        // Same pattern as the other two-message routine: two calls and three pauses in all.
        MessageWindowManager.Speak("MAIL_S4_0130");
        yield return null;

        MessageWindowManager.Speak("MAIL_S4_0135");
        yield return null;

        yield return null;

        yield break;
    }

    // メール友人2
    public IEnumerator SetMailC3_01_AI()
    {
        MessageWindowManager.Speak("MAIL_S4_0140");
        yield return null;

        yield return null;

        yield break;
    }

    // メール妹03
    public IEnumerator SetMailC2_02_AI()
    {
        // A single key is spoken, then the auto-display check, then one final pause whichever
        // branch ran.
        MessageWindowManager.Speak("MAIL_S4_0150");
        yield return null;

        if (DesktopManager.GetRMailAutoDispFlag() == true)
        {
        }
        else
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }

        yield return null;

        yield break;
    }

    // メール級友1
    public IEnumerator SetMailC3_AI()
    {
        // One message followed by two pauses, the same shape as the other single-key mail
        // routines.
        MessageWindowManager.Speak("MAIL_S4_0160");
        yield return null;

        yield return null;

        yield break;
    }

    // 先輩1
    public IEnumerator SetMailC4_01_AI()
    {
        MessageWindowManager.Speak("MAIL_S4_0170");
        yield return null;

        yield return null;

        yield break;
    }

    // 級友2
    public IEnumerator SetMailC3_02_AI()
    {
        MessageWindowManager.Speak("MAIL_S4_0180");
        yield return null;

        yield return null;

        yield break;
    }

    // メールお兄ちゃん01
    public IEnumerator SetMailN1_AI()
    {
        // Same structure as `SetMailN1001_AI` but with the 0010 to 0012 keys, plus one extra pause
        // at the end.
        MessageWindowManager.Speak("MAIL_S4_0010", "MAIL_S4_0011", "MAIL_S4_0012");
        yield return null;

        if (DesktopManager.GetRMailAutoDispFlag() == true)
        {
        }
        else
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }

        yield return null;

        yield break;
    }

    // メール友人1
    public IEnumerator SetMailC4_AI()
    {
        // One message and two pauses. There is no auto-display check, so mail operation is left as
        // it was.
        MessageWindowManager.Speak("MAIL_S4_0190");
        yield return null;

        yield return null;

        yield break;
    }
}
