/*
 * Scripted coroutines that run one stretch of a chapter. First comes a dialogue scene with an
 * inserted visual scene. Then comes a room scene where a message enables a video, the video starts
 * a ringing phone, and answering the phone closes the room. Each routine hands off by naming the
 * next one through ScriptManager.ExecFunc or EventCall. They coordinate through FlagManager slots:
 * flag 33 gates the video, value 28 records that it played, values 26, 27 and 33 drive the ring
 * loop, and value 32 is a handshake for the camera cycle. Music tracks, 3D scenes and visual
 * scenes are created or opened before use and stopped, closed or destroyed before each hand-off.
 */
using System.Collections;
using Common;
using MapDefine;
using SolneVik;
using SilverMenu;
using SilverVideo;
using UnityEngine;

public partial class DecScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Hands straight off to the function named by DecConst.P04S02_EVENT; the yield only keeps the
	/// method a coroutine.
	/// </summary>
	private IEnumerator StartPrologue()
	{
		ScriptManager.ExecFunc(DecConst.P04S02_EVENT);
		yield return null;
	}

	/// <summary>
	/// Does the same music shutdown and hand-off as the end of Prologue: fade over 60, then stop
	/// the track, close it, release its name and chain to DecConst.P04S04_EVENT, in that order.
	/// </summary>
	private IEnumerator EndPrologue()
	{
		BGMManager.Get("1BGM4").FadeOut(60, 127);
		SystemManager.TimeWait(60);
		BGMManager.Get("1BGM4").BGM_Stop();
		BGMManager.Get("1BGM4").Close();
		BGMManager.Close("1BGM4");
		ScriptManager.ExecFunc(DecConst.P04S04_EVENT);
		yield break;
	}

	/// <summary>
	/// Value 32 starts at 2, so the first pass wraps to 0 and the camera cycles presets 0, 1, 2, 0,
	/// … with each preset played to its end before the next one starts.
	/// </summary>
	private IEnumerator P03S01_FIFO_EVENT()
	{
		FlagManager.SetValue(32, 2);
		// -1 is only checked at the top of the loop, so a camera move already under way and its
		// wait still finish before the cycle stops.
		while (FlagManager.GetValue(32) != -1)
		{
			if (FlagManager.GetValue(32) == 0)
			{
				FlagManager.SetValue(32, 1);
			}
			else if (FlagManager.GetValue(32) == 1)
			{
				FlagManager.SetValue(32, 2);
			}
			else
			{
				FlagManager.SetValue(32, 0);
			}
			Window3DGeneric<int>.CameraPlay(FlagManager.GetValue(32));
			while (Window3DGeneric<int>.IsCameraMove())
			{
				yield return null;
			}
			SystemManager.TimeWait(60);
			yield return null;
		}
		// After preset 3 starts, -2 tells the routine that wrote -1 that the cycle is over. This
		// routine then waits until that side writes -3.
		Window3DGeneric<int>.CameraPlay(3);
		FlagManager.SetValue(32, -2);
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		while (FlagManager.GetValue(32) != -3)
		{
			yield return null;
		}
		// Value 15 holds the field. It starts at 1024 and drops by 16 per pass while above 512, so
		// CameraSetField gets 1024, 1008, …, 528 (32 calls) and the value is left at 512.
		float _segTime = 0f;
		float _segSpeed = 0.016666668f;
		FlagManager.SetValue(15, 1024);
		while (FlagManager.GetValue(15) > 512)
		{
			if (!(_segTime > _segSpeed))
			{
				_segTime += Time.deltaTime;
				yield return null;
			}
			_segTime -= _segSpeed;
			Window3DGeneric<int>.CameraSetField(FlagManager.GetValue(15));
			FlagManager.SetValue(15, FlagManager.GetValue(15) - 16);
			yield return null;
		}
		SystemManager.TimeWait(120);
		yield return null;
		// -4 tells the other side that the zoom and the closing wait are done.
		FlagManager.SetValue(32, -4);
		yield return null;
	}

	public IEnumerator Prologue()
	{
		// The track is created and opened here but only played once the second 3D scene exists. It
		// is faded, stopped and closed at the end.
		BGMManager.Create("1BGM4");
		BGMManager.Get("1BGM4").Open();
		SystemWindowManager.CurtainCloseB();
		yield return null;
		SystemWindowManager.ScreenFadeInIM();
		Window3DGeneric<int>.CreateB("DEC_SCN_24_BILL");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetField(1024);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._06);
		yield return null;
		// The second 3D scene is created hidden (Visible 0) while the first is on screen. It is
		// shown only after the first is destroyed.
		Window3DGeneric<int>.CreateB("DEC_SCN_24");
		yield return null;
		Window3DGeneric<int>.Visible("DEC_SCN_24", 0);
		BGMManager.Get("1BGM4").BGM_Play();
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		Window3DGeneric<int>.CameraPlay(2);
		WindowGeneric<int>.Open();
		yield return null;
		JimakuManager.SetLocation("STRJ_24BILL2_DATE", "STRJ_24BILL2_TIME", "STRJ_24BILL_PLACE1", "JIMAKU_NODISP");
		yield return null;
		// The visual scene is created early but opened only partway through the dialogue, and
		// destroyed after it closes.
		VisualSceneManager.Create("VS_P04S02");
		SystemManager.TimeWait(60);
		yield return null;
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("DEC_SCN_24_BILL");
		Window3DGeneric<int>.Visible("DEC_SCN_24", 1);
		Window3DGeneric<int>.CameraPlay(5);
		WindowGeneric<int>.OpenB();
		yield return null;
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "STR_FELONIOUS1");
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_24ROOM_PLACE1", "JIMAKU_NODISP");
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P04S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P04S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P04S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_HS_S01P04S02_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P04S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P04S02_0010");
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P04S02_0000");
		yield return null;
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.CameraSetViewPoint(1);
		WindowGeneric<int>.OpenB();
		yield return null;
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_24PRECINCT", "STR_FELONIOUS2");
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_24ROOM2_PLACE1", "JIMAKU_NODISP");
		yield return null;
		// The 3D window shrinks from 288 to 182 wide while the visual scene sits at 202,56 with
		// automatic allocation off. It returns to 288 once the visual scene is closed.
		WindowGeneric<int>.SizeB(182, 232);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_PAPER_OPEN");
		VisualSceneManager.SetAllocMode("VS_P04S02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetFXPos("VS_P04S02", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.SetXY("VS_P04S02", 202, 56);
		VisualSceneManager.OpenB("VS_P04S02");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P04S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P04S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P04S02_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0070");
		yield return null;
		SoundPlayer.PlayOnceSE("SE_PAPER_PUT");
		VisualSceneManager.CloseB("VS_P04S02");
		yield return null;
		// FX position and allocation are put back to automatic before destroy, undoing the
		// settings made when it opened.
		VisualSceneManager.SetFXPos("VS_P04S02", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_P04S02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_P04S02");
		WindowGeneric<int>.SizeB(288, 232);
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P04S02_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_MR_S01P04S02_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P04S02_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P04S02_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P04S02_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P04S02_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S01P04S02_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_SM_S01P04S02_0060");
		yield return null;
		FaceContact.FaceRelease("KUSABI");
		FaceContact.FaceRelease("HACHISUKA");
		FaceContact.FaceRelease("SUMIO");
		FaceContact.FaceRelease("MORIKAWA");
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("DEC_SCN_24");
		// Location info is cleared and the screen goes out. The track then fades over 60 before it
		// is stopped, closed and released, so the chained event starts with none of this scene's
		// music left.
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		BGMManager.Get("1BGM4").FadeOut(60, 127);
		SystemManager.TimeWait(60);
		yield return null;
		BGMManager.Get("1BGM4").BGM_Stop();
		BGMManager.Get("1BGM4").Close();
		BGMManager.Close("1BGM4");
		ScriptManager.ExecFunc(DecConst.P04S04_EVENT);
		yield return null;
	}

	/// <summary>
	/// Runs only when flag 33 is set (P04S04_MAIL_EVENT sets it) and value 28 is still 0. Setting
	/// 28 to 1 at once makes any later entry skip, and it is also what P04S04_TELCONTACT_EVENT
	/// checks before going ahead.
	/// </summary>
	private IEnumerator P04S04_DVDMAN_EVENT()
	{
		if (FlagManager.GetFlag(33) && FlagManager.GetValue(28) == 0)
		{
			FlagManager.SetValue(28, 1);
			Video.LoadB("dvdman01");
			yield return null;
			Menu.OperateDisableB();
			yield return null;
			WindowGeneric<int>.CloseB();
			yield return null;
			// The video window is placed by hand at 80,160 with automatic allocation off.
			// Allocation is switched back on after the window closes and the video is unloaded.
			WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			WindowGeneric<Video.WindowType>.SetXY(80, 160);
			WindowGeneric<Video.WindowType>.OpenB();
			yield return null;
			Video.PlayB();
			yield return null;
			WindowGeneric<Video.WindowType>.CloseB();
			yield return null;
			Video.Unload();
			WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			// Starts the ring loop named by DecConst.P04S04_TELCALL_EVENT before the room is
			// reopened.
			ScriptManager.EventCall(DecConst.P04S04_TELCALL_EVENT);
			SystemManager.TimeWait(60);
			yield return null;
			// The room scene must already exist, since it is created in P04S04_EVENT, for this block to
			// be made selectable again.
			Window3DGeneric<int>.SceneSetBlockSelectable("DEC_SCN_AK_ROOM", 2, 1);
			WindowGeneric<int>.OpenB();
			yield return null;
			// Menu input, turned off before the video, comes back only after the room window is
			// open again.
			Menu.OperateEnableB();
			yield return null;
		}
	}

	/// <summary>
	/// An opening 3D shot is shown, then destroyed and replaced by the room scene, which is sized
	/// 288 by 224 rather than 288 by 232.
	/// </summary>
	private IEnumerator P04S04_EVENT()
	{
		BGMManager.Create("1BGM5");
		BGMManager.Get("1BGM5").Open();
		SystemWindowManager.CurtainCloseB();
		yield return null;
		Window3DGeneric<int>.CreateB("DEC_SCN_AK_BILL");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetField(1024);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		BGMManager.Get("1BGM5").BGM_Play();
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_DIVISION12", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		Window3DGeneric<int>.CameraPlay(0);
		WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("STRJ_SAME_DAY", "STRJ_AKBILL_TIME", "STRJ_AKBILL_PLACE1", "JIMAKU_NODISP");
		yield return null;
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("DEC_SCN_AK_BILL");
		Window3DGeneric<int>.CreateB("DEC_SCN_AK_ROOM");
		yield return null;
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_A3", "STR_DIVISION12", "STR_HOME");
		WindowGeneric<int>.SetWH(288, 224);
		// Block 2 starts unselectable; P04S04_DVDMAN_EVENT switches it back on after the video.
		Window3DGeneric<int>.SceneSetBlockSelectable("DEC_SCN_AK_ROOM", 2, 0);
		Window3DGeneric<int>.CameraSetViewPoint(2);
		Window3DGeneric<int>.CameraSetField(1024);
		WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_AKROOM_PLACE1", "JIMAKU_NODISP");
		yield return null;
		// Value 28 is reset to 0 so the video in P04S04_DVDMAN_EVENT can play again within this chapter.
		FlagManager.SetValue(28, 0);
		FlagManager.SetValue(14, 0);
		// Menu input is enabled only after the room and its flag values are ready.
		Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator P04S04_MAIL_EVENT()
	{
		// The camera move must finish before the window closes.
		Window3DGeneric<int>.CameraPlay(2);
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.CameraSetViewPoint(4, 3);
		// The message window is set to a manual 21 by 12 size for this one message and back to
		// automatic right after, so later speech is sized as before.
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
		MessageWindowManager.SetSrfWinSize2(21, 12);
		MessageWindowManager.Speak("MES_S01P04S04_0000");
		yield return null;
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
		// Setting flag 33 is what lets P04S04_DVDMAN_EVENT play its video.
		FlagManager.SetFlag(33, true);
		WindowGeneric<int>.OpenB();
		yield return null;
		Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator P04S04_TELCONTACT_EVENT()
	{
		// Answering goes ahead only once the video has played (value 28 is 1). Otherwise menu
		// input is given back and nothing else happens.
		if (FlagManager.GetValue(28) == 1)
		{
			Menu.OperateDisableB();
		}
		else
		{
			Menu.OperateEnableB();
			yield break;
		}
		yield return null;
		// A negative value 26 ends the ringing loop in P04S04_TELCALL_EVENT; waiting for value 33 to reach -1
		// makes sure that loop has stopped the ring before the call continues.
		FlagManager.SetValue(26, -1);
		while (FlagManager.GetValue(33) != -1)
		{
			yield return null;
		}
		SoundPlayer.StopSE("SE_TEL");
		SystemManager.TimeWait(30);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_MUSEN TAKE");
		SystemManager.TimeWait(60);
		yield return null;
		// The face switches to the radio mode for one line and back to normal before it is
		// released.
		FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_MUSEN);
		MessageWindowManager.Speak("SRF_KS_S01P04S04_0000");
		yield return null;
		FaceManager.SetFaceMode("KUSABI", FaceManager.FACE_MODE.FACE_NORMAL);
		FaceContact.FaceRelease("KUSABI");
		WindowGeneric<int>.CloseB();
		yield return null;
		// The room scene is destroyed, then music fades over 120 and the track is stopped, closed
		// and released before the hand-off to DecConst.P04S05_EVENT.
		Window3DGeneric<int>.Destroy("DEC_SCN_AK_ROOM");
		BGMManager.Get("1BGM5").FadeOut(120, 127);
		SystemManager.TimeWait(120);
		yield return null;
		BGMManager.Get("1BGM5").BGM_Stop();
		BGMManager.Get("1BGM5").Close();
		BGMManager.Close("1BGM5");
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		SystemManager.TimeWait(8);
		yield return null;
		ScriptManager.ExecFunc(DecConst.P04S05_EVENT);
		yield return null;
	}

	/// <summary>
	/// Rings the phone in cycles until value 26 goes negative. Value 26 is the phase, 27 counts
	/// down frames, 33 is 1 while the ring sound plays and -1 while silent, and flag 35 is true
	/// while the loop runs.
	/// </summary>
	private IEnumerator P04S04_TELCALL_EVENT()
	{
		FlagManager.SetValue(26, 0);
		FlagManager.SetValue(27, 0);
		FlagManager.SetValue(33, -1);
		FlagManager.SetFlag(35, true);
		float tp_time = Time.time;
		// Starting from 26=0 and 27=0, the first frame starts the ring and sets 27=60 and 26=1.
		// Sixty frames count 27 down, the next frame stops the ring and sets 27=120 and 26=0, and
		// after 120 more frames it rings again.
		while (FlagManager.GetValue(26) >= 0)
		{
			if (FlagManager.GetValue(27) != 0)
			{
				FlagManager.SetValue(27, FlagManager.GetValue(27) - 1);
			}
			else
			{
				if (FlagManager.GetValue(26) == 0)
				{
					FlagManager.SetValue(33, 1);
					SoundPlayer.PlayLoopSE("SE_TEL");
					FlagManager.SetValue(27, 60);
					FlagManager.SetValue(26, 1);
				}
				else
				{
					if (FlagManager.GetValue(33) >= 0)
					{
						SoundPlayer.StopSE("SE_TEL");
						FlagManager.SetValue(33, -1);
					}
					FlagManager.SetValue(27, 120);
					FlagManager.SetValue(26, 0);
				}
			}
			yield return null;
		}
		// If the loop ended mid-ring, the ring stops here and 33 becomes -1, the value
		// P04S04_TELCONTACT_EVENT waits for.
		if (FlagManager.GetValue(33) >= 0)
		{
			SoundPlayer.StopSE("SE_TEL");
			FlagManager.SetValue(33, -1);
		}
		FlagManager.SetFlag(35, false);
		// Time.time is in seconds, so the achievement unlocks when more than 60 seconds pass
		// between the start of ringing and the end of the loop.
		if (Time.time - tp_time > 60f)
		{
			SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_TELEPHONE_1MINUTE.ToString());
		}
		yield return null;
	}
}
