/*
 * Base class for a menu of buttons of type T. It subscribes to each button's onButtonEvent and
 * tracks which button has focus. It plays sounds on focus change and on execute, and each frame it
 * executes the focused button when the submit key goes down. SetFocusOn only asks a button to
 * focus; focusBtn changes when that button raises InFocus back through OnButtonEvent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SilverMenu.Internal
{
	public abstract class ScreenButtonMenu <T> : Common.MonoRectCached where T : MenuButton<T>
	{
		protected T							focusBtn;
		
		protected List<T>					btnList				=	new List<T>();

		protected string						soundFocus			=	"SE_CONTSTOP";

		protected string						soundExecute		=	"SE_CONTSELECT";

		public virtual void SetButtonList ( List<T> nextBtnList )
		{
			// Unsubscribes the old list before swapping so old buttons stop driving this menu.
			for ( int a = 0, aN = btnList.Count; a < aN; a++ )
				btnList[a].onButtonEvent.RemoveListener( OnButtonEvent );
			
			btnList	=	nextBtnList;
			
			for ( int a = 0, aN = nextBtnList.Count; a < aN; a++ )
				nextBtnList[a].onButtonEvent.AddListener( OnButtonEvent );
			
			Reset();
		}

		public void AddButton ( T btn )
		{
			// Remove then Add keeps a button from appearing twice; RemoveAllListeners also drops
			// any other subscribers on that button.
			btnList.Remove( btn );
			btn.onButtonEvent.RemoveAllListeners();
			
			btn.onButtonEvent.AddListener( OnButtonEvent );
			
			btnList.Add( btn );
		}

		public void RemoveButton ( T btn )
		{
			int	index	=	btnList.IndexOf(btn);

			btnList.Remove( btn );
			btn.onButtonEvent.RemoveAllListeners();
			
			if ( btn == focusBtn && btnList.Count > 0 )
			{
				// Focuses the button that slid into the removed one's slot, or the last one if it
				// was at the end; removing index 2 of 3 leaves 2 buttons and focuses index 1.
				SetFocusOn( Mathf.Max(0, Mathf.Min(btnList.Count-1, index)) );
			}
			else if ( btn == focusBtn )
			{
				focusBtn	=	null;
			}
		}

		public int GetFocusIndex ()
		{
			if ( focusBtn )
				return btnList.IndexOf(focusBtn);
			
			return -1;
		}
		
		
		
		protected virtual void OnButtonEvent ( ButtonEventType btnEvent, T btn )
		{
			switch ( btnEvent )
			{
			case ButtonEventType.Execute :
				
                    if ( soundExecute != null )
	                    SoundPlayer.PlayOnceSE(soundExecute, 1f, 1f);
				
				break;

			case ButtonEventType.InFocus :
				
				if ( focusBtn != null )
				{
					if ( btn != focusBtn )
					{
						if ( soundFocus != null )
                            SoundPlayer.PlayOnceSE (soundFocus, 1f, 1f);

						// The old button is unfocused and unhighlighted before the new one is
						// highlighted.
						focusBtn.Focus (false);
						focusBtn.SetVisualFocus (false);

						btn.SetVisualFocus (true);
					}
				}
				else
				{

					btn.SetVisualFocus (true);
				}

				focusBtn			=	btn;
				
				break;
			
			case ButtonEventType.OutFocus :
				
				break;
			}
		}

		public virtual void SetFocusOn ( int activeButtonIndex )
		{
			// Throws for an index outside the list, including -1.
			T	btn	=	btnList[activeButtonIndex];
			
			btn.Focus( true );
		}

		protected virtual void Update ()
		{
			if ( focusBtn != null && SilverInput.GetButtonDown("SubmitKeyOnly") )
			{
				OnExecuteButton();
			}
		}

		protected virtual void OnExecuteButton ()
		{
			focusBtn.Execute();
		}

		public virtual void Reset ()
		{
			for ( int a = 0, aN = btnList.Count; a < aN; a++ )
				btnList[a].Reset();
			// With focus cleared, the next InFocus event counts as a first focus and plays no
			// focus sound.
			focusBtn	=	null;
		}

		protected void SetBlockAll ( bool value )
		{
			for ( int a = 0, aN = btnList.Count; a < aN; a++ )
			{
				if ( value )
				{
					btnList[a].BlockSet( this );
				}
				else
				{
					btnList[a].BlockRemove( this );
				}
			}
		}
	}
}
