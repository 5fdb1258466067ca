/*
 * Plays a two-sided curtain animation on a UI element, in either a closing or an opening
 * direction, while blocking script progress through ScriptManager. Each public entry point resets
 * state and starts a driver coroutine, which takes the block and runs one sweep coroutine per
 * side. Each sweep moves a gradation and a moving line across 2816 units in OPCL_TIME and starts a
 * fade on each fade line the moving line passes. The sweeps share the fade counter drawNum and set
 * their end flags only after every fade on both sides has finished. The driver then releases the
 * block.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;
using Common;

public class Curtain : MonoBehaviour {
	//-- parameter ----
	private const float OPCL_TIME = 1.5f;

	//-- value ----
	[SerializeField]
	private RectTransform GradationL;
	[SerializeField]
	private RectTransform GradationR;
	[SerializeField]
	private RectTransform MoveLineL;
	[SerializeField]
	private RectTransform MoveLineR;
	[SerializeField]
	private GameObject LineContainerL;
	[SerializeField]
	private GameObject LineContainerR;
	[SerializeField]
	private Image[] FadeLinesL;
	[SerializeField]
	private Image[] FadeLinesR;

	//-- property ----
	private bool isEndL;
	private bool isEndR;
	//-- field ----
	private int drawNum;
	/// <summary>
	/// Releases the ScriptManager block taken by the current run; null when no block is held.
	/// </summary>
	private System.Action releaseBlock;

	//-- cache ----
	private RectTransform curtainRect;

	//-- Awake ----
	void Awake()
	{
		curtainRect = GetComponent<RectTransform>();
		// Starts hidden; only the open sequence hides it again after finishing.
		gameObject.SetActive( false );
	}

	//-- Update ----
	void Update()
	{
	}

	//-- public ----
	public void CurtainClose()
	{
		foreach( Image image in LineContainerL.GetComponentsInChildren<Image>() )
		{
			image.color = FilmWindowManager.GetLockonCursorColor();
		}
		foreach( Image image in LineContainerR.GetComponentsInChildren<Image>() )
		{
			image.color = FilmWindowManager.GetLockonCursorColor();
		}
		// Fade lines start fully transparent; FadeOutLine later drives their alpha from 1 down to
		// 0.
		for( int i = 0; i < FadeLinesL.Length; ++i )
		{
			FadeLinesL[i].color = new Color( FadeLinesL[i].color.r, FadeLinesL[i].color.g, FadeLinesL[i].color.b, 0 );
		}
		for( int i = 0; i < FadeLinesR.Length; ++i )
		{
			FadeLinesR[i].color = new Color( FadeLinesR[i].color.r, FadeLinesR[i].color.g, FadeLinesR[i].color.b, 0 );
		}

		gameObject.SetActive( true );
		// Stopping a previous run can abort fades mid-way, so drawNum is reset to keep the new run
		// from waiting forever. The stopped run's block is released here because its own
		// ReleaseBlock call will never be reached.
		StopAllCoroutines();
		drawNum = 0;
		ReleaseBlock();
		// Closing uses the unrotated, full-width layout; CurtainOpen rotates by 90 degrees and
		// scales x to 0.66 instead.
		curtainRect.rotation = Quaternion.Euler( 0, 0, 0 );
		curtainRect.localScale = new Vector3( 1, 1, 1 );
		StartCoroutine( _CurtainClose() );
	}

	public void CurtainOpen()
	{
		gameObject.SetActive( true );
		StopAllCoroutines();
		drawNum = 0;
		ReleaseBlock();
		curtainRect.rotation = Quaternion.Euler( 0, 0, 90 );
		curtainRect.localScale = new Vector3( 0.66f, 1, 1 );
		StartCoroutine( _CurtainOpen() );
	}

	//-- private ----
	// カーテンクローズ
	IEnumerator _CurtainClose()
	{
		// The release closure keeps this block's handle, so ReleaseBlock undoes exactly the block
		// taken here.
		var bm = ScriptManager.SetBlock( true );
		releaseBlock = () => ScriptManager.SetBlock( false, bm );
		isEndL = false;
		isEndR = false;
		StartCoroutine( CloseL() );
		StartCoroutine( CloseR() );
		while( ( !isEndL ) || ( !isEndR ) )
		{
			yield return null;
		}
		ReleaseBlock();
	}

	private void ReleaseBlock()
	{
		if( releaseBlock != null )
		{
			// The field is cleared before invoking, so the block is released only once even if
			// ReleaseBlock is reached again.
			var release = releaseBlock;
			releaseBlock = null;
			release();
		}
	}

	// カーテンオープン
	IEnumerator _CurtainOpen()
	{
		var bm = ScriptManager.SetBlock( true );
		releaseBlock = () => ScriptManager.SetBlock( false, bm );
		isEndL = false;
		isEndR = false;
		StartCoroutine( OpenL() );
		StartCoroutine( OpenR() );
		while( ( !isEndL ) || ( !isEndR ) )
		{
			yield return null;
		}
		ReleaseBlock();
		// Only the open sequence hides the curtain at the end; a closed curtain stays visible.
		gameObject.SetActive( false );
	}

	// カーテンクローズ左
	IEnumerator CloseL()
	{
		bool[] lines = new bool[FadeLinesL.Length];
		float time = 0;
		float endTime = OPCL_TIME;
		while( time < endTime )
		{
			// Linear sweep from x 0 to 2816; at time 0.75 of 1.5 both elements sit at 1408.
			GradationL.anchoredPosition = new Vector2( 2816 * time / endTime, GradationL.anchoredPosition.y );
			MoveLineL.anchoredPosition = new Vector2( 2816 * time / endTime, MoveLineL.anchoredPosition.y );
			for( var i = 0; i < FadeLinesL.Length; ++i )
			{
				// Marks lines already started, so each line fades at most once per sweep.
				if( lines[i] )
				{
					continue;
				}
				Vector2 pos = MoveLineL.anchoredPosition;
				// A fade starts once the moving line's trailing edge (its x minus its width)
				// passes the fade line's x.
				if( pos .x - MoveLineL.sizeDelta .x >
					FadeLinesL[i].GetComponent<RectTransform>().anchoredPosition.x )
				{
					lines[i] = true;
					StartCoroutine( FadeOutLine( FadeLinesL[i] ) );
				}
			}
			// Time advances after drawing, so the loop can stop short of 2816; the snap below sets
			// the exact end position.
			time += Time.deltaTime;
			yield return null;
		}
		GradationL.anchoredPosition = new Vector2( 2816, GradationL.anchoredPosition.y );
		MoveLineL.anchoredPosition = new Vector2( 2816, MoveLineL.anchoredPosition.y );
		// Waits for fades from both sides, because drawNum is shared.
		while( drawNum > 0 )
		{
			yield return null;
		}
		isEndL = true;
	}
	// カーテンクローズ右
	IEnumerator CloseR()
	{
		bool[] lines = new bool[FadeLinesR.Length];
		float time = 0;
		float endTime = OPCL_TIME;
		while( time < endTime )
		{
			// Mirror of the left sweep, running from 0 down to -2816.
			GradationR.anchoredPosition = new Vector2( -2816 * time / endTime, GradationR.anchoredPosition.y );
			MoveLineR.anchoredPosition = new Vector2( -2816 * time / endTime, MoveLineR.anchoredPosition.y );
			for( var i = 0; i < FadeLinesR.Length; ++i )
			{
				if( lines[i] )
				{
					continue;
				}
				// Distances are measured from the right end. For example, a line at x 2000 starts
				// fading once the moving line's x minus its width drops below -816.
				if( -1 * ( MoveLineR.anchoredPosition .x - MoveLineR.sizeDelta .x ) >
					( 2816 - FadeLinesR[i].GetComponent<RectTransform>().anchoredPosition.x ) )
				{
					lines[i] = true;
					StartCoroutine( FadeOutLine( FadeLinesR[i] ) );
				}
			}
			time += Time.deltaTime;
			yield return null;
		}
		GradationR.anchoredPosition = new Vector2( -2816, GradationR.anchoredPosition.y );
		MoveLineR.anchoredPosition = new Vector2( -2816, MoveLineR.anchoredPosition.y );
		while( drawNum > 0 )
		{
			yield return null;
		}
		isEndR = true;
	}

	// カーテンオープン左
	IEnumerator OpenL()
	{
		bool[] lines = new bool[FadeLinesL.Length];
		float time = 0;
		float endTime = OPCL_TIME;
		while( time < endTime )
		{
			// Reverse sweep, from 2816 back to 0.
			GradationL.anchoredPosition = new Vector2( 2816 - ( 2816 * time / endTime ), GradationL.anchoredPosition.y );
			MoveLineL.anchoredPosition = new Vector2( 2816 - ( 2816 * time / endTime ), MoveLineL.anchoredPosition.y );
			for( var i = 0; i < FadeLinesL.Length; ++i )
			{
				if( lines[i] )
				{
					continue;
				}
				Vector2 pos = MoveLineL.anchoredPosition;
				// The comparison is reversed, so the fade starts once the trailing edge moves back
				// below the line's x.
				if( pos .x - MoveLineL.sizeDelta .x <
					FadeLinesL[i].GetComponent<RectTransform>().anchoredPosition.x )
				{
					lines[i] = true;
					StartCoroutine( FadeOutLine( FadeLinesL[i] ) );
				}
			}
			time += Time.deltaTime;
			yield return null;
		}
		GradationL.anchoredPosition = new Vector2( 0, GradationL.anchoredPosition.y );
		MoveLineL.anchoredPosition = new Vector2( 0, MoveLineL.anchoredPosition.y );
		while( drawNum > 0 )
		{
			yield return null;
		}
		isEndL = true;
	}
	// カーテンオープン右
	IEnumerator OpenR()
	{
		bool[] lines = new bool[FadeLinesR.Length];
		float time = 0;
		float endTime = OPCL_TIME;
		while( time < endTime )
		{
			// Reverse sweep, from -2816 back to 0.
			GradationR.anchoredPosition = new Vector2( -2816 + ( 2816 * time / endTime ), GradationR.anchoredPosition.y );
			MoveLineR.anchoredPosition = new Vector2( -2816 + ( 2816 * time / endTime ), MoveLineR.anchoredPosition.y );
			for( var i = 0; i < FadeLinesR.Length; ++i )
			{
				if( lines[i] )
				{
					continue;
				}
				// Reversed form of the right-side test used when closing.
				if( -1 * ( MoveLineR.anchoredPosition .x - MoveLineR.sizeDelta .x ) <
					( 2816 - FadeLinesR[i].GetComponent<RectTransform>().anchoredPosition.x ) )
				{
					lines[i] = true;
					StartCoroutine( FadeOutLine( FadeLinesR[i] ) );
				}
			}
			time += Time.deltaTime;
			yield return null;
		}
		GradationR.anchoredPosition = new Vector2( 0, GradationR.anchoredPosition.y );
		MoveLineR.anchoredPosition = new Vector2( 0, MoveLineR.anchoredPosition.y );
		while( drawNum > 0 )
		{
			yield return null;
		}
		isEndR = true;
	}

	IEnumerator FadeOutLine( Image line )
	{
		line.gameObject.SetActive( true );
		drawNum++;
		float time = 0;
		float endTime = 0.5f;
		while( time < endTime )
		{
			// Alpha falls linearly over 0.5 seconds; yielding before the time step keeps the first
			// frame at full alpha.
			line.color = new Color( line.color.r, line.color.g, line.color.b, 1 - time / endTime );
			yield return null;
			time += Time.deltaTime;
		}
		// The loop can end with alpha slightly above 0, so zero is forced before the line is
		// deactivated.
		line.color = new Color( line.color.r, line.color.g, line.color.b, 0 );
		line.gameObject.SetActive( false );
		// Decrementing lets the waiting sweeps finish once every fade is done.
		drawNum--;
	}
}
