// Stands in for the Unity engine: prefabs, read from a JSON description instead of Unity's files:
// {"name":"X","active":true,"tag":"t","layer":0,
//  "components":[{"type":"FaceManager","fields":{"speed":2},"refs":{"target":"Child/Path","items":["A","B"]}}],
//  "children":[{...}]}
// "type" is a component class name (project or engine); "fields" sets plain values (fields or
// properties, any access; vectors and colours as {"x":..}, enums by name or number); "refs" points
// object fields at objects inside the prefab by path ("" = the root; a component-typed field gets
// that object's component of the field's type; an element {"image": "Path"} of a list of structs sets
// the element's object fields). A loaded prefab is an asset: it does not wake.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	internal static class Prefabs
	{
		static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions
		{
			IncludeFields = true,
			PropertyNameCaseInsensitive = true,
			Converters = { new JsonStringEnumConverter() },
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { MadeAsUnity } }
		};

		// Unity's serializer makes a [Serializable] class without calling a constructor that takes arguments.
		static void MadeAsUnity(JsonTypeInfo info)
		{
			if (info.Kind == JsonTypeInfoKind.Object && info.Type.IsClass && info.Type.GetConstructor(Type.EmptyTypes) == null) info.CreateObject = () => Cloner.New(info.Type);
		}

		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

		internal static GameObject Blank(string name)
		{
			bool saved = Engine.BuildingAsset;
			Engine.BuildingAsset = true;
			try
			{
				return new GameObject(name);
			}
			finally
			{
				Engine.BuildingAsset = saved;
			}
		}

		internal static Component AddToAsset(GameObject go, Type type)
		{
			Component c = Engine.AddComponent(go, type, false);
			Filler.Fill(c);
			return c;
		}

		internal static GameObject Read(string file, string name)
		{
			JsonElement root;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
			{
				root = doc.RootElement.Clone();
			}
			List<KeyValuePair<Component, JsonElement>> made = new List<KeyValuePair<Component, JsonElement>>();
			bool saved = Engine.BuildingAsset;
			Engine.BuildingAsset = true;
			GameObject go;
			try
			{
				go = Build(root, null, name, made);
			}
			finally
			{
				Engine.BuildingAsset = saved;
			}
			foreach (KeyValuePair<Component, JsonElement> p in made)
			{
				JsonElement fields;
				if (p.Value.TryGetProperty("fields", out fields)) SetFields(p.Key, fields, file);
			}
			foreach (KeyValuePair<Component, JsonElement> p in made)
			{
				JsonElement refs;
				if (p.Value.TryGetProperty("refs", out refs)) SetRefs(p.Key, refs, go, file);
			}
			foreach (KeyValuePair<Component, JsonElement> p in made) Filler.Fill(p.Key);
			return go;
		}

		static GameObject Build(JsonElement e, Transform parent, string fallbackName, List<KeyValuePair<Component, JsonElement>> made)
		{
			JsonElement v;
			string name = e.TryGetProperty("name", out v) ? v.GetString() : fallbackName;
			bool rect = false;
			JsonElement components;
			bool hasComponents = e.TryGetProperty("components", out components);
			if (hasComponents)
			{
				foreach (JsonElement c in components.EnumerateArray())
				{
					if (c.GetProperty("type").GetString() == "RectTransform") rect = true;
				}
			}
			GameObject go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
			if (e.TryGetProperty("active", out v)) go.m_ActiveSelf = v.GetBoolean();
			if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
			if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
			if (parent != null)
			{
				go.m_Transform.m_Parent = parent;
				parent.m_Children.Add(go.m_Transform);
			}
			if (hasComponents)
			{
				foreach (JsonElement c in components.EnumerateArray())
				{
					string typeName = c.GetProperty("type").GetString();
					Type type = FindType(typeName);
					// A component type that no loaded assembly defines is logged and left off the
					// object, whereas Unity keeps an empty missing-script entry in its place.
					if (type == null)
					{
						Debug.LogError("Prefab " + name + ": no component type " + typeName);
						continue;
					}
					Component comp = Engine.AddComponent(go, type, false);
					made.Add(new KeyValuePair<Component, JsonElement>(comp, c));
				}
			}
			JsonElement children;
			if (e.TryGetProperty("children", out children))
			{
				foreach (JsonElement c in children.EnumerateArray()) Build(c, go.m_Transform, "GameObject", made);
			}
			return go;
		}

		/// <summary>
		/// A short class name matches the first Component class of that name met across the loaded
		/// assemblies, and a full name wins over it; Unity instead ties each component to its
		/// script asset.
		/// </summary>
		internal static Type FindType(string name)
		{
			Type found;
			if (s_Types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
				{
					if (t == null || !typeof(Component).IsAssignableFrom(t)) continue;
					if (t.FullName == name) { found = t; break; }
					if (t.Name == name && found == null) found = t;
				}
				if (found != null && found.FullName == name) break;
			}
			s_Types[name] = found;
			return found;
		}

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static FieldInfo FindField(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
				if (f != null) return f;
			}
			return null;
		}

		static PropertyInfo FindProperty(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0) return p;
			}
			return null;
		}

		static void SetFields(Component c, JsonElement fields, string file)
		{
			foreach (JsonProperty p in fields.EnumerateObject())
			{
				FieldInfo f = FindField(c.GetType(), p.Name);
				// A writable property of that name is set too, running its setter, whereas Unity's
				// prefabs store only serialized fields.
				PropertyInfo prop = f == null ? FindProperty(c.GetType(), p.Name) : null;
				if (f == null && prop == null)
				{
					Debug.LogError(file + ": " + c.GetType().Name + " has no field " + p.Name);
					continue;
				}
				Type type = f != null ? f.FieldType : prop.PropertyType;
				object value = JsonSerializer.Deserialize(p.Value.GetRawText(), type, s_Options);
				if (f != null) f.SetValue(c, value);
				else prop.SetValue(c, value);
			}
		}

		static void SetRefs(Component c, JsonElement refs, GameObject root, string file)
		{
			foreach (JsonProperty p in refs.EnumerateObject())
			{
				FieldInfo f = FindField(c.GetType(), p.Name);
				if (f == null)
				{
					Debug.LogError(file + ": " + c.GetType().Name + " has no field " + p.Name);
					continue;
				}
				Type type = f.FieldType;
				if (p.Value.ValueKind == JsonValueKind.Array)
				{
					bool isList = !type.IsArray;
					Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
					List<object> items = new List<object>();
					foreach (JsonElement e in p.Value.EnumerateArray())
					{
						items.Add(e.ValueKind == JsonValueKind.Object ? Element(root, e, element, file) : Target(root, e.GetString(), element, file));
					}
					if (isList)
					{
						IList list = (IList)Activator.CreateInstance(type);
						foreach (object o in items) list.Add(o);
						f.SetValue(c, list);
					}
					else
					{
						Array array = Array.CreateInstance(element, items.Count);
						for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
						f.SetValue(c, array);
					}
				}
				else f.SetValue(c, Target(root, p.Value.GetString(), type, file));
			}
		}

		// An element of a list of [Serializable] structs or classes whose fields point at objects:
		// {"image": "Path"}.
		static object Element(GameObject root, JsonElement e, Type type, string file)
		{
			object item = Cloner.New(type);
			foreach (JsonProperty p in e.EnumerateObject())
			{
				FieldInfo f = FindField(type, p.Name);
				if (f == null) Debug.LogError(file + ": " + type.Name + " has no field " + p.Name);
				else f.SetValue(item, Target(root, p.Value.GetString(), f.FieldType, file));
			}
			return item;
		}

		static object Target(GameObject root, string path, Type type, string file)
		{
			Transform t = string.IsNullOrEmpty(path) ? root.m_Transform : root.m_Transform.Find(path);
			if (t == null)
			{
				Debug.LogError(file + ": no object at " + path);
				return null;
			}
			if (type == typeof(GameObject)) return t.m_GameObject;
			if (type.IsInstanceOfType(t)) return t;
			// When the object has several components of the field's type, the reference gets the
			// one GetComponent returns, while a Unity prefab points at one particular component.
			return t.m_GameObject.GetComponent(type);
		}
	}
}
