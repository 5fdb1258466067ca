/*
 * Selectable option that shows an Option's title, keeps its index as id and toggles the pressed
 * visual.
 */
using SilverMenu.Internal;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SilverMenu.Settings
{
	public class ScreenSettingOption : MenuButton<ScreenSettingOption>
	{
		/// <summary>
		/// Holds option.index as a boxed object; callers compare it to find the chosen option.
		/// </summary>
		public object id { get; private set; }

		[SerializeField] private MenuButtonVisualGraphics pressed;
		[SerializeField] private Text text;

		public override void Reset()
		{
			base.Reset();
			// Reset and Set both clear the pressed visual, so a reused option starts unpressed.
			pressed.Visibility(MenuButtonVisual.Type.Pressed, false);
		}

		public void Set(Option option)
		{
			text.text = option.title;
			id = option.index;
			SetPressed(false);
		}

		public void SetPressed(bool value)
		{
			if (value)
			{
				pressed.Show(MenuButtonVisual.Type.Pressed);
			}
			else
			{
				pressed.Hide(MenuButtonVisual.Type.Pressed);
			}
		}
	}
}
