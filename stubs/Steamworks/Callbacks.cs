// Stands in for Steamworks.NET: the callback structs and EResult that the project's Steam code reads.
namespace Steamworks
{
	public enum EResult
	{
		k_EResultOK = 1,
	}

	// Posted when the Steam overlay opens (m_bActive nonzero) or closes.
	public struct GameOverlayActivated_t
	{
		public byte m_bActive;
	}

	// Posted after SteamUserStats.RequestCurrentStats.
	public struct UserStatsReceived_t
	{
		public EResult m_eResult;
	}

	// Posted by SteamUserStats.StoreStats for each achievement unlocked since the last store.
	public struct UserAchievementStored_t
	{
		public string m_rgchAchievementName;
	}
}
