using Steamworks;
using Xunit;

// Achievements unlock through the Steam stand-in. The typhoon building's stages count the
// viewpoints the player reaches there (AchievementCheck_*); the last one reached unlocks the
// achievement. (Hit and blow's is in MiniGamesTest, the chapters' ends in ChapterEndTest.)
public class AchievementsTest
{
	[Fact]
	public void TyphoonBuildingIsCompleteOnceEveryViewpointIsReached()
	{
		ChapterSpectoramTest.InAkirasRoom();
		Assert.True(SteamManager.Initialized && SteamUserStats.ResetAllStats(true));

		// Out of Akira's room to the 1F, then along its corridor: 6 and 7, and back to 1.
		Story.Play("m up up up down up up up up up up");
		for (int flag = SpeConst.ACH_CHK_1F_P1; flag <= SpeConst.ACH_CHK_1F_P7; flag++)
		{
			Assert.True(FlagManager.GetFlag(flag));
		}
		Assert.True(SteamUserStats.GetAchievement("ACH_TYPHOON_COMPLETE", out bool achieved) && !achieved);

		// With the other floors', room 402's and the parking's viewpoints seen, the next arrival
		// completes the set.
		for (int flag = SpeConst.ACH_CHK_2F_P1; flag <= SpeConst.ACH_CHK_END; flag++)
		{
			FlagManager.SetFlag(flag, true);
		}
		Story.Play("up");
		Assert.True(SteamUserStats.GetAchievement("ACH_TYPHOON_COMPLETE", out achieved) && achieved);
	}
}
