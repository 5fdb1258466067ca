using System;
using SilverChapter;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 3: the chapter menu (ChapterManager.Load) plays the chosen chapter: "Empty", then "Game", where
// the chapter's script wakes (its routines registered), is launched, and its first routine runs.
public class ChapterMenuTest
{
	[Fact]
	public void ChoosingAChapterLoadsTheGameAndRunsItsFirstRoutine()
	{
		Start.Clean();
		ChapterManager.Reset();
		new ChapterManager.SaveData
		{
			chapterListOpened = new[] { SystemManager.Chapter.T00_Lunatic, SystemManager.Chapter.T01_Decoyman },
			chapterListFinished = new[] { SystemManager.Chapter.T00_Lunatic }
		}.LoadChapterData();
		ChapterManager.Load();
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "ChapterMenu", 60));
		StandIn.RunFrames(60);

		// The left story's list opens on its last chapter; Submit plays it.
		StandIn.TapButton("SubmitKeyOnly");
		StandIn.RunFrames(60);
		StandIn.TapButton("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Empty", 300));
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Game", 600));
		Assert.True(StandIn.RunUntil(() => SystemManager.Instance.GetComponent<DecScript>() != null, 600));
		Assert.Equal(SystemManager.Chapter.T01_Decoyman, SystemManager.GetChapter());

		// Its routines run on from the first one to the chapter's opening scene, which shows where it
		// starts in the texts of the chapter's data.
		Assert.True(StandIn.RunUntil(() => Array.Exists(UnityEngine.Object.FindObjectsOfType<InformationItem>(), item => item.GetText() == "STR_AREA_C4"), 600));
	}
}
