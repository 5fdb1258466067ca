using Steamworks;
using UnityEngine;

/// <summary>
/// The game's achievements on Steam. Callers unlock one by its Achievement name; the class asks
/// Steam for the user's stats once, and stores what was set each time the stats are valid.
/// </summary>
public class SteamStatsAndAchievements : MonoBehaviour
{
    public enum Achievement : int
    {
        ACH_TRANSMITTER_0_END,
        ACH_TRANSMITTER_1_END,
        ACH_TRANSMITTER_2_END,
        ACH_TRANSMITTER_3_END,
        ACH_TRANSMITTER_4_END,
        ACH_TRANSMITTER_5_END,
        ACH_TRANSMITTER_6_END,
        ACH_TRANSMITTER_7_END,
        ACH_PLACEBO_1_END,
        ACH_PLACEBO_2_END,
        ACH_PLACEBO_3_END,
        ACH_PLACEBO_4_END,
        ACH_PLACEBO_5_END,
        ACH_PLACEBO_6_END,
        ACH_ORIGINAL_SETTINGS,
        ACH_TELEPHONE_1MINUTE,
        ACH_FOREST_PERFECT,
        ACH_MIKUMO_DOCUMENT,
        ACH_KURAYAMI_DANCE,
        ACH_25_WORD,
        ACH_AKAMIMI,
        ACH_HIT_AND_BLOW,
        ACH_TYPHOON_COMPLETE,
    };

    private static SteamStatsAndAchievements s_instance;

    // Chapters unlock from any scene, so the first call makes the object when no scene holds one.
    public static SteamStatsAndAchievements Instance
    {
        get
        {
            if (s_instance == null)
            {
                return new GameObject("SteamStatsAndAchievements").AddComponent<SteamStatsAndAchievements>();
            }
            return s_instance;
        }
    }

    // Did we get the stats from Steam?
    private bool m_bRequestedStats;
    private bool m_bStatsValid;

    // Should we store stats this frame?
    private bool m_bStoreStats;

    protected Callback<UserStatsReceived_t> m_UserStatsReceived;
    protected Callback<UserAchievementStored_t> m_UserAchievementStored;

    void Awake()
    {
        if (s_instance != null)
        {
            Destroy(this);
            return;
        }
        s_instance = this;
        DontDestroyOnLoad(gameObject);

        if (!SteamManager.Initialized)
            return;

        m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
        m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);
    }

    void Update()
    {
        if (!SteamManager.Initialized)
            return;

        if (!m_bRequestedStats)
        {
            // The answer comes back as UserStatsReceived_t.
            m_bRequestedStats = SteamUserStats.RequestCurrentStats();
        }

        if (!m_bStatsValid)
            return;

        if (m_bStoreStats)
        {
            // If this fails, we never sent anything to the server, so try again next frame.
            m_bStoreStats = !SteamUserStats.StoreStats();
        }
    }

    /// <summary>
    /// A game that ends, won or lost, stores what it set; one that becomes active has nothing to
    /// reset, since the game keeps no per-game stats.
    /// </summary>
    internal void OnGameStateChange(EClientGameState eNewState)
    {
        if (!SteamManager.Initialized)
            return;

        if (eNewState != EClientGameState.k_EClientGameActive)
        {
            m_bStoreStats = true;
        }
    }

    public void UnlockAchievement(string name)
    {
        if (!SteamManager.Initialized)
            return;

        SteamUserStats.SetAchievement(name);

        // The unlock reaches Steam at the next store.
        m_bStoreStats = true;
    }

    private void OnUserStatsReceived(UserStatsReceived_t pCallback)
    {
        if (pCallback.m_eResult == EResult.k_EResultOK)
        {
            Debug.Log("Received stats and achievements from Steam");
            m_bStatsValid = true;
        }
        else
        {
            Debug.Log("RequestStats - failed, " + pCallback.m_eResult);
        }
    }

    private void OnAchievementStored(UserAchievementStored_t pCallback)
    {
        Debug.Log("Stored Achievement for Steam: " + pCallback.m_rgchAchievementName);
    }
}
