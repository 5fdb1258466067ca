/*
 * Scripted scene steps for one building, each written as a Unity coroutine that sends commands to
 * static window, sound, message, face and flag managers and yields a frame between steps so each
 * command runs on a later frame. Each sequence ends by passing control on with
 * ScriptManager.ExecFunc or by re-enabling menu operation with OperateEnableB(null). Flag 5 is the
 * state they share: ScreenInCoroutine sets it to 0, the location coroutines set it to 1, and the
 * exit coroutines read it to decide whether to play the elevator transition and which other
 * floor's 3D window to destroy before storing their own floor's value.
 */
using UnityEngine;
using System.Collections;


public partial class LifScript : MonoBehaviour, ISilverChapter {
	/// <summary>
	/// Replaces VS09 and the ECR 3D window with the STAIR window and VS10, runs the dialogue, plays
	/// two videos in one video window, then hands off through ExecFunc(33).
	/// </summary>
	IEnumerator ObjectOutCoroutine()
	{
		// VS09 is closed and given a frame before it is destroyed, a close-then-destroy order used
		// for every scene and window in this file.
		VisualSceneManager.CloseB( "VS09" );
		yield return null;
		VisualSceneManager.Destroy( "VS09" );
		// 5BGMM is only faded here; it is stopped, closed and released by name after the first
		// spoken line below.
		BGMManager.Get( "5BGMM" ).FadeOut(60, 127);
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_ECR");
		SolneVik.Window3DGeneric<int>.CreateB( "LIF_SC_ECR_STAIR" );
		yield return null;

		VisualSceneManager.Create("VS10");
		SystemManager.TimeWait(60);
		yield return null;

		//「おや、鍵がかかってますよ」
		MessageWindowManager.Speak( "SRF_NK_S05P03S03_0040" );
		yield return null;
		// The instance is stopped and closed before BGMManager.Close releases the name, so
		// Get("5BGMM") is not called on it after this point.
		BGMManager.Get( "5BGMM" ).Stop();
		BGMManager.Get( "5BGMM" ).Close();
		BGMManager.Close("5BGMM");
		
		MessageWindowManager.Speak( "SRF_SK_S05P03S03_0230" );
		yield return null;
		
		//「でも大丈夫ですよ」
		MessageWindowManager.Speak( "SRF_NK_S05P03S03_0050" );
		yield return null;

		SolneVik.Window3DGeneric<int>.Visible( "LIF_SC_ECR_STAIR", 1 );
		Common.WindowGeneric<int>.SetWH( 288, 232 );
		SystemManager.TimeWait(60);
		yield return null;

		FaceContact.SetStayViewPoint( "SAKURA", -1 );
		SolneVik.Window3DGeneric<int>.Visible( "LIF_SC_ECR_STAIR", 1 );
		SolneVik.Window3DGeneric<int>.CameraPlay( 0, 0 );
		
		//「ほら！」
		SystemManager.TimeWait(10);
		yield return null;

		//「f19」
		Common.WindowGeneric<int>.Open();
		yield return null;
		
		SoundPlayer.PlayOnceSE("XA_KAMUIOPENDOOR", 1.0f, 1.0f);
		SystemManager.TimeWait(390);
		yield return null;
		
		//f25「はっ！」
		SystemManager.TimeWait(120);
		yield return null;
		
		// VS10 is put in pseudo allocation mode and placed by hand before it opens; it is set back
		// to enable mode before it closes.
		VisualSceneManager.SetAllocMode( "VS10", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO );
		VisualSceneManager.SetXY( "VS10", 128, 56 );
		VisualSceneManager.WindowAdjustTexSize( "VS10", 0 ); 
		// Flags 23, 24 and 25 are cleared before VS10 opens.
		FlagManager.SetValue( 23, 0 );
		FlagManager.SetValue( 24, 0 );
		FlagManager.SetValue( 25, 0 );
		VisualSceneManager.OpenB("VS10");
		yield return null;

		//「目の前は別の世界だった」
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		//「現世の風景が掻き消えて」
		SystemManager.TimeWait(360);
		yield return null;
		
		//「手を引かれるままにわたしは進んだ」
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_ECR_STAIR");
		SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
		SystemWindowManager.ScreenOut();
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		// Waits a frame at a time until the door sound from earlier finishes, so VS10 is not torn
		// down while it still plays; if the sound has already ended, the loop body never runs.
		while(SoundPlayer.IsPlaySE("XA_KAMUIOPENDOOR"))
		{
			yield return null;
		}
		VisualSceneManager.SetAllocMode( "VS10", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		VisualSceneManager.CloseB( "VS10" );
		yield return null;
		VisualSceneManager.Destroy( "VS10" );
		FaceContact.SetStayViewPoint( "SAKURA", -1 );

		FaceContact.FaceRelease("SAKURA");

		FaceManager.SetFaceMode("NAKATEGAWA", FaceManager.FACE_MODE.FACE_NORMAL);
		FaceContact.FaceRelease("NAKATEGAWA");

		// The fade-out and screen-out are applied immediately and given two frames before the
		// first video loads.
		SystemWindowManager.ScreenFadeOutIM();
		SystemWindowManager.ScreenOutIM();
		yield return null;
		yield return null;
		// The HD setting picks the clip path: HD loads "kamui01", otherwise "old/kamui01". The
		// same choice is made again for the second clip.
		if(SilverSettings.PropCG.IsHD()) {
			SilverVideo.Video.LoadB ("kamui01");
		} else {
			SilverVideo.Video.LoadB ("old/kamui01");
		}
		yield return null;
		// The video window has allocation disabled and is set to x -54, width 428, height 480;
		// position and size are set again after the second clip loads.
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY( -54, 0 );
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetWH( 428, 480 );
		Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
		yield return null;

		SystemWindowManager.ScreenFadeInIM();
		// The first clip plays before the second is loaded into the same video facility and
		// played.
		SilverVideo.Video.PlayB();
		yield return null;
		if(SilverSettings.PropCG.IsHD()) {
			SilverVideo.Video.LoadB ("kamui02");
		} else {
			SilverVideo.Video.LoadB ("old/kamui02");
		}
		yield return null;
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY( -54, 0 );
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetWH( 428, 480 );
		SilverVideo.Video.PlayB();
		yield return null;

		Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
		yield return null;
		
		// The screen is faded out before screen-in, the second close of the video window and the
		// unload, so the teardown happens behind the fade.
		SystemWindowManager.ScreenFadeOutIM();
		yield return null;
		SystemWindowManager.ScreenInIM();
		Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
		yield return null;
		SilverVideo.Video.Unload();
		ScriptManager.ExecFunc(33);
		yield return null;
		yield break;
	}
	/// <summary>
	/// Fades in with a frame setting of 360, speaks four narration lines with the TOKIO face
	/// pinned, restores the allocation settings, closes the curtain and hands off through
	/// ExecFunc(34).
	/// </summary>
	IEnumerator STAIR_EnterCallbackCoroutine()
	{
		SystemWindowManager.ScreenSetFadeFrame(360);
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		
		SystemWindowManager.SetScreenFadeSpeed(4);
		//f42 佐倉「中には足を踏み入れようとしないうちに…」
		SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
		// While the narration runs, TOKIO's face has allocation disabled, pos ID 9, and the
		// reallocation order is UL. The order and allocation mode are restored after the last
		// line.
		FaceManager.FaceSetAllocMode( "TOKIO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		FaceManager.FaceSetPosID( "TOKIO", 9 );
		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL );
		
		//「目の前は別世界だった」
		MessageWindowManager.Speak( "SRF_TK_S05P04S01_0000" );
		yield return null;

		//「現世の風景が掻き消えて」
		//「手を引かれるままにわたしは進んだ」
		MessageWindowManager.Speak( "SRF_TK_S05P04S01_0010" );
		yield return null;

		//「気付いたときにはもう帰ることができない」
		//「そんな直感が鋭く襲った」
		MessageWindowManager.Speak( "SRF_TK_S05P04S01_0020" );
		yield return null;

		//「佐倉さんがいなくなったら」
		//「わたしは一人で帰らないと…ということだけだった」
		MessageWindowManager.Speak( "SRF_TK_S05P04S01_0030" );
		yield return null;

		FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );

		FaceManager.FaceSetAllocMode( "TOKIO", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );

		FaceContact.FaceRelease("TOKIO");

		// The location display is cleared again before the curtain closes.
		SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
		SystemWindowManager.CurtainCloseB();
		yield return null;

		ScriptManager.ExecFunc(34);
		yield return null;
		yield break;
	}
	/// <summary>
	/// Opens the exterior: two minimaps, the KINJOOUT 3D window, two BGM tracks and subtitle text.
	/// It waits, closes, sets flag 5 to 0 and hands off through ExecFunc(38).
	/// </summary>
	IEnumerator ScreenInCoroutine()
	{
		SystemWindowManager.ScreenFadeIn();
		yield return null;
		// Minimap allocation is disabled while the map is placed manually at two positions for
		// maps _09 and _26, and enabled again after the second one.
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		MiniMapWindowManager.SetXY( 90, 56 );
		SystemWindowManager.CurtainOpenB();
		yield return null;
		
		MiniMapWindowManager.MiniMap( MapDefine.eMap._09 );
		yield return null;
		
		MiniMapWindowManager.SetXY( 16, 150 );
		MiniMapWindowManager.MiniMap( MapDefine.eMap._26 );
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CreateB( "LIF_SC_KINJOOUT" );
		yield return null;
		
		Common.WindowGeneric<int>.SetWH( 288, 232 );
		
		// Both tracks are created and opened, but only 5BGM6 is faded in here.
		BGMManager.Create( "5BGM6" );
		BGMManager.Get( "5BGM6" ).Open();
		
		BGMManager.Create( "5BGMS" );
		BGMManager.Get( "5BGMS" ).Open();

		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		SystemWindowManager.ScreenIn();
		
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAD3", "S_KINJOBUILDING", "NO_LOCINFO" );
		
		BGMManager.Get( "5BGM6" ).BGM_FadeIn(600, 100);
		SolneVik.Window3DGeneric<int>.CameraPlay(0, 0);
		
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		
		SystemManager.TimeWait(30);
		yield return null;
		
		JimakuManager.SetLocation("S_SAME", "S4_2_2", "S4_2_3", "S4_2_4", false);
		yield return null;
		
		// Two timed waits of 860 and 60 follow the subtitle call before the window closes.
		SystemManager.TimeWait(860);
		yield return null;
		
		SystemManager.TimeWait(60);
		yield return null;
		
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		
		SolneVik.Window3DGeneric<int>.Destroy( "LIF_SC_KINJOOUT" );
		
		// Flag 5 is set to 0, which none of the exit coroutines' floor checks match. Example:
		// Kinjo1FObjectExitCoroutine then sees 0 != 1, runs the elevator branch, destroys no other
		// floor window and stores 1.
		FlagManager.SetValue(5, 0);
		
		ScriptManager.ExecFunc(38);
		yield return null;
		yield break;
	}
	/// <summary>
	/// Sets flags 7, 20, 19 and 21, shows the 1F location, creates the 1F and KINJOR 3D windows,
	/// opens the window, marks flag 5 as 1 and re-enables the menu.
	/// </summary>
	IEnumerator Kinjo1FLocationCoroutine()
	{
		FlagManager.SetValue(7, 120);
		FlagManager.SetValue(20, 4);
		FlagManager.SetValue(19, 2);
		FlagManager.SetValue(21, 1);
		
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAD3", "S_KINJOBUILDING", "S_1F" );
		
		SolneVik.Window3DGeneric<int>.CreateB( "LIF_SC_KINJO1F" );
		yield return null;
		
		Common.WindowGeneric<int>.SetWH( 288, 232 );
		yield return null;
		
		SolneVik.Window3DGeneric<int>.CreateB( "LIF_SC_KINJOR" );
		yield return null;
		
		// KINJOR is created and then hidden immediately with Visible(..., 0).
		SolneVik.Window3DGeneric<int>.Visible( "LIF_SC_KINJOR", 0 );
		SystemManager.TimeWait(60);
		yield return null;
		
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		
		FlagManager.SetValue( 5, 1 );
		
		SilverMenu.Menu.OperateEnableB( null );
		yield return null;
		yield break;
	}
	/// <summary>
	/// Calls SetAdvanceEnabled on the 1F window with last argument 1, moves the camera forward,
	/// waits 150, sets it back to 0, moves back, waits 140 and re-enables the menu.
	/// </summary>
	IEnumerator Kinjo1FObjectKinjoAppearCoroutine()
	{
		SystemManager.TimeWait(60);
		yield return null;

		SolneVik.Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_KINJO1F", 1, 0, 1);
		SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);
		yield return null;

		SystemManager.TimeWait(150);
		yield return null;

		SolneVik.Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_KINJO1F", 1, 0, 0);
		SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_BACK, true);
		yield return null;

		SystemManager.TimeWait(140);
		yield return null;
		
		SilverMenu.Menu.OperateEnableB( null );
		yield return null;
		yield break;
	}
	/// <summary>
	/// If flag 5 is already 1, this skips straight to storing 1 and enabling the menu. Otherwise it
	/// plays the elevator transition. Example: with flag 5 at 3, it closes the window, plays the
	/// elevator sound, creates and shows 1F, destroys the 3F window, sets viewpoint (2,2), plays
	/// the stop sound and stores 1.
	/// </summary>
	IEnumerator Kinjo1FObjectExitCoroutine()
	{
		SystemWindowManager.SetLocation("S_24WARD", "S_AREAD3", "S_KINJOBUILDING", "S_1F");

		if(FlagManager.GetValue(5) != 1)
		{
			Common.WindowGeneric<int>.CloseB();
			yield return null;

			SoundPlayer.PlayOnceSE("SE_EREVETOR5", 1.0f, 1.0f);
			SystemManager.TimeWait(120);
			yield return null;

			SolneVik.Window3DGeneric<int>.CreateB("LIF_SC_KINJO1F");
			yield return null;

			Common.WindowGeneric<int>.SetWH(288, 232);
			yield return null;

			// Movement is stopped before the floor windows are swapped.
			SilverMenu.Menu.MoveStop();
			SolneVik.Window3DGeneric<int>.Visible("LIF_SC_KINJO1F", 1);

			// Flag 5 does not change inside this branch, so at most one of these three checks can
			// match.
			if(FlagManager.GetValue(5) == 2)
			{
				SolneVik.Window3DGeneric<int>.Visible("LIF_SC_KINJO2F", 0);
				SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_KINJO2F");
			}
			if(FlagManager.GetValue(5) == 3)
			{
				SolneVik.Window3DGeneric<int>.Visible("LIF_SC_KINJO3F", 0);
				SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_KINJO3F");
			}
			if(FlagManager.GetValue(5) == 4)
			{
				SolneVik.Window3DGeneric<int>.Visible("LIF_SC_KINJOF", 0);
				SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_KINJOF");
			}
			
			SolneVik.Window3DGeneric<int>.CameraSetViewPoint(2, 2);
			SystemManager.TimeWait(60);
			yield return null;
			
			SoundPlayer.StopSE("SE_EREVETOR5");
			SoundPlayer.PlayOnceSE("SE_ERE_STOP", 1.0f, 1.0f);
			Common.WindowGeneric<int>.OpenB();
			yield return null;
		}
		
		FlagManager.SetValue( 5, 1 );
		yield return null;
		
		SilverMenu.Menu.OperateEnableB( null );
		yield return null;
		yield break;
	}
	/// <summary>
	/// Sets the same flags, 1F location text, 1F window and flag value 1 as
	/// Kinjo1FLocationCoroutine. It differs by fading the screen in, with two frame yields, and by
	/// setting camera viewpoint (0,0).
	/// </summary>
	IEnumerator Kinjo2FLocationCoroutine()
	{
		
		FlagManager.SetValue(7, 120);
		
		FlagManager.SetValue(20, 4);
		FlagManager.SetValue(19, 2);
		FlagManager.SetValue(21, 1);
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAD3", "S_KINJOBUILDING", "S_1F" );
		
		SolneVik.Window3DGeneric<int>.CreateB( "LIF_SC_KINJO1F" );
		yield return null;
		
		Common.WindowGeneric<int>.SetWH( 288, 232 );
		
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		yield return null;

		SolneVik.Window3DGeneric<int>.CreateB( "LIF_SC_KINJOR" );
		yield return null;
		
		SolneVik.Window3DGeneric<int>.Visible( "LIF_SC_KINJOR", 0 );
		SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 0);
		SystemManager.TimeWait(60);
		yield return null;
		
		Common.WindowGeneric<int>.OpenB();
		yield return null;
		
		FlagManager.SetValue( 5, 1 );
		
		SilverMenu.Menu.OperateEnableB( null );
		yield return null;
		yield break;
	}
	/// <summary>
	/// Same pattern as the 1F appear sequence on the 2F window with index 2, waits 200, and calls
	/// MotionStop(1) before moving the camera back.
	/// </summary>
	IEnumerator Kinjo2FObjectKinjoAppearCoroutine()
	{
		SystemManager.TimeWait(60);
		yield return null;
		
		
		SolneVik.Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_KINJO2F", 2, 0, 1);
		SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);
		
		yield return null;
		
		SystemManager.TimeWait(200);
		yield return null;
		
		SolneVik.Window3DGeneric<int>.SetAdvanceEnabled("LIF_SC_KINJO2F", 2, 0, 0);
		SolneVik.Window3DGeneric<int>.MotionStop(1);
		SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_BACK, true);
		yield return null;
		
		SystemManager.TimeWait(140);
		yield return null;
		
		SilverMenu.Menu.OperateEnableB( null );
		yield return null;
		yield break;
	}
	/// <summary>
	/// Mirrors Kinjo1FObjectExitCoroutine for the second floor. The transition is skipped when flag
	/// 5 is already 2; otherwise the 2F window is created, the 1F, 3F or F window matching flag 5
	/// is destroyed, and 2 is stored. Unlike the 1F exit, the elevator sound starts before the
	/// window is created, and no camera viewpoint is set.
	/// </summary>
	IEnumerator Kinjo2FObjectExitCoroutine()
	{
		
		SystemWindowManager.SetLocation( "S_24WARD", "S_AREAD3", "S_KINJOBUILDING", "S_2F" );
		
		if(FlagManager.GetValue(5) != 2)
		{

			Common.WindowGeneric<int>.CloseB();
			yield return null;
			
			SoundPlayer.PlayOnceSE("SE_EREVETOR5", 1.0f, 1.0f);
			
			SolneVik.Window3DGeneric<int>.CreateB( "LIF_SC_KINJO2F" );
			yield return null;
			
			Common.WindowGeneric<int>.SetWH( 288, 232 );
			
			// The 120 wait is followed by two frame yields before the 2F window is made visible.
			SystemManager.TimeWait(120);
			yield return null;
			yield return null;

			SolneVik.Window3DGeneric<int>.Visible( "LIF_SC_KINJO2F", 1 );
			
			if(FlagManager.GetValue(5) == 1)
			{
				
				SolneVik.Window3DGeneric<int>.Visible("LIF_SC_KINJO1F", 0);
				SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_KINJO1F");
			}
			if(FlagManager.GetValue(5) == 3)
			{
				
				SolneVik.Window3DGeneric<int>.Visible("LIF_SC_KINJO3F", 0);
				SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_KINJO3F");
			}
			
			if(FlagManager.GetValue(5) == 4)
			{
				SolneVik.Window3DGeneric<int>.Visible("LIF_SC_KINJOF", 0);
				SolneVik.Window3DGeneric<int>.Destroy("LIF_SC_KINJOF");
			}
			
			
			SystemManager.TimeWait(60);
			yield return null;
			
			SoundPlayer.StopSE("SE_EREVETOR5");
			SoundPlayer.PlayOnceSE("SE_ERE_STOP", 1.0f, 1.0f);
			Common.WindowGeneric<int>.OpenB();
			yield return null;
		}
		
		FlagManager.SetValue( 5, 2 );
		yield return null;
		
		SilverMenu.Menu.OperateEnableB( null );
		yield return null;
		yield break;
		
		
	}
}
