/*
 * Scripted cut-in scenes, each a static coroutine that drives shared managers step by step. Each
 * one writes a progress value to FLAG_ADR_00, sets up a 3D scene window, sound and on-screen
 * location text, plays a run of dialogue lines, then tears down and hands off through
 * ScriptManager.ExecFunc or the menu. The coroutines form a chain with shared state: FF_6_CUTIN
 * creates the U1BGMF sound and the VS_04 scene that FF_7_CUTIN fades in and opens. FF_7_CUTIN
 * creates RLI_U_PSYCO, which FF_8_CUTIN drives and destroys, and FF_8_CUTIN leaves U1BGMM6 and
 * RLI_U_TKO_ROOM2 open for FF_TEGAMI_CUTIN to close. Run out of that order, the Get and camera
 * calls would point at things that are not yet created. Each yield hands control back to whatever
 * steps the iterator, so the next call is issued only after the coroutine is resumed.
 */
using UnityEngine;
using DG.Tweening;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public partial class RLIScript : MonoBehaviour, ISilverChapter {
	/// <summary>
	/// Runs the cut-in whose progress value is 22 and which ends by calling ExecFunc with the same
	/// number. The sound, smoke scene, 3D window, face lock and reallocation order it changes are
	/// all released or restored before that call.
	/// </summary>
	public static IEnumerator FF_5_CUTIN ()
	{

		FlagManager.SetValue (FLAG_ADR.FLAG_ADR_00, 22);

		SystemWindowManager.CurtainOpenB ();
		yield return null;

		// PSEUDO allocation covers only the minimap and the 3D window creation. It is set back to
		// ENABLE right after the 3D window exists, before the smoke scene is created.
		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		MiniMapWindowManager.SetXY (24, 160);
		MiniMapWindowManager.MiniMap (MapDefine.eMap._58);
		yield return null;

		SolneVik.Window3DGeneric<int>.CreateB ("RLI_U_TABAKO");
		yield return null;

		MiniMapWindowManager.SetAllocMode (FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		
		//タバコの煙
		VisualSceneManager.Create ("VS_05");
		
		BGMManager.Create ("SE_KOUTU");
		BGMManager.Get ("SE_KOUTU").Open ();
		BGMManager.Get ("SE_KOUTU").BGM_FadeIn (30, 127);
		
		// The window is given its 288 by 232 size and its camera shot before OpenB, so it opens
		// already showing shot 0.
		Common.WindowGeneric<int>.SetWH(288,232);
		yield return null;
		
		SystemManager.TimeWait (1);
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CameraPlay(0,0.0f);
		
		Common.WindowGeneric<int>.OpenB ();
		yield return null;
		
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("ADR_24W","ADR_AD4","ADR_311","NO_LOCINFO");
		JimakuManager.SetLocation("JIMAKU111_1","JIMAKU111_2","JIMAKU111_3","JIMAKU_NODISP",true);
		yield return null;
		
		// The LO_LC open/close style applies to the following CloseB. It is reset to the default
		// right after the window reopens, so later windows keep the usual style.
		Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_LO_LC);
		
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		//アップ
		SolneVik.Window3DGeneric<int>.CameraPlay(2,0.0f);
		
		// Narrows the window from 288 to 152 wide, keeping 232 high, for shot 2.
		Common.WindowGeneric<int>.SizeB(152,232);
		
		Common.WindowGeneric<int>.OpenB ();
		yield return null;

		Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID);
		
		//タバコの煙
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR);
		// The smoke scene is placed at 24,100 after the reallocation order is changed, and that
		// order is restored during teardown.
		VisualSceneManager.SetXY ("VS_05", 24, 100);
		VisualSceneManager.OpenB ("VS_05");
		yield return null;

		//お喋り
		FaceManager.SetLockOnFlag("BASAN",true);
		// Locks the BASAN face onto the visual window region that starts at 30,10 and is 60 by
		// 100. The lock is switched off again near the end.
		FaceManager.SetLockOnWindow("BASAN",FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("BASAN",30);
		FaceManager.SetLockOnY("BASAN",10);
		FaceManager.SetLockOnW("BASAN",60);
		FaceManager.SetLockOnH("BASAN",100);
		
		
		// The dialogue alternates TK and BS lines in numeric order. Each Speak is followed by a
		// yield, so the next line is only issued after the coroutine is resumed.
		MessageWindowManager.Speak("SRF_TK_S05T110_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BS_S05T110_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T110_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BS_S05T110_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T110_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BS_S05T110_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T110_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BS_S05T110_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T110_0040");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BS_S05T110_0040");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T110_0050");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BS_S05T110_0050");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T110_0060");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BS_S05T110_0060");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T110_0070");
		yield return null;
		
		SystemManager.TimeWait (60);
		yield return null;
		
		MessageWindowManager.Speak("SRF_BS_S05T110_0070");
		yield return null;
		
		BGMManager.Get("SE_KOUTU").Stop ();
		
		// Screen-out, clearing every location slot with NO_LOCINFO and closing the curtain happen
		// in one step, before the sound is closed.
		SystemWindowManager.ScreenOut ();
		SystemWindowManager.SetLocation ("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.CurtainCloseB ();
		yield return null;

		BGMManager.Get("SE_KOUTU").Stop ();
		BGMManager.Get ("SE_KOUTU").Close ();
		BGMManager.Close("SE_KOUTU");
		
		//タバコの煙
		VisualSceneManager.CloseB ("VS_05");
		yield return null;

		// The smoke scene is destroyed only after its CloseB step has been resumed.
		VisualSceneManager.Destroy ("VS_05");

		Common.WindowGeneric<int>.CloseB();
		yield return null;

		SolneVik.Window3DGeneric<int>.Destroy ("RLI_U_TABAKO");
		
		// Restores the UL_DR_UR_DL reallocation order that was swapped out for the smoke scene.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		
		FaceManager.SetLockOnFlag("BASAN",false);

		// Hands off with 22, matching the value written to FLAG_ADR_00 at the start.
		ScriptManager.ExecFunc (22);
		yield return null;
		
		yield break;
	}

	/// <summary>
	/// Shows the conversation in RLI_U_BAR_ROOM and ends with the screen faded out. It also creates
	/// U1BGMF and VS_04 without showing either, leaving them for FF_7_CUTIN.
	/// </summary>
	public static IEnumerator FF_6_CUTIN ()
	{
		FlagManager.SetValue (FLAG_ADR.FLAG_ADR_00, 23);

		SystemWindowManager.CurtainOpenB ();
		yield return null;

		MiniMapWindowManager.MiniMap (MapDefine.eMap._51);
		yield return null;

		SolneVik.Window3DGeneric<int>.CreateB ("RLI_U_BAR_ROOM");
		yield return null;

		BGMManager.Create("U1BGM6");
		BGMManager.Get("U1BGM6").Open();
		BGMManager.Get("U1BGM6").BGM_FadeIn(1,127);

		Common.WindowGeneric<int>.SetWH(288,232);
		yield return null;
		
		SystemManager.TimeWait (1);
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPlay(9,0.0f);
		
		Common.WindowGeneric<int>.OpenB ();
		yield return null;


		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("ADR_24W","ADR_AC4","ADR_306","NO_LOCINFO");
		JimakuManager.SetLocation("JIMAKU112_1","JIMAKU112_2","JIMAKU112_3","JIMAKU_NODISP",true);
		yield return null;

		// U1BGMF is created and opened but not faded in here; FF_7_CUTIN starts its fade.
		BGMManager.Create("U1BGMF");
		BGMManager.Get("U1BGMF").Open();

		VisualSceneManager.Create ("VS_04");

		//白鳥のお喋り
		MessageWindowManager.Speak("SRF_BT_S05T120_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0000");
		yield return null;

		MessageWindowManager.Speak("SRF_BT_S05T120_0010");
		yield return null;
		// SE_GRASS plays between the BT line and the TK answer of this pair.
		SoundPlayer.PlayOnceSE ("SE_GRASS", 1, 1);
		MessageWindowManager.Speak("SRF_TK_S05T120_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BT_S05T120_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BT_S05T120_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BT_S05T120_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0040");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BT_S05T120_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0050");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BT_S05T120_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0060");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BT_S05T120_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0070");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BT_S05T120_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0080");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BT_S05T120_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0090");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BT_S05T120_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0100");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BT_S05T120_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0110");
		yield return null;

		MessageWindowManager.Speak("SRF_BT_S05T120_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T120_0120");
		yield return null;
		
		MessageWindowManager.Speak("SRF_BT_S05T120_0130");
		yield return null;

		// The music is stopped as the window closes, then stopped again and closed after the
		// fade-out.
		BGMManager.Get("U1BGM6").Stop();
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		//黒い影
		SystemManager.TimeWait (20);
		yield return null;

		// This scene leaves by fading the screen out and calling ScreenOutIM instead of closing
		// the curtain. FF_7_CUTIN starts with ScreenFadeInB to match.
		SystemWindowManager.ScreenFadeOutB ();
		yield return null;

		BGMManager.Get("U1BGM6").Stop();
		BGMManager.Get("U1BGM6").Close();
		BGMManager.Close("U1BGM6");
		
		SystemWindowManager.ScreenOutIM ();
		SystemWindowManager.SetLocation ("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		

		// Only the 3D window is destroyed; VS_04 and U1BGMF stay alive for the next cut-in.
		SolneVik.Window3DGeneric<int>.Destroy ("RLI_U_BAR_ROOM");
		
		ScriptManager.ExecFunc (23);
		yield return null;
		
		yield break;
	}
	
	/// <summary>
	/// Continues on the screen that FF_6_CUTIN faded out. It fades in the already-created U1BGMF,
	/// opens VS_04 and plays the NZ/TK exchange.
	/// </summary>
	public static IEnumerator FF_7_CUTIN ()
	{
		
		FlagManager.SetValue (FLAG_ADR.FLAG_ADR_00, 24);
		yield return null;
		
		//黒い影
		BGMManager.Get("U1BGMF").BGM_FadeIn(1,127);
		SystemManager.TimeWait (60);
		yield return null;

		//ページめくり
		VisualSceneManager.SetAllocMode ("VS_04",FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY ("VS_04", 120,48);
		VisualSceneManager.OpenB ("VS_04");
		yield return null;

		SystemWindowManager.ScreenFadeInB ();
		yield return null;
		// RLI_U_PSYCO is created here but not destroyed; FF_8_CUTIN plays its cameras and destroys
		// it.
		SolneVik.Window3DGeneric<int>.CreateB ("RLI_U_PSYCO");
		yield return null;

		//医者とのお喋り
		MessageWindowManager.Speak("SRF_NZ_S05T130_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T130_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_NZ_S05T130_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T130_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_NZ_S05T130_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T130_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_NZ_S05T130_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T130_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_NZ_S05T130_0040");
		yield return null;

		BGMManager.Get("U1BGMF").Stop();
		// The fade-out length is raised to 120 for this one fade and put back to 60 after it, so
		// later fades use 60.
		SystemWindowManager.ScreenSetFadeFrame(120);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		SystemWindowManager.ScreenSetFadeFrame(60);
		
		BGMManager.Get("U1BGMF").Stop();
		BGMManager.Get("U1BGMF").Close();
		BGMManager.Close("U1BGMF");
		
		VisualSceneManager.CloseB ("VS_04");
		yield return null;
		
		VisualSceneManager.SetAllocMode ("VS_04",FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy ("VS_04");
		
		ScriptManager.ExecFunc (24);
		yield return null;

		yield break;
	}
	
	/// <summary>
	/// Picks up the RLI_U_PSYCO window left by FF_7_CUTIN, plays its camera moves while the
	/// subtitles run, then swaps to RLI_U_TKO_ROOM2. It ends by re-enabling menu operation instead
	/// of calling ExecFunc, and leaves U1BGMM6 and the new 3D window open.
	/// </summary>
	public static IEnumerator FF_8_CUTIN ()
	{

		FlagManager.SetValue (FLAG_ADR.FLAG_ADR_00, 31);
		
		SystemWindowManager.ScreenFadeInB ();
		yield return null;
		
		Common.WindowGeneric<int>.SetWH(288,232);
		yield return null;
		
		SystemManager.TimeWait (1);
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CameraPlay(1,0.0f);
		
		BGMManager.Create("U1BGMM6");
		BGMManager.Get("U1BGMM6").Open();
		
		Common.WindowGeneric<int>.OpenB ();
		yield return null;
		
		JimakuManager.SetLocation("JIMAKU113_1","JIMAKU113_2","JIMAKU113_3","JIMAKU_NODISP",false);
		
		// The 750 fade starts after the window opens, so the music rises while the camera and
		// subtitles play.
		BGMManager.Get("U1BGMM6").BGM_FadeIn(750,127);
		
		// Waits until camera 1 stops moving before switching to camera 0. Each loop pass yields
		// once, so the check repeats every time the coroutine is resumed.
		while (SolneVik.Window3DGeneric<int>.IsCameraMove()) {
			yield return null;
		}
		Common.WindowGeneric<int>.SetWH(288,232);
		SolneVik.Window3DGeneric<int>.CameraPlay(0,0.0f);
		
		while (SolneVik.Window3DGeneric<int>.IsCameraMove()) {
			yield return 0;
		}
		
		// The window does not close until CheckJimaku turns false, so the subtitle text set with
		// false as its last argument runs to its end.
		while (JimakuManager.CheckJimaku()) {
			yield return 0;
		}
		

		Common.WindowGeneric<int>.CloseB();
		yield return null;

		SolneVik.Window3DGeneric<int>.Destroy ("RLI_U_PSYCO");

		SolneVik.Window3DGeneric<int>.CreateB ("RLI_U_TKO_ROOM2");
		yield return null;

		// The field is set to 1024 on the new room before any camera starts.
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		yield return null;

		SystemManager.TimeWait (1);
		yield return null;

		// Camera 1 is started and paused at once, so the window opens on its first pose. The pause
		// is lifted only after the first TK line.
		SolneVik.Window3DGeneric<int>.CameraPlay(1,0.0f);
		SolneVik.Window3DGeneric<int>.CameraPause(true);

		// FadeOut(1) runs before OpenB, so the window opens faded, waits 60, then fades in over
		// 30.
		Common.WindowGeneric<int>.FadeOut(1);
		yield return null;
		
		Common.WindowGeneric<int>.OpenB ();
		yield return null;

		SystemManager.TimeWait (60);
		yield return null;

		Common.WindowGeneric<int>.FadeIn(30);
		yield return null;

		SystemManager.TimeWait (200);
		yield return null;

		SystemWindowManager.ScreenIn ();
		SystemWindowManager.SetLocation ("ADR_24W", "ADR_AD4", "ADR_301", "ADR_401");
		JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","JIMAKU200_3","JIMAKU_NODISP",true);
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S05T140_0000");
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPause(false);
		SystemManager.TimeWait (120);
		yield return null;

		// Waits for the unpaused camera 1 move to finish before VS_01 is created.
		while (SolneVik.Window3DGeneric<int>.IsCameraMove()) {
			yield return 0;
		}

		VisualSceneManager.Create ("VS_01");

		SystemManager.TimeWait (60);
		yield return null;

		// SE_ZIPPO starts in the same step that opens VS_01.
		SoundPlayer.PlayOnceSE ("SE_ZIPPO", 1, 1);
		VisualSceneManager.OpenB ("VS_01");
		yield return null;
		
		SystemManager.TimeWait (120);
		yield return null;

		SoundPlayer.PlayOnceSE ("SE_IKI_HAKU", 1, 1);
		SystemManager.TimeWait (60);
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S05T150_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T150_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T150_0020");
		yield return null;
		
		VisualSceneManager.CloseB ("VS_01");
		yield return null;
		VisualSceneManager.Destroy ("VS_01");
		
		SolneVik.Window3DGeneric<int>.CameraPlay(2,0.0f);
		
		while (SolneVik.Window3DGeneric<int>.IsCameraMove()) {
			yield return 0;
		}
		

		// Re-enables menu operation and returns without yield break. FF_TEGAMI_CUTIN disables it
		// again with OperateDisableB.
		SilverMenu.Menu.OperateEnable (null);
		yield return null;
	}

	/// <summary>
	/// Runs the mail-reading step while FLAG_ADR_00 holds 312. With the menu disabled, it swaps the
	/// room window for the desktop, opens mail 58 and waits for its event to end. It then reopens
	/// the room window for one last line and hands off with 28.
	/// </summary>
	public static IEnumerator FF_TEGAMI_CUTIN()
	{
		
		FlagManager.SetValue (FLAG_ADR.FLAG_ADR_00, 312);
		
		SilverMenu.Menu.OperateDisableB (null);
		yield return null;
		
		SoundPlayer.PlayOnceSE ("SE_WAKE_UP", 1, 1);
		
		// U1BGMM6 is only stopped here. It is closed after the desktop opens and the wait of 100
		// ends.
		BGMManager.Get("U1BGMM6").Stop ();
		Common.WindowGeneric<int>.CloseB ();
		yield return null;
		
		// The speech window's maximum size is raised to 288 by 335 while the desktop is shown, and
		// set back to the default before the room window reopens.
		MessageWindowManager.SetSrfWinMaxSize(288,335);
		
		BGMManager.Get("U1BGMP").BGM_FadeIn(1,127);
		DesktopManager.OpenB ();
		yield return null;
		
		// Automatic display of received mail stays on only while the mail is read, and is switched
		// off once event 58 ends.
		DesktopManager.SetRMailAutoDispFlag(true);
		
		SystemManager.TimeWait (100);
		yield return null;
		
		BGMManager.Get("U1BGMM6").Stop ();
		BGMManager.Get("U1BGMM6").Close ();
		BGMManager.Close("U1BGMM6");

		// Sets the received mail count to 3 before the mail list is opened by double-click.
		DesktopManager.SetReceiveRMailNum(3);
		DesktopManager.RMailDblClickB();
		yield return null;
		
		SystemManager.TimeWait (50);
		yield return null;
		
		// Opens mail 58. The loop that follows polls event 58 once per resume until GetEventState
		// returns false; if it never does, the scene stays there.
		MailManager.DblClick(58);
		yield return null;
		
		//読み終わるの待つ
		while (ScriptManager.GetEventState(58))
		{
			yield return 0;
		}
		
		DesktopManager.SetRMailAutoDispFlag(false);
		
		// FLAG_ADR_TK is true only across RMailOperateEnableB. Mail operation is disabled again
		// right after the flag is cleared.
		FlagManager.SetFlag(FLAG_ADR.FLAG_ADR_TK,true);
		
		DesktopManager.RMailOperateEnableB ();
		yield return null;
		
		FlagManager.SetFlag(FLAG_ADR.FLAG_ADR_TK,false);
		
		DesktopManager.RMailOperateDisable();
		yield return null;
		
		MessageWindowManager.SetSrfWinDefMaxSize();
		
		BGMManager.Get("U1BGMP").Stop ();
		Common.WindowGeneric<int>.OpenB ();
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S05T160_0000");
		yield return null;
		
		SystemWindowManager.ScreenOut ();
		SystemWindowManager.SetLocation ("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.CurtainCloseB ();
		yield return null;
		
		Common.WindowGeneric<int>.CloseB ();
		yield return null;
		
		// Destroys the room window created by FF_8_CUTIN, then hands off with 28, which differs
		// from the 312 written to FLAG_ADR_00.
		SolneVik.Window3DGeneric<int>.Destroy ("RLI_U_TKO_ROOM2");
		ScriptManager.ExecFunc (28);
		yield return null;
		
		yield break;
	}
}
