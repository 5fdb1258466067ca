/*
 * Adds key-driven cursor movement to ScreenButtonMenu. Update reads two input ids and moves focus
 * one step through the list, by default wrapping from the first button to the last and back.
 * Subclasses can change the wrap targets or how a move is applied by overriding the virtual hooks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SilverMenu.Internal
{
	public abstract class ScreenButtonMenuList <T> : ScreenButtonMenu <T> where T : MenuButton<T>
	{
		protected string				keyDecrease;
		
		protected string				keyIncrease;

		protected override void Awake ()
		{
			base.Awake();
			
			SetKeyId( MenuButtonId.up, MenuButtonId.down );
		}

		protected void SetKeyId ( MenuButtonId increase, MenuButtonId decrease )
		{
			// keyDecrease gets the first argument and keyIncrease the second, so with the Awake
			// defaults the up id moves toward index 0 and down moves toward the end.
			this.keyDecrease	=	increase.ToString();
			this.keyIncrease	=	decrease.ToString();
		}
		
		public override void SetButtonList ( List<T> nextActiveButtonList )
		{
			focusBtn			=	null;
			
			// Old buttons are hidden with this menu as owner before the swap; afterwards each new
			// button's hide from this menu is lifted and its state reset.
			for ( int a = 0, aN = btnList.Count; a < aN; a++ )
				btnList[a].HideSet( this );
			
			base.SetButtonList( nextActiveButtonList );
			
			for ( int a = 0, aN = btnList.Count; a < aN; a++ )
			{
				btnList[a].HideRemove( this );
				btnList[a].Reset();
			}
		}

		public void BlockAll ( bool value )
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

		protected override void Update ()
		{
			if ( focusBtn != null )
			{
				int	moveIndex	=	0;
				
				// Only one step per frame; decrease wins if both keys go down together.
				if ( SilverInput.GetButtonDown(keyDecrease) )
				{
					moveIndex--;
				}
				else if ( SilverInput.GetButtonDown(keyIncrease) )
				{
					moveIndex++;
				}
				
				if ( moveIndex != 0 )
				{
					MoveCursor( moveIndex );
				}
			}

			base.Update ();
		}
		
		protected void MoveCursor ( int offset )
		{
			int	index	=	btnList.IndexOf(focusBtn);

			// Does nothing when focusBtn is no longer in the list.
			if ( index < 0 ) return;
			
			index	+=	offset;
			
			// With 4 buttons, moving up from index 0 gives -1 and lands on 3; moving down from 3
			// gives 4 and lands on 0.
			if ( index < 0 )
				OnIndexMoveToKeyInput( OnIndexWentNegative() );
			else if ( index >= btnList.Count )
				OnIndexMoveToKeyInput( OnIndexWentOverMax() );
			else
				OnIndexMoveToKeyInput( index );
		}
		
		protected virtual int OnIndexWentNegative ()
		{
			return btnList.Count-1;
		}
		
		protected virtual int OnIndexWentOverMax ()
		{
			return 0;
		}

		protected virtual void OnIndexMoveToKeyInput ( int index )
		{
			OnIndexMoveTo( index );
		}

		protected virtual void OnIndexMoveTo ( int index )
		{
			T	btn		=	btnList[index];

			btn.Focus( true );
		}
	}
}
