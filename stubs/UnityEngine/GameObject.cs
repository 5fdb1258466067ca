// Stands in for the Unity engine: GameObject.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;
		internal Scene m_Scene;
		// Made by a type initializer, once a process: StandIn.Reset keeps it.
		internal bool m_MadeOnce;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, new Type[0]) { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			m_IsAsset = Engine.BuildingAsset;
			bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
			m_Transform = rect ? new RectTransform() : new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Engine.Register(this);
			foreach (Type t in components)
			{
				if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
			}
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return m_Tag; }
			// Any string is taken as a tag here; Unity reports an error for a tag not defined in
			// the project's tag list.
			set { m_Tag = value; }
		}

		/// <summary>
		/// Any int is kept here; Unity accepts only layers 0 to 31 and reports an error otherwise.
		/// </summary>
		public int layer { get; set; }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed) return false;
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
				{
					if (!t.m_GameObject.m_ActiveSelf) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value || m_Destroyed) return;
			bool before = Engine.IsLive(this);
			if (before) Engine.Deactivating(this);
			m_ActiveSelf = value;
			if (!before && Engine.IsLive(this)) Engine.Activated(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			return Engine.AddComponent(this, componentType, true);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			foreach (Component c in Engine.ComponentsInChildren(this, typeof(T), includeInactive)) return (T)(object)c;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			foreach (Component c in Engine.ComponentsInChildren(this, typeof(T), includeInactive)) list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy) continue;
				Component c = t.m_GameObject.GetComponent(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			return Engine.FindGameObject(name);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, while Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.activeInHierarchy && go.m_Tag == tag) list.Add(go);
			}
			return list.ToArray();
		}
	}
}
