using System.Collections;
using Steamworks;
using SolneVik;
using UnityEngine;
using Xunit;

// Job 11: achievements unlock through the Steam stand-in. The typhoon building's stages count the
// viewpoints reached there (AchievementCheck_*); the last one reached unlocks the achievement.
// (Hit and blow's is in MiniGamesTest, the chapters' ends in ChapterEndTest.)
public class AchievementsTest
{
	static IEnumerator FifthFloor()
	{
		Window3DGeneric<int>.CreateB("SPE_SPC_2_TYPHOON5F");
		yield return null;
		Play.Result = 1;
	}

	// What the camera tells on reaching a viewpoint of the stage shown.
	static void Camera(Camera3D.ViewPointEvent what, int viewPoint)
	{
		Object.FindObjectOfType<Camera3D>().viewpointEvent.Invoke(new Camera3D.ViewPointEventData(what, viewPoint, 0, -1));
		StandIn.RunFrames(2);
	}

	[Fact]
	public void TyphoonBuildingIsCompleteOnceEveryViewpointIsReached()
	{
		Play.Chapter(SystemManager.Chapter.T02_Spectoram);
		ScriptManager.EventCall(ScriptManager.AddFunc(FifthFloor));
		Assert.True(StandIn.RunUntil(() => Play.Result == 1, 300));

		// Every other floor's viewpoints seen, and the fifth floor's but its last.
		for (int flag = SpeConst.ACH_CHK_START; flag < SpeConst.FLAG_NUM; flag++)
		{
			FlagManager.SetFlag(flag, flag != SpeConst.ACH_CHK_5F_P4);
		}
		Camera(Camera3D.ViewPointEvent.ArriveMove, 1);
		Camera(Camera3D.ViewPointEvent.LeaveMove, 4);
		Assert.False(FlagManager.GetFlag(SpeConst.ACH_CHK_5F_P4));
		Assert.True(SteamUserStats.GetAchievement("ACH_TYPHOON_COMPLETE", out bool achieved) && !achieved);

		// Arriving there completes the set.
		Camera(Camera3D.ViewPointEvent.ArriveMove, 4);
		Assert.True(FlagManager.GetFlag(SpeConst.ACH_CHK_5F_P4));
		Assert.True(SteamUserStats.GetAchievement("ACH_TYPHOON_COMPLETE", out achieved) && achieved);
	}
}
