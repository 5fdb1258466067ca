/*
 * Coroutines for a partial scene script that play short cutscenes once a camera move has ended,
 * and that settle the follow-up of a talk by reading and writing shared flag and value slots in
 * FlagManager. Each of the three viewpoint coroutines checks the camera move option and a set of
 * flags, builds a visual scene, and waits for the camera to stop. It then locks menu input and
 * narrows the window, plays a sound, shows the scene with a face lock-on, and speaks a line.
 * Finally it tears the scene down and restores the window and input. Flags 3 to 7 and values 1 to
 * 5, 34 and 35 decide which scene may run, so the order of talks and visits matters. The talk
 * coroutines either speak a line and call ExecFunc(75), or record which talk ran in values 6 to 12
 * and call ExecFunc(65).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class DecScript : MonoBehaviour, ISilverChapter
{

    /// <summary>
    /// First-visit scene. It runs only when the camera move option is 0, value 1 is at least 2 and
    /// flag 3 is clear. With value 1 at 1, for example, it ends at once and creates nothing.
    /// </summary>
    public IEnumerator SetViewPointSymbolDispMoveEnd()
    {
        if (SolneVik.Window3DGeneric<int>.CameraGetMoveOption() != 0)
        {
            yield break;
        }
        if (FlagManager.GetValue(1) < 2 || FlagManager.GetFlag(3))
        {
            yield break;
        }
        // The scene is created before the wait for the camera, and it is opened later by OpenB
        // under the same name.
        VisualSceneManager.Create("VS_P06S01_K1");
        yield return null;
        // Polls one frame at a time until the camera has stopped.
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {

            yield return null;

        }
        // Flag 3 is set before the next yield, so a second run of this coroutine exits at its
        // guard. The Revisit and MoveEnd2 guards also require flag 3 to be set.
        FlagManager.SetFlag(3, true);
        SilverMenu.Menu.OperateDisableB(null);
        yield return null;

        // The 204 by 232 size holds only while the scene is shown and is set back to 288 by 232
        // after Destroy.
        Common.WindowGeneric<int>.SizeB(204, 232);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_WARAI01", 1f, 1f);
        VisualSceneManager.OpenB("VS_P06S01_K1");
        yield return null;

        // Locks the face onto a rectangle inside the visual window. Each scene uses its own
        // rectangle, here 35, 64, 48 and 130.
        FaceManager.SetLockOnFlag("KODOMO", true);
        FaceManager.SetLockOnWindow("KODOMO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("KODOMO", 35);
        FaceManager.SetLockOnY("KODOMO", 64);
        FaceManager.SetLockOnW("KODOMO", 48);
        FaceManager.SetLockOnH("KODOMO", 130);
        // FX sits on the left while the line is spoken and returns to auto before the scene
        // closes.
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
        MessageWindowManager.Speak("SRF_KD_S01P06S01_0000");
        yield return null;


        Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.CloseB("VS_P06S01_K1");
        yield return null;

        VisualSceneManager.Destroy("VS_P06S01_K1");
        FaceManager.SetLockOnFlag("KODOMO", false);
        // MoveEnd2 exits while value 34 is nonzero, so after this scene the third scene cannot
        // play until value 34 is cleared again.
        FlagManager.SetValue(34, 1);
        Common.WindowGeneric<int>.SizeB(288, 232);
        yield return null;
        // Input stays disabled until the laugh effect has finished, and the name polled here must
        // match the one played above.
        while (SoundPlayer.IsPlaySE("XA_WARAI01"))
        {

            yield return null;
        }
        // Symbol 4 is shown only once value 1 has reached 4. With value 1 at 3, symbol 4 is left
        // alone and only symbol 5 is set to 0.
        if (FlagManager.GetValue(1) >= 4)
        {
            SilverMenu.Menu.SetViewPointSymbolDisp(4, 1);
        }
        SilverMenu.Menu.SetViewPointSymbolDisp(5, 0);
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    /// <summary>
    /// Revisit scene. It needs value 1 of at least 4, flag 3 set and flag 4 clear, so it can only
    /// follow the first-visit scene.
    /// </summary>
    public IEnumerator SetViewPointSymbolDispMoveEndRevisit()
    {
        if (SolneVik.Window3DGeneric<int>.CameraGetMoveOption() != 0)
        {
            yield break;
        }
        if (FlagManager.GetValue(1) < 4 || !FlagManager.GetFlag(3) || FlagManager.GetFlag(4))
        {
            yield break;
        }
        VisualSceneManager.Create("VS_P06S01_K2");
        yield return null;
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {

            yield return null;

        }
        FlagManager.SetFlag(4, true);
        // Flag 5 is set together with flag 4. MoveEnd2 exits while flag 5 is set, which keeps the
        // third scene from following straight after this one.
        FlagManager.SetFlag(5, true);
        SilverMenu.Menu.OperateDisableB(null);
        yield return null;

        Common.WindowGeneric<int>.SizeB(204, 232);
        yield return null;
        SoundPlayer.PlayOnceSE("XA_WARAI01", 1f, 1f);
        VisualSceneManager.OpenB("VS_P06S01_K2");
        yield return null;

        FaceManager.SetLockOnFlag("KODOMO", true);
        FaceManager.SetLockOnWindow("KODOMO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("KODOMO", 21);
        FaceManager.SetLockOnY("KODOMO", 40);
        FaceManager.SetLockOnW("KODOMO", 60);
        FaceManager.SetLockOnH("KODOMO", 166);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
        MessageWindowManager.Speak("SRF_KD_S01P06S01_0010");
        yield return null;


        Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.CloseB("VS_P06S01_K2");
        yield return null;

        VisualSceneManager.Destroy("VS_P06S01_K2");
        FaceManager.SetLockOnFlag("KODOMO", false);
        // Flag 7 is set only when values 2 to 5 are all nonzero, and post_talk_03 to post_talk_06
        // each set one of these. With values 2, 3 and 4 set but value 5 still zero, flag 7 keeps
        // its old state.
        if (FlagManager.GetValue(2) != 0 && FlagManager.GetValue(3) != 0 && FlagManager.GetValue(4) != 0 && FlagManager.GetValue(5) != 0)
        {
            FlagManager.SetFlag(7, true);
        }
        FlagManager.SetValue(34, 1);
        // Value 35 records the latest scene: this one writes 1 and MoveEnd2 writes 2.
        FlagManager.SetValue(35, 1);
        Common.WindowGeneric<int>.SizeB(288, 232);
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_WARAI01"))
        {

            yield return null;

        }

        SilverMenu.Menu.SetViewPointSymbolDisp(4, 0);
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
    }

    /// <summary>
    /// Third scene. It waits for the camera first and then calls ExecFunc(81) when value 10 is 5 or
    /// more, which happens after before_talk_01 to before_talk_04. K3 plays only when flag 6 is
    /// clear, flags 3 and 4 are set, flag 5 is clear, values 2 to 5 are all nonzero and value 34 is
    /// 0.
    /// </summary>
    public IEnumerator SetViewPointSymbolDispMoveEnd2()
    {
        if (SolneVik.Window3DGeneric<int>.CameraGetMoveOption() != 0)
        {
            yield break;
        }
        // Unlike the other two coroutines, this one waits for the camera before any flag check, so
        // ExecFunc(81) runs only after the move ends.
        yield return null;
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        if (FlagManager.GetValue(10) >= 5)
        {
            ScriptManager.ExecFunc(81);
        }
        if (FlagManager.GetFlag(6))
        {
            yield break;
        }
        if (!FlagManager.GetFlag(3))
        {
            yield break;
        }
        if (!FlagManager.GetFlag(4))
        {
            yield break;
        }
        if (FlagManager.GetFlag(5))
        {
            yield break;
        }
        // This exit yields one more frame before ending, which the earlier exits do not.
        if (FlagManager.GetValue(2) == 0 || FlagManager.GetValue(3) == 0 || FlagManager.GetValue(4) == 0 || FlagManager.GetValue(5) == 0 || FlagManager.GetValue(34) != 0)
        {
            yield return null;
            yield break;
        }
        VisualSceneManager.Create("VS_P06S01_K3");
        yield return null;
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        FlagManager.SetFlag(6, true);
        // This scene also cancels any camera move before locking input.
        SilverMenu.Menu.CameraMoveCancel();
        SilverMenu.Menu.OperateDisableB(null);
        yield return null;

        Common.WindowGeneric<int>.SizeB(204, 232);
        yield return null;
        // A different laugh effect is played here, and the wait loop below polls the same name.
        SoundPlayer.PlayOnceSE("XA_WARAI02", 1f, 1f);
        VisualSceneManager.OpenB("VS_P06S01_K3");
        yield return null;

        FaceManager.SetLockOnFlag("KODOMO", true);
        FaceManager.SetLockOnWindow("KODOMO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("KODOMO", 7);
        FaceManager.SetLockOnY("KODOMO", 80);
        FaceManager.SetLockOnW("KODOMO", 68);
        FaceManager.SetLockOnH("KODOMO", 192);
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
        MessageWindowManager.Speak("SRF_KD_S01P06S01_0020");
        yield return null;


        Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.CloseB("VS_P06S01_K3");
        yield return null;

        VisualSceneManager.Destroy("VS_P06S01_K3");
        FaceManager.SetLockOnFlag("KODOMO", false);
        // Value 35 set to 2 marks this third scene. Value 34 is set to 1 again, which blocks a
        // replay through the value-34 check.
        FlagManager.SetValue(35, 2);
        FlagManager.SetValue(34, 1);
        Common.WindowGeneric<int>.SizeB(288, 232);
        yield return null;
        while (SoundPlayer.IsPlaySE("XA_WARAI02"))
        {
            yield return null;

        }
        SilverMenu.Menu.SetViewPointSymbolDisp(6, 0);
        SilverMenu.Menu.OperateEnableB(null);
        yield return null;
        // A second trailing yield delays the end of the coroutine by one more frame.
        yield return null;
    }

    /// <summary>
    /// Creates the room window and waits one frame. Only then does it set the camera field to 1024
    /// and the room's visibility to 0. DestroyShrink removes the window by the same name.
    /// </summary>
    private IEnumerator CreateShrink()
    {
        SolneVik.Window3DGeneric<int>.CreateB("DEC_SCN_SH_ROOM");
        yield return null;
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        SolneVik.Window3DGeneric<int>.Visible("DEC_SCN_SH_ROOM", 0);
        yield return null;
    }

    /// <summary>
    /// Destroys the room window created by CreateShrink and waits one frame.
    /// </summary>
    private IEnumerator DestroyShrink()
    {
        SolneVik.Window3DGeneric<int>.Destroy("DEC_SCN_SH_ROOM");
        yield return null;
        yield break;
    }

    public IEnumerator post_talk_03()
    {
        if (FlagManager.GetFlag(6))
        {
            if (FlagManager.GetFlag(7))
            {
                MessageWindowManager.Speak("SRF_SM_S01P06S01_0580");
                yield return null;
                ScriptManager.ExecFunc(75);
                yield break;
            }


            MessageWindowManager.Speak("SRF_SM_S01P06S01_0590");
            yield return null;
            ScriptManager.ExecFunc(75);
            yield break;
        }
        else
        {
            // Value 1 rises by one per call, up to 4, even when this talk has already set value 2.
            // From 3 it goes to 4, and at 4 it stays 4.
            if (FlagManager.GetValue(1) < 4)
            {
                FlagManager.SetValue(1, FlagManager.GetValue(1) + 1);
            }
            FlagManager.SetValue(2, 1);
            FlagManager.SetValue(10, 1);
            FlagManager.SetValue(11, 0x2f);
            FlagManager.SetValue(12, 0x46);
            ScriptManager.ExecFunc(65);
            yield return null;
            yield break;
        }
    }

    /// <summary>
    /// Same branches as post_talk_03, but it records value 3, sets value 10 to 2, and sets values
    /// 11 and 12 to 0x30 (48) and 0x47 (71).
    /// </summary>
    public IEnumerator post_talk_04()
    {
        if (FlagManager.GetFlag(6))
        {
            if (FlagManager.GetFlag(7))
            {
                MessageWindowManager.Speak("SRF_SM_S01P06S01_0580");
                yield return null;
                ScriptManager.ExecFunc(75);
                yield break;
            }


            MessageWindowManager.Speak("SRF_SM_S01P06S01_0590");
            yield return null;
            ScriptManager.ExecFunc(75);
            yield break;
        }
        else
        {
            if (FlagManager.GetValue(1) < 4)
            {
                FlagManager.SetValue(1, FlagManager.GetValue(1) + 1);
            }
            FlagManager.SetValue(3, 1);
            FlagManager.SetValue(10, 2);
            FlagManager.SetValue(11, 0x30);
            FlagManager.SetValue(12, 0x47);
            ScriptManager.ExecFunc(65);
            yield return null;
            yield break;
        }
    }

    /// <summary>
    /// Same branches as post_talk_03, but it records value 4, sets value 10 to 3 and clears values
    /// 11 and 12.
    /// </summary>
    public IEnumerator post_talk_05()
    {
        if (FlagManager.GetFlag(6))
        {
            if (FlagManager.GetFlag(7))
            {
                MessageWindowManager.Speak("SRF_SM_S01P06S01_0580");
                yield return null;
                ScriptManager.ExecFunc(75);
                yield break;
            }


            MessageWindowManager.Speak("SRF_SM_S01P06S01_0590");
            yield return null;
            ScriptManager.ExecFunc(75);
            yield break;
        }
        else
        {
            if (FlagManager.GetValue(1) < 4)
            {
                FlagManager.SetValue(1, FlagManager.GetValue(1) + 1);
            }
            FlagManager.SetValue(4, 1);
            FlagManager.SetValue(10, 3);
            FlagManager.SetValue(11, 0);
            FlagManager.SetValue(12, 0);
            ScriptManager.ExecFunc(65);
            yield return null;
            yield break;
        }
    }

    /// <summary>
    /// Same branches as post_talk_03, but it records value 5, sets value 10 to 4 and clears values
    /// 11 and 12. Values 2 to 5 together gate flag 7 and the third scene.
    /// </summary>
    public IEnumerator post_talk_06()
    {
        if (FlagManager.GetFlag(6))
        {
            if (FlagManager.GetFlag(7))
            {
                MessageWindowManager.Speak("SRF_SM_S01P06S01_0580");
                yield return null;
                ScriptManager.ExecFunc(75);
                yield break;
            }


            MessageWindowManager.Speak("SRF_SM_S01P06S01_0590");
            yield return null;
            ScriptManager.ExecFunc(75);
            yield break;
        }
        else
        {
            if (FlagManager.GetValue(1) < 4)
            {
                FlagManager.SetValue(1, FlagManager.GetValue(1) + 1);
            }
            FlagManager.SetValue(5, 1);
            FlagManager.SetValue(10, 4);
            FlagManager.SetValue(11, 0);
            FlagManager.SetValue(12, 0);
            ScriptManager.ExecFunc(65);
            yield return null;
            yield break;
        }
    }

    public IEnumerator before_talk_01()
    {
        if (!FlagManager.GetFlag(6))
        {

            MessageWindowManager.Speak("SRF_SM_S01P06S01_0420");
            yield return null;

            ScriptManager.ExecFunc(75);
            yield break;
        }
        else
        {
            if (!FlagManager.GetFlag(7))
            {
                MessageWindowManager.Speak("SRF_SM_S01P06S01_0590");
                yield return null;
                ScriptManager.ExecFunc(75);
                yield break;
            }
            else
            {
                FlagManager.SetValue(6, 1);
                FlagManager.SetValue(10, 5);
                FlagManager.SetValue(11, 0);
                FlagManager.SetValue(12, 0);
                ScriptManager.ExecFunc(65);
                yield return null;
                yield break;
            }
        }
    }

    /// <summary>
    /// Same branches as before_talk_01, but it records value 7 and sets value 10 to 6.
    /// </summary>
    public IEnumerator before_talk_02()
    {
        if (!FlagManager.GetFlag(6))
        {

            MessageWindowManager.Speak("SRF_SM_S01P06S01_0420");
            yield return null;
            ScriptManager.ExecFunc(75);
            yield break;
        }
        else
        {
            if (!FlagManager.GetFlag(7))
            {
                MessageWindowManager.Speak("SRF_SM_S01P06S01_0590");
                yield return null;
                ScriptManager.ExecFunc(75);
                yield break;
            }
            else
            {
                FlagManager.SetValue(7, 1);
                FlagManager.SetValue(10, 6);
                FlagManager.SetValue(11, 0);
                FlagManager.SetValue(12, 0);
                ScriptManager.ExecFunc(65);
                yield return null;
                yield break;
            }
        }
    }

    public IEnumerator before_talk_03()
    {
        if (!FlagManager.GetFlag(6))
        {

            MessageWindowManager.Speak("SRF_SM_S01P06S01_0420");
            yield return null;
            ScriptManager.ExecFunc(75);
            yield break;
        }
        else
        {
            if (FlagManager.GetFlag(7))
            {

                MessageWindowManager.Speak("SRF_SM_S01P06S01_0580");
                yield return null;
                ScriptManager.ExecFunc(75);
                yield break;
            }
            else
            {
                FlagManager.SetValue(8, 1);
                FlagManager.SetValue(10, 7);
                FlagManager.SetValue(11, 0);
                FlagManager.SetValue(12, 0);
                ScriptManager.ExecFunc(65);
                yield return null;
                yield break;
            }
        }
    }

    /// <summary>
    /// Same branches as before_talk_03, but it records value 9 and sets value 10 to 8, which also
    /// meets MoveEnd2's check of value 10 at 5 or more.
    /// </summary>
    public IEnumerator before_talk_04()
    {
        if (!FlagManager.GetFlag(6))
        {

            MessageWindowManager.Speak("SRF_SM_S01P06S01_0420");
            yield return null;
            ScriptManager.ExecFunc(75);
            yield break;
        }
        else
        {
            if (FlagManager.GetFlag(7))
            {

                MessageWindowManager.Speak("SRF_SM_S01P06S01_0580");
                yield return null;
                ScriptManager.ExecFunc(75);
                yield break;
            }
            else
            {
                FlagManager.SetValue(9, 1);
                FlagManager.SetValue(10, 8);
                FlagManager.SetValue(11, 0);
                FlagManager.SetValue(12, 0);
                ScriptManager.ExecFunc(65);
                yield return null;
                yield break;
            }
        }
    }
}
