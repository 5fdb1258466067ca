// Stands in for Steamworks.NET's SteamManager: the scene script that starts the Steam client, pumps its callbacks and shuts it down.
using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
	protected static SteamManager s_instance;

	// As in Steamworks.NET, asking for the manager creates one when none has woken yet.
	protected static SteamManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				return new GameObject("SteamManager").AddComponent<SteamManager>();
			}
			return s_instance;
		}
	}

	protected bool m_bInitialized;

	public static bool Initialized
	{
		get { return Instance.m_bInitialized; }
	}

	protected virtual void Awake()
	{
		if (s_instance != null)
		{
			Destroy(gameObject);
			return;
		}
		s_instance = this;

		DontDestroyOnLoad(transform.root.gameObject);

		m_bInitialized = SteamAPI.Init();
	}

	protected virtual void OnDestroy()
	{
		if (s_instance != this)
		{
			return;
		}
		s_instance = null;

		if (!m_bInitialized)
		{
			return;
		}
		SteamAPI.Shutdown();
	}

	protected virtual void Update()
	{
		if (!m_bInitialized)
		{
			return;
		}
		SteamAPI.RunCallbacks();
	}
}
