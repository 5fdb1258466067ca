/*
 * Runs one chapter of a scripted scene as Unity coroutines. Start seeds four numeric values and
 * four flags in FlagManager, creates and opens the U1BGMF track and a 3D window, shows the system
 * screens, waits for the camera to stop and then enables the menu. DesktopOn and DesktopOn2 read
 * value 0, value 1 and flag 0 or 1 to choose which lines to speak or which ScriptManager event to
 * run. Most steps end in yield return null, so each call runs one frame after the previous one.
 * Chapter_End removes the window and tracks, plays a video and clears the scenario.
 */
using UnityEngine;
using System.Collections;
using SilverChapter;
using SilverMenu;
using Common;
using SolneVik;
using SilverVideo;
using SilverSaveLoad;

public partial class RKAScript : MonoBehaviour , ISilverChapter {


	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so each yield return null below resumes the
	/// sequence on a later frame.
	/// </summary>
	IEnumerator Start () 
	{			
		// Seeds the values that DesktopOn and DesktopOn2 branch on. With value 0 = 8 and value 1 =
		// 6, DesktopOn speaks SRF_TK_SUI_8040, and DesktopOn2 runs event 58 and then function 59,
		// unless other code changes these values first.
		FlagManager.SetValue( 0 , 8 );
		FlagManager.SetValue( 1 , 6 );
		FlagManager.SetValue( 2 , 0 );
		FlagManager.SetValue( 3 , 3 );
		
		// Clears flags 0 to 3. Flag 1 gates the first branch of DesktopOn and flag 0 gates the
		// first branch of DesktopOn2, so both methods start on their value-driven paths.
		FlagManager.SetFlag( 0 , false );
		FlagManager.SetFlag( 1 , false );
		FlagManager.SetFlag( 2 , false );
		FlagManager.SetFlag( 3 , false );

		// Creates the track under the name that the Get calls here and in Chapter_End look up.
		BGMManager.Create( "U1BGMF" );
		BGMManager.Get( "U1BGMF" ).Open();

		// Chapter_End destroys the 3D window by this same name. The yield gives the window one
		// frame before its camera field is set.
		Window3DGeneric<int>.CreateB( "RKA_SC_TKOR_N" );
		yield return null;

		Window3DGeneric<int>.CameraSetField( 1024 );

		SystemWindowManager.CurtainOpenB();
		yield return null;

		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation( "S_24WARD" , "S_AREAD4" , "S_TYPHOON" , "S_HOME" );
		yield return null;

		WindowGeneric<int>.SetWH( 288 , 232 );
		Window3DGeneric<int>.CameraPlay( 14 );
		WindowGeneric<int>.OpenB();
		yield return null;

		JimakuManager.SetLocation( "S1_2_1" , "S8_6_2" , "S1_1_3" , "JIMAKU_NODISP" , true );
		yield return null;

		// Polls once per frame until the camera move started by CameraPlay(14) reports finished,
		// so the timed waits below begin only after it.
		while( Window3DGeneric<int>.IsCameraMove() )
		{
			yield return null;
		}
		
		SystemManager.TimeWait( 60 );
		yield return null;

		Window3DGeneric<int>.CameraSetViewPoint( 0 , 0 );
		SystemManager.TimeWait( 30 );
		yield return null;
		
		// Menu input is enabled only as the last step, after the camera and windows are in place.
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Closes the chapter in stages. It first hides the screens and the window, then removes the 3D
	/// window and fades U1BGMF out over 60. After a wait it stops, closes and unregisters U1BGMP
	/// and U1BGMF, then calls the chapter end step and plays film2 full screen.
	/// </summary>
	public IEnumerator Chapter_End()
	{
		SystemWindowManager.ScreenOut();
		SystemWindowManager.SetLocation( "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" );
		WindowGeneric<int>.CloseB();
		yield return null;
		
		// Resets the raw image to opaque white, undoing the zero-alpha color that Debug sets.
		Window3DGeneric<int>.SetRawImageColor( new Color( 1.0f , 1.0f , 1.0f , 1.0f ) );
		Window3DGeneric<int>.Destroy( "RKA_SC_TKOR_N" );
		BGMManager.Get( "U1BGMF" ).FadeOut( 60 );
		SystemWindowManager.SetLocation( "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" );
		SystemWindowManager.ScreenOutB();
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		
		SystemManager.TimeWait( 60 );
		yield return null;
		
		// Each track is stopped, then closed through its handle, then closed in BGMManager by
		// name. Neither name is looked up again after this.
		BGMManager.Get( "U1BGMP" ).BGM_Stop();
		BGMManager.Get( "U1BGMP" ).Close();
		BGMManager.Close( "U1BGMP" );
		
		BGMManager.Get( "U1BGMF" ).BGM_Stop();
		BGMManager.Get( "U1BGMF" ).Close();
		BGMManager.Close( "U1BGMF" );
		
		SystemManager.TimeWait( 10 );
		yield return null;
		
		SystemWindowManager.ChapterEnd();
		yield return null;
		
		Video.LoadB( "film2" );
		yield return null;
		
		Video.SetFullScreen( 1 );
		Video.PlayB();
		yield return null;

		// No loop here polls the video state before ScenarioClear is called.
		ChapterManager.ScenarioClear();
	}

	/// <summary>
	/// Plays the desktop mail sequence, then a run of spoken lines, a knock sound effect and timed
	/// waits, one frame per step. Partway through, U1BGMP fades out while U1BGMF fades in.
	/// </summary>
	public IEnumerator Debug()
	{
		DesktopManager.OpenB();
		yield return null;
		
		// Turns the auto-display flag off before triggering the mail double-click. DesktopOn2 uses
		// the same four-call mail sequence.
		DesktopManager.SetRMailAutoDispFlag( false );
		DesktopManager.RMailDblClickB();
		yield return null;

		DesktopManager.RMailOperateEnableB();
		yield return null;

		DesktopManager.RMailOperateDisable();
		yield return null;

		BGMManager.Get( "U1BGMP" ).FadeOut( 120 );
		BGMManager.Get( "U1BGMF" ).BGM_FadeIn( 240 );

		WindowGeneric<int>.OpenB();
		yield return null;
		
		SystemManager.TimeWait( 60 );
		yield return null;
		
		MessageWindowManager.Speak( "SRF_TK_S04T660_0000" );
		yield return null;

		SystemManager.TimeWait( 30 );
		yield return null;
		
		// Sets the raw image alpha to zero, making it fully transparent, just before the next line
		// is spoken.
		Window3DGeneric<int>.SetRawImageColor( new Color( 1.0f , 1.0f , 1.0f , 0.0f ) );
		MessageWindowManager.Speak( "SRF_TK_S04T670_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S04T670_0010" );
		yield return null;

		SystemManager.TimeWait( 60 );
		yield return null;

		SoundPlayer.PlayOnceSE( "XA_KNOCKX3" );
		SystemManager.TimeWait( 120 );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S04T680_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S04T680_0010" );
		yield return null;

		SystemManager.TimeWait( 60 );
		yield return null;

		MessageWindowManager.Speak( "SRF_NZ_S04T690_0000" );
		yield return null;

		MessageWindowManager.Speak( "SRF_TK_S04T690_0000" );
		yield return null;

		SystemManager.TimeWait( 60 );
		yield return null;

		// Ends with one extra empty frame after the last wait.
		yield return null;
	}

	/// <summary>
	/// Speaks a fixed list of lines, one per frame, then yields one more frame. Chat2 and Chat3
	/// follow the same pattern with other line ids.
	/// </summary>
	public IEnumerator Chat1()
	{
		MessageWindowManager.Speak( "CHAT_S4_0000" );
		yield return null;
		
		MessageWindowManager.Speak( "CHAT_S4_0002" );
		yield return null;
		
		MessageWindowManager.Speak( "CHAT_S4_0005" );
		yield return null;
		
		MessageWindowManager.Speak( "CHAT_S4_0007" );
		yield return null;

		yield return null;
	}
	
	public IEnumerator Chat2()
	{
		MessageWindowManager.Speak( "CHAT_S4_0010" );
		yield return null;

		yield return null;
	}
	
	public IEnumerator Chat3()
	{
		MessageWindowManager.Speak( "CHAT_S4_0020" );
		yield return null;
		
		MessageWindowManager.Speak( "CHAT_S4_0022" );
		yield return null;
		
		MessageWindowManager.Speak( "CHAT_S4_0024" );
		yield return null;
		
		MessageWindowManager.Speak( "CHAT_S4_0026" );
		yield return null;

		yield return null;
	}

	public IEnumerator DesktopOn()
	{
		// AddCommonValue is called on every entry. When its result is 50 or more, the ACH_AKAMIMI
		// achievement is unlocked through the Steam stats singleton, passing the enum name as a
		// string.
		if( SaveLoad.AddCommonValue() >= 50 )
		{
			SteamStatsAndAchievements.Instance.UnlockAchievement( SteamStatsAndAchievements.Achievement.ACH_AKAMIMI.ToString() );
		}

		// Flag 1 overrides the value checks: when it is set, only SRF_TK_SUI_00004 is spoken.
		// Otherwise value 0 picks a branch from 1 to 8 and value 1 picks the line. If value 1
		// matches none of the listed cases, nothing is spoken and control goes straight to the
		// menu enable.
		if (FlagManager.GetFlag( 1 ))
		{
			MessageWindowManager.Speak( "SRF_TK_SUI_00004" );
			yield return null;
		}
		else if( FlagManager.GetValue( 0 ) == 1 )
		{
			if (FlagManager.GetValue(1) == 1)
			{
				MessageWindowManager.Speak( "SRF_TK_SUI_1010" );
				yield return null;
			}
		}
		else if (FlagManager.GetValue(0) == 2)
		{
			if (FlagManager.GetValue(1) == 1)
			{
				MessageWindowManager.Speak( "SRF_TK_SUI_2010" );
				yield return null;
			}
		}
		else if (FlagManager.GetValue(0) == 3)
		{
			if (FlagManager.GetValue(1) == 1)
			{
				MessageWindowManager.Speak( "SRF_TK_SUI_3010" );
				yield return null;
			}
		}
		else if (FlagManager.GetValue(0) == 4)
		{
			if (FlagManager.GetValue(1) == 1)
			{
				MessageWindowManager.Speak( "SRF_TK_SUI_4010" );
				yield return null;
			}
		}
		else if (FlagManager.GetValue(0) == 5)
		{
			if (FlagManager.GetValue(1) == 1)
			{
				MessageWindowManager.Speak( "SRF_TK_SUI_5010" );
				yield return null;
			}
		}
		else if (FlagManager.GetValue(0) == 6)
		{
			if (FlagManager.GetValue(1) == 1)
			{
				MessageWindowManager.Speak( "SRF_TK_SUI_6010" );
				yield return null;
			}
		}
		else if (FlagManager.GetValue(0) == 7)
		{
			if (FlagManager.GetValue(1) == 1)
			{
				MessageWindowManager.Speak( "SRF_TK_SUI_7010" );
				yield return null;
			}
		}
		else if (FlagManager.GetValue(0) == 8)
		{
			if (FlagManager.GetValue(1) == 1)
			{
				MessageWindowManager.Speak( "SRF_TK_SUI_8010" );
				yield return null;
			}
			else if (FlagManager.GetValue(1) == 4)
			{
				MessageWindowManager.Speak( "SRF_TK_SUI_8040" );
				yield return null;
			}
			else if (FlagManager.GetValue(1) == 5)
			{
				// The pair value 0 = 8, value 1 = 5 is the one case that hands off to
				// ScriptManager. It starts event 55, polls GetEventState each frame until it
				// returns false, then calls function 56 and exits with yield break, so this method
				// does not re-enable the menu.
				ScriptManager.EventCall( 55 );
				yield return null;
				
				while( ScriptManager.GetEventState( 55 ) )
				{
					yield return null;
				}

				ScriptManager.ExecFunc( 56 );
				yield break;
			}
			else if (FlagManager.GetValue(1) == 6)
			{
				MessageWindowManager.Speak( "SRF_TK_SUI_8040" );
				yield return null;	
			}
		}

		// Reached on every path except the event 55 branch.
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	/// <summary>
	/// Closes the window, raises the message window limit to 280 by 338, then chooses a path by
	/// flag 0 or by the pair of value 0 and value 1. Most event paths fade U1BGMP in, wait for
	/// their event to end, call a follow-up function and yield break, which skips the restore steps
	/// at the bottom. The flag 0 path, the pairs 8/1 and 8/5, and unmatched pairs fall through to
	/// those restore steps instead.
	/// </summary>
	public IEnumerator DesktopOn2()
	{
		WindowGeneric<int>.CloseB();
		yield return null;

		// This size stays in effect on paths that end in yield break, because only the
		// fall-through path calls SetSrfWinDefMaxSize.
		MessageWindowManager.SetSrfWinMaxSize( 280 , 338 );

		// When flag 0 is set, the values are not consulted. U1BGMM5 and U1BGM9 fade out while
		// U1BGMP fades in for the mail sequence, then U1BGMM5 fades back in.
		if( FlagManager.GetFlag( 0 ) == true )
		{
			BGMManager.Get( "U1BGMM5" ).FadeOut( 120 );
			BGMManager.Get( "U1BGM9" ).FadeOut( 120 );
			BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
			DesktopManager.OpenB();
			yield return null;
			
			DesktopManager.SetRMailAutoDispFlag( false );
			DesktopManager.RMailDblClickB();
			yield return null;
			
			DesktopManager.RMailOperateEnableB();
			yield return null;
			
			DesktopManager.RMailOperateDisable();
			yield return null;

			BGMManager.Get( "U1BGMP" ).FadeOut( 120 );
			BGMManager.Get( "U1BGMM5" ).BGM_FadeIn( 120 );
		}
		else
		{
			if (FlagManager.GetValue(0) == 1)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 9 );
					yield return null;
					
					while( ScriptManager.GetEventState( 9 ) )
					{
						yield return null;
					}

					ScriptManager.ExecFunc( 10 );
					yield break;
				}
			}
			else if (FlagManager.GetValue(0) == 2)
			{
				// The pair 2/1 runs two events in a row and switches music between them: U1BGMP
				// plays under event 17, U1BGMM5 under event 18, then function 19 is called.
				if (FlagManager.GetValue(1) == 1)
				{
					BGMManager.Get( "U1BGMM5" ).FadeOut( 120 );
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 17 );
					yield return null;

					while( ScriptManager.GetEventState( 17 ) )
					{
						yield return null;
					}

					BGMManager.Get( "U1BGMP" ).FadeOut( 120 );
					BGMManager.Get( "U1BGMM5" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 18 );
					yield return null;

					while( ScriptManager.GetEventState( 18 ) )
					{
						yield return null;
					}

					ScriptManager.ExecFunc( 19 );
					yield break;
				}
			}
			else if (FlagManager.GetValue(0) == 3)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					BGMManager.Get( "U1BGMM5" ).FadeOut( 120 );
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 23 );
					yield return null;
					
					while( ScriptManager.GetEventState( 23 ) )
					{
						yield return null;
					}

					ScriptManager.ExecFunc( 24 );
					yield break;
				}
			}
			else if (FlagManager.GetValue(0) == 4)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					BGMManager.Get( "U1BGMM5" ).FadeOut( 120 );
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 28 );
					yield return null;
					
					while( ScriptManager.GetEventState( 28 ) )
					{
						yield return null;
					}

					ScriptManager.ExecFunc( 29 );
					yield break;
				}
			}
			else if (FlagManager.GetValue(0) == 5)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					BGMManager.Get( "U1BGMM5" ).FadeOut( 120 );
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 31 );
					yield return null;
					
					while( ScriptManager.GetEventState( 31 ) )
					{
						yield return null;
					}

					ScriptManager.ExecFunc( 32 );
					yield break;
				}
				else if (FlagManager.GetValue(1) == 3)
				{
					BGMManager.Get( "U1BGM5" ).FadeOut( 120 );
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 35 );
					yield return null;
					
					while( ScriptManager.GetEventState( 35 ) )
					{
						yield return null;
					}

					ScriptManager.ExecFunc( 36 );
					yield break;
				}
			}
			else if (FlagManager.GetValue(0) == 6)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					BGMManager.Get( "U1BGMM5" ).FadeOut( 120 );
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 38 );
					yield return null;
					
					while( ScriptManager.GetEventState( 38 ) )
					{
						yield return null;
					}

					ScriptManager.ExecFunc( 39 );
					yield break;
				}
			}
			else if (FlagManager.GetValue(0) == 7)
			{
				if (FlagManager.GetValue(1) == 1)
				{
					BGMManager.Get( "U1BGMM5" ).FadeOut( 120 );
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 41 );
					yield return null;
					
					while( ScriptManager.GetEventState( 41 ) )
					{
						yield return null;
					}

					ScriptManager.ExecFunc( 42 );
					yield break;
				}
			}
			else if (FlagManager.GetValue(0) == 8)
			{
				// Unlike the other event branches, event 46 is not followed by ExecFunc or yield
				// break. After the event ends, the method continues to the restore steps at the
				// bottom.
				if (FlagManager.GetValue(1) == 1)
				{
					BGMManager.Get( "U1BGMM5" ).FadeOut( 120 );
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 46 );
					yield return null;
					
					while( ScriptManager.GetEventState( 46 ) )
					{
						yield return null;
					}
				}
				else if (FlagManager.GetValue( 1 ) == 4)
				{
					BGMManager.Get( "U1BGM5" ).FadeOut( 120 );
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 52 );
					yield return null;
					
					while( ScriptManager.GetEventState( 52 ) )
					{
						yield return null;
					}

					ScriptManager.ExecFunc( 53 );
					yield break;
				}
				else if( FlagManager.GetValue( 1 ) == 5 )
				{
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					DesktopManager.OpenB();
					yield return null;
					
					DesktopManager.SetRMailAutoDispFlag( false );
					DesktopManager.RMailDblClickB();
					yield return null;
					
					DesktopManager.RMailOperateEnableB();
					yield return null;
					
					DesktopManager.RMailOperateDisable();
					yield return null;
					
					BGMManager.Get( "U1BGMP" ).FadeOut( 120 );
				}
				else if( FlagManager.GetValue( 1 ) == 6 )
				{
					BGMManager.Get( "U1BGMP" ).BGM_FadeIn( 120 );
					ScriptManager.EventCall( 58 );
					yield return null;
					
					while( ScriptManager.GetEventState( 58 ) )
					{
						yield return null;
					}

					ScriptManager.ExecFunc( 59 );
					yield break;
				}
			}
		}

		// Restores the default message window size, reopens the window closed at the start and
		// re-enables the menu, in that order.
		MessageWindowManager.SetSrfWinDefMaxSize();
		WindowGeneric<int>.OpenB();
		yield return null;
		
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}
}
