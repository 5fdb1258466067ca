// Stands in for the Unity engine: calls the script messages (Awake, Update...) by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		// The script's own method of that name with no parameter, in the class or its bases.
		static MethodInfo Find(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo found;
			if (s_Cache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length != 0) continue;
					found = m;
					break;
				}
				if (found != null) break;
			}
			s_Cache[key] = found;
			return found;
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return;
			object result;
			try
			{
				result = m.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e, mb);
				return;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null && name == "Start") mb.StartCoroutine(routine);
		}
	}
}
