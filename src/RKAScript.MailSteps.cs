/*
 * Each private coroutine here shows one or more mail message keys through
 * MessageWindowManager.Speak and pauses one frame after each step with yield return null. The
 * variants that enable mail operation first read DesktopManager's auto-display flag. Only when
 * that flag is false do they call RMailOperateEnableB and wait one extra frame. No state is kept
 * in this class, and no method calls another, so each coroutine can run alone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

public partial class RKAScript : MonoBehaviour, ISilverChapter
{ 
    /// <summary>
    /// Speaks one key and then yields twice, so a caller that runs it as a coroutine resumes on the
    /// second frame after the call.
    /// </summary>
    private IEnumerator MailS4_0200() {
        MessageWindowManager.Speak("MAIL_S4_0200");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0210() {
        // The second argument is a one-element array holding a further key. What Speak does with
        // it is decided inside Speak.
        MessageWindowManager.Speak("MAIL_S4_0210", new []{"MAIL_S4_0215"});
        yield return null;
        // When the auto-display flag is true, nothing is enabled and the coroutine ends after two
        // frames. When it is false, operation is enabled and an extra yield makes it three frames.
        if (!DesktopManager.GetRMailAutoDispFlag()) {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        yield return null;
    }

    private IEnumerator MailS4_0220() {
        MessageWindowManager.Speak("MAIL_S4_0220");
        yield return null;
        // The gate has the same shape as in MailS4_0210, but only a single key is spoken here.
        if (!DesktopManager.GetRMailAutoDispFlag()) {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        yield return null;
    }

    private IEnumerator MailS4_0230() {
        MessageWindowManager.Speak("MAIL_S4_0230");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0240() {
        MessageWindowManager.Speak("MAIL_S4_0240");
        yield return null;
        // The second key is spoken one frame after the first. Nothing in this coroutine waits for
        // the first message to finish.
        MessageWindowManager.Speak("MAIL_S4_0245");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0250() {
        MessageWindowManager.Speak("MAIL_S4_0250");
        yield return null;
        // The same flag check applies here, so the run length depends on DesktopManager's state at
        // this moment and not at the start.
        if (!DesktopManager.GetRMailAutoDispFlag()) {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        yield return null;
    }

    private IEnumerator MailS4_0260() {
        MessageWindowManager.Speak("MAIL_S4_0260");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0270() {
        MessageWindowManager.Speak("MAIL_S4_0270");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0280() {
        MessageWindowManager.Speak("MAIL_S4_0280");
        yield return null;
        // With the flag false, this path yields three times: after Speak, after enabling, and once
        // at the end.
        if (!DesktopManager.GetRMailAutoDispFlag()) {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        yield return null;
    }

    private IEnumerator MailS4_0020() {
        // Six consecutive keys, ending in 0020 through 0025, are spoken one frame apart. Counting
        // the final yield, the coroutine spans seven frames.
        MessageWindowManager.Speak("MAIL_S4_0020");
        yield return null;
        MessageWindowManager.Speak("MAIL_S4_0021");
        yield return null;
        MessageWindowManager.Speak("MAIL_S4_0022");
        yield return null;
        MessageWindowManager.Speak("MAIL_S4_0023");
        yield return null;
        MessageWindowManager.Speak("MAIL_S4_0024");
        yield return null;
        MessageWindowManager.Speak("MAIL_S4_0025");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0290() {
        MessageWindowManager.Speak("MAIL_S4_0290");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0300() {
        MessageWindowManager.Speak("MAIL_S4_0300");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0310() {
        // Speaks two keys, ending in 0310 and 0315, a frame apart. The extra key is spoken as a
        // separate call rather than passed in an array as in MailS4_0210.
        MessageWindowManager.Speak("MAIL_S4_0310");
        yield return null;
        MessageWindowManager.Speak("MAIL_S4_0315");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0320() {
        MessageWindowManager.Speak("MAIL_S4_0320");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0330() {
        MessageWindowManager.Speak("MAIL_S4_0330");
        yield return null;
        // Gated enable again: RMailOperateEnableB is skipped whenever auto-display is on.
        if (!DesktopManager.GetRMailAutoDispFlag()) {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        yield return null;
    }

    private IEnumerator MailS4_0340() {
        MessageWindowManager.Speak("MAIL_S4_0340");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0350() {
        MessageWindowManager.Speak("MAIL_S4_0350");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0360() {
        MessageWindowManager.Speak("MAIL_S4_0360");
        yield return null;
        if (!DesktopManager.GetRMailAutoDispFlag()) {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        yield return null;
    }

    private IEnumerator MailS4_0370() {
        MessageWindowManager.Speak("MAIL_S4_0370");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0380() {
        MessageWindowManager.Speak("MAIL_S4_0380");
        yield return null;
        if (!DesktopManager.GetRMailAutoDispFlag()) {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        yield return null;
    }

    private IEnumerator MailS4_0030() {
        // Despite its lower number, this key is spoken in a coroutine of its own with the plain
        // two-yield pattern.
        MessageWindowManager.Speak("MAIL_S4_0030");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0390() {
        MessageWindowManager.Speak("MAIL_S4_0390");
        yield return null;
        yield return null;
    }

    private IEnumerator MailS4_0400() {
        MessageWindowManager.Speak("MAIL_S4_0400");
        yield return null;
        // This is the last gated variant. Like the others, it enables mail operation only when
        // auto-display is off, before its final frame.
        if (!DesktopManager.GetRMailAutoDispFlag()) {
            DesktopManager.RMailOperateEnableB();
            yield return null;
        }
        yield return null;
    }
}
