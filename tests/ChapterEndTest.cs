using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SilverChapter;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// A chapter's end as the chapters play it: the chapter-end screen (ChapterEnd) holds the
// routine while it shows the chapter and the next, then the scenario is cleared (the next
// chapters open, the chapter's achievement unlocks, the save question leads to the chapter menu);
// and the credit rolls of the last chapter, each holding the routine until it has rolled.
public class ChapterEndTest
{
	static IEnumerator Ending()
	{
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOutIM();
		SystemManager.TimeWait(20);
		yield return null;
		SystemWindowManager.ChapterEnd();
		yield return null;
		Play.Result = 1;
		ChapterManager.ScenarioClear();
	}

	[Fact]
	public void ChapterEndShowsTheChapterAndTheNextThenClearsIt()
	{
		Play.Game();
		ChapterManager.Reset();
		SystemManager.SetChapter(SystemManager.Chapter.T03_Parade);
		string output = Play.Output(() =>
		{
			ScriptManager.EventCall(ScriptManager.AddFunc(Ending));
			StandIn.RunFrames(60 * 20);
		});
		Assert.Contains("[text] upText: DESFILE", output);
		Assert.Contains("[text] downText: A CONTINUACIÓN KAMUÍNDROME...", output);
		Assert.Contains("[sound] XA_TO_BE_CON2", output);
		Assert.Equal(-1, Play.Result);
		Assert.NotNull(Object.FindObjectOfType<ChapterEnd>());

		Assert.True(StandIn.RunUntil(() => Play.Result == 1, 300));
		StandIn.Frame();
		Assert.Null(Object.FindObjectOfType<ChapterEnd>());
		Assert.True(SteamUserStats.GetAchievement("ACH_TRANSMITTER_3_END", out bool achieved) && achieved);
		ChapterManager.SaveData progress = new ChapterManager.SaveData();
		progress.Save();
		Assert.Contains(SystemManager.Chapter.T04_Kamuidrome, progress.chapterListOpened);
		Assert.Contains(SystemManager.Chapter.P03_RPA, progress.chapterListOpened);
		Assert.Contains(SystemManager.Chapter.T03_Parade, progress.chapterListFinished);

		// Not saved: on to the chapter menu.
		StandIn.RunFrames(30);
		Story.Press("right SubmitKeyOnly", 3);
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "ChapterMenu", 600));
	}

	static IEnumerator Credits()
	{
		SystemWindowManager.Credit();
		yield return null;
		Play.Result = 1;
		SystemWindowManager.Credit2();
		yield return null;
		Play.Result = 2;
	}

	[Fact]
	public void CreditsRollOneAfterTheOtherAndHandBackToTheChapter()
	{
		Play.Game();
		ScriptManager.EventCall(ScriptManager.AddFunc(Credits));
		// The first roll draws the pages of its prefab's list (CREDIT_1_1 ..., then CREDIT_2_1 ...).
		string first = Play.Output(() => Assert.True(StandIn.RunUntil(() => Play.Result == 1, 900)));
		Assert.Contains("[text] CreditLetter: C", first);
		Assert.Contains("[text] CreditLetter: 2", first);

		// The second roll draws its credits letter by letter, page by page, to its music.
		string output = Play.Output(() => StandIn.RunFrames(60 * 6));
		Assert.Contains("[sound] D07_Moon", output);
		Assert.Contains("[text] CreditLine2Letter: H", output);
		Assert.Equal(1, Play.Result);

		// Its hundred seconds or so, ten times as fast, each name of its list drawn on its row.
		Time.timeScale = 10;
		HashSet<string> rows = new HashSet<string>();
		Assert.True(StandIn.RunUntil(() =>
		{
			foreach (CreditLine2 line in Object.FindObjectsOfType<CreditLine2>())
				rows.Add(string.Concat(line.GetComponentsInChildren<Text>().Select(letter => letter.text)));
			return Play.Result == 2;
		}, 60 * 20));
		Assert.Contains(rows, row => row.Contains("Tatsunori Endo"));
		Assert.Contains(rows, row => row.Contains("Junpei Oda"));
		StandIn.Frame();
		Assert.Null(Object.FindObjectOfType<CreditManager2>());
	}
}
