/*
 * Runs the floor's scripted scenes as static coroutines. Each one advances a step at each yield
 * and takes turns calling the flag, window, camera, sound and message managers. START_FUNC_GAME
 * builds the first floor scene. EVETOR_CLEAR_UP plays the ride and swaps VS08 for VS09.
 * FILM_CLOSE_UP_TO_AN sets up the upper floor and ends the ride. The three character talks open
 * VS09 and lock a face region onto it, then play their lines and restore the window layout. A
 * one-line follow-up goes with each talk. Each talk and follow-up exits at once when its own
 * ISEVENT flag is already set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using LitJson;
using SolneVik;

//----------------------------------------------------------
// チャプタ： その他
//----------------------------------------------------------
public partial class LifScript : MonoBehaviour, ISilverChapter
{
    // ゲーム開始時に呼ばれる関数
    public static IEnumerator START_FUNC_GAME()
    {
        // The location labels and map values are written before any window exists, so the first
        // drawn frame already shows this floor.
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_1F");
        FlagManager.SetValue(FlagManager.ValName.MAP_AREA, 7);
        FlagManager.SetValue(FlagManager.ValName.MAP_SCHOOLFLOOR, 3);
        FlagManager.SetValue(FlagManager.ValName.MAP_EDUCENTER, 3);
        FlagManager.SetValue(FlagManager.ValName.MAP_MUSEUMFLOOR, 1);

        // Creates the 3D window by name. EVETOR_CLEAR_UP destroys this same LIF_SC_ECR1F window,
        // so the two names must stay in step.
        Window3DGeneric<int>.CreateB("LIF_SC_ECR1F");
        yield return null;

        // ウィンドウ作成
        Common.WindowGeneric<int>.SetWH(288, 232);
        // The 288 by 232 size set above is the size every talk below goes back to with SizeB(288,
        // 232) after its close-up; change them together.
        VisualSceneManager.Create("VS08");

        SystemWindowManager.ScreenFadeInB();

        yield return null;

        yield return null;

        // The view point is set only after the fade-in and the two empty steps, then the camera is
        // placed at (0, 0) before the window opens.
        FaceContact.SetStayViewPoint("SAKURA", -2);
        Window3DGeneric<int>.CameraSetViewPoint(0, 0);
        Common.WindowGeneric<int>.OpenB();

        yield return null;
        FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_MUSEN);

        // Input is enabled as the last step, so the player cannot act while the scene is still
        // being built.
        SilverMenu.Menu.OperateEnableB();

        yield return null;
    }

    // エレベーターで上昇
    public static IEnumerator EVETOR_CLEAR_UP(bool is_start)
    {
        // Input is turned off first, so the ride cannot be interrupted from the menu.
        SilverMenu.Menu.OperateDisableB();

        yield return null;

        // The music fade starts while the camera moves back, so both run at the same time rather
        // than one after the other.
        BGMManager.Get("5BGM0").FadeOut(360, 127);
        Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_BACK, false);

        yield return null;

		SystemManager.TimeWait(120);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_EREVETOR5", 1.0f, 1.0f);
		Window3DGeneric<int>.CameraPlay(0, 0f);
		// VS08 is closed, and only destroyed one step later. VS09 is created in its place, which
		// the talks below then open.
		VisualSceneManager.CloseB("VS08");

		yield return null;

		VisualSceneManager.Destroy("VS08");
		VisualSceneManager.Create("VS09");

		// Polls every step until the camera stops. If the camera never reports that it stopped,
		// this coroutine never finishes.
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}

		SystemManager.TimeWait(120);

		yield return null;

		Common.WindowGeneric<int>.FadeOut(30);

		yield return null;

		// Tears down the window created by START_FUNC_GAME before handing control on through
		// ExecFunc.
		Window3DGeneric<int>.Destroy("LIF_SC_ECR1F");

        ScriptManager.ExecFunc(21);

        yield return null;
    }

    public static IEnumerator FILM_CLOSE_UP_TO_AN(bool is_start)
    {
        FlagManager.SetValue(FlagManager.ValName.MAP_AREA, 21);
        FlagManager.SetValue(FlagManager.ValName.MAP_AREA, 6);
        FlagManager.SetValue(FlagManager.ValName.MAP_SCHOOLFLOOR, 3);
        FlagManager.SetValue(FlagManager.ValName.MAP_EDUCENTER, 3);
        FlagManager.SetValue(FlagManager.ValName.MAP_MUSEUMFLOOR, 2);
        // The track is stopped, then closed through its instance, then released from the manager
        // by name, in that order.
        BGMManager.Get("5BGM0").Stop();
        BGMManager.Get("5BGM0").Close();
        BGMManager.Close("5BGM0");

        // This window name differs from the one START_FUNC_GAME made, and it is sized right after
        // with two width and height pairs.
        Window3DGeneric<int>.CreateB("LIF_SC_ECR");

		yield return null;

		SolneVik.Window3DGeneric<int>.SetWH(288, 232, 288, 256);

		FaceContact.SetStayViewPoint("SAKURA", -2);
		SystemManager.TimeWait(120);
		
		yield return null;

		yield return null;

		SystemWindowManager.SetLocation("S_24WARD", "S_AREAA1", "S_IEDUBUILDING", "S_6F");

		yield return null;

		Window3DGeneric<int>.CameraPlay(3, 0f);

		yield return null;

		Common.WindowGeneric<int>.FadeIn(30);

		yield return null;

		SystemManager.TimeWait(60);

		yield return null;

		// The loop sound started in EVETOR_CLEAR_UP is stopped here and replaced by a one-shot
		// stop sound.
		SoundPlayer.StopSE("SE_EREVETOR5");
		SoundPlayer.PlayOnceSE("SE_ERE_STOP", 1.0f, 1.0f);

		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}

		// The forward move is started only after the earlier camera play has ended, so the two
		// moves never overlap.
		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);

		yield return null;

		SystemManager.TimeWait(180);

		yield return null;

		// ISEVENT is cleared here. Each talk below sets it back to true at its end.
		FlagManager.SetFlag(FlagManager.ValName.ISEVENT, false);

		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}

		// Another track, 5BGMM, starts only after the forward move ends. The talks below lower and
		// raise this same track.
		BGMManager.Get("5BGMM").BGM_Play();

		SilverMenu.Menu.SetViewPointSymbolDisp(18, 1);
		SilverMenu.Menu.OperateEnableB();

		yield return null;
	}

    public static IEnumerator HACHISUKA_0000(bool is_start)
    {
		// This guard makes the talk play once. ISEVENT8 is set only after the last yield, so a run
		// stopped partway leaves it unset and the talk can start again.
		if (FlagManager.GetFlag(FlagManager.ValName.ISEVENT8))
		{
			yield break;
		}

		SilverMenu.Menu.OperateDisableB();

		yield return null;
		
		// The music is lowered by (60, 32) here, and the matching Crescendo(60, 32) near the end
		// raises it back.
		BGMManager.Get("5BGMM").Decrescendo(60, 32);
		
		// The face region is given as x 0, y 0, width 120, height 224 on the visual window. The
		// rectangle is set first, and only then is the lock turned on.
		FaceManager.SetLockOnWindow("HACHISUKA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("HACHISUKA", 0);
		FaceManager.SetLockOnY("HACHISUKA", 0);
		FaceManager.SetLockOnW("HACHISUKA", 120);
		FaceManager.SetLockOnH("HACHISUKA", 224);
		FaceManager.SetLockOnFlag("HACHISUKA", true);
		
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		
		// The window shrinks to 150 by 256 to make room for the close-up. It is restored to 288 by
		// 232 after VS09 closes.
		Common.WindowGeneric<int>.SizeB(150, 256);

		yield return null;

		// The last argument picks the animation shown in VS09: 2 here, 3 for MIKOSHIBA and 4 for
		// TOKIO.
		VisualSceneManager.SetAnimation("VS09", 0, 2);
		VisualSceneManager.OpenB("VS09");

		yield return null;

		SystemManager.TimeWait(60);	
		yield return null;
		// Each line is followed by one yield, so the next Speak is issued one step later.
		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0000");	
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0010");	
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0040");	
		yield return null;
		
		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0020");	
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0050");	
		yield return null;
		
		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0030");	
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0040");	
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0060");	
		yield return null;
		
		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0050");	
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0070");	
		yield return null;
		
		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0060");	
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0080");	
		yield return null;
		
		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0070");	
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0090");	
		yield return null;
		
		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0080");	
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0100");	
		yield return null;
		
		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0090");	
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0110");	
		yield return null;
		
		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0100");	
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0120");	
		yield return null;

		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0110");	
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0130");	
		yield return null;

		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0120");	
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0140");	
		yield return null;

		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0130");	
		yield return null;

		MessageWindowManager.Speak("SRF_TZ_S05P03S03_0140");	
		yield return null;
		
		SystemManager.TimeWait(60);	
		yield return null;
		
		// The close-up is torn down in reverse order: close VS09, restore the size, release the
		// face lock, then reset the window order.
		VisualSceneManager.CloseB("VS09");
		yield return null;
		
		Common.WindowGeneric<int>.SizeB(288, 232);
		yield return null;
		
		FaceManager.SetLockOnFlag("HACHISUKA", false);
		
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		
		SystemManager.TimeWait(30);
		yield return null;
		
		// This closing line is spoken after the layout is restored, so it appears in the full-size
		// window.
		MessageWindowManager.Speak("SRF_NK_S05P03S03_0030_A192");
		yield return null;
		
		SystemManager.TimeWait(30);
		yield return null;
		
		BGMManager.Get("5BGMM").Crescendo(60, 32);
		
		SilverMenu.Menu.OperateEnableB();
		yield return null;
		
		// The flags are set after input is enabled again, so they are written only when the whole
		// talk has run.
		FlagManager.SetFlag(FlagManager.ValName.ISEVENT8, true);
		FlagManager.SetFlag(FlagManager.ValName.ISEVENT, true);
		
		SilverMenu.Menu.SetViewPointSymbolDisp(3, 0);
	}

    public static IEnumerator HACHISUKA_0010(bool is_start)
    {
		// Same once-only guard as the talks, keyed on ISEVENT9. The flag is set only after the
		// line has been shown and input enabled again.
		if (FlagManager.GetFlag(FlagManager.ValName.ISEVENT9))
		{
			yield break;
		}
 
		SilverMenu.Menu.OperateDisableB();

		yield return null;
		
		MessageWindowManager.Speak("SRF_NK_S05P03S03_0034");

		yield return null;

		SilverMenu.Menu.OperateEnableB();

		yield return null;
		
		FlagManager.SetFlag(FlagManager.ValName.ISEVENT9, true);
	}

    public static IEnumerator MIKOSHIBA_0000(bool is_start)
    {
		if (FlagManager.GetFlag(FlagManager.ValName.ISEVENT10))
		{
			yield break;
		}

		SilverMenu.Menu.OperateDisableB();

		yield return null;

		BGMManager.Get("5BGMM").Decrescendo(60, 32);

		// Same setup as HACHISUKA_0000, but with the region at x 24, y 0, width 80, height 186.
		FaceManager.SetLockOnWindow("MIKOSHIBA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("MIKOSHIBA", 24);
		FaceManager.SetLockOnY("MIKOSHIBA", 0);
		FaceManager.SetLockOnW("MIKOSHIBA", 80);
		FaceManager.SetLockOnH("MIKOSHIBA", 186);
		FaceManager.SetLockOnFlag("MIKOSHIBA", true);

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);

		Common.WindowGeneric<int>.SizeB(150, 256);

		yield return null;

		VisualSceneManager.SetAnimation("VS09", 0, 3);
		VisualSceneManager.OpenB("VS09");

		yield return null;

		SystemManager.TimeWait(60);
		yield return null;
		MessageWindowManager.Speak("SRF_MK_S05P03S03_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0150");
		yield return null;
		
		MessageWindowManager.Speak("SRF_MK_S05P03S03_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_MK_S05P03S03_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0160");
		yield return null;
		
		MessageWindowManager.Speak("SRF_MK_S05P03S03_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_MK_S05P03S03_0040");
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		VisualSceneManager.CloseB("VS09");
		yield return null;

		Common.WindowGeneric<int>.SizeB(288, 232);
		yield return null;

		// The lock on this character's face region is released before the closing line.
		FaceManager.SetLockOnFlag("MIKOSHIBA", false);

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		SystemManager.TimeWait(30);
		yield return null;

		MessageWindowManager.Speak("SRF_NK_S05P03S03_0030_A471");
		yield return null;

		SystemManager.TimeWait(30);
		yield return null;

		BGMManager.Get("5BGMM").Crescendo(60, 32);

		SilverMenu.Menu.OperateEnableB();
		yield return null;

		// ISEVENT10 stops this talk from running again, and ISEVENT is set true as at the end of
		// each talk.
		FlagManager.SetFlag(FlagManager.ValName.ISEVENT10, true);
		FlagManager.SetFlag(FlagManager.ValName.ISEVENT, true);

		SilverMenu.Menu.SetViewPointSymbolDisp(10, 0);
	}

    public static IEnumerator MIKOSHIBA_0010(bool is_start)
    {
		// Once-only guard for the follow-up line, set at its end.
		if (FlagManager.GetFlag(FlagManager.ValName.ISEVENT11))
		{
			yield break;
		}

		SilverMenu.Menu.OperateDisableB();

		yield return null;
		
		MessageWindowManager.Speak("SRF_NK_S05P03S03_0035");

		yield return null;

		SilverMenu.Menu.OperateEnableB();

		yield return null;
		
		FlagManager.SetFlag(FlagManager.ValName.ISEVENT11, true);
	}

    public static IEnumerator TOKIO_0000(bool is_start)
    {
		if (FlagManager.GetFlag(FlagManager.ValName.ISEVENT12))
		{
			yield break;
		}

		SilverMenu.Menu.OperateDisableB();

		yield return null;

		BGMManager.Get("5BGMM").Decrescendo(60, 32);

		// The region here is at x 0, y 0, width 108, height 216. The same steps as the other talks
		// follow.
		FaceManager.SetLockOnWindow("TOKIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("TOKIO", 0);
		FaceManager.SetLockOnY("TOKIO", 0);
		FaceManager.SetLockOnW("TOKIO", 108);
		FaceManager.SetLockOnH("TOKIO", 216);
		FaceManager.SetLockOnFlag("TOKIO", true);

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);

		Common.WindowGeneric<int>.SizeB(150, 256);

		yield return null;

		// Animation index 4 is used for this talk in VS09.
		VisualSceneManager.SetAnimation("VS09", 0, 4);
		VisualSceneManager.OpenB("VS09");

		yield return null;

		SystemManager.TimeWait(60);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05P03S03_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0170");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05P03S03_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0180");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05P03S03_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0190");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05P03S03_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0200");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05P03S03_0040");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0210");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05P03S03_0050");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SK_S05P03S03_0220");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05P03S03_0060");
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		VisualSceneManager.CloseB("VS09");
		yield return null;

		Common.WindowGeneric<int>.SizeB(288, 232);
		yield return null;

		FaceManager.SetLockOnFlag("TOKIO", false);

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		SystemManager.TimeWait(30);
		yield return null;

		MessageWindowManager.Speak("SRF_NK_S05P03S03_0030_A522");
		yield return null;

		SystemManager.TimeWait(30);
		yield return null;

		BGMManager.Get("5BGMM").Crescendo(60, 32);

		SilverMenu.Menu.OperateEnableB();
		yield return null;

		// Sets ISEVENT12 and ISEVENT after input is enabled again, as the other talks do.
		FlagManager.SetFlag(FlagManager.ValName.ISEVENT12, true);
		FlagManager.SetFlag(FlagManager.ValName.ISEVENT, true);

		SilverMenu.Menu.SetViewPointSymbolDisp(6, 0);
	}

    public static IEnumerator TOKIO_0010(bool is_start)
    {
		// Once-only guard keyed on ISEVENT13, which is set only after the last yield.
		if (FlagManager.GetFlag(FlagManager.ValName.ISEVENT13))
		{
			yield break;
		}

		SilverMenu.Menu.OperateDisableB();

		yield return null;
		
		MessageWindowManager.Speak("SRF_NK_S05P03S03_0036");

		yield return null;

		SilverMenu.Menu.OperateEnableB();

		yield return null;
		
		FlagManager.SetFlag(FlagManager.ValName.ISEVENT13, true);
	}
}
