/*
 * Settings row that forwards every visual focus change to onVisualFocus, which defaults to a
 * handler that does nothing.
 */
using SilverMenu.Internal;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SilverMenu.Settings
{
	public class ScreenSettingLineButton : ScreenSettingLine
	{
		public Action<bool> onVisualFocus = (b) => { };

		public ScreenSettingLineButton() : base()
		{
		}

		public override void SetVisualFocus(bool value)
		{
			base.SetVisualFocus(value);
			onVisualFocus(value);
		}
	}
}
