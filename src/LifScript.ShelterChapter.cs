/*
 * Runs a chapter of scripted scenes as Unity coroutines that share state only through numbered
 * FlagManager slots. LIF_SC_SHELTER_CHAPTER turns the current camera viewpoint into a new index in
 * slot 10, fills slots 9, 12 and 13 to match, shows viewpoint symbols according to slots 14 and
 * 15, and then moves the camera forward. Prologue_CHAPTER plays dialogue and screen changes and
 * uses slot 1 as a phase number. Prologue_PAGE advances that phase each frame from the 3D window's
 * frame count, and Prologue_CHAPTER waits for phase 4 before tearing down. LIF_SC_LOOP_CHAPTER
 * swaps the music and window for the next scene and gives control back to the menu.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using SolneVik;
using Common;
using Window3DManager = SolneVik.Window3DGeneric<int>;
using WindowManager = Common.WindowGeneric<int>;

public partial class LifScript : MonoBehaviour, ISilverChapter {
  private IEnumerator LIF_SC_SHELTER_CHAPTER() {
    FlagManager.SetValue(10, Window3DManager.GetCameraViewpointIndex());
    Window3DManager.Visible("LIF_SC_SHELTER", 0);
    Window3DManager.Visible("LIF_SC_SHELTERB", 1);
    Window3DManager.CameraSetViewPoint(0, 0);
    // All five symbols are hidden first, so only the ones switched back on below are shown.
    SilverMenu.Menu.SetViewPointSymbolDisp(2, 0);
    SilverMenu.Menu.SetViewPointSymbolDisp(6, 0);
    SilverMenu.Menu.SetViewPointSymbolDisp(3, 0);
    SilverMenu.Menu.SetViewPointSymbolDisp(5, 0);
    SilverMenu.Menu.SetViewPointSymbolDisp(4, 0);
    if (FlagManager.GetValue(10) == 18) {
      // Requiring slot 14 to equal exactly 15 means bits 1, 2, 4 and 8 must all be set and no
      // others. The later branches instead test a single one of those bits for being clear.
      if (FlagManager.GetValue(15) == 5 && FlagManager.GetValue(14) == 15) {
        SilverMenu.Menu.SetViewPointSymbolDisp(2, 1);
      }

      FlagManager.SetValue(10, 1);
      FlagManager.SetValue(9, 1);
      FlagManager.SetValue(13, 38);
      FlagManager.SetValue(12, 0);
    } else if (FlagManager.GetValue(10) == 21) {
      FlagManager.SetValue(10, 4);
      FlagManager.SetValue(9, 1);
      FlagManager.SetValue(13, 41);
      FlagManager.SetValue(12, 2);
    } else if (FlagManager.GetValue(10) == 22) {
      FlagManager.SetValue(10, 5);
      FlagManager.SetValue(9, 1);
      FlagManager.SetValue(13, 43);
      FlagManager.SetValue(12, 0);
    } else if (FlagManager.GetValue(10) == 25) {
      // (value & 1) == 0 is true when bit 0 of slot 14 is clear; for example, 6 passes and 7 does
      // not.
      if (FlagManager.GetValue(15) == 7 && (FlagManager.GetValue(14) & 1) == 0) {
        SilverMenu.Menu.SetViewPointSymbolDisp(6, 1);
      }

      FlagManager.SetValue(10, 8);
      FlagManager.SetValue(9, 1);
      FlagManager.SetValue(13, 46);
      FlagManager.SetValue(12, 2);
    } else if (FlagManager.GetValue(10) == 26) {
      if (FlagManager.GetValue(15) == 9 && (FlagManager.GetValue(14) & 4) == 0) {
        SilverMenu.Menu.SetViewPointSymbolDisp(3, 1);
      }

      FlagManager.SetValue(10, 9);
      FlagManager.SetValue(9, 3);
      FlagManager.SetValue(13, 48);
      FlagManager.SetValue(12, 2);
    } else if (FlagManager.GetValue(10) == 29) {
      if (FlagManager.GetValue(15) == 3 && (FlagManager.GetValue(14) & 2) == 0) {
        SilverMenu.Menu.SetViewPointSymbolDisp(5, 1);
      }

      FlagManager.SetValue(10, 12);
      FlagManager.SetValue(9, 0);
      FlagManager.SetValue(13, 51);
      FlagManager.SetValue(12, 0);
    } else if (FlagManager.GetValue(10) == 30) {
      if (FlagManager.GetValue(15) == 4 && (FlagManager.GetValue(14) & 8) == 0) {
        SilverMenu.Menu.SetViewPointSymbolDisp(2, 1);
      }

      FlagManager.SetValue(10, 13);
      FlagManager.SetValue(9, 1);
      FlagManager.SetValue(13, 53);
      FlagManager.SetValue(12, 0);
    } else if (FlagManager.GetValue(10) == 33) {
      FlagManager.SetValue(10, 16);
      FlagManager.SetValue(9, 1);
      FlagManager.SetValue(13, 56);
      FlagManager.SetValue(12, 2);
    }

    // These checks read slot 10 after the chain above, so they compare against the rewritten
    // indices, not the raw viewpoint. For example, a raw 22 becomes 5, and with slot 15 = 3 symbol
    // 4 is shown.
    if (FlagManager.GetValue(15) == 1 || FlagManager.GetValue(15) == 3 || FlagManager.GetValue(15) == 5 || FlagManager.GetValue(15) == 6) {
      if (FlagManager.GetValue(10) == 5) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      } else if (FlagManager.GetValue(10) == 8) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      } else if (FlagManager.GetValue(10) == 13) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      } else if (FlagManager.GetValue(10) == 16) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      }
    }

    if (FlagManager.GetValue(15) == 2 || FlagManager.GetValue(15) == 4 || FlagManager.GetValue(15) == 7 || FlagManager.GetValue(15) == 10) {
      if (FlagManager.GetValue(10) == 1) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      } else if (FlagManager.GetValue(10) == 4) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      } else if (FlagManager.GetValue(10) == 9) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      } else if (FlagManager.GetValue(10) == 12) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      }
    }

    // For slot 15 values 8 and 9, symbol 4 appears at rewritten indices 1, 4, 5 and 8, a set that
    // overlaps both groups above.
    if (FlagManager.GetValue(15) == 8 || FlagManager.GetValue(15) == 9) {
      if (FlagManager.GetValue(10) == 1) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      } else if (FlagManager.GetValue(10) == 4) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      } else if (FlagManager.GetValue(10) == 5) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      } else if (FlagManager.GetValue(10) == 8) {
        SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
      }
    }

    FlagManager.SetFlag(26, true);
    // Only rewritten indices 1, 5, 12 and 13 change the north direction; any other index leaves it
    // as it was.
    if (FlagManager.GetValue(10) == 1 || FlagManager.GetValue(10) == 5 || FlagManager.GetValue(10) == 12 || FlagManager.GetValue(10) == 13) {
      SilverMenu.Menu.SetNorthDir(2);
    }

    SystemManager.TimeWait(5);
    yield return null;

    // This forward move is the option that Prologue_CHAPTER checks before running its scene.
    Window3DManager.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
  }

  private IEnumerator Prologue_CHAPTER() {
    // The whole scene runs only when the camera's move option is MOVE_FORWARD. With any other
    // option the coroutine ends without doing anything.
    if (Window3DManager.CameraGetMoveOption() == Camera3D.MoveOption.MOVE_FORWARD) {
      BGMManager.Get("5BGMN").BGM_Play();
      SilverMenu.Menu.OperateDisableB(null);
      yield return null;

      // Phase 0 makes Prologue_PAGE replay camera track 1 from 81.0 each time the frame reaches
      // 2505, so the view loops while the dialogue runs.
      FlagManager.SetValue(1, 0);
      ScriptManager.EventCall(62);
      yield return null;

      MessageWindowManager.Speak("SRF_SK_S05P07S01_0010");
      yield return null;

      MessageWindowManager.Speak("SRF_SK_S05P07S01_0012");
      yield return null;

      MessageWindowManager.Speak("SRF_SK_S05P07S01_0014");
      yield return null;

      MessageWindowManager.Speak("SRF_SK_S05P07S01_0016");
      yield return null;

      MessageWindowManager.Speak("SRF_SK_S05P07S01_0018");
      yield return null;

      MessageWindowManager.Speak("SRF_SK_S05P07S01_0019");
      yield return null;

      Window3DManager.CameraPause(true);
      WindowManager.CloseB();
      yield return null;

      SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
      SystemWindowManager.ScreenOut();
      BGMManager.Get("5BGMN").Decrescendo(120, 127);
      SystemManager.TimeWait(240);
      yield return null;

      FilmWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
      FaceManager.SetFaceMode("SAKURA", FaceManager.FACE_MODE.FACE_DISABLE);
      FilmWindowManager.SetXY(100, 210);
      MessageWindowManager.Speak("SRF_SK_S05P07S01_0020");
      yield return null;

      SystemManager.TimeWait(60);
      yield return null;

      FilmWindowManager.SetXY(60, 210);
      MessageWindowManager.Speak("SRF_SK_S05P07S01_0025");
      yield return null;

      FaceManager.SetFaceMode("SAKURA", FaceManager.FACE_MODE.FACE_NORMAL);
      FilmWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
      SystemManager.TimeWait(240);
      yield return null;

      BGMManager.Get("5BGMN").Crescendo(240, 127);
      SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_UNDERGROUND", "S_ROUTE");
      SystemWindowManager.ScreenIn();
      Window3DManager.CameraPause(false);
      WindowManager.OpenB();
      yield return null;

      // Phase 1 hands the camera to Prologue_PAGE. Below frame 1000 it starts track 2 at once;
      // otherwise it waits in phase 2 until frame 2505 and then plays track 2 from 81.0.
      FlagManager.SetValue(1, 1);
      MessageWindowManager.Speak("SRF_SK_S05P07S01_0030");
      yield return null;

      MessageWindowManager.Speak("SRF_SK_S05P07S01_0032");
      yield return null;

      MessageWindowManager.Speak("SRF_SK_S05P07S01_0034");
      yield return null;

      // Polls once per frame and leaves only when slot 1 reaches 4, which Prologue_PAGE sets
      // during phase 3.
      while (true) {
        if (FlagManager.GetValue(1) == 4) {
          ScriptManager.EventStop(62);
          BGMManager.Get("5BGMN").FadeOut(60, 127);
          WindowManager.CloseB();
          yield return null;

          break;
        }

        yield return null;
      }

      // Teardown happens only after the loop ends: the loop scene is destroyed, the face is
      // released, and the screen fades out before function 63 runs.
      Window3DManager.Destroy("LIF_SC_LOOP");
      FaceContact.SetStayViewPoint("SAKURA", -1);
      FaceContact.FaceRelease("SAKURA");
      SystemWindowManager.ScreenOut();
      SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
      SystemWindowManager.ScreenFadeOutB();
      yield return null;

      ScriptManager.ExecFunc(63);
      yield return null;
    }
  }

  private IEnumerator Prologue_PAGE() {
    while (true) {
      // The frame is stored in slot 2 before any test, so every comparison in one pass sees the
      // same value.
      FlagManager.SetValue(2, Window3DManager.GetFrame());
      if (FlagManager.GetValue(1) == 1) {
        if (FlagManager.GetValue(2) < 1000) {
          Window3DManager.CameraPlay(2, 0.0F);
          Window3DManager.SetFrame(FlagManager.GetValue(2));
          FlagManager.SetValue(1, 3);
        } else {
          FlagManager.SetValue(1, 2);
        }
      } else if (FlagManager.GetValue(1) == 3) {
        // Phase 3 ends either at frame 2260 or as soon as IsCameraMove returns true, whichever
        // comes first.
        if (FlagManager.GetValue(2) >= 2260 || Window3DManager.IsCameraMove()) {
          FlagManager.SetValue(1, 4);
        }
      } else if (FlagManager.GetValue(2) >= 2505) {
        if (FlagManager.GetValue(1) == 0) {
          Window3DManager.CameraPlay(1, 81.0F);
        } else if (FlagManager.GetValue(1) == 2) {
          Window3DManager.CameraPlay(2, 81.0F);
          FlagManager.SetValue(1, 3);
        }
      }

      yield return null;
    }
  }

  /// <summary>
  /// Yields once and finishes, with no other effect.
  /// </summary>
  private IEnumerator LIF_SC_S_CHAPTER() {
    yield return null;
  }

  private IEnumerator LIF_SC_LOOP_CHAPTER() {
    FlagManager.SetValue(20, 7);
    FlagManager.SetValue(19, 2);
    FlagManager.SetValue(21, 1);
    BGMManager.Create("5BGMU");
    BGMManager.Get("5BGMU").Open();
    Window3DManager.CreateB("LIF_SC_SSQUARE");
    yield return null;

    FilmWindowManager.SetWH(288, 232);
    BGMManager.Get("5BGMN").Stop();
    BGMManager.Get("5BGMN").Close();
    BGMManager.Close("5BGMN");
    SystemWindowManager.ScreenFadeInB();
    yield return null;

    SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
    BGMManager.Get("5BGMU").BGM_Play();
    yield return null;

    // Track 0 is started but held paused until the window has opened, and it is resumed on the
    // next step.
    Window3DManager.CameraPlay(0, 0.0F);
    Window3DManager.CameraPause(true);
    WindowManager.OpenB();
    yield return null;

    Window3DManager.CameraPause(false);
    SystemManager.TimeWait(740);
    yield return null;

    JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S7_2_3A", "S7_2_4A", false);
    yield return null;

    SystemManager.TimeWait(240);
    yield return null;

    Window3DManager.CameraPlay(1, 0.0F);
    SystemManager.TimeWait(460);
    yield return null;

    SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_SHELTER_CIRCUS", "S_ROUTE");
    SystemWindowManager.ScreenIn();
    SystemManager.TimeWait(60);
    yield return null;

    MessageWindowManager.Speak("SRF_SK_S05P07S02_0000");
    yield return null;

    MessageWindowManager.Speak("SRF_SK_S05P07S02_0010");
    yield return null;

    FaceContact.SetStayViewPoint("SAKURA", -1);
    FaceContact.FaceRelease("SAKURA");
    SystemManager.TimeWait(60);
    yield return null;

    // Resets the view and turns menu control back on, undoing the OperateDisableB call made at the
    // start of the prologue.
    Window3DManager.CameraSetViewPoint(0, 0);
    SilverMenu.Menu.MoveStop();
    SilverMenu.Menu.OperateEnableB(null);
    yield return null;
  }
}
