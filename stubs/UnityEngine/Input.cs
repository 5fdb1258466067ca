// Stands in for the Unity engine: Input, fed by the host through StandIn (keys, buttons, axes, mouse, text).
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
		internal static readonly HashSet<string> s_ButtonsUp = new HashSet<string>();
		internal static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		internal static string s_InputString = "";
		internal static string s_CompositionString = "";
		internal static Vector2 s_MouseScrollDelta;
		internal static string[] s_JoystickNames = new string[0];

		public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }

		public static bool GetButton(string buttonName) { return s_Buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return s_ButtonsDown.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return s_ButtonsUp.Contains(buttonName); }

		public static float GetAxis(string axisName)
		{
			float v;
			return s_Axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static bool anyKeyDown { get { return s_KeysDown.Count > 0 || s_ButtonsDown.Count > 0; } }

		public static Vector2 mouseScrollDelta { get { return s_MouseScrollDelta; } }

		public static string inputString { get { return s_InputString; } }
		public static string compositionString { get { return s_CompositionString; } }

		public static string[] GetJoystickNames() { return (string[])s_JoystickNames.Clone(); }

		internal static void Reset()
		{
			s_Keys.Clear();
			s_KeysDown.Clear();
			s_KeysUp.Clear();
			s_Buttons.Clear();
			s_ButtonsDown.Clear();
			s_ButtonsUp.Clear();
			s_Axes.Clear();
			s_InputString = "";
			s_CompositionString = "";
			s_MouseScrollDelta = Vector2.zero;
			s_JoystickNames = new string[0];
		}
	}
}
