// Stands in for the Unity engine: what a scene would have put in a script's serialized fields that
// no scene or prefab description sets (filled when the component is made, before Awake).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Filler
	{
		static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

		internal static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Object).IsAssignableFrom(t)
				&& !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		// Fills the null serialized fields of a project script.
		internal static void Fill(Component c)
		{
			if (IsEngineType(c.GetType())) return;
			FillFields(c, c.GetType(), c.m_GameObject, 0);
		}

		static void FillFields(object target, Type type, GameObject owner, int depth)
		{
			for (Type t = type; t != null && t != typeof(object) && !IsEngineType(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!IsSerialized(f) || f.FieldType.IsValueType) continue;
					object value = f.GetValue(target);
					if (value != null) continue;
					object blank = Blank(f.FieldType, f.Name, owner, depth);
					if (blank != null) f.SetValue(target, blank);
				}
			}
		}

		static object Blank(Type type, string name, GameObject owner, int depth)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
			// Unity leaves an unassigned object field null; here GameObject, Transform and engine
			// component fields get a new child of the owner, and engine asset fields a new asset,
			// named after the field.
			if (type == typeof(GameObject)) return Engine.NewChild(owner, name, false);
			if (type == typeof(Transform)) return Engine.NewChild(owner, name, false).m_Transform;
			if (type == typeof(RectTransform)) return Engine.NewChild(owner, name, true).m_Transform;
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (!IsEngineType(type) || type.IsAbstract) return null;
				return Engine.AddComponent(Engine.NewChild(owner, name, false), type, false);
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (!IsEngineType(type) || type.IsAbstract) return null;
				Object asset = (Object)Cloner.New(type);
				asset.name = name;
				return asset;
			}
			// Nesting stops after four levels here, while Unity's serializer goes to ten.
			if (IsSerializableClass(type) && depth < 4)
			{
				object value = Cloner.New(type);
				FillFields(value, type, owner, depth + 1);
				return value;
			}
			return null;
		}
	}
}
