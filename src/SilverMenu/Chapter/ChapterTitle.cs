/*
 * Fades a UI text label in and out by animating its alpha with coroutines. SetText shows new text
 * with a fade-in. ChangeTo fades the current text out, then swaps the text and fades it back in.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace SilverMenu.Chapter
{
	public class ChapterTitle : Common.MonoCached
	{
		[SerializeField]
		private Text	txt;
		
		public void SetText ( string text )
		{
			// Stops running fades first so two coroutines don't fight over the alpha.
			StopAllCoroutines();
			
			txt.text	=	text;
			
			StartCoroutine( LerpAlpha(0, 1, () => {} ) );
		}
		
		public void ChangeTo ( string text )
		{
			StopAllCoroutines();

			StartCoroutine( LerpAlpha(txt.color.a, 0, () =>
			                                            {
				                                            txt.text	=	text;
				
				                                            StartCoroutine( LerpAlpha(0, 1, () => {} ) );
			                                            } ) );
		}
		
		private void SetAlpha ( float value )
		{
			Color c		=	txt.color;
			c.a			=	value;
			txt.color	=	c;
		}
		
		
		private IEnumerator LerpAlpha ( float from, float to, System.Action callback )
		{
			// A step of deltaTime*10 makes a fade last about a tenth of a second; at 60 fps, a
			// rises about 0.167 per frame, so roughly six frames.
			for ( float a = 0; a < 1f; a += Time.deltaTime*10f )
			{
				SetAlpha( Mathf.Lerp(from, to, a) );
				
				yield return null;
			}
			
			// Snaps to the exact target because the loop exits before a reaches 1.
			SetAlpha( to );
			callback();
		}
	}
}
