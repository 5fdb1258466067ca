using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 7: the in-game menu, in a chapter that hands the player the controls: "s" opens it; its back,
// save and settings (each opening its screen) and chapter select (asked yes or no) each do their
// part.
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

		// Save opens the save screen and settings the settings screen (what they do there is the
		// save screen's and the settings' own tests); back from each to the game menu.
		Menus.Tap("s");
		Menus.Tap("down");
		Menus.Tap("SubmitKeyOnly");
		Assert.Null(GameObject.Find("ScreenGameMenu"));
		Menus.WaitFor(() => GameObject.Find("NewFile") != null);
		Menus.Tap("movemenuback");
		Assert.NotNull(GameObject.Find("ScreenGameMenu"));
		Menus.Tap("down");
		Menus.Tap("SubmitKeyOnly");
		Assert.NotNull(GameObject.Find("ScreenSettings"));
		Menus.Tap("movemenuback");
		Assert.NotNull(GameObject.Find("ScreenGameMenu"));

		Menus.Tap("down");
		Menus.Tap("SubmitKeyOnly");
		Assert.Equal("¿Estás seguro?", GameObject.Find("YesNoText").GetComponent<UnityEngine.UI.Text>().text);
		Menus.Tap("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "ChapterMenu", 300));
	}
}
