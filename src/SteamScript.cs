/*
 * When Steam is initialized, logs the user's persona name, registers for overlay events and marks
 * the stats component as active in game. The overlay callback stops game time while the overlay is
 * open.
 */
using Steamworks;
using UnityEngine;

public class SteamScript : MonoBehaviour
{
    private SteamStatsAndAchievements m_StatsAndAchievements;

    /// <summary>
    /// Kept in a field so that the callback registration stays referenced.
    /// </summary>
    protected Callback<GameOverlayActivated_t> m_GameOverlayActivated;

    void Start()
    {
        if (SteamManager.Initialized)
        {
            string name = SteamFriends.GetPersonaName();
            Debug.Log("Steam:Login User " + name); //ログインした人の名前のコメント

            m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated); //呼び出し


            // FindObjectOfType returns null if no such component is in the scene, and the next
            // line needs one.
            m_StatsAndAchievements = FindObjectOfType<SteamStatsAndAchievements>();

            m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameActive);

        }
    }

    void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
    {
        if (pCallback.m_bActive != 0)
        {
            Debug.Log("Steam Overlay has been activated"); //ゲーム内オーバーレイを起動したらこのコメント

            // A time scale of 0 halts time-scaled updates; closing the overlay sets it back to 1,
            // not to any earlier scale.
            Time.timeScale = 0f;
        }
        else
        {
            Debug.Log("Steam Overlay has been closed"); //ゲーム内オーバーレイを終了したらこのコメント

            Time.timeScale = 1f;
        }
    }

    void OnGUI()
    {
        
    }
}
