// Stands in for the Unity engine: Resources, TextAsset and ResourceRequest. Files are read from
// StandIn.ResourcesRoot; a prefab is a JSON description (PATH.prefab, see Prefabs.cs); missing
// art, sound, video and prefabs load as a blank asset of the asked type, named after the path; a
// missing text or data file, or anything missing asked for with no type, loads as null, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + systemTypeInstance.FullName;
			Object asset;
			if (s_Cache.TryGetValue(key, out asset) && asset) return asset;
			asset = LoadAsset(path, systemTypeInstance);
			s_Cache[key] = asset;
			return asset;
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object
		{
			ResourceRequest request = new ResourceRequest();
			request.m_Asset = Load(path, typeof(T));
			return request;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> p in new List<KeyValuePair<string, Object>>(s_Cache))
			{
				if (ReferenceEquals(p.Value, assetToUnload)) s_Cache.Remove(p.Key);
			}
		}

		internal static void ClearCache() { s_Cache.Clear(); }

		// The file PATH.<ext> under the resources folder (a .prefab when one is asked for).
		static string FindFile(string path, bool prefab)
		{
			string full = Path.Combine(StandIn.ResourcesRoot, path.Replace('\\', '/'));
			string dir = Path.GetDirectoryName(full);
			string name = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			string found = null;
			foreach (string f in Directory.GetFiles(dir))
			{
				if (Path.GetFileNameWithoutExtension(f) != name || f.EndsWith(".meta")) continue;
				bool isPrefab = f.EndsWith(".prefab");
				if (isPrefab == prefab) return f;
				if (!prefab && found == null) found = f;
			}
			return prefab ? null : found;
		}

		static string AssetName(string path)
		{
			int slash = path.LastIndexOf('/');
			return slash < 0 ? path : path.Substring(slash + 1);
		}

		static Object LoadAsset(string path, Type type)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type == typeof(Object))
			{
				string prefab = FindFile(path, true);
				if (prefab == null && type == typeof(Object))
				{
					// Asked for with no type, a missing asset loads as null, as in Unity: there is no
					// telling which blank to make (VisualSceneManager tries a language variant so).
					string file = FindFile(path, false);
					return file != null ? ReadText(file) : null;
				}
				GameObject go = prefab != null ? Prefabs.Read(prefab, AssetName(path)) : Prefabs.Blank(AssetName(path));
				if (!typeof(Component).IsAssignableFrom(type)) return go;
				Component c = go.GetComponent(type);
				if (c == null && !type.IsAbstract) c = Prefabs.AddToAsset(go, type);
				return c;
			}
			if (typeof(TextAsset).IsAssignableFrom(type))
			{
				string file = FindFile(path, false);
				return file != null ? ReadText(file) : null;
			}
			if (type.IsAbstract) return null;
			Object blank = (Object)Cloner.New(type);
			blank.name = AssetName(path);
			return blank;
		}

		static TextAsset ReadText(string file)
		{
			TextAsset t = new TextAsset();
			t.m_Bytes = File.ReadAllBytes(file);
			t.name = Path.GetFileNameWithoutExtension(file);
			return t;
		}
	}

	public class TextAsset : Object
	{
		internal byte[] m_Bytes = new byte[0];

		public string text
		{
			get
			{
				int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return System.Text.Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
			}
		}

		public byte[] bytes { get { return m_Bytes; } }

		public override string ToString() { return text; }
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;

		internal ResourceRequest() { }

		public Object asset { get { return m_Asset; } }
	}
}
