/*
 * Sets up one chapter's scene and runs its scripted events as Unity coroutines. Awake loads the
 * messages, tools, colours and prefabs, then registers every event coroutine with ScriptManager
 * under numbers 0 to 31. Launch starts event 0, and EV_START runs the opening events in order with
 * one frame between each. The floor routines rebuild the room, open the film window and place
 * special characters, depending on the startup type and flag 1. The messageTag field is shared by
 * every routine that runs a message, and SUMIKUSA_START and SUMIKUSA_END replace it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public partial class KamScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Tag passed to every MessageManager.RunCoroutine call in this class; SUMIKUSA_START
	/// overwrites it and SUMIKUSA_END replaces it with the RemoveTagName result, so messages run
	/// between those two use the Sumikusa tag.
	/// </summary>
	public string messageTag;


	/// <summary>
	/// Must finish before Launch, because Launch runs event 0 by the number registered here;
	/// FlagManager here is the nested class below, which inherits Init from the global one.
	/// </summary>
	private void Awake()
	{
		//-------------------------------------
		//	メッセージの読み込み
		//-------------------------------------
		MessageManager.LoadFromJson( "KamMessage" );

		//-------------------------------------
		//	ツールの読み込み
		//-------------------------------------
		SilverMenu.MenuTool.LoadItemList( SystemManager.Chapter.T04_Kamuidrome );
		SilverMenu.MenuTool.SetSelectable( "TOOL_FLYER",   0 );		// ※ビラ使用不可
		// 8 is also the number Awake registers SPA_END under.
		SilverMenu.MenuTool.SetFunctionId( "TOOL_FLYER",   8 );

		//-------------------------------------
		//	映像表示枠の色
		//-------------------------------------
		FilmWindowManager.SetFrameColor( new Color( 0.0f, 0.47f, 0.11f, 255.0f ) );
		FilmWindowManager.SetLockonCursorColor( new Color( 0.68f, 0.50f, 0.66f, 1.0f ) );		// 浅紫

		//-------------------------------------
		//	現代フラグとメモリーの初期化
		//-------------------------------------
		FlagManager.Init( 4, 26 );

		//-------------------------------------
		//	全体の色味調整
		//-------------------------------------
		TELRIMEX.ColorManager.SetColor( new Color32( 0x00, 0x78, 0x1f, 0xff ),
							   new Color32( 0x39, 0x84, 0x04, 0xff ),
							   new Color32( 0x00, 0x7D, 0x19, 0xff ) );

		//-------------------------------------
		//	表情管理オブジェ
		//-------------------------------------
		Instantiate( Resources.Load( "Chapter/Kam_FaceManager", typeof( GameObject ) ) as GameObject );

		//-------------------------------------
		//	背景
		//-------------------------------------
		Instantiate( Resources.Load( "Chapter/KAM_BG", typeof( GameObject ) ) as GameObject, Vector3.zero, Quaternion.identity );

		//-------------------------------------
		//	機能の登録
		//-------------------------------------
		ScriptManager.AddFunc( EV_START,   0 );
		// Each number from 0 to 31 is given to exactly one coroutine; ExecFunc, Launch and
		// EV_START use these numbers, so changing one here changes which event they start.
		ScriptManager.AddFunc( S4_EV_LOAD, 1 );
		ScriptManager.AddFunc( S4_EV_MAIN, 2 );

		ScriptManager.AddFunc( AK_MCHK,     3 );
		ScriptManager.AddFunc( EV_DIVE,     4 );
		ScriptManager.AddFunc( FR_ROOM,     5 );
		ScriptManager.AddFunc( KYOHAN,      6 );
		ScriptManager.AddFunc( SPATONIC,    7 );
		ScriptManager.AddFunc( SPA_END,     8 );
		ScriptManager.AddFunc( BAT_CENTER,  9 );
		ScriptManager.AddFunc( AK_MAIL_START,  10 );
		ScriptManager.AddFunc( DR_HIT, 11 );
		ScriptManager.AddFunc( KYOHAN_M, 12 );
		ScriptManager.AddFunc( ZAKKYO_B_1F, 13 );		// 雑居B1F
		ScriptManager.AddFunc( ZAKKYO_B_2F, 14 );		// 雑居B2F
		ScriptManager.AddFunc( ZAKKYO_B_3F, 15 );		// 雑居B3F
		ScriptManager.AddFunc( ZAKKYO_B_4F, 16 );		// 雑居B4F
		ScriptManager.AddFunc( ZB_SEL_1F, 17 );
		ScriptManager.AddFunc( ZB_SEL_2F, 18 );
		ScriptManager.AddFunc( ZB_SEL_3F, 19 );
		ScriptManager.AddFunc( ZB_SEL_4F, 20 );
		ScriptManager.AddFunc( EF_FADE_IN, 21 );
		ScriptManager.AddFunc( EF_FADE_OUT, 22 );
		ScriptManager.AddFunc( SUMIKUSA_START, 23 );
		ScriptManager.AddFunc( SUMIKUSA_END, 24 );
		ScriptManager.AddFunc( ZAKKYO_SHOJO, 25 );
		ScriptManager.AddFunc( ZAKKYO_PASO, 26 );
		ScriptManager.AddFunc( ZAKKYO_OUT, 27 );
		ScriptManager.AddFunc( ZAKKYO_IN, 28 );
		ScriptManager.AddFunc( S4_CURTAIN, 29 );
		ScriptManager.AddFunc( S4_FURUYA, 30 );
		ScriptManager.AddFunc( S4_NAKAMA, 31 );
	}


	/// <summary>
	/// Event 0 is EV_START.
	/// </summary>
	public void Launch()
	{
		ScriptManager.ExecFunc( 0 );
	}

	// 3 is the furuya building scene of FURUYA_BUIL_SCENE, which calls itself again as event 3 at the end of
	// each branch.
	public IEnumerator AK_MCHK()
	{
		// Returns FURUYA_BUIL_SCENE's own enumerator, so event 3 runs that scene with no extra
		// step of its own.
		return FURUYA_BUIL_SCENE();
	}



	public IEnumerator AK_MAIL_START()
	{
		// オープニングカウント開始
		Opening.StartCount();

		// The target is looked up by name, not by number.
		ScriptManager.EntryGoto( typeof( KamScript ), "AK_MAIL" );
		// Ends at once; the count and the jump are set up in the first step.
		yield break;
	}

	

	// ４章オープニング
	public IEnumerator EV_START()
	{
		// One frame passes before each ExecFunc in this sequence.
		yield return null;
		ScriptManager.ExecFunc( 1, false );

		yield return null;
		ScriptManager.ExecFunc( 2, false );

		yield return null;
		ScriptManager.ExecFunc( 3, false );

		yield return null;
		// Events 4, 6 and 8 are called without the false argument that the others pass.
		ScriptManager.ExecFunc( 4 );

		yield return null;
		ScriptManager.ExecFunc( 5, false );

		yield return null;
		ScriptManager.ExecFunc( 6 );

		yield return null;
		ScriptManager.ExecFunc( 8 );

		yield return null;
		ScriptManager.ExecFunc( 9, false );

		yield return null;
		ScriptManager.ExecFunc( 10, false );

		yield return null;
		// Event 1 runs a second time at the end; number 7 (SPATONIC) is not in this sequence.
		ScriptManager.ExecFunc( 1, false );

	}


	// 雑居B1F
	public IEnumerator ZAKKYO_B_1F()
	{
		// Old background and music are cleared before the floor's own background is built.
		BGManager.Unload();
		MusicManager.Stop( 0.0f );
		BGManager.Instantiate( SystemManager.Chapter.T04_Kamuidrome, "ZB_1F" );

		yield return StartCoroutine( FilmWindowManager.OpenCoroutine( "#film_player/zakkyo_b_1f", "film_ZakkyoP", false, 1 ) );
		// The film is opened and then paused at once; ZAKKYO_SHOJO and ZAKKYO_PASO unpause it.
		FilmWindowManager.Pause( true );


		// Waits for the belt character from FR_ROOM before adding any other character.
		yield return ScriptManager.StartSub( FR_ROOM );


		//-------------------------------------
		//	特殊キャラチェック
		//-------------------------------------
		if( GameStatus.StartupType != GameStatus.StartupTypes.AutoSave
		&&  GameStatus.StartupType != GameStatus.StartupTypes.CheckPoint )
		{
			// The nested GetFlag ignores its name, so "st", "wbr" and "fl" below all read flag 1.
			// Example: normal startup with flag 1 set spawns hbelt, then jumps to ZB_1F_WB; with
			// flag 1 clear it sets up furuya and enables the furniture if a character exists; from
			// an AutoSave with flag 1 set it skips both checks, sets up furuya and leaves the
			// furniture off.
			if( FlagManager.GetFlag( 1, "st" ) == true )
			{
				SpecialCharacterManager.Instantiate( "hbelt", 0, 0 );
				SpecialCharacterManager.SetMessageTag( "hbelt", "hbelt" );
			}
		}

		// Music starts only after the film window and characters are in place.
		MusicManager.Play( SystemManager.Chapter.T04_Kamuidrome, "KYOU_BGM01", 1.0f );

		GameStatus.SearchString( SystemManager.Chapter.T04_Kamuidrome );

		//-------------------------------------
		//	ウェアラブル切断チェック
		//-------------------------------------
		if( GameStatus.StartupType != GameStatus.StartupTypes.AutoSave
		&&  GameStatus.StartupType != GameStatus.StartupTypes.CheckPoint )
		{
			// Skipped on AutoSave or CheckPoint startups, so a resumed game never takes this jump.
			if( FlagManager.GetFlag( 1, "wbr" ) == true )
			{
				// The yield break that follows skips the furuya setup below.
				ScriptManager.EntryGoto( typeof( KamScript ), "ZB_1F_WB" );

				yield break;
			}
		}

		SpecialCharacterManager.Setup( "furuya" );

		// Reached only when the jump above was not taken.
		if( FlagManager.GetFlag( 1, "fl" ) == false )
		{
			if( SpecialCharacterManager.Exists() == true )
			{
				SpecialCharacterManager.EnableFurniture( "furuya", true );
			}
		}

	}


	// 雑居B2F
	public IEnumerator ZAKKYO_B_2F()
	{
		// Same steps as B1F up to SearchString, but with no wearable check and no furuya setup;
		// B3F and B4F follow the same pattern.
		BGManager.Unload();
		MusicManager.Stop( 0.0f );
		BGManager.Instantiate( SystemManager.Chapter.T04_Kamuidrome, "ZB_2F" );

		yield return StartCoroutine( FilmWindowManager.OpenCoroutine( "#film_player/zakkyo_b_2f", "film_ZakkyoP", false, 1 ) );
		FilmWindowManager.Pause( true );


		yield return ScriptManager.StartSub( FR_ROOM );


		//-------------------------------------
		//	特殊キャラチェック
		//-------------------------------------
		if( GameStatus.StartupType != GameStatus.StartupTypes.AutoSave
		&&  GameStatus.StartupType != GameStatus.StartupTypes.CheckPoint )
		{
			if( FlagManager.GetFlag( 1, "st" ) == true )
			{
				SpecialCharacterManager.Instantiate( "hbelt", 0, 0 );
				SpecialCharacterManager.SetMessageTag( "hbelt", "hbelt" );
			}
		}

		MusicManager.Play( SystemManager.Chapter.T04_Kamuidrome, "KYOU_BGM01", 1.0f );

		GameStatus.SearchString( SystemManager.Chapter.T04_Kamuidrome );
	}


	// 雑居B3F
	public IEnumerator ZAKKYO_B_3F()
	{
		BGManager.Unload();
		MusicManager.Stop( 0.0f );
		BGManager.Instantiate( SystemManager.Chapter.T04_Kamuidrome, "ZB_3F" );

		yield return StartCoroutine( FilmWindowManager.OpenCoroutine( "#film_player/zakkyo_b_3f", "film_ZakkyoP", false, 1 ) );
		FilmWindowManager.Pause( true );


		yield return ScriptManager.StartSub( FR_ROOM );


		//-------------------------------------
		//	特殊キャラチェック
		//-------------------------------------
		if( GameStatus.StartupType != GameStatus.StartupTypes.AutoSave
		&&  GameStatus.StartupType != GameStatus.StartupTypes.CheckPoint )
		{
			if( FlagManager.GetFlag( 1, "st" ) == true )
			{
				SpecialCharacterManager.Instantiate( "hbelt", 0, 0 );
				SpecialCharacterManager.SetMessageTag( "hbelt", "hbelt" );
			}
		}

		MusicManager.Play( SystemManager.Chapter.T04_Kamuidrome, "KYOU_BGM01", 1.0f );

		GameStatus.SearchString( SystemManager.Chapter.T04_Kamuidrome );
	}


	// 雑居B4F
	public IEnumerator ZAKKYO_B_4F()
	{
		BGManager.Unload();
		MusicManager.Stop( 0.0f );
		BGManager.Instantiate( SystemManager.Chapter.T04_Kamuidrome, "ZB_4F" );

		yield return StartCoroutine( FilmWindowManager.OpenCoroutine( "#film_player/zakkyo_b_4f", "film_ZakkyoP", false, 1 ) );
		FilmWindowManager.Pause( true );


		yield return ScriptManager.StartSub( FR_ROOM );


		//-------------------------------------
		//	特殊キャラチェック
		//-------------------------------------
		if( GameStatus.StartupType != GameStatus.StartupTypes.AutoSave
		&&  GameStatus.StartupType != GameStatus.StartupTypes.CheckPoint )
		{
			if( FlagManager.GetFlag( 1, "st" ) == true )
			{
				SpecialCharacterManager.Instantiate( "hbelt", 0, 0 );
				SpecialCharacterManager.SetMessageTag( "hbelt", "hbelt" );
			}
		}

		MusicManager.Play( SystemManager.Chapter.T04_Kamuidrome, "KYOU_BGM01", 1.0f );

		GameStatus.SearchString( SystemManager.Chapter.T04_Kamuidrome );

	}








	public IEnumerator FR_ROOM()
	{
		// Waits until the belt character has been created before its message tag is set.
		yield return StartCoroutine( SpecialCharacterManager.CreateCoroutine( "belt", 0, 0 ) );


		// On AutoSave or CheckPoint startups the belt is created without a message tag.
		if( GameStatus.StartupType != GameStatus.StartupTypes.AutoSave
		&&  GameStatus.StartupType != GameStatus.StartupTypes.CheckPoint )
		{
			SpecialCharacterManager.SetMessageTag( "belt", "belt" );
		}
	}

	



	public IEnumerator KYOHAN_M()
	{

		// The true flag here is also passed in KYOHAN and S4_NAKAMA, but not in S4_FURUYA.
		MessageManager.Instantiate( "ak_kyohan_m", true );

		yield return StartCoroutine( MessageManager.RunCoroutine( "ak_kyohan #m_start", messageTag ) );
	}



	

	public IEnumerator KYOHAN()
	{
		MessageManager.Instantiate( "ak_kyohan", true );


		// Run does not wait, so the loop below waits for the character's message.
		MessageManager.Run( "ak_kyohan #mem" );



		while( SpecialCharacterManager.IsCharacterMessageRunning() == true )
		{
			yield return null;
		}




		MessageManager.Run( "ak_kyohan #sumi" );



		// After #sumi the routine waits only for the current line to end, not for a character
		// message.
		while( !MessageManager.IsEndCurrentLine() )
		{
			yield return null;
		}



		// The steps alternate between a started Run that is polled and a RunCoroutine that is
		// awaited; the order of the five labels is the order in which the player sees them.
		yield return StartCoroutine( MessageManager.RunCoroutine( "ak_kyohan #quest", messageTag ) );



		while( SpecialCharacterManager.IsCharacterMessageRunning() == true )
		{
			yield return null;
		}



		MessageManager.Run( "ak_kyohan #shocho" );


		while( !MessageManager.IsEndCurrentLine() )
		{
			yield return null;
		}


		yield return StartCoroutine( MessageManager.RunCoroutine( "ak_kyohan #huka", messageTag ) );

	}

	public IEnumerator SPATONIC()
	{
		// Clears running messages before the spa change so none stay on screen during the dive.
		MessageManager.EndAll();

		// The time limit stays off from here through the 1-second wait and both fades; it is
		// turned back on only at the end.
		TimeLimitManager.Disable();
		GameObject go;
		go = GameObject.Find( "MAP_PARTS/spa1" );
		go.SetActive( true );

		yield return new WaitForSeconds(1.0f);

		go = GameObject.Find( "MAP_PARTS/pillar" );
		go.SetActive( false );


		// Runs EV_DIVE directly and not through its number 4.
		yield return StartCoroutine( EV_DIVE() );


		TimeLimitManager.Enable();
	}

	// 潜行：フェードで暗転してから戻す
	public IEnumerator EV_DIVE()
	{
		// Each fade starts with FadeManager.Stop, so the second fade is added only after the first
		// one's WaitUntil returns.
		yield return StartCoroutine( EF_FADE_OUT() );

		yield return StartCoroutine( EF_FADE_IN() );
	}

	public IEnumerator SPA_END()
	{
		// Ends at once; this is the routine registered as 8.
		yield break;
	}

	public IEnumerator BAT_CENTER()
	{
		MusicManager.Stop( 0.0f );
		// The previous track is unloaded before BGM09 is loaded and played, all in the first step.
		MusicManager.UnloadFromMemory();

		MusicManager.Play( SystemManager.Chapter.T04_Kamuidrome, "KYOU_BGM09", 0.8f );
		yield break;
	}

	public IEnumerator DR_HIT()
	{
		// The music fades over 0.5 s while the screen fade runs, and the scene changes about 1 s
		// after the fade in.
		MusicManager.Stop( 0.5f );
		yield return StartCoroutine( EF_FADE_OUT() );

		yield return new WaitForSeconds(0.5f);

		yield return StartCoroutine( EF_FADE_IN() );

		yield return new WaitForSeconds(1.0f);
		// The scene changes by name, after the sequence of fades and waits.
		DirectionManager.ChangeSceneQuick("SPATONIC_2");
		yield break;

	}






	public IEnumerator SUMIKUSA_START()
	{
		// The returned tag replaces messageTag, so SUMIKUSA_END must run after this to remove it.
		messageTag = SumikusaManager.Instantiate("#zakkyo_sumi");

		yield return StartCoroutine( MessageManager.RunCoroutine( "zakkyo_sumi #start", messageTag ) );
	}

	public IEnumerator SUMIKUSA_END()
	{
		// Destroys by the current tag, so messageTag must still hold the value set by
		// SUMIKUSA_START.
		SumikusaManager.Destroy( messageTag );


		// Stores the RemoveTagName result so later messages no longer use the Sumikusa tag.
		messageTag = MessageManager.RemoveTagName( messageTag );
		yield break;
	}






	public IEnumerator ZB_SEL_1F()
	{
		// The old film window is closed first because the floor routine opens a new one.
		yield return StartCoroutine( FilmWindowManager.CloseCoroutine() );

		yield return StartCoroutine( ZAKKYO_B_1F() );	// 雑居B1F

		yield break;
	}
	public IEnumerator ZB_SEL_2F()
	{
		yield return StartCoroutine( FilmWindowManager.CloseCoroutine() );

		yield return StartCoroutine( ZAKKYO_B_2F() );	// 雑居B2F

		yield break;
	}
	public IEnumerator ZB_SEL_3F()
	{
		yield return StartCoroutine( FilmWindowManager.CloseCoroutine() );

		yield return StartCoroutine( ZAKKYO_B_3F() );	// 雑居B3F

		yield break;
	}
	public IEnumerator ZB_SEL_4F()
	{
		yield return StartCoroutine( FilmWindowManager.CloseCoroutine() );

		yield return StartCoroutine( ZAKKYO_B_4F() );	// 雑居B4F

		yield break;
	}


	
	public IEnumerator EF_FADE_IN()
	{

		FadeManager.Stop();
		// The lambda runs each time the "etc" fade updates, for 0.5 s.
		FadeManager.Add( "etc", 0.5f, manager => 
		{
			const string Obj = "#strm_fade/strm_fadeBG";

			var obj = StageObjectManager.GetGameObject( Obj );
			if( obj != null )
			{

				var rend = obj.GetComponent<SpriteRenderer>();
				if( rend != null )
				{
					var a = rend.color.a;

					// The start value a is read again from the current alpha each time, and the
					// change 1 - a makes start plus change equal 1; the overlay colour stays 5/255
					// grey and is driven towards full opacity.
					rend.color = new Color( ( 5.0f / 255.0f ), ( 5.0f / 255.0f ), ( 5.0f / 255.0f ), Easing.Linear( manager.time, a, ( 1.0f - a ), manager.GetMaxTime() ) );
				}
			}
			else
			{
				// With no overlay object the fade is marked ended instead of running its full
				// time; a missing SpriteRenderer does not end it.
				manager.isEnd = true;
			}
		} );

		// Waits for every fade in FadeManager, not only this one.
		yield return new WaitUntil( FadeManager.IsEnd );
	}

	public IEnumerator EF_FADE_OUT()
	{
		FadeManager.Stop();
		FadeManager.Add( "etc", 0.5f, ( manager ) => 
		{
			const string Obj = "#strm_fade/strm_fadeBG";

			var obj = StageObjectManager.GetGameObject(Obj);
			if(obj != null)
			{
				var rend = obj.GetComponent<SpriteRenderer>();
				if(rend != null) 
				{
					var a = rend.color.a;
					// Same as EF_FADE_IN, except the change is 0 - a, so the alpha is driven
					// towards 0 and the overlay is cleared.
					rend.color = new Color((5f / 255f), (5f / 255f), (5f / 255f), Easing.Linear(manager.time, a, (0f-a), manager.GetMaxTime()));
				}
			}
			else
			{
				manager.isEnd = true;
			}
		} );

		yield return new WaitUntil( FadeManager.IsEnd );
	}		



	public IEnumerator ZAKKYO_SHOJO()
	{
		// The film is paused again at once if the leg object has an Animator, so it runs on only
		// when the object or its Animator is missing.
		FilmWindowManager.Pause( false );	// 再開

			const string Obj = "#Leg1/Leg1_3/Leg1_3_1/Leg1_3_1_3_b";

			var obj = StageObjectManager.GetGameObject( Obj );
			if( obj != null )
			{

				var ani = obj.GetComponent<Animator>();
				if( ani != null )
				{
					FilmWindowManager.Pause( true );
				}
			}
		yield break;
	}



	public IEnumerator ZAKKYO_PASO()
	{
		// Same steps as ZAKKYO_SHOJO, for the same leg object.
		FilmWindowManager.Pause( false );	// 再開

			const string Obj = "#Leg1/Leg1_3/Leg1_3_1/Leg1_3_1_3_b";

			var obj = StageObjectManager.GetGameObject( Obj );
			if( obj != null )
			{

				var ani = obj.GetComponent<Animator>();
				if( ani != null )
				{
					FilmWindowManager.Pause( true );
				}
			}
		yield break;

	}



	public IEnumerator ZAKKYO_OUT()
	{
	    // The lambda only starts the message; the loop below polls the Sequencer until the script
	    // ends.
	    Sequencer.GetInstance().StartScript( delegate { MessageManager.RunAwait("ak_link_bridge_r_post #se on 以降 ZAKKYO ZB_SEL_1F1");} );

		// Checked once per frame until the Sequencer reports the end.
		while( Sequencer.GetInstance().IsEndScript() == false )
		{
			yield return null;
		}
	}

	public IEnumerator ZAKKYO_IN()
	{
	    // Same as ZAKKYO_OUT, with the other message label.
	    Sequencer.GetInstance().StartScript( delegate { MessageManager.RunAwait("ak_link_bridge_r_pre #se on 以前 ZAKKYO ZB_SEL_1F4"); } );

		while( Sequencer.GetInstance().IsEndScript() == false )
		{
			yield return null;
		}
	}


	public IEnumerator S4_CURTAIN()
	{
		// Waits 5 s before creating the curtain.
		yield return new WaitForSeconds( 5 );
		yield return StartCoroutine( SpecialCharacterManager.CreateCoroutine( "curtain02", 0, 0 ) );

		// Checks whether any character animation is playing, not only curtain02.
		while( SpecialCharacterManager.IsCharacterAnimationPlaying() )
		{
			yield return null;
		}

		// The curtain is removed only after the animation ends.
		SpecialCharacterManager.Destroy( "curtain02" );
	}


	public IEnumerator S4_EV_LOAD()
	{
		// The targets are found by name, at 2 and 3.
		ScriptManager.EntryGotoSub( typeof( KamScript ), "S4_EV_PLA",  2 );
		ScriptManager.EntryGotoSub( typeof( KamScript ), "S4_EV_PLAB", 3 );
		yield break;
	}

	public IEnumerator S4_EV_MAIN()
	{
		// Ends at once; S4_EV_PLA runs it as its entire body.
		yield break;
	}

	// S4_EV_LOAD enters these two at 2 and 3, the numbers Awake gives S4_EV_MAIN and AK_MCHK; 3 is
	// the furuya building scene of FURUYA_BUIL_SCENE, which calls itself again as event 3.
	public IEnumerator S4_EV_PLA()
	{
		return S4_EV_MAIN();
	}

	public IEnumerator S4_EV_PLAB()
	{
		return FURUYA_BUIL_SCENE();
	}


	public IEnumerator S4_FURUYA()
	{
		MessageManager.Instantiate( "ak_furuya" );
		// Adds the "furuya" tag, but the run below still uses messageTag.
		MessageManager.AddTag("#furuya", "furuya");

		yield return StartCoroutine( MessageManager.RunCoroutine( "ak_furuya #furuyaC", messageTag ) );
	}


	// 撃破後の仲間宣言
	public IEnumerator S4_NAKAMA()
	{
		MessageManager.Instantiate( "ak_kyohan", true );

		// Same message file as KYOHAN, using the #naka label.
		yield return StartCoroutine( MessageManager.RunCoroutine( "ak_kyohan #naka", messageTag ) );
	}

	// FlagManager as the floor routines read it: flag 1 by the name of what it stands for there.
	class FlagManager : global::FlagManager
	{
		public static bool GetFlag( int flagNum, string name )
		{
			// Only flagNum is passed on, so every name reads the same flag.
			return GetFlag( flagNum );
		}
	}



}
