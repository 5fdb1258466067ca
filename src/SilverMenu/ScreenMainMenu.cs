/*
 * Main menu with new game, load, settings and exit buttons. Start builds the button list, focuses
 * the first button, fades the screen in and applies stored settings. Settings and load hide the
 * menu and reopen it on the same button when their screen closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnitySceneManagement = UnityEngine.SceneManagement;

namespace SilverMenu
{
	public class ScreenMainMenu : SilverMenu.Internal.ScreenButtonMenuList<MenuButtonSimple>
	{
		[SerializeField]
		private MenuButtonSimple		newGame;

		[SerializeField]
		private MenuButtonSimple		load;

		[SerializeField]
		private MenuButtonSimple		settings;

		[SerializeField]
		private MenuButtonSimple		exit;

		
		protected override void Awake ()
		{
			base.Awake();
			
			newGame.onExecuteEvent		=	OnNewGame;
			load.onExecuteEvent			=	OnLoad;
			settings.onExecuteEvent		=	OnSettings;
			exit.onExecuteEvent			=	OnExit;
		}
		
		void Start ()
		{
			// With false, the load button is included in the list.
			StartMenu ( false );
		}
		
		private void StartMenu ( bool firstTime )
		{
			List<MenuButtonSimple>	list	=	new List<MenuButtonSimple>();
			
			list.Add( newGame );
			
			if ( !firstTime )
				list.Add( load );
			else
				load.HideSet( true );
			
			list.Add( settings );
			list.Add( exit );
			
			// Unblocks all current buttons, undoing the block set by OnNewGame.
			SetBlockAll( false );
			
			SetButtonList( list );
			
			SetFocusOn( 0 );
			
			
			FullscreenFade.FadeIn( ()=>
			                      {
				
			} );
			
			SilverSettings.ApplyCurrentSettings();
		}
		
		private void OnNewGame ()
		{
			// Blocking the buttons stops further presses during the fade.
			SetBlockAll( true );
			
			// Progress is reset before the language scene loads.
			SilverUser.UserPregress.Reset();
			
			FullscreenFade.FadeOut( ()=> { ScreenLanguage.LoadScene(); } );
		}
		
		private void OnExit ()
		{
			Application.Quit();
		}
		
		private void Visible ( bool value )
		{
			gameObject.SetActive( value );
			
			if ( value )
			{
				// Read before Reset, which sets focusBtn to null.
				int	index	=	btnList.IndexOf(focusBtn);
				
				Reset();
				
				SetFocusOn( index );
			}
		}
		
		private void OnSettings ()
		{
			Visible(false);
			
			Settings.ScreenSettings.Open( ()=> { Visible(true); } );
		}
		
		private void OnLoad ()
		{
			Visible(false);
			
			ScreenSaveLoad.OpenLoad( ()=> { Visible(true); } );
		}
		
		
		
		public static void LoadScene ()
		{
			UnitySceneManagement.SceneManager.LoadSceneAsync( "MainMenu", UnitySceneManagement.LoadSceneMode.Single );
		}
	}
}
