// Stands in for the Unity engine: PlayerPrefs, kept in a file (playerprefs.json) in Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> s_Values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, JsonElement>();
				if (File.Exists(FilePath))
				{
					try
					{
						// A file that does not parse as a JSON object of values is ignored, so the
						// prefs start empty and the next Save overwrites that file.
						s_Values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? s_Values;
					}
					catch (JsonException)
					{
					}
				}
				return s_Values;
			}
		}

		static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key, int defaultValue)
		{
			JsonElement e;
			int v;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key) { Values.Remove(key); }

		public static void Save()
		{
			if (s_Values == null) return;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Values));
		}

		// The program ends (Unity saves the prefs then); the next use reads the file again.
		internal static void Reload()
		{
			Save();
			s_Values = null;
		}
	}
}
