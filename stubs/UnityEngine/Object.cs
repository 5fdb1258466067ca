// Stands in for the Unity engine: Object, the base of every engine object, with Unity's null.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextInstanceID;

		readonly int m_InstanceID;
		string m_Name = "";
		internal bool m_Destroyed;

		public Object()
		{
			m_InstanceID = ++s_NextInstanceID;
		}

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value ?? ""; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null && !(other is Object)) return false;
			return this == o;
		}

		public override int GetHashCode() { return m_InstanceID; }

		public override string ToString()
		{
			return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
		}

		// Instantiate: copies a GameObject (or the GameObject of a component) with its children, or an asset.
		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, null, null);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Cloner.Clone(original, position, rotation);
		}

		// Destroy: the object goes at the end of the frame (or after t seconds).
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.ScheduleDestroy(obj, t);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (IsNull(target)) return;
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go == null) return;
			if (go.transform.parent != null)
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			go.m_Scene = Engine.DontDestroyScene;
			// When a type initializer (.cctor) is on the call stack, the object is marked as made
			// once. Unity sets no such mark.
			foreach (System.Diagnostics.StackFrame f in new System.Diagnostics.StackTrace().GetFrames())
			{
				if (f.GetMethod() != null && f.GetMethod().Name == ".cctor") go.m_MadeOnce = true;
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (Object o in Engine.FindObjects(typeof(T), false)) return (T)o;
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in Engine.FindObjects(typeof(T), false)) list.Add((T)o);
			return list.ToArray();
		}

		// The array has the asked type, as Unity's does (a caller may cast it to T[]).
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>(Engine.FindObjects(type, false));
			Object[] array = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(array);
			return array;
		}
	}
}
