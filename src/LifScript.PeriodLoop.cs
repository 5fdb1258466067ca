/*
 * Plays one scripted scene as a coroutine. It sets the location, starts background music and
 * creates the visual scenes VS16 and VS17. It then shows VS16 while three lines are spoken, plays
 * two shot sounds with flashes on both scenes, and reopens VS16 for an animation. Afterwards it
 * tears down every window, face lock and sound it set up, fades the screen and calls ExecFunc(59).
 * Each yield return null suspends the sequence so its caller can resume it on a later step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Window3DInfo = SolneVik.Window3DGeneric<int>;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// The steps run strictly in order and the sequence finishes after ExecFunc(59) with yield
	/// break.
	/// </summary>
	public IEnumerator Run()
	{
		// Four location keys are set here; near the end all four are replaced with NO_LOCINFO.
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAC4", "S_UNDERGROUND", "S_PERIOD");
		BGMManager.Create("5BGMR");
		BGMManager.Get("5BGMR").Open();
		BGMManager.Get("5BGMR").BGM_Play();
		VisualSceneManager.Create("VS16");
		VisualSceneManager.Create("VS17");
		SystemManager.TimeWait(60);
		yield return null;
		// This reallocation order stays in force for the whole scene and is swapped for the
		// UL_DR_UR_DL order during teardown.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL);
		Window3DInfo.CloseB();
		yield return null;
		// The lock region and window for HACHISUKA are set before the flag turns the lock on, and
		// the lock is turned off after the three spoken lines.
		FaceManager.SetLockOnWindow("HACHISUKA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("HACHISUKA", 40);
		FaceManager.SetLockOnY("HACHISUKA", 15);
		FaceManager.SetLockOnW("HACHISUKA", 53);
		FaceManager.SetLockOnH("HACHISUKA", 99);
		FaceManager.SetLockOnFlag("HACHISUKA", true);
		// Allocation mode, position and effect side are set before OpenB, so VS16 opens with them
		// already in place.
		VisualSceneManager.SetAllocMode("VS16", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY("VS16", 184, 56);
		VisualSceneManager.SetFXPos("VS16", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS16");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S05P05S04_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S05P05S04_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TZ_S05P05S04_0020");
		yield return null;
		FaceManager.SetLockOnFlag("HACHISUKA", false);
		SystemManager.TimeWait(60);
		yield return null;
		VisualSceneManager.SetAllocMode("VS17", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY("VS17", 16, 56);
		SoundPlayer.PlayOnceSE("XA_JYU_9MM", 1f, 1f);
		SystemManager.TimeWait(3);
		yield return null;
		FlagManager.SetValue(FlagManager.SYS.SYS_0023, 255);
		FlagManager.SetValue(FlagManager.SYS.SYS_0024, 255);
		FlagManager.SetValue(FlagManager.SYS.SYS_0025, 255);
		VisualSceneManager.FlushIn("VS16", 64, false);
		VisualSceneManager.FlushIn("VS17", 64, false);
		VisualSceneManager.OpenIM("VS17");
		BGMManager.Get("5BGMR").BGM_Stop();
		FlagManager.SetValue(FlagManager.SYS.SYS_0026, 0);
		SystemManager.TimeWait(8);
		yield return null;
		VisualSceneManager.Close("VS16");
		yield return null;
		VisualSceneManager.SetFXPos("VS16", FilmWindowBase.FX_POS.FX_AUTO);
		// Polls once per resume until the first shot sound stops, so the following wait starts
		// only after it ends.
		while (SoundPlayer.IsPlaySE("XA_JYU_9MM"))
		{
			yield return null;
		}
		SystemManager.TimeWait(60);
		yield return null;
		SoundPlayer.PlayOnceSE("XA_JYU_9MM", 1f, 1f);
		SystemManager.TimeWait(3);
		yield return null;
		// Unlike the earlier VS17 FlushIn call, this one passes true.
		VisualSceneManager.FlushIn("VS17", 64, true);
		yield return null;
		while (SoundPlayer.IsPlaySE("XA_JYU_9MM"))
		{
			yield return null;
		}
		SystemManager.TimeWait(60);
		yield return null;
		VisualSceneManager.Close("VS17");
		yield return null;
		// Once VS17 is closed, its allocation mode goes back from pseudo to enable.
		VisualSceneManager.SetAllocMode("VS17", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		SystemManager.TimeWait(120);
		yield return null;
		SoundPlayer.PlayOnceSE("XA_RINCH02", 0.62992126f, 1f);
		SystemManager.TimeWait(20);
		yield return null;
		// Texture size and animation are set before VS16 reopens, so the reopened window shows
		// them.
		VisualSceneManager.WindowAdjustTexSize("VS16", 1);
		VisualSceneManager.SetAnimation("VS16", 0, 1);
		VisualSceneManager.SetFXPos("VS16", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS16");
		yield return null;
		SystemManager.TimeWait(300);
		yield return null;
		VisualSceneManager.CloseB("VS16");
		yield return null;
		VisualSceneManager.SetFXPos("VS16", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS16", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		FaceManager.SetLockOnFlag("SAKURA", false);
		MessageWindowManager.Speak("SRF_SK_S05P05S04_0000");
		yield return null;
		// Teardown waits until XA_RINCH02 has finished.
		while (SoundPlayer.IsPlaySE("XA_RINCH02"))
		{
			yield return null;
		}
		FaceContact.FaceRelease("HACHISUKA");
		FaceContact.FaceRelease("SAKURA");
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_LOOP2");
		VisualSceneManager.Destroy("VS16");
		VisualSceneManager.Destroy("VS17");
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		BGMManager.Get("5BGMR").Stop();
		BGMManager.Get("5BGMR").Close();
		// The music is stopped and closed through its instance, then closed again by name.
		BGMManager.Close("5BGMR");
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		ScriptManager.ExecFunc(59);
		yield return null;
		yield break;
	}
}
