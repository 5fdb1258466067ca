/*
 * Runs one scripted story sequence as a Unity coroutine on the partial class LunScript. It starts
 * two helper tasks and plays a video, then shows dialogue over several shots of one visual scene
 * and finally calls event 2. Almost every step is a static manager call followed by yield return
 * null, so the calls go out strictly in the written order, one batch per resumption. Local flag
 * S00P00S00_0000 is rewritten as a stage number throughout, and flag S00P00S00_0017 is polled as a
 * gate; these two flags are the state this method shares with other code. The VS08 scene, two BGM
 * channels and the face lock-on targets are set up, toggled and released within this one method.
 */
using UnityEngine;
using System.Collections;
using Common;


public partial class LunScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// The only conditional waits are the two while loops, one on flag 0017 and one on the int
	/// window's state. No manager call's result is checked, and there is no early exit, so every
	/// step runs each time the coroutine is driven to its end.
	/// </summary>
	IEnumerator TASK_3D1(){
		// Stage 9 is in place before TASK_3D2 is started. The values written to this flag later
		// run 1, 0, 1, 2, 3, 4, 5, 7, 6, 5, 7, 8, 6, 7, so they are not in increasing order. Code
		// that tests the flag with less-than or greater-than would misread the later stages.
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 9 );
		ScriptManager.TaskCall( TASK_3D2() );
		SystemManager.TimeWait( 120 );
		yield return null;
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		SilverVideo.Video.LoadB(	"moon01" );
		yield return null;
		// Automatic allocation for the video window is switched off only between here and the
		// re-enable that follows CloseB, bracketing the explicit SetXY position. The message
		// window gets the same disable and enable bracket around its SetDL placement near the end.
		Common.WindowGeneric< SilverVideo.Video.WindowType >.SetAllocMode(	FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		Common.WindowGeneric< SilverVideo.Video.WindowType >.SetXY(	80, 152 );
		Common.WindowGeneric< SilverVideo.Video.WindowType >.OpenB();
		yield return null;
		SilverVideo.Video.PlayB();
		yield return null;
		Common.WindowGeneric< SilverVideo.Video.WindowType >.CloseB();
		yield return null;
		Common.WindowGeneric< SilverVideo.Video.WindowType >.SetAllocMode(	FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		// Flag 0017 is cleared here and polled after the narration; nothing in this method ever
		// sets it to a nonzero value.
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0017, 0 );
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 1 );
		// Both size limits take -1 as their first argument. They stay in force for all six
		// narration lines until the two SetSrfWinDef calls, so any line inserted before that reset
		// inherits max 370 and min 380.
		MessageWindowManager.SetSrfWinMaxSize( -1, 370 );
		MessageWindowManager.SetSrfWinMinSize( -1, 380 );
		MessageWindowManager.Speak(	"SRF_NA_S00P00S00_0100" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NA_S00P00S00_0110" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NA_S00P00S00_0120" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NA_S00P00S00_0130" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NA_S00P00S00_0140" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NA_S00P00S00_0150" );
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.SetSrfWinDefMinSize();
		// Checks once per resumption until flag 0017 is nonzero. This method zeroed it just before
		// the narration and never writes it again, so only other code can end the wait; if none
		// does, the coroutine keeps yielding here.
		while( FlagManager.GetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0017 ) == 0 ){
			yield return null;
		}
		MiniMapWindowManager.MiniMap( MapDefine.eMap._02 );
		yield return null;
		SystemManager.TimeWait( 120 );
		yield return null;
		// Both channels are created and opened now, and both are closed at the very end. In
		// between, 0BGM2 is faded out and stopped during the second shot, and 0BGM0 is faded in
		// only before the third shot.
		BGMManager.Create(	"0BGM2" );
		BGMManager.Get(	"0BGM2" ).Open();
		BGMManager.Create(	"0BGM0" );
		BGMManager.Get(	"0BGM0" ).Open();
		SystemWindowManager.ScreenIn();
		// VS08 is created once and reused for every shot below. Each shot opens it, sets lock-on
		// rectangles, speaks lines, clears the lock-on flags and closes it. It is destroyed only
		// after the last shot.
		VisualSceneManager.Create(	"VS08" );
		SystemWindowManager.SetLocation(	"STR_24WARD", "STR_AREA_E3", "NO_LOCINFO", "NO_LOCINFO" );
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 0 );
		SystemManager.TimeWait( 240 );
		yield return null;
		JimakuManager.SetLocation(	"STRJ_DOTE2_DATE", "STRJ_DOTE2_TIME", "STRJ_DOTE2_PLACE1", "STRJ_DOTE2_PLACE2", true );
		yield return null;
		// The same sound is faded again later with the same first argument, 90, but the third
		// argument is raised from 32 to 64 and the last is cut from 60 to 30.
		SoundPlayer.VolumeFadeSE(	"SE_CARENGINKOUAN", 90, 32, 60 );
		SystemManager.TimeWait( 60 );
		yield return null;
		// The int window keeps a height of 232 throughout. Its width goes 200, 288, 220, 288 and
		// 280 across this method.
		Common.WindowGeneric< int >.Size(	200, 232 );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S01_0000" );
		yield return null;
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 1 );
		SystemManager.TimeWait( 60 );
		yield return null;
		JimakuManager.SetLocation(	"JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_CAULI1_PLACE2", "JIMAKU_NODISP", true );
		yield return null;
		SystemManager.TimeWait( 180 );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NT_S00P02S01_0010" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NT_S00P02S01_0020" );
		yield return null;
		//ボタン待ち
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 2 );
		// Stage 2 is written before this loop starts, so it stays visible for the whole wait. The
		// loop ends only when GetState returns exactly 0, and stage 3 is written right after.
		while( Common.WindowGeneric< int >.GetState() != 0 ){
			yield return null;
		}
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 3 );
		Common.WindowGeneric< int >.SetWH( 288, 232 );
		// Most SetBlock calls in this method come right after a stage value is written to flag
		// 0000, and each is followed by one yield before the next step.
		ScriptManager.SetBlock( true, -1 );
		yield return null;
		SoundPlayer.VolumeFadeSE(	"SE_CARENGINKOUAN", 90, 64, 30 );
		SystemManager.TimeWait( 120 );
		yield return null;
		Common.WindowGeneric< int >.Size(	220, 232 );
		MessageWindowManager.Speak(	"SRF_SA_S00P02S01_0000" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NT_S00P02S01_0030" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_SA_S00P02S01_0010" );
		yield return null;
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 4 );
		SystemManager.TimeWait( 30 );
		yield return null;
		Common.WindowGeneric< int >.Size(	288, 232 );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S01_0040" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_SA_S00P02S01_0020" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NT_S00P02S01_0050" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_IN_S00P02S01_0000" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NT_S00P02S01_0060" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_IN_S00P02S01_0010" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NT_S00P02S01_0070" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_SA_S00P02S01_0030" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NT_S00P02S01_0080" );
		yield return null;
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 5 );
		// The first opening of VS08 comes with no WindowAdjustTexSize or SetAnimation call. Every
		// later opening first passes the same index, 1, 2 or 3, to both of those calls.
		VisualSceneManager.OpenB(	"VS08" );
		yield return null;
		// Each lock-on is an X, Y, W, H rectangle. For SAKAMOTO this gives x 14 to 71 and y 27 to
		// 60, and for INOMATA x 104 to 142 and y 57 to 88. The flag turns it on and the window
		// call names which window it refers to.
		FaceManager.SetLockOnX(	"SAKAMOTO", 14 );
		FaceManager.SetLockOnY(	"SAKAMOTO", 27 );
		FaceManager.SetLockOnW(	"SAKAMOTO", 57 );
		FaceManager.SetLockOnH(	"SAKAMOTO", 33 );
		FaceManager.SetLockOnFlag(	"SAKAMOTO", true );
		FaceManager.SetLockOnWindow(	"SAKAMOTO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL );
		FaceManager.SetLockOnX(	"INOMATA", 104 );
		FaceManager.SetLockOnY(	"INOMATA", 57 );
		FaceManager.SetLockOnW(	"INOMATA", 38 );
		FaceManager.SetLockOnH(	"INOMATA", 31 );
		FaceManager.SetLockOnFlag(	"INOMATA", true );
		FaceManager.SetLockOnWindow(	"INOMATA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL );
		// In this shot the reallocation order alternates per speaker. SA lines are preceded by
		// UL_DL_DR_UR and IN lines by UL_DR_UR_DL, and the order set before a Speak stays in force
		// until the next SetReAllocOrder.
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_SA_S00P02S01_0040" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_IN_S00P02S01_0020" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_SA_S00P02S01_0050" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_IN_S00P02S01_0030" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_SA_S00P02S01_0060" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_IN_S00P02S01_0040" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_SA_S00P02S01_0070" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_IN_S00P02S01_0050" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_SA_S00P02S01_0080" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_SA_S00P02S01_0090" );
		yield return null;
		// UL_DR_UR_DL is left in place here and is not set again before the next shot, so the
		// first line of that shot is spoken with this order.
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		// In every shot the lock-on flags are switched off before CloseB, so no face stays locked
		// to a closed window.
		FaceManager.SetLockOnFlag(	"SAKAMOTO", false );
		FaceManager.SetLockOnFlag(	"INOMATA", false );
		VisualSceneManager.CloseB(	"VS08" );
		yield return null;
		Common.WindowGeneric< int >.SetWH( 280, 232 );
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 7 );
		ScriptManager.SetBlock( true, -1 );
		yield return null;
		// TASK_3D3 starts with stage 7 already written, immediately before the curtain closes.
		ScriptManager.TaskCall( TASK_3D3() );
		SystemWindowManager.CurtainCloseB();
		yield return null;
		// While the curtain is closed, the int window fade, the cleared location, ScreenOut and
		// stage 6 are all applied before CurtainOpenB.
		Common.WindowGeneric< int >.FadeIn(	0 );
		SystemWindowManager.SetLocation(	"NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
		SystemWindowManager.ScreenOut();
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 6 );
		SystemWindowManager.CurtainOpenB();
		yield return null;
		SystemManager.TimeWait( 120 );
		yield return null;
		JimakuManager.SetLocation(	"STRJ_CAULIARRIVE_DATE", "STRJ_CAULIARRIVE_TIME", "STRJ_CAULIARRIVE_PLACE1", "STRJ_CAULIARRIVE_PLACE2", true );
		yield return null;
		ScriptManager.SetBlock( true, -1 );
		yield return null;
		MessageWindowManager.Speak(	"SRF_KS_S00P02S02_0000" );
		yield return null;
		// Stages 5, 7 and 8 follow each other across one curtain close and open, with only one
		// line spoken after the last of them.
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 5 );
		SystemManager.TimeWait( 60 );
		yield return null;
		SystemWindowManager.CurtainCloseB();
		yield return null;
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 7 );
		SystemWindowManager.CurtainOpenB();
		yield return null;
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 8 );
		ScriptManager.SetBlock( true, -1 );
		yield return null;
		MessageWindowManager.Speak(	"SRF_NT_S00P02S02_0001" );
		yield return null;
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 6 );
		ScriptManager.SetBlock( true, -1 );
		yield return null;
		BGMManager.Get(	"0BGM2" ).FadeOut(	600, 127 );
		// Fading out 0BGM2 starts in the same step that opens this shot. The channel is stopped
		// outright with BGM_Stop later in the shot.
		VisualSceneManager.WindowAdjustTexSize(	"VS08", 1 );
		VisualSceneManager.SetAnimation(	"VS08", 0, 1 );
		VisualSceneManager.OpenB(	"VS08" );
		yield return null;
		// The rectangles differ from the first shot: SAKAMOTO now covers x 7 to 63 and y 24 to
		// 162, and INOMATA x 109 to 186 and y 63 to 150. SetLockOnWindow is not called here, so
		// the last window choice given for these names is the one from the first shot.
		FaceManager.SetLockOnX(	"SAKAMOTO", 7 );
		FaceManager.SetLockOnY(	"SAKAMOTO", 24 );
		FaceManager.SetLockOnW(	"SAKAMOTO", 56 );
		FaceManager.SetLockOnH(	"SAKAMOTO", 138 );
		FaceManager.SetLockOnFlag(	"SAKAMOTO", true );
		FaceManager.SetLockOnX(	"INOMATA", 109 );
		FaceManager.SetLockOnY(	"INOMATA", 63 );
		FaceManager.SetLockOnW(	"INOMATA", 77 );
		FaceManager.SetLockOnH(	"INOMATA", 87 );
		FaceManager.SetLockOnFlag(	"INOMATA", true );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S02_0000" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_SA_S00P02S02_0000" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S02_0010" );
		yield return null;
		BGMManager.Get(	"0BGM2" ).BGM_Stop();
		FaceManager.SetLockOnFlag(	"SAKAMOTO", false );
		FaceManager.SetLockOnFlag(	"INOMATA", false );
		VisualSceneManager.CloseB(	"VS08" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_SA_S00P02S02_0010" );
		yield return null;
		VisualSceneManager.WindowAdjustTexSize(	"VS08", 2 );
		VisualSceneManager.SetAnimation(	"VS08", 0, 2 );
		VisualSceneManager.OpenB(	"VS08" );
		yield return null;
		// NATSUME's rectangle covers x 23 to 73 and y 143 to 249. It is the only lock-on in this
		// shot.
		FaceManager.SetLockOnX(	"NATSUME", 23 );
		FaceManager.SetLockOnY(	"NATSUME", 143 );
		FaceManager.SetLockOnW(	"NATSUME", 50 );
		FaceManager.SetLockOnH(	"NATSUME", 106 );
		FaceManager.SetLockOnFlag(	"NATSUME", true );
		FaceManager.SetLockOnWindow(	"NATSUME", FaceManager.LOCKONWINDOW.WINDOW_VISUAL );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S02_0020" );
		yield return null;
		FaceManager.SetLockOnFlag(	"NATSUME", false );
		VisualSceneManager.CloseB(	"VS08" );
		yield return null;
		SystemManager.TimeWait( 30 );
		yield return null;
		// 0BGM0 goes through Create and Open a second time here, then is faded in with 1 and 127.
		// 127 is also the second argument of both FadeOut calls.
		BGMManager.Create(	"0BGM0" );
		BGMManager.Get(	"0BGM0" ).Open();
		BGMManager.Get(	"0BGM0" ).BGM_FadeIn(	1, 127 );
		SystemManager.TimeWait( 180 );
		yield return null;
		VisualSceneManager.WindowAdjustTexSize(	"VS08", 3 );
		VisualSceneManager.SetAnimation(	"VS08", 0, 3 );
		VisualSceneManager.OpenB(	"VS08" );
		yield return null;
		// NATSUME gets the tallest rectangle in the method, 255 high, covering y 24 to 279. No
		// window is set for NATSUME here, so the earlier WINDOW_VISUAL call is the last one given.
		FaceManager.SetLockOnX(	"NATSUME", 0 );
		FaceManager.SetLockOnY(	"NATSUME", 24 );
		FaceManager.SetLockOnW(	"NATSUME", 50 );
		FaceManager.SetLockOnH(	"NATSUME", 255 );
		FaceManager.SetLockOnFlag(	"NATSUME", true );
		FaceManager.SetLockOnX(	"KUSABI", 48 );
		FaceManager.SetLockOnY(	"KUSABI", 122 );
		FaceManager.SetLockOnW(	"KUSABI", 56 );
		FaceManager.SetLockOnH(	"KUSABI", 116 );
		FaceManager.SetLockOnFlag(	"KUSABI", true );
		FaceManager.SetLockOnWindow(	"KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL );
		// In this shot KS lines are preceded by UL_DR_UR_DL and NT lines by UL_DL_DR_UR. That is
		// the reverse of the order NT used in the second shot.
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0000" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0000" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0010" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0010" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0020" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0020" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0030" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0030" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0040" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0040" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0050" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0050" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0060" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0060" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0070" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0070" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0080" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0080" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0090" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0090" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_SA_S00P02S03_0000" );
		yield return null;
		// The message window is placed explicitly with SetDL(16, 440) for one line only. Auto
		// sizing is then selected and allocation re-enabled before the next line.
		Common.WindowGeneric< MessageWindowManager.WindowType >.SetAllocMode(	FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		Common.WindowGeneric< MessageWindowManager.WindowType >.SetDL(	16, 440 );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0100" );
		yield return null;
		MessageWindowManager.SetSrfWinSizeMode( MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE );
		Common.WindowGeneric< MessageWindowManager.WindowType >.SetAllocMode(	FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_SA_S00P02S03_0010" );
		yield return null;
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0100" );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
		MessageWindowManager.Speak(	"SRF_NT_S00P02S03_0110" );
		yield return null;
		// 0BGM0 starts fading out two lines before the last line of the shot, with a wait of 120
		// in between.
		BGMManager.Get(	"0BGM0" ).FadeOut(	360, 127 );
		SystemManager.TimeWait( 120 );
		yield return null;
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
		MessageWindowManager.Speak(	"SRF_KS_S00P02S03_0110" );
		yield return null;
		FaceManager.SetLockOnFlag(	"NATSUME", false );
		FaceManager.SetLockOnFlag(	"KUSABI", false );
		VisualSceneManager.CloseB(	"VS08" );
		yield return null;
		// Destroy comes only after the final CloseB. The four FaceRelease calls cover every name
		// used with SetLockOn in this method.
		VisualSceneManager.Destroy(	"VS08" );
		FaceContact.FaceRelease(	"KUSABI" );
		FaceContact.FaceRelease(	"NATSUME" );
		FaceContact.FaceRelease(	"SAKAMOTO" );
		FaceContact.FaceRelease(	"INOMATA" );
		FlagManager.SetValue( FlagManager.LOCALFLAG.LOCALFLAG_S00P00S00_0000, 7 );
		ScriptManager.SetBlock( true, -1 );
		yield return null;
		// Each channel is closed first through its instance and then by name on BGMManager. 0BGM0
		// is stopped before it is closed, while 0BGM2 was already stopped earlier.
		BGMManager.Get(	"0BGM2" ).Close();
		BGMManager.Close(	"0BGM2" );
		BGMManager.Get(	"0BGM0" ).BGM_Stop();
		BGMManager.Get(	"0BGM0" ).Close();
		BGMManager.Close(	"0BGM0" );
		// The event call is the last step, issued only after the scene, faces and both BGM
		// channels have been released; one more yield then ends the coroutine.
		ScriptManager.EventCall( 2 );
		yield return null;
	}
}
