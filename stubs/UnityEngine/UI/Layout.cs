// Stands in for the Unity engine: the layout system, plainly. A horizontal or vertical layout group
// places its active children one after another from its upper left corner (padding, then spacing),
// each keeping its own size; it does so when LayoutRebuilder.ForceRebuildLayoutImmediate is called.
// Preferred sizes come from ILayoutElement components, the highest layoutPriority winning.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	[Serializable]
	public class RectOffset
	{
		[SerializeField] private int m_Left;
		[SerializeField] private int m_Right;
		[SerializeField] private int m_Top;
		[SerializeField] private int m_Bottom;

		public int left { get { return m_Left; } set { m_Left = value; } }
		public int right { get { return m_Right; } set { m_Right = value; } }
		public int top { get { return m_Top; } set { m_Top = value; } }
		public int bottom { get { return m_Bottom; } set { m_Bottom = value; } }
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// This interface has only preferred sizes and priority, while Unity's also has min and
	/// flexible sizes and the CalculateLayoutInput methods.
	/// </summary>
	public interface ILayoutElement
	{
		float preferredWidth { get; }
		float preferredHeight { get; }
		int layoutPriority { get; }
	}

	// A value below 0 leaves the size to the other layout elements on the object.
	public class LayoutElement : UIBehaviour, ILayoutElement
	{
		[SerializeField] private float m_PreferredWidth = -1;
		[SerializeField] private float m_PreferredHeight = -1;

		public virtual float preferredWidth
		{
			get { return m_PreferredWidth; }
			set { m_PreferredWidth = value; }
		}

		public virtual float preferredHeight
		{
			get { return m_PreferredHeight; }
			set { m_PreferredHeight = value; }
		}

		public virtual int layoutPriority
		{
			// The priority is fixed at 1 here, while Unity's LayoutElement lets it be set, with 1
			// as the default.
			get { return 1; }
		}
	}

	[RequireComponent(typeof(RectTransform))]
	public abstract class LayoutGroup : UIBehaviour, ILayoutElement
	{
		[SerializeField] protected RectOffset m_Padding = new RectOffset();

		public RectOffset padding
		{
			get { return m_Padding; }
			set { m_Padding = value; }
		}

		public abstract float preferredWidth { get; }
		public abstract float preferredHeight { get; }

		public virtual int layoutPriority
		{
			get { return 0; }
		}

		// The active children that the group lays out, in order.
		protected List<RectTransform> rectChildren
		{
			get
			{
				List<RectTransform> list = new List<RectTransform>();
				Transform t = transform;
				for (int i = 0; i < t.childCount; i++)
				{
					RectTransform child = t.GetChild(i) as RectTransform;
					if (child != null && child.gameObject.activeInHierarchy) list.Add(child);
				}
				return list;
			}
		}

		internal abstract void SetLayout();

		// Puts the child's edge at pos from the parent's left (axis 0) or top (axis 1) edge.
		protected void SetChildAlongAxis(RectTransform rect, int axis, float pos)
		{
			Vector2 anchorMin = rect.anchorMin;
			Vector2 anchorMax = rect.anchorMax;
			Vector2 position = rect.anchoredPosition;
			float size = rect.sizeDelta[axis];
			if (axis == 0)
			{
				anchorMin.x = anchorMax.x = 0f;
				position.x = pos + size * rect.pivot.x;
			}
			else
			{
				anchorMin.y = anchorMax.y = 1f;
				position.y = -pos - size * (1f - rect.pivot.y);
			}
			rect.anchorMin = anchorMin;
			rect.anchorMax = anchorMax;
			rect.anchoredPosition = position;
		}
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		[SerializeField] protected float m_Spacing = 0;

		public float spacing
		{
			get { return m_Spacing; }
			set { m_Spacing = value; }
		}

		protected abstract bool isVertical { get; }

		public override float preferredWidth
		{
			get { return PreferredAlong(0); }
		}

		public override float preferredHeight
		{
			get { return PreferredAlong(1); }
		}

		private float PreferredAlong(int axis)
		{
			bool along = (axis == 1) == isVertical;
			float total = axis == 0 ? m_Padding.left + m_Padding.right : m_Padding.top + m_Padding.bottom;
			List<RectTransform> children = rectChildren;
			float content = 0f;
			foreach (RectTransform child in children)
			{
				// Each child's own sizeDelta is summed here, while Unity sums the children's
				// preferred sizes from their layout elements.
				float size = child.sizeDelta[axis];
				content = along ? content + size : Math.Max(content, size);
			}
			if (along && children.Count > 1) content += m_Spacing * (children.Count - 1);
			return total + content;
		}

		/// <summary>
		/// Children keep their sizeDelta and start at the upper left, while Unity's groups also
		/// apply child alignment and can resize children through their control and force-expand
		/// settings.
		/// </summary>
		internal override void SetLayout()
		{
			int main = isVertical ? 1 : 0;
			float pos = isVertical ? m_Padding.top : m_Padding.left;
			float cross = isVertical ? m_Padding.left : m_Padding.top;
			foreach (RectTransform child in rectChildren)
			{
				SetChildAlongAxis(child, main, pos);
				SetChildAlongAxis(child, 1 - main, cross);
				pos += child.sizeDelta[main] + m_Spacing;
			}
		}
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		protected override bool isVertical
		{
			get { return false; }
		}
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		protected override bool isVertical
		{
			get { return true; }
		}
	}

	public static class LayoutRebuilder
	{
		// Lays out the root's groups, and on down through children that hold groups, as Unity does.
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
		{
			if (layoutRoot == null) return;
			bool hasGroup = false;
			foreach (LayoutGroup group in layoutRoot.GetComponents<LayoutGroup>())
			{
				if (!group.isActiveAndEnabled) continue;
				group.SetLayout();
				hasGroup = true;
			}
			if (!hasGroup) return;
			for (int i = 0; i < layoutRoot.childCount; i++)
			{
				ForceRebuildLayoutImmediate(layoutRoot.GetChild(i) as RectTransform);
			}
		}
	}

	public static class LayoutUtility
	{
		public static float GetPreferredHeight(RectTransform rect)
		{
			// Only the preferred height is used here, while Unity returns the larger of the min
			// and preferred heights.
			return GetLayoutProperty(rect, e => e.preferredHeight, 0f);
		}

		private static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue)
		{
			if (rect == null) return 0f;
			float result = defaultValue;
			int maxPriority = int.MinValue;
			foreach (ILayoutElement e in rect.GetComponents<ILayoutElement>())
			{
				Behaviour b = e as Behaviour;
				if (b != null && !b.isActiveAndEnabled) continue;
				float value = property(e);
				if (value < 0f) continue;
				int priority = e.layoutPriority;
				if (priority > maxPriority)
				{
					result = value;
					maxPriority = priority;
				}
				else if (priority == maxPriority && value > result)
				{
					result = value;
				}
			}
			return result;
		}
	}
}
