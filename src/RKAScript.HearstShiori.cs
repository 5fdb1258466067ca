/*
 * Scripted scenes for RKAScript run as coroutines: each method issues a fixed sequence of calls to
 * static window, sound, flag and message managers, and yields between steps so whatever drives the
 * enumerator advances the scene one slice at a time. Windows, visual scenes and music tracks are
 * addressed by string keys and go through Create, Open, Close and Destroy, sometimes across two
 * methods. ハースト発見 and 栞加奈子_目覚め leave "RKA_SC_TKOR_N" open, and their エンド counterparts destroy it.
 * ハースト発見エンド also fetches "U1BGMD", which チラシ読む creates, so it expects チラシ読む to have run first.
 */
using System.Collections;
using UnityEngine;

public partial class RKAScript : MonoBehaviour, ISilverChapter
{
	public IEnumerator ハースト発見()
	{
		// Window allocation is disabled while the minimap is placed and the first 3D window is
		// created, and enabled again once the screen fades in.
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		MiniMapWindowManager.SetXY(16, 56);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
		yield return null;
		BGMManager.Create("U1BGM5");
		BGMManager.Get("U1BGM5").Open();
		SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_PSYCHO_N");
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");
		// These job values and flags are reset together before the camera plays; 栞加奈子_目覚め writes
		// the same set with the same values except 継続時間, which is 5 there instead of 4.
		FlagManager.SetValue(FlagManager.eValue.浅倉JOB_ポーズ, 8);
		FlagManager.SetValue(FlagManager.eValue.浅倉JOB_継続時間, 4);
		FlagManager.SetValue(FlagManager.eValue.浅倉JOB_セットフレーム, 0);
		FlagManager.SetValue(FlagManager.eValue.浅倉JOB_周回, 3);
		FlagManager.SetFlag(FlagManager.eFlag.浅倉JOB_ポーズ中, false);
		FlagManager.SetFlag(FlagManager.eFlag.浅倉JOB_カメラ移動中, false);
		FlagManager.SetFlag(FlagManager.eFlag.浅倉JOB_BR, false);
		FlagManager.SetFlag(FlagManager.eFlag.浅倉JOB_汎用フラグ, false);
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		yield return null;
		// The camera is started at 1 with 0f and paused at once, then unpaused only after the
		// common window has opened and one step has passed, so its motion begins after the window
		// is open.
		SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
		SolneVik.Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraPause(false);
		BGMManager.Get("U1BGM5").BGM_FadeIn(360, 127);
		JimakuManager.SetLocation("S1_2_1", "S8_4_2", "JIMAKU_NODISP", "JIMAKU_NODISP", true);
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// "RKA_SC_PSYCHO_N" is destroyed only after the common window has closed, and the common
		// window reopens at the same 288 by 232 once "RKA_SC_TKOR_N" exists.
		SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_PSYCHO_N");
		SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_TKOR_N");
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		SolneVik.Window3DGeneric<int>.Visible("RKA_SC_TKOR_N", 0);
		SolneVik.Window3DGeneric<int>.Visible("RKA_SC_TKOR_N", 1);
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S1_1_3", "JIMAKU_NODISP", true);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T570_0000");
		yield return null;
		// The method ends with "RKA_SC_TKOR_N" still open and menu operation enabled; ハースト発見エンド is
		// what closes the window and destroys it.
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
		yield break;
	}

	public IEnumerator ハースト発見エンド()
	{
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		BGMManager.Get("U1BGMD").FadeOut(120, 127);
		BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);
		// The flag is cleared before EventCall(7) because the loop below waits for it to become
		// true; a true left over from an earlier scene would otherwise end the wait at once.
		FlagManager.SetFlag(FlagManager.eFlag.共通_汎用, false);
		ScriptManager.EventCall(7);
		yield return null;
		// Polled once per step with no step limit; the coroutine continues only when the flag
		// turns true.
		while (!FlagManager.GetFlag(FlagManager.eFlag.共通_汎用))
		{
			yield return null;
		}
		SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_TKOR_N");
		// "U1BGM5" is stopped, closed on its handle and then closed in the manager, in that order;
		// "U1BGMD" gets the same three calls after the curtain closes.
		BGMManager.Get("U1BGM5").BGM_Stop();
		BGMManager.Get("U1BGMP").BGM_Stop();
		BGMManager.Get("U1BGM5").Close();
		BGMManager.Close("U1BGM5");
		SystemWindowManager.CurtainCloseB();
		yield return null;
		BGMManager.Get("U1BGMD").BGM_Stop();
		BGMManager.Get("U1BGMD").Close();
		BGMManager.Close("U1BGMD");
		// ExecFunc(54) runs only after the 3D window is destroyed and the tracks this scene used
		// are stopped.
		ScriptManager.ExecFunc(54);
		yield return null;
		yield break;
	}

	public IEnumerator チラシ読む()
	{
		VisualSceneManager.Create("VS01");
		// The message window's max size is raised to 280 by 338 before a mail or chat event and
		// restored with SetSrfWinDefMaxSize after it; in this method every raise is followed by a
		// restore before the next raise.
		MessageWindowManager.SetSrfWinMaxSize(280, 338);
		DesktopManager.OpenB();
		yield return null;
		DesktopManager.TMailDblClickB(EventDefine.eScriptEvent.事象_95);
		yield return null;
		// Each event wait polls GetEventState once per step and moves on when it reports false;
		// the event passed to the click call and to the loop must be the same.
		while (ScriptManager.GetEventState(EventDefine.eScriptEvent.事象_95))
		{
			yield return null;
		}
		MessageWindowManager.SetSrfWinDefMaxSize();
		DesktopManager.OpenB();
		yield return null;
		// The realloc order is switched to DR_UL_DL_UR just for this VS01 showing and set back to
		// UL_DR_UR_DL after VS01 is destroyed; the later VS01 showing uses DR alone and is
		// restored the same way.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
		SystemManager.TimeWait(30);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_ZIPPO", 1f, 1f);
		VisualSceneManager.WindowAdjustTexSize("VS01", 0);
		VisualSceneManager.OpenB("VS01");
		yield return null;
		SystemManager.TimeWait(90);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1f, 1f);
		SystemManager.TimeWait(90);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T580_0000");
		yield return null;
		VisualSceneManager.CloseB("VS01");
		yield return null;
		// VS01 is destroyed here and created again further down, so each showing has its own
		// Create and Destroy.
		VisualSceneManager.Destroy("VS01");
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		yield return null;
		// T-mail and R-mail rounds alternate from here, using events 95, 96, 97, 98, 99 and 100 in
		// that order; after each R-mail event, auto display is turned off and the R-mail view
		// closed before the desktop reopens.
		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.SetReceiveRMailNum(1);
		DesktopManager.RMailDblClickB();
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		SystemManager.TimeWait(30);
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize(280, 338);
		MailManager.DblClick(EventDefine.eScriptEvent.事象_96);
		yield return null;
		while (ScriptManager.GetEventState(EventDefine.eScriptEvent.事象_96))
		{
			yield return null;
		}
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();
		yield return null;
		DesktopManager.OpenB();
		yield return null;
		DesktopManager.TMailDblClickB(EventDefine.eScriptEvent.事象_97);
		yield return null;
		while (ScriptManager.GetEventState(EventDefine.eScriptEvent.事象_97))
		{
			yield return null;
		}
		MessageWindowManager.SetSrfWinDefMaxSize();
		DesktopManager.OpenB();
		yield return null;
		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.RMailDblClickB();
		yield return null;
		SystemManager.TimeWait(150);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T590_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T590_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T590_0020");
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize(280, 338);
		// The received count is set to 1 again and the item list renewed before
		// MailManager.DblClick opens the next R-mail event.
		DesktopManager.SetReceiveRMailNum(1);
		DesktopManager.RMailItemRenew();
		yield return null;
		SystemManager.TimeWait(30);
		yield return null;
		MailManager.DblClick(EventDefine.eScriptEvent.事象_98);
		yield return null;
		while (ScriptManager.GetEventState(EventDefine.eScriptEvent.事象_98))
		{
			yield return null;
		}
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();
		yield return null;
		DesktopManager.OpenB();
		yield return null;
		DesktopManager.TMailDblClickB(EventDefine.eScriptEvent.事象_99);
		yield return null;
		while (ScriptManager.GetEventState(EventDefine.eScriptEvent.事象_99))
		{
			yield return null;
		}
		MessageWindowManager.SetSrfWinDefMaxSize();
		DesktopManager.OpenB();
		yield return null;
		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.RMailDblClickB();
		yield return null;
		SystemManager.TimeWait(150);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T600_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T600_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T600_0020");
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize(280, 338);
		DesktopManager.SetReceiveRMailNum(1);
		DesktopManager.RMailItemRenew();
		yield return null;
		SystemManager.TimeWait(30);
		yield return null;
		MailManager.DblClick(EventDefine.eScriptEvent.事象_100);
		yield return null;
		while (ScriptManager.GetEventState(EventDefine.eScriptEvent.事象_100))
		{
			yield return null;
		}
		MessageWindowManager.SetSrfWinDefMaxSize();
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR);
		VisualSceneManager.Create("VS01");
		VisualSceneManager.WindowAdjustTexSize("VS01", 0);
		VisualSceneManager.OpenB("VS01");
		yield return null;
		SystemManager.TimeWait(90);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1f, 1f);
		SystemManager.TimeWait(180);
		yield return null;
		VisualSceneManager.CloseB("VS01");
		yield return null;
		VisualSceneManager.Destroy("VS01");
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		// "U1BGMD" is created and opened here and faded in below; ハースト発見エンド later fetches it by
		// the same key, fades it out and closes it.
		BGMManager.Create("U1BGMD");
		BGMManager.Get("U1BGMD").Open();
		VisualSceneManager.Create("VS04");
		VisualSceneManager.OpenB("VS04");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T605_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T605_0010");
		yield return null;
		VisualSceneManager.CloseB("VS04");
		yield return null;
		VisualSceneManager.Destroy("VS04");
		// Crossfade: "U1BGMP" fades out while "U1BGMD" fades in, both over 120 to 127; ハースト発見エンド
		// runs the opposite pairing.
		BGMManager.Get("U1BGMP").FadeOut(120, 127);
		BGMManager.Get("U1BGMD").BGM_FadeIn(120, 127);
		SystemManager.TimeWait(60);
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize(280, 338);
		DesktopManager.OpenB();
		yield return null;
		DesktopManager.ChatDblClickB(EventDefine.eScriptEvent.事象_103);
		yield return null;
		// The chat event is awaited in two stages, first until the mailer reports Closed and then
		// until event 103 ends; both must hold before the common window reopens.
		while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
		{
			yield return null;
		}
		while (ScriptManager.GetEventState(EventDefine.eScriptEvent.事象_103))
		{
			yield return null;
		}
		MessageWindowManager.SetSrfWinDefMaxSize();
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T610_0000");
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// Two yields in a row leave one extra step before the coroutine finishes.
		yield return null;
		yield break;
	}

	public IEnumerator 栞加奈子_目覚め()
	{
		// Unlike ハースト発見, the job values are written before any 3D window is created.
		FlagManager.SetValue(FlagManager.eValue.浅倉JOB_ポーズ, 8);
		FlagManager.SetValue(FlagManager.eValue.浅倉JOB_継続時間, 5);
		FlagManager.SetValue(FlagManager.eValue.浅倉JOB_セットフレーム, 0);
		FlagManager.SetValue(FlagManager.eValue.浅倉JOB_周回, 3);
		FlagManager.SetFlag(FlagManager.eFlag.浅倉JOB_ポーズ中, false);
		FlagManager.SetFlag(FlagManager.eFlag.浅倉JOB_カメラ移動中, false);
		FlagManager.SetFlag(FlagManager.eFlag.浅倉JOB_BR, false);
		FlagManager.SetFlag(FlagManager.eFlag.浅倉JOB_汎用フラグ, false);
		SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_TKOR_N");
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		SolneVik.Window3DGeneric<int>.CameraPlay(10, 0f);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("S1_2_1", "S8_5_2", "S1_1_3", "JIMAKU_NODISP", true);
		yield return null;
		// Holds until the camera move started by CameraPlay(10, 0f) ends; the two 60 waits then
		// frame the viewpoint reset to 0, 0.
		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		SystemManager.TimeWait(60);
		yield return null;
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 0);
		SystemManager.TimeWait(60);
		yield return null;
		// Like ハースト発見, it ends with "RKA_SC_TKOR_N" open; 栞加奈子_目覚めエンド destroys it.
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
		yield break;
	}

	public IEnumerator 栞加奈子_目覚めエンド()
	{
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// Only "U1BGMP" is faded in and later stopped here; "U1BGM5" and "U1BGMD" are not touched,
		// unlike in ハースト発見エンド.
		BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);
		// Same clear-then-call handshake on 共通_汎用 as in ハースト発見エンド, so a stale true cannot end the
		// wait early.
		FlagManager.SetFlag(FlagManager.eFlag.共通_汎用, false);
		ScriptManager.EventCall(7);
		yield return null;
		while (!FlagManager.GetFlag(FlagManager.eFlag.共通_汎用))
		{
			yield return null;
		}
		SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_TKOR_N");
		BGMManager.Get("U1BGMP").BGM_Stop();
		SystemWindowManager.CurtainCloseB();
		yield return null;
		ScriptManager.ExecFunc(57);
		yield return null;
		yield break;
	}

	public IEnumerator 栞加奈子_保健室会話()
	{
		VisualSceneManager.Create("VS04");
		// While VS04 shows with its FX on the right, the common window is narrowed to 154 wide;
		// after VS04 closes, its FX position goes back to FX_AUTO and the width back to 288.
		Common.WindowGeneric<int>.SizeB(154, 232);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		VisualSceneManager.SetFXPos("VS04", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS04");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T620_0000");
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_CHIMEU1", 1f, 1f);
		SystemManager.TimeWait(120);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T630_0000");
		yield return null;
		VisualSceneManager.CloseB("VS04");
		yield return null;
		VisualSceneManager.SetFXPos("VS04", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.Destroy("VS04");
		Common.WindowGeneric<int>.SizeB(288, 232);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		VisualSceneManager.Create("VS09");
		// Two camera moves, left then forward, are each started and then awaited with
		// IsCameraMove, so the forward move starts only after the left move stops.
		SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_LEFT, true);
		yield return null;
		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);
		yield return null;
		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
		SystemManager.TimeWait(165);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_DOOR_OPEN", 1f, 1f);
		SolneVik.Window3DGeneric<int>.MotionPlay(0, 0, 1f);
		SystemManager.TimeWait(80);
		yield return null;
		// Face lock-on for "ERIKA" is bound to the visual window with a box at x 34, y 36, width
		// 46, height 75; it is switched on before VS09 opens and off after VS09 is destroyed.
		FaceManager.SetLockOnWindow("ERIKA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("ERIKA", 34);
		FaceManager.SetLockOnY("ERIKA", 36);
		FaceManager.SetLockOnW("ERIKA", 46);
		FaceManager.SetLockOnH("ERIKA", 75);
		FaceManager.SetLockOnFlag("ERIKA", true);
		Common.WindowGeneric<int>.SizeB(170, 240);
		VisualSceneManager.OpenB("VS09");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S04T640_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T640_0000");
		yield return null;
		// The same UL_UR_DR_DL order is set again before each ER and TK pair after the first.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_ER_S04T640_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T640_0010");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_ER_S04T640_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T640_0020");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_ER_S04T640_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T640_0030");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_ER_S04T640_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T640_0040");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_ER_S04T640_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S04T640_0050");
		yield return null;
		VisualSceneManager.CloseB("VS09");
		yield return null;
		VisualSceneManager.Destroy("VS09");
		FaceManager.SetLockOnFlag("ERIKA", false);
		// The common window ends at 288 by 240, whereas the other methods here size it 288 by 232.
		Common.WindowGeneric<int>.SizeB(288, 240);
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		// CameraPlay(2) and MotionPlay(0, 1) start together, and the door-close sound is timed 55
		// after them.
		SolneVik.Window3DGeneric<int>.CameraPlay(2, 0f);
		SolneVik.Window3DGeneric<int>.MotionPlay(0, 1, 1f);
		SystemManager.TimeWait(55);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_DOOR_CLOSE", 1f, 1f);
		SystemManager.TimeWait(60);
		yield return null;
		// The method ends with the common window open and the 3D window not destroyed.
		MessageWindowManager.Speak("SRF_TK_S04T650_0000");
		yield return null;
		yield break;
	}
}
