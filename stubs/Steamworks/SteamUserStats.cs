// Stands in for Steamworks.NET: SteamUserStats, the user's achievements, kept in memory for the whole run.
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamUserStats
	{
		static readonly HashSet<string> s_Achieved = new HashSet<string>();
		static readonly List<string> s_Unstored = new List<string>();

		// Asks for the user's stats; the answer comes as UserStatsReceived_t on the next SteamAPI.RunCallbacks.
		public static bool RequestCurrentStats()
		{
			SteamAPI.TestIfAvailable();
			SteamAPI.Post(new UserStatsReceived_t { m_eResult = EResult.k_EResultOK });
			return true;
		}

		public static bool GetAchievement(string pchName, out bool pbAchieved)
		{
			SteamAPI.TestIfAvailable();
			pbAchieved = s_Achieved.Contains(pchName);
			return true;
		}

		public static bool SetAchievement(string pchName)
		{
			SteamAPI.TestIfAvailable();
			if (s_Achieved.Add(pchName))
			{
				s_Unstored.Add(pchName);
			}
			return true;
		}

		// Sends what was set; each newly unlocked achievement is answered with UserAchievementStored_t.
		public static bool StoreStats()
		{
			SteamAPI.TestIfAvailable();
			foreach (string name in s_Unstored)
			{
				SteamAPI.Post(new UserAchievementStored_t { m_rgchAchievementName = name });
			}
			s_Unstored.Clear();
			return true;
		}

		// Clears the user's stats, and the achievements too when asked (Steam's own reset, for tests).
		public static bool ResetAllStats(bool bAchievementsToo)
		{
			SteamAPI.TestIfAvailable();
			if (bAchievementsToo)
			{
				s_Achieved.Clear();
				s_Unstored.Clear();
			}
			return true;
		}
	}
}
