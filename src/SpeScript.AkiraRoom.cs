/*
 * Plays the timed events of a 3D room scene and a model-to-model transition, and they coordinate
 * through shared FlagManager values. EventC03_001 builds the room, with a scene-dependent intro
 * when value 22 is not positive. It then polls flag 1 every frame before tearing the room down.
 * EventC03_003 or EventC03_007 sets bit 1 of value 14 and EventC03_005 sets bit 2, and whichever
 * call completes the pair to 3 plays the chime and sets up CHZU. EventC03_012 requires value 14 at
 * 3 in scene 2 and sets flag 4 on the first talk, which EventC03_009 needs before it raises flag 1
 * to end EventC03_001's wait.
 */
using Common;
using SilverMenu;
using SilverVideo;
using System.Collections;
using UnityEngine;

public partial class SpeScript : MonoBehaviour, ISilverChapter
{
	public IEnumerator EventC03_001()
	{
		// The intro and room setup run only while value 22 is zero or negative; otherwise the
		// coroutine goes straight to waiting on flag 1.
		if (FlagManager.GetValue(22) <= 0)
		{
			// Scenes 2 and 6 play the same intro with different title IDs. Only scene 2 creates
			// Vis_Prc2_3_1, which EventC03_012 opens and the scene-2 teardown below destroys.
			if (FlagManager.GetValue(FlagValueID.SCENE) == 2)
			{
				SolneVik.Window3DGeneric<int>.CreateB("SPC_AKI_BILL");
				yield return null;
				Common.WindowGeneric<int>.SetWH(288, 238);
				SystemWindowManager.CurtainOpenB();
				yield return null;
				yield return null;
				BGMManager.Create("2BGM5");
				BGMManager.Get("2BGM5").Open();
				SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
				Common.WindowGeneric<int>.OpenB();
				yield return null;
				VisualSceneManager.Create("Vis_Prc2_3_1");
				JimakuManager.SetLocation("TTL_D_SAME", "TTL_T_34", "TTL_P_TAKU", "JIMAKU_NODISP", true);
				yield return null;
				SystemManager.TimeWait(120);
				yield return null;
				BGMManager.Get("2BGM5").BGM_FadeIn(720, 127);
				// The intro window closes with its own open/close style, and the style is set back
				// to default straight after so that later open and close calls use the default
				// again.
				Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DO_UC);
				Common.WindowGeneric<int>.CloseB();
				yield return null;
				Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID);
				SolneVik.Window3DGeneric<int>.Destroy("SPC_AKI_BILL");
			}
			else if (FlagManager.GetValue(FlagValueID.SCENE) == 6)
			{
				BGMManager.Create("2BGM5");
				BGMManager.Get("2BGM5").Open();
				SolneVik.Window3DGeneric<int>.CreateB("SPC_AKI_BILL");
				yield return null;
				Common.WindowGeneric<int>.SetWH(288, 238);
				SystemWindowManager.CurtainOpenB();
				yield return null;
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
				Common.WindowGeneric<int>.OpenB();
				yield return null;
				JimakuManager.SetLocation("TTL_D_SAME", "TTL_T_65", "TTL_P_TAKU", "JIMAKU_NODISP", true);
				yield return null;
				SystemManager.TimeWait(120);
				yield return null;
				BGMManager.Get("2BGM5").BGM_FadeIn(720, 127);
				Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DO_UC);
				Common.WindowGeneric<int>.CloseB();
				yield return null;
				Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID);
				SolneVik.Window3DGeneric<int>.Destroy("SPC_AKI_BILL");
			}
			// After any intro, the room stage is built in every case, opened with the centered
			// style, and menu input is enabled for the player.
			SolneVik.Window3DGeneric<int>.CreateB("SPC_2_AKIRA_ROOM");
			yield return null;
			SolneVik.Window3DGeneric<int>.CameraSetField(1024);
			Common.WindowGeneric<int>.SetWH(288, 238);
			yield return null;
			Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_CENTER_ER);
			SolneVik.Window3DGeneric<int>.CameraSetViewPoint(2);
			Common.WindowGeneric<int>.Open();
			yield return null;
			JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "TTL_P_ROOM", "JIMAKU_NODISP", true);
			yield return null;
			SilverMenu.Menu.OperateEnableB();
			yield return null;
			Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID);
		}
		// Polls one frame at a time. Flag 1 is raised by EventC03_009 when the room is left, so
		// this coroutine stays alive for the whole room session.
		while (!FlagManager.GetFlag(1))
		{
			yield return null;
		}
		SilverMenu.Menu.OperateDisable();
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		SolneVik.Window3DGeneric<int>.Destroy("SPC_2_AKIRA_ROOM");
		// Scene 6 stops and releases the BGM here. Scene 2 already did this in EventC03_009 before
		// raising flag 1, so here it only releases CHZU and the visual scene.
		if (FlagManager.GetValue(FlagValueID.SCENE) == 6)
		{
			BGMManager.Get("2BGM5").BGM_Stop();
			BGMManager.Get("2BGM5").Close();
			BGMManager.Close("2BGM5");
			SystemManager.TimeWait(4);
			yield return null;
		}
		else if (FlagManager.GetValue(FlagValueID.SCENE) == 2)
		{
			FaceContact.FaceRelease("CHZU");
			VisualSceneManager.Destroy("Vis_Prc2_3_1");
		}
	}

	public IEnumerator EventC03_003()
	{
		// In scene 2, while the pair is incomplete, this sets bit 1 of value 14. Because bits are
		// only ever ORed in, a repeat call leaves the value unchanged.
		if (FlagManager.GetValue(FlagValueID.SCENE) == 2 && FlagManager.GetValue(14) != 3)
		{
			FlagManager.SetValue(14, FlagManager.GetValue(14) | 1);
			// The chime block runs only on the call that completes both bits, for example 2 | 1 =
			// 3. Once the value is 3 the outer test skips it, so the chime plays once.
			if (FlagManager.GetValue(14) == 3)
			{
				FaceContact.EventId("CHZU", 9);
				FaceContact.SetStayDirection("CHZU", 0);
				FaceContact.SetStayViewPoint("CHZU", 0);
				SilverMenu.Menu.SetViewPointSymbolDisp(0, 1);
				SoundPlayer.PlayOnceSE("SE_CHIME");
				SystemManager.TimeWait(10);
				yield return null;
			}
		}
		// Menu input is re-enabled on every path, including scenes other than 2.
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	public IEnumerator EventC03_005()
	{
		// Camera track 2 is played to its end before the window closes and the scene-dependent
		// message is shown. Scenes other than 2, 5 and 6 get the fallback line.
		SolneVik.Window3DGeneric<int>.CameraPlay(2, 0f);
		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// The message window is enlarged only for this message and set back to its default maximum
		// size right after it.
		MessageWindowManager.SetSrfWinMaxSize(320, 480);
		if (FlagManager.GetValue(FlagValueID.SCENE) == 2)
		{
			MessageWindowManager.Speak("MAIL_S2P02_0000");
			yield return null;
		}
		else if (FlagManager.GetValue(FlagValueID.SCENE) == 5)
		{
			MessageWindowManager.Speak("MAIL_S2P05_0000");
			yield return null;
		}
		else if (FlagManager.GetValue(FlagValueID.SCENE) == 6)
		{
			MessageWindowManager.Speak("MAIL_S2P06_0000");
			yield return null;
		}
		else
		{
			MessageWindowManager.Speak("SRF_DM_S2P02R01_0010");
			yield return null;
		}
		MessageWindowManager.SetSrfWinDefMaxSize();
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(4, 3);
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		// Unlike EventC03_003, bit 2 is set in every scene, not only in scene 2. For example, 1 |
		// 2 = 3 triggers the chime.
		if (FlagManager.GetValue(14) != 3)
		{
			FlagManager.SetValue(14, FlagManager.GetValue(14) | 2);
			if (FlagManager.GetValue(14) == 3)
			{
				FaceContact.EventId("CHZU", 9);
				FaceContact.SetStayDirection("CHZU", 0);
				FaceContact.SetStayViewPoint("CHZU", 0);
				SilverMenu.Menu.SetViewPointSymbolDisp(0, 1);
				SoundPlayer.PlayOnceSE("SE_CHIME");
				SystemManager.TimeWait(10);
				yield return null;
			}
		}
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	public IEnumerator EventC03_007()
	{
		// The video plays once in scene 2, because flag 5 is set after playback. Later calls, and
		// calls in other scenes, do nothing at all, not even re-enabling menu input.
		if (FlagManager.GetValue(FlagValueID.SCENE) == 2 && !FlagManager.GetFlag(5))
		{
			SilverVideo.Video.LoadB("dvdman01");
			yield return null;
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_TV);
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			// The video window uses pseudo allocation while playing and is switched back to
			// enabled allocation after it closes.
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(80, 120);
			SilverVideo.Video.Play();
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
			yield return null;
			while (SilverVideo.Video.IsPlay())
			{
				yield return null;
			}
			Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
			yield return null;
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			FlagManager.SetFlag(5, true);
			// Playing the video sets the same bit 1 as EventC03_003, so either one satisfies the
			// first half of value 14.
			FlagManager.SetValue(14, FlagManager.GetValue(14) | 1);
			Common.WindowGeneric<int>.OpenB();
			yield return null;
			Common.WindowGeneric<int>.SetOpclID(FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID);
			if (FlagManager.GetValue(14) == 3)
			{
				FaceContact.EventId("CHZU", 9);
				FaceContact.SetStayDirection("CHZU", 0);
				FaceContact.SetStayViewPoint("CHZU", 0);
				SilverMenu.Menu.SetViewPointSymbolDisp(0, 1);
				SoundPlayer.PlayOnceSE("SE_CHIME");
				SystemManager.TimeWait(10);
				yield return null;
			}
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
	}

	public IEnumerator EventC03_009()
	{
		// This acts only when the camera's move option is MOVE_NONE; otherwise the coroutine ends
		// without yielding.
		if (SolneVik.Window3DGeneric<int>.CameraGetMoveOption() == SolneVik.Camera3D.MoveOption.MOVE_NONE)
		{
			SilverMenu.Menu.CameraMoveCancel();
			if (FlagManager.GetValue(FlagValueID.SCENE) == 2)
			{
				// In scene 2 the exit needs flag 4, which EventC03_012's first talk sets. Without
				// it, only the camera move is cancelled.
				if (FlagManager.GetFlag(4))
				{
					FaceContact.SetStayViewPoint("CHZU", -1);
					SilverMenu.Menu.OperateDisableB();
					yield return null;
					SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false);
					SystemManager.TimeWait(60);
					Common.WindowGeneric<int>.FadeOut(45);
					SystemManager.TimeWait(30);
					yield return null;
					// The BGM, window and curtain are shut down, and the fade is reset with
					// FadeIn(1), all before flag 1 is raised. Flag 1 releases EventC03_001's wait,
					// so its teardown runs after these steps.
					SilverMenu.Menu.SetOperateFlag(1);
					BGMManager.Get("2BGM5").BGM_Stop();
					BGMManager.Get("2BGM5").Close();
					BGMManager.Close("2BGM5");
					SystemManager.TimeWait(4);
					yield return null;
					Common.WindowGeneric<int>.CloseB();
					yield return null;
					SystemWindowManager.CurtainCloseB();
					yield return null;
					Common.WindowGeneric<int>.FadeIn(1);
					yield return null;
					FlagManager.SetFlag(1, true);
				}
			}
			else if (FlagManager.GetValue(FlagValueID.SCENE) == 5 || FlagManager.GetValue(FlagValueID.SCENE) == 6)
			{
				SilverMenu.Menu.OperateDisableB();
				yield return null;
				SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, false);
				SystemManager.TimeWait(60);
				Common.WindowGeneric<int>.FadeOut(45);
				SystemManager.TimeWait(30);
				yield return null;
				FlagManager.SetFlag(1, true);
			}
		}
	}

	public IEnumerator EventC03_012()
	{
		// This runs only once both halves of value 14 are done in scene 2; otherwise it just
		// re-enables input.
		if (FlagManager.GetValue(FlagValueID.SCENE) == 2 && FlagManager.GetValue(14) == 3)
		{
			// The visual scene is shown as a pseudo-allocated panel at 120,100 with size 100x280,
			// and CHZU's face lock-on is confined to a 96x220 area inside it. Both settings are
			// undone after the talk.
			VisualSceneManager.SetAllocMode("Vis_Prc2_3_1", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			VisualSceneManager.SetXY("Vis_Prc2_3_1", 120, 100);
			VisualSceneManager.SetWH("Vis_Prc2_3_1", 100, 280);
			VisualSceneManager.SetFXPos("Vis_Prc2_3_1", FilmWindowBase.FX_POS.FX_NONE);
			VisualSceneManager.OpenB("Vis_Prc2_3_1");
			yield return null;
			FaceManager.SetLockOnX("CHZU", 2);
			FaceManager.SetLockOnY("CHZU", 2);
			FaceManager.SetLockOnW("CHZU", 96);
			FaceManager.SetLockOnH("CHZU", 220);
			FaceManager.SetLockOnFlag("CHZU", true);
			FaceManager.SetLockOnWindow("CHZU", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			// Value 9 counts talks. At 0, the three-line first talk plays, flag 4 is set and the
			// value becomes 1. At 1, 2 or 3, one line plays and the value advances by one. At 4 or
			// more, the same final line plays and 5 is stored, so every later talk repeats it.
			if (FlagManager.GetValue(9) == 0)
			{
				// The message window is forced to the left for the first two lines and returned to
				// auto placement for the third.
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
				MessageWindowManager.Speak("SRF_TZ_S2P02S03_0000");
				yield return null;
				MessageWindowManager.Speak("SRF_TZ_S2P02S03_0020");
				yield return null;
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
				MessageWindowManager.Speak("SRF_TZ_S2P02S03_0030");
				yield return null;
				FlagManager.SetFlag(4, true);
				FlagManager.SetValue(9, 1);
			}
			else if (FlagManager.GetValue(9) == 1)
			{
				MessageWindowManager.Speak("SRF_TZ_S2P02S03_0040");
				yield return null;
				FlagManager.SetValue(9, 2);
			}
			else if (FlagManager.GetValue(9) == 2)
			{
				MessageWindowManager.Speak("SRF_TZ_S2P02S03_0050");
				yield return null;
				FlagManager.SetValue(9, 3);
			}
			else if (FlagManager.GetValue(9) == 3)
			{
				MessageWindowManager.Speak("SRF_TZ_S2P02S03_0060");
				yield return null;
				FlagManager.SetValue(9, 4);
			}
			else if (FlagManager.GetValue(9) >= 5)
			{
				MessageWindowManager.Speak("SRF_TZ_S2P02S03_0070");
				yield return null;
				FlagManager.SetValue(9, 5);
			}
			else
			{
				MessageWindowManager.Speak("SRF_TZ_S2P02S03_0070");
				yield return null;
				FlagManager.SetValue(9, 5);
			}
			VisualSceneManager.CloseB("Vis_Prc2_3_1");
			yield return null;
			VisualSceneManager.SetFXPos("Vis_Prc2_3_1", FilmWindowBase.FX_POS.FX_AUTO);
			FaceManager.SetLockOnFlag("CHZU", false);
			VisualSceneManager.SetAllocMode("Vis_Prc2_3_1", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		}
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator TRANSIT()
	{
		SolneVik.Window3DGeneric<int>.CreateB("SPE_SPE_TYP_TRANSIT");
		yield return null;
		int cameraIndex = 0;
		string from = string.Empty;
		string to = string.Empty;
		int fromIndex = 0;
		int toIndex = 0;
		// transitionNo picks the camera track and the from/to model indices; cases 0–3 step up by
		// one model and cases 4–7 step down by one. Any other value leaves camera 0 and model
		// index 0 for both.
		switch (transitionNo)
		{
		case 0:
			cameraIndex = 0;
			from = "Tifón 1P";
			to = "Tifón 2P";
			fromIndex = 0;
			toIndex = 1;
			break;
		case 1:
			cameraIndex = 3;
			from = "Tifón 2P";
			to = "Tifón 3P";
			fromIndex = 1;
			toIndex = 2;
			break;
		case 2:
			cameraIndex = 2;
			from = "Tifón 3P";
			to = "Tifón 4P";
			fromIndex = 2;
			toIndex = 3;
			break;
		case 3:
			cameraIndex = 1;
			from = "Tifón 4P";
			to = "Tifón 5P";
			fromIndex = 3;
			toIndex = 4;
			break;
		case 4:
			cameraIndex = 4;
			from = "Tifón 2P";
			to = "Tifón 1P";
			fromIndex = 1;
			toIndex = 0;
			break;
		case 5:
			cameraIndex = 5;
			from = "Tifón 3P";
			to = "Tifón 2P";
			fromIndex = 2;
			toIndex = 1;
			break;
		case 6:
			cameraIndex = 6;
			from = "Tifón 4P";
			to = "Tifón 3P";
			fromIndex = 3;
			toIndex = 2;
			break;
		case 7:
			cameraIndex = 7;
			from = "Tifón 5P";
			to = "Tifón 4P";
			fromIndex = 4;
			toIndex = 3;
			break;
		}
		// All five models are first set to zero color and emission, so only the from/to pair
		// becomes visible as the loop recolors them.
		for (int i = 0; i < 5; i++)
		{
			SolneVik.Window3DGeneric<int>.GetModel(i).MotionSetModelEmissionColor(0, new Color32(0, 0, 0, 0));
			SolneVik.Window3DGeneric<int>.GetModel(i).MotionSetModelColor(0, new Color32(0, 0, 0, 0));
		}
		SolneVik.Window3DGeneric<int>.CameraPlay(cameraIndex, 0f);
		SolneVik.Window3DGeneric<int>.CameraSetAccelEnable(true);
		float accelSpeedRate = SilverSettings.PropMoveSpeed.GetAccelSpeed();
		Common.WindowGeneric<int>.FadeIn(30);
		float time = 0f;
		float timeMax = 6f;
		bool w_flg = false;
		bool w_flg2 = false;
		bool w_flg3 = false;
		SolneVik.StageModel fromModel = SolneVik.Window3DGeneric<int>.GetModel(fromIndex);
		SolneVik.StageModel toModel = SolneVik.Window3DGeneric<int>.GetModel(toIndex);
		// The loop runs for six units of scaled time in three color phases. Below 2, the from
		// model pulses red. From 2 to 3.5, both models pulse magenta. From 3.5 on, the from model
		// turns transparent blue while the to model pulses blue.
		while (time < timeMax)
		{
			if (time < 2f)
			{
				fromModel.MotionSetModelEmissionColor(0, new Color32(byte.MaxValue, 0, 0, byte.MaxValue));
				// PingPong(time*4, 1) is a triangle wave with a period of 0.5. At time 0.125 it
				// gives 0.5, which is alpha 96; alpha peaks at 192.
				fromModel.MotionSetModelColor(0, new Color32(byte.MaxValue, 0, 0, (byte)(Mathf.PingPong(time * 4f, 1f) * 192f)));
			}
			else if (time < 3.5f)
			{
				fromModel.MotionSetModelEmissionColor(0, new Color32(byte.MaxValue, 0, byte.MaxValue, byte.MaxValue));
				fromModel.MotionSetModelColor(0, new Color32(byte.MaxValue, 0, byte.MaxValue, (byte)(Mathf.PingPong(time * 4f, 1f) * 192f)));
				toModel.MotionSetModelEmissionColor(0, new Color32(byte.MaxValue, 0, byte.MaxValue, byte.MaxValue));
				toModel.MotionSetModelColor(0, new Color32(byte.MaxValue, 0, byte.MaxValue, (byte)(Mathf.PingPong(time * 4f, 1f) * 192f)));
			}
			else
			{
				fromModel.MotionSetModelEmissionColor(0, new Color32(0, 0, byte.MaxValue, byte.MaxValue));
				fromModel.MotionSetModelColor(0, new Color32(0, 0, byte.MaxValue, 0));
				toModel.MotionSetModelEmissionColor(0, new Color32(0, 0, byte.MaxValue, byte.MaxValue));
				toModel.MotionSetModelColor(0, new Color32(0, 0, byte.MaxValue, (byte)(Mathf.PingPong(time * 4f, 1f) * 192f)));
			}
			// Each one-shot flag fires its action on the first frame past its threshold: the from
			// caption at 0.5, the to caption at 3, and the fade-out at 5. If acceleration pushes
			// time past several thresholds in one frame, each of them still fires.
			if (!w_flg && time >= 0.5f)
			{
				w_flg = true;
				JimakuManager.CenterDraw(@from, 1f);
			}
			if (!w_flg2 && time >= 3f)
			{
				w_flg2 = true;
				JimakuManager.CenterDraw(to, 4f);
			}
			if (!w_flg3 && time >= 5f)
			{
				w_flg3 = true;
				Common.WindowGeneric<int>.FadeOut(30);
			}
			yield return null;
			// Holding Submit scales the step by accelSpeedRate; for example, a deltaTime of 0.016
			// at rate 3 adds 0.048.
			time += Time.deltaTime * ((!SilverInput.GetButton("Submit")) ? 1f : accelSpeedRate);
		}
		// After the timer ends, the coroutine waits for the camera track to finish before
		// disabling acceleration and destroying the stage.
		while (SolneVik.Window3DGeneric<int>.IsCameraMove())
		{
			yield return null;
		}
		SolneVik.Window3DGeneric<int>.CameraSetAccelEnable(false);
		SolneVik.Window3DGeneric<int>.Destroy("SPE_SPE_TYP_TRANSIT");
		yield return null;
	}
}
