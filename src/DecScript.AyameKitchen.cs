/*
 * Scripted scene coroutines for a partial MonoBehaviour. Ev_DEC sets up the room, plays the
 * opening exchange and hands control to the menu, while Ev_AyameSpeak, Ev_SummioSpeak and
 * Ev_P05S03_Kitchen are the follow-up interactions. They share state only through FlagManager: the
 * first run of Ev_AyameSpeak sets flag 34, which unlocks the kitchen conversation, and that
 * conversation sets flag 1, which switches the line Ev_SummioSpeak speaks. Each coroutine ends by
 * calling OperateEnableB, and Ev_AyameSpeak fetches the "1BGMC" track that Ev_DEC creates, so
 * Ev_DEC is expected to run first. Most steps are followed by yield return null, which hands one
 * frame back to Unity before the next call.
 */
using UnityEngine;
using System.Collections;

public partial class DecScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Kitchen conversation. Runs only once flag 34 is set and flag 1 is still clear, so it plays
	/// at most once; otherwise it only re-enables the menu.
	/// </summary>
	IEnumerator Ev_P05S03_Kitchen()
	{
		if (FlagManager.GetFlag( 34 ) == true)
		{
			if (FlagManager.GetFlag(1) == false ) {
				VisualSceneManager.Create("VS_P05S03_2L");
				VisualSceneManager.Create("VS_P05S03_2R");
				
				// The menu is disabled only on this path. The OperateEnableB at the end of this
				// branch, not the one after the if, turns it back on.
				SilverMenu.Menu.OperateDisableB(null);
				yield return null;
				
				// Allocation is switched off for both visual scenes before their coordinates are
				// set, and both are switched back to WINDOW_ALLOC_ENABLE before Destroy. The
				// scenes share y 56, with the left at x 16 and the right at x 176.
				VisualSceneManager.SetAllocMode("VS_P05S03_2L", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
				VisualSceneManager.SetXY("VS_P05S03_2L", 16, 56 );
				
				VisualSceneManager.SetAllocMode("VS_P05S03_2R", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
				VisualSceneManager.SetXY("VS_P05S03_2R", 176, 56 );
				
				// The int-typed common window stays closed while the conversation plays and is
				// reopened with OpenB near the end of the branch.
				Common.WindowGeneric<int>.CloseB();
				yield return null;
				
				// The message window gets a fixed position of (43, 326) and a manual size of 233
				// by 100. SRF_AUTOWINSIZE and allocation are restored before the branch ends, so
				// later speech goes back to automatic sizing.
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY( 43+ 0, 326 );
				MessageWindowManager.SetSrfWinSize(233,100);
					
				MessageWindowManager.SetSrfWinSizeMode ( MessageWindowManager.WINSIZE.SRF_MANUALWINSIZE );
				
				VisualSceneManager.Open("VS_P05S03_2L");
				yield return null;
				
				// The right scene is given FX_RIGHT just before it opens and is reset to FX_AUTO
				// right after its CloseB.
				VisualSceneManager.SetFXPos("VS_P05S03_2R" ,FilmWindowBase.FX_POS.FX_RIGHT) ;
				VisualSceneManager.OpenB("VS_P05S03_2R");
				yield return null;
				
				// Each face lock-on names a window and a rectangle inside it. SUMIO goes to
				// WINDOW_VISUAL2 at (8, 32), sized 88 by 100, and AYAME goes to WINDOW_VISUAL at
				// (40, 6), sized 74 by 94. Both lock-on flags are cleared once the last line is
				// spoken.
				FaceManager.SetLockOnFlag("SUMIO", true);
				FaceManager.SetLockOnWindow("SUMIO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL2);
				FaceManager.SetLockOnX("SUMIO", 8);
				FaceManager.SetLockOnY("SUMIO", 32);
				FaceManager.SetLockOnW("SUMIO", 88);
				FaceManager.SetLockOnH("SUMIO", 100);
				
				FaceManager.SetLockOnFlag("AYAME", true);
				FaceManager.SetLockOnWindow("AYAME", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
				FaceManager.SetLockOnX("AYAME", 0+40);
				FaceManager.SetLockOnY("AYAME", 6);
				FaceManager.SetLockOnW("AYAME", 74);
				FaceManager.SetLockOnH("AYAME", 94);
				
				// Keys alternate between the SM and AY prefixes in ascending number, with one
				// frame yielded after each. A new line means inserting another Speak and yield
				// pair in sequence.
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0250");
				yield return null;
			
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0240");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0260");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0250");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0270");
				yield return null;
					
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0260");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0280");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0270");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0290");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0280");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0300");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0290");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0310");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0300");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0320");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0310");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0330");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0320");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0340");
				yield return null;
					
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0330");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0350");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0340");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0360");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0350");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0370");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0360");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0380");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0370");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0390");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0380");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0400");
				yield return null;
				
				MessageWindowManager.Speak("SRF_AY_S01P05S03_0390");
				yield return null;
				
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0410");
				yield return null;
				
				// The sound effect and TimeWait(60) come before the last SM line, with a single
				// yield after both.
				SoundPlayer.PlayOnceSE("SE_CLOZET1",1.0f,1.0f);
				SystemManager.TimeWait(60);
				yield return null;
				
				// Setting flag 1 here makes the inner check above fail on later calls, so those
				// calls only re-enable the menu. It also switches Ev_SummioSpeak to its
				// SRF_SM_S01P05S03_2010 line.
				FlagManager.SetFlag ( 1 ,true );
				MessageWindowManager.Speak("SRF_SM_S01P05S03_0420");
				yield return null;
				
				FaceManager.SetLockOnFlag("SUMIO", false);
				FaceManager.SetLockOnFlag("AYAME", false);
				
				// Teardown reverses setup: close the left scene, close the right one, reset the
				// right scene's FX position, re-enable allocation, then Destroy both. The message
				// window's allocation and size mode are restored after the scenes are gone.
				VisualSceneManager.Close("VS_P05S03_2L");
				yield return null;
				VisualSceneManager.CloseB("VS_P05S03_2R");
				yield return null;
				VisualSceneManager.SetFXPos("VS_P05S03_2R" ,FilmWindowBase.FX_POS.FX_AUTO ) ;

				
				VisualSceneManager.SetAllocMode("VS_P05S03_2L", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
				VisualSceneManager.SetAllocMode("VS_P05S03_2R", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
				
				VisualSceneManager.Destroy("VS_P05S03_2L");
				VisualSceneManager.Destroy("VS_P05S03_2R");
				
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
				MessageWindowManager.SetSrfWinSizeMode ( MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE );
				
				// Sets block 1 of DEC_SCN_KA_ROOM back to 1, undoing the 0 that Ev_DEC stores for
				// the same block.
				SolneVik.Window3DGeneric<int>.SceneSetBlockSelectable("DEC_SCN_KA_ROOM",1 ,1 ); //Scene name, BlockNo, flag
				SolneVik.Window3DGeneric<int>.CameraSetViewPoint(3 ,2 );
				
				Common.WindowGeneric<int>.OpenB();
				yield return null;
				
				SilverMenu.Menu.OperateEnableB(null);
				yield return null;
				// Ending here keeps the fall-through OperateEnableB below from running a second
				// time.
				yield break;
			}
		}
		
		// Reached when flag 34 is clear or flag 1 is already set; the conversation is skipped and
		// only the menu is re-enabled.
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}
	/// <summary>
	/// Opening sequence for the room. The BGM track is created and opened here, but it only starts
	/// playing after the 3D scene is built behind a closed curtain, the window is sized and the
	/// minimap steps have run.
	/// </summary>
	IEnumerator Ev_DEC()
	{
		BGMManager.Create("1BGMC");
		BGMManager.Get("1BGMC").Open();
		
		// The curtain is closed before CreateB builds DEC_SCN_KA_ROOM. It opens only after the
		// common window is sized to 288 by 232 and the camera field is set to 1024.
		SystemWindowManager.CurtainCloseB();
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CreateB("DEC_SCN_KA_ROOM");
		yield return null;
		
		Common.WindowGeneric<int>.SetWH( 288, 232 );
		SolneVik.Window3DGeneric<int>.CameraSetField ( 1024 );
		
		SystemWindowManager.CurtainOpenB();
		yield return null;
		
		
		
		
		// The reallocation order is changed before each of the two MiniMap calls and a third time
		// afterwards. WALLOC_ORDER_UL_DR_UR_DL is the order left in effect for the rest of this
		// coroutine.
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR );
		MiniMapWindowManager.MiniMap ( MapDefine.eMap._07 );
		yield return null;
		
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_DL_UR_DR_UL );
		MiniMapWindowManager.MiniMap ( MapDefine.eMap._12 );
		yield return null;
		
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		
		BGMManager.Get("1BGMC").BGM_Play();
		
		SystemWindowManager.SetLocation(
			"STR_24WARD",
			"STR_AREA_D2",	//Region
			"STR_WORK_CENTER",	//Area
			"STR_GLADIOLUS"
			);
		
		
		
		SystemWindowManager.ScreenIn();
		
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		
		JimakuManager.SetLocation (
			"STRJ_SAME_DAY",
			"STRJ_KAROOM_TIME2",
			"STRJ_KAROOM_PLACE1",
			"STRJ_KAROOM_PLACE2",
			true
		);
		yield return null;
		
		FaceContact.SetStayViewPoint("SUMIO", -2 );
		
		FaceContact.EventId("SUMIO", 58 );
		FaceContact.EventId("AYAME", 59 );
		
		// Two knock effects are separated by TimeWait(10), with TimeWait(60) before them and
		// TimeWait(120) after, each followed by a yielded frame.
		SystemManager.TimeWait(60);
		yield return null;
		SoundPlayer.PlayOnceSE("SE_KNOCK",1.0f,1.0f);
		
		SystemManager.TimeWait(10);
		yield return null;
		
		SoundPlayer.PlayOnceSE("SE_KNOCK",1.0f,1.0f);
		
		SystemManager.TimeWait(120);
		yield return null;
		
		// The common window is narrowed from 288 to 188 wide while the single visual scene sits at
		// (208, 56) with FX_RIGHT. Width 288 is restored once the scene is destroyed.
		Common.WindowGeneric<int>.SizeB(188, 232);
		yield return null;
		
		VisualSceneManager.Create("VS_P05S03");
		VisualSceneManager.SetAllocMode("VS_P05S03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		VisualSceneManager.SetFXPos("VS_P05S03" , FilmWindowBase.FX_POS.FX_RIGHT ) ;
		VisualSceneManager.SetXY("VS_P05S03", 208, 56 );
		
		VisualSceneManager.OpenB("VS_P05S03");
		yield return null;
		
		// AYAME's lock-on rectangle here, at (10, 26) and sized 75 by 147, differs from the one
		// the kitchen conversation sets for the same window.
		FaceManager.SetLockOnFlag("AYAME", true);
		FaceManager.SetLockOnWindow("AYAME", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("AYAME", 0+10);
		FaceManager.SetLockOnY("AYAME", 26);
		FaceManager.SetLockOnW("AYAME", 75);
		FaceManager.SetLockOnH("AYAME", 147);
		
		// The exchange alternates AY and SM keys, starting and ending with AY.
		MessageWindowManager.Speak("SRF_AY_S01P05S03_0000");
		yield return null;
			
		MessageWindowManager.Speak("SRF_SM_S01P05S03_0000");
		yield return null;
		
		MessageWindowManager.Speak("SRF_AY_S01P05S03_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SM_S01P05S03_0010");
		yield return null;
		
		MessageWindowManager.Speak("SRF_AY_S01P05S03_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SM_S01P05S03_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_AY_S01P05S03_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SM_S01P05S03_0030");
		yield return null;
		
		MessageWindowManager.Speak("SRF_AY_S01P05S03_0040");
		yield return null;
		
		MessageWindowManager.Speak("SRF_SM_S01P05S03_0040");
		yield return null;
		
		MessageWindowManager.Speak("SRF_AY_S01P05S03_0050");
		yield return null;

		// Cleanup follows a fixed order: CloseB first, then FX_AUTO and allocation re-enabled,
		// then Destroy.
		VisualSceneManager.CloseB("VS_P05S03");
		yield return null;
		VisualSceneManager.SetFXPos("VS_P05S03" ,FilmWindowBase.FX_POS.FX_AUTO ) ;
		VisualSceneManager.SetAllocMode("VS_P05S03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		VisualSceneManager.Destroy("VS_P05S03");
		
		FaceManager.SetLockOnFlag("AYAME", false);
		
		// Writes 0 to FlagManager value 28 with SetValue, which is separate from the boolean flags
		// that the other coroutines read with GetFlag.
		FlagManager.SetValue(28, 0);
		
		// Sets block 1 of DEC_SCN_KA_ROOM to 0. The completed branch of the kitchen conversation
		// sets it back to 1.
		SolneVik.Window3DGeneric<int>.SceneSetBlockSelectable("DEC_SCN_KA_ROOM",1 ,0 ); //Scene name, BlockNo, flag
		
		Common.WindowGeneric<int>.SizeB(288, 232);
		yield return null;
		
		FaceContact.SetStayViewPoint("AYAME", -2 );
		
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}

	/// <summary>
	/// Lowers the BGM with Decrescendo(120, 64) on entry and raises it with Crescendo(120, 64) at
	/// the end of either branch, using the same arguments.
	/// </summary>
	IEnumerator  Ev_AyameSpeak()
	{
		BGMManager.Get("1BGMC").Decrescendo(120, 64);
		// Once flag 34 is set, the video replays on a loop until Submit is pressed; otherwise this
		// is the first visit, handled in the else branch.
		if (FlagManager.GetFlag( 34 ) == true)
		{
			SilverVideo.Video.LoadB("motiong");
			yield return null;
			
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			
			SilverVideo.Video.SetLoopFlag(true);
			// In this branch the video window is placed at (80, 160) with allocation disabled
			// before it opens.
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
			Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY( 80, 160 );
			
			Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
			yield return null;
			
			SilverVideo.Video.Play();
			yield return null;
			
			
			// Polls Submit once per frame. With the loop flag on, the video repeats for as long as
			// the button is not pressed; a press stops it and leaves the loop after one more
			// frame.
			while(true)
			{
				if (SilverInput.GetButton("Submit") == true) //Button check
				{
					SilverVideo.Video.Stop();
					yield return null;
					break;
				}
				yield return null;
			}
			
			// Teardown order: loop flag off, video window CloseB, Unload, then the common window
			// reopens.
			SilverVideo.Video.SetLoopFlag(false);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
			yield return null;
			
			SilverVideo.Video.Unload();
			
			BGMManager.Get("1BGMC").Crescendo(120, 64);
			Common.WindowGeneric<int>.OpenB();
			yield return null;
		}
		else {
			
			// Setting flag 34 first sends later calls to the replay branch above and lets
			// Ev_P05S03_Kitchen start its conversation.
			FlagManager.SetFlag (34 ,true);
			SystemManager.TimeWait(10);
			yield return null;
			
			SilverVideo.Video.LoadB("motiong");
			yield return null;
			
			
			Debug.LogWarning("test");
			Common.WindowGeneric<int>.CloseB();
			yield return null;
			
			// Here the video loops through the five spoken lines and is stopped right after the
			// last one, with no button check.
			SilverVideo.Video.SetLoopFlag(true);
			
			Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
			yield return null;
			
			SilverVideo.Video.Play();
			yield return null;
			
			
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0220");
			yield return null;
			
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0220");
			yield return null;
			
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0230");
			yield return null;
				
			MessageWindowManager.Speak("SRF_AY_S01P05S03_0230");
			yield return null;
			
			MessageWindowManager.Speak("SRF_SM_S01P05S03_0240");
			yield return null;
			
			SilverVideo.Video.Stop();
			yield return null;
			
			
			SilverVideo.Video.SetLoopFlag(false);
			Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
			yield return null;
			
			SilverVideo.Video.Unload();
			
			BGMManager.Get("1BGMC").Crescendo(120, 64);
			Common.WindowGeneric<int>.OpenB();
			yield return null;
		}
		 
		// Both branches reach here, so the menu is re-enabled whichever path ran.
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}
	
	/// <summary>
	/// Speaks one line chosen by flag 1, which the kitchen conversation sets, then re-enables the
	/// menu.
	/// </summary>
	IEnumerator Ev_SummioSpeak()
	{
		if (FlagManager.GetFlag(1) == true ) {
			MessageWindowManager.Speak("SRF_SM_S01P05S03_2010");
			yield return null;
		}
		else {
			MessageWindowManager.Speak("SRF_SM_S01P05S03_2000");
			yield return null;
		}
		
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}
}
