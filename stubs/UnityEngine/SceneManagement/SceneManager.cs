// Stands in for the Unity engine: SceneManager and Scene. A scene is built by the loader that the
// host registered for its name with StandIn.RegisterScene; a load happens at the start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public struct Scene : IEquatable<Scene>
	{
		internal int m_Handle;

		internal Scene(int handle) { m_Handle = handle; }

		public string name { get { SceneManager.Data d = SceneManager.Find(m_Handle); return d != null ? d.name : null; } }

		/// <summary>
		/// The path is always built from the name under a fixed Assets/Scenes folder, while Unity
		/// reports the scene's real asset path.
		/// </summary>
		public string path { get { string n = name; return n != null ? "Assets/Scenes/" + n + ".unity" : null; } }

		public int buildIndex { get { SceneManager.Data d = SceneManager.Find(m_Handle); return d != null ? d.buildIndex : -1; } }

		/// <summary>
		/// IsValid is internal in this stub, whereas Unity's Scene.IsValid is public.
		/// </summary>
		internal bool IsValid() { return SceneManager.Find(m_Handle) != null; }

		public GameObject[] GetRootGameObjects() { return Engine.Roots(this).ToArray(); }

		public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
		public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }

		public bool Equals(Scene other) { return m_Handle == other.m_Handle; }
		public override bool Equals(object other) { return other is Scene s && Equals(s); }
		public override int GetHashCode() { return m_Handle; }
	}

	public static class SceneManager
	{
		internal sealed class Data
		{
			internal int handle;
			internal string name;
			internal int buildIndex;
		}

		static readonly List<Data> s_Scenes = new List<Data>();
		static int s_NextHandle;
		static Scene s_Active;
		static Scene s_Target;

		// The scene that new objects go to: the active one, or the one being built.
		internal static Scene TargetScene
		{
			get
			{
				if (s_Target.m_Handle == 0) Init();
				return s_Target;
			}
		}

		internal static Data Find(int handle)
		{
			return s_Scenes.Find(d => d.handle == handle);
		}

		static Scene Add(string name, int buildIndex)
		{
			Data d = new Data { handle = ++s_NextHandle, name = name, buildIndex = buildIndex };
			s_Scenes.Add(d);
			return new Scene(d.handle);
		}

		static void Init()
		{
			if (s_Active.m_Handle != 0) return;
			s_Active = Add("", -1);
			s_Target = s_Active;
			Engine.DontDestroyScene = Add("DontDestroyOnLoad", -1);
		}

		internal static void Reset()
		{
			s_Scenes.Clear();
			s_Active = default(Scene);
			s_Target = default(Scene);
			Init();
		}

		public static Scene GetActiveScene()
		{
			Init();
			return s_Active;
		}

		public static bool SetActiveScene(Scene scene)
		{
			Init();
			if (!scene.IsValid() || scene == Engine.DontDestroyScene) return false;
			s_Active = scene;
			s_Target = scene;
			return true;
		}

		public static Scene GetSceneByName(string name)
		{
			Init();
			Data d = s_Scenes.Find(x => x.name == name && x.handle != Engine.DontDestroyScene.m_Handle);
			return new Scene(d != null ? d.handle : 0);
		}

		public static void MoveGameObjectToScene(GameObject go, Scene scene)
		{
			// A null object, an invalid scene or a child object is silently ignored here, where
			// Unity throws an ArgumentException.
			if (go == null || !scene.IsValid() || go.transform.parent != null) return;
			go.m_Scene = scene;
		}

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

		public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			Init();
			AsyncOperation op = new AsyncOperation();
			op.m_Finish = () => Load(sceneName, mode);
			return op;
		}

		static void Load(string sceneName, LoadSceneMode mode)
		{
			Action build;
			int buildIndex;
			if (!StandIn.FindScene(sceneName, out build, out buildIndex))
			{
				// An unregistered name only prints a console line here; Unity logs an error
				// instead.
				Console.WriteLine("[scene] " + sceneName + " is not registered: nothing loaded");
				return;
			}
			if (mode == LoadSceneMode.Single)
			{
				Engine.DestroyScenes(false);
				s_Scenes.RemoveAll(d => d.handle != Engine.DontDestroyScene.m_Handle);
			}
			Scene scene = Add(sceneName, buildIndex);
			if (mode == LoadSceneMode.Single) s_Active = scene;
			Console.WriteLine("[scene] " + sceneName);
			s_Target = scene;
			Engine.Loading = true;
			try
			{
				build();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			finally
			{
				s_Target = s_Active;
				Engine.WakeLoaded();
			}
		}

		[Obsolete("Use SceneManager.UnloadSceneAsync.")]
		public static bool UnloadScene(string sceneName)
		{
			Scene scene = GetSceneByName(sceneName);
			if (!scene.IsValid() || scene == Engine.DontDestroyScene) return false;
			Engine.DestroyScene(scene);
			s_Scenes.RemoveAll(d => d.handle == scene.m_Handle);
			if (s_Active == scene)
			{
				Data next = s_Scenes.Find(d => d.handle != Engine.DontDestroyScene.m_Handle);
				s_Active = next != null ? new Scene(next.handle) : Add("", -1);
			}
			s_Target = s_Active;
			return true;
		}
	}
}
