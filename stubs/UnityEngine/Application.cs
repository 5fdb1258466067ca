// Stands in for the Unity engine: Application. persistentDataPath is GAME_DATA_PATH when that
// environment variable is set, else a folder under the system's temporary folder.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "game-data");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static bool isPlaying { get { return true; } }

		public static int targetFrameRate { get; set; }

		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		public static void Quit()
		{
			Console.WriteLine("[quit]");
			StandIn.QuitRequested = true;
		}
	}

	public enum SystemLanguage
	{
		English = 10,
		Japanese = 22
	}
}
