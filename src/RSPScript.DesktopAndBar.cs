/*
 * Four coroutine steps of a partial MonoBehaviour script, each a straight run of manager calls
 * with a yield after most calls, and while loops that poll camera, mailer, event or subtitle state
 * until it settles. Each step starts by writing a value to flag slot 0, and all but S02T040 end
 * with ScriptManager.ExecFunc and a number. Steps share resources by name: S02T040 creates the
 * "U1BGM9" track and the "RSP_U_TKO_ROOM2" 3D window, and S02T020 and S02T080 stop and destroy
 * them. S02T030 creates and tears down its own "U1BGM6" track and "RSP_U_BAR_ROOM" window.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using SolneVik;
using Common;

public partial class RSPScript : MonoBehaviour, ISilverChapter
{
  /// <summary>
  /// Sets flag slot 0 to 12 and hides the 3D window for the desktop with the "U1BGMP" track. It
  /// waits for a memo to close and for event 93 to finish, then reopens the window, speaks one line
  /// and closes the curtain.
  /// </summary>
  private IEnumerator
  S02T020 ()
  {
    FlagManager.SetValue (0, 12);
    // The "U1BGM9" fade-out starts here, but the track is only stopped and released after the
    // desktop opens and TimeWait(100) passes, so the fade overlaps the desktop transition.
    BGMManager.Get ("U1BGM9").FadeOut (60, 127);
    SilverMenu.Menu.OperateDisableB (null);
    yield return null;
    WindowGeneric<int>.CloseB ();
    yield return null;
    // The message window is enlarged to 288x335 while the desktop shows and reset with
    // SetSrfWinDefMaxSize once the window reopens; S02T080 uses the same pairing.
    MessageWindowManager.SetSrfWinMaxSize (288, 335);
    BGMManager.Get ("U1BGMP").BGM_FadeIn (1, 127);
    DesktopManager.OpenB ();
    yield return null;
    SystemManager.TimeWait (100);
    yield return null;
    // Each track here is torn down in the same order: stop the handle from Get, close it, then
    // close the name on BGMManager.
    BGMManager.Get ("U1BGM9").Stop ();
    BGMManager.Get ("U1BGM9").Close ();
    BGMManager.Close ("U1BGM9");
    DesktopManager.MemoDblClickB (68, false);
    yield return null;
    // Polls once per resume until the mailer reports Closed, so the step waits for the memo opened
    // above to be dismissed.
    while (DesktopManager.GetMailerState () != DesktopManager.State.Closed)
      yield return null;
    DesktopManager.SetReceiveRMailNum (2);
    // EventCall and GetEventState share the number 93; the loop below moves on only once that
    // event no longer reports as running.
    ScriptManager.EventCall (93);
    yield return null;
    while (ScriptManager.GetEventState (93))
      yield return null;
    BGMManager.Get ("U1BGMP").FadeOut (60, 127);
    WindowGeneric<int>.OpenB ();
    yield return null;
    MessageWindowManager.SetSrfWinDefMaxSize ();
    MessageWindowManager.Speak ("SRF_TK_S02T020_0000");
    yield return null;
    SystemWindowManager.CurtainCloseB ();
    yield return null;
    WindowGeneric<int>.CloseB ();
    yield return null;
    Window3DGeneric<int>.Destroy ("RSP_U_TKO_ROOM2");
    ScriptManager.ExecFunc (4);
    yield return null;
  }



  /// <summary>
  /// Sets flag slot 0 to 12, builds the "RSP_U_BAR_ROOM" scene with its own "U1BGM6" track and
  /// plays a fixed exchange of lines. It then tears down both before calling ExecFunc(5).
  /// </summary>
  private IEnumerator
  S02T030 ()
  {
    FlagManager.SetValue (0, 12);
    // Location info is cleared and the screen put out before the curtain opens, so nothing shows
    // until ScreenIn, after the scene, camera and window are ready.
    SystemWindowManager.SetLocation ("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
    SystemWindowManager.ScreenOut ();
    SystemWindowManager.CurtainOpenB ();
    yield return null;
    MiniMapWindowManager.MiniMap (MapDefine.eMap._51);
    yield return null;
    Window3DGeneric<int>.CreateB ("RSP_U_BAR_ROOM");
    yield return null;
    BGMManager.Create ("U1BGM6");
    BGMManager.Get ("U1BGM6").Open ();
    WindowGeneric<int>.SetWH (288, 232);
    yield return null;
    Window3DGeneric<int>.CameraPlay (1, 0.0f);
    WindowGeneric<int>.OpenB ();
    yield return null;
    SoundPlayer.PlayOnceSE ("SE_KISSATEN_BELL", 1f, 1f);
    BGMManager.Get ("U1BGM6").BGM_FadeIn (1, 127);
    SystemWindowManager.SetLocation ("ADD_24", "ADD_C4", "ADD_06_3", "NO_LOCINFO");
    SystemWindowManager.ScreenIn ();
    JimakuManager.SetLocation ("JIMAKU_25_1", "JIMAKU_25_2", "JIMAKU_25_3", "JIMAKU_NODISP", true);
    yield return null;
    // Lines alternate between "SRF_TK_" and "SRF_BT_" keys, numbered 0000 to 0070 in steps of ten,
    // with a yield after each Speak.
    MessageWindowManager.Speak ("SRF_TK_S02T030_0000");
    yield return null;
    MessageWindowManager.Speak ("SRF_BT_S02T030_0000");
    yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T030_0010");
    yield return null;
    MessageWindowManager.Speak ("SRF_BT_S02T030_0010");
    yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T030_0020");
    yield return null;
    MessageWindowManager.Speak ("SRF_BT_S02T030_0020");
    yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T030_0030");
    yield return null;
    MessageWindowManager.Speak ("SRF_BT_S02T030_0030");
    yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T030_0040");
    yield return null;
    MessageWindowManager.Speak ("SRF_BT_S02T030_0040");
    yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T030_0050");
    yield return null;
    MessageWindowManager.Speak ("SRF_BT_S02T030_0050");
    yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T030_0060");
    yield return null;
    MessageWindowManager.Speak ("SRF_BT_S02T030_0060");
    yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T030_0070");
    yield return null;
    BGMManager.Get ("U1BGM6").FadeOut (60, 127);
    // The music fade and screen fade start together; the window closes and the scene and track are
    // released only after the screen is out.
    SystemWindowManager.ScreenFadeOutB ();
    yield return null;
    SystemWindowManager.SetLocation ("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
    SystemWindowManager.ScreenOut ();
    WindowGeneric<int>.CloseB ();
    yield return null;
    Window3DGeneric<int>.Destroy ("RSP_U_BAR_ROOM");
    BGMManager.Get ("U1BGM6").Stop ();
    BGMManager.Get ("U1BGM6").Close ();
    BGMManager.Close ("U1BGM6");
    ScriptManager.ExecFunc (5);
    yield return null;
  }



  /// <summary>
  /// Sets flag slot 0 to 21 and plays a camera-driven sequence across two 3D scenes. It ends with
  /// OperateEnable rather than an ExecFunc call.
  /// </summary>
  private IEnumerator
  S02T040 ()
  {
    FlagManager.SetValue (0, 21);
    VisualSceneManager.Create ("VS01");
    BGMManager.Create ("U1BGM9");
    BGMManager.Get ("U1BGM9").Open ();
    // Camera 1 is started and paused at once, so it holds still through the fade-in and window
    // opening and runs only once the pause is lifted after OpenB.
    Window3DGeneric<int>.CameraPlay (1, 0.0f);
    Window3DGeneric<int>.CameraPause (true);
    SystemWindowManager.ScreenFadeInB ();
    yield return null;
    WindowGeneric<int>.OpenB ();
    yield return null;
    Window3DGeneric<int>.CameraPause (false);
    JimakuManager.SetLocation ("JIMAKU_26_1", "JIMAKU_26_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false);
    while (Window3DGeneric<int>.IsCameraMove ())
      yield return null;
    BGMManager.Get ("U1BGM9").BGM_FadeIn (650, 127);
    Window3DGeneric<int>.CameraPlay (0, 0.0f);
    while (Window3DGeneric<int>.IsCameraMove ())
      yield return null;
    // Also waits for the subtitles to finish, not just the camera, so the window does not close
    // while text is still showing.
    while (JimakuManager.CheckJimaku ())
      yield return null;
    WindowGeneric<int>.CloseB ();
    yield return null;
    // Swaps the 3D scene: "RSP_U_TYFOON_BILL" is destroyed and "RSP_U_TKO_ROOM2" created, the room
    // that S02T020 and S02T080 later destroy.
    Window3DGeneric<int>.Destroy ("RSP_U_TYFOON_BILL");
    Window3DGeneric<int>.CreateB ("RSP_U_TKO_ROOM2");
    yield return null;
    Window3DGeneric<int>.CameraSetField (1024);
    SystemWindowManager.SetLocation ("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");
    SystemWindowManager.ScreenIn ();
    WindowGeneric<int>.SetWH (288, 232);
    yield return null;
    Window3DGeneric<int>.CameraPlay (3, 0.0f);
    Window3DGeneric<int>.CameraPause (true);
    // Alpha 0 keeps the 3D image invisible while the window opens and the chimes and first lines
    // play. Alpha returns to 1 between the FadeOut(1) and FadeIn(30) below.
    Window3DGeneric<int>.SetRawImageColor (new Color (1f, 1f, 1f, 0.0f));
    WindowGeneric<int>.OpenB ();
    yield return null;
    JimakuManager.SetLocation ("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU_TKROOM", "JIMAKU_NODISP", true);
    yield return null;
    SoundPlayer.PlayOnceSE ("SE_CHIMEU1", 1f, 1f);
    yield return null;
    SystemManager.TimeWait (60);
    yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T040_0000");
    yield return null;
    SoundPlayer.PlayOnceSE ("SE_CHIMEU1", 1f, 1f);
    SystemManager.TimeWait (60);
    yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T050_0000");
    yield return null;
    // Plays the same sound effect three times, each followed by TimeWait(15) and a yield.
    SoundPlayer.PlayOnceSE ("SE_ELEVETORDOOROPEN", 1f, 1f);
    SystemManager.TimeWait (15);
    yield return null;
    SoundPlayer.PlayOnceSE ("SE_ELEVETORDOOROPEN", 1f, 1f);
    SystemManager.TimeWait (15);
    yield return null;
    SoundPlayer.PlayOnceSE ("SE_ELEVETORDOOROPEN", 1f, 1f);
    SystemManager.TimeWait (15);
    yield return null;
    WindowGeneric<int>.FadeOut (1);
    yield return null;
    Window3DGeneric<int>.SetRawImageColor (new Color (1f, 1f, 1f, 1f));
    WindowGeneric<int>.FadeIn (30);
    yield return null;
    SystemManager.TimeWait (200);
    yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T060_0000");
    yield return null;
    // Lifts the pause set right after CameraPlay(3), so that camera path now runs.
    Window3DGeneric<int>.CameraPause (false);
    while (Window3DGeneric<int>.IsCameraMove ())
      yield return null;
    while (Window3DGeneric<int>.IsCameraMove ())
      yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T070_0000");
    yield return null;
    Window3DGeneric<int>.CameraPlay (4, 0.0f);
    while (Window3DGeneric<int>.IsCameraMove ())
      yield return null;
    SoundPlayer.PlayOnceSE ("SE_ZIPPO", 1f, 1f);
    // The "VS01" visual scene created at the start is opened, held for TimeWait(100), closed and
    // destroyed, so it lives only within this step.
    VisualSceneManager.OpenB ("VS01");
    yield return null;
    SystemManager.TimeWait (100);
    yield return null;
    SoundPlayer.PlayOnceSE ("SE_IKI_HAKU", 1f, 1f);
    VisualSceneManager.CloseB ("VS01");
    yield return null;
    VisualSceneManager.Destroy ("VS01");
    Window3DGeneric<int>.CameraPlay (2, 0.0f);
    while (Window3DGeneric<int>.IsCameraMove ())
      yield return null;
    // Calls OperateEnable, the counterpart of the OperateDisableB calls that open S02T020 and
    // S02T080.
    SilverMenu.Menu.OperateEnable (null);
    yield return null;
  }



  /// <summary>
  /// Sets flag slot 0 to 212 and runs a longer desktop sequence: received mail, a mail event, a
  /// text mail with event 93, a camera pass in the 3D window, then a memo. It ends by speaking one
  /// line and calling ExecFunc(8).
  /// </summary>
  private IEnumerator
  S02T080 ()
  {
    FlagManager.SetValue (0, 212);
    BGMManager.Get ("U1BGM9").FadeOut (60, 127);
    SilverMenu.Menu.OperateDisableB (null);
    yield return null;
    WindowGeneric<int>.CloseB ();
    yield return null;
    MessageWindowManager.SetSrfWinMaxSize (288, 335);
    BGMManager.Get ("U1BGMP").BGM_FadeIn (1, 127);
    DesktopManager.OpenB ();
    yield return null;
    SystemManager.TimeWait (100);
    yield return null;
    BGMManager.Get ("U1BGM9").Stop ();
    BGMManager.Get ("U1BGM9").Close ();
    BGMManager.Close ("U1BGM9");
    // Auto display is on only around the received-mail view and is switched off again before
    // RMailCloseB.
    DesktopManager.SetRMailAutoDispFlag (true);
    DesktopManager.SetReceiveRMailNum (2);
    DesktopManager.RMailDblClickB ();
    yield return null;
    SystemManager.TimeWait (50);
    yield return null;
    // Mail 54 is opened through MailManager, and the loop waits on event state 54, the same
    // number.
    MailManager.DblClick (54);
    yield return null;
    while (ScriptManager.GetEventState (54))
      yield return null;
    DesktopManager.SetRMailAutoDispFlag (false);
    DesktopManager.RMailCloseB ();
    yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T080_0000");
    yield return null;
    DesktopManager.OpenB ();
    yield return null;
    SystemManager.TimeWait (50);
    yield return null;
    DesktopManager.TMailDblClickB (69);
    yield return null;
    ScriptManager.EventCall (93);
    yield return null;
    while (ScriptManager.GetEventState (93))
      yield return null;
    BGMManager.Get ("U1BGMP").FadeOut (60, 127);
    WindowGeneric<int>.OpenB ();
    yield return null;
    MessageWindowManager.SetSrfWinDefMaxSize ();
    // The camera moves right here and back left after camera paths 13 and 16, and each move is
    // waited out with IsCameraMove.
    Window3DGeneric<int>.CameraMoveTo (Camera3D.MoveOption.MOVE_RIGHT, true);
    yield return null;
    while (Window3DGeneric<int>.IsCameraMove ())
      yield return null;
    Window3DGeneric<int>.CameraPlay (13, 0.0f);
    while (Window3DGeneric<int>.IsCameraMove ())
      yield return null;
    MessageWindowManager.Speak ("SRF_TK_S02T100_0000");
    yield return null;
    Window3DGeneric<int>.CameraPlay (16, 0.0f);
    while (Window3DGeneric<int>.IsCameraMove ())
      yield return null;
    yield return null;
    Window3DGeneric<int>.CameraMoveTo (Camera3D.MoveOption.MOVE_LEFT, true);
    yield return null;
    while (Window3DGeneric<int>.IsCameraMove ())
      yield return null;
    SilverMenu.Menu.MoveStop ();
    SystemManager.TimeWait (50);
    yield return null;
    WindowGeneric<int>.CloseB ();
    yield return null;
    MessageWindowManager.SetSrfWinMaxSize (288, 335);
    BGMManager.Get ("U1BGMP").FadeIn (1, 127);
    DesktopManager.OpenB ();
    yield return null;
    SystemManager.TimeWait (50);
    yield return null;
    // Repeats the memo pattern of S02T020 with memo 70 instead of 68, again waiting for the mailer
    // to report Closed.
    DesktopManager.MemoDblClickB (70, false);
    yield return null;
    while (DesktopManager.GetMailerState () != DesktopManager.State.Closed)
      yield return null;
    BGMManager.Get ("U1BGMP").FadeOut (60, 127);
    WindowGeneric<int>.OpenB ();
    yield return null;
    MessageWindowManager.SetSrfWinDefMaxSize ();
    MessageWindowManager.Speak ("SRF_TK_S02T090_0000");
    yield return null;
    SystemWindowManager.CurtainCloseB ();
    yield return null;
    WindowGeneric<int>.CloseB ();
    yield return null;
    Window3DGeneric<int>.Destroy ("RSP_U_TKO_ROOM2");
    ScriptManager.ExecFunc (8);
    yield return null;
  }
}
