/*
 * Scrollbar that ignores axis move input and forces its handle size to zero every Update and
 * LateUpdate.
 */
using SilverMessage;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SilverMenu
{
	public class ScreenSaveLoadScrollBar : SilverScrollbar
	{
		public ScreenSaveLoadScrollBar() : base()
		{
		}

		public override void OnMove(AxisEventData eventData)
		{
		}

		void Update()
		{
			this.size = 0;
		}

		void LateUpdate()
		{
			this.size = 0;
		}
	}
}
