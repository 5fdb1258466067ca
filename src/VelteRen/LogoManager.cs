/*
 * Shows each logo in logoArray in turn, passing the same showLogo callback so each logo's finish
 * starts the next. After the last logo it fades out and loads the title scene. Any key skips the
 * rest of the sequence.
 */
using UnityEngine;
using UnitySceneManagement = UnityEngine.SceneManagement;

namespace VelteRen
{
	public class LogoManager : MonoBehaviour
	{
		[SerializeField]
		private Logo[]	logoArray;
		
		/// <summary>
		/// Set when the sequence ends or is skipped, so a key press after the last logo doesn't
		/// start a second fade and load.
		/// </summary>
		private bool	skipFlag;
		
		
		
		void Awake ()
		{
			SilverSettings.ApplyCurrentSettings();
		}
		
		void Start ()
		{
			int	logoIndex	=	0;
			
			// Declared null first so the lambda can refer to itself.
			System.Action	showLogo	=	null;
			
			showLogo	=	()=>
			                {
				                if ( logoIndex < logoArray.Length )
				                {
					                logoArray[logoIndex].Show( showLogo );
					
					                // logoIndex is captured by the lambda, so each call sees the
					                // count left by the previous one.
					                logoIndex++;
				                }
				                else
				                {
					                skipFlag	=	true;
					
					                SilverMenu.FullscreenFade.FadeOut( ()=>
					                {
					                UnitySceneManagement.SceneManager.LoadScene("Title");
					                } );
				                }
			                };
			
			
			SilverMenu.FullscreenFade.FadeIn( ()=>
			                                  {
			} );
			showLogo();
		}
		
		void Update ()
		{
			if ( !skipFlag && Input.anyKeyDown )
			{
				skipFlag	=	true;
				
				// Stopping every logo's coroutines keeps a running logo from calling showLogo
				// again.
				for ( int a = 0; a < logoArray.Length; a++ )
					logoArray[a].StopAllCoroutines();
				
				SilverMenu.FullscreenFade.FadeOut( ()=>
				                                   {
					                                   UnitySceneManagement.SceneManager.LoadScene("Title");
				                                   } );
				
				// Disabling stops Update from running after the skip.
				enabled	=	false;
			}
		}
	}
}
