/*
 * Handles what happens around 3D camera moves between viewpoints in a chapter. The public methods
 * ending in B start coroutines that read shared game flags through FlagManager and, when those
 * flags match, lock the menu and close the common window. The coroutine then plays a message or
 * the VS20 visual scene, updates flags, and reopens the window and menu. Flags 15, 10 and 14 are
 * read as state; flag 27 receives a derived index, and flag 14 gains one bit per video shown, so
 * each video plays once. Several routines act only while the camera's move option is MOVE_STANDBY.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SilverMenu;
using SilverChapter;

public partial class LifScript : MonoBehaviour, ISilverChapter {


    /// <summary>
    /// Picks a script function from the string that the SelectChapter chapter returns from
    /// GetVision: western runs 81, eastern 85, southern 83 and nothern 87. Any other value matches
    /// no case, so nothing runs.
    /// </summary>
    public void CameraSetStandbyPoint(){
        switch(ChapterManager.Get("SelectChapter").Call("GetVision",new object[]{})){
        case "western":
            ScriptManager.ExecFunc(81);
            break;
        case "eastern":
            ScriptManager.ExecFunc(85);
            break;
        case "southern":
            ScriptManager.ExecFunc(83);
            break;
        case "nothern":
            ScriptManager.ExecFunc(87);
            break;
        }
    }


    //移動の開始直後
    public void MoveStartB()
    {
        // The work runs as a coroutine so that the yields below can spread the menu, window and
        // message steps over several frames, while this method returns at once.
        StartCoroutine (MoveStartLApp());

    }

    //移動の開始直後L
    protected IEnumerator MoveStartLApp()
    {
        // Nothing happens outside MOVE_STANDBY. Inside it, flags 15 and 10 pick an index from 1 to
        // 40, which is written to flag 27. Flag 15 values 1, 3, 5 and 6 pair with flag 10 values
        // 5, 8, 13 and 16; values 2, 4, 7 and 10 pair with 1, 4, 9 and 12; values 8 and 9 pair
        // with 1, 4, 5 and 8. For example, flag 15 = 3 with flag 10 = 13 writes 11. Any other pair
        // reaches yield break before the menu is disabled, so flag 27 and the UI stay as they
        // were.
        if(SolneVik.Window3DGeneric< int >.CameraGetMoveOption() == SolneVik.Camera3D.MoveOption.MOVE_STANDBY )
        {
            //方位設定
            if((FlagManager.GetValue(15) == 1) && (FlagManager.GetValue(10) == 5)) FlagManager.SetValue(27,1);
            else if((FlagManager.GetValue(15) == 1) && (FlagManager.GetValue(10) == 8)) FlagManager.SetValue(27,2);
            else if((FlagManager.GetValue(15) == 1) && (FlagManager.GetValue(10) == 13)) FlagManager.SetValue(27,3);
            else if((FlagManager.GetValue(15) == 1) && (FlagManager.GetValue(10) == 16)) FlagManager.SetValue(27,4);

            else if((FlagManager.GetValue(15) == 3) && (FlagManager.GetValue(10) == 5)) FlagManager.SetValue(27,9);
            else if((FlagManager.GetValue(15) == 3) && (FlagManager.GetValue(10) == 8)) FlagManager.SetValue(27,10);
            else if((FlagManager.GetValue(15) == 3) && (FlagManager.GetValue(10) == 13)) FlagManager.SetValue(27,11);
            else if((FlagManager.GetValue(15) == 3) && (FlagManager.GetValue(10) == 16)) FlagManager.SetValue(27,12);

            else if((FlagManager.GetValue(15) == 5) && (FlagManager.GetValue(10) == 5)) FlagManager.SetValue(27,17);
            else if((FlagManager.GetValue(15) == 5) && (FlagManager.GetValue(10) == 8)) FlagManager.SetValue(27,18);
            else if((FlagManager.GetValue(15) == 5) && (FlagManager.GetValue(10) == 13)) FlagManager.SetValue(27,19);
            else if((FlagManager.GetValue(15) == 5) && (FlagManager.GetValue(10) == 16)) FlagManager.SetValue(27,20);

            else if((FlagManager.GetValue(15) == 6) && (FlagManager.GetValue(10) == 5)) FlagManager.SetValue(27,21);
            else if((FlagManager.GetValue(15) == 6) && (FlagManager.GetValue(10) == 8)) FlagManager.SetValue(27,22);
            else if((FlagManager.GetValue(15) == 6) && (FlagManager.GetValue(10) == 13)) FlagManager.SetValue(27,23);
            else if((FlagManager.GetValue(15) == 6) && (FlagManager.GetValue(10) == 16)) FlagManager.SetValue(27,24);

            else if((FlagManager.GetValue(15) == 2) && (FlagManager.GetValue(10) == 1)) FlagManager.SetValue(27,5);
            else if((FlagManager.GetValue(15) == 2) && (FlagManager.GetValue(10) == 4)) FlagManager.SetValue(27,6);
            else if((FlagManager.GetValue(15) == 2) && (FlagManager.GetValue(10) == 9)) FlagManager.SetValue(27,7);
            else if((FlagManager.GetValue(15) == 2) && (FlagManager.GetValue(10) == 12)) FlagManager.SetValue(27,8);

            else if((FlagManager.GetValue(15) == 4) && (FlagManager.GetValue(10) == 1)) FlagManager.SetValue(27,13);
            else if((FlagManager.GetValue(15) == 4) && (FlagManager.GetValue(10) == 4)) FlagManager.SetValue(27,14);
            else if((FlagManager.GetValue(15) == 4) && (FlagManager.GetValue(10) == 9)) FlagManager.SetValue(27,15);
            else if((FlagManager.GetValue(15) == 4) && (FlagManager.GetValue(10) == 12)) FlagManager.SetValue(27,16);

            else if((FlagManager.GetValue(15) == 7) && (FlagManager.GetValue(10) == 1)) FlagManager.SetValue(27,25);
            else if((FlagManager.GetValue(15) == 7) && (FlagManager.GetValue(10) == 4)) FlagManager.SetValue(27,26);
            else if((FlagManager.GetValue(15) == 7) && (FlagManager.GetValue(10) == 9)) FlagManager.SetValue(27,27);
            else if((FlagManager.GetValue(15) == 7) && (FlagManager.GetValue(10) == 12)) FlagManager.SetValue(27,28);

            else if((FlagManager.GetValue(15) == 10) && (FlagManager.GetValue(10) == 1)) FlagManager.SetValue(27,37);
            else if((FlagManager.GetValue(15) == 10) && (FlagManager.GetValue(10) == 4)) FlagManager.SetValue(27,38);
            else if((FlagManager.GetValue(15) == 10) && (FlagManager.GetValue(10) == 9)) FlagManager.SetValue(27,39);
            else if((FlagManager.GetValue(15) == 10) && (FlagManager.GetValue(10) == 12)) FlagManager.SetValue(27,40);

            else if((FlagManager.GetValue(15) == 8) && (FlagManager.GetValue(10) == 1)) FlagManager.SetValue(27,29);
            else if((FlagManager.GetValue(15) == 8) && (FlagManager.GetValue(10) == 4)) FlagManager.SetValue(27,30);
            else if((FlagManager.GetValue(15) == 8) && (FlagManager.GetValue(10) == 5)) FlagManager.SetValue(27,31);
            else if((FlagManager.GetValue(15) == 8) && (FlagManager.GetValue(10) == 8)) FlagManager.SetValue(27,32);

            else if((FlagManager.GetValue(15) == 9) && (FlagManager.GetValue(10) == 1)) FlagManager.SetValue(27,33);
            else if((FlagManager.GetValue(15) == 9) && (FlagManager.GetValue(10) == 4)) FlagManager.SetValue(27,34);
            else if((FlagManager.GetValue(15) == 9) && (FlagManager.GetValue(10) == 5)) FlagManager.SetValue(27,35);
            else if((FlagManager.GetValue(15) == 9) && (FlagManager.GetValue(10) == 8)) FlagManager.SetValue(27,36);
            else yield break;
            	
            //メニュー無効
            Menu.OperateDisableB(null);
            // A frame passes after disabling the menu and another after closing the window, so
            // each request gets its own frame before the next step starts.
            yield return null;
            //ウィンドウを閉じる
            Common.Window.CloseB();
            yield return null;
            
            // Enlarges the message window's maximum size to 280 by 338 for the shelter line only;
            // SetSrfWinDefMaxSize after the tests puts the default back.
            MessageWindowManager.SetSrfWinMaxSize(280,338);
            // Flag 27 is read again for each test, and the test equal to the index written above
            // speaks. The key is SHELTER followed by the index as two digits, so 11 speaks
            // SHELTER11 and 5 speaks SHELTER05.
            if(FlagManager.GetValue(27) == 1){
            MessageWindowManager.Speak("SHELTER01");
            // Each spoken line is followed by one frame before the next test runs.
            yield return null;
            }
            if(FlagManager.GetValue(27) == 2){
            MessageWindowManager.Speak("SHELTER02");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 3){
            MessageWindowManager.Speak("SHELTER03");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 4){
            MessageWindowManager.Speak("SHELTER04");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 5){
            MessageWindowManager.Speak("SHELTER05");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 6){
            MessageWindowManager.Speak("SHELTER06");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 7){
            MessageWindowManager.Speak("SHELTER07");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 8){
            MessageWindowManager.Speak("SHELTER08");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 9){
            MessageWindowManager.Speak("SHELTER09");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 10){
            MessageWindowManager.Speak("SHELTER10");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 11){
            MessageWindowManager.Speak("SHELTER11");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 12){
            MessageWindowManager.Speak("SHELTER12");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 13){
            MessageWindowManager.Speak("SHELTER13");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 14){
            MessageWindowManager.Speak("SHELTER14");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 15){
            MessageWindowManager.Speak("SHELTER15");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 16){
            MessageWindowManager.Speak("SHELTER16");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 17){
            MessageWindowManager.Speak("SHELTER17");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 18){
            MessageWindowManager.Speak("SHELTER18");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 19){
            MessageWindowManager.Speak("SHELTER19");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 20){
            MessageWindowManager.Speak("SHELTER20");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 21){
            MessageWindowManager.Speak("SHELTER21");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 22){
            MessageWindowManager.Speak("SHELTER22");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 23){
            MessageWindowManager.Speak("SHELTER23");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 24){
            MessageWindowManager.Speak("SHELTER24");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 25){
            MessageWindowManager.Speak("SHELTER25");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 26){
            MessageWindowManager.Speak("SHELTER26");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 27){
            MessageWindowManager.Speak("SHELTER27");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 28){
            MessageWindowManager.Speak("SHELTER28");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 29){
            MessageWindowManager.Speak("SHELTER29");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 30){
            MessageWindowManager.Speak("SHELTER30");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 31){
            MessageWindowManager.Speak("SHELTER31");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 32){
            MessageWindowManager.Speak("SHELTER32");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 33){
            MessageWindowManager.Speak("SHELTER33");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 34){
            MessageWindowManager.Speak("SHELTER34");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 35){
            MessageWindowManager.Speak("SHELTER35");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 36){
            MessageWindowManager.Speak("SHELTER36");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 37){
            MessageWindowManager.Speak("SHELTER37");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 38){
            MessageWindowManager.Speak("SHELTER38");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 39){
            MessageWindowManager.Speak("SHELTER39");
            yield return null;
            }
            if(FlagManager.GetValue(27) == 40){
            MessageWindowManager.Speak("SHELTER40");
            yield return null;
            }
            // Runs whether or not a line was spoken, restoring the default maximum size in place
            // of 280 by 338.
            MessageWindowManager.SetSrfWinDefMaxSize();

    		// Reopens the window and then re-enables the menu, the reverse of the order used to
    		// shut them, with a frame after each step.
    		Common.Window.OpenB();
            yield return null;
        	Menu.OperateEnableB(null);
            yield return null;
        	yield break;
        }
        else
        {
            yield break;
        }
    }

    public void MoveEndB()
    {
        // MoveEndLApp only waits one frame and then ends, so starting it has no effect beyond that
        // frame.
        StartCoroutine (MoveEndLApp());
    }

    protected IEnumerator MoveEndLApp()
    {
        yield return null;
    }

    //移動の開始直後
    public void MoveLinkStartB()
    {
        // All three coroutines start in the same frame and run side by side. Their video branches
        // need flag 15 to be 4, 3 and 9 respectively, so at most one video plays per call. A video
        // also never plays in the same call as script function 89, which needs flag 15 = 5 or flag
        // 14 = 15, and 15 already has bits 1 to 3 set.
        StartCoroutine (MoveLinkStartLApp());
        StartCoroutine (MoveLinkShelterLApp());
        StartCoroutine (MoveLinkBriefingLApp());
    }

    //移動の開始直後L
    protected IEnumerator MoveLinkStartLApp()
    {
        //離任イベント発動
        if( (FlagManager.GetValue(15) == 5) || (FlagManager.GetValue( 14 ) == 15) )
        {
            // Runs script function 89 when flag 15 is 5 or flag 14 equals 15. Unlike the branch
            // below, this step neither yields nor touches the menu.
            ScriptManager.ExecFunc(89);
        }
        //ラボビデオ
        if( (FlagManager.GetValue(15) == 4) && ( (FlagManager.GetValue(14) & (1<<3)) == 0) && (FlagManager.GetValue(10) == 13))
        {
            // This branch needs flag 15 = 4, flag 10 = 13 and bit 3 (value 8) of flag 14 clear.
            // Setting that bit at the end is what keeps the lab video from playing again.
            // Viewpoint symbol 2 is set to 0 before the menu is locked.
            Menu.SetViewPointSymbolDisp(2,0);

        	//メニュー無効
        	Menu.OperateDisableB(null);
            yield return null;
        	
        	//ウィンドウを閉じる
        	Common.Window.CloseB();
            yield return null;
            
        	// Builds scene VS20 using index 2 for both the texture size and the animation, and
        	// starts the sound effect just before the scene opens.
        	VisualSceneManager.Create( "VS20" );
        	VisualSceneManager.WindowAdjustTexSize( "VS20" , 2);
        	VisualSceneManager.SetAnimation("VS20",0,2);
        	SoundPlayer.PlayOnceSE( "XA_RINCH05" , 1f , 1f );
        	VisualSceneManager.OpenB( "VS20" );
            yield return null;

        	// Waits 60, then polls once per frame until XA_RINCH05 stops, then waits 120 more. The
        	// scene therefore stays up at least as long as the sound plays.
        	SystemManager.TimeWait(60);
            yield return null;
            while( SoundPlayer.IsPlaySE( "XA_RINCH05" ) == true )
                yield return null;
        	SystemManager.TimeWait(120);
            yield return null;
            
        	// The scene is closed and given a frame, then destroyed, so the next routine can
        	// create VS20 fresh.
        	VisualSceneManager.CloseB( "VS20" );
            yield return null;

        	VisualSceneManager.Destroy( "VS20" );

            // Bit 3 was checked clear above, so adding 8 sets only that bit; for example, 3
            // becomes 11.
            FlagManager.SetValue( 14 , FlagManager.GetValue( 14 ) + (1<<3));
        	
        	// Window first, then menu, each followed by a frame, as in the shelter routine.
        	Common.Window.OpenB();
            yield return null;
        	Menu.OperateEnableB(null);
            yield return null;
        	yield break;
        }
    }

    protected IEnumerator MoveLinkShelterLApp()
    {
        //シェルタービデオ
        if( (FlagManager.GetValue(15) == 3) && ( (FlagManager.GetValue(14) & (1<<1)) == 0) && (FlagManager.GetValue(10) == 12))
        {
            // Same sequence as the lab video, but for flag 15 = 3, flag 10 = 12 and bit 1 of flag
            // 14. It uses viewpoint symbol 5 and VS20 index 0.
            Menu.SetViewPointSymbolDisp(5,0);

        	//メニュー無効
        	Menu.OperateDisableB(null);
            yield return null;
        	
        	//ウィンドウを閉じる
        	Common.Window.CloseB();
            yield return null;
            
        	VisualSceneManager.Create( "VS20" );
        	VisualSceneManager.WindowAdjustTexSize( "VS20" , 0);
        	VisualSceneManager.SetAnimation("VS20",0,0);
        	SoundPlayer.PlayOnceSE( "XA_RINCH05" , 1f , 1f );
        	VisualSceneManager.OpenB( "VS20" );
            yield return null;

        	SystemManager.TimeWait(60);
            yield return null;
            // The scene stays open until the sound effect stops, bracketed by waits of 60 and 120.
            while( SoundPlayer.IsPlaySE( "XA_RINCH05" ) == true )
                yield return null;
        	SystemManager.TimeWait(120);
            yield return null;
            
        	VisualSceneManager.CloseB( "VS20" );
            yield return null;

        	VisualSceneManager.Destroy( "VS20" );

            // Adding 2 sets bit 1, which the guard found clear, so this video is not shown again.
            FlagManager.SetValue( 14 , FlagManager.GetValue( 14 ) + 2 );
        	
        	Common.Window.OpenB();
            yield return null;
        	Menu.OperateEnableB(null);
            yield return null;
        	yield break;
        }
    }

    protected IEnumerator MoveLinkBriefingLApp()
    {
        //説明会ビデオ
        if( (FlagManager.GetValue(15) == 9 ) && ( (FlagManager.GetValue(14) & (1<<2)) == 0) && (FlagManager.GetValue(10) == 9))
        {
            // Briefing variant for flag 15 = 9, flag 10 = 9 and bit 2 of flag 14, using viewpoint
            // symbol 3 and VS20 index 3.
            Menu.SetViewPointSymbolDisp(3,0);

        	//メニュー無効
        	Menu.OperateDisableB(null);
            yield return null;
        	
        	//ウィンドウを閉じる
        	Common.Window.CloseB();
            yield return null;
            
        	VisualSceneManager.Create( "VS20" );
        	VisualSceneManager.WindowAdjustTexSize( "VS20" , 3);
        	VisualSceneManager.SetAnimation("VS20",0,3);
        	SoundPlayer.PlayOnceSE( "XA_RINCH05" , 1f , 1f );
        	VisualSceneManager.OpenB( "VS20" );
            yield return null;

        	SystemManager.TimeWait(60);
            yield return null;
            while( SoundPlayer.IsPlaySE( "XA_RINCH05" ) == true )
                yield return null;
        	SystemManager.TimeWait(120);
            yield return null;
            
        	VisualSceneManager.CloseB( "VS20" );
            yield return null;

        	VisualSceneManager.Destroy( "VS20" );

            // Adding 4 sets bit 2. After all three videos, bits 1, 2 and 3 add up to 14, and flag
            // 14 reaches 15 only once bit 0 is also set.
            FlagManager.SetValue( 14 , FlagManager.GetValue( 14 ) + 4 );
        	
        	Common.Window.OpenB();
            yield return null;
        	Menu.OperateEnableB(null);
            yield return null;
        	yield break;
        }
    }

    //移動の開始直後
    public void MoveLastStartB()
    {
        // Starts the presentation coroutine, which acts only under its own flag and camera checks.
        StartCoroutine (MoveLastStartLApp());
    }

    //移動の開始直後L
    protected IEnumerator MoveLastStartLApp()
    {
        //プレゼン移動
        if( FlagManager.GetValue(15) == 5 && FlagManager.GetValue( 14 ) == 15 && FlagManager.GetValue(10) == 1 && SolneVik.Window3DGeneric<int>.CameraGetMoveOption() == SolneVik.Camera3D.MoveOption.MOVE_STANDBY)
        {
            // Runs only when flag 15 = 5, flag 14 = 15 (bits 0 to 3 all set), flag 10 = 1 and the
            // camera is in MOVE_STANDBY. The background music fades out between locking the menu
            // and closing the window.
            Menu.SetViewPointSymbolDisp(2,0);
            //メニュー無効
            Menu.OperateDisableB(null);
            yield return null;
            
            //BGM終了
            BGMManager.Get("5BGMI").FadeOut( 60 , 127 );

            //ウィンドウを閉じる
            Common.Window.CloseB();
            yield return null;

            // Locks KUSABI's face onto the visual window at x 26 and y 48, with size 50 by 118,
            // before VS20 opens with index 4.
            FaceManager.SetLockOnWindow( "KUSABI" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL );
            FaceManager.SetLockOnX( "KUSABI" , 26 );
            FaceManager.SetLockOnY( "KUSABI" , 48 );
            FaceManager.SetLockOnW( "KUSABI" , 50 );
            FaceManager.SetLockOnH( "KUSABI" , 118 );
            FaceManager.SetLockOnFlag( "KUSABI" , true );
            
            // Unlike the videos, this scene plays no sound effect, so its pacing comes from the
            // spoken lines and waits that follow.
            VisualSceneManager.Create("VS20");
            VisualSceneManager.WindowAdjustTexSize("VS20",4);
            VisualSceneManager.SetAnimation("VS20",0,4);
            VisualSceneManager.OpenB("VS20");
            yield return null;
            
            // Six lines are spoken in order, each followed by a frame; the keys step by two, from
            // 0000 to 0010.
            MessageWindowManager.Speak("SRF_KS_S05P07S02_0000");
            yield return null;
            
            MessageWindowManager.Speak("SRF_KS_S05P07S02_0002");
            yield return null;
            
            MessageWindowManager.Speak("SRF_KS_S05P07S02_0004");
            yield return null;
            
            MessageWindowManager.Speak("SRF_KS_S05P07S02_0006");
            yield return null;
            
            MessageWindowManager.Speak("SRF_KS_S05P07S02_0008");
            yield return null;

            // A wait of 180 separates the fifth and sixth lines, and a wait of 60 comes before the
            // scene closes.
            SystemManager.TimeWait(180);
            yield return null;
            MessageWindowManager.Speak("SRF_KS_S05P07S02_0010");
            yield return null;
            
            SystemManager.TimeWait(60);
            yield return null;
            VisualSceneManager.CloseB("VS20");
            yield return null;
            VisualSceneManager.Destroy("VS20");
            
            // Script function 95 runs only after VS20 is destroyed. The coroutine then ends
            // without reopening the window or re-enabling the menu.
            ScriptManager.ExecFunc(95);
            yield return null;
            yield break;
        }
    }

    //移動の開始直前
    public void MoveStartFinalB(){
        // Starts the routine that sets up the forward camera move, which acts only under
        // MOVE_STANDBY.
        StartCoroutine (MoveStartFinalLApp());
    }

    //移動の開始直前L
    protected IEnumerator MoveStartFinalLApp(){
        // In MOVE_STANDBY this cancels any menu-driven camera move, sets viewpoint (7, 2) and
        // waits a frame before starting a forward move. Outside standby it ends at once.
        if(SolneVik.Window3DGeneric<int>.CameraGetMoveOption() == SolneVik.Camera3D.MoveOption.MOVE_STANDBY )
        {
            //道徳マップから目的地までの遷移
            SilverMenu.Menu.CameraMoveCancel();
            SolneVik.Window3DGeneric<int>.CameraSetViewPoint(7,2);
            yield return null;
            SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD,true);

            // Resizes the common window to 200 by 232 as the move begins; nothing in this routine
            // restores the earlier size.
            Common.Window.SizeB(200,232);
            yield return null;
        	yield break;
        }
        else
        {
            yield break;
        }
    }
}
