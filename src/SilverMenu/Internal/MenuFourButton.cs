/*
 * Base class for the four-direction menus. Awake collects the serialized buttons in the fixed
 * order up, right, down, left before the base Awake runs, so indices 0 to 3 follow that order.
 * EnumToIndex keeps the last decimal digit of an id, so 12 gives 2, while GetButton(MenuButtonId)
 * uses the raw value as the index.
 */
namespace SilverMenu.Internal
{
	using UnityEngine;

	public abstract class MenuFourButton : MenuBox
	{
		[SerializeField]
		MenuButtonKey up;

		[SerializeField]
		MenuButtonKey right;

		[SerializeField]
		MenuButtonKey down;

		[SerializeField]
		MenuButtonKey left;

		MenuButtonKey[] buttons;

		protected override MenuButtonKey[] Buttons
		{
			get
			{
				return buttons;
			}
		}

		protected override void Awake()
		{
			buttons = new MenuButtonKey[] { up,right,down,left };

			base.Awake();
		}
	
		protected void Block(MenuButtonId btnId, bool value)
		{
			if (value)
			{
				buttons[EnumToIndex(btnId)].BlockSet(this);
			}
			else
			{
				buttons[EnumToIndex(btnId)].BlockRemove(this);
			}
		}

		protected MenuButtonKey GetButton(MenuButtonId btnId)
		{
			return buttons[(int)btnId];
		}

		protected int EnumToIndex(MenuButtonId id)
		{
			return (int)id % 10;
		}

		protected MenuButtonKey GetButton(int dirIndex)
		{
			return buttons[dirIndex];
		}
	}
}
