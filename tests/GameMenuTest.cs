using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 7: the in-game menu, in a chapter that hands the player the controls: "s" opens it; its back,
// save (a new file), settings (the language changed) and chapter select (asked yes or no) each do
// their part.
public class GameMenuTest
{
	[Fact]
	public void InGameMenuSavesOpensSettingsAndLeavesForTheChapterMenu()
	{
		Menus.PlayUntilControls(SystemManager.Chapter.T02_Spectoram);
		Menus.Tap("s");
		Assert.NotNull(GameObject.Find("ScreenGameMenu"));
		Assert.Null(GameObject.Find("MenuBox"));
		Menus.Tap("movemenuback");
		Assert.Null(GameObject.Find("ScreenGameMenu"));
		Assert.NotNull(GameObject.Find("MenuBox"));

		// Save, then the row for a new file.
		Menus.Tap("s");
		Menus.Tap("down");
		Menus.Tap("SubmitKeyOnly");
		Assert.Null(GameObject.Find("ScreenGameMenu"));
		Menus.Tap("SubmitKeyOnly");
		Menus.WaitFor(() => GameObject.Find("SaveFile(Clone)") != null);
		Assert.Single(Directory.GetFiles(Application.persistentDataPath + "/save", "*.meta"));
		Assert.Single(Directory.GetFiles(Application.persistentDataPath + "/save", "*.data"));
		Menus.Tap("movemenuback");
		Assert.NotNull(GameObject.Find("ScreenGameMenu"));

		// Settings: the language, on the first row, is the game's as soon as the screen is left.
		Menus.Tap("down");
		Menus.Tap("SubmitKeyOnly");
		Assert.NotNull(GameObject.Find("ScreenSettings"));
		Menus.Tap("down");
		Menus.Tap("left");
		Menus.Tap("movemenuback");
		Assert.NotNull(GameObject.Find("ScreenGameMenu"));
		Assert.Equal(SystemManager.Language.JAPANESE, SystemManager.GetLanguage());

		Menus.Tap("down");
		Menus.Tap("SubmitKeyOnly");
		Assert.Equal("¿Estás seguro?", GameObject.Find("YesNoText").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Menus.Tap("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "ChapterMenu", 300));
	}
}
