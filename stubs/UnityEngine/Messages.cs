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

		// The script's own method of that name with no parameter (or one, when allowed), in the class or its bases.
		internal static MethodInfo Find(Type type, string name, bool allowOne)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, (allowOne ? "1:" : "0:") + name);
			MethodInfo found;
			if (s_Cache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 0) { found = m; break; }
					if (n == 1 && allowOne && found == null) found = m;
				}
				if (found != null) break;
			}
			s_Cache[key] = found;
			return found;
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Find(mb.GetType(), name, false);
			if (m == null) return;
			object result = Invoke(mb, m, null);
			IEnumerator routine = result as IEnumerator;
			if (routine != null && name == "Start") mb.StartCoroutine(routine);
		}

		internal static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
		{
			try
			{
				object[] args = m.GetParameters().Length == 1 ? new object[] { arg } : null;
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e, mb);
				return null;
			}
		}
	}
}
