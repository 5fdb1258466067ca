/*
 * Scroll for the save list. Its arrow buttons ignore keyboard input and lose their listeners.
 * MoveInstantly jumps to an index without animation.
 */
using SilverMessage;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SilverMenu
{
	public class ScreenSaveLoadScroll : SilverScroll
	{
		public ScreenSaveLoadScroll() : base()
		{
		}

		protected override void Awake()
		{
			base.Awake();
			this.btnUp.SetBlockKeyboardInput(true);
			this.btnDown.SetBlockKeyboardInput(true);
			this.btnUp.onButtonEvent.RemoveAllListeners();
			this.btnDown.onButtonEvent.RemoveAllListeners();
		}

		public void SetLineCount(int count)
		{
			// Rebuilds the layout first so newly added or removed buttons count in the line
			// positions.
			LayoutRebuilder.ForceRebuildLayoutImmediate(this.content);
			BuildLinePosition(count);
		}

		public void MoveInstantly(int index)
		{
			this.CalculateDockPos(index);
			this.content.anchoredPosition = this.dockPos;
		}
	}
}
