/*
 * Runs one chapter of a scripted sequence as Unity coroutines that a ScriptManager drives. Awake
 * loads the chapter's messages and instantiates its face-manager and background prefabs. It then
 * sets up menu tools, colours and flags, and registers every routine under a number from 0 to 65;
 * Launch starts number 0. The routines hand off mostly through FlagManager values (the save flag,
 * USERF00, USERF01 and numbered slots) and through ScriptManager event calls and states. They also
 * poll camera motion, sound playback and 3D window load progress one frame at a time. Many
 * sequences disable menu operation while they run, and several load or destroy the same named 3D
 * windows, so the order they run in matters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using SilverMenu;
using Common;
using TELRIMEX;

using SolneVik;

using Script = ScriptManager;

using SilverVideo;

public partial class ParScript : MonoBehaviour, ISilverChapter
{
    //=============================================================
    // このチャプター固有の値と関数を定義
    //-------------------------------------------------------------
    private int animNo;

    /// <summary>
    /// Awake registers this as number 27. It does its work only while flag 0 is 7. With the menu
    /// disabled, it holds flag 9 at 1 and runs events 54 and 55 around the XA_KOE08 voice on
    /// VS_HAN_VOICE frame 7. It then clears flag 9 and moves flag 0 to 8, so a second call skips
    /// straight to the tail.
    /// </summary>
    public IEnumerator GO_CB_C()
    {
        if (FlagManager.GetValue(0) == 7)
        {
			Menu.OperateDisableB();

			yield return null;

			FlagManager.SetValue ( 9, 1 );	

			// Event 54 is started, and the next loop waits for as long as its state reads true.
			// Waits on event states in this class differ in polarity: some hold while the state is
			// true, others while it is false.
			Script.EventCall ( 54);		

			while ( Script.GetEventState ( 54) )	yield return null;

			VisualSceneManager.SetAnimation("VS_HAN_VOICE",0,7);

			VisualSceneManager.OpenB("VS_HAN_VOICE");

			yield return null;	
		
			// The loop after this holds the routine until IsPlaySE stops reporting the clip, so
			// event 55 starts only after the voice ends.
			SoundPlayer.PlayOnceSE ( "XA_KOE08",1.0f,1.0f);

			while ( SoundPlayer.IsPlaySE ( "XA_KOE08"))yield return null;

			Script.EventCall ( 55);		

			while ( Script.GetEventState ( 55))
				yield return null;

			FlagManager.SetValue ( 9, 0 );

			// Flag 0 goes from 7 to 8 only here, which is what stops this block from running
			// twice.
			FlagManager.SetValue ( 0, 8 );
        }

		yield return null;

		// Reached on both paths, so the menu is re-enabled even when flag 0 was not 7 and nothing
		// else ran.
		Menu.OperateEnableB();

		yield return null;

        yield break;
    }

    /// <summary>
    /// Awake registers this as number 30. Unless flag 0 is 10, it only re-enables the menu and
    /// ends. At 10 it runs dialogue, the voice sequence on events 54 and 55, and BGM and window
    /// teardown. It then plays a screen fade and a full-screen video chosen by language. Finally it
    /// starts the next stage with BGM 3BGM9, flags 7, 8 and 9, and event 10.
    /// </summary>
    public IEnumerator GO_EXIT()
    {
        if (FlagManager.GetValue(0) != 10)
        {
			Menu.OperateEnableB();

			yield return null;

			yield break;
        }
		
		Menu.OperateDisableB();		

		yield return null;
		
		// Moving flag 0 from 10 to 11 right away means any later call takes the early return at
		// the top.
		FlagManager.SetValue(0,11);
		
		// Both weapons are set back to unselectable, the same state Awake gives them.
		SilverMenu.MenuTool.SetSelectable("TOOL_KNIFE",0);
		SilverMenu.MenuTool.SetSelectable("TOOL_STUNGUN",0);
		
        MessageWindowManager.Speak("SRF_SM_S03P07S02_0070");

        yield return null;
		
        MessageWindowManager.Speak("SRF_KK_S03P07S02_0070");

        yield return null;
        
        MessageWindowManager.Speak("SRF_SM_S03P07S02_0080");

        yield return null;
        
        // Flag 9 is set to 1 here and again after the voice. Unlike in GO_CB_C it is not cleared
        // afterwards, and this routine leaves it at 2.
        FlagManager.SetValue(9, 1);
        
        Script.EventCall(54);
        
        while (Script.GetEventState(54)) yield return null;
        
        // Frame 6 of VS_HAN_VOICE, where GO_CB_C uses frame 7 with a different voice clip.
        VisualSceneManager.SetAnimation( "VS_HAN_VOICE", 0, 6 );
		
        VisualSceneManager.OpenB( "VS_HAN_VOICE" );

        yield return null;
		
        SoundPlayer.PlayOnceSE ( "XA_KOE07",1.0f,1.0f);	

        while ( SoundPlayer.IsPlaySE ( "XA_KOE07"))
			yield return null;
			
        FlagManager.SetValue(9, 1);
        
        Script.EventCall(55);
        
        while (Script.GetEventState(55)) yield return null;
           
        // The fade-out starts here with 300 and runs while windows and faces are torn down. The
        // track is stopped and closed only after the screen fade further down.
        BGMManager.Get("3BGMF").FadeOut(300,0x7f);
		
		// window 停止
        Common.WindowGeneric<int>.CloseB();

        yield return null;
		
		// Removes the PAR_GOMI window that GO_TANK_W and ST_24 load at the end of their scenes.
		SolneVik.Window3DGeneric<int>.Destroy ("PAR_GOMI");
		
		// Faces are released first and then set back to normal mode, for both characters.
		FaceContact.FaceRelease ( "SUMIO");			
		FaceContact.FaceRelease ( "KOUSAKA");		
		
		FaceManager.SetFaceMode("SUMIO",FaceManager.FACE_MODE.FACE_NORMAL);
	    FaceManager.SetFaceMode("KOUSAKA",FaceManager.FACE_MODE.FACE_NORMAL);
		
		// The fade length is set before ScreenFadeOutB starts. The speed is set to 4 only after a
		// frame has passed.
		SystemWindowManager.ScreenSetFadeFrame(300);
		
		// 濃く
        SystemWindowManager.ScreenFadeOutB();

        yield return null;
		
		// フェードの速度早く設定
		SystemWindowManager.SetScreenFadeSpeed(4);
        // The BGM is stopped, closed on its instance and then closed by name in the manager, in
        // that order.
        BGMManager.Get("3BGMF").BGM_Stop();
        BGMManager.Get("3BGMF").Close();
		
		BGMManager.Close("3BGMF");
		
        //---------OPENING  DEMO

        if ( SystemManager.GetLanguage() == Language.kJapanese )
        {
            // Japanese loads cut01_16; every other language loads cut01_16_EN.
            SilverVideo.Video.LoadB ( "cut01_16" );
        } else
        {
            SilverVideo.Video.LoadB ( "cut01_16_EN" );
        }

        yield return null;

		// Fading out and blanking the screen at once keeps the video window hidden while it is
		// sized and opened.
		SystemWindowManager.ScreenFadeOutIM();
		SystemWindowManager.ScreenOutIM();

        yield return null;

        // With allocation disabled, the window takes an explicit rectangle. A left edge at x -54
        // with width 428 puts the right edge at 374, and the height is 480 from y 0.
        Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);

        Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(-54, 0);
        Common.WindowGeneric<SilverVideo.Video.WindowType>.SetWH(428, 480);

        Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();

        yield return null;

        // The screen fades back in only after the window is open, so the video is the first thing
        // shown.
        SystemWindowManager.ScreenFadeInIM();

        yield return null;

        SilverVideo.Video.PlayB();

        yield return null;

        // After playback the screen is faded out, and ScreenInIM pairs with the ScreenOutIM used
        // before the video. Only then is the window closed and the video unloaded.
        SystemWindowManager.ScreenFadeOutIM();

        yield return null;

        SystemWindowManager.ScreenInIM();
        
        Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();

        yield return null;
        
        SilverVideo.Video.Unload ();
        
        SystemManager.TimeWait(60);

        yield return null;
        
        //---------OPENING  DEMO   END
		
		BGMManager.Create ( "3BGM9");
		
		// Get on 3BGM9 depends on the Create just before it. S3_ST_SUB and ST_BASE_KS later fade
		// this same track out.
		BGMManager.Get ( "3BGM9" ).Open();
		
		// Flags 7, 8 and 9 are written before the BGM fade-in and event 10, so whatever event 10
		// starts already sees them.
		FlagManager.SetValue ( 7, 77 );
			
		FlagManager.SetValue ( 8, 78);
			
		FlagManager.SetValue ( 9, 2);
        
		BGMManager.Get ( "3BGM9" ).BGM_FadeIn(720,0x7f);
			
		// Event 10 is the last step, and this routine does not wait on it.
		Script.EventCall ( 10);

        yield break;
    }
    
    /// <summary>
    /// Awake registers these waiters as numbers 19 to 26, 28 and 29. Each one polls the save flag
    /// every frame and ends once it holds its own value: 0 here, 1 for GO_TANK1, 2 for GO_TANK2_1,
    /// 3 for GO_TANK2_2, 5, 6 and 7 for GO_TANK_N, E and S, and 9 for both tool routines. If the
    /// flag already matches, the routine ends without yielding a frame.
    /// </summary>
    public IEnumerator GO_FIRST()
    {
        while (FlagManager.GetValue(Script.FLAG_ID_SAVE) != 0)
            yield return null;
        
    }
    
    public IEnumerator GO_TANK1()
    {
        while (FlagManager.GetValue(Script.FLAG_ID_SAVE) != 1)
            yield return null;
        
    }

    public IEnumerator GO_TANK2_1()
    {
        while (FlagManager.GetValue(Script.FLAG_ID_SAVE) != 2)
            yield return null;
        
    }

    public IEnumerator GO_TANK2_2()
    {
        while (FlagManager.GetValue(Script.FLAG_ID_SAVE) != 3)
            yield return null;
        
    }

    /// <summary>
    /// Awake registers this as number 23. It follows a USERF01 handshake: it waits for 40 and
    /// claims it by writing 41. It moves the camera from HD_PAR_1 to HD_PAR_2 while the YUKI and
    /// MIZUKI faces are set up, then waits for 42. It plays VS_P1_ANIM frames 0 to 10, writes 44
    /// and loads PAR_GOMI.
    /// </summary>
    public IEnumerator GO_TANK_W()
    {
		float i;
		
		int j;

		while ((FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 40))yield return null;

		// Writing 41 at once means the 40 state is taken by this routine. Another routine still
		// waiting for 40 would need it written again.
		FlagManager.SetValue ( Script.FLAG_ID_USERF01, 41 );
		
		Script.ActorMove ( 1,0,3.0f,0.2f);
			
		// The camera move starts first and the face setup runs while it travels. The IsMove loop
		// then waits for the camera to arrive.
		CameraManager.MoveToTargetB ( "HD_PAR_1" );

		FaceManager.FaceInitGeneric("YUKI");

		FaceManager.SetFaceMode ( "YUKI",FaceManager.FACE_MODE.FACE_WAIT);

		FaceContact.AutoLookB("YUKI",60);

		FaceManager.CloseB("YUKI");
		
		FaceManager.FaceInitGeneric ( "MIZUKI");

		FaceContact.FaceInGeneric ( "MIZUKI",0.0f,0.0f,0.0f);
		
		FaceManager.SetFaceMode ( "MIZUKI",FaceManager.FACE_MODE.FACE_NORMAL);

		FaceContact.AutoLookB("MIZUKI",60);

		FaceManager.CloseB("MIZUKI");

		while (CameraManager.IsMove() == true)yield return null;

		VisualSceneManager.SetAnimation ( "VS_YUKI_STOP",0,0);
		
		VisualSceneManager.OpenB ("VS_YUKI_STOP");
			
		Script.ActorMove ( 1,0,3.0f,0.2f);
		
		// The turn is relative to the current heading. If DirY returns 30, the camera is turned to
		// 100, with a second argument of 0.
		i = CameraManager.DirY();
		CameraManager.DoRotYB ( i+70.0f,0.0f);


		// Speed 20 covers the move to HD_PAR_2 and is reset to 0 once that move has ended.
		CameraManager.MoveSpeed(20.0f);

		CameraManager.MoveToTargetB ( "HD_PAR_2" );

		while (CameraManager.IsMove() == true)yield return null;

		// This turn is to a fixed 50, unlike the relative turn before.
		CameraManager.DoRotYB ( 50.0f,1.0f);

		CameraManager.MoveToB(0.0f,1.5f,0.0f);

		CameraManager.MoveSpeed(0.0f);

		while (CameraManager.IsMove() == true)yield return null;

		while ((FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 42))yield return null;

		// Runs only once USERF01 reaches 42, a value this routine never writes.
		CameraManager.MoveToB(0.0f, 1.0f, -1.5f);

		CameraManager.MoveToTargetB("HD_PAR_3");

		VisualSceneManager.FadeOutB("VS_YUKI_STOP",0.5f);
 
		FaceContact.FaceInGeneric ( "YUKI",0.0f,0.0f,0.0f);	
		
		FaceContact.AutoLookB ( "YUKI",10);

		FaceUtility.SetMotionLayer("YUKI","Base Layer.FCS_YUKI.FA_POSE_WAIT");
		
		FaceManager.SetFaceMode ( "YUKI",FaceManager.FACE_MODE.FACE_DOSA);

		// Eleven frames, 0 to 10, each open for two frames and closed for two. The loop spans 44
		// frames before 44 is written to USERF01.
		for ( j=0;j<11;j++)
		{
			VisualSceneManager.SetAnimation ( "VS_P1_ANIM",0,j);
			VisualSceneManager.OpenB("VS_P1_ANIM");
			yield return null;
			yield return null;
			VisualSceneManager.CloseB("VS_P1_ANIM");
			yield return null;
			yield return null;
		}

		// The flag goes from 41 (or the awaited 42) straight to 44; 43 is never written here.
		FlagManager.SetValue ( Script.FLAG_ID_USERF01, 44 );

		FaceManager.CloseB("YUKI");
		
		// 床に敷かれているダンボール
		SolneVik.Window3DGeneric<int>.LoadB ( "PAR_GOMI" );	
		
        yield break;
    }
    
    public IEnumerator GO_TANK_N()
    {
        while (FlagManager.GetValue(Script.FLAG_ID_SAVE) != 5)
            yield return null;
        
    }
    
    public IEnumerator GO_TANK_E()
    {
        while (FlagManager.GetValue(Script.FLAG_ID_SAVE) != 6)
            yield return null;
            
    }

    public IEnumerator GO_TANK_S()
    {
        while (FlagManager.GetValue(Script.FLAG_ID_SAVE) != 7)
            yield return null;
        
    }

    public IEnumerator GO_USE_KNIFE()
    {
        while (FlagManager.GetValue(Script.FLAG_ID_SAVE) != 9)
            yield return null;
    }

    public IEnumerator GO_USE_STUN()
    {
        while (FlagManager.GetValue(Script.FLAG_ID_SAVE) != 9)
            yield return null;
    }
    //=============================================================
    // Monobehaviourから継承して利用される関数群
    //-------------------------------------------------------------
    private void Awake()
    {
        // メッセージファイルの読み込み
        MessageManager.LoadFromJson("ParMessage");
		
		GameObject prefab;
		
		// Resources.Load returns null if the asset is absent, and Instantiate then throws. Both
		// prefabs must exist under a Resources/Chapter path.
		prefab = Resources.Load ( "Chapter/Par_FaceManager", typeof ( GameObject ) ) as GameObject;

		Instantiate ( prefab );


		prefab =Resources.Load ( "Chapter/PAR_BG", typeof ( GameObject ) ) as GameObject;
		
		// The background is placed at the world origin with no rotation.
		Instantiate(prefab,Vector3.zero,Quaternion.identity);


        //ナイフとスタンガンはまだ使えない。
        
        SilverMenu.MenuTool.LoadItemList(SystemManager.Chapter.T03_Parade);
        // All three tools start unselectable. Their function ids 28, 29 and 35 are the numbers
        // this Awake gives GO_USE_KNIFE, GO_USE_STUN and SO_CLR.
        SilverMenu.MenuTool.SetSelectable("TOOL_KNIFE", 0);
        SilverMenu.MenuTool.SetSelectable("TOOL_STUNGUN", 0);
        SilverMenu.MenuTool.SetSelectable("TOOL_CARD", 0);
        SilverMenu.MenuTool.SetFunctionId("TOOL_KNIFE", 28);
        SilverMenu.MenuTool.SetFunctionId("TOOL_STUNGUN", 29);
        SilverMenu.MenuTool.SetFunctionId("TOOL_CARD", 35);
        
        // レンズフィルタビューのフレームカラーの設定
        FilmWindowManager.SetFrameColor(new Color(0, 0, 0, 255));

        // レンズ中心のロックオンカーソルの色の設定
        FilmWindowManager.SetLockonCursorColor(new Color(1, 0f, 0, 0.5f));

        FlagManager.Init(12, 13);

        ColorManager.SetColor(
            new Color32(0x46, 0x46, 0x46, 120),
            new Color32(0xff, 0xff, 0xff, 255),
            new Color32(0xff, 0xff, 0xff, 255));

        // Each AddFunc pairs a coroutine method with a number. Launch runs number 0, and
        // S3_EV_MAIN runs number 9, which here is ST_YUKI_CHK_END. The numbers run without gaps
        // from 0 to 65.
        ScriptManager.AddFunc(S3_EV_STR, 0);
        ScriptManager.AddFunc(S3_EV_LOAD, 1);
        ScriptManager.AddFunc(S3_EV_MAIN, 2);

        ScriptManager.AddFunc(ST_RECEP, 3);
        ScriptManager.AddFunc(ST_ELV, 4);
        ScriptManager.AddFunc(ST_PRE, 5);
        ScriptManager.AddFunc(ST_PRE_PRE, 6);
        ScriptManager.AddFunc(ST_FU_UP,7);
        ScriptManager.AddFunc(ST_YUKI_CHK, 8);
        ScriptManager.AddFunc(ST_YUKI_CHK_END, 9);
        ScriptManager.AddFunc(ST_24, 10);

        ScriptManager.AddFunc(ST_KK_EV1, 11);
        ScriptManager.AddFunc(ST_KK_DM1, 12);
        ScriptManager.AddFunc(ST_KK_DM2, 13);
        ScriptManager.AddFunc(ST_KK_DM3, 14);
        ScriptManager.AddFunc(ST_KK_EV, 15);

        ScriptManager.AddFunc(ST_SMB_EV, 16);
        ScriptManager.AddFunc(ST_SMB_EXIT, 17);

        ScriptManager.AddFunc(ST_HELI_SUB, 18);

        // Numbers 19 to 30 are the GO_ routines; 28 and 29 match the tool function ids set above.
        ScriptManager.AddFunc(GO_FIRST, 19);
        ScriptManager.AddFunc(GO_TANK1, 20);
        ScriptManager.AddFunc(GO_TANK2_1, 21);
        ScriptManager.AddFunc(GO_TANK2_2, 22);
        ScriptManager.AddFunc(GO_TANK_W, 23);
        ScriptManager.AddFunc(GO_TANK_N, 24);
        ScriptManager.AddFunc(GO_TANK_E, 25);
        ScriptManager.AddFunc(GO_TANK_S, 26);
        ScriptManager.AddFunc(GO_CB_C, 27);
        ScriptManager.AddFunc(GO_USE_KNIFE, 28);
        ScriptManager.AddFunc(GO_USE_STUN, 29);
        ScriptManager.AddFunc(GO_EXIT, 30);

        ScriptManager.AddFunc(SO_24, 31);
        ScriptManager.AddFunc(SO_27, 32);

        ScriptManager.AddFunc(SO_HCHK, 33);
        ScriptManager.AddFunc(SO_GETKEY, 34);
        ScriptManager.AddFunc(SO_CLR, 35);

        // In numbers 36 to 43, SB_FILE_0 disables the menu and SB_FILE_END enables it again.
        ScriptManager.AddFunc(SB_FILE_0, 36);
        ScriptManager.AddFunc(SB_FILE_1, 37);
        ScriptManager.AddFunc(SB_FILE_2, 38);
        ScriptManager.AddFunc(SB_FILE_3, 39);
        ScriptManager.AddFunc(SB_FILE_4, 40);
        ScriptManager.AddFunc(SB_FILE_5, 41);
        ScriptManager.AddFunc(SB_FILE_CHK, 42);
        ScriptManager.AddFunc(SB_FILE_END, 43);

        // S3_DBG loops forever, so it never finishes once started.
        ScriptManager.AddFunc(S3_DBG, 44);

        ScriptManager.AddFunc(	S3_MV_SUB_28	,45);

        ScriptManager.AddFunc(	 S3_ST_SUB,46);

        ScriptManager.AddFunc(	 ST_YUKI_P0,47);
        ScriptManager.AddFunc(	 ST_YUKI_P1,48);
        ScriptManager.AddFunc(	 ST_YUKI_P2,49);
        ScriptManager.AddFunc(	 ST_YUKI_P3,50);
        ScriptManager.AddFunc(	 ST_YUKI_P4,51);
        ScriptManager.AddFunc(	 ST_YUKI_P5,52);
        ScriptManager.AddFunc(	 ST_YUKI_P6,53);

        // These are the voice-start and voice-end routines. GO_CB_C and GO_EXIT call events with
        // these two numbers.
        ScriptManager.AddFunc(	S3_HAN_VOICE_S,54);
        ScriptManager.AddFunc(	S3_HAN_VOICE_E,55);
        ScriptManager.AddFunc(	S3_CURTAIN,56);

        ScriptManager.AddFunc(	ST_KK_SM,57);
        ScriptManager.AddFunc(	ST_KK_KS,58);
        ScriptManager.AddFunc(	ST_SNOW_SM,59);
        ScriptManager.AddFunc(	ST_SNOW_KS,60);
        ScriptManager.AddFunc(	ST_SNOW_SM3,61);
        ScriptManager.AddFunc(	ST_SNOW_KS3,62);
        ScriptManager.AddFunc(	ST_SOUKO_KS,63);
        ScriptManager.AddFunc(	ST_BASE_KS,64);       

        // The number lock, which PAR_SOUKO_ROOM runs as the player faces direction 2 at viewpoint 7.
        ScriptManager.AddFunc(NumberLockCoroutine, 65);
    }

    //=============================================================
    // ISilverChapter I/F
    //-------------------------------------------------------------
    public void Launch()
    {
        // 最初のスクリプト呼び出し
        ScriptManager.ExecFunc(0);
    }

    //=============================================================
    // スクリプト関数群
    //-------------------------------------------------------------
    public IEnumerator S3_CURTAIN()
    {
        // Awake registers this as number 56. It disables the menu, waits three frames and
        // instantiates the Vsl2200 prefab. It shows VS_CURTAIN frame 1 for one frame, closes it
        // and destroys the VSL2200 window. The menu is not re-enabled here.
        GameObject prefab;

        SilverMenu.Menu.OperateDisableB();

        yield return null;

        yield return null;

        yield return null;

        // The same null rule as in Awake applies: a missing prefab makes Instantiate throw.
        prefab = Resources.Load("Chapter/Vsl2200", typeof(GameObject)) as GameObject;

        Instantiate(prefab);

        VisualSceneManager.SetAnimation("VS_CURTAIN", 0, 1);

        VisualSceneManager.OpenB("VS_CURTAIN");

        yield return null;

        VisualSceneManager.CloseB("VS_CURTAIN");

        yield return null;

        SolneVik.Window3DGeneric<int>.Destroy("VSL2200");

        yield break;
    }


    /// <summary>
    /// Awake registers this as number 44. It cycles VS_DBG_0, VS_DBG_9 and VS_DBG_A through frames
    /// 0 to 8, one frame each. One pass takes 27 frames, and it repeats without end.
    /// </summary>
    public IEnumerator S3_DBG()
    {
        int i;

        while (true)
        {
            for (i = 0; i < 9; i++)
            {
                VisualSceneManager.SetAnimation("VS_DBG_0", 0, i);

                VisualSceneManager.OpenB("VS_DBG_0");

                yield return null;

                VisualSceneManager.CloseB("VS_DBG_0");
            }

            for (i = 0; i < 9; i++)
            {
                VisualSceneManager.SetAnimation("VS_DBG_9", 0, i);

                VisualSceneManager.OpenB("VS_DBG_9");

                yield return null;

                VisualSceneManager.CloseB("VS_DBG_9");
            }

            for (i = 0; i < 9; i++)
            {
                VisualSceneManager.SetAnimation("VS_DBG_A", 0, i);

                VisualSceneManager.OpenB("VS_DBG_A");

                yield return null;

                VisualSceneManager.CloseB("VS_DBG_A");
            }


        }

    }
    /// <summary>
    /// Awake registers this as number 1. It starts loading PWALL_I and yields until the reported
    /// progress equals exactly 1.0. SO_CLR later destroys the same window.
    /// </summary>
    public IEnumerator S3_EV_LOAD()
    {
        SolneVik.Window3DGeneric<int>.LoadB("PWALL_I");

        while (SolneVik.Window3DGeneric<int>.GetLoadProgress("PWALL_I") != 1.0f)
            yield return null;

        yield break;
    }

    /// <summary>
    /// Awake registers this as number 2. It disables the menu, starts actor 1 moving and runs
    /// script number 9. It raises USERF00 to 1 while event 14 is called and clears it once event
    /// 14's state reads true.
    /// </summary>
    public IEnumerator S3_EV_MAIN()
    {
        //======
        SilverMenu.Menu.OperateDisableB();

        yield return null;

        // The move is issued before anything waits, so it runs through the event and the footstep
        // sound. IsActorMove further down waits for it to end.
        ScriptManager.ActorMove(1, 2, 0.099f, 1.5f);

        ScriptManager.ExecFunc(9);

        FlagManager.SetValue(Script.FLAG_ID_USERF00, 1);


        ScriptManager.EventCall(14);

        while (ScriptManager.GetEventState(14) == false) yield return null;

        FlagManager.SetValue(Script.FLAG_ID_USERF00, 0);

        yield return null;

        // One footstep effect is started while the actor is still moving.
        SoundPlayer.PlayOnceSE("XA_WALK_03", 1.0f, 1.0f);
		
		while (ScriptManager.IsActorMove(1) == true) yield return null;

	    // The menu comes back only after the move ends, and the base is set to WAIT before H21010
	    // is loaded.
	    SilverMenu.Menu.OperateEnableB();

        ScriptManager.SetBase("WAIT");

        yield return null;

		// H21010 is the window later destroyed by S3_ST_SUB, ST_KK_SM, ST_SNOW_SM, ST_SOUKO_KS and
		// ST_BASE_KS.
		SolneVik.Window3DGeneric<int>.LoadB ( "H21010" );
		
		while ( SolneVik.Window3DGeneric<int>.GetLoadProgress ( "H21010")!=1.0f)yield return null;

        yield break;
    }

    /// <summary>
    /// Routine 0 keeps running: each pass yields one frame, whether the save flag is 1 or not, so
    /// it never holds the frame.
    /// </summary>
    public IEnumerator S3_EV_STR()
    {
        while (true)
        {
            if (FlagManager.GetValue(Script.FLAG_ID_SAVE) != 1)
                yield return null;
            else
                yield return null;

        }
    }

    /// <summary>
    /// Awake registers this as number 55. It loads H20040, shows VS_HAN_VOICE frame 8, plays
    /// XA_KOE08 and closes the scene. After the voice it waits on IsPlaySEEx(0), where
    /// S3_HAN_VOICE_S waits on the clip by name.
    /// </summary>
    public IEnumerator S3_HAN_VOICE_E()
    {
        SolneVik.Window3DGeneric<int>.LoadB ( "H20040");
		
		
		while ( SolneVik.Window3DGeneric<int>.GetLoadProgress ( "H20040") != 1.0f ) yield return null;

        VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 8);

        VisualSceneManager.OpenB("VS_HAN_VOICE");

        yield return null;

        SoundPlayer.PlayOnceSE("XA_KOE08", 1.0f, 1.0f);

        while (SoundPlayer.IsPlaySEEx(0))
            yield return null;

        VisualSceneManager.CloseB("VS_HAN_VOICE");

        yield break;
    }

    /// <summary>
    /// Awake registers this as number 54. It takes the same steps as the end routine but with frame
    /// 7, and the wait after the voice is keyed on the clip name.
    /// </summary>
    public IEnumerator S3_HAN_VOICE_S()
    {
        SolneVik.Window3DGeneric<int>.LoadB ( "H20040");
		
		
		while ( SolneVik.Window3DGeneric<int>.GetLoadProgress ( "H20040") != 1.0f ) yield return null;

        VisualSceneManager.SetAnimation("VS_HAN_VOICE", 0, 7);

        VisualSceneManager.OpenB("VS_HAN_VOICE");

        yield return null;

        SoundPlayer.PlayOnceSE("XA_KOE08", 1.0f, 1.0f);

        while (SoundPlayer.IsPlaySE("XA_KOE08"))
            yield return null;

        VisualSceneManager.CloseB("VS_HAN_VOICE");

        yield break;
    }

    /// <summary>
    /// Awake registers this as number 45. The second load starts only after the first reports 1.0,
    /// so H27000 is complete before H27020 begins.
    /// </summary>
    public IEnumerator S3_MV_SUB_28()
    {
        SolneVik.Window3DGeneric<int>.LoadB ( "H27000");

		while ( SolneVik.Window3DGeneric<int>.GetLoadProgress ( "H27000")!=1.0f)yield return null;

        SolneVik.Window3DGeneric<int>.LoadB ( "H27020");
		
		while ( SolneVik.Window3DGeneric<int>.GetLoadProgress ( "H27020")!=1.0f)yield return null;

        yield break;
    }

    /// <summary>
    /// Awake registers this as number 46. It raises USERF00 to 10, fades out 3BGM9, plays a snap
    /// effect and swaps H21010 for H28030. It then runs a looped effect started with
    /// PlayLoopSEEx(1, ...) and steps through events 15, 52, 16, 17, 25 and 41 in that order.
    /// Between 25 and 41 it warps actor 1 to WARP_C on base PAR_FIRST.
    /// </summary>
    public IEnumerator S3_ST_SUB()
    {
        float i;

        FlagManager.SetValue(Script.FLAG_ID_USERF00, 10);


        BGMManager.Get("3BGM9").BGM_FadeOut(120, 0x7f);

        // VS_B_Filter stays open for the whole routine and is closed as the last step.
        VisualSceneManager.OpenB("VS_B_Filter");

        // snap
        SoundPlayer.PlayOnceSE("XA_A08_0410", 1.0f, 1.0f);

        yield return null;


        while (SoundPlayer.IsPlaySE("XA_A08_0410"))
            yield return null;

        // H28030 is loaded fully before H21010 is destroyed.
        Window3DGeneric<int>.LoadB ( "H28030");
		
		while ( SolneVik.Window3DGeneric<int>.GetLoadProgress ( "H28030")!=1.0f)yield return null;
		
		SolneVik.Window3DGeneric<int>.Destroy ( "H21010");

        BGMManager.Get("3BGM9").BGM_Stop();

        yield return null;

        SoundPlayer.PlayLoopSEEx(1,"XA_F07_0070", SoundPlayer.PLAY_DISTANCE.DISTANCE_MID,0,0.0f);

        // i counts frames while the effect plays: it is 1 after the first frame and 30 on the
        // thirtieth. BlinkStart is called only on that thirtieth frame, so if the effect stops
        // sooner, no blink happens.
        i = 0.0f;

        while (SoundPlayer.IsPlaySEEx(1))
        {

            i += 1.0f;

            if (i == 30.0f)
                SilverMenu.Menu.BlinkStart();
            yield return null;
        }

        // Events 15, 52 and 16 are each waited on until their state reads true. Event 17, by
        // contrast, is waited on for as long as its state reads true.
        ScriptManager.EventCall(15);

        while (ScriptManager.GetEventState(15) == false)
            yield return null;

        ScriptManager.EventCall(52);

        while (ScriptManager.GetEventState(52) == false)
            yield return null;

        ScriptManager.EventCall(16);

        while (ScriptManager.GetEventState(16) == false)
            yield return null;

        ScriptManager.EventCall(17);

        while (ScriptManager.GetEventState(17))
            yield return null;

        // フラグ01に３がたつ
        FlagManager.SetValue(Script.FLAG_ID_USERF01, 0x03);

        ScriptManager.EventCall(25);

        while (ScriptManager.GetEventState(25) == false) yield return null;

        // The base is changed before the warp, and both position and rotation are read from the
        // WARP_C marker.
        ScriptManager.SetBase("PAR_FIRST");	//ワープ
        ScriptManager.ActorWarp(1, VisualSceneManager.FindPosition("WARP_C").position);
        ScriptManager.ActorRotation(1, Quaternion.Euler(VisualSceneManager.FindPosition("WARP_C").eulerAngles));

        ScriptManager.EventCall(41);

        while (ScriptManager.GetEventState(41) == false)
            yield return null;

 
        VisualSceneManager.CloseB("VS_B_Filter");

        yield break;
    }



    /// <summary>
    /// Awake registers this as number 36. It disables the menu and waits two frames; SB_FILE_END,
    /// number 43, is what enables it again.
    /// </summary>
    public IEnumerator SB_FILE_0()
    {
        SilverMenu.Menu.OperateDisableB();

        yield return null;
        yield return null;

        yield break;
    }

    public IEnumerator SB_FILE_1()
    {
        yield break;
    }

    public IEnumerator SB_FILE_2()
    {
        yield break;
    }

    public IEnumerator SB_FILE_3()
    {
        yield break;
    }

    public IEnumerator SB_FILE_4()
    {
        yield break;
    }

    public IEnumerator SB_FILE_5()
    {
        yield break;
    }

    public IEnumerator SB_FILE_CHK()
    {
        int i;

        i = ScriptManager.GetFlagValue(4);

        yield break;
    }

    public IEnumerator SB_FILE_END()
    {
        //======
        // 準備完了

        SilverMenu.Menu.OperateEnableB();
        yield break;
    }

    public IEnumerator SO_24()
    {
        yield break;
    }

    /// <summary>
    /// Awake registers this as number 32. It shows VS_RA_EV_A frame 4, plays XA_A08_0210, holds
    /// until the clip ends and closes the scene.
    /// </summary>
    public IEnumerator SO_27()
    {
        VisualSceneManager.SetAnimation("VS_RA_EV_A", 0, 4);

        VisualSceneManager.OpenB("VS_RA_EV_A");

        yield return null;

        SoundPlayer.PlayOnceSE("XA_A08_0210", 1.0f, 1.0f);

        while (SoundPlayer.IsPlaySE("XA_A08_0210"))
            yield return null;

        VisualSceneManager.CloseB("VS_RA_EV_A");

        yield break;
    }

    /// <summary>
    /// Awake registers this as number 35, which is also the TOOL_CARD function id. It destroys the
    /// PWALL_I window that S3_EV_LOAD loads.
    /// </summary>
    public IEnumerator SO_CLR()
    {
        SolneVik.Window3DGeneric<int>.Destroy ( "PWALL_I");

        yield break;
    }


    public IEnumerator SO_GETKEY()
    {
        yield break;
    }

    /// <summary>
    /// Awake registers this as number 33. It reads actor 1's z once per threshold, so the second
    /// check sees the position after event 3 has finished. If actor 1 stays at z 89, only event 3
    /// runs; at z 91 both run, event 3 first.
    /// </summary>
    public IEnumerator SO_HCHK()
    {
        if (ScriptManager.GetActorPosition(1).z >= 88f)
        {
            ScriptManager.EventCall(3);

            while (ScriptManager.GetEventState(3) == false) yield return null;
        }



        if (ScriptManager.GetActorPosition(1).z >= 90f)
        {
            ScriptManager.EventCall(25);

            while (ScriptManager.GetEventState(25) == false) yield return null;
        }

        yield break;
    }

    //==============================================================================
    // Routines 3 to 9 and 11 to 15, registered under these names, are the scenes of the
    // chapter's other files.
    //------------------------------------------------------------------------------
    public IEnumerator ST_RECEP() { return Event_4_20(); }          // 受付
    public IEnumerator ST_ELV() { return CurtainCloseOpen(); }      // エレベーター
    public IEnumerator ST_PRE() { return S_PresidentRoom(); }       // 署長室
    public IEnumerator ST_PRE_PRE() { return PresidentRoomEvent(); }
    public IEnumerator ST_FU_UP() { return S_HeadquartersMeeting(); }
    public IEnumerator ST_YUKI_CHK() { return CMD_PAR0150AD(); }
    public IEnumerator ST_YUKI_CHK_END() { return CMD_PAR0150B(); }
    public IEnumerator ST_KK_EV1() { return Event_4_10(); }
    public IEnumerator ST_KK_DM1() { return ToggleMenuOperationA(); }
    public IEnumerator ST_KK_DM2() { return ToggleMenuOperationB(); }
    public IEnumerator ST_KK_DM3() { return ToggleMenuOperationC(); }
    public IEnumerator ST_KK_EV() { return Event_4_0(); }


    //==============================================================================
    // ゆきスクリプト
    //------------------------------------------------------------------------------
    public IEnumerator ST_24()
	{
		// Awake registers this as number 10, the event GO_EXIT calls last. It follows the same
		// USERF01 handshake as GO_TANK_W (40, 41, 42, 44). Before that, it loads H23020 and
		// initialises the YUKI face again before fading it in.
		float	i;
		
		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 40 )yield return null;
		
		FlagManager.SetValue ( Script.FLAG_ID_USERF01, 41 );
			
		ScriptManager.ActorMove ( 1, 0, 3.0f, 0.2f );
			
        Window3DGeneric<int>.LoadB("H23020");

        while (Window3DGeneric<int>.GetLoadProgress("H23020") != 1.0f) yield return null;

		CameraManager.MoveToTargetB ( "HD_PAR_1" );			

		FaceManager.FaceInitGeneric("YUKI");

		FaceManager.SetFaceMode ( "YUKI",FaceManager.FACE_MODE.FACE_WAIT);

		FaceContact.AutoLookB("YUKI",60);

		FaceManager.CloseB("YUKI");
		
		FaceManager.FaceInitGeneric ( "MIZUKI");

		FaceContact.FaceInGeneric ( "MIZUKI",0.0f,0.0f,0.0f);
		
		FaceManager.SetFaceMode ( "MIZUKI",FaceManager.FACE_MODE.FACE_NORMAL);

		FaceContact.AutoLookB("MIZUKI",60);

		FaceManager.CloseB("MIZUKI");

		while ( CameraManager.IsMove () == true ) yield return null;

		VisualSceneManager.SetAnimation ( "VS_YUKI_STOP",0,0);
		

		VisualSceneManager.OpenB ("VS_YUKI_STOP");
			
		ScriptManager.ActorMove ( 1, 0, 3.0f, 0.2f );
		
		i = CameraManager.DirY();

		CameraManager.DoRotYB ( i + 70.0f, 0.0f );

		CameraManager.MoveSpeed ( 20.0f );

		CameraManager.MoveToTargetB ( "HD_PAR_2" );

		while ( CameraManager.IsMove () == true ) yield return null;

		CameraManager.DoRotYB ( 50.0f, 1.0f );

		CameraManager.MoveToB ( 0, 1.5f, 0 );

		CameraManager.MoveSpeed ( 0 );

		while ( CameraManager.IsMove () == true ) yield return null;
		
		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 42 )yield return null;

		CameraManager.MoveToB ( 0, 1.0f, -1.5f );

		CameraManager.MoveToTargetB ( "HD_PAR_3" );

		VisualSceneManager.FadeOutB ( "VS_YUKI_STOP", 0.5f );
 
		FaceManager.FaceInitGeneric ( "YUKI");

		FaceContact.FaceInGeneric ( "YUKI",0.0f,0.0f,0.0f);	
		
		FaceContact.AutoLookB ( "YUKI",10);

		FaceUtility.SetMotionLayer("YUKI","Base Layer.FCS_YUKI.FA_POSE_WAIT");
		
		FaceManager.SetFaceMode ( "YUKI", FaceManager.FACE_MODE.FACE_DOSA );

		// The same 44-frame loop as in GO_TANK_W: frames 0 to 10, each open for two frames and
		// closed for two.
		for ( int j = 0; j<11; j++ )
		{
			VisualSceneManager.SetAnimation ( "VS_P1_ANIM",0,j);
			
			VisualSceneManager.OpenB("VS_P1_ANIM");

			yield return null;

			yield return null;

			VisualSceneManager.CloseB("VS_P1_ANIM");	

			yield return null;

			yield return null;
		}

		FlagManager.SetValue ( Script.FLAG_ID_USERF01, 44 );

		FaceManager.CloseB("YUKI");
		
		// 床に敷かれているダンボール
		SolneVik.Window3DGeneric<int>.LoadB ( "PAR_GOMI" );
		
		yield break;
	}


	//--Ｙｕｋｉ－Ｆａｃｅ－ｅｖｅｎｔ

	//==============================================================================
	// 起動スクリプトＥＸ
	//==============================================================================
	public IEnumerator ST_YUKI_P0 ()
	{
        // Awake registers this as number 47. It sets up the MIZUKI and YUKI faces, wipes out and
        // shows VS_P1_ANIM frame 0. It waits for USERF01 to reach 50, wipes in and warps actor 1
        // to WARP_A. After YUKI's motion fade ends, it shows frame 1 and writes 51.
        FaceManager.FaceInitGeneric ( "MIZUKI");

		FaceManager.SetFaceMode ( "MIZUKI", FaceManager.FACE_MODE.FACE_NORMAL);

		FaceContact.FaceInGeneric ( "MIZUKI",0.5f,0.0f,0.0f);

		FaceContact.AutoLookB ( "MIZUKI", 60);

		FaceManager.CloseB( "MIZUKI");

        FaceManager.FaceInitGeneric ( "YUKI");

		FaceManager.SetFaceMode ( "YUKI", FaceManager.FACE_MODE.FACE_WAIT );

		FaceContact.FaceInGeneric ( "YUKI", 0.0f, 0.0f, 0.0f);

		FaceContact.AutoLookB ( "YUKI", 240);
	
		// YUKI takes the box pose here; ST_YUKI_P4 switches her back to the wait pose.
		FaceUtility.SetMotionLayer ( "YUKI","Base Layer.FCS_YUKI.FA_POSE_BOX");
	
		FaceManager.CloseB( "YUKI");

        CameraManager.WipeOut();
		

		VisualSceneManager.SetAnimation ( "VS_P1_ANIM", 0, 0 );

		
		VisualSceneManager.OpenB("VS_P1_ANIM");

		yield return null;

		VisualSceneManager.CloseB("VS_P1_ANIM");	

		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 50 )yield return null;

        CameraManager.WipeIn();

		// Position and rotation both come from the WARP_A marker, and the camera rotation is reset
		// right after.
		Script.ActorWarp ( 1, VisualSceneManager.FindPosition ( "WARP_A" ).position );
			
		Script.ActorRotation ( 1, Quaternion.Euler(VisualSceneManager.FindPosition ( "WARP_A" ).eulerAngles ));

		CameraManager.ResetRot();
		
		while ( Script.IsMotionWaitFadeOut("YUKI")==true)	yield return null;

		VisualSceneManager.SetAnimation ( "VS_P1_ANIM", 0, 1 );
			
		VisualSceneManager.OpenB("VS_P1_ANIM");
		yield return null;
		VisualSceneManager.CloseB("VS_P1_ANIM");

		FlagManager.SetValue ( Script.FLAG_ID_USERF01, 51 );

		yield break;
	}

	/// <summary>
	/// Awake registers this as number 48. It wipes out, waits for USERF01 60, wipes in, shows frame
	/// 2 and writes 61.
	/// </summary>
	public IEnumerator ST_YUKI_P1 ()
	{
        CameraManager.WipeOut();

		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 60 )yield return null;
		
        CameraManager.WipeIn();
		
		VisualSceneManager.SetAnimation ( "VS_P1_ANIM", 0, 2 );
			
		VisualSceneManager.OpenB("VS_P1_ANIM");
			
		yield return null;

		VisualSceneManager.CloseB("VS_P1_ANIM");

		FlagManager.SetValue ( Script.FLAG_ID_USERF01, 61 );

		yield break;
	}

	/// <summary>
	/// Awake registers this as number 49. It writes 80 itself, then waits for 81 and then 82, which
	/// it never writes. It shows frame 3 at the first step and frame 4 at the second.
	/// </summary>
	public IEnumerator ST_YUKI_P2 ()
	{

		FlagManager.SetValue ( Script.FLAG_ID_USERF01, 80 );

		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 81 )yield return null;
		
		VisualSceneManager.SetAnimation ( "VS_P1_ANIM", 0, 3 );
			
		VisualSceneManager.OpenB("VS_P1_ANIM");

		yield return null;

		VisualSceneManager.CloseB("VS_P1_ANIM");


		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 82 )yield return null;

		VisualSceneManager.SetAnimation ( "VS_P1_ANIM", 0, 4 );
			
		VisualSceneManager.OpenB( "VS_P1_ANIM");

		yield return null;

		VisualSceneManager.CloseB("VS_P1_ANIM");

		yield break;
	}

	/// <summary>
	/// Awake registers this as number 50. At USERF01 100 it shows frame 5, then VS_Y_BACHI with
	/// arguments 2 and 0.
	/// </summary>
	public IEnumerator ST_YUKI_P3 ()
	{
		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 100 )yield return null;

		
		VisualSceneManager.SetAnimation ( "VS_P1_ANIM", 0, 5 );
			
		VisualSceneManager.OpenB("VS_P1_ANIM");

		yield return null;

		VisualSceneManager.CloseB("VS_P1_ANIM");

		yield return null;
			
		VisualSceneManager.SetAnimation ( "VS_Y_BACHI",2,0);

		VisualSceneManager.OpenB("VS_Y_BACHI");

		yield return null;
		
		VisualSceneManager.CloseB("VS_Y_BACHI");

		yield break;
	}

	/// <summary>
	/// Awake registers this as number 51. At 120 it shows frame 6 and returns YUKI to the wait pose
	/// once her motion fade ends. It then shows VS_Y_BACHI with arguments 3 and 0.
	/// </summary>
	public IEnumerator ST_YUKI_P4 ()
	{
		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 120 )yield return null;
		
		VisualSceneManager.SetAnimation ( "VS_P1_ANIM", 0, 6 );
			
		VisualSceneManager.OpenB("VS_P1_ANIM");

		yield return null;

		VisualSceneManager.CloseB("VS_P1_ANIM");

		FaceManager.SetFaceMode ( "YUKI", FaceManager.FACE_MODE.FACE_NORMAL );

		while ( Script.IsMotionWaitFadeOut ( "YUKI" ) == true ) yield return null;

		FaceUtility.SetMotionLayer ( "YUKI","Base Layer.FCS_YUKI.FA_POSE_WAIT");

		FaceManager.SetFaceMode ( "YUKI", FaceManager.FACE_MODE.FACE_NORMAL );

		FaceManager.CloseB ( "YUKI");
		
		VisualSceneManager.SetAnimation ( "VS_Y_BACHI",3,0);

		VisualSceneManager.OpenB("VS_Y_BACHI");

		yield return null;
		
		VisualSceneManager.CloseB("VS_Y_BACHI");

		yield break;
	}

	/// <summary>
	/// Numbers 52 and 53 wait for 140 and 160 and show frames 7 and 8. Across P0 to P6, each
	/// VS_P1_ANIM frame from 0 to 8 is shown once.
	/// </summary>
	public IEnumerator ST_YUKI_P5 ()
	{
		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 140 )yield return null;
		
		VisualSceneManager.SetAnimation ( "VS_P1_ANIM", 0, 7 );
			
		VisualSceneManager.OpenB("VS_P1_ANIM");

		yield return null;

		VisualSceneManager.CloseB("VS_P1_ANIM");

		yield break;
	}

	public IEnumerator ST_YUKI_P6 ()
	{
		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF01 ) != 160 )yield return null;
		
		VisualSceneManager.SetAnimation ( "VS_P1_ANIM", 0, 8 );
			
		VisualSceneManager.OpenB("VS_P1_ANIM");

		yield return null;

		VisualSceneManager.CloseB("VS_P1_ANIM");

		yield break;
	}	//----EXIT_YUKI_FACE

	/// <summary>
	/// Awake registers this as number 57. After one frame it polls USERF00 until it equals 12, then
	/// moves actor 1 with the menu disabled and VS_KS_EV frame 0 open. Once the move ends, it
	/// switches the base to SOUKO_KK at WARP_B and destroys H21010.
	/// </summary>
	public IEnumerator ST_KK_SM()
	{
		// The flag is first read one frame after the routine starts.
		yield return null;

        while (true)
        {
            if (FlagManager.GetValue(Script.FLAG_ID_USERF00) != 12)
                yield return null;
            else
            {
                break;
            }
        }

        SilverMenu.Menu.OperateDisableB();

        ScriptManager.ActorMove(1, -1, -99.0f, 4.6f);

        yield return null;

        VisualSceneManager.SetAnimation("VS_KS_EV",0,0);

        VisualSceneManager.OpenB("VS_KS_EV");   

        yield return null;     

        while (ScriptManager.IsActorMove(1) == true)
			yield return null;

        SilverMenu.Menu.OperateEnableB();

		ScriptManager.SetBase("SOUKO_KK");
	
		ScriptManager.ActorWarp ( 1, VisualSceneManager.FindPosition ( "WARP_B" ).position);

        ScriptManager.ActorRotation ( 1, Quaternion.Euler(VisualSceneManager.FindPosition ( "WARP_B" ).eulerAngles ));

        VisualSceneManager.CloseB("VS_KS_EV");

		SolneVik.Window3DGeneric<int>.Destroy ( "H21010");

        yield break;
	}

	/// <summary>
	/// Awake registers this as number 58. At USERF00 57 it fades out over 0.5 and moves to base
	/// SOUKO_SM at WARP_B. It waits until GetExecState returns 0, calls event 58 and opens VS_KS_EV
	/// frame 1. It does not fade back in itself.
	/// </summary>
	public IEnumerator ST_KK_KS()
	{
		yield return null;

        while (true)
        {
            if (FlagManager.GetValue(Script.FLAG_ID_USERF00) != 57)
                yield return null;
            else
            {
                break;
            }
        }

        SilverMenu.Menu.OperateDisableB();

		ScriptManager.FadeOut ( 0.5f,0x00);
						
		while ( ScriptManager.IsFade () == true ) yield return null;

		ScriptManager.SetBase ( "SOUKO_SM");

		ScriptManager.ActorWarp ( 1, VisualSceneManager.FindPosition ( "WARP_B" ).position);

        ScriptManager.ActorRotation ( 1, Quaternion.Euler(VisualSceneManager.FindPosition ( "WARP_B" ).eulerAngles ));

		while ( ScriptManager.GetExecState() != 0)yield return null;

		ScriptManager.EventCall ( 58);
		
		VisualSceneManager.SetAnimation ( "VS_KS_EV",0,1);

		VisualSceneManager.OpenB("VS_KS_EV");

        SilverMenu.Menu.OperateEnableB();

		yield break;
	}
	
	/// <summary>
	/// Awake registers this as number 59. At USERF00 2 it moves actor 1, switches to base SOUKO_LT
	/// at WARP_B and destroys H21010. It then moves again, opens VS_KS_EV frame 4, and sets the
	/// same base and warp a second time.
	/// </summary>
	public IEnumerator ST_SNOW_SM()
	{
		yield return null;

        while (true)
        {
            if (FlagManager.GetValue(Script.FLAG_ID_USERF00) != 2)
                yield return null;
            else
            {
                break;
            }
        }

        SilverMenu.Menu.OperateDisableB();

        ScriptManager.ActorMove(1, 2, 99.0f, 2.7f);

        yield return null;

        while (ScriptManager.IsActorMove(1) == true)
			yield return null;

        SilverMenu.Menu.OperateEnableB();

		ScriptManager.SetBase ( "SOUKO_LT");

		SolneVik.Window3DGeneric<int>.Destroy ( "H21010");

		ScriptManager.ActorWarp ( 1, VisualSceneManager.FindPosition ( "WARP_B" ).position );

        ScriptManager.ActorRotation ( 1, Quaternion.Euler(VisualSceneManager.FindPosition ( "WARP_B" ).eulerAngles ));

        ScriptManager.ActorMove(1,2,99.0f,3.7f);

		while ( ScriptManager.IsActorMove ( 1 ) == true )yield return null;

		VisualSceneManager.SetAnimation ( "VS_KS_EV", 0, 4);
		
		VisualSceneManager.OpenB ( "VS_KS_EV");

        ScriptManager.SetBase("SOUKO_LT");

        ScriptManager.ActorWarp ( 1, VisualSceneManager.FindPosition ( "WARP_B" ).position);

        ScriptManager.ActorRotation ( 1, Quaternion.Euler(VisualSceneManager.FindPosition ( "WARP_B" ).eulerAngles ));

        yield break;
	}

	/// <summary>
	/// Awake registers this as number 60. At USERF00 59 it closes VS_KS_EV, fades out, resets and
	/// warps actor 1 on SOUKO_LT, and fades in. Once event 50's state reads true, it opens frame 2.
	/// At USERF00 5 it destroys H28020, enables the menu and fades 3BGMF in.
	/// </summary>
	public IEnumerator ST_SNOW_KS()
	{
		yield return null;

		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF00 ) != 59 )yield return null;

		VisualSceneManager.CloseB("VS_KS_EV");
	
        SilverMenu.Menu.OperateDisableB();

		ScriptManager.FadeOut ( 0.5f,0x00);

		while ( ScriptManager.IsFade () == true ) yield return null;

		// The actor position is reset before the warp while the screen is dark.
		Script.ActorPosReset();

		ScriptManager.SetBase ( "SOUKO_LT");		

		ScriptManager.ActorWarp ( 1, VisualSceneManager.FindPosition ( "WARP_B" ).position);

        ScriptManager.ActorRotation ( 1, Quaternion.Euler(VisualSceneManager.FindPosition ( "WARP_B" ).eulerAngles ));


		while ( ScriptManager.GetExecState() != 0)yield return null;

		ScriptManager.FadeIn (1.0f,0x00);

		while ( ScriptManager.IsFade () == true ) yield return null;

		while ( ScriptManager.GetEventState ( 50 ) == false )yield return null;

		while ( ScriptManager.GetEventState ( 50 ) == false)yield return null;

		VisualSceneManager.SetAnimation ( "VS_KS_EV",0,2);

		VisualSceneManager.OpenB ( "VS_KS_EV");

        yield return null;

        yield return null;

        yield return null;

		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF00 ) != 5 )yield return null;

		SolneVik.Window3DGeneric<int>.Destroy ( "H28020");

        SilverMenu.Menu.OperateEnableB();

		// The second argument here is 0x00, where ST_BASE_KS passes 0x7f when fading 3BGMF in.
		BGMManager.Get ( "3BGMF").BGM_FadeIn(300,0x00);

		yield break;
	}

	/// <summary>
	/// Awake registers this as number 63. At USERF00 62 it destroys H21010 and H28000 and closes
	/// VS_KS_EV until its load progress reads 1.0. It fades out and moves to base SOUKO_TOZ at
	/// WARP_C. It then opens VS_KS_EV frame 3, waits for event 51 and loads H28050.
	/// </summary>
	public IEnumerator ST_SOUKO_KS()
	{
		yield return null;

		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF00 ) != 62 )yield return null;

        SilverMenu.Menu.OperateDisableB();

        SolneVik.Window3DGeneric<int>.Destroy("H21010");

		SolneVik.Window3DGeneric<int>.Destroy ( "H28000");
		// Because this is a do-while, the close and the frame yield run at least once, even when
		// the progress already reads 1.0.
		do
			{
					VisualSceneManager.CloseB("VS_KS_EV");

					yield return null;
					
			}	while ( Window3DGeneric<int>.GetLoadProgress ( "VS_KS_EV" )!=1.0f);

            ScriptManager.FadeOut ( 0.5f,0);

            while ( ScriptManager.IsFade () == true ) yield return null;

            yield return null;

            ScriptManager.SetBase ( "SOUKO_TOZ");

            ScriptManager.ActorWarp ( 1, VisualSceneManager.FindPosition ( "WARP_C" ).position);

            CameraManager.ResetRot();

            ScriptManager.ActorRotation ( 1, Quaternion.Euler(VisualSceneManager.FindPosition ( "WARP_C" ).eulerAngles ));

			while ( ScriptManager.GetExecState() != 0)yield return null;

			VisualSceneManager.SetAnimation ( "VS_KS_EV",0,3);

			VisualSceneManager.OpenB ( "VS_KS_EV");

			ScriptManager.EventCall ( 51);

			while ( ScriptManager.GetEventState(51)==false)	yield return null;

			SolneVik.Window3DGeneric<int>.LoadB ( "H28050");

			while ( SolneVik.Window3DGeneric<int>.GetLoadProgress ( "H28050" )!=1.0f)yield return null;

			yield break;
	}
		
	/// <summary>
	/// Awake registers this as number 64. At USERF00 64 it closes VS_KS_EV, destroys H21010, fades
	/// out and sets base WAIT. After face-to and talk lock clear, it resets the actor, fades in and
	/// swaps 3BGM9 for 3BGMF. It waits for events 24 and 25, then fades out again and returns to
	/// base PAR_FIRST at WARP_C.
	/// </summary>
	public IEnumerator ST_BASE_KS()
	{
		yield return null;

        while (true)
        {
            if (FlagManager.GetValue(Script.FLAG_ID_USERF00) != 64)
                yield return null;
            else
            {
                break;
            }
        }

        SilverMenu.Menu.OperateDisableB();

        VisualSceneManager.CloseB("VS_KS_EV");

        SolneVik.Window3DGeneric<int>.Destroy ( "H21010");

		ScriptManager.FadeOut ( 0.5f,0);

		while ( ScriptManager.IsFade () == true ) yield return null;

        yield return null;

        yield return null;

		// The base changes while the screen is dark. The actor is reset only after IsActorFaceTo
		// and IsTalkRock both return false.
		ScriptManager.SetBase ( "WAIT");

		while ( ScriptManager.IsActorFaceTo () == true ) yield return null;

		while ( ScriptManager.IsTalkRock () == true)yield return null;

		Script.ActorPosReset();
	
		ScriptManager.FadeIn ( 2.5f,0);

	  while ( ScriptManager.IsTalkRock () == true)yield return null;

        while ( ScriptManager.IsFade () == true ) yield return null;

		// 3BGMF fades in over 300 while 3BGM9 fades out over 120.
		BGMManager.Get("3BGMF").FadeIn(300,0x7f);

		BGMManager.Get ( "3BGM9" ).BGM_FadeOut(120,0x7f);

		VisualSceneManager.CloseB("VS_KS_EV");
	
		while ( ScriptManager.GetEventState(24)==false ) yield return null;

		while ( ScriptManager.GetEventState(25)==false ) yield return null;

		ScriptManager.FadeOut(1.0f,0x00);

		while ( ScriptManager.IsFade () == true ) yield return null;

		yield return null;

		yield return null;

		ScriptManager.SetBase("PAR_FIRST");
		
		ScriptManager.ActorWarp ( 1, VisualSceneManager.FindPosition ( "WARP_C" ).position);

        CameraManager.ResetRot();

        ScriptManager.ActorRotation ( 1, Quaternion.Euler(VisualSceneManager.FindPosition ( "WARP_C" ).eulerAngles ));

		while ( ScriptManager.GetExecState() != 0)yield return null;

		// The last fade-in is started but not waited on, so the routine ends while it runs.
		ScriptManager.FadeIn ( 1.0f,0x00);

        yield break;
	}

	/// <summary>
	/// Awake registers this as number 62. Unlike ST_SNOW_SM and the others, it starts without a
	/// flag wait. It fades to base SOUKO_LT at WARP_B, waits for events 24 and 25, and fades out.
	/// It resets flags 0, 1 and 35, closes the background, loads H29000 and fades in, ending once
	/// event 14's state reads true. The menu stays disabled.
	/// </summary>
	public IEnumerator ST_SNOW_KS3()
	{
		yield return null;

	    SilverMenu.Menu.OperateDisableB();

        ScriptManager.FadeOut (1.0f,0x00);

		while ( ScriptManager.IsFade () == true ) yield return null;

		Script.SetBase ( "SOUKO_LT");
	
		Script.ActorWarp ( 1, VisualSceneManager.FindPosition ( "WARP_B" ).position);

        ScriptManager.ActorRotation ( 1, Quaternion.Euler(VisualSceneManager.FindPosition ( "WARP_B" ).eulerAngles ));

		while ( ScriptManager.GetExecState() != 0)yield return null;

		ScriptManager.FadeIn(1.0f,0x00);
		
        while ( ScriptManager.IsFade () == true ) yield return null;

		while ( ScriptManager.GetEventState(24)==false ) yield return null;

		while ( ScriptManager.GetEventState(25)==false ) yield return null;

		ScriptManager.FadeOut(1.0f,0x00);

		while ( ScriptManager.IsFade () == true ) yield return null;

		// All of this happens while the screen is dark: flag 0 is set to 0 and flag 1 to 1 before
		// BG_close, and flag 35 to 0 after it.
		FlagManager.SetValue(0, 0);
				FlagManager.SetValue(1, 1);	
				ScriptManager.BG_close();
				FlagManager.SetValue(35, 0);
			
		SolneVik.Window3DGeneric<int>.LoadB ( "H29000");
		
		while ( SolneVik.Window3DGeneric<int>.GetLoadProgress ( "H29000")!=1.0f)yield return null;

		ScriptManager.FadeIn ( 1.0f,0x00);

		while ( ScriptManager.IsFade () == true ) yield return null;

		while ( ScriptManager.GetEventState ( 14 ) == false )yield return null;
	
		yield break;
	}

	/// <summary>
	/// Awake registers this as number 61. It starts actor 1 moving first and then waits for USERF00
	/// 6. The move and the wait overlap, and it does not wait for the move to end before the warp
	/// to WARP_B on SOUKO_LT. After a second move it opens VS_KS_EV frame 4 and ends at USERF00 66.
	/// </summary>
	public IEnumerator ST_SNOW_SM3()
	{
		yield return null;

        SilverMenu.Menu.OperateDisableB();

        ScriptManager.ActorMove(1, 2, 99.0f, 2.8f);

        while (true)
        {
            if (FlagManager.GetValue(Script.FLAG_ID_USERF00) != 6)
                yield return null;
            else
            {
                break;
            }
        }

        SilverMenu.Menu.OperateEnableB();

		ScriptManager.SetBase ( "SOUKO_LT");

		ScriptManager.ActorWarp ( 1, VisualSceneManager.FindPosition ( "WARP_B" ).position);

        ScriptManager.ActorRotation ( 1, Quaternion.Euler(VisualSceneManager.FindPosition ( "WARP_B" ).eulerAngles ));

        ScriptManager.ActorMove(1,2,99.0f,3.7f);

		while ( ScriptManager.IsActorMove ( 1 ) == true )yield return null;

		VisualSceneManager.SetAnimation ( "VS_KS_EV", 0, 4);
		
		VisualSceneManager.OpenB ( "VS_KS_EV");

		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF00 ) != 66  )yield return null;

		yield break;
	}

	/// <summary>
	/// Awake registers this as number 16. From USERF00 16 it steps VS_SM_EV through frames 0, 1 and
	/// 2, gating each step on bytes of USERF00. The &amp; 0xFF test waits for the low byte to be 0,
	/// and the &amp; 0xFF00 test waits for the next byte. For example, 0x0210 holds at the first
	/// test, 0x0200 passes it and holds at the second, and 0x10000 passes both.
	/// </summary>
	public IEnumerator ST_SMB_EV()
	{
		yield return null;

		while ( FlagManager.GetValue ( Script.FLAG_ID_USERF00 ) != 16 )yield return null;

		VisualSceneManager.SetAnimation ( "VS_SM_EV", 0, 0);

		VisualSceneManager.OpenB ("VS_SM_EV");

		yield return null;

		while ( ( FlagManager.GetValue ( Script.FLAG_ID_USERF00 ) & 0xFF ) != 0x00 )yield return null;

		while ( ( FlagManager.GetValue ( Script.FLAG_ID_USERF00 ) & 0xFF00 ) != 0x00 )yield return null;

		VisualSceneManager.SetAnimation ( "VS_SM_EV", 0, 1 );

		VisualSceneManager.OpenB ("VS_SM_EV");

		yield return null;

		while ( ( FlagManager.GetValue ( Script.FLAG_ID_USERF00 ) & 0xFF ) != 0x00 )yield return null;

		while ( ScriptManager.GetEventState ( 79 ) == false )yield return null;

		// Frame 2 follows a zero low byte and event 79's state reading true.
		VisualSceneManager.SetAnimation ( "VS_SM_EV", 0, 2 );

		VisualSceneManager.OpenB ("VS_SM_EV");
		
		yield return null;

		while ( ( FlagManager.GetValue ( Script.FLAG_ID_USERF00 ) & 0xFF00 ) != 0x00 )yield return null;

		yield break;
	}

	/// <summary>
	/// Awake registers this as number 17. It speaks one line, writes 26 to USERF00, waits on event
	/// 51 and starts a looped effect with PlayLoopSEEx(1, ...). While IsPlaySE reports that clip,
	/// it calls BlinkStart and writes 3 to flag 3 every frame. It then waits on event 16, writes 27
	/// and shows VS_SM_EV frame 4 for one frame.
	/// </summary>
	public IEnumerator ST_SMB_EXIT()
	{
		yield return null;
		
	    MessageWindowManager.Speak("SRF_SM_S03P7S01_0120");

	    FlagManager.SetValue(Script.FLAG_ID_USERF00, 26);
	    
	    ScriptManager.EventCall(51);
	    
	    while (ScriptManager.GetEventState(51) == false) yield return null;

	    SoundPlayer.PlayLoopSEEx(1, "XA_F07_0070", SoundPlayer.PLAY_DISTANCE.DISTANCE_MID, 0, 0.0f);

	    while (SoundPlayer.IsPlaySE("XA_F07_0070"))
	    {
	        // Here BlinkStart runs on every frame of the loop, where S3_ST_SUB calls it only once,
	        // at frame 30.
	        SilverMenu.Menu.BlinkStart();
           FlagManager.SetValue ( 3, 3 );
	        yield return null;
	    }
	    
		while ( ScriptManager.GetEventState ( 16 ) == false )yield return null;
		
		FlagManager.SetValue ( Script.FLAG_ID_USERF00, 27 );
		
		VisualSceneManager.SetAnimation ( "VS_SM_EV", 0, 4);		
		VisualSceneManager.OpenB ( "VS_SM_EV");

		yield return null;		
		VisualSceneManager.CloseB ( "VS_SM_EV");

	    yield break;
	}

	/// <summary>
	/// Awake registers this as number 18. It opens VS_RA_EV_B frame 0 and waits until flag 0 is 1.
	/// It then opens the same frame again and issues five lines of dialogue in one frame, with no
	/// yield between them.
	/// </summary>
	public IEnumerator ST_HELI_SUB()
	{
		VisualSceneManager.SetAnimation	( "VS_RA_EV_B",0,0);
		VisualSceneManager.OpenB("VS_RA_EV_B");
	    
		yield return null;

        while (1!=FlagManager.GetValue(0))
            yield return null;
		
		VisualSceneManager.SetAnimation	( "VS_RA_EV_B",0,0);
		VisualSceneManager.OpenB("VS_RA_EV_B");
		
	    MessageWindowManager.Speak("SRF_SM_S05P05S01_0060");

        MessageWindowManager.Speak("SRF_KK_S05P05S01_0070");
		MessageWindowManager.Speak("SRF_KK_S05P05S01_0080");
	    MessageWindowManager.Speak("SRF_KK_S05P05S01_0090");
	    MessageWindowManager.Speak("SRF_SM_S05P05S01_0100");

	    yield break;
	}
    
    
}
