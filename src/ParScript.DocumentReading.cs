/*
 * Scripted event coroutines for one scene: a highway sequence that moves 3D models and cameras
 * frame by frame, and a chain of events that each play a paper sound and show a message before
 * recording progress in FlagManager values. Each of those events advances value 5 as an in-order
 * counter, ORs its own bit into value 4 and stores a viewpoint pair in values 7 and 8. It then
 * runs event 42, waits until that event's state turns false and re-enables the menu. Event 92
 * waits for all eight bits of value 4 and then plays a one-time camera sequence that ends at the
 * stored viewpoint. The highway loop is steered by the animNo field, which it moves from 1 to 2
 * and from 3 to -1 itself.
 */
using System.Collections;
using Common;
using SolneVik;
using UnityEngine;

public partial class ParScript : MonoBehaviour, ISilverChapter {
    /// <summary>
    /// Plays the item sound and closes window B, then ends without waiting a frame.
    /// </summary>
    private IEnumerator __ScriptLoadEvent_77() {
        SoundPlayer.PlayOnceSE("SE_ITEM_GET");
        Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();

        yield break;
    }

    /// <summary>
    /// Runs one iteration per frame for as long as animNo is non-negative. Camera 0 starts paused
    /// here, so the scene holds still until case 1 unpauses it.
    /// </summary>
    private IEnumerator Update() {
        Window3DGeneric<int>.CameraPlay(0);
        Window3DGeneric<int>.CameraPause(true);

        // Keys for the first motion, with frames at 60 per second. Only the last key's frame (400)
        // is used in this loop, where it ends case 1 after about 6.67 seconds.
        ModelAnimation.ModelAnimationKeyData[] firstKeys = new ModelAnimation.ModelAnimationKeyData[] {
            new ModelAnimation.ModelAnimationKeyData(0.0f, 11.75f, 0.0f, 0.0f,       0.0f, 0.0f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(38f, 14.25f, 0.0f, -25.5548f,   0.0f, -9.600001f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(60f, 17.36979f, 0.0f, -36.75198f, 0.0f, -17.19996f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(210f, 41.36041f, 0.0f, -85.55874f, 0.0f, -25.4f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(330f, 49.25f, 0.0f, -110.75f,   0.0f, 0.0f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(400f, 49.75f, 0.0f, -120.0f,    0.0f, 0.0f, 0.0f),
        };
        // Keys for the second motion. Its last frame, 1006, ends case 3 after about 16.77 seconds.
        ModelAnimation.ModelAnimationKeyData[] secondKeys = new ModelAnimation.ModelAnimationKeyData[] {
            new ModelAnimation.ModelAnimationKeyData(0.0f, 49.95f, 0.0f, -119.722f, 0.0f, 0.0f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(12f, 50.62511f, 0.0f, -124.4431f, 0.0f, -6.992348f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(40f, 52.15473f, 0.0f, -134.5392f, 0.0f, -9.293374f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(102f, 56.40669f, 0.0f, -158.7688f, 0.0f, -4.937619f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(152f, 58.04843f, 0.0f, -177.0961f, 0.0f, -108.4f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(194f, 62.7291f, 0.0f, -184.25f, 0.0f, -110.3f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(222f, 71.57475f, 0.0f, -186.2756f, 0.0f, -101.1f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(264f, 89.88062f, 0.0f, -183.7679f, 0.0f, -89.99999f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(488f, 226.9482f, 0.0f, -183.0239f, 0.0f, -90.02654f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(516f, 241.8089f, 0.0f, -182.9394f, 0.0f, -96.0f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(572f, 260.0887f, 0.0f, -182.2547f, 0.0f, -77.28103f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(628f, 276.2455f, 0.0f, -182.3228f, 0.0f, 32.55501f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(656f, 280.4918f, 0.0f, -186.0024f, 0.0f, 37.16695f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(678f, 280.483f, 0.0f, -192.25f, 0.0f, 23.2f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(726f, 279.3231f, 0.0f, -209.8802f, 0.0f, 1.785017f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(804f, 279.3f, 0.0f, -236.0f,   0.0f, -120.1f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(944f, 328.575f, 0.0f, -234.1f, 0.0f, -88.2f, 0.0f),
            new ModelAnimation.ModelAnimationKeyData(1006f, 338.0f, 0.0f, -234.1f,  0.0f, -88.2f, 0.0f),
        };
        ModelAnimation.ModelAnimationKeyData currentKey = new ModelAnimation.ModelAnimationKeyData(0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
        // Z offset of model (0,1). It begins one full loop length (18.25) behind zero.
        float  offsetZ = -18.25f;
        float elapsed = 0.0f;
        var   firstStarted = false;
        var   secondStarted = false;

        // animNo is read again on every frame, so it can be changed from outside while this runs.
        // Case 2 has no branch: the loop just yields each frame until animNo becomes 3 or goes
        // negative.
        while (animNo >= 0) {
            switch(animNo) {
                case 0:
                    // Moves 20 units per second. At 1/60 s per frame that is about 0.33 per frame,
                    // so one 18.25 loop takes about 0.91 s.
                    offsetZ += Time.deltaTime * 20f;

                    // Wraps the offset back by one loop length while keeping the overshoot, so the
                    // value stays in [-18.25, 0). For example 0.1 becomes -18.15.
                    if(offsetZ >= 0.0f) {
                        offsetZ -= 18.25f;
                    }

                    // Both model positions are written again on every frame of the idle loop.
                    Window3DGeneric<int>.MotionSetModelPos(1, 0, 11.75f, 0.0f, 0.0f);
                    Window3DGeneric<int>.MotionSetModelPos(0, 1, 0.0f, 0.0f, offsetZ);
                    break;
                case 1:
                // The model first finishes its current loop up to zero, so the switch from the
                // idle scroll to the keyed motion happens without a jump. elapsed stays at zero
                // until then.
                if (offsetZ < 0.0f) {
                        offsetZ += (Time.deltaTime * 20f);
                        currentKey = ModelAnimation.GetAnimData(firstKeys, 0.0f, true);
                        Window3DGeneric<int>.MotionSetModelPos(0, 1, 0.0f, 0.0f, offsetZ);
                        elapsed = 0.0f;
                    } else {
                        // Runs once: it snaps the offset to exactly 0, then unpauses camera 0 and
                        // starts motion (1,0) on the same frame.
                        if(!firstStarted) {
                            offsetZ  = 0.0f;
                            firstStarted = true;
                            elapsed  = 0.0f;
                            Window3DGeneric<int>.MotionSetModelPos(0, 1, 0.0f, 0.0f, 0.0f);
                            Window3DGeneric<int>.CameraPlay(0);
                            Window3DGeneric<int>.CameraPause(false);
                            Window3DGeneric<int>.MotionPlay(1, 0);
                        }

                        // The elapsed time is turned into frames at 60 per second and compared
                        // with the last key. Flag 7 and animNo 2 signal that the first part has
                        // finished.
                        if(elapsed * 60f > firstKeys[firstKeys.Length - 1].frame) {
                            FlagManager.SetFlag(7, true);
                            animNo = 2;
                        }

                        // elapsed is added to after the check, so the check on the first frame
                        // sees 0.
                        elapsed += Time.deltaTime;
                    }

                    break;
                // animNo 3 has to be set from outside the loop. The block below switches to camera
                // 1 and starts motion (1,1) only once.
                case 3:
                    if(!secondStarted) {
                        secondStarted = true;
                        Window3DGeneric<int>.CameraPlay(1);
                        elapsed = 0.0f;
                        Window3DGeneric<int>.MotionPlay(1, 1);
                    }

                    // Sets flag 7 again when the second motion ends, and -1 leaves the while loop,
                    // which ends the coroutine.
                    if(elapsed * 60f > secondKeys[secondKeys.Length - 1].frame) {
                        FlagManager.SetFlag(7, true);
                        animNo = -1;
                    }

                    elapsed += Time.deltaTime;
                    break;
            }

            // Yields one frame, so each pass of the switch runs once per rendered frame.
            yield return null;
        }
    }

    /// <summary>
    /// The car sequences PresidentRoomEvent starts on the highway: flag 7 and animNo are the
    /// channel between the two.
    /// </summary>
    private IEnumerator HighWayAnim() {
        // Each call makes a new iterator, so the whole sequence starts over from its camera setup
        // and its initial offset.
        return Update();
    }

    /// <summary>
    /// Starts the reading chain: value 5 is set to 1 whatever it held before.
    /// </summary>
    private IEnumerator __ScriptLoadEvent_85() {
        SoundPlayer.PlayOnceSE("SE_PAPER_OPEN");
        MessageWindowManager.Speak("MSG_S3P09S02_0046", new[] {"MSG_S3P09S02_0045"});
        yield return null;

        // Value 5 counts how many documents were read in order. Each later event sets it to its
        // own step only when it already holds the step before or its own step, and otherwise sets
        // it to 0.
        FlagManager.SetValue(5, 1);
        // Each event ORs its own bit into value 4: 1, 2, 4, 8, 16, 32, 64 and 128, which add up to
        // the 255 that event 92 checks for.
        FlagManager.SetValue(4, FlagManager.GetValue(4) | 1);
        // Values 7 and 8 are the viewpoint pair that event 92 later passes to CameraSetViewPoint.
        FlagManager.SetValue(7, 2);
        FlagManager.SetValue(8, 3);

        // Event 42 runs after the flags are written, so it sees the updated values.
        ScriptManager.EventCall(42);

        // Waits one frame at a time while event 42 reports that it is still active.
        while(ScriptManager.GetEventState(42)) {
            yield return null;
        }

        // The menu is enabled again only after event 42 has finished.
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    private IEnumerator __ScriptLoadEvent_86() {
        SoundPlayer.PlayOnceSE("SE_PAPER_OPEN");
        MessageWindowManager.Speak("MSG_S3P09S02_0050", new[] {"MSG_S3P09S02_0051", "MSG_S3P09S02_0052"});
        yield return null;

        // Counter step 2: for example a value of 1 (after event 85) or 2 (this event read again)
        // gives 2, while a value of 0 or 5 gives 0.
        if(FlagManager.GetValue(5) == 1 || FlagManager.GetValue(5) == 2) {
            FlagManager.SetValue(5, 2);
        } else {
            FlagManager.SetValue(5, 0);
        }
        FlagManager.SetValue(4, FlagManager.GetValue(4) | 2);
        FlagManager.SetValue(7, 4);
        FlagManager.SetValue(8, 3);

        ScriptManager.EventCall(42);

        while(ScriptManager.GetEventState(42)) {
            yield return null;
        }

        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    private IEnumerator __ScriptLoadEvent_87() {
        // The camera direction picks between two messages. Each branch has its own bit (4 or 8)
        // and its own counter step (3 or 4), so value 4 can only reach 255 after this event has
        // run with both directions.
        if (Window3DGeneric<int>.GetCameraDirection() == 3) {
            SoundPlayer.PlayOnceSE("SE_PAPER_OPEN");
            MessageWindowManager.Speak("MSG_S3P09S02_0060", new[] {"MSG_S3P09S02_0061"});
            yield return null;

            // Direction-3 branch: a counter of 2 or 3 becomes 3, and anything else resets it to 0.
            if(FlagManager.GetValue(5) == 2 || FlagManager.GetValue(5) == 3) {
                FlagManager.SetValue(5, 3);
            } else {
                FlagManager.SetValue(5, 0);
            }
            FlagManager.SetValue(4, FlagManager.GetValue(4) | 4);
            FlagManager.SetValue(7, 7);
            FlagManager.SetValue(8, 3);
        } else {
            SoundPlayer.PlayOnceSE("SE_PAPER_OPEN");
            MessageWindowManager.Speak("MSG_S3P09S02_0070", new[] {"MSG_S3P09S02_0071"});
            yield return null;

            // Other direction: this branch needs step 3 before it, so in order it comes after the
            // direction-3 branch.
            if(FlagManager.GetValue(5) == 3 || FlagManager.GetValue(5) == 4) {
                FlagManager.SetValue(5, 4);
            } else {
                FlagManager.SetValue(5, 0);
            }
            FlagManager.SetValue(4, FlagManager.GetValue(4) | 8);
            FlagManager.SetValue(7, 2);
            FlagManager.SetValue(8, 1);
        }

        ScriptManager.EventCall(42);

        while(ScriptManager.GetEventState(42)) {
            yield return null;
        }

        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    private IEnumerator __ScriptLoadEvent_88() {
        // Same split as event 87: direction 3 gives bit 16 and step 5, and any other direction
        // gives bit 32 and step 6.
        if(Window3DGeneric<int>.GetCameraDirection() == 3) {
            SoundPlayer.PlayOnceSE("SE_PAPER_OPEN");
            MessageWindowManager.Speak("MSG_S3P09S02_0080", new[] {"MSG_S3P09S02_0081"});
            yield return null;

            if(FlagManager.GetValue(5) == 4 || FlagManager.GetValue(5) == 5) {
                FlagManager.SetValue(5, 5);
            } else {
                FlagManager.SetValue(5, 0);
            }
            FlagManager.SetValue(4, FlagManager.GetValue(4) | 16);
            FlagManager.SetValue(7, 9);
            FlagManager.SetValue(8, 3);
        } else {
            SoundPlayer.PlayOnceSE("SE_PAPER_OPEN");
            MessageWindowManager.Speak("MSG_S3P09S02_0090", new[] {"MSG_S3P09S02_0091", "MSG_S3P09S02_0092"});
            yield return null;

            // Step 6 follows step 5, so in order the direction-3 branch above comes first.
            if(FlagManager.GetValue(5) == 5 || FlagManager.GetValue(5) == 6) {
                FlagManager.SetValue(5, 6);
            } else {
                FlagManager.SetValue(5, 0);
            }
            FlagManager.SetValue(4, FlagManager.GetValue(4) | 32);
            FlagManager.SetValue(7, 4);
            FlagManager.SetValue(8, 1);
        }

        ScriptManager.EventCall(42);

        while(ScriptManager.GetEventState(42)) {
            yield return null;
        }

        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    private IEnumerator __ScriptLoadEvent_89() {
        SoundPlayer.PlayOnceSE("SE_PAPER_OPEN");
        MessageWindowManager.Speak("MSG_S3P09S02_0100");
        yield return null;

        // Step 7 needs a counter of 6 or 7, and anything else resets it to 0.
        if(FlagManager.GetValue(5) == 6 || FlagManager.GetValue(5) == 7) {
            FlagManager.SetValue(5, 7);
        } else {
            FlagManager.SetValue(5, 0);
        }
        FlagManager.SetValue(4, FlagManager.GetValue(4) | 64);
        FlagManager.SetValue(7, 7);
        FlagManager.SetValue(8, 1);

        ScriptManager.EventCall(42);

        while(ScriptManager.GetEventState(42)) {
            yield return null;
        }

        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    private IEnumerator __ScriptLoadEvent_91() {
        SoundPlayer.PlayOnceSE("SE_PAPER_OPEN");
        MessageWindowManager.Speak("MSG_S3P09S02_0110");
        yield return null;

        // Last step of the counter: 7 or 8 becomes 8.
        if(FlagManager.GetValue(5) == 7 || FlagManager.GetValue(5) == 8) {
            FlagManager.SetValue(5, 8);
        } else {
            FlagManager.SetValue(5, 0);
        }
        FlagManager.SetValue(4, FlagManager.GetValue(4) | 128);
        FlagManager.SetValue(7, 9);
        FlagManager.SetValue(8, 1);

        ScriptManager.EventCall(42);

        while(ScriptManager.GetEventState(42)) {
            yield return null;
        }

        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    private IEnumerator __ScriptLoadEvent_92() {
        // The check needs an exact 255: all eight bits must be set and no higher bit may be set.
        if(FlagManager.GetValue(4) == 255) {
            // Flag 11 is set before the first yield, so the sequence plays at most once, even if
            // the event is triggered again while it is running.
            if(!FlagManager.GetFlag(11)) {
                FlagManager.SetFlag(11, true);
                FaceContact.SetStayViewPoint("KUSABI", -1);
                Common.WindowGeneric<int>.CloseB();
                yield return null;
                // Camera 0 is reset and paused while window B is closed. It is unpaused only after
                // OpenObstacle and a further wait.
                Window3DGeneric<int>.CameraPlay(0);
                Window3DGeneric<int>.CameraPause(true);
                SystemManager.TimeWait(30);
                yield return null;
                Common.WindowGeneric<int>.OpenB();
                yield return null;
                SystemManager.TimeWait(120);
                yield return null;
                SolneVik.Window3DGeneric<int>.OpenObstacle(0);
                SystemManager.TimeWait(60);
                yield return null;
                Window3DGeneric<int>.CameraPause(false);
                SystemManager.TimeWait(600);
                yield return null;
                Common.WindowGeneric<int>.CloseB();
                yield return null;
                // Model flag (0,0) is cleared, scene block 6 is marked selectable and the camera
                // returns to the viewpoint in values 7 and 8, all while window B is closed, before
                // it opens again.
                SolneVik.Window3DGeneric<int>.MotionSetModelFlag(0, 0, false);
                SolneVik.Window3DGeneric<int>.SceneSetBlockSelectable("PAR_SOUKO_BASE", 6, 1);
                // The pair comes from whichever of the events above wrote values 7 and 8 last.
                SolneVik.Window3DGeneric<int>.CameraSetViewPoint(FlagManager.GetValue(7), FlagManager.GetValue(8));
                FaceContact.SetStayViewPoint("KUSABI", -2);
                SystemManager.TimeWait(30);
                yield return null;
                Common.WindowGeneric<int>.OpenB();
                yield return null;
            }
        }
    }
}
