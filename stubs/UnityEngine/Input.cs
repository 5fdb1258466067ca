// Stands in for the Unity engine: Input, fed by the host through StandIn (keys, buttons, text).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();
		internal static readonly HashSet<string> s_Buttons = new HashSet<string>();
		internal static readonly HashSet<string> s_ButtonsDown = new HashSet<string>();
		internal static string s_InputString = "";

		public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }

		public static bool GetButton(string buttonName) { return s_Buttons.Contains(buttonName); }

		// The host feeds no axes, mouse wheel, IME composition or joysticks: they stay at rest.
		public static float GetAxis(string axisName) { return 0f; }

		public static bool anyKeyDown { get { return s_KeysDown.Count > 0 || s_ButtonsDown.Count > 0; } }

		public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }

		public static string inputString { get { return s_InputString; } }
		public static string compositionString { get { return ""; } }

		public static string[] GetJoystickNames() { return new string[0]; }

		internal static void Reset()
		{
			s_Keys.Clear();
			s_KeysDown.Clear();
			s_KeysUp.Clear();
			s_Buttons.Clear();
			s_ButtonsDown.Clear();
			s_InputString = "";
		}
	}
}
