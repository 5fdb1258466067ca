/*
 * Coroutines that play one scripted scene; Unity steps each one a frame at a time, and each yield
 * return null hands control back until the next frame. The methods share state only through
 * FlagManager: OpeningSequence resets values 0–3 and flags 0–3, MailSequence changes some of them,
 * and PlayBranchEvent reads them to choose which scripted event to run. The background noise event
 * is always driven the same way: LV_SE_VOICEID is set to -1, EV_NOISE is called, and the code
 * waits until that value turns non-negative. To stop it, LV_NOISE_FLAG is set to -1 and the code
 * waits until GetEventState(EV_NOISE) reports false. Every sequence except ClosingSequence ends by
 * handing control back to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using SolneVik;
using UnityEngine;

public partial class RPAScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Picks at most one event from the flag state. If flag 3 is set, only a line is spoken.
	/// Otherwise value 3 picks a group, value 0 picks a row within it, and value 1 (nearly always
	/// required to be 1) gates the call. For example, value 3 = 2, value 0 = 6, value 1 = 1 runs
	/// event 169 when value 2 is 3 and event 166 for any other value 2. Combinations not listed
	/// call no event.
	/// </summary>
	private IEnumerator PlayBranchEvent()
	{
		if (FlagManager.GetFlag(3))
		{
			MessageWindowManager.Speak("SRF_TK_WIN_00003");
			yield return null;
		}
		else if (FlagManager.GetValue(3) == 1)
		{
			if (FlagManager.GetValue(0) == 1)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					// One frame passes after the call before the state is first polled. The loop
					// then holds this coroutine until the event reports it has finished, so the
					// menu is not re-enabled while the event is still running.
					ScriptManager.EventCall(133);
					yield return null;
					while (ScriptManager.GetEventState(133))
					{
						yield return null;
					}
				}
			}
			else if (FlagManager.GetValue(0) == 2)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					ScriptManager.EventCall(136);
					yield return null;
					while (ScriptManager.GetEventState(136))
					{
						yield return null;
					}
				}
				else if (FlagManager.GetValue(1) == 4)
				{
					ScriptManager.EventCall(139);
					yield return null;
					while (ScriptManager.GetEventState(139))
					{
						yield return null;
					}
				}
				else if (FlagManager.GetValue(1) == 5)
				{
					ScriptManager.EventCall(142);
					yield return null;
					while (ScriptManager.GetEventState(142))
					{
						yield return null;
					}
				}
			}
			else if (FlagManager.GetValue(0) == 3)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					ScriptManager.EventCall(145);
					yield return null;
					while (ScriptManager.GetEventState(145))
					{
						yield return null;
					}
				}
			}
			else if (FlagManager.GetValue(0) == 4)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					ScriptManager.EventCall(148);
					yield return null;
					while (ScriptManager.GetEventState(148))
					{
						yield return null;
					}
				}
			}
			else if (FlagManager.GetValue(0) == 5 && FlagManager.GetValue(1) == 1)
			{
				ScriptManager.EventCall(151);
				yield return null;
				while (ScriptManager.GetEventState(151))
				{
					yield return null;
				}
			}
		}
		else if (FlagManager.GetValue(3) == 2)
		{
			if (FlagManager.GetValue(0) == 1)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					ScriptManager.EventCall(154);
					yield return null;
					while (ScriptManager.GetEventState(154))
					{
						yield return null;
					}
				}
			}
			else if (FlagManager.GetValue(0) == 2)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					ScriptManager.EventCall(157);
					yield return null;
					while (ScriptManager.GetEventState(157))
					{
						yield return null;
					}
				}
			}
			else if (FlagManager.GetValue(0) == 4)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					ScriptManager.EventCall(160);
					yield return null;
					while (ScriptManager.GetEventState(160))
					{
						yield return null;
					}
				}
			}
			else if (FlagManager.GetValue(0) == 5)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					ScriptManager.EventCall(163);
					yield return null;
					while (ScriptManager.GetEventState(163))
					{
						yield return null;
					}
				}
			}
			else if (FlagManager.GetValue(0) == 6)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					if (FlagManager.GetValue(2) == 3)
					{
						ScriptManager.EventCall(169);
						yield return null;
						while (ScriptManager.GetEventState(169))
						{
							yield return null;
						}
					}
					else
					{
						ScriptManager.EventCall(166);
						yield return null;
						while (ScriptManager.GetEventState(166))
						{
							yield return null;
						}
					}
				}
			}
			else if (FlagManager.GetValue(0) == 7 && FlagManager.GetValue(1) == 1)
			{
				ScriptManager.EventCall(172);
				yield return null;
				while (ScriptManager.GetEventState(172))
				{
					yield return null;
				}
			}
		}
		// Reached on every path, including when no branch matched, so menu control always comes
		// back.
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator OpeningSequence()
	{
		// After an immediate fade-out, the flags are reset to the scene's starting state. With
		// value 3 = 1, value 0 = 1, value 1 = 1 and flag 3 cleared, PlayBranchEvent would pick
		// event 133.
		SystemWindowManager.ScreenFadeOutIM();
		yield return null;
		FlagManager.SetValue(3, 1);
		FlagManager.SetValue(0, 1);
		FlagManager.SetValue(1, 1);
		FlagManager.SetValue(2, 0);
		FlagManager.SetFlag(0, false);
		FlagManager.SetFlag(1, false);
		FlagManager.SetFlag(2, false);
		FlagManager.SetFlag(3, false);
		// The scene is created and given a frame before its window size and camera field are set.
		Window3DGeneric<int>.CreateB("RPA_SCN_PSYCHO_D");
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetField(1024);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		SystemWindowManager.SetLocation("STR_24_WARD", "STR_AREA_D4", "STR_TYPHOON", "STR_HOME");
		SystemWindowManager.ScreenIn();
		FlagManager.SetValue(4, 1);
		// Starting the noise follows the handshake: reset the voice id to -1, call the event, and
		// wait until the id becomes non-negative.
		FlagManager.SetValue(RPAConst.LV_SE_VOICEID, -1);
		FlagManager.SetValue(12, 1);
		ScriptManager.EventCall(RPAConst.EV_NOISE);
		while (FlagManager.GetValue(RPAConst.LV_SE_VOICEID) < 0)
		{
			yield return null;
		}
		// The same 840 is used as the noise count and as the length of the SE volume ramp from 0
		// to 127, so both run over the same span.
		FlagManager.SetValue(RPAConst.LV_NOISE_CNT, 840);
		SoundPlayer.VolumeFadeSE("SE_DADADADA", 0, 127, 840);
		yield return null;
		Window3DGeneric<int>.CameraSetField(1024);
		Window3DGeneric<int>.CameraPlay(1);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("STRJ_TKO_ROOM2_DATE11", "STRJ_TKO_ROOM2_TIME11", "JIMAKU_NODISP", "JIMAKU_NODISP");
		BGMManager.Create("U1BGMM4");
		BGMManager.Get("U1BGMM4").Open();
		// The camera is unpaused and allowed to finish its current move before CameraPlay()
		// continues it. The code then waits for both the subtitle and the camera before the window
		// closes.
		Window3DGeneric<int>.CameraPause(false);
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		Window3DGeneric<int>.CameraPlay();
		while (JimakuManager.CheckJimaku())
		{
			yield return null;
		}
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// The psycho scene is destroyed by the same name it was created with, before the room
		// scene replaces it.
		Window3DGeneric<int>.Destroy("RPA_SCN_PSYCHO_D");
		Window3DGeneric<int>.CreateB("RPA_SCN_TKO_ROOM_D");
		yield return null;
		Window3DGeneric<int>.CameraSetField(1024);
		yield return null;
		Common.WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraPlay(3);
		Window3DGeneric<int>.CameraPause();
		yield return null;
		// Value 12 was set to 1 while the noise started and is cleared here. ClosingSequence sets
		// it back to 1.
		FlagManager.SetValue(12, 0);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		// The loop waits until the voice id goes negative again; only then is the noise stopped
		// and its event allowed to end. Because this loop exits only on a negative id, the later
		// EventCall at 263 can wait for a non-negative id without resetting it first.
		while (FlagManager.GetValue(RPAConst.LV_SE_VOICEID) >= 0)
		{
			yield return null;
		}
		FlagManager.SetValue(RPAConst.LV_NOISE_FLAG, -1);
		while (ScriptManager.GetEventState(RPAConst.EV_NOISE))
		{
			yield return null;
		}
		MessageWindowManager.Speak("SRF_TK_S03T010_0000");
		yield return null;
		Common.WindowGeneric<int>.FadeOut(60);
		yield return null;
		ScriptManager.EventCall(RPAConst.EV_NOISE);
		yield return null;
		while (FlagManager.GetValue(RPAConst.LV_SE_VOICEID) < 0)
		{
			yield return null;
		}
		SystemManager.TimeWait(120);
		yield return null;
		BGMManager.Get("U1BGMM4").BGM_FadeIn(600);
		// Value 7 takes a copy of value 0, which is still 1 from the reset above unless other code
		// changed it.
		FlagManager.SetValue(7, FlagManager.GetValue(0));
		while (FlagManager.GetValue(RPAConst.LV_SE_VOICEID) >= 0)
		{
			yield return null;
		}
		FlagManager.SetValue(RPAConst.LV_NOISE_FLAG, -1);
		while (ScriptManager.GetEventState(RPAConst.EV_NOISE))
		{
			yield return null;
		}
		Common.WindowGeneric<int>.FadeIn(60);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T020_0000");
		yield return null;
		Common.WindowGeneric<int>.FadeOut(60);
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		ScriptManager.EventCall(RPAConst.EV_NOISE);
		yield return null;
		while (FlagManager.GetValue(RPAConst.LV_SE_VOICEID) < 0)
		{
			yield return null;
		}
		Common.WindowGeneric<int>.FadeIn(60);
		yield return null;
		Window3DGeneric<int>.CameraPause(false);
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		MessageWindowManager.Speak("SRF_TK_S03T030_0000");
		yield return null;
		// Only the third subtitle slot is shown; the extra true argument is passed only in this
		// call.
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_TKO_ROOM2_PLACE", "JIMAKU_NODISP", true);
		Window3DGeneric<int>.CameraPlay(4);
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		while (JimakuManager.CheckJimaku())
		{
			yield return null;
		}
		// The visual scene goes through create, open, close and destroy in that order, with the
		// two sound effects timed by the 60-count waits between them.
		VisualSceneManager.Create("VS_10");
		SoundPlayer.PlayOnceSE("SE_ZIPPO");
		VisualSceneManager.OpenB("VS_10");
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_IKI_HAKU");
		SystemManager.TimeWait(60);
		yield return null;
		VisualSceneManager.CloseB("VS_10");
		yield return null;
		VisualSceneManager.Destroy("VS_10");
		MessageWindowManager.Speak("SRF_TK_S03T040_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T040_0010");
		yield return null;
		Window3DGeneric<int>.CameraPlay(2);
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		yield return null;
		// After the last camera move, the viewpoint is fixed, movement stops and menu control
		// returns.
		Window3DGeneric<int>.CameraSetViewPoint(0, 3);
		SilverMenu.Menu.MoveStop();
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	/// <summary>
	/// Each TalkLine speaks one line and then waits one extra frame before finishing.
	/// </summary>
	private IEnumerator TalkLine1()
	{
		MessageWindowManager.Speak("SRF_TK_S03T1010_0000");
		yield return null;
		yield return null;
	}

	private IEnumerator TalkLine2()
	{
		MessageWindowManager.Speak("SRF_TK_S03T1010_0010");
		yield return null;
		yield return null;
	}

	private IEnumerator TalkLine3()
	{
		MessageWindowManager.Speak("SRF_TK_S03T1010_0020");
		yield return null;
		yield return null;
	}

	/// <summary>
	/// Stops the noise first, then cross-fades from the U1BGMM4 track to U1BGMP over 120 and stops
	/// the old track after a 60 wait.
	/// </summary>
	private IEnumerator MailSequence()
	{
		FlagManager.SetValue(RPAConst.LV_NOISE_FLAG, -1);
		while (ScriptManager.GetEventState(RPAConst.EV_NOISE))
		{
			yield return null;
		}
		BGMManager.Get("U1BGMM4").FadeOut(120);
		BGMManager.Get("U1BGMP").BGM_FadeIn(120);
		SystemManager.TimeWait(60);
		yield return null;
		BGMManager.Get("U1BGMM4").Stop();
		DesktopManager.OpenB();
		yield return null;
		DesktopManager.SetRMailAutoDispFlag(true);
		// Sets the received-mail count to 3, opens the mail view and double-clicks mail 20. Event
		// 20 is polled afterwards, so this coroutine waits for that mail's event to finish.
		DesktopManager.SetReceiveRMailNum(3);
		DesktopManager.RMailDblClickB();
		yield return null;
		MailManager.DblClick(20);
		yield return null;
		while (ScriptManager.GetEventState(20))
		{
			yield return null;
		}
		// The noise is restarted here with the full handshake, including the -1 reset, because its
		// earlier run was stopped at the top of this method.
		MessageWindowManager.SetSrfWinDefMaxSize();
		FlagManager.SetValue(RPAConst.LV_SE_VOICEID, -1);
		ScriptManager.EventCall(RPAConst.EV_NOISE);
		yield return null;
		while (FlagManager.GetValue(RPAConst.LV_SE_VOICEID) < 0)
		{
			yield return null;
		}
		MessageWindowManager.Speak("SRF_TK_S03T050_0000");
		yield return null;
		// Changes the branch state that PlayBranchEvent reads: flag 0 is set, flag 1 cleared and
		// value 2 set to 1. Value 7 is then copied from value 0 again.
		FlagManager.SetFlag(0, true);
		FlagManager.SetFlag(1, false);
		FlagManager.SetValue(2, 1);
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();
		yield return null;
		BGMManager.Get("U1BGMP").FadeOut(120);
		BGMManager.Get("U1BGMM4").BGM_FadeIn(120);
		FlagManager.SetValue(7, FlagManager.GetValue(0));
		SystemManager.TimeWait(60);
		yield return null;
	}

	/// <summary>
	/// Shows VS_12 at 176,56 beside the window, which is narrowed to 152 wide. Window allocation is
	/// disabled and the effect is pinned to the right. After closing, both settings are reset to
	/// auto and enabled before the scene is destroyed.
	/// </summary>
	private IEnumerator ClosingSequence()
	{
		VisualSceneManager.Create("VS_12");
		Common.WindowGeneric<int>.SizeB(152, 232);
		yield return null;
		VisualSceneManager.SetAllocMode("VS_12", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS_12", 176, 56);
		VisualSceneManager.SetFXPos("VS_12", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS_12");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T060_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T060_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T060_0020");
		yield return null;
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("RPA_SCN_TKO_ROOM_D");
		VisualSceneManager.CloseB("VS_12");
		yield return null;
		VisualSceneManager.SetFXPos("VS_12", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_12", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_12");
		// The voice id is not reset here, so this waits on the noise left running by MailSequence.
		while (FlagManager.GetValue(RPAConst.LV_SE_VOICEID) < 0)
		{
			yield return null;
		}
		// The SE volume fades from 127 down to 0 over 60, the reverse of the opening ramp, while
		// the BGM fades out over the same 60.
		FlagManager.SetValue(9, 600);
		FlagManager.SetValue(12, 1);
		SoundPlayer.VolumeFadeSE("SE_DADADADA", 127, 0, 60);
		BGMManager.Get("U1BGMM4").FadeOut(60);
		SystemManager.TimeWait(60);
		yield return null;
		FlagManager.SetValue(RPAConst.LV_NOISE_FLAG, -1);
		while (ScriptManager.GetEventState(RPAConst.EV_NOISE))
		{
			yield return null;
		}
		// After the noise event has ended, the track is stopped, closed on its handle and then
		// closed in the manager. Function 67 runs after a short wait.
		BGMManager.Get("U1BGMM4").BGM_Stop();
		BGMManager.Get("U1BGMM4").Close();
		BGMManager.Close("U1BGMM4");
		SystemManager.TimeWait(8);
		yield return null;
		ScriptManager.ExecFunc(67);
		yield return null;
	}
}
