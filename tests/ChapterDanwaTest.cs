using SilverChapter;
using Steamworks;
using UnityEngine;
using Xunit;

// Chapter T06 (NiwScript): the talk room opens with KUSABI waiting at its viewpoint; the
// contact runs the ending, its lines, the two credit rolls and the chapter's clear.
public class ChapterDanwaTest
{
	[Fact]
	public void ContactingKusabiPlaysTheEndingToTheChaptersClear()
	{
		Story.Launch<NiwScript>(SystemManager.Chapter.T06_Danwa);
		Assert.True(StandIn.RunUntil(() => SolneVik.Window3DGeneric<int>.IsLoaded("NIW_DANWA_ROOM") && SilverMenu.Menu.isEnabled, 1200));
		StandIn.RunFrames(120);
		Assert.Equal(0, FlagManager.GetValue(0));

		// The in-game menu's contact list holds KUSABI at this viewpoint; choosing him runs routine 2.
		Story.Press("c", 60);
		StandIn.TapButton("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => ScriptManager.GetEventState(2), 120));
		Assert.Equal(10, FlagManager.GetValue(0));
		Assert.True(StandIn.RunUntil(() => Object.FindObjectOfType<MessageWindowManager>().messageTag == "SRF_KS_0000", 600));

		Assert.True(StandIn.RunUntil(() => !ScriptManager.GetEventState(2), 20000));
		Assert.True(SteamUserStats.GetAchievement("ACH_TRANSMITTER_6_END", out bool achieved) && achieved);
		ChapterManager.SaveData progress = new ChapterManager.SaveData();
		progress.Save();
		Assert.Contains(SystemManager.Chapter.T06_Danwa, progress.chapterListFinished);
		Assert.Contains(SystemManager.Chapter.P06_YAMI, progress.chapterListOpened);
	}
}
