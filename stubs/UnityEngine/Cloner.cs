// Stands in for the Unity engine: Instantiate's copy of an object and its children, field by field,
// with the references that point inside the original pointed at the copy. As in Unity, a script
// of the project gets its serialized fields copied (public or [SerializeField]); the engine's own
// components get all their fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null) || original.m_Destroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject;
			if (source == null && original is Component) source = ((Component)original).m_GameObject;
			if (source == null) return CloneAsset(original);

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy;
			bool saved = Engine.BuildingAsset;
			Engine.BuildingAsset = true;
			try
			{
				copy = CopyTree(source, map);
			}
			finally
			{
				Engine.BuildingAsset = saved;
			}
			foreach (KeyValuePair<object, object> p in map)
			{
				if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, p.Key.GetType(), map);
			}
			copy.name = source.name + "(Clone)";
			Transform t = copy.m_Transform;
			Engine.MakeLive(copy);
			if (position.HasValue)
			{
				t.position = position.Value;
				t.rotation = rotation.Value;
			}
			else
			{
				t.position = source.m_Transform.position;
				t.rotation = source.m_Transform.rotation;
			}
			if (Engine.IsLive(copy)) Engine.Activated(copy);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name, source.m_Transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.m_ActiveSelf = source.m_ActiveSelf;
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.m_Transform] = copy.m_Transform;
			CopyFields(source.m_Transform, copy.m_Transform, source.m_Transform.GetType(), map);
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.m_GameObject = copy;
				copy.m_Components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.m_Transform.m_Children)
			{
				GameObject cg = CopyTree(child.m_GameObject, map);
				cg.m_Transform.m_Parent = copy.m_Transform;
				copy.m_Transform.m_Children.Add(cg.m_Transform);
			}
			return copy;
		}

		static Object CloneAsset(Object original)
		{
			Object copy = (Object)New(original.GetType());
			CopyFields(original, copy, original.GetType(), null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		internal static object New(Type type)
		{
			try
			{
				return Activator.CreateInstance(type, true);
			}
			catch (MissingMethodException)
			{
				return RuntimeHelpers.GetUninitializedObject(type);
			}
		}

		/// <summary>
		/// Fields declared on these base types are never copied, Behaviour's m_Enabled among them,
		/// so a copied behaviour starts enabled whatever the original's state; Unity copies the
		/// enabled flag with the component.
		/// </summary>
		static bool EngineBase(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour);
		}

		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
		{
			for (Type t = type; t != null && t != typeof(object) && !EngineBase(t); t = t.BaseType)
			{
				bool project = t.Assembly != typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (project && !Filler.IsSerialized(f)) continue;
					if (t == typeof(Transform) && f.Name != "m_LocalPosition" && f.Name != "m_LocalRotation" && f.Name != "m_LocalScale") continue;
					object value = f.GetValue(from);
					object converted;
					if (Convert(value, f.FieldType, map, out converted)) f.SetValue(to, converted);
				}
			}
		}

		// The value a copy holds: plain values as they are, engine objects inside the copied tree
		// re-pointed, arrays, lists and [Serializable] classes and structs copied; other objects keep the copy's own.
		static bool Convert(object value, Type declared, Dictionary<object, object> map, out object result)
		{
			result = value;
			// A null field stays null in the copy; Unity's serializer gives a null field of a
			// [Serializable] class of the project a new default instance instead.
			if (value == null) return !declared.IsValueType;
			Type type = value.GetType();
			if (value is string) return true;
			if (type.IsValueType)
			{
				// A [Serializable] struct of the project is copied field by field, so that the objects
				// it points at are re-pointed too.
				if (type.IsSerializable && !type.IsPrimitive && !type.IsEnum && type.Assembly != typeof(Object).Assembly && !(type.Namespace ?? "").StartsWith("System"))
				{
					result = New(type);
					CopyFields(value, result, type, map);
				}
				return true;
			}
			if (value is Delegate) return false;
			if (value is Object)
			{
				object mapped;
				if (map != null && map.TryGetValue(value, out mapped)) result = mapped;
				return true;
			}
			if (type.IsArray)
			{
				Array a = (Array)value;
				Type element = type.GetElementType();
				// An array of more than one dimension is copied here by a shallow Clone, its
				// elements not re-pointed; Unity does not serialize such arrays, so its copy keeps
				// the field's own value.
				if (a.Rank != 1) { result = a.Clone(); return true; }
				Array copy = Array.CreateInstance(element, a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object item;
					if (Convert(a.GetValue(i), element, map, out item)) copy.SetValue(item, i);
				}
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type element = type.GetGenericArguments()[0];
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object o in (IList)value)
				{
					object item;
					if (Convert(o, element, map, out item)) copy.Add(item);
				}
				result = copy;
				return true;
			}
			if (Filler.IsSerializableClass(type))
			{
				object copy = New(type);
				CopyFields(value, copy, type, map);
				result = copy;
				return true;
			}
			return false;
		}
	}
}
