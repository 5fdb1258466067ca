/*
 * Drives scripted talk steps as coroutines, each yielding single frames between calls to the
 * message window, the desktop mail view, background music and the flag store. Most subs speak one
 * or more text keys; the later ones also widen the message window to 280 by 338 and set it back to
 * its default size at the end. Mail operation is enabled only while the mail auto display flag is
 * off. TALK_INNERIN011Sub and TALK_EX006Sub close out the mail sequence and set flag 4, which is
 * the condition that ends the phone ringing loop in TALK_CALL001Sub.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class RKAScript : MonoBehaviour, ISilverChapter
{
    private IEnumerator TALK_INNERSYS007Sub()
    {
        MessageWindowManager.Speak("MAIL_S4_0040");
        yield return null;
        yield return null;
    }

    private IEnumerator TALK_INNERSYS008Sub()
    {
        MessageWindowManager.Speak("MAIL_S4_0050");
        yield return null;
        yield return null;
    }

    private IEnumerator TALK_INNERSYS009Sub()
    {
        MessageWindowManager.Speak("MAIL_S4_0060");
        yield return null;
        // When auto display is on, the sub waits one more frame and returns without enabling mail
        // operation.
        if (DesktopManager.GetRMailAutoDispFlag())
        {
            yield return null;
            yield break;
        }
        DesktopManager.RMailOperateEnableB();
        yield return null;
        yield return null;
    }

    private IEnumerator TALK_INNERSYS010Sub()
    {
        MessageWindowManager.Speak("MAIL_S4_0070");
        yield return null;
        yield return null;
    }

    private IEnumerator TALK_START12Sub()
    {
        // The extra keys are passed in an array alongside the main key.
        MessageWindowManager.Speak("MAIL_S4_0080", new string[] { "MAIL_S4_0085" });
        yield return null;
        if (DesktopManager.GetRMailAutoDispFlag())
        {
            yield return null;
            yield break;
        }
        DesktopManager.RMailOperateEnableB();
        yield return null;
        yield return null;
    }

    private IEnumerator TALK_INNERIN011Sub()
    {
        // Fades one track out and another in with the same arguments, so the music changes while
        // the desktop opens.
        BGMManager.Get("U1BGMM5").FadeOut(120, 127);
        BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        DesktopManager.OpenB();
        yield return null;
        // Auto display is turned off before the double-click, so while it stays off the mail subs
        // that check this flag take the branch that enables operation.
        DesktopManager.SetRMailAutoDispFlag(false);
        DesktopManager.RMailDblClickB();
        yield return null;
        // Operation is enabled and then disabled on the following frame, leaving the mail view
        // locked before the screen goes out.
        DesktopManager.RMailOperateEnableB();
        yield return null;
        DesktopManager.RMailOperateDisable();
        yield return null;
        // Puts back the size widened at the start, after the mail steps have run at the larger
        // size.
        MessageWindowManager.SetSrfWinDefMaxSize();
        SystemWindowManager.ScreenOut();
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        SystemManager.TimeWait(30);
        yield return null;
        // Setting flag 4 ends the outer loop in TALK_CALL001Sub, which stops the phone from
        // ringing again.
        FlagManager.SetFlag(4, true);
        yield return null;
        yield break;
    }

    /// <summary>
    /// Runs the same closing steps as TALK_INNERIN011Sub, without the music change at the start.
    /// </summary>
    private IEnumerator TALK_EX006Sub()
    {
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        DesktopManager.OpenB();
        yield return null;
        DesktopManager.SetRMailAutoDispFlag(false);
        DesktopManager.RMailDblClickB();
        yield return null;
        DesktopManager.RMailOperateEnableB();
        yield return null;
        DesktopManager.RMailOperateDisable();
        yield return null;
        MessageWindowManager.SetSrfWinDefMaxSize();
        SystemWindowManager.ScreenOut();
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        SystemManager.TimeWait(30);
        yield return null;
        FlagManager.SetFlag(4, true);
        yield return null;
        yield break;
    }

    private IEnumerator TALK_110110010Sub()
    {
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        MessageWindowManager.Speak("SMAIL_S4_0000");
        yield return null;
        // The resize at the start and the reset at the end bracket the spoken text, so the reset
        // runs on both branches.
        if (!DesktopManager.GetRMailAutoDispFlag())
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        MessageWindowManager.SetSrfWinDefMaxSize();
        yield return null;
    }

    private IEnumerator TALK_110110020Sub()
    {
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        MessageWindowManager.Speak("SMAIL_S4_0010");
        yield return null;
        // Like the sibling methods, this enables mail operation only when auto display is off.
        if (!DesktopManager.GetRMailAutoDispFlag())
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        MessageWindowManager.SetSrfWinDefMaxSize();
        yield return null;
    }

    private IEnumerator TALK_110110030Sub()
    {
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        MessageWindowManager.Speak("SMAIL_S4_0020");
        yield return null;
        if (!DesktopManager.GetRMailAutoDispFlag())
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        MessageWindowManager.SetSrfWinDefMaxSize();
        yield return null;
    }

    private IEnumerator TALK_110110040Sub()
    {
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        MessageWindowManager.Speak("SMAIL_S4_0030");
        yield return null;
        if (!DesktopManager.GetRMailAutoDispFlag())
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        MessageWindowManager.SetSrfWinDefMaxSize();
        yield return null;
    }

    private IEnumerator TALK_110110050Sub()
    {
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        MessageWindowManager.Speak("SMAIL_S4_0040");
        yield return null;
        if (!DesktopManager.GetRMailAutoDispFlag())
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        MessageWindowManager.SetSrfWinDefMaxSize();
        yield return null;
    }

    private IEnumerator TALK_110110060Sub()
    {
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        MessageWindowManager.Speak("SMAIL_S4_0050");
        yield return null;
        if (!DesktopManager.GetRMailAutoDispFlag())
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        MessageWindowManager.SetSrfWinDefMaxSize();
        yield return null;
    }

    private IEnumerator TALK_120Sub()
    {
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        MessageWindowManager.Speak("SMAIL_S4_0060");
        yield return null;
        if (!DesktopManager.GetRMailAutoDispFlag())
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        MessageWindowManager.SetSrfWinDefMaxSize();
        yield return null;
    }

    private IEnumerator TALK_EX008Sub()
    {
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        MessageWindowManager.Speak("SMAIL_S4_0070", new string[] { "SMAIL_S4_0075", "SMAIL_S4_0076" });
        yield return null;
        if (!DesktopManager.GetRMailAutoDispFlag())
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        MessageWindowManager.SetSrfWinDefMaxSize();
        yield return null;
    }

    private IEnumerator TALK_EX012Sub()
    {
        MessageWindowManager.SetSrfWinMaxSize(280, 338);
        MessageWindowManager.Speak("SMAIL_S4_0080");
        yield return null;
        if (!DesktopManager.GetRMailAutoDispFlag())
        {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        MessageWindowManager.SetSrfWinDefMaxSize();
        yield return null;
    }

    private IEnumerator TALK_CALL001Sub()
    {
        // Time.time is used to measure the total ringing time in seconds, which is independent of
        // the frame-based counters below.
        float startTime = Time.time;
        // Flag 5 stays set for as long as the ringing loop runs and is cleared after it ends.
        FlagManager.SetFlag(5, true);
        // Flag 4 is checked only once per full cycle, so after it is set, the current ring and
        // silence phases still run to completion.
        while (!FlagManager.GetFlag(4))
        {
            SoundPlayer.PlayOnceSE("SE_TEL_RING", 1f, 1f);
            // Value slot 6 counts frames and is reset before each phase: 60 frames of ringing,
            // then 120 frames of silence, 180 frames per cycle, about 3 seconds at 60 frames per
            // second.
            FlagManager.SetValue(6, 0);
            while (FlagManager.GetValue(6) < 60)
            {
                FlagManager.SetValue(6, FlagManager.GetValue(6) + 1);
                yield return null;
            }
            SoundPlayer.StopSE("SE_TEL_RING");
            FlagManager.SetValue(6, 0);
            while (FlagManager.GetValue(6) < 120)
            {
                FlagManager.SetValue(6, FlagManager.GetValue(6) + 1);
                yield return null;
            }
        }
        SoundPlayer.StopSE("SE_TEL_RING");
        FlagManager.SetFlag(5, false);
        // For example, a start at 10.0 and an end at 75.0 gives 65, which unlocks the achievement;
        // exactly 60 does not.
        if (Time.time - startTime > 60f)
        {
            // The achievement is identified by the name of its enum member, passed as a string.
            SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_TELEPHONE_1MINUTE.ToString());
        }
        yield return null;
    }
}
