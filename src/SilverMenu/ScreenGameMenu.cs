/*
 * In-game pause menu, kept as a static single instance that moves itself under the canvas and
 * starts hidden. OpenSave or OpenLoad shows it with the back, save, settings and chapter-select
 * buttons, pauses game time and turns off 3D window rendering. Close turns rendering back on, runs
 * the caller's callback and unpauses. Sub-screens hide this menu and reopen it through
 * Visible(true), which restores focus to the same button index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnitySceneManagement = UnityEngine.SceneManagement;
using SilverMenu.Internal;
using SolneVik;

namespace SilverMenu
{
	public class ScreenGameMenu : ScreenButtonMenuList<MenuButtonSimple>
	{
		private enum Mode
		{
			Save,
			Load
		}
		
		/// <summary>
		/// Set in Awake and cleared in OnDestroy; the static open methods need a live instance.
		/// </summary>
		private static ScreenGameMenu	Instance;
		
		[SerializeField]
		private MenuButtonSimple		back;
		
		[SerializeField]
		private MenuButtonSimple		save;

		[SerializeField]
		private MenuButtonSimple		settings;

		[SerializeField]
		private MenuButtonSimple		cahpterSelect;
		
		private System.Action			onClose;
		
		
		
		protected override void Awake ()
		{
			base.Awake();
			
			Instance				=	this;
			
			save.onExecuteEvent		=	OnSave;
			cahpterSelect.onExecuteEvent = OnChapterSelect;
			back.onExecuteEvent			=	OnBack;
			settings.onExecuteEvent		=	OnSettings;
		}
		
		void Start ()
		{
			cRectTransform.SetParent( CanvasScript.Transform, false );
			cRectTransform.anchoredPosition	=	Vector2.zero;
			cRectTransform.sizeDelta		=	Vector2.zero;
			
			// Stays hidden until OpenSave or OpenLoad is called.
			gameObject.SetActive( false );
		}
		
		public static void OpenSave ( System.Action onClose )
		{
			Instance.Open( Mode.Save, onClose );
		}
		
		public static void OpenLoad ( System.Action onClose )
		{
			Instance.Open( Mode.Load, onClose );
		}
		
		private void Open ( Mode mode, System.Action onClose )
		{
			Window3DGeneric<int>.RenderActive( false );
			
			gameObject.SetActive( true );
			
			this.onClose		=	onClose;
			
			SetButtonList
			(
			new List<MenuButtonSimple>()
			{
			 back,
			 save,
			 settings,
			 cahpterSelect
			}
			);

			// The pause is keyed by this menu; Close and OnDestroy unpause with the same key.
			SilverTime.Pause( this );
			
			// Focus starts on back, the first button in the list.
			SetFocusOn( 0 );
		}

		private void OnSave ()
		{
			Visible(false);
			
			ScreenSaveLoad.OpenSave( ()=> { Visible(true); } );
		}
		
		private void OnLoad ()
		{
			Visible(false);
			
			ScreenSaveLoad.OpenLoad( ()=> { Visible(true); } );
		}
		
		private void OnBack ()
		{
			// Hidden before Close so the callback runs with the menu already gone.
			gameObject.SetActive(false);

			Close();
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



		protected override void Update ()
		{
			base.Update();
			
			// The back input closes the menu from any button, after base.Update has handled cursor
			// keys and submit.
			if ( SilverInput.GetButtonDown(SilverMenu.Internal.MenuButtonId.movemenuback.ToString()) )
			{
				OnBack();
			}
		}
		#region
		private void OnChapterSelect ()
		{
			// Buttons are blocked and Update is disabled while the confirmation dialog is up, so
			// no input reaches this menu; a No answer restores both.
			BlockAll(true);
			
			enabled	=	false;
			
			
			ScreenYesNo.Show( "¿Estás seguro?",
			                 ( result ) =>
			                 {
				                 if ( result )
				                 {
                          // Yes fades the screen out and then loads through the chapter manager,
                          // leaving the menu blocked.
                          FullscreenFade.FadeOut( () => {	SilverChapter.ChapterManager.Load(); } );
				                 }
				                 else
				                 {
					                 enabled	=	true;
					
					                 BlockAll(false);
				                 }
			                 },
			                 ScreenYesNo.Mode.Warrning,false);
		}
		#endregion
		private void Close ()
		{
			Window3DGeneric<int>.RenderActive( true );

			if ( onClose != null )
			{
				onClose();
			}

			SilverTime.UnPause( this );
		}

		void OnDestroy ()
		{
			Instance		=	null;

			// Releases the pause held under this menu's key if it is destroyed while open.
			SilverTime.UnPause( this );
		}
	}
}
