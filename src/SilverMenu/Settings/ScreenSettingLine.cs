/*
 * Abstract settings row: execute runs the base behavior and then the public onExecuteEvent, which
 * must be assigned before the row can execute.
 */
using SilverMenu.Internal;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SilverMenu.Settings
{
	public abstract class ScreenSettingLine : MenuButton<ScreenSettingLine>
	{
		[SerializeField] private Graphic focusCollider;

		public Action onExecuteEvent;

		protected ScreenSettingLine() : base()
		{
		}

		protected override void OnExecute()
		{
			base.OnExecute();
			onExecuteEvent();
		}

		public override void SetVisualFocus(bool value)
		{
			base.SetVisualFocus(value);
		}
	}
}
