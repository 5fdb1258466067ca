/*
 * The simplest button visual: Show, Hide and Visibility only switch the object on or off at once,
 * and the type argument is ignored.
 */
using UnityEngine;

namespace SilverMenu
{
	public class MenuButtonVisualObject : MenuButtonVisual
	{
		public override void Visibility(MenuButtonVisual.Type type, bool value)
		{
			gameObject.SetActive(value);
		}

		public override void Show(MenuButtonVisual.Type type)
		{
			gameObject.SetActive(true);
		}

		public override void Hide(MenuButtonVisual.Type type)
		{			
			gameObject.SetActive(false);
		}
	}
}
