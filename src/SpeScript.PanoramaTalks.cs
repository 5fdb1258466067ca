/*
 * Scripted scene coroutines: each method is an IEnumerator that drives the window, face, message,
 * BGM and visual managers step by step, yielding between steps so whoever iterates it can resume
 * it later. The methods share state only through FlagManager. EventChzuKawaTalk and EventKawaTalk
 * both test the three _2CHZPrc2Sp flags and _2IMAPrc2Convr01 to decide whether to run watchdog
 * event 15. EventKouiTalk's first branch plays only once Convr01 has been set by one of them.
 * Value slot SlideOffsetValueId carries the offset for EventKouiTalk's two slide-in loops, and the
 * talk scenes re-enable SilverMenu operation on every path that plays.
 */
using UnityEngine;
using System.Collections;

using SolneVik;
using Common;

public partial class SpeScript : MonoBehaviour, ISilverChapter
{
  /// <summary>
  /// Value slot shared by both slide-in animations in EventKouiTalk; it is written to a negative start offset
  /// and counted up to 0.
  /// </summary>
  private const int SlideOffsetValueId = 5;

	/// <summary>
	/// Plays unconditionally. It blanks location info and places two minimaps, then creates and
	/// opens the 3D panorama window, waits for its camera to stop, speaks four lines and tears the
	/// window down. The string passed to Destroy must match the one given to CreateB.
	/// </summary>
	public IEnumerator EventPanorama
  (
  )
  {
    SystemWindowManager.SetLocation( "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" );
    SystemWindowManager.ScreenOut();
    SystemWindowManager.CurtainOpenB();

    yield return null;

    SystemManager.TimeWait( 12 );

    yield return null;

    // Allocation stays disabled while both minimaps are placed at fixed coordinates. It is
    // re-enabled only after the location text is restored.
    MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
    MiniMapWindowManager.SetXY( 100 , 56 );
    MiniMapWindowManager.MiniMap( MapDefine.eMap._09 );

    yield return null;

    MiniMapWindowManager.SetXY( 16 , 120 );
    MiniMapWindowManager.MiniMap( MapDefine.eMap._17 );

    yield return null;

    SystemWindowManager.SetLocation( "INFO_1" , "INFO_2_D4" , "INFO_3_TYP" , "NO_LOCINFO" );
    SystemWindowManager.ScreenIn();
    MiniMapWindowManager.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );

    Window3DGeneric< int >.CreateB( "SPE_SPC_TYP_PANORAMA" );
    yield return null;

    yield return null;

    Window3DGeneric< int >.SetWH( 140 , 364 );
    // The camera is started on track 1 and immediately paused, so it is held through OpenB. It is
    // unpaused one yield after the window opens.
    Window3DGeneric< int >.CameraPlay( 1 , 0.0f );
    Window3DGeneric< int >.CameraPause( true );
    Window3DGeneric< int >.OpenB();

    yield return null;

    Window3DGeneric< int >.CameraPause( false );

    // Polls once per yield until the camera reports it has stopped moving, so the dialogue never
    // starts mid-move.
    while( Window3DGeneric< int >.IsCameraMove() )
    {
      yield return null;
    }

    MessageWindowManager.Speak( "SRF_TZ_S2P02S04_0000" );

    yield return null;

    MessageWindowManager.Speak( "SRF_TZ_S2P02S04_0010" );

    yield return null;

    MessageWindowManager.Speak( "SRF_TZ_S2P02S04_0020" );

    yield return null;

    MessageWindowManager.Speak( "SRF_TZ_S2P02S04_0030" );

    yield return null;

    Window3DGeneric< int >.CloseB();

    yield return null;

    Window3DGeneric< int >.Destroy( "SPE_SPC_TYP_PANORAMA" );

    // The CHZU face is released after the window is destroyed.
    FaceContact.FaceRelease( "CHZU" );

    yield break;
  }

	/// <summary>
	/// The long dialogue plays only while _2CHZPrc2Sp1 is unset, and the flag is set at its end, so
	/// later calls skip straight to the KAWA event id and menu re-enable. While it plays, both
	/// faces keep fixed position IDs 6 and 8 because reallocation is disabled for them.
	/// </summary>
	public IEnumerator EventChzuKawaTalk
  (
  )
  {
    if( false == FlagManager.GetFlag( (int)FlagDefine._2CHZPrc2Sp1 ) )
    {
      FaceManager.FaceSetAllocMode( "KAWA" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
      FaceManager.FaceSetPosID( "KAWA" , 6 );

      FaceManager.FaceSetAllocMode( "CHZU" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
      FaceManager.FaceSetPosID( "CHZU" , 8 );
      
      // The reallocation order alternates before each spoken line: UL_DR_UR_DL before every SRF_TZ
      // line and UL_DL_DR_UR before every SRF_KW line.
      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0000" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0000" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0010" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0010" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0020" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0020" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0030" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0030" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0040" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0040" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0050" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0050" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0060" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0060" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0070" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0070" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0080" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0080" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0090" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0090" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0100" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0100" );

      yield return null;

      // No order change here, because this line follows another SRF_KW line and the UL_DL_DR_UR
      // order is already in effect.
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0101" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0110" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
      MessageWindowManager.Speak( "SRF_KW_S2P02S05_0110" );

      yield return null;

      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      MessageWindowManager.Speak( "SRF_TZ_S2P02S05_0120" );

      yield return null;

      // Leaves the reallocation order at UL_DR_UR_DL on exit, before the faces are handed back to
      // automatic allocation.
      FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );
      
      FaceManager.FaceSetAllocMode( "KAWA" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
      FaceManager.FaceSetAllocMode( "CHZU" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
      
      // Set only after the whole dialogue has run. A coroutine stopped part-way therefore leaves
      // it unset, and the dialogue plays again from the start next time.
      FlagManager.SetFlag( (int)FlagDefine._2CHZPrc2Sp1 , true );

      FaceContact.FaceRelease( "CHZU" );

      // Second conversation only fires once all three Sp flags are set and it has not played yet.
      // Sp1 was set just above, so the check on it is always true here; the order in which EventChzuKawaTalk and
      // EventKawaTalk finish decides which of them starts the watchdog event.
      if( false == FlagManager.GetFlag( (int)FlagDefine._2IMAPrc2Convr01 ) )
      {
        if( FlagManager.GetFlag( (int)FlagDefine._2CHZPrc2Sp1 ) )
        {
          if( FlagManager.GetFlag( (int)FlagDefine._2CHZPrc2Sp2 ) )
          {
            if( FlagManager.GetFlag( (int)FlagDefine._2CHZPrc2Sp3 ) )
            {
              // Unlike EventKawaTalk, this path also sets KAWA's stay view point to -1. It also
              // moves the 3D camera back before the watchdog event is called.
              FaceContact.SetStayViewPoint( "KAWA" , -1 );

              FaceContact.EventId( "MORI" , 16 );
              FaceContact.SetStayDirection( "MORI" , (int)JumpLabel._1 );
              FaceContact.SetStayViewPoint( "MORI" , (int)ViewPoint.V_FACE_MORI_SPEAKING );

              Window3DGeneric< int >.CameraMoveToB( Camera3D.MoveOption.MOVE_BACK , false );

              yield return null;

              ScriptManager.EventCall( (int)DefaultWatchdogDefine._15 );

              // Waits, one yield per check, until event 15 reports it is no longer running. Only
              // then is Convr01 recorded.
              while( ScriptManager.GetEventState( (int)DefaultWatchdogDefine._15 ) )
              {
                yield return null;
              }

              FlagManager.SetFlag( (int)FlagDefine._2IMAPrc2Convr01 , true );

              // The MORI setup from before the event is applied again after it, so MORI ends in
              // the same state as on the else branch.
              FaceContact.EventId( "MORI" , 16 );
              FaceContact.SetStayDirection( "MORI" , (int)JumpLabel._1 );
              FaceContact.SetStayViewPoint( "MORI" , (int)ViewPoint.V_FACE_MORI_SPEAKING );
            }
          }
        } 
      }
      else
      {
        FaceContact.EventId( "MORI" , 16 );
        FaceContact.SetStayDirection( "MORI" , (int)JumpLabel._1 );
        FaceContact.SetStayViewPoint( "MORI" , (int)ViewPoint.V_FACE_MORI_SPEAKING );
      }
    }

    // Runs on every call, whether or not the dialogue played.
    FaceContact.EventId( "KAWA" , 14 );
    
    SilverMenu.Menu.OperateEnableB(null);
    
    yield return null;
  }

	/// <summary>
	/// Plays its three lines on every call with no flag of its own guarding it. It then applies the
	/// same Convr01 gate as EventChzuKawaTalk, without the KAWA view point reset or the camera
	/// move.
	/// </summary>
	public IEnumerator EventKawaTalk
  (
  )
  {
    FaceManager.FaceSetAllocMode( "KAWA" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE );
    FaceManager.FaceSetPosID( "KAWA" , 6 );

    FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR );
    MessageWindowManager.Speak( "SRF_KW_S2P02S05_0120" );

    yield return null;

    MessageWindowManager.Speak( "SRF_KW_S2P02S05_0130" );

    yield return null;

    MessageWindowManager.Speak( "SRF_KW_S2P02S05_0140" );

    yield return null;

    // The order is switched back to UL_DR_UR_DL before KAWA's allocation is re-enabled.
    FilmWindowManager.SetReAllocOrder( FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL );

    FaceManager.FaceSetAllocMode( "KAWA" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );

    // Same gate as in EventChzuKawaTalk: whichever of these scenes finds all three Sp flags set first plays
    // event 15 and records Convr01, and after that both scenes take the else branch and only reset
    // MORI.
    if( false == FlagManager.GetFlag( (int)FlagDefine._2IMAPrc2Convr01 ) )
    {
      if( FlagManager.GetFlag( (int)FlagDefine._2CHZPrc2Sp1 ) )
      {
        if( FlagManager.GetFlag( (int)FlagDefine._2CHZPrc2Sp2 ) )
        {
          if( FlagManager.GetFlag( (int)FlagDefine._2CHZPrc2Sp3 ) )
          {
            // Blocks here until event 15 finishes. Convr01 is set only after that.
            ScriptManager.EventCall( (int)DefaultWatchdogDefine._15 );

            while( ScriptManager.GetEventState( (int)DefaultWatchdogDefine._15 ) )
            {
              yield return null;
            }

            FlagManager.SetFlag( (int)FlagDefine._2IMAPrc2Convr01 , true );

            FaceContact.EventId( "MORI" , 16 );
            FaceContact.SetStayDirection( "MORI" , (int)JumpLabel._1 );
            FaceContact.SetStayViewPoint( "MORI" , (int)ViewPoint.V_FACE_MORI_SPEAKING );
          }
        }
      }
    }
    else
    {
      FaceContact.EventId( "MORI" , 16 );
      FaceContact.SetStayDirection( "MORI" , (int)JumpLabel._1 );
      FaceContact.SetStayViewPoint( "MORI" , (int)ViewPoint.V_FACE_MORI_SPEAKING );
    }
    
    // Reached on every path, so menu operation is restored whether or not event 15 ran.
    SilverMenu.Menu.OperateEnableB(null);

    yield return null;
  }

  /// <summary>
  /// Plays only when the 3D camera direction equals JumpLabel._1. _2CAM95 then picks the scene.
  /// Value 2 plays the first scene once, and only after Convr01; ConvrCY records that it has
  /// played. Value 6 plays the second scene once, recorded by _2IMAPrc6Convr02. Any other value, or
  /// an already-set flag, falls through to yield break with no effect.
  /// </summary>
  public IEnumerator EventKouiTalk
  (
  )
  {
    if( Window3DGeneric< int >.GetCameraDirection() == (int)JumpLabel._1 )
    {
      if( FlagManager.GetValue( (int)ValueDefine._2CAM95 ) == 2 )
      {
        if( false == FlagManager.GetFlag( (int)FlagDefine._2IMAPrc2ConvrCY ) )
        {
          if( FlagManager.GetFlag( (int)FlagDefine._2IMAPrc2Convr01 ) )
          {
            SilverMenu.Menu.OperateDisable();

            // 2BGM0 is created and opened before the cross-fade, which fades 2BGM3 out over 180
            // while fading 2BGM0 in over 120.
            BGMManager.Create( "2BGM0" );
            BGMManager.Get( "2BGM0" ).Open();

            BGMManager.Get( "2BGM3" ).FadeOut( 180 , 127 );
            BGMManager.Get( "2BGM0" ).FadeIn( 120 , 127 );

            SilverMenu.Menu.OperateDisable();

            VisualSceneManager.Create( "Vis_Prc2_5_1" );
            VisualSceneManager.SetWH( "Vis_Prc2_5_1" , 96 , 400 );
            // Pseudo allocation places the visual at an explicit position instead of leaving it to
            // automatic allocation. It is set back to ENABLE just before Destroy.
            VisualSceneManager.SetAllocMode( "Vis_Prc2_5_1" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO );
            VisualSceneManager.SetXY( "Vis_Prc2_5_1" , 16 , 48 );

            // Start offset -100 with step +2. The loop draws -100, -98, … -2, which is 50 passes,
            // and exits when the value reaches 0.
            FlagManager.SetValue( SlideOffsetValueId , -100 );
            VisualSceneManager.SetXY( "Vis_Prc2_5_1" , 0 , 0 , FlagManager.GetValue( SlideOffsetValueId ) );
            VisualSceneManager.OpenB( "Vis_Prc2_5_1" );

            yield return null;

            while( FlagManager.GetValue( SlideOffsetValueId ) < 0 )
            {
              VisualSceneManager.SetXY( "Vis_Prc2_5_1" , 0 , 0 , FlagManager.GetValue( SlideOffsetValueId ) );
              SystemManager.TimeWait( 1 );

              yield return null;

              // The increment comes after the yield, so each offset is drawn for one step before
              // it advances.
              FlagManager.SetValue( SlideOffsetValueId , FlagManager.GetValue( SlideOffsetValueId ) + 2 );
            }

            // Snaps the visual to offset 0, because the loop's last drawn value was -2.
            VisualSceneManager.SetXY( "Vis_Prc2_5_1" , 0 , 0 , 0 );

            // KOUI's lock-on rectangle (32, 80, 18 by 38) is tied to the visual window for this
            // one line and cleared afterwards.
            FaceManager.SetLockOnX( "KOUI" , 32 );
            FaceManager.SetLockOnY( "KOUI" , 80 );
            FaceManager.SetLockOnW( "KOUI" , 18 );
            FaceManager.SetLockOnH( "KOUI" , 38 );
            FaceManager.SetLockOnFlag( "KOUI" , true );
            FaceManager.SetLockOnWindow( "KOUI" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL );

            // The message window is moved to a fixed pseudo-allocated spot with no position effect
            // for the KOUI line. It is restored to FX_AUTO and ENABLE right after.
            WindowGeneric< MessageWindowManager.WindowType >.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO );
            WindowGeneric< MessageWindowManager.WindowType >.SetXY( 120 , 114 );
            WindowGeneric< MessageWindowManager.WindowType >.SetFXPos( FilmWindowBase.FX_POS.FX_NONE );

            MessageWindowManager.Speak( "SRF_KO_S2P02S05_0000" );

            yield return null;

            WindowGeneric< MessageWindowManager.WindowType >.SetFXPos( FilmWindowBase.FX_POS.FX_AUTO );
        
            WindowGeneric< MessageWindowManager.WindowType >.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
            FaceManager.SetLockOnFlag( "KOUI" , false );

            VisualSceneManager.CloseB( "Vis_Prc2_5_1" );

            yield return null;

            VisualSceneManager.SetAllocMode( "Vis_Prc2_5_1" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
            VisualSceneManager.Destroy( "Vis_Prc2_5_1" );

            // Recorded once the visual is gone, before the closing line. A repeat call then fails
            // the ConvrCY check.
            FlagManager.SetFlag( (int)FlagDefine._2IMAPrc2ConvrCY , true );

            // The cross-fade is reversed: 2BGM0 fades out over 180 and 2BGM3 fades back in over
            // 120.
            BGMManager.Get( "2BGM0" ).FadeOut( 180 , 127 );
            BGMManager.Get( "2BGM3" ).BGM_FadeIn( 120 , 127 );

            Window3DGeneric< int >.CameraMoveToB( Camera3D.MoveOption.MOVE_DOWN , false );

            yield return null;

            MessageWindowManager.Speak( "SRF_MR_S2P02S05_1010" );

            yield return null;

            // 2BGM0 is stopped, closed and released only after the final line.
            BGMManager.Get( "2BGM0" ).Stop();
            BGMManager.Get( "2BGM0" ).Close();
            BGMManager.Close( "2BGM0" );
            
            SilverMenu.Menu.OperateEnableB(null);

            yield return null;
          }
        }
      }
      else if( FlagManager.GetValue( (int)ValueDefine._2CAM95 ) == 6 )
      {
        if( false == FlagManager.GetFlag( (int)FlagDefine._2IMAPrc6Convr02 ) )
        {
          SilverMenu.Menu.OperateDisable();

          BGMManager.Create( "2BGM0" );
          BGMManager.Get( "2BGM0" ).Open();

          BGMManager.Get( "2BGM3" ).FadeOut( 180 , 127 );
          BGMManager.Get( "2BGM0" ).BGM_FadeIn( 120 , 127 );

          SilverMenu.Menu.OperateDisable();

          // This branch uses a larger lock-on rectangle (26, 76, 32 by 52) on the visual window.
          FaceManager.SetLockOnX( "KOUI" , 26 );
          FaceManager.SetLockOnY( "KOUI" , 76 );
          FaceManager.SetLockOnW( "KOUI" , 32 );
          FaceManager.SetLockOnH( "KOUI" , 52 );
          FaceManager.SetLockOnFlag( "KOUI" , true );
          FaceManager.SetLockOnWindow( "KOUI" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL );

          // Both visuals are created up front. Vis_Prc6_6_3 is opened much later, once the ring
          // sound effect starts.
          VisualSceneManager.Create( "Vis_Prc6_6_2" );
          VisualSceneManager.Create( "Vis_Prc6_6_3" );

          Window3DGeneric< int >.CloseB();

          yield return null;

          VisualSceneManager.SetWH( "Vis_Prc6_6_2" , 86 , 320 );

          FlagManager.SetValue( SlideOffsetValueId , -110 );
          VisualSceneManager.SetXY( "Vis_Prc6_6_2" , 0 , 0 , FlagManager.GetValue( SlideOffsetValueId ) );
          // Animation 0 is set to repeat, so the visual keeps animating during the slide and the
          // dialogue.
          VisualSceneManager.SetAnimation( "Vis_Prc6_6_2" , 0 , 0 );
          VisualSceneManager.SetRepeat( "Vis_Prc6_6_2" , 0 , true );
          VisualSceneManager.OpenB( "Vis_Prc6_6_2" );

          yield return null;

          SystemManager.TimeWait( 20 );

          yield return null;

          while( FlagManager.GetValue( SlideOffsetValueId ) < 0 )
          {
            VisualSceneManager.SetXY( "Vis_Prc6_6_2" , 0 , 0 , FlagManager.GetValue( SlideOffsetValueId ) );
            SystemManager.TimeWait( 1 );

            yield return null;

            FlagManager.SetValue( SlideOffsetValueId , FlagManager.GetValue( SlideOffsetValueId ) + 1 );
          }

          VisualSceneManager.SetXY( "Vis_Prc6_6_2" , 0 , 0 , 0 );

          // A pseudo-allocated message window at (82, 136) with FX_RIGHT is used for the three
          // KOUI lines, then restored to FX_AUTO and ENABLE.
          WindowGeneric< MessageWindowManager.WindowType >.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO );
          WindowGeneric< MessageWindowManager.WindowType >.SetXY( 82 , 136 );
          WindowGeneric< MessageWindowManager.WindowType >.SetFXPos( FilmWindowBase.FX_POS.FX_RIGHT );

          MessageWindowManager.Speak( "SRF_KO_S2P06S06_0000" );

          yield return null;

          MessageWindowManager.Speak( "SRF_KO_S2P06S06_0010" );

          yield return null;

          MessageWindowManager.Speak( "SRF_KO_S2P06S06_0020" );

          yield return null;

          WindowGeneric< MessageWindowManager.WindowType >.SetFXPos( FilmWindowBase.FX_POS.FX_AUTO );
      
          WindowGeneric< MessageWindowManager.WindowType >.SetAllocMode( FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
          FaceManager.SetLockOnFlag( "KOUI" , false );

          SilverMenu.Menu.OperateDisable();

          Window3DGeneric< int >.Close();

          yield return null;

          // Resets the 3D window's open/close id to the default after Close, before it is reopened
          // at the end.
          Window3DGeneric< int >.SetOpclID( FilmWindowBase.OPCL.WINOPCL_DEFAULT_ID );

          VisualSceneManager.WindowAdjustTexSize( "Vis_Prc6_6_3" , 0 );

          // The effect is started just before Vis_Prc6_6_3 opens. The loop below waits until it
          // stops playing before HIKA speaks.
          SoundPlayer.PlayOnceSE( "XA_RINCH01" , 1.0f , 1.0f );

          VisualSceneManager.OpenB( "Vis_Prc6_6_3" );

          yield return null;

          while( SoundPlayer.IsPlaySE( "XA_RINCH01" ) )
          {
            yield return null;
          }

          // HIKA's face is disabled only for its one line and set back to normal right after.
          FaceManager.SetFaceMode( "HIKA" , FaceManager.FACE_MODE.FACE_DISABLE );

          MessageWindowManager.Speak( "SRF_HK_S2P06S06_1010" );

          yield return null;

          FaceManager.SetFaceMode( "HIKA" , FaceManager.FACE_MODE.FACE_NORMAL );

          // Vis_Prc6_6_2 is closed and destroyed before Vis_Prc6_6_3. Only the latter has its
          // allocation mode reset, since only the former was never switched from its default.
          VisualSceneManager.CloseB( "Vis_Prc6_6_2" );

          yield return null;

          VisualSceneManager.Destroy( "Vis_Prc6_6_2" );

          VisualSceneManager.CloseB( "Vis_Prc6_6_3" );

          yield return null;

          VisualSceneManager.SetAllocMode( "Vis_Prc6_6_3" , FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
          VisualSceneManager.Destroy( "Vis_Prc6_6_3" );

          Window3DGeneric< int >.OpenB();

          yield return null;

          Window3DGeneric< int >.OpenB();

          yield return null;

          Window3DGeneric< int >.CameraMoveToB( Camera3D.MoveOption.MOVE_DOWN , false );

          yield return null;

          // Sets the MORI speaking view-point symbol to JumpLabel._0 before operation is
          // re-enabled.
          SilverMenu.Menu.SetViewPointSymbolDisp( (int)ViewPoint.V_FACE_MORI_SPEAKING , (int)JumpLabel._0 );
            
          SilverMenu.Menu.OperateEnableB(null);

          yield return null;

          // Set last, after menu operation is already back. A coroutine stopped at the preceding
          // yield replays this scene next time.
          FlagManager.SetFlag( (int)FlagDefine._2IMAPrc6Convr02 , true );
        }
      }
    }

    yield break;
  }
}
