// Stands in for the Unity engine: Debug, one line on standard output for each message.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string kind, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine(kind + text.Replace("\r", "").Replace("\n", " | "));
		}

		public static void Log(object message) { Write("[log] ", message); }
		public static void LogWarning(object message) { Write("[warning] ", message); }
		public static void LogError(object message) { Write("[error] ", message); }

		public static void LogException(Exception exception) { LogException(exception, null); }

		public static void LogException(Exception exception, Object context)
		{
			Write("[exception] ", exception.ToString());
		}
	}
}
