/*
 * Sets up the chapter and manages a voice window and a video. Start initializes the chapter, sets
 * flag 11 to 0 and fires event 2. Begin001 creates and positions "VS_HAN_VOICE" when flag 9 is
 * nonzero. Finish001 closes that window and, under the same flag, restores its settings and
 * destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;
using SilverVideo;

public partial class ParScript : MonoBehaviour,ISilverChapter
{
	// Use this for initialization
	IEnumerator Start ()
	{
	    ChapterInit();
	    //ゲーム終了
	    FlagManager.SetValue( 11, 0 );
	    // The event fires after flag 11 is written, so its handlers read the 0.
	    ScriptManager.EventCall( 2 );
	    yield return null;
	}

    static IEnumerator Finish001()
    {
        VisualSceneManager.CloseB( "VS_HAN_VOICE" );
        yield return null;
        // This tests the same flag 9 that gates creation in Begin001.
        if( FlagManager.GetValue( 9 ) != 0 )
        {
            /*機械音声*/
            VisualSceneManager.SetFXPos( "VS_HAN_VOICE", FilmWindowBase.FX_POS.FX_AUTO );
            // This reverses the WINDOW_ALLOC_DISABLE set in Begin001 before the window is
            // destroyed.
            VisualSceneManager.SetAllocMode( "VS_HAN_VOICE", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE );
            VisualSceneManager.Destroy( "VS_HAN_VOICE" );
        }
        yield return null;
    }
    static IEnumerator Begin001()
    {
        if( FlagManager.GetValue( 9 ) != 0 )
        {
            VisualSceneManager.Create( "VS_HAN_VOICE" );
            VisualSceneManager.SetAllocMode( "VS_HAN_VOICE", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE ); 
            VisualSceneManager.SetXY( "VS_HAN_VOICE", 108, 120 );
            VisualSceneManager.SetFXPos( "VS_HAN_VOICE", FilmWindowBase.FX_POS.FX_NONE );
            /*機械音声*/
        }
        yield return null;
    }
    static IEnumerator _RemnantVideo()
    {
        Video.Open();
        yield return null;
        // Open, play and close each run on a separate frame because of the yields between them.
        Video.PlayB();
        yield return null;
        Video.CloseB();
        yield return null;
    }
}
