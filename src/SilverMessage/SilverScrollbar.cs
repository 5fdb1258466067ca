/*
 * A Scrollbar that also tells listeners, through a serializable UnityEvent, when a drag begins and
 * when the pointer is released.
 */
namespace SilverMessage
{
	using System;

	using UnityEngine;
	using UnityEngine.Events;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;

	public class SilverScrollbar : Scrollbar
	{
		public ScrollBarEvent onScrollBarEvent = new ScrollBarEvent ();
		public override void OnBeginDrag (PointerEventData eventData)
		{
			base.OnBeginDrag (eventData);
			onScrollBarEvent.Invoke (EventType.DragStart);
		}

		public override void OnPointerUp (PointerEventData eventData)
		{
			base.OnPointerUp (eventData);
			onScrollBarEvent.Invoke (EventType.DragEnd);
		}

		[System.Serializable]
		public class ScrollBarEvent : UnityEvent<EventType>
		{
		}
		/// <summary>
		/// Nested enum; inside this class it hides UnityEngine.EventType.
		/// </summary>
		public enum EventType
		{
			DragStart,
			DragEnd
		}
	}
}
