/*
 * Scripted story sequences for one chapter, each a coroutine that issues manager calls in a fixed
 * order and yields null between steps, so whatever drives the enumerator advances it one step at a
 * time. Each routine first writes its own value into FlagManager slot 0 (62, 63, 632, 633, 634,
 * 71, 712). Named resources carry across routines: EVADV09 opens track U1BGM5 and 3D window
 * RSP_U_TKO_ROOM3, which EVADV10 to EVADV12 reuse and EVADV12 tears down, and EVADV13 opens
 * U1BGM9, which EVADV14 fades. EVADV10, EVADV11 and EVADV14 disable menu operation while they run
 * and enable it again before ending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core;
using Common;
using SolneVik;

public partial class RSPScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Sets up a scene from nothing, plays a two-speaker exchange over visual scene VS08, then
	/// takes down everything it created before handing off to FUNC.SCRTYBL.
	/// </summary>
	private IEnumerator EVADV02()
	{
		FlagManager.SetValue(0,62);
		SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
		SystemWindowManager.ScreenOut();
		SystemWindowManager.CurtainOpenB();
		yield return null;
		// Allocation is disabled only while the minimap is placed and assigned, then enabled
		// again; SetXY comes before MiniMap so the map opens at (48, 112).
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		MiniMapWindowManager.SetXY( 48, 112 );
		MiniMapWindowManager.MiniMap( MapDefine.eMap._06 );
		yield return null;
		Window3DGeneric<int>.CreateB( "RSP_U_24_BILL" );
		yield return null;
		BGMManager.Create( "U1BGML" );
		BGMManager.Get( "U1BGML" ).Open();
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		StandardWindowGeneric.SetWH( 288, 232 );
		yield return null;
		// VS08 must be created here, before OpenB, and is destroyed only after CloseB further
		// down.
		VisualSceneManager.Create( "VS08" );
		Window3DGeneric<int>.CameraPlay( 3, 0.0f );
		StandardWindowGeneric.OpenB();
		yield return null;
		BGMManager.Get( "U1BGML" ).BGM_FadeIn( 1, 0x7f );
		SystemWindowManager.SetLocation( "ADD_24", "ADD_D4", "ADD_02_3", "ADD_02_4" );
		SystemWindowManager.ScreenIn();
		JimakuManager.SetLocation( "JIMAKU_44_1", "JIMAKU_44_2", "JIMAKU_44_3", "JIMAKU_NODISP", true );
		yield return null;
		VisualSceneManager.OpenB( "VS08" );
		yield return null;
		// The lock-on box for KUSABI (x 25, y 10, w 50, h 120 on the visual window) is set before
		// any line is spoken and cleared after the last one.
		FaceManager.SetLockOnFlag( "KUSABI", true );
		FaceManager.SetLockOnWindow( "KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL );
		FaceManager.SetLockOnX( "KUSABI", 25 );
		FaceManager.SetLockOnY( "KUSABI", 10 );
		FaceManager.SetLockOnW( "KUSABI", 50 );
		FaceManager.SetLockOnH( "KUSABI", 120 );
		// FX_LEFT holds for the whole exchange and is put back to FX_AUTO once it ends.
		MessageWindowManager.SetFXPos( FilmWindowBase.FX_POS.FX_LEFT );
		// Lines alternate TK then KS, from 0000 to 0130 in steps of 10: 14 pairs, 28 lines, each
		// followed by a yield.
		MessageWindowManager.Speak( "SRF_TK_S02T610_0000" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0000" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0010" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0010" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0020" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0020" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0030" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0030" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0040" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0040" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0050" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0050" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0060" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0060" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0070" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0070" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0080" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0080" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0090" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0090" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0100" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0100" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0110" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0110" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0120" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0120" );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T610_0130" );
		yield return null;
		MessageWindowManager.Speak( "SRF_KS_S02T610_0130" );
		yield return null;
		MessageWindowManager.SetFXPos( FilmWindowBase.FX_POS.FX_AUTO );
		VisualSceneManager.CloseB( "VS08" );
		yield return null;
		VisualSceneManager.Destroy( "VS08" );
		// This line is spoken after VS08 is gone, with only the standard window still open.
		MessageWindowManager.Speak( "SRF_TK_S02T620_0000" );
		yield return null;
		FaceManager.SetLockOnFlag( "KUSABI", false );
		BGMManager.Get( "U1BGML" ).FadeOut( 60, 0x7f );
		SystemWindowManager.CurtainCloseB();
		yield return null;
		StandardWindowGeneric.CloseB();
		yield return null;
		// Teardown mirrors setup: the 3D window is destroyed once its window has closed, and the
		// track is stopped and closed through Get before the manager closes it by name.
		Window3DGeneric<int>.Destroy( "RSP_U_24_BILL" );
		BGMManager.Get( "U1BGML" ).Stop();
		BGMManager.Get( "U1BGML" ).Close();
		BGMManager.Close( "U1BGML" );
		ScriptManager.ExecFunc( FUNC.SCRTYBL );
		yield return null;
		yield break;
	}
	/// <summary>
	/// Plays an opening camera pass over one 3D window, then swaps it for RSP_U_TKO_ROOM3 and
	/// returns control to the player with U1BGM5 still open.
	/// </summary>
	private IEnumerator EVADV09()
	{
		FlagManager.SetValue(0,63);
		SystemWindowManager.SetLocation( "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO" );
		SystemWindowManager.ScreenOut();
		SystemWindowManager.CurtainOpenB();
		yield return null;
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		MiniMapWindowManager.SetXY( 176, 56 );
		MiniMapWindowManager.MiniMap( MapDefine.eMap._17 );
		yield return null;
		Window3DGeneric<int>.CreateB( "RSP_U_TYFOON_BILL2" );
		yield return null;
		BGMManager.Create( "U1BGM5" );
		BGMManager.Get( "U1BGM5" ).Open();
		MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		StandardWindowGeneric.SetWH( 288, 232 );
		yield return null;
		// The camera is started and paused before OpenB, so it stays still while the window opens
		// and moves only once it is unpaused.
		Window3DGeneric<int>.CameraPlay( 2, 0.0f );
		Window3DGeneric<int>.CameraPause( true );
		StandardWindowGeneric.OpenB();
		yield return null;
		Window3DGeneric<int>.CameraPause( false );
		JimakuManager.SetLocation( "JIMAKU_45_1", "JIMAKU_45_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false );
		// Each wait loop yields one step at a time until its condition turns false, so the next
		// camera move or the music fade starts only after the previous move ends.
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return (null);
		}
		BGMManager.Get( "U1BGM5" ).BGM_FadeIn( 650, 0x7f );
		Window3DGeneric<int>.CameraPlay( 1, 0.0f );
		// Both the text and camera move 1 must finish before the window closes; the order of the
		// two loops does not matter, since each only waits.
		while (JimakuManager.CheckJimaku())
		{
			yield return (null);
		}
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return (null);
		}
		StandardWindowGeneric.CloseB();
		yield return null;
		// The old 3D window is destroyed only after its window has closed, and the new one is
		// created right after.
		Window3DGeneric<int>.Destroy( "RSP_U_TYFOON_BILL2" );
		Window3DGeneric<int>.CreateB( "RSP_U_TKO_ROOM3" );
		yield return null;
		Window3DGeneric<int>.CameraSetField( 1024 );
		// The room is kept hidden (0) while the location and size are set and is shown (1) only
		// before the window opens.
		Window3DGeneric<int>.Visible( "RSP_U_TKO_ROOM3", 0 );
		SystemWindowManager.SetLocation( "ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4" );
		SystemWindowManager.ScreenIn();
		StandardWindowGeneric.SetWH( 288, 232 );
		yield return null;
		Window3DGeneric<int>.Visible( "RSP_U_TKO_ROOM3", 1 );
		Window3DGeneric<int>.CameraSetViewPoint( 0, 0 );
		StandardWindowGeneric.OpenB();
		yield return null;
		JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU_TKROOM", "JIMAKU_NODISP", true );
		yield return null;
		// Ends with menu operation enabled and U1BGM5 and RSP_U_TKO_ROOM3 left open for the
		// routines that follow.
		SilverMenu.Menu.OperateEnable(  );
		yield return null;
		yield break;
	}
	/// <summary>
	/// Switches from the standard window to the desktop for a received-mail read and a sent-mail
	/// view, then restores the window, size limit and music exactly as they were.
	/// </summary>
	private IEnumerator EVADV10()
	{
		FlagManager.SetValue(0,632);
		BGMManager.Get( "U1BGM5" ).FadeOut( 60, 0x7f );
		SilverMenu.Menu.OperateDisableB(  );
		yield return null;
		StandardWindowGeneric.CloseB();
		yield return null;
		// The larger limit (288 x 335) applies only while the desktop is up; SetSrfWinDefMaxSize
		// below restores the default.
		MessageWindowManager.SetSrfWinMaxSize( 288, 335 );
		BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 1, 0x7f );
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait( 100 );
		yield return null;
		// Auto display is turned on just for this one received mail and off again once event 64
		// has finished.
		DesktopManager.SetRMailAutoDispFlag( true );
		DesktopManager.SetReceiveRMailNum( 1 );
		DesktopManager.RMailDblClickB();
		yield return null;
		SystemManager.TimeWait( 50 );
		yield return null;
		MailManager.DblClick( 64 );
		yield return null;
		// Waits while event 64 reports active, so the mail window closes only after the mail has
		// run its course.
		while (ScriptManager.GetEventState( 64 ))
		{
			yield return null;
		}
		DesktopManager.SetRMailAutoDispFlag( false );
		DesktopManager.RMailCloseB();
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T630_0000" );
		yield return null;
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait( 50 );
		yield return null;
		DesktopManager.TMailDblClickB( 84 );
		yield return null;
		BGMManager.Get( "U1BGMP" ).FadeOut( 60, 0x7f );
		StandardWindowGeneric.OpenB();
		yield return null;
		// Size limit and music are restored after the standard window reopens, in the reverse
		// order of the changes above.
		MessageWindowManager.SetSrfWinDefMaxSize();
		BGMManager.Get( "U1BGM5" ).BGM_FadeIn( 1, 0x7f );
		SilverMenu.Menu.OperateEnable(  );
		yield return null;
		yield break;
	}
	/// <summary>
	/// Shows visual scene VS04 beside a narrowed standard window for one line, then closes it and
	/// widens the window back.
	/// </summary>
	private IEnumerator EVADV11()
	{
		FlagManager.SetValue(0,633);
		VisualSceneManager.Create( "VS04" );
		SilverMenu.Menu.OperateDisableB(  );
		yield return null;
		// Width goes from 288 to 156 for the duration, and SizeB below returns it to 288 x 232.
		StandardWindowGeneric.Size( 156, 232 );
		VisualSceneManager.OpenB( "VS04" );
		yield return null;
		// Allocation is disabled while VS04 moves to (176, 56) and enabled again before it closes.
		VisualSceneManager.SetAllocMode( "VS04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
		VisualSceneManager.SetFXPos( "VS04", FilmWindowBase.FX_POS.FX_RIGHT );
		VisualSceneManager.MoveB( "VS04", 176, 56 );
		MessageWindowManager.Speak( "SRF_TK_S02T640_0000" );
		yield return null;
		VisualSceneManager.SetAllocMode( "VS04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
		VisualSceneManager.CloseB( "VS04" );
		yield return null;
		// FX position is reset only after CloseB, and Destroy comes last.
		VisualSceneManager.SetFXPos( "VS04", FilmWindowBase.FX_POS.FX_AUTO );
		VisualSceneManager.Destroy( "VS04" );
		StandardWindowGeneric.SizeB( 288, 232 );
		SilverMenu.Menu.OperateEnable(  );
		yield return null;
		yield break;
	}
	/// <summary>
	/// Leaves the room for good: after a memo and a sent mail on the desktop, it releases U1BGM5
	/// and RSP_U_TKO_ROOM3 and passes control to FUNC.RSP_VS02 without enabling the menu.
	/// </summary>
	private IEnumerator EVADV12()
	{
		FlagManager.SetValue(0,634);
		BGMManager.Get( "U1BGM5" ).FadeOut( 60, 0x7f );
		SilverMenu.Menu.OperateDisableB(  );
		yield return null;
		StandardWindowGeneric.CloseB();
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize( 288, 335 );
		BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 1, 0x7f );
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait( 100 );
		yield return null;
		// U1BGM5 was faded out at the start; here it is stopped and closed, so later routines must
		// not Get it.
		BGMManager.Get( "U1BGM5" ).Stop();
		BGMManager.Get( "U1BGM5" ).Close();
		BGMManager.Close( "U1BGM5" );
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait( 50 );
		yield return null;
		DesktopManager.MemoDblClickB( 85, false );
		yield return null;
		// Waits until the mailer reports Closed, then yields once more before reopening the
		// desktop.
		while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
		{
			yield return (null);
		}
		yield return null;
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait( 50 );
		yield return null;
		DesktopManager.TMailDblClickB( 86 );
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		BGMManager.Get( "U1BGMP" ).FadeOut( 60, 0x7f );
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		// The room is destroyed only after the screen has faded out.
		Window3DGeneric<int>.Destroy( "RSP_U_TKO_ROOM3" );
		ScriptManager.ExecFunc( FUNC.RSP_VS02 );
		yield return null;
		yield break;
	}
	/// <summary>
	/// Fades in from black over a camera held on its first frame, plays three chimed lines, then
	/// steps the camera through moves 3, 4 and 2, waiting for each to finish.
	/// </summary>
	private IEnumerator EVADV13()
	{
		FlagManager.SetValue(0,71);
		BGMManager.Create( "U1BGM9" );
		BGMManager.Get( "U1BGM9" ).Open();
		Window3DGeneric<int>.CameraPlay( 3, 0.0f );
		Window3DGeneric<int>.CameraPause( true );
		// Alpha 0 keeps the 3D image invisible while the window opens; it is set back to 1 further
		// down.
		Window3DGeneric<int>.SetRawImageColor( new Color(1.0f, 1.0f, 1.0f, 0) );
		StandardWindowGeneric.OpenB();
		yield return null;
		BGMManager.Get( "U1BGM9" ).BGM_FadeIn( 1, 0x7f );
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		SystemManager.TimeWait( 60 );
		yield return null;
		// Each chime is followed by a 60-step wait, and the line comes after that wait.
		SoundPlayer.PlayOnceSE( "SE_CHIMEU1", 1.0f, 1.0f );
		SystemManager.TimeWait( 60 );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T650_0000" );
		yield return null;
		SoundPlayer.PlayOnceSE( "SE_CHIMEU1", 1.0f, 1.0f );
		SystemManager.TimeWait( 60 );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T660_0000" );
		yield return null;
		SoundPlayer.PlayOnceSE( "SE_CHIMEU1", 1.0f, 1.0f );
		SystemManager.TimeWait( 60 );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T670_0000" );
		yield return null;
		// The window fades out over 1, is made opaque, then fades back in over 30, so the image
		// appears only during the fade-in.
		StandardWindowGeneric.FadeOut( 1 );
		yield return null;
		Window3DGeneric<int>.SetRawImageColor( new Color(1.0f, 1.0f, 1.0f, 1) );
		StandardWindowGeneric.FadeIn( 30 );
		yield return null;
		SystemManager.TimeWait( 200 );
		yield return null;
		// The camera is unpaused before move 3 is played again from the start.
		Window3DGeneric<int>.CameraPause( false );
		Window3DGeneric<int>.CameraPlay( 3, 0.0f );
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return (null);
		}
		MessageWindowManager.Speak( "SRF_TK_S02T680_0000" );
		yield return null;
		Window3DGeneric<int>.CameraPlay( 4, 0.0f );
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return (null);
		}
		MessageWindowManager.Speak( "SRF_TK_S02T690_0000" );
		yield return null;
		JimakuManager.SetLocation( "JIMAKU_46_1", "JIMAKU_46_2", "JIMAKU_46_3", "JIMAKU_NODISP", true );
		yield return null;
		Window3DGeneric<int>.CameraPlay( 2, 0.0f );
		while (Window3DGeneric<int>.IsCameraMove())
		{
			yield return (null);
		}
		SilverMenu.Menu.OperateEnable(  );
		yield return null;
		yield break;
	}
	/// <summary>
	/// Reads one received mail on the desktop, returns to the standard window with U1BGM9, starts
	/// the SCRBASE96 routine and speaks one line.
	/// </summary>
	private IEnumerator EVADV14()
	{
		FlagManager.SetValue(0,712);
		BGMManager.Get( "U1BGM9" ).FadeOut( 60, 0x7f );
		SilverMenu.Menu.OperateDisableB(  );
		yield return null;
		StandardWindowGeneric.CloseB();
		yield return null;
		MessageWindowManager.SetSrfWinMaxSize( 288, 335 );
		BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 1, 0x7f );
		DesktopManager.OpenB();
		yield return null;
		SystemManager.TimeWait( 100 );
		yield return null;
		DesktopManager.SetReceiveRMailNum( 1 );
		DesktopManager.RMailDblClickB();
		yield return null;
		// Flag 0 is true only while received-mail operation is enabled, and is cleared as soon as
		// it is disabled again.
		FlagManager.SetFlag( 0, true );
		DesktopManager.RMailOperateEnableB();
		yield return null;
		FlagManager.SetFlag( 0, false );
		DesktopManager.RMailOperateDisable();
		yield return null;
		BGMManager.Get( "U1BGMP" ).FadeOut( 60, 0x7f );
		StandardWindowGeneric.OpenB();
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		BGMManager.Get( "U1BGM9" ).BGM_FadeIn( 1, 0x7f );
		// Flag 1 is cleared before the call, so the routine that starts there begins with it
		// false.
		FlagManager.SetFlag( 1, false );
		ScriptManager.EventCall( EVENT.SCRBASE96 );
		yield return null;
		SystemManager.TimeWait( 200 );
		yield return null;
		MessageWindowManager.Speak( "SRF_TK_S02T700_0000" );
		yield return null;
		SilverMenu.Menu.OperateEnable(  );
		yield return null;
		yield break;
	}

	// The routine that EVADV14 starts: the telephone ring, R2_TEL_SE.
	private static class EVENT
	{
		public const int SCRBASE96 = RSPConst.R2_TEL_SE;
	}
}

namespace Core
{
	// The window that these routines name through Core: the chapter's standard window,
	// Common.WindowGeneric<int>.
	public abstract class StandardWindowGeneric : Common.WindowGeneric<int>
	{
	}
}
