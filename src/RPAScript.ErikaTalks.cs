/*
 * Two Unity coroutine scene scripts on the partial RPAScript class; each `yield return null` hands
 * control back to the coroutine runner before the next step. Both start by writing FlagManager
 * values, building a named 3D scene window, clearing the location info and cycling the curtain,
 * and showing a minimap. They then play the scene and end by calling ScriptManager.ExecFunc with a
 * number. Shared state lives in static managers keyed by strings such as "U1BGMY", "VS_17" or
 * "RPA_SCN_KOUEN", so each Create, Get, Close and Destroy for one resource must use the identical
 * key.
 */
using System.Collections;
using UnityEngine;
using MapDefine;
using Common;
using SolneVik;

public partial class RPAScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Writes four flags before anything is created, then runs a narrated opening and a long
	/// two-speaker dialogue, and tears everything down in roughly the reverse order it was built.
	/// </summary>
	public IEnumerator ErList_KOUEN()
	{
		FlagManager.SetValue(FlagManager.FLG.FRAG_ORDER_HAPPEN, 1);
		FlagManager.SetValue(FlagManager.FLG.FRAG_ORDER_VALUE, 3);
		FlagManager.SetValue(FlagManager.FLG.FRAG_ADVENTURE_39, 2);
		FlagManager.SetValue(FlagManager.FLG.FRAG_ADVENTURE_40, 0);
		Window3DGeneric<int>.CreateB("RPA_SCN_KOUEN");
		yield return null;
		// 288x232 is the full window size; the window is narrowed to 164 at the centering step and
		// set back to 288 after the narration, so both numbers must stay in step.
		WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetField(1024);
		// Location fields are set to NO_LOCINFO while the screen is out, and real location strings
		// are set just before ScreenIn further down.
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		SystemWindowManager.CurtainCloseB();
		yield return null;
		SystemWindowManager.CurtainOpenB();
		yield return null;
		// The DL_UR_DR_UL reallocation order is in force only around the MiniMap call and is
		// switched to UL_DR_UR_DL right after; the second method repeats this pattern.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._54);
		yield return null;
		// 01T310開始
		BGMManager.Create("U1BGMY");
		BGMManager.Get("U1BGMY").Open();
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		VisualSceneManager.Create("VS_17");
		SystemWindowManager.SetLocation("STR_24_WARD", "STR_AREA_D4", "STR_APRICOT_SQUARE", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		BGMManager.Get("U1BGMY").BGM_Play();
		yield return null;
		Window3DGeneric<int>.CameraPlay(1, 0.0f);
		WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("STRJ_SAME_DAY", "STRJ_KOUEN_TIME32", "STRJ_KOUEN_PLACE", "JIMAKU_NODISP", true);
		yield return null;
		// With the window at width 164, VS_17 is placed explicitly at x=184, y=56, which is to the
		// right of the narrowed window.
		WindowGeneric<int>.SizeB(164, 232); // 中央化
		yield return null;
		// Allocation is disabled before the explicit SetXY, and both it and the FX position are
		// restored to ENABLE and FX_AUTO before VS_17 is destroyed.
		VisualSceneManager.SetAllocMode("VS_17", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetXY("VS_17", 184, 56);
		VisualSceneManager.SetFXPos("VS_17", FilmWindowBase.FX_POS.FX_RIGHT);
		VisualSceneManager.OpenB("VS_17");
		yield return null;
		MessageWindowManager.Speak("SRF_NR_S03T310_0000");
		yield return null;
		VisualSceneManager.CloseB("VS_17");
		yield return null;
		VisualSceneManager.SetFXPos("VS_17", FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.SetAllocMode("VS_17", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_17");
		WindowGeneric<int>.SizeB(288, 232); // 幅戻し
		yield return null;

		// 会話
		if (SystemManager.GetLanguage() == SystemManager.LANGUAGE.LANGUAGE_JAPANESE) MessageWindowManager.SetSrfWinMaxSize(-1, 128); //ボックスを小さくする 日本語
		else MessageWindowManager.SetSrfWinMaxSize(-1, 224); //ボックスを小さくする 海外

		// The box height above is 128 for Japanese and 224 for other languages, with -1 passed as
		// width. Lines alternate ER then TK with suffixes from 0000 to 0420 in steps of 10, giving
		// 43 pairs or 86 Speak calls, each followed by a yield.
		MessageWindowManager.Speak("SRF_ER_S03T320_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0160");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0160");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0170");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0170");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0180");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0180");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0190");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0190");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0200");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0200");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0210");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0210");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0220");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0220");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0230");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0230");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0240");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0240");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0250");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0250");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0260");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0260");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0270");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0270");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0280");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0280");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0290");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0290");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0300");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0300");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0310");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0310");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0320");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0320");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0330");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0330");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0340");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0340");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0350");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0350");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0360");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0360");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0370");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0370");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0380");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0380");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0390");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0390");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0400");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0400");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0410");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0410");
		yield return null;
		MessageWindowManager.Speak("SRF_ER_S03T320_0420");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T320_0420");
		yield return null;
		// Restores the default box size set before the dialogue, before the window closes.
		MessageWindowManager.SetSrfWinDefMaxSize(); //戻す
		FaceContact.FaceRelease("ERIKA");
		WindowGeneric<int>.CloseB();
		yield return null;
		// The 3D scene window is destroyed only after WindowGeneric has closed and a frame has
		// passed.
		Window3DGeneric<int>.Destroy("RPA_SCN_KOUEN");
		// The wait of 60 matches the fade length of 60, so BGM_Stop below runs after the fade.
		BGMManager.Get("U1BGMY").FadeOut(60, 127);
		SystemManager.TimeWait(60);
		yield return null;
		BGMManager.Get("U1BGMY").BGM_Stop();
		BGMManager.Get("U1BGMY").Close();
		BGMManager.Close("U1BGMY");
		SystemManager.TimeWait(8);
		yield return null;
		// Hands off with 85; the second method ends the same way with 86.
		ScriptManager.ExecFunc(85);
		yield return null;
	}

	/// <summary>
	/// Writes five flags, including FRAG_ADVENTURE_39 as 3 rather than the 2 used in ErList_KOUEN,
	/// and FRAG_ADVENTURE_58. It then runs desktop memo and mail interactions before a short scene.
	/// </summary>
	public IEnumerator ErList_TAKOROOMN()
	{
		FlagManager.SetValue(FlagManager.FLG.FRAG_ORDER_HAPPEN, 1);
		FlagManager.SetValue(FlagManager.FLG.FRAG_ORDER_VALUE, 3);
		FlagManager.SetValue(FlagManager.FLG.FRAG_ADVENTURE_39, 3);
		FlagManager.SetValue(FlagManager.FLG.FRAG_ADVENTURE_40, 0);
		FlagManager.SetValue(FlagManager.FLG.FRAG_ADVENTURE_58, 3);
		Window3DGeneric<int>.CreateB("RPA_SCN_TKO_ROOM_N");
		yield return null;
		Window3DGeneric<int>.CameraSetField(1024);
		WindowGeneric<int>.SetWH(288, 232);
		Window3DGeneric<int>.CameraSetField(1024);
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		SystemWindowManager.CurtainCloseB();
		yield return null;
		// VS_10 is created while the curtain is closed, well before it is opened after the desktop
		// steps.
		VisualSceneManager.Create("VS_10");
		SystemWindowManager.CurtainOpenB();
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		SystemWindowManager.SetLocation("STR_24_WARD", "STR_AREA_D4", "STR_TYPHOON", "STR_HOME");
		SystemWindowManager.ScreenIn();
		// 01T330開始
		BGMManager.Get("U1BGMP").BGM_Play();
		BGMManager.Create("U1BGM5");
		BGMManager.Get("U1BGM5").Open();
		DesktopManager.OpenB();
		yield return null;
		// Opens memo 34, then polls once per frame until the mailer state is Closed and then until
		// event 34 no longer reports active.
		DesktopManager.MemoDblClickB(34, false);
		yield return null;

		while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
		{
			yield return null;
		}
		// Limits the message box to 280x340 for the desktop-driven events; the default is restored
		// once the mail steps finish.
		MessageWindowManager.SetSrfWinMaxSize(280, 340); //ボックスを小さくする
		while (ScriptManager.GetEventState(34))
		{
			yield return null;
		}
		MessageWindowManager.SetSrfWinMaxSize(280, 340); //ボックスを小さくする
		// Reopens the desktop and applies the same wait pattern to mail 35: the double-click, then
		// a per-frame poll on event 35.
		DesktopManager.OpenB();
		yield return null;
		DesktopManager.TMailDblClickB(35);
		yield return null;
		while (ScriptManager.GetEventState(35))
		{
			yield return null;
		}
		DesktopManager.OpenB();
		yield return null;
		// Automatic display is switched off before the mail is opened.
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailDblClickB();
		yield return null;

		// Operation is enabled for the span of one yield, then disabled again.
		DesktopManager.RMailOperateEnableB();
		yield return null;
		DesktopManager.RMailOperateDisable();
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize(); //戻す
		// Crossfade: U1BGMP fades out while U1BGM5 fades in, both over 120 with 127. The wait of
		// 120 covers the fade before U1BGMP is stopped.
		BGMManager.Get("U1BGMP").FadeOut(120, 127);
		BGMManager.Get("U1BGM5").BGM_FadeIn(120, 127);
		SystemManager.TimeWait(120);
		yield return null;
		BGMManager.Get("U1BGMP").Stop();
		yield return null;
		Window3DGeneric<int>.CameraPlay(11, 0.0f);
		WindowGeneric<int>.OpenB();
		yield return null;
		JimakuManager.SetLocation("STRJ_SAME_DAY", "STRJ_TKO_ROOM_TIME33", "STRJ_TKO_ROOM2_PLACE", "JIMAKU_NODISP", true);
		yield return null;
		// The zippo sound starts together with opening VS_10. Two waits of 60 follow, with a
		// second sound effect between them, before any line is spoken.
		VisualSceneManager.WindowAdjustTexSize("VS_10", 0);
		SoundPlayer.PlayOnceSE("SE_ZIPPO", 1.0f, 1.0f);
		VisualSceneManager.OpenB("VS_10");
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1.0f, 1.0f);
		SystemManager.TimeWait(60);
		yield return null;
		// FX is set to FX_NONE only for the two TK lines and is back to FX_AUTO before VS_10
		// closes.
		MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);
		MessageWindowManager.Speak("SRF_TK_S03T330_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_TK_S03T330_0010");
		yield return null;
		MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.CloseB("VS_10");
		yield return null;
		VisualSceneManager.Destroy("VS_10");
		WindowGeneric<int>.CloseB();
		yield return null;
		Window3DGeneric<int>.Destroy("RPA_SCN_TKO_ROOM_N");
		// 01T350開始
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		BGMManager.Get("U1BGM5").FadeOut(120, 127);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;
		BGMManager.Get("U1BGM5").BGM_Stop();
		BGMManager.Get("U1BGM5").Close();
		BGMManager.Close("U1BGM5");

		SystemManager.TimeWait(8);
		yield return null;

		// Hands off with 86, the number following the 85 used by ErList_KOUEN.
		ScriptManager.ExecFunc(86);
		yield return null;
	}
}
