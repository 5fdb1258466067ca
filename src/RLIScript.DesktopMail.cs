/*
 * Plays one chapter's scripted scenes as coroutines, each a fixed run of calls to message, window,
 * sound and desktop managers, with a yield after every step that must settle before the next.
 * RLI_001 plays an opening in one 3D window and then sets up a room window, and RLI_001_2 runs the
 * desktop mail stretch. RLI_001_3 shows a short scene and tears down the room, and RLI_002 plays
 * the car window; 001_3 and 002 then hand off through ScriptManager.ExecFunc. Each routine first
 * writes its own scene value to slot 0, and flag 0 decides whether the mail log routines give mail
 * control back. Music is created in one routine and fetched by name in later ones, so they must
 * run in order: U1BGMP and U1BGMM6 come from RLI_001, and U1BGM3 comes from RLI_001_3.
 */
using UnityEngine;
using Common;
using SolneVik;
using System.Collections;

[RequireComponent(typeof(Field3D))]
public partial class RLIScript : MonoBehaviour, ISilverChapter
{
	// The names the scene routines give to the chapter's slots (FlagManager.Init(1, 21)): the scene
	// value (R5_SCENE_FLAG, value 0) and the flag held while the player may use the mail
	// (MAIL_SOUSA_FLAG, flag 0).
	static class FLAG_ADR
	{
		public const int FLAG_ADR_00 = RLIConst.R5_SCENE_FLAG;
		public const int FLAG_ADR_TK = RLIConst.MAIL_SOUSA_FLAG;
	}

	/// <summary>
	/// Nested under the same name, so every FlagManager call in RLIScript resolves to this
	/// subclass; it adds only an ID table that hides the base one, mapping SCENA and IREQ to the
	/// same constants as FLAG_ADR.
	/// </summary>
	class FlagManager : global::FlagManager
	{
		public new static class ID
		{
			public const int SCENA = RLIConst.R5_SCENE_FLAG;
			public const int IREQ = RLIConst.MAIL_SOUSA_FLAG;
		}
	}

	//便意・視点変更が起こらないメール受信時の処理
	private IEnumerator MailReceiveNo()
	{
		// The only receive handler that does not call RMailOperateEnableB, so mail operation is
		// not reopened after its two lines.
		MessageWindowManager.Speak("MAIL_0030");
		yield return null;
		MessageWindowManager.Speak("MAIL_0031");
		yield return null;
		yield return null;
	}

	//便意・視点変更が起こる 戻された
	private IEnumerator MailReceiveReturned()
	{
		MessageWindowManager.Speak("SMAIL_0080");
		yield return null;
		// Gives mail operation back to the player once the line has been spoken; the other
		// handlers here end the same way.
		DesktopManager.RMailOperateEnableB();
		yield return null;
	}

	//便意・視点変更が起こる 無視
	private IEnumerator MailReceiveIgnore()
	{
		MessageWindowManager.Speak("SMAIL_0090");
		yield return null;
		DesktopManager.RMailOperateEnableB();
		yield return null;
	}

	//便意・視点変更が起こる 最後まで行く
	private IEnumerator MailReceiveLast()
	{
		// Passes two further message keys along with the first one.
		MessageWindowManager.Speak("SMAIL_0100", new string[]
		{
			"SMAIL_0101",
			"SMAIL_0102"
		});
		yield return null;
		DesktopManager.RMailOperateEnableB();
		yield return null;
	}

	//便意・視点変更が起こる この時初めて２通のメールを受けた
	private IEnumerator MailReceiveDouble()
	{
		MessageWindowManager.Speak("SMAIL_0010");
		yield return null;
		DesktopManager.RMailOperateEnableB();
		yield return null;
	}

	//デスクトップLOG==========================================
	//2begin:便意おさまる
	private IEnumerator DeskfLog_2begin()
	{
		MessageWindowManager.Speak("SMAIL_0020", new string[]
		{
			"SMAIL_0021"
		});
		yield return null;
		// Flag 0 is true only while RLI_001_2 sits in its RMailOperateEnableB step, so this
		// routine reopens mail control only during that stretch; otherwise it just speaks and
		// ends.
		if (FlagManager.GetFlag(0))
		{
			DesktopManager.RMailOperateEnableB();
			yield return null;
		}
		yield return null;
	}

	private IEnumerator DeskfLog_2next()
	{
		MessageWindowManager.Speak("SMAIL_0030");
		yield return null;
		DesktopManager.RMailOperateEnableB();
		yield return null;
	}

	//2mid:めんどくさい!
	private IEnumerator DeskfLog_2mid()
	{
		MessageWindowManager.Speak("SMAIL_0040", new string[]
		{
			"SMAIL_0041"
		});
		yield return null;
		if (FlagManager.GetFlag(0))
		{
			DesktopManager.RMailOperateEnableB();
			yield return null;
		}
		yield return null;
	}

	//2end:便意おさまる
	private IEnumerator DeskfLog_2end()
	{
		MessageWindowManager.Speak("SMAIL_0050", new string[]
		{
			"SMAIL_0051"
		});
		yield return null;
		DesktopManager.RMailOperateEnableB();
		yield return null;
	}

	//2last:おわら・・!
	private IEnumerator DeskfLog_2last()
	{
		MessageWindowManager.Speak("SMAIL_0060", new string[]
		{
			"SMAIL_0061"
		});
		yield return null;
		if (FlagManager.GetFlag(0))
		{
			DesktopManager.RMailOperateEnableB();
			yield return null;
		}
		yield return null;
	}

	//3end:大丈夫かな・・
	private IEnumerator DeskfLog_3end()
	{
		MessageWindowManager.Speak("SMAIL_0070");
		yield return null;
		DesktopManager.RMailOperateEnableB();
		yield return null;
	}
	//=========================================================

	public IEnumerator RLI_001()
	{
		SystemWindowManager.ScreenFadeInIM();
		// Scene value 11; the later routines write 112, 113 and 12 in turn.
		FlagManager.SetValue(0, 11);
		BGMManager.Create("U1BGMP");
		BGMManager.Get("U1BGMP").Open();
		Window3D.CreateB("RLI_U_PSYCO");
		yield return null;
		// The window size is set before OpenB and again at a later step, so both openings use 288
		// by 232.
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		SystemManager.TimeWait(1);
		yield return null;
		Window3D.CameraPlay(1, 0f);
		BGMManager.Create("U1BGMM6");
		BGMManager.Get("U1BGMM6").Open();
		WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("JIMAKU106_1", "JIMAKU106_2", "JIMAKU106_3", "JIMAKU_NODISP", false);
		BGMManager.Get("U1BGMM6").BGM_FadeIn(750, 127);
		SystemManager.TimeWait(140);
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		Window3D.CameraPlay(0, 0f);
		// Waits for the camera move and then the subtitles to end, so closing the window does not
		// cut either short.
		while (Window3D.IsCameraMove())
		{
			yield return null;
		}
		while (JimakuManager.CheckJimaku())
		{
			yield return null;
		}
		WindowGeneric<int>.CloseB();
		yield return null;
		// Destroyed only after CloseB has yielded, so the window is closed before it goes.
		Window3D.Destroy("RLI_U_PSYCO");
		yield return null;
		VisualSceneManager.Create("VS_01");
		Window3D.CreateB("RLI_U_TKO_ROOM2");
		yield return null;
		// Both parts 0 and 1 of the room window are made visible before it opens.
		Window3D.CameraSetField(1024);
		Window3D.Visible("RLI_U_TKO_ROOM2", 0);
		Window3D.Visible("RLI_U_TKO_ROOM2", 1);
		WindowGeneric<int>.OpenB();
		yield return null;
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("ADR_24W", "ADR_AD4", "ADR_301", "ADR_401");
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU200_3", "JIMAKU_NODISP", true);
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_ZIPPO", 1f, 1f);
		VisualSceneManager.OpenB("VS_01");
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1f, 1f);
		SystemManager.TimeWait(60);
		yield return null;
		VisualSceneManager.CloseB("VS_01");
		yield return null;
		VisualSceneManager.Destroy("VS_01");
		// Gives the menu back to the player; RLI_001_2 takes it away again at its start.
		SilverMenu.Menu.OperateEnable(null);
		yield return null;
		yield break;
	}

	public IEnumerator RLI_001_2()
	{
		FlagManager.SetValue(0, 112);

		//==再便意

		FlagManager.SetValue(3, 1);
		// Slots 3 through 7 all take 1 together with slot 0 taking 112.
		FlagManager.SetValue(4, 1);
		FlagManager.SetValue(5, 1);
		FlagManager.SetValue(6, 1);
		FlagManager.SetValue(7, 1);
		// The menu stays disabled for the whole desktop stretch until OperateEnable at its end.
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_WAKE_UP", 1f, 1f);
		BGMManager.Get("U1BGMM6").Stop();
		WindowGeneric<int>.CloseB();
		yield return null;
		// The surface window is enlarged for the desktop and reset to its default size once the
		// desktop work is done.
		MessageWindowManager.SetSrfWinMaxSize(288, 335);
		BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait(100);
		yield return null;
		BGMManager.Get("U1BGMM6").Stop();
		// Auto display is turned off and the receive count is set to 1 before the double click
		// that opens the mail.
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.SetReceiveRMailNum(1);
		DesktopManager.RMailDblClickB();
		yield return null;
		// Flag 0 is held true only around this enable step, which lets the mail log routines
		// reopen mail control while it lasts.
		FlagManager.SetFlag(0, true);
		DesktopManager.RMailOperateEnableB();
		yield return null;
		// Clears the flag before disabling mail, so log routines run after this point no longer
		// re-enable it.
		FlagManager.SetFlag(0, false);
		DesktopManager.RMailOperateDisable();
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		BGMManager.Get("U1BGMP").Stop();
		WindowGeneric<int>.OpenB();
		yield return null;
		BGMManager.Get("U1BGMM6").BGM_FadeIn(220, 127);
		MessageWindowManager.Speak("SRF_TK_S05T010_0000");
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize(217, 310);
		MessageWindowManager.Speak("SRF_NA_S05T010_0000");
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		SilverMenu.Menu.OperateEnable(null);
		yield return null;
		yield break;
	}

	public IEnumerator RLI_001_3()
	{
		FlagManager.SetValue(0, 113);

		//==トイレ　戸張
		VisualSceneManager.Create("VS_02");
		WindowGeneric<int>.SizeB(210, 132);
		yield return null;
		VisualSceneManager.OpenB("VS_02");
		yield return null;
		// The face setup applies only to languages other than English, but alloc mode is set back
		// to ENABLE after the two lines in every language.
		if (SystemManager.GetLanguage() != SystemManager.Language.ENGLISH)
		{
			FaceManager.FaceSetAllocMode("TOKIO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			FaceManager.FaceSetPosID("TOKIO", 6);
		}
		// Effect position is FX_NONE for the two lines and is set back to FX_AUTO right after
		// them.
		WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);
		MessageWindowManager.Speak("SRF_TK_S05T020_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T020_0010");
		yield return null;
		WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		FaceManager.FaceSetAllocMode("TOKIO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.CloseB("VS_02");
		yield return null;
		VisualSceneManager.Destroy("VS_02");

		//==車載シーン
		SystemWindowManager.ScreenOut();
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		BGMManager.Get("U1BGMM6").Stop();
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		BGMManager.Get("U1BGMM6").Stop();
		// U1BGMM6 is closed on its object and then released by name, which ends the track that
		// began in RLI_001; U1BGM3 is created in its place for RLI_002.
		BGMManager.Get("U1BGMM6").Close();
		BGMManager.Close("U1BGMM6");
		BGMManager.Create("U1BGM3");
		BGMManager.Get("U1BGM3").Open();
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3D.Destroy("RLI_U_TKO_ROOM2");
		// Hands off to script function 13 only after the room window is gone.
		ScriptManager.ExecFunc(13);
		yield return null;
		yield break;
	}

	public IEnumerator RLI_002()
	{
		FlagManager.SetValue(0, 12);
		BGMManager.Get("U1BGM3").BGM_FadeIn(1, 127);
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		SoundPlayer.PlayLoopSE("SE_CAR_URA", 1f, 1f);
		// The volume pair 16, 127 here is used in reverse, 127, 16, just before the camera wait
		// near the end.
		SoundPlayer.VolumeFadeSE("SE_CAR_URA", 16, 127, 200);
		SoundPlayer.PanMoveSE("SE_CAR_URA", 0, 0, 200);
		SoundPlayer.PitchFadeSE("SE_CAR_URA", 70, 64, 200);
		Window3D.CreateB("RLI_U_TKO_CAR");
		yield return null;
		Window3D.Visible("RLI_U_TKO_CAR", 0);
		Window3D.Visible("RLI_U_TKO_CAR", 1);
		Window3D.CameraPlay(1, 0f);
		WindowGeneric<int>.OpenB();
		yield return null;
		// ↓オートムービー待ち
		while (Window3D.IsCameraMove())
		{
			yield return null;
		}
		JimakuManager.SetLocation("JIMAKU107_1", "JIMAKU107_2", "JIMAKU107_3", "JIMAKU107_4", true);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T030_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T030_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S05T030_0020");
		yield return null;
		Window3D.CameraPlay(0, 0f);
		SoundPlayer.PitchFadeSE("SE_CAR_URA", 64, 80, 300);
		SystemManager.TimeWait(180);
		yield return null;
		SoundPlayer.VolumeFadeSE("SE_CAR_URA", 127, 16, 200);
		while (Window3D.IsCameraMove())
		{
			yield return null;
		}
		// The looping SE is stopped once the camera has stopped and before the curtain closes,
		// since PlayLoopSE keeps it going until then.
		SoundPlayer.StopSE("SE_CAR_URA");
		BGMManager.Get("U1BGM3").Stop();
		SystemWindowManager.CurtainCloseB();
		yield return null;
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3D.Destroy("RLI_U_TKO_CAR");
		BGMManager.Get("U1BGM3").Stop();
		BGMManager.Get("U1BGM3").Close();
		BGMManager.Close("U1BGM3");
		// Hands off to script function 14 after the car window and U1BGM3 have been released.
		ScriptManager.ExecFunc(14);
		yield return null;
		yield break;
	}

	public IEnumerator RLI_003()
	{
		// Yields once and ends without writing a scene value or calling any manager.
		yield return null;
		yield break;
	}
}
