/*
 * Runs one scripted cutscene as a Unity coroutine on the partial KamScript class. It waits for
 * event state 29 to clear, shows an exterior 3D window with subtitle tags picked from flag slots 3
 * and 4, then branches on flag slot 1 into one of four dialogue sequences (values 2, 0, 1 and 3).
 * Each sequence drives the shared managers in a fixed create, open, speak, close, destroy order,
 * yielding a frame after most calls and polling GetEventState for each event it starts with
 * EventCall. Most window, face, allocation and music settings a sequence changes are put back
 * before it ends. Each of the four sequences ends by writing flag slots 1, 3 and 4 and calling
 * event 3, so the flags carry state from one run to the next.
 */
using UnityEngine;
using System.Collections;

public partial class KamScript : MonoBehaviour, ISilverChapter {

	/// <summary>
	/// Coroutine body. Each yield return null hands control back to Unity for one frame, so every
	/// step after a yield starts on a later frame than the call before it. Polling loops such as
	/// the one below keep yielding until their condition clears, and they are the only longer waits
	/// this method does by itself.
	/// </summary>
	IEnumerator FURUYA_BUIL_SCENE()
	{
		// Yields frame by frame while event state 29 reports true. Each of the four dialogue
		// branches calls EventCall(29) near its end, so this gate holds the scene back while that
		// event is still active.
		while (ScriptManager.GetEventState(29))						{	yield return null;	}

		SystemWindowManager.SetLocation ("_24WARD", "AREA_C3", "PRIG", "_303");
		// The 3D window is built by key, and the same key is passed to Destroy further down, so
		// the two must be changed together.
		SolneVik.Window3DGeneric<int>.CreateB ("KAM_FURUYA_BUIL");
		yield return null;

		// The size is set before Open so the window opens at 288 by 220. The room windows in both
		// branches use the same size.
		Common.WindowGeneric<int>.SetWH (288, 220);
		yield return null;

		Common.WindowGeneric<int>.Open ();
		yield return null;

		// Starts camera index 0 with a 0.0f second argument once the window is open. The room
		// windows repeat this call after their own Open.
		SolneVik.Window3DGeneric<int>.CameraPlay (0, 0.0f);

		// Both tags start empty. A flag value that matches no case below leaves its tag empty when
		// it is passed to JimakuManager.
		string tagA = string.Empty;
		string tagB = string.Empty;
	
		// Maps flag slot 3 to the first subtitle tag. For example, every dialogue branch except
		// the slot 1 == 0 one writes 41 into slot 3 before calling event 3, so the next run picks
		// JM91_1 here. The slot 1 == 0 branch writes 36, which picks JM88_1.
		switch (FlagManager.GetValue (3)) {
		case 31:	tagA = "JM86_1";	break;
		case 41:	tagA = "JM91_1";	break;
		case 36:	tagA = "JM88_1";	break;
		case 51:	tagA = "JM96_1";	break;
		case 53:	tagA = "JM97_1";	break;
		case 56:	tagA = "JM99_1";	break;
		case 62:	tagA = "JM103_1";	break;
		case 65:	tagA = "JM105_1";	break;
		}

		// Maps flag slot 4 to the second subtitle tag in the same way. The four branches below
		// write 64, 37, 50 and 58 into slot 4, in that order. On the next run these select
		// JM104_2, JM88_2, JM95_2 and JM100_2.
		switch (FlagManager.GetValue (4)) {
		case 29:	tagB = "JM84_2";	break;
		case 30:	tagB = "JM85_2";	break;
		case 32:	tagB = "JM86_2";	break;
		case 37:	tagB = "JM88_2";	break;
		case 48:	tagB = "JM93_2";	break;
		case 49:	tagB = "JM94_2";	break;
		case 50:	tagB = "JM95_2";	break;
		case 52:	tagB = "JM96_2";	break;
		case 54:	tagB = "JM97_2";	break;
		case 55:	tagB = "JM98_2";	break;
		case 57:	tagB = "JM99_2";	break;
		case 58:	tagB = "JM100_2";	break;
		case 61:	tagB = "JM102_2";	break;
		case 63:	tagB = "JM103_2";	break;
		case 64:	tagB = "JM104_2";	break;
		case 66:	tagB = "JM105_2";	break;
		case 76:	tagB = "JM112_2";	break;
		}
		// Passes the two computed tags and two fixed tags. The trailing true matches the last
		// argument of the room-window subtitle call in the else branch.
		JimakuManager.SetLocation (tagA, tagB, "JM86_3", "JM86_4", true);
		yield return null;

		// The exterior window is closed first, and its 3D content is destroyed one frame later.
		Common.WindowGeneric<int>.CloseB ();
		yield return null;

		SolneVik.Window3DGeneric<int>.Destroy ("KAM_FURUYA_BUIL");

		// Fades in music entry 4BGMA with 300 and 127. No Create for 4BGMA appears in this method,
		// so the entry must already exist when the scene runs. Every branch that follows later
		// stops and closes it.
		BGMManager.Get ("4BGMA").BGM_FadeIn (300, 127);

		// Flag slot 1 picks the sequence. Value 2 plays the sequence here, and 0, 1 and 3 are
		// handled inside the else branch. Any other value only opens the room window and sets its
		// subtitle, and then the coroutine ends with that window still open.
		if (FlagManager.GetValue (1) == 2) {
			// The room window uses the same key and size as in the else branch. It is built again
			// here because the exterior window was destroyed above.
			SolneVik.Window3DGeneric<int>.CreateB ("KAM_FURUYA_ROOM");
			yield return null;

			Common.WindowGeneric<int>.SetWH (288, 220);
			yield return null;

			Common.WindowGeneric<int>.Open ();
			yield return null;

			SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);

			// VS_BAT is created now but opened only after two sound cues and the first two lines.
			// It is then closed, reopened and closed again before Destroy.
			VisualSceneManager.Create("VS_BAT");

			// TimeWait is a plain call, and the coroutine yields only one frame after it. How long
			// the pause lasts is up to TimeWait, and this method does not poll for it.
			SystemManager.TimeWait (90);
			yield return null;

			// Cue played with both float arguments at 1.0f. It is not waited on, unlike the
			// XA_RINCH20 cue further down.
			SoundPlayer.PlayOnceSE("SE_PINGPONG4", 1.0f, 1.0f);

			SystemManager.TimeWait(90);
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0000");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0010");
			yield return null;

			SoundPlayer.PlayOnceSE("SE_PINGPONG4", 1.0f, 1.0f);

			SystemManager.TimeWait(90);
			yield return null;

			VisualSceneManager.Open("VS_BAT");
			yield return null;

			// Turns the message effect position off. It stays FX_NONE through four lines and the
			// close and reopen of VS_BAT, and is set back to FX_AUTO only after that stretch, so
			// any line added in between inherits FX_NONE.
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos (FilmWindowBase.FX_POS.FX_NONE);
			MessageWindowManager.Speak("SRF_FR_S4P08S01_0020");
			yield return null;

			SoundPlayer.PlayOnceSE("XA_RINCH20", 1.0f, 1.0f);

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0030");
			yield return null;

			VisualSceneManager.CloseB("VS_BAT");
			yield return null;

			// Switches to camera index 1 and pauses it during the wait. The CameraPause(false)
			// below is the only call in this method that clears this pause.
			SolneVik.Window3DGeneric<int>.CameraPlay(1, 0.0f);
			SolneVik.Window3DGeneric<int>.CameraPause(true);
			SystemManager.TimeWait(120);
			yield return null;

			SolneVik.Window3DGeneric<int>.CameraPause(false);

			SystemManager.TimeWait(500);
			yield return null;

			// The texture size argument and the animation are changed while VS_BAT is closed, so
			// the reopen shows the new settings.
			VisualSceneManager.WindowAdjustTexSize("VS_BAT", 1);
			VisualSceneManager.SetAnimation("VS_BAT", 0, 1);
			VisualSceneManager.OpenB("VS_BAT");
			yield return null;

			SoundPlayer.PlayOnceSE ("XA_RINCH20", 1.0f, 1.0f);
			// Plays the cue and then polls IsPlaySE every frame, so the next line is not spoken
			// until the cue ends. No other sound effect in this method is waited on this way.
			while( SoundPlayer.IsPlaySE( "XA_RINCH20" ) )				{	yield return null;	}

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0040");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0050");
			yield return null;

			Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos (FilmWindowBase.FX_POS.FX_AUTO);

			SystemManager.TimeWait(60);
			yield return null;

			SoundPlayer.PlayOnceSE("SE_DOOROPEN2", 1.0f, 1.0f);

			VisualSceneManager.CloseB("VS_BAT");
			yield return null;

			Common.WindowGeneric<int>.CloseB ();
			yield return null;

			// The visual scene and the room window are both destroyed after their closes have had
			// a frame, so nothing from the room remains when VS810 opens.
			VisualSceneManager.Destroy("VS_BAT");
			SolneVik.Window3DGeneric<int>.Destroy("KAM_FURUYA_ROOM");

			VisualSceneManager.Create("VS810");
			VisualSceneManager.OpenB("VS810");
			yield return null;

			// Fades 4BGMA out with 30 and 127 and then waits with the same count of 30. The
			// release calls then run in a fixed order: BGM_Stop, Close on the entry, then
			// BGMManager.Close by name.
			BGMManager.Get ("4BGMA").FadeOut (30, 127);

			SystemManager.TimeWait(30);
			yield return null;

			BGMManager.Get ("4BGMA").BGM_Stop ();
			BGMManager.Get ("4BGMA").Close ();
			BGMManager.Close ("4BGMA");

			// Pseudo allocation for VS810 lasts through the whole FR/NM exchange and is set back
			// to WINDOW_ALLOC_ENABLE just before VS810 closes. Keep that pair intact when adding
			// or removing lines.
			VisualSceneManager.SetAllocMode("VS810", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);

			// The face lock rectangle is given in the order X, Y, H, W, so height comes before
			// width: here 14, 4, 132, 68. It is tied to WINDOW_VISUAL once the flag is set.
			FaceManager.SetLockOnX ("NAKAMA", 14);
			FaceManager.SetLockOnY ("NAKAMA", 4);
			FaceManager.SetLockOnH ("NAKAMA", 132);
			FaceManager.SetLockOnW ("NAKAMA", 68);
			FaceManager.SetLockOnFlag ("NAKAMA", true);
			FaceManager.SetLockOnWindow ("NAKAMA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			// The re-allocation order alternates by speaker. UL_DR_UR_DL is set before each SRF_FR
			// line and UR_DL_UL_DR before each SRF_NM line, so a new line must set the order that
			// matches its prefix.
			FilmWindowManager.SetReAllocOrder (FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0060");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_NM_S4P08S01_0000");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_FR_S4P08S01_0070");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_NM_S4P08S01_0010");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_FR_S4P08S01_0080");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_NM_S4P08S01_0020");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_FR_S4P08S01_0090");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_NM_S4P08S01_0030");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_FR_S4P08S01_0100");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_NM_S4P08S01_0040");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			MessageWindowManager.Speak("SRF_FR_S4P08S01_0110");
			yield return null;

			// No order change here, because this is the second SRF_FR line in a row and the order
			// set before the previous line still applies.
			MessageWindowManager.Speak("SRF_FR_S4P08S01_0120");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
			MessageWindowManager.Speak("SRF_NM_S4P08S01_0050");
			yield return null;

			// The exchange ends on the SRF_FR order it started with, and VS810 allocation is
			// re-enabled before the close.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			VisualSceneManager.SetAllocMode("VS810", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.CloseB("VS810");
			yield return null;

			VisualSceneManager.Destroy("VS810");

			VisualSceneManager.Create("VS811");
			// VS811 opts out of allocation and is placed by hand at 64, 160. It stays open through
			// the event 30/31 exchange and is closed after it.
			VisualSceneManager.SetAllocMode("VS811", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			VisualSceneManager.SetXY("VS811", 64, 160);
			VisualSceneManager.Open("VS811");
			yield return null;

			// SE_TOKEI is stopped only after the exchange and after VS811 is destroyed, so it
			// keeps playing across all seven event calls.
			SoundPlayer.PlayOnceSE("SE_TOKEI", 1.0f, 1.0f);

			SystemManager.TimeWait(180);
			yield return null;

			// VS813 is created before the exchange and destroyed right after it. This method never
			// calls Open on it.
			VisualSceneManager.Create("VS813");

			// FURUYA and NAKAMA get the same rectangle (-2, -4, 247, 131) on WINDOW_VISUAL2 before
			// the exchange starts. The negative X and Y values are passed as they stand.
			FaceManager.SetLockOnX("FURUYA", -2);
			FaceManager.SetLockOnY("FURUYA", -4);
			FaceManager.SetLockOnH("FURUYA", 247);
			FaceManager.SetLockOnW("FURUYA", 131);
			FaceManager.SetLockOnFlag("FURUYA", true);
			FaceManager.SetLockOnWindow("FURUYA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL2);
			FaceManager.SetLockOnX("NAKAMA", -2);
			FaceManager.SetLockOnY("NAKAMA", -4);
			FaceManager.SetLockOnH("NAKAMA", 247);
			FaceManager.SetLockOnW("NAKAMA", 131);
			FaceManager.SetLockOnFlag("NAKAMA", true);
			FaceManager.SetLockOnWindow("NAKAMA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL2);

			// Each step writes flag slot 2 and the messageTag field, then calls event 30 for
			// SRF_FR tags or event 31 for SRF_NM tags and polls until that event reports false.
			// Both values are set before EventCall, so they are in place when it runs. Across the
			// seven calls, slot 2 takes the values 3, 0, 3, 1, 3, 2, 4.
			FlagManager.SetValue(2, 3);
			messageTag = "SRF_FR_S4P08S01_0130";
			ScriptManager.EventCall(30);
			while( ScriptManager.GetEventState(30) )			{	yield return null;	}

			FlagManager.SetValue(2, 0);
			messageTag = "SRF_NM_S4P08S01_0060";
			ScriptManager.EventCall(31);
			while( ScriptManager.GetEventState(31) )			{	yield return null;	}

			FlagManager.SetValue(2, 3);
			messageTag = "SRF_FR_S4P08S01_0140";
			ScriptManager.EventCall(30);
			while( ScriptManager.GetEventState(30) )			{	yield return null;	}

			FlagManager.SetValue(2, 1);
			messageTag = "SRF_NM_S4P08S01_0070";
			ScriptManager.EventCall(31);
			while( ScriptManager.GetEventState(31) )			{	yield return null;	}

			FlagManager.SetValue(2, 3);
			messageTag = "SRF_FR_S4P08S01_0150";
			ScriptManager.EventCall(30);
			while( ScriptManager.GetEventState(30) )			{	yield return null;	}

			FlagManager.SetValue(2, 2);
			messageTag = "SRF_NM_S4P08S01_0080";
			ScriptManager.EventCall(31);
			while( ScriptManager.GetEventState(31) )			{	yield return null;	}

			// The last step uses slot 2 value 4 instead of 3. It is the only event 30 call with a
			// different value.
			FlagManager.SetValue(2, 4);
			messageTag = "SRF_FR_S4P08S01_0160";
			ScriptManager.EventCall(30);
			while( ScriptManager.GetEventState(30) )			{	yield return null;	}

			VisualSceneManager.Destroy("VS813");

			// VS811 is closed first, then its allocation is set back to ENABLE, and then it is
			// destroyed. VS815 and VS221 are released in the same enable-then-destroy order.
			VisualSceneManager.CloseB("VS811");
			yield return null;

			VisualSceneManager.SetAllocMode("VS811", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("VS811");

			SoundPlayer.StopSE("SE_TOKEI");

			SystemManager.TimeWait(60);
			yield return null;

			// The music entry is created and opened here, but BGM_Play is called only after VS814
			// has opened.
			BGMManager.Create("4BGM8");
			BGMManager.Get("4BGM8").Open();

			VisualSceneManager.Create("VS814");
			VisualSceneManager.SetAllocMode("VS814", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
			VisualSceneManager.SetXY("VS814", 96, 120);
			// A fade out with a count of 0 before OpenB makes VS814 open already faded. The FadeIn
			// with 64 below brings it on screen, and a FadeOut with 64 runs again before CloseB.
			VisualSceneManager.FadeOut("VS814", 0, true);
			yield return null;

			VisualSceneManager.OpenB("VS814");
			yield return null;

			BGMManager.Get("4BGM8").BGM_Play();

			VisualSceneManager.FadeIn("VS814", 64, true);
			yield return null;

			SystemManager.TimeWait(300);
			yield return null;

			VisualSceneManager.FadeOut("VS814", 64, true);
			yield return null;

			VisualSceneManager.CloseB("VS814");
			yield return null;

			VisualSceneManager.Destroy("VS814");

			SystemManager.TimeWait(120);
			yield return null;

			// The rectangles move back to WINDOW_VISUAL with new sizes for VS815. The lock flags
			// are still true from the earlier setup, so only position, size and window change
			// here.
			FaceManager.SetLockOnX("FURUYA", 26);
			FaceManager.SetLockOnY("FURUYA", 150);
			FaceManager.SetLockOnH("FURUYA", 72);
			FaceManager.SetLockOnW("FURUYA", 20);
			FaceManager.SetLockOnWindow("FURUYA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnX("NAKAMA", 4);
			FaceManager.SetLockOnY("NAKAMA", 152);
			FaceManager.SetLockOnH("NAKAMA", 82);
			FaceManager.SetLockOnW("NAKAMA", 24);
			FaceManager.SetLockOnWindow("NAKAMA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);

			// Sets up a layout placed by hand. The message window uses pseudo allocation at 36,
			// 290 with a manual size of 248 by 150, and VS815 uses pseudo allocation at 124, 56.
			// After VS815 is destroyed, the size mode goes back to auto and both allocations go
			// back to ENABLE.
			VisualSceneManager.Create("VS815");
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
			MessageWindowManager.SetSrfWinSize(248, 150);
			VisualSceneManager.SetAllocMode("VS815", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			VisualSceneManager.SetXY("VS815", 124, 56);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(36, 290);
			// Speak is an ordinary call with no yield after it, so the open settings and Open for
			// VS815 on the next lines run in the same frame, right after it returns.
			MessageWindowManager.Speak("SRF_FR_S4P08S01_0170");

			// VS815 opens with 20 and WINOPCL_UO_UC. Before its close these become 10 and
			// WINOPCL_CENTER_ER, so the opening and closing use different settings.
			VisualSceneManager.SetOpclFrame("VS815", 20);
			VisualSceneManager.SetOpclID("VS815", FilmWindowBase.OPCL.WINOPCL_UO_UC);
			VisualSceneManager.Open("VS815");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0090");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0180");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0100");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0190");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0110");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0200");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0120");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0210");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0130");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0220");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0140");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0230");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0150");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0240");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0160");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0250");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0170");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0260");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0180");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0270");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0190");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0280");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0200");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0290");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0210");
			yield return null;

			MessageWindowManager.Speak("SRF_FR_S4P08S01_0300");
			yield return null;

			MessageWindowManager.Speak("SRF_NM_S4P08S01_0220");
			yield return null;

			// KeepOpen(true) covers only the last SRF_FR line. It is turned off in the same frame
			// that VS815 starts closing.
			MessageWindowManager.KeepOpen(true);
			MessageWindowManager.Speak("SRF_FR_S4P08S01_0310");
			yield return null;

			VisualSceneManager.SetOpclFrame("VS815", 10);
			VisualSceneManager.SetOpclID("VS815", FilmWindowBase.OPCL.WINOPCL_CENTER_ER);
			MessageWindowManager.KeepOpen(false);
			VisualSceneManager.CloseB("VS815");
			yield return null;

			// The face locks are released before the two closing lines, which are spoken after
			// VS815 has closed.
			FaceManager.SetLockOnFlag("FURUYA", false);
			FaceManager.SetLockOnFlag("NAKAMA", false);
			MessageWindowManager.Speak("SRF_NM_S4P08S01_0230");
			yield return null;

			// FURUYA's face is disabled for one line and set back to FACE_NORMAL right after.
			// Branches 0 and 3 wrap some of their lines in the same pair.
			FaceManager.SetFaceMode("FURUYA", FaceManager.FACE_MODE.FACE_DISABLE);
			MessageWindowManager.Speak("SRF_FR_S4P08S01_0320");
			yield return null;

			FaceManager.SetFaceMode("FURUYA", FaceManager.FACE_MODE.FACE_NORMAL);

			// Starts a fade of 60 on 4BGM8. A second fade of 30 is issued further down before the
			// entry is stopped.
			BGMManager.Get ("4BGM8").FadeOut (60, 127);

			VisualSceneManager.SetAllocMode("VS815", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			VisualSceneManager.Destroy("VS815");

			MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);

			FaceManager.SetLockOnFlag("FURUYA", false);
			FaceManager.SetLockOnFlag("NAKAMA", false);
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
			// The FURUYA face contact is released after both lock flags are cleared and the
			// message window is back to ENABLE allocation.
			FaceContact.FaceRelease("FURUYA");

			// Calls event 29, the event this coroutine waits on at its start, before the music is
			// stopped and event 23 begins.
			ScriptManager.EventCall(29);

			BGMManager.Get ("4BGM8").FadeOut (30, 127);
			SystemManager.TimeWait(30);
			yield return null;

			BGMManager.Get("4BGM8").BGM_Stop();
			BGMManager.Get("4BGM8").Close();
			BGMManager.Close("4BGM8");

			// Events 23 and 24 bracket the SRF_KS/SRF_SM exchange. Each is polled until it reports
			// false before the next step runs.
			ScriptManager.EventCall(23);
			while( ScriptManager.GetEventState(23) )					{	yield return null;	}

			// In this exchange, DL_UR_DR_UL is set before each SRF_KS line and DR_UL_DL_UR before
			// each SRF_SM line. The order set before the final SRF_KS line stays in place after
			// the exchange.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0000");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0000");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0010");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0010");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0020");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0020");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0030");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0030");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0040");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0040");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0050");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0050");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0060");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0060");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0070");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0070");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0080");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0080");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0090");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0090");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0100");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0100");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0110");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0110");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0120");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0120");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0130");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0130");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0140");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0140");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0150");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
			MessageWindowManager.Speak("SRF_SM_S4P08S02_0150");
			yield return null;

			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
			MessageWindowManager.Speak("SRF_KS_S4P08S02_0160");
			yield return null;

			ScriptManager.EventCall(24);
			while( ScriptManager.GetEventState(24) )					{	yield return null;	}

			// Event 29 is called, 4BGM1 is created and opened but not played in this method, and
			// ScreenIn is called before the flags are written.
			ScriptManager.EventCall(29);
			BGMManager.Create("4BGM1");
			BGMManager.Get("4BGM1").Open();
			SystemWindowManager.ScreenIn();

			// Slot 1 becomes 7, which no branch in this method handles, and slots 3 and 4 become
			// 41 and 64 (JM91_1 and JM104_2 on a rerun). Event 3 is called only after all three
			// values are written.
			FlagManager.SetValue (1, 7);
			FlagManager.SetValue (3, 41);
			FlagManager.SetValue (4, 64);
			ScriptManager.EventCall (3);
		}
		else
		{
			// Runs for every slot 1 value other than 2. The same room window is built, but it
			// opens with OpenB instead of Open.
			SolneVik.Window3DGeneric<int>.CreateB("KAM_FURUYA_ROOM");
			yield return null;

			Common.WindowGeneric<int>.SetWH(288, 220);
			yield return null;

			Common.WindowGeneric<int>.OpenB();
			yield return null;

			SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);

			// JIMAKU_NODISP is passed in the first, second and fourth slots with a fixed third
			// tag. No flag lookup is made here.
			JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JM87_3", "JIMAKU_NODISP", true);
			yield return null;

			// Slot 1 is read once for each test in this chain. Writes to slot 1 inside the chosen
			// branch do not move control into another branch, because the chain has already been
			// decided.
			if (FlagManager.GetValue(1) == 0)
			{
				// MAMA is locked at 16, 6 with H 170 and W 52 on WINDOW_VISUAL, and unlocked after
				// VS220 is destroyed.
				FaceManager.SetLockOnX("MAMA", 16);
				FaceManager.SetLockOnY("MAMA", 6);
				FaceManager.SetLockOnH("MAMA", 170);
				FaceManager.SetLockOnW("MAMA", 52);
				FaceManager.SetLockOnFlag("MAMA", true);
				FaceManager.SetLockOnWindow("MAMA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);

				VisualSceneManager.Create("VS220");
				VisualSceneManager.OpenB("VS220");
				yield return null;

				// FX_LEFT applies to this one line only and is set back to FX_AUTO right after.
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
				MessageWindowManager.Speak("SRF_E1_S4P02S02_0000");
				yield return null;

				Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);

				VisualSceneManager.CloseB("VS220");
				yield return null;

				VisualSceneManager.Destroy("VS220");

				FaceManager.SetLockOnFlag("MAMA", false);
				FaceManager.SetLockOnX("FURUYA", 54);
				FaceManager.SetLockOnY("FURUYA", 30);
				FaceManager.SetLockOnH("FURUYA", 104);
				FaceManager.SetLockOnW("FURUYA", 54);
				FaceManager.SetLockOnFlag("FURUYA", true);
				FaceManager.SetLockOnWindow("FURUYA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);

				// VS221 gets a frame after Create before its allocation, position and effect
				// position are set. It is restored to FX_AUTO and ENABLE before Destroy.
				VisualSceneManager.Create("VS221");
				yield return null;

				VisualSceneManager.SetAllocMode("VS221", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
				VisualSceneManager.SetXY("VS221", 80, 140);
				VisualSceneManager.SetFXPos("VS221", FilmWindowBase.FX_POS.FX_NONE);
				VisualSceneManager.OpenB("VS221");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P02S01_0000");
				yield return null;

				VisualSceneManager.CloseB("VS221");
				yield return null;

				VisualSceneManager.SetFXPos("VS221", FilmWindowBase.FX_POS.FX_AUTO);
				VisualSceneManager.SetAllocMode("VS221", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				VisualSceneManager.Destroy("VS221");

				FaceManager.SetLockOnFlag("FURUYA", false);

				// The room window is closed and destroyed before the location changes and the
				// VS_BBS scene opens.
				Common.WindowGeneric<int>.CloseB();
				yield return null;

				SolneVik.Window3DGeneric<int>.Destroy("KAM_FURUYA_ROOM");

				SystemWindowManager.SetLocation("NETWORK", "CABLE", "MONITOR", "WILL");
				VisualSceneManager.Create("VS_BBS");
				VisualSceneManager.OpenB("VS_BBS");
				yield return null;

				SystemManager.TimeWait(60);
				yield return null;

				// Changes the message window maximum size, using -1 and 250, for the three BBS
				// lines only. SetSrfWinDefMaxSize restores the default before VS_BBS closes.
				MessageWindowManager.SetSrfWinMaxSize(-1, 250);
				MessageWindowManager.Speak("BBS_S4P02S02_0001");
				yield return null;

				MessageWindowManager.Speak("BBS_S4P02S02_0002");
				yield return null;

				MessageWindowManager.Speak("BBS_S4P02S02_0003");
				yield return null;

				MessageWindowManager.SetSrfWinDefMaxSize();

				VisualSceneManager.CloseB("VS_BBS");
				yield return null;

				VisualSceneManager.Destroy("VS_BBS");

				MessageWindowManager.Speak("SRF_FR_S4P02S02_0000");
				yield return null;

				// Event 4 is called and waited on between visual scenes in this branch. It runs
				// seven times before VS_KNET and VS222 are created.
				ScriptManager.EventCall(4);
				while( ScriptManager.GetEventState(4) ) {	yield return null;	}

				// VS_DR_START is shown twice with a close in between. The first time, index 1 is
				// set to 0 while a line is spoken. The second time, index 1 is set to 1 and index
				// 0 to 2 for a timed hold.
				VisualSceneManager.Create("VS_DR_START");
				VisualSceneManager.SetRepeat("VS_DR_START", 1, true);
				VisualSceneManager.SetAnimation("VS_DR_START", 1, 0);
				VisualSceneManager.OpenB("VS_DR_START");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P02S02_0010");
				yield return null;

				VisualSceneManager.CloseB("VS_DR_START");
				yield return null;

				VisualSceneManager.SetRepeat("VS_DR_START", 1, true);
				VisualSceneManager.SetAnimation("VS_DR_START", 1, 1);
				VisualSceneManager.SetAnimation("VS_DR_START", 0, 2);
				VisualSceneManager.OpenB("VS_DR_START");
				yield return null;

				SystemManager.TimeWait(180);
				yield return null;

				VisualSceneManager.CloseB("VS_DR_START");
				yield return null;

				VisualSceneManager.Destroy("VS_DR_START");

				VisualSceneManager.Create("VS_DR_SEARCH");
				VisualSceneManager.SetRepeat("VS_DR_SEARCH", 0, true);
				VisualSceneManager.SetAnimation("VS_DR_SEARCH", 0, 0);
				VisualSceneManager.OpenB("VS_DR_SEARCH");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P02S02_0020");
				yield return null;

				VisualSceneManager.CloseB("VS_DR_SEARCH");
				yield return null;

				VisualSceneManager.Destroy("VS_DR_SEARCH");

				// Slot 1 is set to 0, 1 and 2 before the three event 11 calls, and to 1 at the end
				// of the branch. The last event 11 call runs with slot 1 at 2, but the branch does
				// not change, because the chain above was already decided.
				FlagManager.SetValue (1, 0);
				ScriptManager.EventCall(11);
				while( ScriptManager.GetEventState(11) ) {	yield return null;	}

				ScriptManager.EventCall (4);
				while (ScriptManager.GetEventState (4)) {	yield return null;	}

				VisualSceneManager.Create("VS_DSITE");
				VisualSceneManager.SetRepeat("VS_DSITE", 0, true);
				VisualSceneManager.SetAnimation("VS_DSITE", 0, 0);
				VisualSceneManager.Open("VS_DSITE");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P02S02_0050");
				yield return null;

				VisualSceneManager.CloseB("VS_DSITE");
				yield return null;

				VisualSceneManager.Destroy("VS_DSITE");

				ScriptManager.EventCall (4);
				while (ScriptManager.GetEventState (4)) {	yield return null;	}

				FlagManager.SetValue (1, 1);
				ScriptManager.EventCall (11);
				while (ScriptManager.GetEventState (11)) {	yield return null;	}

				ScriptManager.EventCall (4);
				while (ScriptManager.GetEventState (4)) {	yield return null;	}

				VisualSceneManager.Create("VS_DSITE");
				VisualSceneManager.SetRepeat("VS_DSITE", 0, true);
				VisualSceneManager.SetAnimation("VS_DSITE", 0, 1);
				VisualSceneManager.Open("VS_DSITE");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P02S02_0060");
				yield return null;

				VisualSceneManager.CloseB("VS_DSITE");
				yield return null;

				VisualSceneManager.Destroy("VS_DSITE");

				ScriptManager.EventCall (4);
				while (ScriptManager.GetEventState (4)) {	yield return null;	}

				FlagManager.SetValue (1, 2);
				ScriptManager.EventCall (11);
				while (ScriptManager.GetEventState (11)) {	yield return null;	}

				// 4BGMA starts a fade of 128 here. It is stopped and closed only after event 4 has
				// finished and VS_KNET_START is open, and is then replaced by 4BGM4.
				BGMManager.Get ("4BGMA").FadeOut (128, 127);

				ScriptManager.EventCall (4);
				while (ScriptManager.GetEventState (4)) {	yield return null;	}

				VisualSceneManager.Create("VS_KNET_START");
				yield return null;

				VisualSceneManager.SetAnimation("VS_KNET_START", 0, 0);
				VisualSceneManager.SetRepeat("VS_KNET_START", 0, true);
				VisualSceneManager.Open("VS_KNET_START");
				yield return null;

				BGMManager.Get ("4BGMA").BGM_Stop ();
				BGMManager.Get ("4BGMA").Close ();
				BGMManager.Close ("4BGMA");
				BGMManager.Create ("4BGM4");
				BGMManager.Get ("4BGM4").Open ();
				yield return null;

				BGMManager.Get ("4BGM4").BGM_Play ();

				MessageWindowManager.Speak("SRF_FR_S4P02S02_0070");
				yield return null;

				VisualSceneManager.CloseB("VS_KNET_START");
				yield return null;

				VisualSceneManager.Destroy ("VS_KNET_START");

				ScriptManager.EventCall (4);
				while (ScriptManager.GetEventState (4)) {	yield return null;	}

				// Gives one extra frame after event 4 finishes and before VS_KNET and VS222 are
				// created.
				yield return null;

				// VS222 opens just after VS_KNET and stays open under it and the four VS_KNET_*
				// scenes. It is closed only after the second VS_KNET has been destroyed.
				VisualSceneManager.Create("VS_KNET");
				VisualSceneManager.Create("VS222");
				yield return null;

				// Uses texture size argument 8, then sets repeat and animation per index (index 1
				// to 0, index 0 to 1) before Open. The second VS_KNET below repeats this exact
				// setup.
				VisualSceneManager.WindowAdjustTexSize("VS_KNET", 8);
				VisualSceneManager.SetRepeat("VS_KNET", 1, true);
				VisualSceneManager.SetAnimation("VS_KNET", 1, 0);
				VisualSceneManager.SetRepeat("VS_KNET", 0, true);
				VisualSceneManager.SetAnimation("VS_KNET", 0, 1);
				VisualSceneManager.Open("VS_KNET");
				yield return null;

				VisualSceneManager.Open("VS222");
				yield return null;

				FaceManager.SetFaceMode ("FURUYA", FaceManager.FACE_MODE.FACE_DISABLE);

				MessageWindowManager.Speak("SRF_FR_S4P02S02_0080");
				yield return null;

				FaceManager.SetFaceMode ("FURUYA", FaceManager.FACE_MODE.FACE_NORMAL);

				VisualSceneManager.CloseB("VS_KNET");
				yield return null;

				VisualSceneManager.Destroy("VS_KNET");

				// Message window layout for the VS_KNET_* scenes: pseudo allocation at 24, 112
				// with a manual size of 224 by 340. Auto size mode and ENABLE allocation are
				// restored after VS223 is destroyed.
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(24, 112);
				MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE);
				MessageWindowManager.SetSrfWinSize(224, 340);
				VisualSceneManager.Create("VS_KNET_HISTORY");
				yield return null;

				VisualSceneManager.Open("VS_KNET_HISTORY");
				yield return null;

				Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
				// This Speak overload takes a tag plus a string array, and each of the two calls
				// passes one extra tag.
				MessageWindowManager.Speak("KAMUI00", new string[] { "KAMUI01" });
				yield return null;

				MessageWindowManager.Speak("KAMUI02", new string[] { "KAMUI03" });
				yield return null;

				// A second yield in a row, giving one more frame before VS_KNET_HISTORY closes.
				yield return null;

				VisualSceneManager.CloseB("VS_KNET_HISTORY");
				yield return null;

				// Each VS_KNET_* scene is destroyed and the next one created in the same frame,
				// and the new one gets a frame before Open.
				VisualSceneManager.Destroy("VS_KNET_HISTORY");
				VisualSceneManager.Create("VS_KNET_PROFILE");
				yield return null;

				VisualSceneManager.Open("VS_KNET_PROFILE");
				yield return null;

				SystemManager.TimeWait(60);
				yield return null;

				MessageWindowManager.Speak("KAMUI04");
				yield return null;

				VisualSceneManager.CloseB("VS_KNET_PROFILE");
				yield return null;

				VisualSceneManager.Destroy("VS_KNET_PROFILE");
				VisualSceneManager.Create("VS_KNET_SAYING");
				yield return null;

				VisualSceneManager.Open("VS_KNET_SAYING");
				yield return null;

				SystemManager.TimeWait(60);
				yield return null;

				MessageWindowManager.Speak("KAMUI05");
				yield return null;

				VisualSceneManager.CloseB("VS_KNET_SAYING");
				yield return null;

				VisualSceneManager.Destroy("VS_KNET_SAYING");
				VisualSceneManager.Create("VS_KNET_CHAT");
				yield return null;

				VisualSceneManager.Open("VS_KNET_CHAT");
				yield return null;

				SystemManager.TimeWait(60);
				yield return null;

				MessageWindowManager.Speak("KAMUI06");
				yield return null;

				// FX_RIGHT has applied since the history scene and is set back to FX_AUTO after
				// the last KAMUI line.
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);

				VisualSceneManager.CloseB("VS_KNET_CHAT");
				yield return null;

				VisualSceneManager.Destroy("VS_KNET_CHAT");
				VisualSceneManager.Create("VS_KNET");
				yield return null;

				VisualSceneManager.WindowAdjustTexSize("VS_KNET", 8);
				VisualSceneManager.SetRepeat("VS_KNET", 1, true);
				VisualSceneManager.SetAnimation("VS_KNET", 1, 0);
				VisualSceneManager.SetRepeat("VS_KNET", 0, true);
				VisualSceneManager.SetAnimation("VS_KNET", 0, 1);
				VisualSceneManager.Open("VS_KNET");
				yield return null;

				SystemManager.TimeWait(180);
				yield return null;

				VisualSceneManager.CloseB("VS_KNET");
				yield return null;

				VisualSceneManager.Destroy("VS_KNET");

				VisualSceneManager.CloseB("VS222");
				yield return null;

				VisualSceneManager.Destroy("VS222");
				VisualSceneManager.Create("VS223");
				yield return null;

				VisualSceneManager.SetRepeat("VS223", 0, true);
				VisualSceneManager.SetAnimation("VS223", 0, 2);
				VisualSceneManager.Open("VS223");
				yield return null;

				// The fade of 4BGM4 uses the same count, 120, as the wait that follows, and VS223
				// closes after that wait.
				BGMManager.Get("4BGM4").FadeOut(120, 127);

				SystemManager.TimeWait(120);
				yield return null;

				VisualSceneManager.CloseB("VS223");
				yield return null;

				VisualSceneManager.Destroy("VS223");

				MessageWindowManager.SetSrfWinDefMaxSize();
				MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
				FaceContact.FaceRelease("FURUYA");

				// Event 29 is called, 4BGM4 is stopped and closed, and 4BGM1 is created and opened
				// without being played in this method.
				ScriptManager.EventCall(29);
				BGMManager.Get("4BGM4").BGM_Stop();
				BGMManager.Get("4BGM4").Close();
				BGMManager.Close("4BGM4");
				BGMManager.Create("4BGM1");
				BGMManager.Get("4BGM1").Open();
				yield return null;

				// Slot 1 becomes 1, so a later run takes the else-if branch below. Slots 3 and 4
				// become 36 and 37, which select JM88_1 and JM88_2.
				FlagManager.SetValue (1, 1);
				FlagManager.SetValue (3, 36);
				FlagManager.SetValue (4, 37);
				ScriptManager.EventCall (3);
				yield return null;
			}
			else if (FlagManager.GetValue(1) == 1)
			{
				// Waits, then closes and destroys the room window, so this branch speaks no lines
				// in the room.
				SystemManager.TimeWait(120);
				yield return null;

				Common.WindowGeneric<int>.CloseB();
				yield return null;

				SolneVik.Window3DGeneric<int>.Destroy("KAM_FURUYA_ROOM");

				// This branch uses the UL_UR_DL_DR order throughout and sets UL_DR_UR_DL back just
				// before event 29.
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR);

				// VS_KNET_START is created with VS420 but opened only after the music is swapped.
				// VS420 stays open under it and the chat, and is closed last.
				VisualSceneManager.Create("VS_KNET_START");
				VisualSceneManager.Create("VS420");
				VisualSceneManager.SetRepeat("VS420", 0, true);
				VisualSceneManager.SetAnimation("VS420", 0, 0);
				VisualSceneManager.OpenB("VS420");
				yield return null;

				// 4BGMA fades with 30, but the wait that follows is 300, so the fade has that
				// whole wait before BGM_Stop.
				BGMManager.Get("4BGMA").FadeOut(30, 127);

				SystemManager.TimeWait(300);
				yield return null;

				BGMManager.Get("4BGMA").BGM_Stop();
				BGMManager.Get("4BGMA").Close();
				BGMManager.Close("4BGMA");
				BGMManager.Create("4BGM4");
				BGMManager.Get("4BGM4").Open();
				// 4BGM4 is opened and played in the same frame, without the extra yield used in
				// branch 0.
				BGMManager.Get("4BGM4").BGM_Play();
				SystemWindowManager.SetLocation("NETWORK", "CABLE", "MONITOR", "WILL");
				VisualSceneManager.SetRepeat("VS_KNET_START", 0, true);
				VisualSceneManager.SetAnimation("VS_KNET_START", 0, 0);
				VisualSceneManager.OpenB("VS_KNET_START");
				yield return null;

				SystemManager.TimeWait(300);
				yield return null;

				VisualSceneManager.CloseB("VS_KNET_START");
				yield return null;

				VisualSceneManager.Destroy("VS_KNET_START");

				ScriptManager.EventCall (4);
				while (ScriptManager.GetEventState (4)) {	yield return null;	}

				VisualSceneManager.Create("VS_KNET");
				VisualSceneManager.SetRepeat("VS_KNET", 1, true);
				VisualSceneManager.SetAnimation("VS_KNET", 1, 0);
				VisualSceneManager.SetRepeat("VS_KNET", 0, true);
				VisualSceneManager.SetAnimation("VS_KNET", 0, 1);
				// Same VS_KNET settings as branch 0, except that WindowAdjustTexSize comes after
				// the animation setup instead of before it.
				VisualSceneManager.WindowAdjustTexSize("VS_KNET", 8);
				VisualSceneManager.OpenB("VS_KNET");
				yield return null;

				SystemManager.TimeWait(300);
				yield return null;

				VisualSceneManager.CloseB("VS_KNET");
				yield return null;

				VisualSceneManager.Destroy("VS_KNET");

				ScriptManager.EventCall (4);
				while (ScriptManager.GetEventState (4)) {	yield return null;	}

				VisualSceneManager.Create("VS_KNET_CHAT");
				VisualSceneManager.OpenB("VS_KNET_CHAT");
				yield return null;

				// The maximum-size change and FX_RIGHT cover every CHAT line. SetSrfWinDefMaxSize
				// and FX_AUTO reset them after the last one.
				MessageWindowManager.SetSrfWinMaxSize(-1, 250);
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_RIGHT);
				MessageWindowManager.Speak("CHAT_S4P04S02_0000");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0010");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0020");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0030");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0040");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0050");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0060");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0070");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0080");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0090");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0100");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0110");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0120");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0130");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0140");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0150");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0160");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0170");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0180");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0190");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0200");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0210");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0220");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0230");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0240");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0250");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0260");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0270");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0280");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0290");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0300");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0310");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0320");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0330");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0340");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0350");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0360");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0370");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0380");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0390");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0400");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0410");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0420");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0430");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0440");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0450");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0460");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0470");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0480");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0490");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0500");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0510");
				yield return null;

				MessageWindowManager.Speak("CHAT_S4P04S02_0520");
				yield return null;

				MessageWindowManager.SetSrfWinDefMaxSize();
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);

				// The music is faded, stopped and closed before the chat scene closes. Branch 0,
				// by contrast, stops its music only after its visual scenes are gone.
				BGMManager.Get("4BGM4").FadeOut(30, 127);

				SystemManager.TimeWait(30);
				yield return null;

				BGMManager.Get("4BGM4").BGM_Stop();
				BGMManager.Get("4BGM4").Close();
				BGMManager.Close("4BGM4");

				VisualSceneManager.CloseB("VS_KNET_CHAT");
				yield return null;

				VisualSceneManager.Destroy("VS_KNET_CHAT");
				VisualSceneManager.CloseB("VS420");
				yield return null;

				VisualSceneManager.Destroy("VS420");

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
				ScriptManager.EventCall(29);
				BGMManager.Create("4BGM1");
				BGMManager.Get("4BGM1").Open();

				// Slot 1 becomes 3, which selects the last branch below on a later run. Slots 3
				// and 4 become 41 and 50, which pick JM91_1 and JM95_2.
				FlagManager.SetValue (1, 3);
				FlagManager.SetValue (3, 41);
				FlagManager.SetValue (4, 50);
				ScriptManager.EventCall (3);
				yield return null;
			}
			else if (FlagManager.GetValue(1) == 3)
			{
				// As in the slot 1 == 1 branch, the room window closes after a wait and no lines
				// are spoken in the room.
				SystemManager.TimeWait(120);
				yield return null;

				Common.WindowGeneric<int>.CloseB();
				yield return null;

				SolneVik.Window3DGeneric<int>.Destroy("KAM_FURUYA_ROOM");

				// Uses the same location strings as branches 0 and 1, and shows VS_VIRUS with
				// FURUYA's face disabled for all fourteen lines.
				SystemWindowManager.SetLocation("NETWORK", "CABLE", "MONITOR", "WILL");
				VisualSceneManager.Create("VS_VIRUS");
				VisualSceneManager.SetAnimation("VS_VIRUS", 0, 0);
				VisualSceneManager.Open("VS_VIRUS");
				yield return null;

				FaceManager.SetFaceMode ("FURUYA", FaceManager.FACE_MODE.FACE_DISABLE);

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0000");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0010");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0020");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0030");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0040");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0050");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0060");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0070");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0080");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0090");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0100");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0110");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0120");
				yield return null;

				MessageWindowManager.Speak("SRF_FR_S4P06S01_0130");
				yield return null;

				FaceManager.SetFaceMode ("FURUYA", FaceManager.FACE_MODE.FACE_NORMAL);

				VisualSceneManager.CloseB("VS_VIRUS");
				yield return null;

				VisualSceneManager.Destroy("VS_VIRUS");

				VisualSceneManager.Create("VS_KNET_DEAD");
				VisualSceneManager.SetRepeat("VS_KNET_DEAD", 0, true);
				VisualSceneManager.SetAnimation("VS_KNET_DEAD", 0, 1);
				VisualSceneManager.Open("VS_KNET_DEAD");
				yield return null;

				SystemManager.TimeWait(60);
				yield return null;

				// FlushOut with 60, then a switch of index 0 from animation 1 to 0, then FlushIn
				// with 60. The switch sits between the two calls, so the new animation is the one
				// that flushes in.
				VisualSceneManager.FlushOut("VS_KNET_DEAD", 60, true);
				yield return null;

				VisualSceneManager.SetRepeat("VS_KNET_DEAD", 0, true);
				VisualSceneManager.SetAnimation("VS_KNET_DEAD", 0, 0);
				VisualSceneManager.FlushIn("VS_KNET_DEAD", 60, true);
				yield return null;

				SystemManager.TimeWait(300);
				yield return null;

				VisualSceneManager.CloseB("VS_KNET_DEAD");
				yield return null;

				VisualSceneManager.Destroy("VS_KNET_DEAD");

				BGMManager.Get("4BGMA").FadeOut(30, 127);
				SystemManager.TimeWait(30);
				yield return null;

				BGMManager.Get("4BGMA").BGM_Stop();
				BGMManager.Get("4BGMA").Close();
				BGMManager.Close("4BGMA");

				// Event 29 is called and 4BGMA is already stopped before event 23 starts the SM/KS
				// exchange.
				ScriptManager.EventCall (29);

				ScriptManager.EventCall(23);
				while( ScriptManager.GetEventState(23) )				{	yield return null;	}

				// This exchange opens with an SRF_SM line. DR_UL_DL_UR precedes SM lines and
				// DL_UR_DR_UL precedes KS lines, matching branch 2.
				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
				MessageWindowManager.Speak("SRF_SM_S4P06S02_0000");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
				MessageWindowManager.Speak("SRF_KS_S4P06S02_0000");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
				MessageWindowManager.Speak("SRF_SM_S4P06S02_0010");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
				MessageWindowManager.Speak("SRF_KS_S4P06S02_0010");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
				MessageWindowManager.Speak("SRF_SM_S4P06S02_0020");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
				MessageWindowManager.Speak("SRF_KS_S4P06S02_0020");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
				MessageWindowManager.Speak("SRF_SM_S4P06S02_0030");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
				MessageWindowManager.Speak("SRF_KS_S4P06S02_0030");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
				MessageWindowManager.Speak("SRF_SM_S4P06S02_0040");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
				MessageWindowManager.Speak("SRF_KS_S4P06S02_0040");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
				MessageWindowManager.Speak("SRF_SM_S4P06S02_0050");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
				MessageWindowManager.Speak("SRF_KS_S4P06S02_0050");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
				MessageWindowManager.Speak("SRF_SM_S4P06S02_0060");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
				MessageWindowManager.Speak("SRF_KS_S4P06S02_0060");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
				MessageWindowManager.Speak("SRF_SM_S4P06S02_0070");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
				MessageWindowManager.Speak("SRF_KS_S4P06S02_0070");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
				MessageWindowManager.Speak("SRF_SM_S4P06S02_0080");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
				MessageWindowManager.Speak("SRF_KS_S4P06S02_0080");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
				MessageWindowManager.Speak("SRF_SM_S4P06S02_0090");
				yield return null;

				FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL);
				MessageWindowManager.Speak("SRF_KS_S4P06S02_0090");
				yield return null;

				ScriptManager.EventCall(24);
				while( ScriptManager.GetEventState(24) )				{	yield return null;	}

				ScriptManager.EventCall (29);
				BGMManager.Create("4BGM1");
				BGMManager.Get("4BGM1").Open();
				SystemWindowManager.ScreenIn();

				// Slot 1 becomes 5, which no branch here handles, so a rerun with that value takes
				// the else branch and stops after the room subtitle. Slots 3 and 4 become 41 and
				// 58, which pick JM91_1 and JM100_2.
				FlagManager.SetValue (1, 5);
				FlagManager.SetValue (3, 41);
				FlagManager.SetValue (4, 58);
				ScriptManager.EventCall (3);
				yield return null;
			}
		}
	}
}
