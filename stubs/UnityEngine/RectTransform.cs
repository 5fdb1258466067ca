// Stands in for the Unity engine: RectTransform, with plain anchor math (the rect is the size
// delta plus the anchors' share of the parent's rect; a parent without a rect is the screen).
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		Vector2 m_AnchoredPosition = Vector2.zero;
		Vector2 m_SizeDelta = new Vector2(100f, 100f);
		Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { return m_AnchoredPosition; }
			set { m_AnchoredPosition = value; }
		}

		public Vector2 sizeDelta
		{
			get { return m_SizeDelta; }
			set { m_SizeDelta = value; }
		}

		public Vector2 anchorMin
		{
			get { return m_AnchorMin; }
			set { m_AnchorMin = value; }
		}

		public Vector2 anchorMax
		{
			get { return m_AnchorMax; }
			set { m_AnchorMax = value; }
		}

		public Vector2 pivot
		{
			get { return m_Pivot; }
			set { m_Pivot = value; }
		}

		public Rect rect
		{
			get
			{
				Vector2 size = Size;
				return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
			}
		}

		Rect ParentRect
		{
			get
			{
				RectTransform p = m_Parent as RectTransform;
				if (p != null) return p.rect;
				return new Rect(-Screen.width / 2f, -Screen.height / 2f, Screen.width, Screen.height);
			}
		}

		Vector2 Size
		{
			get { return m_SizeDelta + (ParentRect.size) * (m_AnchorMax - m_AnchorMin); }
		}

		// Where anchoredPosition (0, 0) lies in the parent's space.
		Vector2 AnchorReference
		{
			get
			{
				Rect pr = ParentRect;
				Vector2 anchor = m_AnchorMin + (m_AnchorMax - m_AnchorMin) * (m_Pivot);
				return pr.position + (pr.size) * (anchor);
			}
		}

		internal override Vector3 LocalPos
		{
			get
			{
				Vector2 p = m_AnchoredPosition + AnchorReference;
				return new Vector3(p.x, p.y, m_LocalPosition.z);
			}
			set
			{
				m_AnchoredPosition = (Vector2)value - AnchorReference;
				m_LocalPosition.z = value.z;
			}
		}
	}
}
