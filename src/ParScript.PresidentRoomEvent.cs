/*
 * Runs one scripted story scene as a Unity coroutine: it sets the location, waits for event 56 to
 * clear, shows the snow tower view, then switches to the president room. Which sequence follows is
 * chosen by FlagManager value 9. With value 0, it plays a long dialogue with a video, then cuts to
 * the car, highway and waste-site views, and ends by handing control back to the player. With
 * value 1, it plays a chain of visual scenes and two videos, then stores new values 7, 8 and 9 and
 * calls event 10. The highway part shares flag 7 and the field animNo with the HighWayAnim
 * coroutine it starts; each `yield return null` resumes on the next frame.
 */
using System.Collections;
using Common;
using SolneVik;
using SilverMenu;
using SilverVideo;
using UnityEngine;
using UnityEngine.UI;

public partial class ParScript : MonoBehaviour, ISilverChapter
{
	private IEnumerator PresidentRoomEvent()
	{
		SystemWindowManager.SetLocation("_24_WARD", "AREA_A4", "_SNOW_TOWER", "PRESIDENT_ROOM");
		// Waits until event 56 reports it is no longer running, so this scene starts only after
		// that event has finished.
		while (ScriptManager.GetEventState(56))
		{
			yield return null;
		}
		Window3DGeneric<int>.CreateB("PAR_SNOW_TOWER");
		yield return null;
		WindowGeneric<int>.SetWH(288, 220);
		yield return null;
		// Starts camera 1 paused and resumes it only after OpenB, so the camera does not move
		// before the window has been asked to open.
		Window3DGeneric<int>.CameraPlay(1);
		Window3DGeneric<int>.CameraPause(pause: true);
		WindowGeneric<int>.OpenB();
		yield return null;
		Window3DGeneric<int>.CameraPause(pause: false);
		Window3DGeneric<int>.SetFrame(701);
		// Only the exact value 1 takes the first caption set; every other value, including 0, gets
		// the JM76 set.
		if (FlagManager.GetValue(9) == 1)
		{
			while (ScriptManager.GetEventState(56))
			{
				yield return null;
			}
			JimakuManager.SetLocation("JM66_1", "JM82_2", "JM66_4", "JIMAKU_NODISP");
			yield return null;
		}
		else
		{
			while (ScriptManager.GetEventState(56))
			{
				yield return null;
			}
			JimakuManager.SetLocation("JM76_1", "JM76_2", "JM66_4", "JIMAKU_NODISP");
			yield return null;
		}
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("PAR_SNOW_TOWER");
		Window3DGeneric<int>.CreateB("PAR_PRESIDENT");
		yield return null;
		WindowGeneric<int>.SetWH(288, 220);
		yield return null;
		WindowGeneric<int>.Open();
		yield return null;
		Window3DGeneric<int>.CameraPlay(4);
		// This test, unlike the one above, has no plain else. If value 9 is neither 0 nor 1 (the
		// value-1 path below stores 4), neither block runs, and the coroutine ends with
		// PAR_PRESIDENT open and camera 4 playing.
		if (FlagManager.GetValue(9) == 0)
		{
			JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JM68_3", "JM68_4");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0040");
			yield return null;
			WindowGeneric<int>.CloseB();
			yield return null;
			// Only this video picks its asset by the HD setting: "cut29" when HD is on, otherwise
			// "old/cut29". The later cut30 and cut31_34 loads always use one path.
			if (SilverSettings.PropCG.IsHD())
			{
				Video.LoadB("cut29");
			}
			else
			{
				Video.LoadB("old/cut29");
			}
			yield return null;
			WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			WindowGeneric<Video.WindowType>.SetXY(80, 88);
			WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 304);
			FaceManager.FaceSetAllocMode("KUSABI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			FaceManager.FaceSetAllocMode("KOUSAKA", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			FaceManager.FaceSetPosID("KUSABI", 3);
			FaceManager.FaceSetPosID("KOUSAKA", 3);
			WindowGeneric<Video.WindowType>.Open();
			yield return null;
			// Play is not followed by a wait, so the lines from 107 run while the video plays. The
			// delegate plays an item sound and closes the video window.
			Video.Play(delegate
			{
				SoundPlayer.PlayOnceSE("SE_ITEM_GET");
				WindowGeneric<Video.WindowType>.CloseB();
			});
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0080");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0080");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0090");
			yield return null;
			// Before the allocation modes are restored, this waits for playback to stop and then
			// for the int window to report state 0.
			while (Video.IsPlay())
			{
				yield return null;
			}
			while (WindowGeneric<int>.GetState() != 0)
			{
				yield return null;
			}
			WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			FaceManager.FaceSetAllocMode("KUSABI", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			FaceManager.FaceSetAllocMode("KOUSAKA", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			WindowGeneric<int>.OpenB();
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0100");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0090");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0110");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0100");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0120");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0110");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0130");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0120");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0140");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0130");
			yield return null;
			// The 3BGM5 fade starts before the curtain closes, so the music dies down while the
			// screen goes dark.
			BGMManager.Get("3BGM5").FadeOut();
			SystemWindowManager.CurtainCloseB();
			yield return null;
			SystemWindowManager.CurtainOpenB();
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P07S01_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0150");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P07S01_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0160");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P07S01_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0170");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P07S01_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0180");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0140");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0190");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0150");
			yield return null;
			FlagManager.SetValue(9, 1);
			ScriptManager.EventCall(54);
			while (ScriptManager.GetEventState(54))
			{
				yield return null;
			}
			// Only this first interlude opens VS_HAN_VOICE without calling SetAnimation first. The
			// later ones pass 9, 8, 10 and 11 as the third argument.
			VisualSceneManager.OpenB("VS_HAN_VOICE");
			yield return null;
			SoundPlayer.PlayOnceSE("XA_KOE01");
			while (SoundPlayer.IsPlaySE("XA_KOE01"))
			{
				yield return null;
			}
			ScriptManager.EventCall(55);
			while (ScriptManager.GetEventState(55))
			{
				yield return null;
			}
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0200");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S01_0160");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S01_0210");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P07S01_0040");
			yield return null;
			WindowGeneric<int>.CloseB();
			yield return null;
			// Ends the president room: the window is destroyed, the three faces are released, and
			// 3BGM5 is stopped, closed on its own handle and then closed in the manager.
			Window3DGeneric<int>.Destroy("PAR_PRESIDENT");
			FaceContact.FaceRelease("SUMIO");
			FaceContact.FaceRelease("KUSABI");
			FaceContact.FaceRelease("KOUSAKA");
			BGMManager.Get("3BGM5").BGM_Stop();
			BGMManager.Get("3BGM5").Close();
			BGMManager.Close("3BGM5");
			ScriptManager.EventCall(56);
			BGMManager.Create("3BGM8");
			BGMManager.Get("3BGM8").Open();
			Window3DGeneric<int>.CreateB("PAR_JAG_CAR");
			yield return null;
			WindowGeneric<int>.SetWH(288, 220);
			yield return null;
			while (ScriptManager.GetEventState(56))
			{
				yield return null;
			}
			WindowGeneric<int>.Open();
			yield return null;
			Window3DGeneric<int>.CameraPlay(0);
			BGMManager.Get("3BGM8").BGM_Play();
			SystemWindowManager.SetLocation("_24_WARD", "AREA_D1", "HIGHWAY", "NO_LOCINFO");
			JimakuManager.SetLocation("JM66_1", "JM77_2", "JM77_3", "JM77_4");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P07S02_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S02_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S02_0010");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S02_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S02_0020");
			yield return null;
			FlagManager.SetValue(9, 1);
			ScriptManager.EventCall(54);
			while (ScriptManager.GetEventState(54))
			{
				yield return null;
			}
			VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 9);
			VisualSceneManager.OpenB("VS_HAN_VOICE");
			yield return null;
			SoundPlayer.PlayOnceSE("XA_KOE10");
			while (SoundPlayer.IsPlaySE("XA_KOE10"))
			{
				yield return null;
			}
			ScriptManager.EventCall(55);
			while (ScriptManager.GetEventState(55))
			{
				yield return null;
			}
			MessageWindowManager.Speak("SRF_SM_S03P07S02_0010");
			yield return null;
			// A TimeWait of 60 comes after the last line before the car window closes.
			SystemManager.TimeWait(60);
			yield return null;
			WindowGeneric<int>.CloseB();
			yield return null;
			Window3DGeneric<int>.Destroy("PAR_JAG_CAR");
			Window3DGeneric<int>.CreateB("PAR_HIGH_WAY");
			yield return null;
			WindowGeneric<int>.SetWH(288, 220);
			yield return null;
			// Flag 7 is set true before HighWayAnim starts. This coroutine then uses the flag to
			// follow the animation.
			FlagManager.SetFlag(7, value: true);
			StartCoroutine(HighWayAnim());
			WindowGeneric<int>.Open();
			yield return null;
			JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JM78_3", "JM78_4");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P07S02_0020");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S02_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P07S02_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S02_0030");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S02_0040");
			yield return null;
			FlagManager.SetValue(9, 1);
			ScriptManager.EventCall(54);
			while (ScriptManager.GetEventState(54))
			{
				yield return null;
			}
			VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 8);
			VisualSceneManager.OpenB("VS_HAN_VOICE");
			yield return null;
			SoundPlayer.PlayOnceSE("XA_KOE09");
			while (SoundPlayer.IsPlaySE("XA_KOE09"))
			{
				yield return null;
			}
			ScriptManager.EventCall(55);
			while (ScriptManager.GetEventState(55))
			{
				yield return null;
			}
			MessageWindowManager.Speak("SRF_SM_S03P07S02_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S02_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S02_0040");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P07S02_0050");
			yield return null;
			SystemManager.TimeWait(120);
			yield return null;
			// Clearing flag 7 and setting animNo to 1 makes the next loop wait until flag 7 turns
			// true again. This coroutine does not set it in between.
			FlagManager.SetFlag(7, value: false);
			animNo = 1;
			while (!FlagManager.GetFlag(7))
			{
				yield return null;
			}
			FlagManager.SetFlag(7, value: false);
			FlagManager.SetValue(9, 1);
			ScriptManager.EventCall(54);
			while (ScriptManager.GetEventState(54))
			{
				yield return null;
			}
			VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 10);
			VisualSceneManager.OpenB("VS_HAN_VOICE");
			yield return null;
			SoundPlayer.PlayOnceSE("XA_KOE11");
			while (SoundPlayer.IsPlaySE("XA_KOE11"))
			{
				yield return null;
			}
			ScriptManager.EventCall(55);
			while (ScriptManager.GetEventState(55))
			{
				yield return null;
			}
			// Switching animNo to 3 changes what the highway coroutine is given after the
			// interlude, and a TimeWait of 600 follows before the dialogue goes on.
			animNo = 3;
			SystemManager.TimeWait(600);
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S02_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_SM_S03P07S02_0060");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S02_0050");
			yield return null;
			MessageWindowManager.Speak("SRF_KS_S03P07S02_0070");
			yield return null;
			MessageWindowManager.Speak("SRF_KK_S03P07S02_0060");
			yield return null;
			// The highway view stays open until flag 7 is true again, so it cannot close while the
			// wait is still running.
			while (!FlagManager.GetFlag(7))
			{
				yield return null;
			}
			FlagManager.SetFlag(7, value: false);
			WindowGeneric<int>.CloseB();
			yield return null;
			Window3DGeneric<int>.Destroy("PAR_HIGH_WAY");
			FaceContact.FaceRelease("SUMIO");
			FaceContact.FaceRelease("KUSABI");
			FaceContact.FaceRelease("KOUSAKA");
			// The fade and the TimeWait both use 30, so the music is stopped and closed only after
			// the fade has had that long.
			BGMManager.Get("3BGM8").FadeOut(30);
			SystemManager.TimeWait(30);
			yield return null;
			BGMManager.Get("3BGM8").BGM_Stop();
			BGMManager.Get("3BGM8").Close();
			BGMManager.Close("3BGM8");
			ScriptManager.EventCall(56);
			BGMManager.Create("3BGMF");
			BGMManager.Get("3BGMF").Open();
			// SUMIO and KOUSAKA are set to FACE_MUSEN here, before the waste-site scene opens.
			FaceManager.SetFaceMode("SUMIO", FaceManager.FACE_MODE.FACE_MUSEN);
			FaceManager.SetFaceMode("KOUSAKA", FaceManager.FACE_MODE.FACE_MUSEN);
			Window3DGeneric<int>.CreateB("PAR_GOMI");
			yield return null;
			WindowGeneric<int>.SetWH(288, 220);
			yield return null;
			while (ScriptManager.GetEventState(56))
			{
				yield return null;
			}
			WindowGeneric<int>.OpenB();
			yield return null;
			SystemWindowManager.SetLocation("_24_WARD", "AREA_D1", "WASTE_T_C", "PREMISE_CHIMNEY");
			BGMManager.Get("3BGMF").BGM_Play();
			JimakuManager.SetLocation("JM66_1", "JM79_2", "JM79_3", "JM79_4");
			yield return null;
			FlagManager.SetValue(9, 1);
			ScriptManager.EventCall(54);
			while (ScriptManager.GetEventState(54))
			{
				yield return null;
			}
			VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 11);
			VisualSceneManager.OpenB("VS_HAN_VOICE");
			yield return null;
			SoundPlayer.PlayOnceSE("XA_KOE12");
			while (SoundPlayer.IsPlaySE("XA_KOE12"))
			{
				yield return null;
			}
			ScriptManager.EventCall(55);
			while (ScriptManager.GetEventState(55))
			{
				yield return null;
			}
			// After the last interlude, value 9 goes back to 0, the knife and stun gun become
			// selectable, value 0 is set to -1, PAR_GOMI gets an advance setting, and
			// Menu.OperateEnableB hands control to the player. The coroutine then ends.
			FlagManager.SetValue(9, 0);
			MenuTool.SetSelectable("TOOL_KNIFE");
			MenuTool.SetSelectable("TOOL_STUNGUN");
			FlagManager.SetValue(0, -1);
			Window3DGeneric<int>.SetAdvanceEnabled("PAR_GOMI", 3, 1, 0);
			Menu.OperateEnableB();
			yield return null;
		}
		else if (FlagManager.GetValue(9) == 1)
		{
			JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JM68_4", "JM82_4");
			yield return null;
			WindowGeneric<int>.CloseB();
			yield return null;
			Window3DGeneric<int>.Destroy("PAR_PRESIDENT");
			VisualSceneManager.Create("VS841");
			VisualSceneManager.Open("VS841");
			yield return null;
			WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);
			WindowGeneric<MessageWindowManager.WindowType>.SetXY(35, 339);
			// Each of the seven lines gets its own window position, set just before its Speak. If
			// lines are reordered, their SetXY calls must move with them.
			MessageWindowManager.Speak("SRF__A_S03P08S04_0000");
			yield return null;
			WindowGeneric<MessageWindowManager.WindowType>.SetXY(84, 198);
			MessageWindowManager.Speak("SRF__B_S03P08S04_0000");
			yield return null;
			WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 370);
			MessageWindowManager.Speak("SRF__C_S03P08S04_0000");
			yield return null;
			WindowGeneric<MessageWindowManager.WindowType>.SetXY(64, 228);
			MessageWindowManager.Speak("SRF__D_S03P08S04_0000");
			yield return null;
			WindowGeneric<MessageWindowManager.WindowType>.SetXY(32, 346);
			MessageWindowManager.Speak("SRF__E_S03P08S04_0000");
			yield return null;
			WindowGeneric<MessageWindowManager.WindowType>.SetXY(22, 156);
			MessageWindowManager.Speak("SRF__F_S03P08S04_0000");
			yield return null;
			WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 338);
			MessageWindowManager.Speak("SRF__G_S03P08S04_0000");
			yield return null;
			WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
			WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			// Each visual scene is closed before it is destroyed, and the next one is created and
			// opened only after that.
			VisualSceneManager.CloseB("VS841");
			yield return null;
			VisualSceneManager.Destroy("VS841");
			VisualSceneManager.Create("VS821");
			VisualSceneManager.Open("VS821");
			yield return null;
			MessageWindowManager.Speak("SRF_YM_S03P08S04_0000");
			yield return null;
			MessageWindowManager.Speak("SRF_YM_S03P08S04_0010");
			yield return null;
			SystemManager.TimeWait(120);
			yield return null;
			MessageWindowManager.Speak("SRF_YM_S03P08S04_0020");
			yield return null;
			BGMManager.Get("3BGM3").FadeOut();
			VisualSceneManager.CloseB("VS821");
			yield return null;
			VisualSceneManager.Destroy("VS821");
			Video.LoadB("cut30");
			yield return null;
			// The video window uses pseudo allocation only for cut30 and is set back to enable
			// once that window has closed.
			WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			WindowGeneric<Video.WindowType>.SetXY(80, 152);
			WindowGeneric<Video.WindowType>.Open();
			yield return null;
			Video.PlayB();
			yield return null;
			WindowGeneric<Video.WindowType>.CloseB();
			yield return null;
			WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Create("VS840");
			VisualSceneManager.Open("VS840");
			yield return null;
			MessageWindowManager.Speak("SRF_YM_S03P08S04_0030");
			yield return null;
			VisualSceneManager.CloseB("VS840");
			yield return null;
			VisualSceneManager.Destroy("VS840");
			BGMManager.Get("3BGM3").BGM_Stop();
			BGMManager.Get("3BGM3").Close();
			BGMManager.Close("3BGM3");
			// The screen fades out and there is a TimeWait of 4 before cut31_34 loads, so loading
			// happens behind a dark screen.
			SystemWindowManager.ScreenFadeOutIM();
			yield return null;
			SystemManager.TimeWait(4);
			yield return null;
			Video.LoadB("cut31_34");
			yield return null;
			// The fade-out is called again after loading, together with ScreenOutIM, before the
			// large window opens.
			SystemWindowManager.ScreenFadeOutIM();
			SystemWindowManager.ScreenOutIM();
			yield return null;
			WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			// The window is set to x -54 with width 428 and height 480 with allocation disabled,
			// which is larger than the 288 by 220 scene windows.
			WindowGeneric<Video.WindowType>.SetXY(-54, 0);
			WindowGeneric<Video.WindowType>.SetWH(428, 480);
			WindowGeneric<Video.WindowType>.OpenB();
			yield return null;
			// The screen fades in after the window opens, and PlayB runs after that. The closing
			// steps run in reverse: fade out, ScreenInIM, close the window, then Unload.
			SystemWindowManager.ScreenFadeInIM();
			yield return null;
			Video.PlayB();
			yield return null;
			SystemWindowManager.ScreenFadeOutIM();
			yield return null;
			SystemWindowManager.ScreenInIM();
			WindowGeneric<Video.WindowType>.CloseB();
			yield return null;
			Video.Unload();
			SystemManager.TimeWait(4);
			yield return null;
			FlagManager.SetValue(7, 83);
			FlagManager.SetValue(8, 84);
			FlagManager.SetValue(9, 4);
			ScriptManager.EventCall(10);
		}
	}
}
