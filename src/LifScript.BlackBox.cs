/*
 * Coroutines for one scene of a partial MonoBehaviour that drive flag checks, video and window
 * setup, music shutdown and camera handling. Explore reads three flags and passes control to at
 * most one numbered script function. StartPresent builds the 3D window and plays a video, and
 * EndPresent later tears it all down, so EndPresent relies on state StartPresent left behind.
 * StopBGM stops and closes music tracks every frame and never finishes on its own. MoveA acts only
 * when flag 23 is set and the camera settles with move option 0.
 */
using System.Collections;
using UnityEngine;
using SilverVideo;
using SolneVik;
using SilverMenu;
using Common;


public partial class LifScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Flag 20 picks the branch, then flag 19 and/or 21 narrow it, so at most one ExecFunc runs.
	/// Example: flag 20 = 4 with flag 21 = 1 runs ExecFunc(39), any other flag 21 runs 36. A flag
	/// 20 value not listed, such as 6, runs nothing.
	/// </summary>
	public IEnumerator Explore()
	{
		if (FlagManager.GetValue(20) == 3)
		{
			// With flag 20 = 3 but flag 19 not 3, nothing runs.
			if (FlagManager.GetValue(19) == 3)
			{
				if (FlagManager.GetValue(21) == 1)
				{
					ScriptManager.ExecFunc(8);
				}
				else
				{
					ScriptManager.ExecFunc(14);
				}
			}
		}
		else if (FlagManager.GetValue(20) == 4)
		{
			if (FlagManager.GetValue(21) == 1)
			{
				ScriptManager.ExecFunc(39);
			}
			else
			{
				ScriptManager.ExecFunc(36);
			}
		}
		else if (FlagManager.GetValue(20) == 5)
		{
			if (FlagManager.GetValue(19) == 2)
			{
				ScriptManager.ExecFunc(53);
			}
		}
		else if (FlagManager.GetValue(20) == 7)
		{
			if (FlagManager.GetValue(19) == 2)
			{
				if (FlagManager.GetValue(21) == 1)
				{
					ScriptManager.ExecFunc(64);
				}
				else
				{
					ScriptManager.ExecFunc(67);
				}
			}
		}
		else if (FlagManager.GetValue(20) == 8 && FlagManager.GetValue(19) == 2)
		{
			ScriptManager.ExecFunc(98);
		}
		yield return null;
	}
	private IEnumerator StartPresent()
	{
		// EndPresent destroys a 3D window under this same name, so the names must match.
		Window3DGeneric<int>.CreateB("LIF_SC_NEZU");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		// Both branches load the same clip name, and only the folder changes with the HD setting.
		if (SilverSettings.PropCG.IsHD())
		{
			Video.LoadB("nezuroom");
		}
		else
		{
			Video.LoadB("old/nezuroom");
		}
		yield return null;
		// The screen goes out before the video window is set up and opened, and fades back in only
		// after OpenB, so the setup happens while the screen is out.
		SystemWindowManager.ScreenFadeOutIM();
		SystemWindowManager.ScreenOutIM();
		yield return null;
		// Allocation is turned off while this window is in use. EndPresent sets it to pseudo and
		// later to enabled again for the same window type.
		WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		WindowGeneric<Video.WindowType>.SetXY(-54, 0);
		WindowGeneric<Video.WindowType>.SetWH(428, 480);
		WindowGeneric<Video.WindowType>.OpenB();
		yield return null;
		SystemWindowManager.ScreenFadeInIM();
		yield return null;
		Video.PlayB();
		yield return null;
		SystemWindowManager.ScreenFadeOutIM();
		yield return null;
		WindowGeneric<Video.WindowType>.CloseB();
		yield return null;
		// The clip is unloaded only after its window has closed.
		Video.Unload();
		FaceContact.SetStayViewPoint("KUSABI", -2);
		FaceContact.EventId("KUSABI", -1);
		// The 360-frame fade length is set before this fade-in, and the speed is changed only
		// afterwards.
		SystemWindowManager.ScreenSetFadeFrame(360);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		SystemWindowManager.SetScreenFadeSpeed(4);
		// The track is stopped, closed through its handle, then closed by name. StopBGM uses the
		// same calls for each of its names.
		BGMManager.Get("5BGMV").Stop();
		BGMManager.Get("5BGMV").Close();
		BGMManager.Close("5BGMV");
		yield return null;
		// EndPresent resets all four parts of this location to NO_LOCINFO.
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAE2", "S_TVTOWER", "S_BLACKBOX");
		SystemWindowManager.ScreenIn();
		WindowGeneric<int>.FadeIn(60);
		WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S8_2_3B", "JIMAKU_NODISP", false);
		yield return null;
		SystemManager.TimeWait(240);
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P09S01_0000");
		yield return null;
		// Operation is enabled last, after the line is spoken. EndPresent disables it again near
		// its start.
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}
	private IEnumerator EndPresent()
	{
		// Flag 0 is set before any teardown begins.
		FlagManager.SetFlag(0, true);
		yield return null;
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("LIF_SC_NEZU");
		VisualSceneManager.Create("VS23");
		if (SilverSettings.PropCG.IsHD())
		{
			Video.LoadB("nezuonly");
		}
		else
		{
			Video.LoadB("old/nezuonly");
		}
		yield return null;
		// Looping is on before Play so the clip repeats through the speech. It is switched off and
		// stopped right after the sound effect.
		Video.SetLoopFlag(true);
		WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		WindowGeneric<Video.WindowType>.SetXY(16, 195);
		WindowGeneric<Video.WindowType>.OpenB();
		yield return null;
		Video.Play();
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		// The lock-on box (x 113, y 0, w 49, h 108) is fully set before the flag turns it on. It
		// is turned off again together with the sound effect.
		FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KUSABI", 113);
		FaceManager.SetLockOnY("KUSABI", 0);
		FaceManager.SetLockOnW("KUSABI", 49);
		FaceManager.SetLockOnH("KUSABI", 108);
		FaceManager.SetLockOnFlag("KUSABI", true);
		// VS23 allocation stays disabled while it is shown at (168, 56) and is re-enabled before
		// CloseB.
		VisualSceneManager.SetAllocMode("VS23", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS23", 168, 56);
		VisualSceneManager.SetFXPos("VS23", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS23");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S05P09S01_0010");
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_GUN_MAIN", 1f, 1f);
		FaceManager.SetLockOnFlag("KUSABI", false);
		VisualSceneManager.SetAllocMode("VS23", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		WindowGeneric<Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		Video.SetLoopFlag(false);
		Video.Stop();
		yield return null;
		WindowGeneric<Video.WindowType>.CloseB();
		yield return null;
		Video.Unload();
		VisualSceneManager.CloseB("VS23");
		yield return null;
		// The FX position goes back to auto, away from the right side set earlier, before VS23 is
		// destroyed.
		VisualSceneManager.SetFXPos("VS23", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.Destroy("VS23");
		// StartPresent set the view point to -2, and this puts it back to -1 before the face is
		// released.
		FaceContact.SetStayViewPoint("KUSABI", -1);
		FaceContact.FaceRelease("KUSABI");
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		SystemWindowManager.ScreenSetFadeFrame(180);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		// Control passes to script function 107 only after the final fade-out.
		ScriptManager.ExecFunc(107);
		yield return null;
	}
	/// <summary>
	/// The loop has no exit, so this coroutine keeps stopping and closing these tracks every frame
	/// until something outside stops it.
	/// </summary>
	private IEnumerator StopBGM()
	{
		while (true)
		{
			BGMManager.Get("5BGM0").Stop();
			BGMManager.Get("5BGM").Stop();
			BGMManager.Get("5BGM2").Stop();
			BGMManager.Get("5BGM3").Stop();
			BGMManager.Get("5BGM4").Stop();
			BGMManager.Get("5BGM5").Stop();
			BGMManager.Get("5BGM6").Stop();
			BGMManager.Get("5BGM7").Stop();
			BGMManager.Get("5BGM8").Stop();
			BGMManager.Get("5BGM9").Stop();
			BGMManager.Get("5BGMQ").Stop();
			BGMManager.Get("5BGM").Stop();
			BGMManager.Get("5BGMC").Stop();
			BGMManager.Get("5BGMD").Stop();
			BGMManager.Get("5BGME").Stop();
			BGMManager.Get("5BGMF").Stop();
			BGMManager.Get("5BGMG").Stop();
			BGMManager.Get("5BGMH").Stop();
			BGMManager.Get("5BGMI").Stop();
			BGMManager.Get("5BGMJ").Stop();
			BGMManager.Get("5BGMK").Stop();
			BGMManager.Get("5BGML").Stop();
			BGMManager.Get("5BGMM").Stop();
			BGMManager.Get("5BGMN").Stop();
			BGMManager.Get("5BGMO").Stop();
			BGMManager.Get("5BGMP").Stop();
			// The close list also covers R through V, which are closed here but never passed to
			// Stop.
			BGMManager.Get("5BGM0").Close();
			BGMManager.Close("5BGM0");
			BGMManager.Get("5BGM").Close();
			BGMManager.Close("5BGM");
			BGMManager.Get("5BGM2").Close();
			BGMManager.Close("5BGM2");
			BGMManager.Get("5BGM3").Close();
			BGMManager.Close("5BGM3");
			BGMManager.Get("5BGM4").Close();
			BGMManager.Close("5BGM4");
			BGMManager.Get("5BGM5").Close();
			BGMManager.Close("5BGM5");
			BGMManager.Get("5BGM6").Close();
			BGMManager.Close("5BGM6");
			BGMManager.Get("5BGM7").Close();
			BGMManager.Close("5BGM7");
			BGMManager.Get("5BGM8").Close();
			BGMManager.Close("5BGM8");
			BGMManager.Get("5BGM9").Close();
			BGMManager.Close("5BGM9");
			BGMManager.Get("5BGMQ").Close();
			BGMManager.Close("5BGMQ");
			BGMManager.Get("5BGM").Close();
			BGMManager.Close("5BGM");
			BGMManager.Get("5BGMC").Close();
			BGMManager.Close("5BGMC");
			BGMManager.Get("5BGMD").Close();
			BGMManager.Close("5BGMD");
			BGMManager.Get("5BGME").Close();
			BGMManager.Close("5BGME");
			BGMManager.Get("5BGMF").Close();
			BGMManager.Close("5BGMF");
			BGMManager.Get("5BGMG").Close();
			BGMManager.Close("5BGMG");
			BGMManager.Get("5BGMH").Close();
			BGMManager.Close("5BGMH");
			BGMManager.Get("5BGMI").Close();
			BGMManager.Close("5BGMI");
			BGMManager.Get("5BGMJ").Close();
			BGMManager.Close("5BGMJ");
			BGMManager.Get("5BGMK").Close();
			BGMManager.Close("5BGMK");
			BGMManager.Get("5BGML").Close();
			BGMManager.Close("5BGML");
			BGMManager.Get("5BGMM").Close();
			BGMManager.Close("5BGMM");
			BGMManager.Get("5BGMN").Close();
			BGMManager.Close("5BGMN");
			BGMManager.Get("5BGMO").Close();
			BGMManager.Close("5BGMO");
			BGMManager.Get("5BGMP").Close();
			BGMManager.Close("5BGMP");
			BGMManager.Get("5BGMR").Close();
			BGMManager.Close("5BGMR");
			BGMManager.Get("5BGMS").Close();
			BGMManager.Close("5BGMS");
			BGMManager.Get("5BGMT").Close();
			BGMManager.Close("5BGMT");
			BGMManager.Get("5BGMU").Close();
			BGMManager.Close("5BGMU");
			BGMManager.Get("5BGMV").Close();
			BGMManager.Close("5BGMV");
			yield return null;
		}
	}
	/// <summary>
	/// Enables operation and ends after one frame.
	/// </summary>
	private IEnumerator MoveEnable()
	{
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}
	/// <summary>
	/// Does nothing at all unless flag 23 is set.
	/// </summary>
	private IEnumerator MoveA()
	{
		if (FlagManager.GetFlag(23))
		{
			// The cancel-and-wait runs twice, so the camera has to be idle twice in a row before
			// its move option is read.
			SilverMenu.Menu.CameraMoveCancel();
			yield return null;
			while (Window3DGeneric<int>.IsCameraMove())
			{
				yield return null;
			}
			SilverMenu.Menu.CameraMoveCancel();
			yield return null;
			while (Window3DGeneric<int>.IsCameraMove())
			{
				yield return null;
			}
			// With any option other than 0 the coroutine ends here and leaves the operation state
			// as it was.
			if (Window3DGeneric<int>.CameraGetMoveOption() == 0)
			{
				// This branch cancels once more, disables operation and speaks. It then plays
				// camera 2, waits 100 and then 120, and hands off to script function 104.
				SilverMenu.Menu.CameraMoveCancel();
				SilverMenu.Menu.OperateDisableB(null);
				yield return null;
				MessageWindowManager.Speak("SRF_KS_S05P08S02_0010");
				yield return null;
				Window3DGeneric<int>.CameraPlay(2, 0f);
				SystemManager.TimeWait(100);
				yield return null;
				SystemManager.TimeWait(120);
				yield return null;
				ScriptManager.ExecFunc(104);
				yield return null;
			}
		}
	}
}
