/*
 * Scripted story beats for one chapter, each a Unity coroutine that checks flag 0 as a progress
 * counter on entry and writes the next value on exit. A matching beat blocks menu input and raises
 * flag 9. It then runs event 54 and opens the VS_HAN_VOICE visual scene at a given animation
 * index. It plays a voice sound effect and waits for it to end, runs event 55, then clears flag 9,
 * advances the counter and restores input. The beats must be called in counter order, since a call
 * whose value does not match does nothing to the counter.
 */
using System.Collections;
using UnityEngine;

public partial class ParScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Runs only while flag 0 is -1; on a mismatch the iterator finishes on its first MoveNext
    /// without yielding, so a caller waiting on it resumes in the same frame.
    /// </summary>
    private IEnumerator HanVoiceStart()
    {
        if (FlagManager.GetValue(0) == -1)
        {
            // Input stays disabled for the whole sequence and is re-enabled only at the end, so
            // every step below runs without player actions in between.
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(54);
            // Polls once per frame until event 54 reports it is no longer running; the visual
            // scene is set up only after that.
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            // Animation index 1 is paired with voice XA_KOE02 here; each later beat uses its own
            // index and voice pair.
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 1);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE02", 1f, 1f);
            // Waiting on IsPlaySE keeps event 55 from starting while the voice is still playing.
            while (SoundPlayer.IsPlaySE("XA_KOE02"))
            {
                yield return null;
            }
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            // Counter goes from -1 to 0, which is the value HanVoiceStage0 requires.
            FlagManager.SetValue(0, 0);
            // Shows view-point symbol 4; HanVoiceStage0 later hides it and shows 5, and
            // HanVoiceStage2 moves the marker on to 6.
            SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
    }

    private IEnumerator HanVoiceStage0()
    {
        // Also requires camera direction 0, so a call with the camera facing elsewhere is a no-op
        // and the counter stays at 0 for a later call.
        if (FlagManager.GetValue(0) == 0 && SolneVik.Window3DGeneric<int>.GetCameraDirection() == 0)
        {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 2);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE03", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE03"))
            {
                yield return null;
            }
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            // Counter 0 becomes 1, which unlocks HanVoiceStage1.
            FlagManager.SetValue(0, 1);
            SilverMenu.Menu.SetViewPointSymbolDisp(4, 0);
            SilverMenu.Menu.SetViewPointSymbolDisp(5, 1);
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
    }

    private IEnumerator HanVoiceStage1()
    {
        // Same sequence with animation 13 and XA_KOE14; it changes no view-point symbols.
        if (FlagManager.GetValue(0) == 1)
        {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 13);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE14", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE14"))
            {
                yield return null;
            }
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            // Counter 1 becomes 2, unlocking HanVoiceStage2.
            FlagManager.SetValue(0, 2);
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
    }

    /// <summary>
    /// Plays two voice lines back to back, each wrapped in its own event 54 and event 55 pair.
    /// </summary>
    private IEnumerator HanVoiceStage2()
    {
        if (FlagManager.GetValue(0) == 2)
        {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 3);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE04", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE04"))
            {
                yield return null;
            }
            // Flag 9 is cleared before the first event 55 and raised only before the second, the
            // reverse of the single-voice beats; HanVoiceStage6 and StunGunStage use the same
            // order.
            FlagManager.SetValue(9, 0);
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            // The second line reuses the HanVoiceStage0 pair, animation 2 with XA_KOE03.
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 2);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE03", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE03"))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            // Counter 2 becomes 3, and the view-point marker moves from symbol 5 to 6.
            FlagManager.SetValue(0, 3);
            SilverMenu.Menu.SetViewPointSymbolDisp(5, 0);
            SilverMenu.Menu.SetViewPointSymbolDisp(6, 1);
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
    }

    /// <summary>
    /// Uses the same animation 4 and XA_KOE05 as HanVoiceStage3 and HanVoiceStage4, so only the
    /// counter differs; together they chain 3 to 4, 4 to 5 and 5 to 6.
    /// </summary>
    private IEnumerator HanVoiceStage5()
    {
        if (FlagManager.GetValue(0) == 5)
        {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 4);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE05", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE05"))
            {
                yield return null;
            }
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            // Counter 5 becomes 6, unlocking HanVoiceStage6.
            FlagManager.SetValue(0, 6);
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
    }

    private IEnumerator HanVoiceStage4()
    {
        if (FlagManager.GetValue(0) == 4)
        {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 4);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE05", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE05"))
            {
                yield return null;
            }
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            // Counter 4 becomes 5, unlocking HanVoiceStage5.
            FlagManager.SetValue(0, 5);
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
    }

    /// <summary>
    /// Two voice lines: animation 3 with XA_KOE04, then animation 12 with XA_KOE13.
    /// </summary>
    private IEnumerator HanVoiceStage6()
    {
        if (FlagManager.GetValue(0) == 6)
        {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 3);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE04", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE04"))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 12);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE13", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE13"))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            // Counter becomes 7, and symbol 6 is hidden with no new symbol shown.
            FlagManager.SetValue(0, 7);
            SilverMenu.Menu.SetViewPointSymbolDisp(6, 0);
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
    }

    private IEnumerator HanVoiceStage3()
    {
        if (FlagManager.GetValue(0) == 3)
        {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 4);
            // Uses Open rather than OpenB, unlike every other beat in this class.
            VisualSceneManager.Open("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE05", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE05"))
            {
                yield return null;
            }
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            // Counter 3 becomes 4, unlocking HanVoiceStage4.
            FlagManager.SetValue(0, 4);
            SilverMenu.Menu.OperateEnableB(null);
            yield return null;
        }
    }

    /// <summary>
    /// Unlike the numbered beats, input is re-enabled after the if block, so that part runs even
    /// when the gate fails. A call with the counter not at 8, or the camera not at viewpoint 8
    /// facing direction 0, still takes one frame and then calls OperateEnableB.
    /// </summary>
    private IEnumerator KnifeStage()
    {
        if (FlagManager.GetValue(0) == 8 && SolneVik.Window3DGeneric<int>.GetCameraViewpointIndex() == 8 && SolneVik.Window3DGeneric<int>.GetCameraDirection() == 0)
        {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            // The knife sound is not awaited, and model flag (0, 0) is set to false before event
            // 54 starts.
            SoundPlayer.PlayOnceSE("XA_KNIFE", 1f, 1f);
            SolneVik.Window3DGeneric<int>.MotionSetModelFlag(0, 0, false);
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 14);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE15", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE15"))
            {
                yield return null;
            }
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            // Counter 8 becomes 9, which is the value StunGunStage needs at the same viewpoint and
            // direction.
            FlagManager.SetValue(0, 9);
        }
        // These closing steps sit outside the gate, so on the success path input is disabled at
        // the start and enabled here.
        yield return null;
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    /// <summary>
    /// Gated like KnifeStage on viewpoint 8 and direction 0, but needs counter 9; like KnifeStage,
    /// it re-enables input whether or not the gate passes.
    /// </summary>
    private IEnumerator StunGunStage()
    {
        if (FlagManager.GetValue(0) == 9 && SolneVik.Window3DGeneric<int>.GetCameraViewpointIndex() == 8 && SolneVik.Window3DGeneric<int>.GetCameraDirection() == 0)
        {
            SilverMenu.Menu.OperateDisableB(null);
            yield return null;
            SoundPlayer.PlayOnceSE("XA_STANGUN", 1f, 1f);
            // Motion flag 1 is set to true right after the stun-gun sound starts and before the
            // first event runs.
            SolneVik.Window3DGeneric<int>.MotionSetFlag(1, true);
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 3);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE04", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE04"))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            // Between the two voice lines it shows symbol 9, calls SetAdvanceEnabled for PAR_GOMI,
            // plays camera track 0 and motion 2, and fires the lock sound without waiting for it.
            SilverMenu.Menu.SetViewPointSymbolDisp(9, 1);
            SolneVik.Window3DGeneric<int>.SetAdvanceEnabled("PAR_GOMI", 3, 1, 1);
            SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
            SolneVik.Window3DGeneric<int>.MotionPlay(2, 0, 1f);
            SoundPlayer.PlayOnceSE("XA_LOCK", 1f, 1f);
            SystemManager.TimeWait(180);
            yield return null;
            ScriptManager.EventCall(54);
            while (ScriptManager.GetEventState(54))
            {
                yield return null;
            }
            // The second line uses animation 5 and XA_KOE06, a pair no other beat here uses.
            VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 5);
            VisualSceneManager.OpenB("VS_HAN_VOICE");
            yield return null;
            SoundPlayer.PlayOnceSE("XA_KOE06", 1f, 1f);
            while (SoundPlayer.IsPlaySE("XA_KOE06"))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 1);
            ScriptManager.EventCall(55);
            while (ScriptManager.GetEventState(55))
            {
                yield return null;
            }
            FlagManager.SetValue(9, 0);
            // Puts the camera back at viewpoint 8, direction 0, the same position the gate checks,
            // after CameraPlay has run; the counter then becomes 10.
            SolneVik.Window3DGeneric<int>.CameraSetViewPoint(8, 0);
            FlagManager.SetValue(0, 10);
        }
        yield return null;
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    /// <summary>
    /// Closes and then reopens the curtain one frame apart; this coroutine waits for neither call
    /// beyond that single frame.
    /// </summary>
    private IEnumerator CurtainCloseOpen()
    {
        SystemWindowManager.CurtainCloseB();
        yield return null;
        SystemWindowManager.CurtainOpenB();
        yield return null;
    }

    /// <summary>
    /// Never completes, because each pass yields one frame. A caller that yields on it stays
    /// suspended until the coroutine is stopped or its GameObject is deactivated or destroyed.
    /// </summary>
    private IEnumerator WaitForever()
    {
        while (true)
        {
            yield return null;
        }
    }
}
