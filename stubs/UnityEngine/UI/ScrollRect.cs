// Stands in for the Unity engine: ScrollRect, plainly. The content is taken as hanging from the top
// of the view: its anchoredPosition.y is how far it is scrolled down (0 at the top). Dragging and the
// wheel move it at once, with no inertia or elastic bounds; LateUpdate keeps the vertical scrollbar
// in step with it.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : UIBehaviour
	{
		[SerializeField] private RectTransform m_Content;
		[SerializeField] private bool m_Horizontal = true;
		[SerializeField] private bool m_Vertical = true;
		[SerializeField] private float m_ScrollSensitivity = 1f;
		[SerializeField] private RectTransform m_Viewport;
		[SerializeField] private Scrollbar m_VerticalScrollbar;

		private Vector2 m_PointerStartPosition;
		private Vector2 m_ContentStartPosition;
		private bool m_Dragging;

		public RectTransform content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}

		public RectTransform viewport
		{
			get { return m_Viewport; }
			set { m_Viewport = value; }
		}

		public Scrollbar verticalScrollbar
		{
			get { return m_VerticalScrollbar; }
			set { m_VerticalScrollbar = value; }
		}

		protected RectTransform viewRect
		{
			get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; }
		}

		// 1 at the top, 0 scrolled to the bottom.
		public float verticalNormalizedPosition
		{
			get
			{
				float hidden = m_Content.rect.height - viewRect.rect.height;
				if (hidden <= 0f) return m_Content.anchoredPosition.y > 0f ? 0f : 1f;
				return 1f - m_Content.anchoredPosition.y / hidden;
			}
			set
			{
				float hidden = m_Content.rect.height - viewRect.rect.height;
				Vector2 position = m_Content.anchoredPosition;
				position.y = (1f - value) * hidden;
				m_Content.anchoredPosition = position;
			}
		}

		// There is no inertia, so nothing moves on by itself.
		public virtual void StopMovement()
		{
		}

		protected virtual void SetContentAnchoredPosition(Vector2 position)
		{
			if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
			if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
			m_Content.anchoredPosition = position;
		}

		// Wheel up moves toward the top.
		public virtual void OnScroll(PointerEventData data)
		{
			if (!IsActive()) return;
			Vector2 delta = data.scrollDelta;
			delta.y *= -1;
			SetContentAnchoredPosition(m_Content.anchoredPosition + delta * m_ScrollSensitivity);
		}

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (!IsActive()) return;
			m_PointerStartPosition = eventData.position;
			m_ContentStartPosition = m_Content.anchoredPosition;
			m_Dragging = true;
		}

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!m_Dragging || !IsActive()) return;
			SetContentAnchoredPosition(m_ContentStartPosition + (eventData.position - m_PointerStartPosition));
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
			m_Dragging = false;
		}

		protected virtual void LateUpdate()
		{
			if (m_Content == null || m_VerticalScrollbar == null) return;
			float contentHeight = m_Content.rect.height;
			m_VerticalScrollbar.size = contentHeight > 0f ? Mathf.Clamp01(viewRect.rect.height / contentHeight) : 1f;
			m_VerticalScrollbar.value = verticalNormalizedPosition;
		}
	}
}
