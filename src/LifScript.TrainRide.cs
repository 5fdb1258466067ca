/*
 * Runs a scene script as coroutines whose branch is picked by flag 31. Each branch first moves the
 * flag on (0→1, 3→4, 6→7) so it cannot run twice. The first branch plays a camera move that hides
 * LIF_SC_ROKA and shows LIF_SC_ODORIBA. The second plays a seven-image slideshow in VS15A before
 * the same move. The third plays the VS15B slideshow, then a long platform sequence that runs
 * TrainTask in parallel. The two coroutines stay in step through flag 30 and script block 114.
 * YureScenePlay stands alone and counts flags 23 to 25 down.
 */
using System.Collections;
using UnityEngine;
using Common;
using SolneVik;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Main scene coroutine. It does nothing unless the camera move option reads 0 and flag 31
	/// holds 0, 3 or 6. Any other flag value falls through with no effect.
	/// </summary>
	private IEnumerator ScriptTask()
	{
		if (Window3DGeneric<int>.CameraGetMoveOption() == 0)
		{
			if (FlagManager.GetValue(31) == 0)
			{
				// Setting the flag before the first yield means a second entry to ScriptTask
				// during this sequence finds 1 and skips it.
				FlagManager.SetValue(31, 1);
				BGMManager.Get("5BGM2").BGM_Play();
				SilverMenu.Menu.OperateDisableB(null);
				// A camera move already in progress is allowed to finish before models are swapped
				// and a new move is queued, so the two moves never overlap.
				while (Window3DGeneric<int>.IsCameraMove())
				{
					yield return null;
				}

                // Hides the LIF_SC_ROKA model and shows LIF_SC_ODORIBA, then sets viewpoint and
                // north direction to 2 before moving forward. The later branch repeats the same
                // five steps.
                Window3DGeneric<int>.Visible("LIF_SC_ROKA", 0);
				Window3DGeneric<int>.Visible("LIF_SC_ODORIBA", 1);
				Window3DGeneric<int>.CameraSetViewPoint(0, 2);
				SilverMenu.Menu.SetNorthDir(2);
				Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
				while (Window3DGeneric<int>.IsCameraMove())
				{
					yield return null;
				}
				SilverMenu.Menu.OperateEnableB(null);
			}
			else if (FlagManager.GetValue(31) == 3)
			{
				// Moves flag 31 from 3 to 4 first, then disables B-side operation until the
				// closing OperateEnableB call.
				FlagManager.SetValue(31, 4);
				SilverMenu.Menu.OperateDisableB(null);
				// num is the fade length and num2 the hold time, both passed as SystemManager wait
				// or fade units. Each image fades in over 60 and then holds for 120 before the
				// next fade-out.
				int num = 60;
				int num2 = 120;
				// Window B is narrowed to 144x240 and the allocation order changed only while the
				// slideshow plays. Both are put back to 288x232 and UL_DR_UR_DL once it closes.
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR);
				WindowGeneric<int>.SizeB(144, 240);
				VisualSceneManager.Create("VS15A");
				VisualSceneManager.FlushIn("VS15A", num, true);
				VisualSceneManager.Open("VS15A");
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15A", num, true);
				// The pattern FadeOut, SetAnimation(0, n), FlushIn, wait repeats for n = 1 to 6.
				// With the opening image, the slideshow shows seven frames.
				VisualSceneManager.SetAnimation("VS15A", 0, 1);
				VisualSceneManager.FlushIn("VS15A", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15A", num, true);
				VisualSceneManager.SetAnimation("VS15A", 0, 2);
				VisualSceneManager.FlushIn("VS15A", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15A", num, true);
				VisualSceneManager.SetAnimation("VS15A", 0, 3);
				VisualSceneManager.FlushIn("VS15A", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15A", num, true);
				VisualSceneManager.SetAnimation("VS15A", 0, 4);
				VisualSceneManager.FlushIn("VS15A", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15A", num, true);
				VisualSceneManager.SetAnimation("VS15A", 0, 5);
				VisualSceneManager.FlushIn("VS15A", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15A", num, true);
				VisualSceneManager.SetAnimation("VS15A", 0, 6);
				VisualSceneManager.FlushIn("VS15A", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15A", num, true);
				// Close comes before Destroy so the scene is taken off screen before its resources
				// are released.
				VisualSceneManager.Close("VS15A");
				WindowGeneric<int>.SizeB(288, 232);
				VisualSceneManager.Destroy("VS15A");
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				while (Window3DGeneric<int>.IsCameraMove())
				{
					yield return null;
				}
        
                Window3DGeneric<int>.Visible("LIF_SC_ROKA", 0);
				Window3DGeneric<int>.Visible("LIF_SC_ODORIBA", 1);
				Window3DGeneric<int>.CameraSetViewPoint(0, 2);
				SilverMenu.Menu.SetNorthDir(2);
				Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
				while (Window3DGeneric<int>.IsCameraMove())
				{
					yield return null;
				}
				SilverMenu.Menu.OperateEnableB(null);
			}
			else if (FlagManager.GetValue(31) == 6)
			{
				// Same slideshow as the 3 branch, played on VS15B. The platform sequence follows
				// it.
				FlagManager.SetValue(31, 7);
				SilverMenu.Menu.OperateDisableB(null);
                int num = 60;
				int num2 = 120;
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR);
				WindowGeneric<int>.SizeB(144, 240);
				VisualSceneManager.Create("VS15B");
				VisualSceneManager.FlushIn("VS15B", num, true);
				VisualSceneManager.Open("VS15B");
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15B", num, true);
				VisualSceneManager.SetAnimation("VS15B", 0, 1);
				VisualSceneManager.FlushIn("VS15B", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15B", num, true);
				VisualSceneManager.SetAnimation("VS15B", 0, 2);
				VisualSceneManager.FlushIn("VS15B", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15B", num, true);
				VisualSceneManager.SetAnimation("VS15B", 0, 3);
				VisualSceneManager.FlushIn("VS15B", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15B", num, true);
				VisualSceneManager.SetAnimation("VS15B", 0, 4);
				VisualSceneManager.FlushIn("VS15B", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15B", num, true);
				VisualSceneManager.SetAnimation("VS15B", 0, 5);
				VisualSceneManager.FlushIn("VS15B", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15B", num, true);
				VisualSceneManager.SetAnimation("VS15B", 0, 6);
				VisualSceneManager.FlushIn("VS15B", num, true);
				yield return SystemManager.TimeWait(num2);
				VisualSceneManager.FadeOut("VS15B", num, true);
				VisualSceneManager.Close("VS15B");
				WindowGeneric<int>.SizeB(288, 232);
				VisualSceneManager.Destroy("VS15B");
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				while (Window3DGeneric<int>.IsCameraMove())
				{
					yield return null;
				}
                // After the platform model is shown, ROKA, ESKA and ODORIBA are destroyed. No
                // branch of this script uses them again.
                Window3DGeneric<int>.Visible("LIF_SC_ROKA", 0);
				Window3DGeneric<int>.Visible("LIF_SC_PLATHOME", 1);
				Window3DGeneric<int>.MotionSetModelFlag(1, 0, false);
				Window3DGeneric<int>.CameraSetViewPoint(1, 3);
				Window3DGeneric<int>.CameraSetField(819);
				Window3DGeneric<int>.Destroy("LIF_SC_ROKA");
				Window3DGeneric<int>.Destroy("LIF_SC_ESKA");
				Window3DGeneric<int>.Destroy("LIF_SC_ODORIBA");
				yield return SystemManager.TimeWait(60);
				Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
				while (Window3DGeneric<int>.IsCameraMove())
				{
					yield return null;
				}
				BGMManager.Get("5BGM2").Decrescendo(180, 64);
				SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_UNDERGROUND", "S_PLATFORM");
				yield return SystemManager.TimeWait(30);
				Window3DGeneric<int>.MotionSetModelFlag(0, 0, false);
				Window3DGeneric<int>.MotionSetModelFlag(1, 0, true);
				Window3DGeneric<int>.CameraPlay(10, 0f);
				yield return SystemManager.TimeWait(30);
				JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S5_2_3C", "S5_2_4C", false);
				yield return SystemManager.TimeWait(440);
				Window3DGeneric<int>.CameraSetViewPoint(0, 3);
				Window3DGeneric<int>.CameraSetField(819);
				Window3DGeneric<int>.MotionSetModelFlag(0, 0, true);
				Window3DGeneric<int>.MotionSetModelFlag(1, 0, false);
				yield return SystemManager.TimeWait(150);
				Window3DGeneric<int>.OpenObstacle(1);
				yield return SystemManager.TimeWait(120);
				// Flag 3 serves as the zoom counter. The field steps 819, 813, …, 303 (87 values).
				// Then 297 fails the test, so the last field applied is 303.
				FlagManager.SetValue(3, 819);
                while (FlagManager.GetValue(3) > 300)
				{
					Window3DGeneric<int>.CameraSetField(FlagManager.GetValue(3));
					FlagManager.SetValue(3, FlagManager.GetValue(3) - 6);
					yield return SystemManager.TimeWait(1);
				}
				yield return SystemManager.TimeWait(30);
				// Locks the MORIKAWA face onto a 64x173 region at x 62 of the visual window. The
				// lock stays until the gunshot below turns it off.
				FaceManager.SetLockOnWindow("MORIKAWA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
				FaceManager.SetLockOnX("MORIKAWA", 62);
				FaceManager.SetLockOnY("MORIKAWA", 0);
				FaceManager.SetLockOnW("MORIKAWA", 64);
				FaceManager.SetLockOnH("MORIKAWA", 173);
				FaceManager.SetLockOnFlag("MORIKAWA", true);
				// VS15 is created and given animation 1 before it opens. Opening is then delayed
				// 60 units after creation.
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
				WindowGeneric<int>.SizeB(150, 256);
				VisualSceneManager.Create("VS15");
				VisualSceneManager.WindowAdjustTexSize("VS15", 1);
				VisualSceneManager.SetAnimation("VS15", 0, 1);
				yield return SystemManager.TimeWait(60);
				VisualSceneManager.OpenB("VS15");
				yield return SystemManager.TimeWait(60);
				yield return SystemManager.TimeWait(30);
				Window3DGeneric<int>.CloseObstacle(1);
				SoundPlayer.PlayOnceSE("SE_ELEVETORDOORCLOSE", 1f, 1f);
				yield return SystemManager.TimeWait(90);
				MessageWindowManager.Speak("SRF_MR_S05P05S02_0000");
				MessageWindowManager.Speak("SRF_MR_S05P05S02_0010");
				WindowGeneric<int>.CloseB();
				Window3DGeneric<int>.CameraSetField(820);
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
				MessageWindowManager.Speak("SRF_MR_S05P05S02_0020");
				yield return SystemManager.TimeWait(60);
				// VS15 is closed here but not destroyed. It is reopened with OpenIM after the
				// train approach loop.
				VisualSceneManager.CloseIM("VS15");
				BGMManager.Get("5BGM2").FadeOut(60, 64);
				WindowGeneric<int>.SetXY(16, 56);
				WindowGeneric<int>.SetWH(288, 232);
				Window3DGeneric<int>.CameraPlay(7, 0f);
				Window3DGeneric<int>.CameraPause(true);
				Window3DGeneric<int>.MotionSetModelFlag(0, 0, false);
				Window3DGeneric<int>.MotionSetModelFlag(1, 0, true);
				WindowGeneric<int>.OpenIM();
				FlagManager.SetValue(0, 1);
				SoundPlayer.PlayLoopSE("SE_TRAINRUN", 0f, 1f);
				SoundPlayer.VolumeFadeSE("SE_TRAINRUN", 0, 32, 500);
				// Post-decrement, so the field is set to 1150, 1149, … 851 over 300 one-unit
				// waits. It is left at 851 until the reset to 819 below.
				int field = 1150;
int num3 = 0;
				while (num3 < 300)
				{
					Window3DGeneric<int>.CameraSetField(field--);
					yield return SystemManager.TimeWait(1);
					num3++;
				}
				WindowGeneric<int>.CloseIM();
				Window3DGeneric<int>.CameraSetViewPoint(0, 3);
				Window3DGeneric<int>.CameraSetField(819);
				BGMManager.Get("5BGM2").Stop();
				BGMManager.Get("5BGM2").Close();
				BGMManager.Close("5BGM2");
				VisualSceneManager.OpenIM("VS15");
				// Only this Speak has its result yielded. TrainTask therefore starts only after
				// this coroutine resumes from that yield.
				yield return MessageWindowManager.Speak("SRF_MR_S05P05S02_0030");
				// TrainTask runs alongside this coroutine. Flag 30 is set to 1 next, so TrainTask
				// will wait in its final loop until the clear below.
				StartCoroutine(TrainTask());
				WindowGeneric<int>.Open();
				FlagManager.SetValue(30, 1);
				FlagManager.SetValue(0, 0);
				yield return SystemManager.TimeWait(10);
				MessageWindowManager.KeepOpen(true);
				WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
				MessageWindowManager.Speak("SRF_MR_S05P05S02_0040");
				yield return SystemManager.TimeWait(60);
				MessageWindowManager.KeepOpen(false);
				WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
				yield return SystemManager.TimeWait(80);
				SoundPlayer.PlayOnceSE("XA_JYU_KOLT45ACP", 1f, 1f);
				yield return SystemManager.TimeWait(10);
				VisualSceneManager.FlushOut("VS15", 1, true);
				VisualSceneManager.CloseB("VS15");
				FaceManager.SetLockOnFlag("MORIKAWA", false);
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				WindowGeneric<int>.SetWH(288, 232);
				// Waits for the gunshot effect to stop playing before changing location and
				// releasing TrainTask.
				while (SoundPlayer.IsPlaySE("XA_JYU_KOLT45ACP"))
				{
					yield return null;
				}
				SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_UNDERGROUND", "S_COACH");
				// Clearing flag 30 and calling SetBlock(true, 114) happen with no yield between
				// them. TrainTask can only resume at a yield, so its SetBlock(false, 114) always
				// comes after this call, whenever TrainTask reaches its flag loop.
				FlagManager.SetValue(30, 0);
				ScriptManager.SetBlock(true, 114);
				JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S5_3_3A", "S5_3_4A", true);
				yield return SystemManager.TimeWait(60);
				Window3DGeneric<int>.MotionSetModelFlag(0, 0, true);
				Window3DGeneric<int>.MotionSetModelFlag(1, 0, false);
				Window3DGeneric<int>.CameraSetViewPoint(0, 3);
				Window3DGeneric<int>.CameraSetField(819);
				yield return SystemManager.TimeWait(60);
				Window3DGeneric<int>.OpenObstacle(2);
				yield return SystemManager.TimeWait(120);
				// Fades out the idling loop that TrainTask started in place of SE_TRAINRUN.
				SoundPlayer.VolumeFadeSE("SE_TARAINSTOP_IDOLING", 96, 0, 60);
				yield return SystemManager.TimeWait(60);
				BGMManager.Create("5BGM7");
				BGMManager.Get("5BGM7").Open();
				BGMManager.Get("5BGM7").BGM_Play();
				yield return SystemManager.TimeWait(180);
				yield return SystemManager.TimeWait(30);
				Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, true);
				while (Window3DGeneric<int>.IsCameraMove())
				{
					yield return null;
				}
				Window3DGeneric<int>.CloseObstacle(2);
				// Hands control to script function 57 once the final forward move has finished and
				// obstacle 2 is closed.
				ScriptManager.ExecFunc(57);
			}
		}
	}

	/// <summary>
	/// Runs the train animation on frame-time timers, using Time.deltaTime. Phases are approach,
	/// braking, a shift of model 0, and a one-second settle. It then swaps in the idling sound and
	/// waits for ScriptTask to clear flag 30.
	/// </summary>
	private IEnumerator TrainTask()
	{
		SoundPlayer.VolumeFadeSE("SE_TRAINRUN", 32, 64, 120);
		Window3DGeneric<int>.CameraPlay(7, 0f);
		Window3DGeneric<int>.CameraPause(false);
		Window3DGeneric<int>.SetFrame(100);
		// num, num2, num5 and num6 are separate elapsed-time accumulators in seconds, one per
		// phase.
		float num = 0f;
		float num2 = 0f;
		bool flag = false;
		int num3 = 650;
		int num4 = 0;
		// num2 is never reset inside the outer loop. The timed approach therefore happens on the
		// first pass, and the later passes find the inner condition already false.
		while (num4 < 190)
		{
			// Approach lasts about 3.1667 s. At that point num2 * 60 reaches 190, so the field
			// falls from 650 to about 460.
			while (num2 < 3.1666667f)
			{
				// flag lets the louder fade, 64 to 127, start only once, at the 2-second mark.
				if (num2 >= 2f && flag == false)
				{
					flag = true;
					SoundPlayer.VolumeFadeSE("SE_TRAINRUN", 64, 127, 70);
				}
				Window3DGeneric<int>.CameraSetField(num3 - (int)(num2 * 60f));
				// Model 1 slides on z from -150 to -70 in proportion to elapsed approach time.
				// Halfway through, at about 1.58 s, it is at -110.
				Window3DGeneric<int>.MotionSetModelPos(1, 1, 0f, 0f, Mathf.Lerp(-150f, -70f, num2 / 3.1666667f));
				yield return null;
				num2 += Time.deltaTime;
			}
			num4++;
		}
		// Switches to camera clip 8 and starts lowering the run sound's pitch for the braking
		// phase.
		Window3DGeneric<int>.CameraPlay(8, 0f);
		SoundPlayer.PitchFadeSE("SE_TRAINRUN", 60, 20, 240);
		yield return null;
		while (num < 4f)
		{
			// Eases z from -70 toward 0 with a squared falloff divided by 4.2 rather than 4. At
			// num = 2 the factor is about 0.27, giving about -19. At num = 4 it is about 0.0023,
			// giving about -0.16, so the model stops just short of 0.
			Window3DGeneric<int>.MotionSetModelPos(1, 1, 0f, 0f, Mathf.Lerp(0f, -70f, (1f - num / 4.2f) * (1f - num / 4.2f)));
			yield return null;
			num += Time.deltaTime;
		}
		SoundPlayer.PitchFadeSE("SE_TRAINRUN", 10, 5, 240);
		Window3DGeneric<int>.CameraSetViewPoint(0, 3);
		Window3DGeneric<int>.CameraSetField(819);
		// Shows model 0 and hides model 1 for the shot where model 0 slides from z -5 to 0 over 4
		// s.
		Window3DGeneric<int>.MotionSetModelFlag(0, 0, true);
		Window3DGeneric<int>.MotionSetModelFlag(1, 0, false);
		Window3DGeneric<int>.MotionSetModelFlag(0, 1, true);
		float num5 = 0f;
		while (num5 < 4f)
		{
			Window3DGeneric<int>.MotionSetModelPos(0, 1, 0f, 0f, Mathf.Lerp(-5f, 0f, num5 / 4f));
			yield return null;
			num5 += Time.deltaTime;
		}
		SoundPlayer.PitchFadeSE("SE_TRAINRUN", 5, 0, 240);
		Window3DGeneric<int>.CameraPlay(9, 0f);
		Window3DGeneric<int>.MotionSetModelFlag(0, 0, false);
		Window3DGeneric<int>.MotionSetModelFlag(1, 0, true);
		// Places model 1 at z 10 for camera clip 9 before the one-second settle.
		Window3DGeneric<int>.MotionSetModelPos(1, 1, 0f, 0f, 10f);
		float num6 = 0f;
		while (num6 < 1f)
		{
			yield return null;
			num6 += Time.deltaTime;
		}
		SoundPlayer.StopSE("SE_TRAINRUN");
		// Replaces the running sound with the idling loop. ScriptTask later fades this loop to 0.
		SoundPlayer.PlayLoopSE("SE_TARAINSTOP_IDOLING", 0.7559055f, 1f);
		// Spins until ScriptTask clears flag 30 after the gunshot. If the flag is already 0 on
		// arrival, it releases block 114 at once.
		while (FlagManager.GetValue(30) == 1)
		{
			yield return null;
		}
		ScriptManager.SetBlock(false, 114);
		yield break;
	}

	/// <summary>
	/// Sets flags 23, 24 and 25 to 255 and lowers all three by 4 each frame. After 63 frames they
	/// hold 3. The 64th frame takes them to -1, which ends the loop.
	/// </summary>
	private IEnumerator YureScenePlay()
	{
		FlagManager.SetValue(23, 255);
		FlagManager.SetValue(24, 255);
		FlagManager.SetValue(25, 255);
		while (FlagManager.GetValue(23) > 0)
		{
			FlagManager.SetValue(23, FlagManager.GetValue(23) - 4);
			FlagManager.SetValue(24, FlagManager.GetValue(24) - 4);
			FlagManager.SetValue(25, FlagManager.GetValue(25) - 4);
			yield return null;
		}
		yield break;
	}
}
