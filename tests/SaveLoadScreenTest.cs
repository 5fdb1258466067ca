using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Job 6: a slot saved from the in-game menu is listed by the main menu's load screen after a
// restart; loading it (asked yes or no) leads through the chapter menu's Continue back into the
// chapter, with its flags.
public class SaveLoadScreenTest
{
	[Fact]
	public void SavedSlotLoadsAfterRestartAndResumesTheChapterWithItsFlags()
	{
		Menus.PlayUntilControls(SystemManager.Chapter.T02_Spectoram);
		string data = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
		// As the chapter does once the player has gone down its steps.
		FlagManager.SetValue(5, 1);
		Menus.Tap("s");
		Menus.Tap("down");
		Menus.Tap("SubmitKeyOnly");
		Menus.Tap("SubmitKeyOnly");
		Menus.WaitFor(() => GameObject.Find("number") != null);

		Start.Game(data);
		Menus.ToMainMenu();
		Menus.Tap("down");
		Menus.Tap("SubmitKeyOnly");
		Menus.WaitFor(() => GameObject.Find("chapter") != null);
		Assert.Equal("espectro", GameObject.Find("chapter").GetComponent<Text>().text);
		Menus.Tap("SubmitKeyOnly");
		Assert.Equal("Cargar Partida N2", GameObject.Find("YesNoText").GetComponent<Text>().text);
		Menus.Tap("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "ChapterMenu", 300));
		StandIn.RunFrames(60);
		Menus.Tap("SubmitKeyOnly");
		Menus.WaitFor(() => SceneManager.GetActiveScene().name == "Game");
		Assert.True(StandIn.RunUntil(() => SilverMenu.Menu.isEnabled, 600));
		Assert.Equal(SystemManager.Chapter.T02_Spectoram, SystemManager.GetChapter());
		Assert.NotNull(SystemManager.Instance.GetComponent<SpeScript>());
		Assert.Equal(1, FlagManager.GetValue(5));
	}
}
