// Stands in for the Unity engine: the engine's own loop, driven by the host and the tests
// (scenes, frames, input feeding, resources folder). Not part of Unity's API.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class StandIn
	{
		static readonly List<KeyValuePair<string, Action>> s_Scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<KeyValuePair<int, Action>> s_InputEvents = new List<KeyValuePair<int, Action>>();
		internal static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();
		static string s_ResourcesRoot;

		// The folder that Resources.Load reads (the project's Resources folder, copied beside the program).
		public static string ResourcesRoot
		{
			get { return s_ResourcesRoot ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
			set { s_ResourcesRoot = value; Resources.ClearCache(); }
		}

		// Set by Application.Quit; the scripts get OnApplicationQuit at the end of that frame.
		public static bool QuitRequested { get; internal set; }

		static bool s_QuitSent;

		// The loader that builds the scene NAME; build indices follow the order of registration.
		public static void RegisterScene(string name, Action build)
		{
			int i = s_Scenes.FindIndex(p => p.Key == name);
			if (i >= 0) s_Scenes[i] = new KeyValuePair<string, Action>(name, build);
			else s_Scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static bool FindScene(string name, out Action build, out int buildIndex)
		{
			buildIndex = s_Scenes.FindIndex(p => p.Key == name);
			build = buildIndex >= 0 ? s_Scenes[buildIndex].Value : null;
			return buildIndex >= 0;
		}

		// Destroys every object (DontDestroyOnLoad ones too, but not those that a type initializer made,
		// once a process, like a new process would make them again) and clears time, input, coroutines and
		// scenes; the registered loaders stay.
		public static void Reset()
		{
			Engine.Reset();
			Coroutines.Reset();
			s_Operations.Clear();
			s_InputEvents.Clear();
			Input.Reset();
			Time.Reset();
			Random.Reset();
			Screen.Reset();
			SceneManager.Reset();
			Resources.ClearCache();
			PlayerPrefs.Reload();
			QuitRequested = false;
			s_QuitSent = false;
		}

		// One frame: scene loads and other operations, Start, Update, coroutines, LateUpdate,
		// end-of-frame coroutines, then the objects destroyed during the frame.
		public static void Frame()
		{
			Time.Advance();
			ApplyInput();
			foreach (AsyncOperation op in s_Operations.ToArray())
			{
				if (op.Tick()) s_Operations.Remove(op);
			}
			Engine.RunStarts();
			Engine.RunMessage("Update");
			Coroutines.Run(false);
			Engine.RunMessage("LateUpdate");
			Coroutines.Run(true);
			Engine.RunDestroys();
			if (QuitRequested && !s_QuitSent)
			{
				s_QuitSent = true;
				Engine.SendToAll("OnApplicationQuit");
			}
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++) Frame();
		}

		// Runs frames until done() is true (checked before each frame); false if maxFrames ran out.
		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				Frame();
			}
			return done();
		}

		// Input takes effect at the start of the next frame (Tap: down next frame, up the frame after).
		public static void PressKey(KeyCode key) { At(1, () => KeyDown(key)); }
		public static void ReleaseKey(KeyCode key) { At(1, () => KeyUp(key)); }
		public static void TapKey(KeyCode key) { At(1, () => KeyDown(key)); At(2, () => KeyUp(key)); }

		public static void PressButton(string name) { At(1, () => ButtonDown(name)); }
		public static void ReleaseButton(string name) { At(1, () => ButtonUp(name)); }
		public static void TapButton(string name) { At(1, () => ButtonDown(name)); At(2, () => ButtonUp(name)); }

		// Text typed during the next frame (Input.inputString).
		public static void TypeText(string text) { At(1, () => Input.s_InputString += text); }

		static void At(int framesAhead, Action apply)
		{
			s_InputEvents.Add(new KeyValuePair<int, Action>(Time.frameCount + framesAhead, apply));
		}

		static void ApplyInput()
		{
			Input.s_KeysDown.Clear();
			Input.s_KeysUp.Clear();
			Input.s_ButtonsDown.Clear();
			Input.s_InputString = "";
			List<KeyValuePair<int, Action>> due = s_InputEvents.FindAll(p => p.Key <= Time.frameCount);
			s_InputEvents.RemoveAll(p => p.Key <= Time.frameCount);
			foreach (KeyValuePair<int, Action> p in due) p.Value();
		}

		static void KeyDown(KeyCode key)
		{
			if (Input.s_Keys.Add(key)) Input.s_KeysDown.Add(key);
		}

		static void KeyUp(KeyCode key)
		{
			if (Input.s_Keys.Remove(key)) Input.s_KeysUp.Add(key);
		}

		static void ButtonDown(string name)
		{
			if (Input.s_Buttons.Add(name)) Input.s_ButtonsDown.Add(name);
		}

		static void ButtonUp(string name)
		{
			Input.s_Buttons.Remove(name);
		}
	}
}
