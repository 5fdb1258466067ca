// Stands in for the Unity engine: the object registry and the life cycle (Awake, OnEnable, Start,
// OnDisable, OnDestroy), run by StandIn.Frame.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class Engine
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<KeyValuePair<Component, bool>> s_WakeQueue = new List<KeyValuePair<Component, bool>>();

		internal static bool BuildingAsset;
		internal static bool Loading;
		internal static Scene DontDestroyScene;

		internal static bool IsLive(GameObject go)
		{
			return !ReferenceEquals(go, null) && !go.m_IsAsset && go.activeInHierarchy;
		}

		internal static void Register(GameObject go)
		{
			if (go.m_IsAsset) return;
			go.m_Scene = SceneManager.TargetScene;
			s_Objects.Add(go);
		}

		// A tree made as an asset (a copy being made, or a prefab's part) becomes part of the scene.
		internal static void MakeLive(GameObject go)
		{
			foreach (GameObject g in Subtree(go))
			{
				if (!g.m_IsAsset) continue;
				g.m_IsAsset = false;
				g.m_Scene = SceneManager.TargetScene;
				s_Objects.Add(g);
			}
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.m_Destroyed) yield return go;
			}
		}

		internal static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			AddSubtree(go.m_Transform, list);
			return list;
		}

		static void AddSubtree(Transform t, List<GameObject> list)
		{
			list.Add(t.m_GameObject);
			foreach (Transform c in t.m_Children.ToArray()) AddSubtree(c, list);
		}

		internal static IEnumerable<Component> ComponentsInChildren(GameObject go, Type type, bool includeInactive)
		{
			foreach (GameObject g in Subtree(go))
			{
				if (!includeInactive && !g.activeInHierarchy) continue;
				foreach (Component c in g.m_Components.ToArray())
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
				}
			}
		}

		internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
		{
			foreach (GameObject go in SceneObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.m_Components.ToArray())
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
				}
			}
		}

		internal static GameObject FindGameObject(string name)
		{
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in SceneObjects())
				{
					if (go.name == name && go.activeInHierarchy) return go;
				}
				return null;
			}
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in SceneObjects())
			{
				if (go.m_Transform.m_Parent != null || go.name != first) continue;
				Transform t = slash < 0 ? go.m_Transform : go.m_Transform.Find(path.Substring(slash + 1));
				if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
			}
			return null;
		}

		internal static Component AddComponent(GameObject go, Type type, bool fill)
		{
			if (type == typeof(Transform)) return go.m_Transform;
			if (type == typeof(RectTransform))
			{
				if (go.m_Transform is RectTransform) return go.m_Transform;
				return ReplaceTransform(go);
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				// Only the first type of each RequireComponent attribute (m_Type0) is added here,
				// while Unity adds every type the attribute names.
				if (go.GetComponent(req.m_Type0) == null) AddComponent(go, req.m_Type0, fill);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			if (go.m_IsAsset) return c;
			if (Loading)
			{
				s_WakeQueue.Add(new KeyValuePair<Component, bool>(c, fill));
				return c;
			}
			if (fill) Filler.Fill(c);
			if (IsLive(go)) Wake(c);
			return c;
		}

		static RectTransform ReplaceTransform(GameObject go)
		{
			Transform old = go.m_Transform;
			RectTransform rt = new RectTransform();
			rt.m_GameObject = go;
			rt.m_Parent = old.m_Parent;
			if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
			foreach (Transform c in old.m_Children)
			{
				c.m_Parent = rt;
				rt.m_Children.Add(c);
			}
			rt.m_LocalPosition = old.m_LocalPosition;
			rt.m_LocalRotation = old.m_LocalRotation;
			rt.m_LocalScale = old.m_LocalScale;
			go.m_Components[go.m_Components.IndexOf(old)] = rt;
			go.m_Transform = rt;
			old.m_Destroyed = true;
			return rt;
		}

		// Awake (once) and OnEnable, then Start waits for the next frame.
		static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Messages.Call(mb, "Awake");
			}
			if (mb.m_Destroyed || !IsLive(mb.m_GameObject) || !mb.m_Enabled) return;
			Messages.Call(mb, "OnEnable");
			QueueStart(mb);
		}

		static void QueueStart(MonoBehaviour mb)
		{
			if (mb.m_Started || mb.m_StartQueued) return;
			mb.m_StartQueued = true;
			s_StartQueue.Add(mb);
		}

		// The object has just become active in the hierarchy.
		internal static void Activated(GameObject go)
		{
			foreach (GameObject g in Subtree(go))
			{
				foreach (Component c in g.m_Components.ToArray())
				{
					if (c.m_Destroyed || !IsLive(g)) continue;
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null) continue;
					if (Loading && !mb.m_Awoken)
					{
						if (!s_WakeQueue.Exists(p => ReferenceEquals(p.Key, mb))) s_WakeQueue.Add(new KeyValuePair<Component, bool>(mb, false));
						continue;
					}
					Wake(mb);
				}
			}
		}

		// The object is about to become inactive in the hierarchy.
		internal static void Deactivating(GameObject go)
		{
			foreach (GameObject g in Subtree(go))
			{
				if (!IsLive(g)) continue;
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.m_Destroyed) continue;
					Coroutines.StopOwnedBy(mb);
					if (mb.m_Awoken && mb.m_Enabled) Messages.Call(mb, "OnDisable");
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.m_Destroyed || !mb.m_Awoken || !IsLive(mb.m_GameObject)) return;
			if (mb.m_Enabled)
			{
				Messages.Call(mb, "OnEnable");
				QueueStart(mb);
			}
			else Messages.Call(mb, "OnDisable");
		}

		// Runs the Awake and OnEnable that a scene load held back until its objects were all made.
		internal static void WakeLoaded()
		{
			Loading = false;
			KeyValuePair<Component, bool>[] queue = s_WakeQueue.ToArray();
			s_WakeQueue.Clear();
			foreach (KeyValuePair<Component, bool> p in queue)
			{
				if (p.Key.m_Destroyed) continue;
				if (p.Value) Filler.Fill(p.Key);
			}
			foreach (KeyValuePair<Component, bool> p in queue)
			{
				if (!p.Key.m_Destroyed && IsLive(p.Key.m_GameObject)) Wake(p.Key);
			}
		}

		internal static void RunStarts()
		{
			// Behaviours whose Start queues further Starts are handled in later passes of this
			// same call, up to 100 passes; anything still queued after that waits for the next
			// call. Unity sets no such limit.
			for (int guard = 0; guard < 100; guard++)
			{
				List<MonoBehaviour> ready = s_StartQueue.FindAll(mb => mb.m_Destroyed || mb.isActiveAndEnabled);
				if (ready.Count == 0) return;
				s_StartQueue.RemoveAll(mb => mb.m_Destroyed || mb.isActiveAndEnabled);
				foreach (MonoBehaviour mb in ready)
				{
					mb.m_StartQueued = false;
					if (mb.m_Destroyed || mb.m_Started) continue;
					if (!mb.isActiveAndEnabled)
					{
						QueueStart(mb);
						continue;
					}
					mb.m_Started = true;
					Messages.Call(mb, "Start");
				}
			}
		}

		// The behaviours enabled when the pass starts take the message, as in Unity, which adds a
		// behaviour enabled during a pass to its lists for the next frame: a screen that another's
		// Update opens does not read the same key press. One disabled or destroyed meanwhile is skipped.
		internal static void RunMessage(string message)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects)
			{
				if (go.m_Destroyed || !IsLive(go)) continue;
				foreach (Component c in go.m_Components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.m_Started && !mb.m_Destroyed && mb.m_Enabled) list.Add(mb);
				}
			}
			foreach (MonoBehaviour mb in list)
			{
				if (!mb.m_Destroyed && mb.m_Enabled && IsLive(mb.m_GameObject)) Messages.Call(mb, message);
			}
		}

		internal static void SendToAll(string message)
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.m_Awoken && !mb.m_Destroyed && IsLive(go)) Messages.Call(mb, message);
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			s_Destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + Math.Max(0f, t)));
		}

		internal static void RunDestroys()
		{
			List<KeyValuePair<Object, double>> due = s_Destroys.FindAll(p => p.Value <= Time.s_Time + 1E-07);
			s_Destroys.RemoveAll(p => p.Value <= Time.s_Time + 1E-07);
			foreach (KeyValuePair<Object, double> p in due) DestroyNow(p.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (IsLive(go)) Deactivating(go);
				List<GameObject> tree = Subtree(go);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.m_Awoken && !mb.m_Destroyed) Messages.Call(mb, "OnDestroy");
					}
				}
				if (go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_Components) Forget(c);
					g.m_Destroyed = true;
					s_Objects.Remove(g);
				}
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
					return;
				}
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null)
				{
					Coroutines.StopOwnedBy(mb);
					if (mb.m_Awoken && mb.m_Enabled && IsLive(mb.m_GameObject)) Messages.Call(mb, "OnDisable");
					if (mb.m_Awoken) Messages.Call(mb, "OnDestroy");
				}
				comp.m_GameObject.m_Components.Remove(comp);
				Forget(comp);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void Forget(Component c)
		{
			c.m_Destroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			Coroutines.StopOwnedBy(mb);
		}

		// Destroys every object of the scenes that a single scene load replaces.
		internal static void DestroyScenes(bool includeDontDestroy)
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_Destroyed || go.m_Transform.m_Parent != null || go.m_MadeOnce) continue;
				if (!includeDontDestroy && go.m_Scene == DontDestroyScene) continue;
				DestroyNow(go);
			}
		}

		internal static void DestroyScene(Scene scene)
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.m_Destroyed && go.m_Transform.m_Parent == null && go.m_Scene == scene) DestroyNow(go);
			}
		}

		internal static List<GameObject> Roots(Scene scene)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in SceneObjects())
			{
				if (go.m_Transform.m_Parent == null && go.m_Scene == scene) list.Add(go);
			}
			return list;
		}

		internal static void Reset()
		{
			DestroyScenes(true);
			s_Objects.RemoveAll(go => go.m_Destroyed);
			s_StartQueue.Clear();
			s_Destroys.Clear();
			s_WakeQueue.Clear();
			Loading = false;
			BuildingAsset = false;
		}

		// A new child object of an existing one (blank objects for serialized fields).
		internal static GameObject NewChild(GameObject owner, string name, bool rect)
		{
			bool saved = BuildingAsset;
			BuildingAsset = owner.m_IsAsset;
			try
			{
				GameObject go = rect || owner.m_Transform is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
				go.m_Scene = owner.m_Scene;
				go.m_Transform.m_Parent = owner.m_Transform;
				owner.m_Transform.m_Children.Add(go.m_Transform);
				return go;
			}
			finally
			{
				BuildingAsset = saved;
			}
		}
	}
}
