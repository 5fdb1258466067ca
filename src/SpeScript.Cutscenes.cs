using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolneVik;

/// <summary>
/// Chapter scene host. The Vis_ coroutines play cutscenes and the SilverMenu coroutines answer menu
/// actions. Each one releases or re-enables what it took before it ends.
/// </summary>
public partial class SpeScript : MonoBehaviour, ISilverChapter
{

#if false // A second, empty copy of Awake; SpeScript.cs holds the one that builds.
    void Awake()
    {

    }
#endif

    #region 映像シーンメソッド
    /// <summary>
    /// Cutscene: 3D car view, then a visual scene with a dialogue between KUSA and SUMI, over the
    /// 2BGM track. It opens the curtain itself and closes it at the end, so the caller must not
    /// leave the curtain open.
    /// </summary>
    IEnumerator Vis_Prc6_1_1()
    {
        // The track is created and opened here but only faded in after the 3D view closes. It is
        // stopped, closed and removed at the end, so a later scene can create 2BGM again.
        BGMManager.Create("2BGM");
        BGMManager.Get("2BGM").Open();

        Window3DGeneric<int>.CreateB("SPE_SPC_CAR_02");
        // One frame lets the 3D window finish creating before its size is set and it is opened.
        yield return null;
        Common.WindowGeneric<int>.SetWH(288, 238);
        SystemWindowManager.CurtainOpenB();
        // The curtain gets two frames to start opening before the camera plays and the window
        // opens.
        yield return null;
        yield return null;
        Window3DGeneric<int>.CameraPlay();
        Common.WindowGeneric<int>.OpenB();
        yield return null;


        VisualSceneManager.Create("Vis_Prc6_1_1");
        JimakuManager.SetLocation("TTL_D_52", "TTL_T_52", "TTL_P_KOKYU", "TTL_I_HARI");
        yield return null;

        SystemManager.TimeWait(180);
        yield return null;

        // 鳥
        BGMManager.Get("2BGM").BGM_FadeIn(720, 127);
        // The 3D window closes with the DO_UC open/close style. The style is reset to the default
        // right after, or every later window would use it too.
        Common.WindowGeneric<int>.SetOpclID(Common.WindowGeneric<int>.OPCL.WINOPCL_DO_UC);
        Common.WindowGeneric<int>.CloseB();
        yield return null;

        Common.WindowGeneric<int>.SetOpclID(Common.WindowGeneric<int>.OPCL.WINOPCL_DEFAULT_ID);
        // The 3D view is destroyed before the visual scene opens, so only one of them is on screen
        // at a time.
        Window3DGeneric<int>.Destroy("SPE_SPC_CAR_02");
        VisualSceneManager.OpenB("Vis_Prc6_1_1");
        yield return null;

        // メッセージ表示

        FaceManager.SetLockOnX("SUMI", 138);
        FaceManager.SetLockOnY("SUMI", 198);
        FaceManager.SetLockOnW("SUMI", 22);
        FaceManager.SetLockOnH("SUMI", 42);
        FaceManager.SetLockOnFlag("SUMI", true);
        FaceManager.SetLockOnWindow("SUMI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("KUSA", 102);
        FaceManager.SetLockOnY("KUSA", 146);
        FaceManager.SetLockOnW("KUSA", 52);
        FaceManager.SetLockOnH("KUSA", 68);
        FaceManager.SetLockOnFlag("KUSA", true);
        FaceManager.SetLockOnWindow("KUSA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        // The speakers alternate KS, SM, KS, SM and so on, for lines 0000 to 0080 in steps of 10.
        // Each line gets one frame.
        MessageWindowManager.Speak("SRF_KS_S2P06S01_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P06S01_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P06S01_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P06S01_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P06S01_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P06S01_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P06S01_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P06S01_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P06S01_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P06S01_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P06S01_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P06S01_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P06S01_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P06S01_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P06S01_0070");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P06S01_0070");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P06S01_0080");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P06S01_0080");
        yield return null;
        // Teardown order: close and destroy the scene, drop the lock-ons, stop and remove the
        // music, wait 4, then close the curtain.
        VisualSceneManager.CloseB("Vis_Prc6_1_1");
        yield return null;
        VisualSceneManager.Destroy("Vis_Prc6_1_1");
        FaceManager.SetLockOnFlag("SUMI", false);
        FaceManager.SetLockOnFlag("KUSA", false);
        BGMManager.Get("2BGM").BGM_Stop();
        BGMManager.Get("2BGM").Close();
        BGMManager.Close("2BGM");
        SystemManager.TimeWait(4);
        yield return null;
        SystemWindowManager.CurtainCloseB();
        yield return null;
        // Faces are released only after the curtain has closed, so they do not vanish while still
        // visible.
        FaceContact.FaceRelease("KUSA");
        FaceContact.FaceRelease("SUMI");
    }

    /// <summary>
    /// Cutscene on the same pattern as Vis_Prc6_1_1, with SPE_SPC_CAR_04. The scene fades in with
    /// ScreenFadeInB and uses a crowd sound effect instead of music.
    /// </summary>
    IEnumerator Vis_Prc8_1_1()
    {
        Window3DGeneric<int>.CreateB("SPE_SPC_CAR_04");
        yield return null;
        Common.WindowGeneric<int>.SetWH(288, 238);
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        yield return null;
        Window3DGeneric<int>.CameraPlay();
        Common.WindowGeneric<int>.OpenB();
        yield return null;


        VisualSceneManager.Create("Vis_Prc8_1_1");
        JimakuManager.SetLocation("TTL_D_SAME", "TTL_T_60", "TTL_P_KOKYU", "TTL_I_HARI");
        yield return null;
        SystemManager.TimeWait(120);
        yield return null;

        // がや
        SoundPlayer.PlayOnceSE("SE_NIGHT_GAYA", 1f, 1f);
        SoundPlayer.VolumeFadeSE("SE_NIGHT_GAYA", 0, 48, 180);
        
        Common.WindowGeneric<int>.SetOpclID(Common.WindowGeneric<int>.OPCL.WINOPCL_DO_UC);
        Common.WindowGeneric<int>.CloseB();
        yield return null;

        Common.WindowGeneric<int>.SetOpclID(Common.WindowGeneric<int>.OPCL.WINOPCL_DEFAULT_ID);

        Window3DGeneric<int>.Destroy("SPE_SPC_CAR_04");
        // Both player values are written before the visual scene opens, so they are already set
        // when it shows.
        FlagManager.SetValue(FlagManager.ConfVariable.PLAYER_FLAG1, 144);
        FlagManager.SetValue(FlagManager.ConfVariable.PLAYER_FLAG2, 179);
        VisualSceneManager.OpenB("Vis_Prc8_1_1");
        yield return null;

        // メッセージ表示

        FaceManager.SetLockOnX("KUSA", 2);
        FaceManager.SetLockOnY("KUSA", 46);
        FaceManager.SetLockOnW("KUSA", 74);
        FaceManager.SetLockOnH("KUSA", 154);
        FaceManager.SetLockOnFlag("KUSA", true);
        FaceManager.SetLockOnWindow("KUSA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("SUMI", 120);
        FaceManager.SetLockOnY("SUMI", 48);
        FaceManager.SetLockOnW("SUMI", 40);
        FaceManager.SetLockOnH("SUMI", 146);
        FaceManager.SetLockOnFlag("SUMI", true);
        FaceManager.SetLockOnWindow("SUMI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        // The dialogue ends on the KS line 0070, so KUSA speaks one line more than SUMI.
        MessageWindowManager.Speak("SRF_KS_S2P08S01_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P08S01_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P08S01_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P08S01_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P08S01_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P08S01_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P08S01_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P08S01_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P08S01_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P08S01_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P08S01_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P08S01_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P08S01_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_SM_S2P08S01_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S2P08S01_0070");
        yield return null;
        SoundPlayer.StopSE("SE_NIGHT_GAYA");
        // The curtain closes before the visual scene is closed and destroyed. This is the reverse
        // of the order in Vis_Prc6_1_1.
        SystemWindowManager.CurtainCloseB();
        yield return null;
        VisualSceneManager.CloseB("Vis_Prc8_1_1");
        yield return null;
        VisualSceneManager.Destroy("Vis_Prc8_1_1");
        FaceManager.SetLockOnFlag("KUSA", false);
        FaceManager.SetLockOnFlag("SUMI", false);
        FaceContact.FaceRelease("KUSA");
        FaceContact.FaceRelease("SUMI");        
    }

    #endregion

    #region メニュー操作系

    /// <summary>
    /// Shows the key picture until submit is pressed. The menu is disabled for the whole time and
    /// enabled again before the coroutine ends.
    /// </summary>
    IEnumerator SilverMenuItemParkKeyOpen()
    {
        SilverMenu.Menu.OperateDisable();

        VisualSceneManager.Create("Vis_Win6_P5_2");
        VisualSceneManager.OpenB("Vis_Win6_P5_2");
        // The first submit check comes one frame after the scene opens.
        yield return null;
        // The loop yields every frame and exits only on a submit press. There is no timeout, so
        // the menu stays disabled until the player presses submit.
        while(!SilverInput.GetSubmitButtonDown())
        {
            yield return null;
        }
        VisualSceneManager.CloseB("Vis_Win6_P5_2");
        yield return null;
        VisualSceneManager.Destroy("Vis_Win6_P5_2");
        SilverMenu.Menu.OperateEnableB();
        yield return null;

    }

    /// <summary>
    /// TV action. It does not disable the menu itself, but it enables the menu on both branches.
    /// </summary>
    IEnumerator SilverMenuItemTvStart()
    {
        // Any nonzero SYSTEM5 counts as success. Zero gives only the fixed reply and changes no
        // state.
        if(FlagManager.GetValue(FlagManager.ConfVariable.SYSTEM5) != 0)
        {
            SoundPlayer.PlayOnce("Sound/SE_SEIKAI");
            MessageWindowManager.Speak("MSG_S2P5S04_0020");
            yield return null;

            // These are set only after the success line has been spoken. FLAG17 and the park key
            // state stay unchanged on the failure branch.
            FlagManager.SetFlag(FlagManager.ConfFlag.FLAG17, true);
            SilverMenu.MenuTool.SetSelectable("TOOL_PARK_KEY", 0);
            SilverMenu.Menu.SetViewPointSymbolDisp(10, 0);
        }
        else
        {
            MessageWindowManager.Speak("MSG_S2P5S04_0000");
            yield return null;
        }
        
        SilverMenu.Menu.OperateEnableB();
        yield return null;
    }

    /// <summary>
    /// Reply to the park action, chosen by ignition key state 2 to 7 and engine switch state 1 to
    /// 5. Every combination in that range speaks the same line. Any value outside it speaks
    /// nothing, and the menu is still re-enabled.
    /// </summary>
    IEnumerator SilverMenuItemPark()
    {
        // The key state is read again for each else-if. It cannot change between the checks,
        // because none of them yields before a branch is taken.
        if (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_IGNITION_KEY) == 2)
        {
            switch (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_ENGINE_SWITCH))
            {
                case 1:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 2:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 3:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 4:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 5:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_IGNITION_KEY) == 3)
        {
            switch (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_ENGINE_SWITCH))
            {
                case 1:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 2:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 3:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 4:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 5:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_IGNITION_KEY) == 4)
        {
            switch (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_ENGINE_SWITCH))
            {
                case 1:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 2:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 3:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 4:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 5:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_IGNITION_KEY) == 5)
        {
            switch (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_ENGINE_SWITCH))
            {
                case 1:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 2:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 3:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 4:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 5:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_IGNITION_KEY) == 6)
        {
            switch (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_ENGINE_SWITCH))
            {
                case 1:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 2:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 3:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 4:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 5:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
            }
        }
        else if (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_IGNITION_KEY) == 7)
        {
            switch (FlagManager.GetValue(FlagManager.ConfVariable.PLAYER_ENGINE_SWITCH))
            {
                case 1:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 2:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 3:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 4:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
                case 5:
                    MessageWindowManager.Speak("SRF_DM_S2P02E00_0000");
                    yield return null;
                    break;
            }
        }
        // Runs on every path, including key or switch values that matched no case.
        SilverMenu.Menu.OperateEnableB();
        yield return null;
    }

    #endregion
}
