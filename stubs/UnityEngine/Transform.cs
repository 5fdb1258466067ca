// Stands in for the Unity engine: Transform, the hierarchy and plain position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		internal Transform() { }

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.m_Parent != null) t = t.m_Parent;
				return t;
			}
		}

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index) { return m_Children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, m_Parent)) return;
			for (Transform t = p; t != null; t = t.m_Parent)
			{
				if (ReferenceEquals(t, this)) return;
			}
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			GameObject go = m_GameObject;
			bool before = Engine.IsLive(go);
			bool after = go.m_ActiveSelf && (p == null ? !go.m_IsAsset : Engine.IsLive(p.m_GameObject));
			if (before && !after) Engine.Deactivating(go);
			if (m_Parent != null)
			{
				if (p == null) go.m_Scene = root.m_GameObject.m_Scene;
				m_Parent.m_Children.Remove(this);
			}
			m_Parent = p;
			if (p != null)
			{
				p.m_Children.Add(this);
				if (go.m_IsAsset && !p.m_GameObject.m_IsAsset) Engine.MakeLive(go);
			}
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (!before && Engine.IsLive(go)) Engine.Activated(go);
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform found = null;
				foreach (Transform c in t.m_Children)
				{
					if (c.m_GameObject.name == part) { found = c; break; }
				}
				if (found == null) return null;
				t = found;
			}
			return t;
		}

		public void SetSiblingIndex(int index)
		{
			// A root object keeps its place here, while Unity also reorders root objects within
			// their scene.
			if (m_Parent == null) return;
			List<Transform> list = m_Parent.m_Children;
			list.Remove(this);
			list.Insert(Mathf.Clamp(index, 0, list.Count), this);
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }

		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		internal virtual Vector3 LocalPos
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 localPosition
		{
			get { return LocalPos; }
			set { LocalPos = value; }
		}

		public Vector3 position
		{
			get { return m_Parent == null ? LocalPos : m_Parent.ToWorld(LocalPos); }
			set { LocalPos = m_Parent == null ? value : m_Parent.ToLocal(value); }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { m_LocalRotation = Quaternion.Euler(value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 lossyScale
		{
			// Scales are multiplied component by component and rotation is ignored, while Unity's
			// lossyScale takes parent rotations into account.
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		// A point in this transform's space, seen in world space.
		internal Vector3 ToWorld(Vector3 p)
		{
			Vector3 v = LocalPos + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
			return m_Parent == null ? v : m_Parent.ToWorld(v);
		}

		// A world point, seen in this transform's space.
		internal Vector3 ToLocal(Vector3 w)
		{
			Vector3 p = m_Parent == null ? w : m_Parent.ToLocal(w);
			Vector3 v = Quaternion.Inverse(m_LocalRotation) * (p - LocalPos);
			return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
		}
	}
}
