/*
 * Coroutines that script the events of one floor scene and its move to the next floor. Each one is
 * a state machine driven by persisted flags and values in FlagManager. Most of them bracket their
 * dialogue with OperateDisableB and OperateEnableB, and hand control back one frame at a time with
 * yield return null. The coroutines talk to each other only through shared state. Stair values
 * written by E_1F_MagazineWin are read by E_2F_Init. Flags set by E_1F_Wack, E_1F_SerialNo and
 * E_1F_LightPower decide later branches. G_F0007 acts as a latch that E_1F_SerialNo sets and
 * E_1F_SerialNoRelease clears.
 */
using UnityEngine;
using System.Collections;

public partial class LunScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Acts only while the camera move option is normal; with any other option the coroutine ends
    /// without yielding. Three outcomes: a refusal message when a prerequisite flag is missing, a
    /// different message when the tool is not selectable, or the floor change.
    /// </summary>
    private IEnumerator E_1F_MagazineWin()
    {
        if( SolneVik.Window3DGeneric<int>.CameraGetMoveOption() == SolneVik.MOVEOPTION_OP.MOVEOPTION_NORMAL )
        {
            // Both G_F0002 and G_F0001 must be set to continue; if either is false, the refusal
            // message is shown.
            if( FlagManager.GetFlag( FlagManager.ID.G_F0002 ) == false || FlagManager.GetFlag( FlagManager.ID.G_F0001 ) == false )
            {
                // Camera movement is cancelled before input is disabled, so the message is shown
                // with the camera stopped.
                SilverMenu.Menu.CameraMoveCancel();
                SilverMenu.Menu.OperateDisableB();
                // Each yield return null gives up the rest of the frame, so the next call runs one
                // frame later.
                yield return null;
            
                MessageWindowManager.Speak( "SRF_SA_DUMMY2" );
                yield return null;
            
                SilverMenu.Menu.OperateEnableB();
                yield return null;
            }
            else
            {
                if( SilverMenu.MenuTool.GetSelectable( "TOOL_MAGAZINE" ) == true )
                {
                    SolneVik.Window3DGeneric<int>.OpenObstacle( 0 );
                    
                    SilverMenu.Menu.OperateDisableB();
                    yield return null;
                    
                    // These four stair values are read back by E_2F_Init, where STAIR_VP and
                    // STAIR_DIR become the starting camera view point and direction.
                    FlagManager.SetValue( FlagManager.ID.STAIR_LOCATOR, LunConst.SCN_TOWER1F_STAIR );
                    FlagManager.SetValue( FlagManager.ID.STAIR_FLOOR, 3 );
                    FlagManager.SetValue( FlagManager.ID.STAIR_VP, LunConst.SCN_TOWER2F_1FSTAIRS );
                    FlagManager.SetValue( FlagManager.ID.STAIR_DIR, 0 );
                    
                    SystemManager.TimeWait( 90 );
                    yield return null;
                    
                    Common.WindowGeneric<int>.FadeOut( 30 );
                    
                    SystemManager.TimeWait( 60 );
                    yield return null;
                    
                    // EventCall starts the event, and the loop below polls its state every frame
                    // until it reports false, so the tutorial check and ExecFunc run only after
                    // event 20 has finished.
                    ScriptManager.EventCall( 20 );
                    {
                        while( ScriptManager.GetEventState( 20 ) == true )
                        {
                            yield return null;
                        }
                    }
                    
                    // Moves TUTORIAL_DISP from 1 to 2 only when TARGET_CAMERA holds -2. E_2F_Init
                    // tests for the value 2 when it picks a stay view point.
                    if( ( FlagManager.GetValue( FlagManager.ID.TUTORIAL_DISP ) == 1 ) && ( FlagManager.GetValue( FlagManager.ID.TARGET_CAMERA ) == -2 ) )
                    {
                        FlagManager.SetValue( FlagManager.ID.TUTORIAL_DISP, 2 );
                    }
                    
                    // transitionNo is a field of this partial class and is reset here before
                    // ExecFunc runs. Input is still disabled from the call above when this branch
                    // ends.
                    transitionNo = 0;

                    ScriptManager.ExecFunc( 23 );
                    yield return null;
                }
                else
                {
                    SilverMenu.Menu.CameraMoveCancel();
                    SilverMenu.Menu.OperateDisableB();
                    yield return null;
                
                    MessageWindowManager.Speak( "SRF_SA_DUMMY6" );
                    yield return null;
                
                    SilverMenu.Menu.OperateEnableB();
                    yield return null;
                }
            }
        }
    }
    
    /// <summary>
    /// Runs events 3 and 5 strictly one after the other, waiting for each to finish. It then starts
    /// event 6, brings the window in, sets the location text, and returns control to the player.
    /// </summary>
    private IEnumerator E_1F_Clear()
    {
        ScriptManager.EventCall( 3 );
        {
            while( ScriptManager.GetEventState( 3 ) == true )
            {
                yield return null;
            }
        }
        
        ScriptManager.EventCall( 5 );
        {
            while( ScriptManager.GetEventState( 5 ) == true )
            {
                yield return null;
            }
        }
        
        // Unlike events 3 and 5 there is no wait loop here, so event 6 runs alongside the window
        // steps that follow.
        ScriptManager.EventCall( 6 );
        
        Common.WindowGeneric<int>.Open();
        yield return null;
        
        Common.WindowGeneric<int>.FadeIn( 30 );
        yield return null;
        
        Common.WindowGeneric<int>.OpenB();
        yield return null;
        
        SystemWindowManager.SetLocation( "STR_24WARD", "STR_AREA_E3", "STR_CAULIFLOWER", "STR_1F" );
        // The trailing true is passed only with this subtitle location call; the system window
        // call above takes four strings and no flag.
        JimakuManager.SetLocation( "JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_1F", "JIMAKU_NODISP", true );
        yield return null;
        
        // GAMEOVER_RESULT is reset to 0 before input is re-enabled.
        FlagManager.SetValue( FlagManager.ID.GAMEOVER_RESULT, 0 );
        SilverMenu.Menu.OperateEnableB();
        yield return null;
    }
    
    /// <summary>
    /// Does nothing until G_F0004 is set, which E_1F_Wack does before the minigame starts. The hint
    /// is spoken at most once: G_F0023 is set on every pass through this branch, and the hint is
    /// also skipped once G_F0005 shows the minigame was won.
    /// </summary>
    private IEnumerator E_1F_WackHint()
    {
        if( FlagManager.GetFlag( FlagManager.ID.G_F0004 ) == true )
        {
            if( FlagManager.GetFlag( FlagManager.ID.G_F0005 ) == false && FlagManager.GetFlag( FlagManager.ID.G_F0023 ) == false )
            {
                SilverMenu.Menu.OperateDisableB();
                yield return null;
                
                // The face mode is switched only for the duration of the line and set back to
                // normal right after it.
                FaceManager.SetFaceMode( "SAKAMOTO", FaceManager.FACE_MODE.FACE_MUSEN );
                MessageWindowManager.Speak( "SRF_SA_S00P03S02_0070" );
                yield return null;
                
                FaceManager.SetFaceMode( "SAKAMOTO", FaceManager.FACE_MODE.FACE_NORMAL );
                SilverMenu.Menu.OperateEnableB();
                yield return null;
            }
            
            // Set even when the hint was skipped, so a later win of the minigame still suppresses
            // it for good.
            FlagManager.SetFlag( FlagManager.ID.G_F0023, true );
            yield return null;
        }
    }
    
    private IEnumerator E_2F_Init()
    {
        SolneVik.Window3DGeneric<int>.CreateB( "LUN_SCN_TOWER2F" );
        yield return null;
        
        // 288 by 232 is the same size that SizeB restores to in E_1F_SerialNo and E_1F_Wack after
        // their shrunken message views.
        Common.WindowGeneric<int>.SetWH( 288, 232 );
        SolneVik.Window3DGeneric<int>.CameraSetField( 1228 );
        yield return null;
        
        // Uses the stair view point and direction stored by E_1F_MagazineWin, so the camera starts
        // wherever that coroutine pointed it.
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint( FlagManager.GetValue( FlagManager.ID.STAIR_VP ), FlagManager.GetValue( FlagManager.ID.STAIR_DIR ) );
        
        // The first flag still unset in the order G_F0003, G_F0022, G_F0008 picks the stay view
        // point; with none unset it falls back to -2. Example: G_F0003 and G_F0022 set but G_F0008
        // not gives the light power view point, and once E_1F_LightPower sets G_F0008 it becomes
        // -2.
        if( FlagManager.GetValue( FlagManager.ID.TUTORIAL_DISP ) == 2 )
        {
            if( FlagManager.GetFlag( FlagManager.ID.G_F0003 ) == false )
            {
                FaceContact.SetStayViewPoint( "SAKAMOTO", -2 );
            }
            else if( FlagManager.GetFlag( FlagManager.ID.G_F0022 ) == false )
            {
                FaceContact.SetStayViewPoint( "SAKAMOTO", LunConst.SCN_TOWER2F_RDOOR_VP );
            }
            else if( FlagManager.GetFlag( FlagManager.ID.G_F0008 ) == false )
            {
                FaceContact.SetStayViewPoint( "SAKAMOTO", LunConst.SCN_TOWER2F_LIGHTPOWER_VP );
            }
            else
            {
                FaceContact.SetStayViewPoint( "SAKAMOTO", -2 );
            }
        }
        
        VisualSceneManager.Create( "VS12" );
        yield return null;
    }
    
    /// <summary>
    /// Called without a matching OperateDisableB here, yet it ends by enabling input.
    /// </summary>
    private IEnumerator E_1F_HandyConPaneGet()
    {
        // Uses the same tool key that E_1F_SerialNo checks with GetSelectable.
        SilverMenu.MenuTool.SetSelectable( "TOOL_HANDYCONPANE", 1 );
        
        SolneVik.Window3DGeneric<int>.MotionSetModelFlag( 0, 0, false );
        
        SoundPlayer.PlayOnceSE( "SE_ITEM_GET" );
        
        MessageWindowManager.Speak( "MES_HANDYCONPANE_GET" );
        yield return null;
        
        // Leaves block 0 of the scene selectable and clears blocks 1 and 2; the three values are
        // set together.
        SolneVik.Window3DGeneric<int>.SceneSetBlockSelectable( "LUN_SCN_TOWER2F", 2, 0 );
        SolneVik.Window3DGeneric<int>.SceneSetBlockSelectable( "LUN_SCN_TOWER2F", 1, 0 );
        SolneVik.Window3DGeneric<int>.SceneSetBlockSelectable( "LUN_SCN_TOWER2F", 0, 1 );
        
        SilverMenu.Menu.OperateEnableB();
        yield return null;
    }
    
    /// <summary>
    /// Shows the lock message only with a normal camera move option and while G_F0005 is unset. The
    /// final yield makes the coroutine yield at least once in every case.
    /// </summary>
    private IEnumerator E_1F_Lock()
    {
        if( SolneVik.Window3DGeneric<int>.CameraGetMoveOption() == SolneVik.MOVEOPTION_OP.MOVEOPTION_NORMAL && FlagManager.GetFlag( FlagManager.ID.G_F0005 ) == false )
        {
            SilverMenu.Menu.CameraMoveCancel();
            SilverMenu.Menu.OperateDisableB();
            yield return null;
            
            MessageWindowManager.Speak( "MES_LOCK" );
            yield return null;
            
            SilverMenu.Menu.OperateEnableB();
            yield return null;
        }
        
        yield return null;
    }
    
    /// <summary>
    /// Runs once: G_F0008 gates entry and is set near the end, and E_2F_Init also reads it. A
    /// second music track is created, played over the visual scene, and torn down. Meanwhile 0BGM5
    /// is stopped and later faded back in.
    /// </summary>
    private IEnumerator E_1F_LightPower()
    {
        if( FlagManager.GetFlag( FlagManager.ID.G_F0008 ) == false && SolneVik.Window3DGeneric<int>.CameraGetMoveOption() == SolneVik.MOVEOPTION_OP.MOVEOPTION_NORMAL )
        {
            BGMManager.Create( "0BGM7" );
            
            BGMManager.Get( "0BGM7" ).Open();
            
            SystemManager.TimeWait( 8 );
            yield return null;
            
            {
                // Waits for camera movement to stop before input is disabled and the visual scene
                // opens.
                while( SolneVik.Window3DGeneric<int>.IsCameraMove() == true && SolneVik.Window3DGeneric<int>.IsCameraMove() == true )
                {
                    yield return null;
                }
            }
            
            SilverMenu.Menu.OperateDisableB();
            yield return null;
            
            // The lock-on rectangle set here (x 11, y 176, w 57, h 86) is used for the first
            // visual and is replaced before the second one.
            FaceManager.SetLockOnX( "YAYOI", 11 );
            FaceManager.SetLockOnY( "YAYOI", 176 );
            FaceManager.SetLockOnW( "YAYOI", 57 );
            FaceManager.SetLockOnH( "YAYOI", 86 );
            
            FaceManager.SetLockOnFlag( "YAYOI", true );

            FaceManager.SetLockOnWindow( "YAYOI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL );

            #region 光る演出
            // Texture size index 0 is used for this first visual and index 1 for the second,
            // opened after the scene is closed.
            VisualSceneManager.WindowAdjustTexSize( "VS12", 0 );
            
            SoundPlayer.PlayOnceSE( "SE_INPACTHIT1" );
            
            BGMManager.Get( "0BGM5" ).BGM_Stop();
            BGMManager.Get( "0BGM7" ).BGM_Play();
            
            Common.WindowGeneric<int>.CloseB();
            yield return null;
            
            VisualSceneManager.OpenB( "VS12" );
            yield return null;
            
            BGMManager.Get( "0BGM7" ).Decrescendo( 800 );
            
            SystemManager.TimeWait( 60 );
            yield return null;
            
            MessageWindowManager.Speak( "SRF_SA_S00P03S02_0090" );
            yield return null;
            
            SystemManager.TimeWait( 60 );
            yield return null;
            
            // The message window's maximum size is overridden only for this line, and
            // SetSrfWinDefMaxSize restores the default right after, so later messages keep the
            // normal size.
            MessageWindowManager.SetSrfWinMaxSize( -1, 190 );
            MessageWindowManager.Speak( "SRF_ON_S00P03S02_0000" );
            yield return null;
            
            MessageWindowManager.SetSrfWinDefMaxSize();
            
            SystemManager.TimeWait( 120 );
            yield return null;
            
            // The stay view point and TARGET_CAMERA are set to the same view point together, and
            // both are reset to -2 once the sequence ends.
            FaceContact.SetStayViewPoint( "SAKAMOTO", LunConst.SCN_TOWER2F_YAYOI_FIND_VP );
            FlagManager.SetValue( FlagManager.ID.TARGET_CAMERA, LunConst.SCN_TOWER2F_YAYOI_FIND_VP );
            
            SystemManager.TimeWait( 30 );
            yield return null;
            
            MessageWindowManager.Speak( "SRF_SA_S00P03S02_0100" );
            yield return null;
            
            MessageWindowManager.Speak( "SRF_SA_S00P03S02_0110" );
            yield return null;

            VisualSceneManager.CloseB( "VS12" );
            yield return null;

            #region ドア開閉演出
            // New lock-on rectangle (x 5, y 8, w 75, h 275) for the second visual.
            FaceManager.SetLockOnX( "YAYOI", 5 );
            FaceManager.SetLockOnY( "YAYOI", 8 );
            FaceManager.SetLockOnW( "YAYOI", 75 );
            FaceManager.SetLockOnH( "YAYOI", 275 );
            
            VisualSceneManager.WindowAdjustTexSize( "VS12", 1 );
            
            VisualSceneManager.SetAnimation( "VS12", 0, 1 );
            
            SoundPlayer.PlayOnceSE( "SE_INPACTHIT9" );
            
            SoundPlayer.PlayOnceSE( "SE_GUN" );
            
            SoundPlayer.PlayOnceSE( "SE_GUNKANTU" );
            
            // The track is swelled with Crescendo here, then lowered with Decrescendo and faded
            // out before it is stopped.
            BGMManager.Get( "0BGM7" ).Crescendo( 1 );
            
            VisualSceneManager.OpenB( "VS12" );
            yield return null;
            
            SystemManager.TimeWait( 60 );
            yield return null;
           
            #region 接触演出
            BGMManager.Get( "0BGM7" ).Decrescendo( 800 );
            
            MessageWindowManager.Speak( "SRF_SA_S00P03S02_0120" );
            yield return null;
            
            MessageWindowManager.Speak( "SRF_SA_S00P03S02_0130" );
            yield return null;
            
            BGMManager.Get( "0BGM7" ).FadeOut( 60 );
            
            SystemManager.TimeWait( 60 );
            yield return null;
            #endregion
            
            // Teardown runs as stop, close the instance, then close it in the manager. The same
            // key is created again each time this sequence runs.
            BGMManager.Get( "0BGM7" ).BGM_Stop();
            BGMManager.Get( "0BGM7" ).Close();
            BGMManager.Close( "0BGM7" );
            #endregion
            
            VisualSceneManager.CloseB( "VS12" );
            yield return null;
            #endregion
            
            // Lock-on is cleared only after the visual scene has closed.
            FaceManager.SetLockOnFlag( "YAYOI", false );
            
            // Set before input returns; this both blocks a rerun and changes E_2F_Init's choice of
            // stay view point.
            FlagManager.SetFlag( FlagManager.ID.G_F0008, true );
            
            Common.WindowGeneric<int>.OpenB();
            yield return null;
            
            BGMManager.Get( "0BGM5" ).BGM_FadeIn();
            
            FaceContact.SetStayViewPoint( "SAKAMOTO", -2 );
            FlagManager.SetValue( FlagManager.ID.TARGET_CAMERA, -2 );
            // The view point symbol for the spot used above is passed 0 here.
            SilverMenu.Menu.SetViewPointSymbolDisp( LunConst.SCN_TOWER2F_YAYOI_FIND_VP, 0 );
            
            SilverMenu.Menu.OperateEnableB();
            yield return null;
        }
    }
    
    /// <summary>
    /// Clears the G_F0007 latch, but only with a normal camera move option, so that E_1F_SerialNo
    /// can react again.
    /// </summary>
    private IEnumerator E_1F_SerialNoRelease()
    {
        if( SolneVik.Window3DGeneric<int>.CameraGetMoveOption() == SolneVik.MOVEOPTION_OP.MOVEOPTION_NORMAL )
        {
            FlagManager.SetFlag( FlagManager.ID.G_F0007, false );
        }
        yield return null;
    }
    
    /// <summary>
    /// G_F0007 latches on the first pass, so further triggers do nothing until E_1F_SerialNoRelease
    /// clears it. The branch depends on G_F0005, the tool's selectable state, G_F0022 and G_F0004.
    /// Each message view shrinks the window to 288 by 120 and restores it to 288 by 232 afterwards.
    /// </summary>
    private IEnumerator E_1F_SerialNo()
    {
        if( FlagManager.GetFlag( FlagManager.ID.G_F0007 ) == false )
        {
            FlagManager.SetFlag( FlagManager.ID.G_F0007, true );
            
            // G_F0005 is set only by a won minigame in E_1F_Wack.
            if( FlagManager.GetFlag( FlagManager.ID.G_F0005 ) == true )
            {
                if( SilverMenu.MenuTool.GetSelectable( "TOOL_HANDYCONPANE" ) == false )
                {
                    SilverMenu.Menu.OperateDisableB();
                    yield return null;
                    
                    MessageWindowManager.Speak( "SRF_SA_DUMMY7" );
                    yield return null;
                    
                    SilverMenu.Menu.OperateEnableB();
                    yield return null;
                }
                else
                {
                    // This message plays once: G_F0022 is set right after it, and E_2F_Init reads
                    // the same flag.
                    if( FlagManager.GetFlag( FlagManager.ID.G_F0022 ) == false )
                    {
                        SilverMenu.Menu.OperateDisableB();
                        yield return null;
                        
                        Common.WindowGeneric<int>.SizeB( 288, 120 );
                        yield return null;
                        
                        MessageWindowManager.Speak( "SRF_SA_S00P03S02_0080" );
                        yield return null;
                        
                        FlagManager.SetFlag( FlagManager.ID.G_F0022, true );
                        
                        Common.WindowGeneric<int>.SizeB( 288, 232 );
                        yield return null;
                        
                        SilverMenu.Menu.OperateEnableB();
                        yield return null;
                    }
                }
            }
            else
            {
                // G_F0004 tells whether the minigame has been started at least once, so the player
                // gets a different line before and after the first try.
                if( FlagManager.GetFlag( FlagManager.ID.G_F0004 ) == true )
                {
                    SilverMenu.Menu.OperateDisableB();
                    yield return null;
                    
                    Common.WindowGeneric<int>.SizeB( 288, 120 );
                    yield return null;
                    
                    MessageWindowManager.Speak( "SRF_SA_DUMMY4" );
                    yield return null;
                    
                    Common.WindowGeneric<int>.SizeB( 288, 232 );
                    yield return null;
                    
                    SilverMenu.Menu.OperateEnableB();
                    yield return null;
                }
                else
                {
                    SilverMenu.Menu.OperateDisableB();
                    yield return null;
                    
                    Common.WindowGeneric<int>.SizeB( 288, 120 );
                    yield return null;
                    
                    MessageWindowManager.Speak( "SRF_SA_DUMMY3" );
                    yield return null;
                    
                    Common.WindowGeneric<int>.SizeB( 288, 232 );
                    yield return null;
                    
                    SilverMenu.Menu.OperateEnableB();
                    yield return null;
                }
            }
        }
        
        yield return null;
    }
    
    /// <summary>
    /// With G_F0006 unset it shows the same lock message as E_1F_Lock. Otherwise it starts event 29
    /// without waiting for it, then yields once.
    /// </summary>
    private IEnumerator E_1F_Death()
    {
        if( SolneVik.Window3DGeneric<int>.CameraGetMoveOption() == SolneVik.MOVEOPTION_OP.MOVEOPTION_NORMAL )
        {
            if( FlagManager.GetFlag( FlagManager.ID.G_F0006 ) == false )
            {
                SilverMenu.Menu.CameraMoveCancel();
                SilverMenu.Menu.OperateDisableB();
                yield return null;
                
                MessageWindowManager.Speak( "MES_LOCK" );
                yield return null;
                
                SilverMenu.Menu.OperateEnableB();
                yield return null;
            }
            else
            {
                ScriptManager.EventCall( 29 );
            }
        }
        
        yield return null;
    }
    
    /// <summary>
    /// Runs the minigame through MiniGameManager, polls Task_Pwin every frame until it reaches
    /// Finish, then destroys the task objects. A result of 1 sets G_F0005, and failures are counted
    /// in YAYOI_NG.
    /// </summary>
    private IEnumerator E_1F_Wack()
    {
        SilverMenu.Menu.OperateDisableB();
        yield return null;
        
        // G_F0004 is set before the game starts, so E_1F_WackHint and E_1F_SerialNo see the
        // attempt even when it fails.
        FlagManager.SetFlag( FlagManager.ID.G_F0004, true );

        // Size is used here without a following yield, while the restore below uses SizeB followed
        // by a yield.
        Common.WindowGeneric<int>.Size( 288, 120 );
        
        MiniGameManager.TASK_PWIN();
        
        while( Task_Pwin.GetState() != Task_Pwin.State.Finish )
        {
            yield return null;
        }

        MiniGameManager.TaskObjDestroy();
        
        Common.WindowGeneric<int>.SizeB( 288, 232 );
        yield return null;
        
        if( MiniGameManager.GetResult() == 1 )
        {
            FlagManager.SetFlag( FlagManager.ID.G_F0005, true );

            SoundPlayer.PlayOnceSE( "SE_LOCK_OK" );
        }
        
        // Tests the flag, not the result, so once an earlier run has set G_F0005, a later loss
        // shows no failure line.
        if( FlagManager.GetFlag( FlagManager.ID.G_F0005 ) == false )
        {
            // The first failure gives one line, and the second and third failures give another
            // line. Trace: YAYOI_NG goes 0 to 1, then 1 to 2, then 2 to 3. At 3 neither branch
            // matches, so later failures are silent and the counter stops growing.
            if( FlagManager.GetValue( FlagManager.ID.YAYOI_NG ) == 0 )
            {
                MessageWindowManager.Speak( "SRF_IN_S00P03S02_0000" );
                yield return null;

                FaceContact.FaceRelease( "INOMATA" );
                
                FlagManager.SetValue( FlagManager.ID.YAYOI_NG, FlagManager.GetValue( FlagManager.ID.YAYOI_NG ) + 1 );
            }
            else if( FlagManager.GetValue( FlagManager.ID.YAYOI_NG ) < 3 )
            {
                MessageWindowManager.Speak( "SRF_IN_S00P03S02_0010" );
                yield return null;
                
                FlagManager.SetValue( FlagManager.ID.YAYOI_NG, FlagManager.GetValue( FlagManager.ID.YAYOI_NG ) + 1 );
                
                FaceContact.FaceRelease( "INOMATA" );
            }
        }
        
        SilverMenu.Menu.OperateEnableB();
        yield return null;
    }
}
