// Stands in for the Unity engine: RectTransform, with plain anchor math (the rect is the size
// delta plus the anchors' share of the parent's rect; a parent without a rect is the screen).
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; } = Vector2.zero;
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

		public Rect rect
		{
			get
			{
				Vector2 size = Size;
				return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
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
			get { return sizeDelta + (ParentRect.size) * (anchorMax - anchorMin); }
		}

		// Where anchoredPosition (0, 0) lies in the parent's space.
		Vector2 AnchorReference
		{
			get
			{
				Rect pr = ParentRect;
				Vector2 anchor = anchorMin + (anchorMax - anchorMin) * (pivot);
				return pr.position + (pr.size) * (anchor);
			}
		}

		internal override Vector3 LocalPos
		{
			get
			{
				Vector2 p = anchoredPosition + AnchorReference;
				return new Vector3(p.x, p.y, m_LocalPosition.z);
			}
			set
			{
				anchoredPosition = (Vector2)value - AnchorReference;
				m_LocalPosition.z = value.z;
			}
		}
	}
}
