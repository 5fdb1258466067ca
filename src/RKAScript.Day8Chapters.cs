/*
 * Runs five story chapters as Unity coroutines, where each `yield return null` hands control back
 * for one frame so the awaited window, speech or wait can start. Chapters 1 and 2 end by setting
 * flag 0 through `FlagManager`, and chapters 3 and 4 end by calling `ScriptManager.ExecFunc`. Each
 * chapter creates and releases its own named visual scenes, BGM handles and 3D windows. The order
 * Create, Open, Close, Destroy must hold within a chapter, because later calls look these objects
 * up by name. Chapter 5 only yields once.
 */
using UnityEngine;
using System.Collections;

public partial class RKAScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Walks through reading a mail and a memo on the desktop, then plays a call event and two
	/// speeches before handing off to the next chapter.
	/// </summary>
	private IEnumerator Chapter1()
	{
		// This 280 by 338 limit is used while the desktop windows are open; it is reset to the
		// default before each speech and set again afterwards.
		MessageWindowManager.SetSrfWinMaxSize(280, 338);
		DesktopManager.OpenB();
		yield return null;
		
		// メールを読む。
		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.SetReceiveRMailNum(2);
		DesktopManager.RMailDblClickB();
		yield return null;
		
		// The same id 93 is then polled below, so the loop waits for the event this double click
		// started, checking once per frame.
		MailManager.DblClick(93);
		yield return null;
		
		while ( ScriptManager.GetEventState(93) )
		{
			yield return null;
		}
		
		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak("SRF_TK_S04T470_0000");
		yield return null;
		
		MessageWindowManager.SetSrfWinMaxSize(280, 338);
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();
		yield return null;
		
		// 秘匿メモを読む。
		DesktopManager.OpenB();
		yield return null;
		
		DesktopManager.MemoDblClickB(94, false);
		yield return null;
		
		// Both waits are needed: first the mailer must report `State.Closed`, then event 94 must
		// finish, and only then does the BGM change run.
		while ( DesktopManager.GetMailerState() != DesktopManager.State.Closed )
		{
			yield return null;
		}
		
		while ( ScriptManager.GetEventState(94) )
		{
			yield return null;
		}
		
		MessageWindowManager.SetSrfWinDefMaxSize();
		// Fading one track out while another fades in with the same arguments (60, 127) gives a
		// crossfade rather than a silent gap.
		BGMManager.Get("U1BGMP").FadeOut(60, 127);
		BGMManager.Get("U1BGMM5").BGM_FadeIn(60, 127);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		
		SystemManager.TimeWait(60);
		yield return null;
		
		// 小早川からの着信。
		FlagManager.SetFlag(4, false);
		// Flag 4 is cleared just before event 113; chapter 2 sets it back to true before its
		// dialogue.
		ScriptManager.EventCall(113);
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T480_0000");
		yield return null;
		
		// 次のチャプターへ。
		FlagManager.SetValue(2, 1);
		// Value 2 is set to 1 before flag 0, so anything reading flag 0 already sees the new
		// value.
		FlagManager.SetFlag(0, true);
		yield return null;
	}
	
	// ----------------------------------------------

	private IEnumerator Chapter2()
	{
		// `VS03` is created first because every later `VisualSceneManager` call in this chapter
		// finds it by name; it is destroyed near the end.
		VisualSceneManager.Create("VS03");
		Common.WindowGeneric<int>.SizeB(152, 232);
		yield return null;
		
		// The reallocation order is switched here and set back to `UL_DR_UR_DL` before the chapter
		// ends, so the next chapter starts with that order.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		VisualSceneManager.SetFXPos("VS03", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS03");
		yield return null;
		
		SystemManager.TimeWait(120);
		yield return null;
		
		VisualSceneManager.CloseB("VS03");
		yield return null;
		
		// `VS03` is shown twice: first briefly on the right, then closed, reset to `FX_AUTO`,
		// resized and reopened with texture size 1 and animation 0, 1 for the call scene.
		VisualSceneManager.SetFXPos("VS03", FilmWindowBase.FX_POS.FX_AUTO);
		Common.WindowGeneric<int>.SizeB(232, 232);
		yield return null;
		
		SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1.0f, 1.0f);
		// The window must be closed before its texture size and animation change, which is why
		// `CloseB` comes first above.
		VisualSceneManager.WindowAdjustTexSize("VS03", 1);
		VisualSceneManager.SetAnimation("VS03", 0, 1);
		VisualSceneManager.SetFXPos("VS03", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS03");
		yield return null;
		
		// 小早川から着信。（マナー）
		FlagManager.SetFlag(4, true);
		// The face mode switched here is put back to `FACE_NORMAL` after the last line of
		// dialogue, before the window closes.
		FaceManager.SetFaceMode("ENZAWA", FaceManager.FACE_MODE.FACE_MUSEN);
		MessageWindowManager.Speak("SRF_EN_S04T490_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T490_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T490_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T490_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T490_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T490_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T490_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T490_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T490_0040");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T490_0040");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T490_0050");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T490_0050");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T490_0060");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T490_0060");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T490_0070");
		yield return null;
		
		// 着信終了。
		FaceManager.SetFaceMode("ENZAWA", FaceManager.FACE_MODE.FACE_NORMAL);
		// The same sound effect marks both the start and the end of the call.
		SoundPlayer.PlayOnceSE("SE_TEL_HELLO_GOODBYE", 1.0f, 1.0f);
		VisualSceneManager.CloseB("VS03");
		yield return null;
		
		// The FX position is reset to `FX_AUTO` before `Destroy`, so a later `VS03` does not
		// inherit `FX_RIGHT`.
		VisualSceneManager.SetFXPos("VS03", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.Destroy("VS03");
		SystemManager.TimeWait(120);
		yield return null;
		
		// 館林の独り言
		MessageWindowManager.Speak("SRF_TK_S04T500_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T500_0010");
		yield return null;
		
		// 次のチャプターへ。
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		// The face is released only after its mode is back to normal and `VS03` is gone.
		FaceContact.FaceRelease("ENZAWA");
		FlagManager.SetFlag(0, true);
		yield return null;
	}

	// ----------------------------------------------

	private IEnumerator Chapter3()
	{
		// マップ描画無効。
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		MiniMapWindowManager.SetXY(120, 100);
		
		SystemWindowManager.CurtainOpenB();
		yield return null;
		
		// Each creation step gets its own frame before the next one starts.
		MiniMapWindowManager.MiniMap(MapDefine.eMap._57);
		yield return null;

		BGMManager.Create("U1BGMW");
		BGMManager.Get("U1BGMW").Open();
		SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_SOUSYA");
		yield return null;
		
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAD2", "S_HITAKATSU", "NO_LOCINFO");
		
		// Values 0 to 2 are set to 7, 2, 0 here; chapter 4 uses 8, 3, 0, so values 0 and 1 each go
		// up by one between these chapters.
		FlagManager.SetValue(0, 7);
		FlagManager.SetValue(1, 2);
		FlagManager.SetValue(2, 0);

		FlagManager.SetFlag(0, true);
		FlagManager.SetFlag(1, true);
		FlagManager.SetFlag(2, true);
		FlagManager.SetFlag(3, true);
		
		// `VS07` and, below, `VS10` are created long before they are opened; both are destroyed in
		// this same chapter.
		VisualSceneManager.Create("VS07");
		BGMManager.Get("U1BGMW").BGM_Play();
		Common.WindowGeneric<int>.SetWH(288, 253);
		yield return null;
		
		// 操作パネルの設定。
		SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		
		JimakuManager.SetLocation("S1_2_1", "S8_2_2", "S8_2_3", "JIMAKU_NODISP", true);
		yield return null;
		
		// X20	
		MessageWindowManager.Speak("SRF_NA_S04T510_0000");
		yield return null;
		
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		
		// VS07
		Common.WindowGeneric<int>.SizeB(160, 253);
		// The width shrinks from 288 to 160 while the height stays 253, which leaves room for
		// `VS07` beside this window.
		yield return null;
		
		// The lock-on rectangle starts at x 41, y 51 and is 45 wide by 69 high, so it spans x 41
		// to 86 and y 51 to 120 in the visual window. The flag is set last, after all four bounds.
		FaceManager.SetLockOnWindow("ENZAWA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("ENZAWA", 41);
		FaceManager.SetLockOnY("ENZAWA", 51);
		FaceManager.SetLockOnW("ENZAWA", 45);
		FaceManager.SetLockOnH("ENZAWA", 69);
		FaceManager.SetLockOnFlag("ENZAWA", true);
		VisualSceneManager.WindowAdjustTexSize("VS07", 0);
		VisualSceneManager.OpenB("VS07");
		yield return null;
		
		// `VS10` is created here but not opened until after `VS07` is destroyed.
		VisualSceneManager.Create("VS10");
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0040");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0040");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0050");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0050");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0060");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0060");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0070");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0070");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0080");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0080");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0090");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0090");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0100");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0100");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0110");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0110");
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S04T520_0120");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0120");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0130");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0130");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0140");
		yield return null;
		
		MessageWindowManager.Speak("SRF_EN_S04T520_0140");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T520_0150");
		yield return null;
		
		BGMManager.Get("U1BGMW").FadeOut(60, 127);
		VisualSceneManager.CloseB("VS07");
		yield return null;
		
		// As in chapter 2, `VS07` is closed before its texture size and animation change, then
		// opened again.
		VisualSceneManager.WindowAdjustTexSize("VS07", 1);
		VisualSceneManager.SetAnimation("VS07", 0, 1);
		VisualSceneManager.OpenB("VS07");
		yield return null;
		
		SystemManager.TimeWait(60);
		yield return null;

		// X30
		MessageWindowManager.Speak("SRF_EN_S04T530_0000");
		yield return null;
		
		// The lock-on is turned off before the shot sound, so the face is no longer tied to `VS07`
		// when it closes.
		FaceManager.SetLockOnFlag("ENZAWA", false);
		SystemManager.TimeWait(30);
		yield return null;
		
		SoundPlayer.PlayOnceSE("XA_JYU_40S_W", 1.0f, 1.0f);
		SystemManager.TimeWait(10);
		yield return null;

		SolneVik.Window3DGeneric<int>.SetRawImageColor(new Color(1.0f, 1.0f, 1.0f, 0.0f));
		VisualSceneManager.CloseB("VS07");
		yield return null;

		VisualSceneManager.Destroy("VS07");
		SystemManager.TimeWait(120);
		yield return null;
		
		// This waits until the shot sound ends, so the next sound effect does not overlap it; the
		// check runs once per frame.
		while ( SoundPlayer.IsPlaySE("XA_JYU_40S_W") )
		{
			yield return null;
		}
		
		SoundPlayer.PlayOnceSE("XA_DENSYA_OK", 1.0f, 1.0f);
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		SolneVik.Window3DGeneric<int>.SetRawImageColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
		
		// VS10
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		SystemManager.TimeWait(120);
		yield return null;
		
		VisualSceneManager.WindowAdjustTexSize("VS10", 0);
		VisualSceneManager.OpenB("VS10");
		yield return null;
		
		SystemManager.TimeWait(120);
		yield return null;
		
		// The screen is taken out only after this sound finishes.
		while ( SoundPlayer.IsPlaySE("XA_DENSYA_OK") )
		{
			yield return null;
		}
		
		SystemWindowManager.ScreenOut();
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");

		VisualSceneManager.CloseB("VS10");
		yield return null;
		
		VisualSceneManager.Destroy("VS10");
		
		SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_SOUSYA");
		SystemWindowManager.CurtainCloseB();
		yield return null;
		
		// BGM teardown mirrors its setup in reverse: stop playback, close the handle from `Get`,
		// then close the name that `Create` registered.
		BGMManager.Get("U1BGMW").BGM_Stop();
		BGMManager.Get("U1BGMW").Close();
		BGMManager.Close("U1BGMW");
		
		// This call takes the place of setting flag 0 at the end of this chapter.
		ScriptManager.ExecFunc(50);
		yield return null;
	}

	// ----------------------------------------------

	private IEnumerator Chapter4()
	{
		// The flag setup happens before any window exists, as in chapter 3 but with values 8, 3,
		// 0.
		FlagManager.SetValue(0, 8);
		FlagManager.SetValue(1, 3);
		FlagManager.SetValue(2, 0);

		FlagManager.SetFlag(0, true);
		FlagManager.SetFlag(1, true);
		FlagManager.SetFlag(2, true);
		FlagManager.SetFlag(3, true);
		
		BGMManager.Create("U1BGMC");
		BGMManager.Get("U1BGMC").Open();
		SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_CELICA");
		yield return null;
		
		VisualSceneManager.Create("VS08");
		SystemWindowManager.CurtainOpenB();
		yield return null;

		BGMManager.Get("U1BGMC").BGM_Play();
		Common.WindowGeneric<int>.SetWH(288, 232);
		yield return null;

		SolneVik.Window3DGeneric<int>.CameraPlay(3, 0.0f);
		SoundPlayer.PlayLoopSE("SE_CAR_URA", 1.0f, 1.0f);
		SoundPlayer.VolumeFadeSE("SE_CAR_URA", 16, 127, 200);
		SoundPlayer.PanMoveSE("SE_CAR_URA", 0, 0, 200);
		SoundPlayer.PitchFadeSE("SE_CAR_URA", 70, 64, 200);
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		JimakuManager.SetLocation("S1_2_1", "S8_3_2", "JIMAKU_NODISP", "JIMAKU_NODISP", true);
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T540_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T540_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T550_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T550_0010");
		yield return null;
		
		SoundPlayer.StopSE("SE_CAR_URA");
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;
		
		SoundPlayer.PlayOnceSE("XA_JYU_40S_W", 1.0f, 1.0f);
		SystemManager.TimeWait(10);
		yield return null;
		
		VisualSceneManager.OpenB("VS08");
		yield return null;
		
		// Waits for the shot sound to end before the wait of 240 and the close of `VS08`.
		while ( SoundPlayer.IsPlaySE("XA_JYU_40S_W") )
		{
			yield return null;
		}
		
		SystemManager.TimeWait(240);
		yield return null;
		
		VisualSceneManager.CloseB("VS08");
		yield return null;
		
		SystemManager.TimeWait(30);
		yield return null;
		
		SoundPlayer.PlayLoopSE("SE_CAR_URA", 1.0f, 1.0f);
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;
		
		MessageWindowManager.Speak("SRF_TK_S04T560_0000");
		yield return null;

		// 最後にレーザーカメラを配置。
		VisualSceneManager.Destroy("VS08");
		// `VS08` is destroyed here because it has already been shown and closed; camera 4 then
		// starts moving.
		SolneVik.Window3DGeneric<int>.CameraPlay(4, 0.0f);
		SoundPlayer.PitchFadeSE("SE_CAR_URA", 64, 80, 300);
		SystemManager.TimeWait(180);
		yield return null;
		
		SoundPlayer.VolumeFadeSE("SE_CAR_URA", 127, 16, 200);
		while ( SolneVik.Window3DGeneric<int>.IsCameraMove() )
		{
			yield return null;
		}
		
		SystemWindowManager.ScreenOut();
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		
		SoundPlayer.StopSE("SE_CAR_URA");
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		// The fade-out starts while the 3D window is destroyed and the curtain closes; the handle
		// is stopped and closed only after that frame.
		BGMManager.Get("U1BGMC").FadeOut(60, 127);
		SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_CELICA");
		SystemWindowManager.CurtainCloseB();
		yield return null;
		
		BGMManager.Get("U1BGMC").BGM_Stop();
		BGMManager.Get("U1BGMC").Close();
		BGMManager.Close("U1BGMC");
		
		// As in chapter 3, this call ends the chapter instead of flag 0.
		ScriptManager.ExecFunc(51);
		yield return null;
	}

	// ----------------------------------------------

	private IEnumerator Chapter5()
	{
		// Yields once and finishes, so starting this chapter advances one frame and does nothing
		// else.
		yield return null;
	}
}
