using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The in-game menu, in a chapter that hands the player the controls: "s" opens it; its back,
// save and settings (each opening its screen) and chapter select (asked yes or no) each do their
// part.
public class GameMenuTest
{
	[Fact]
	public void InGameMenuSavesOpensSettingsAndLeavesForTheChapterMenu()
	{
		Menus.PlayUntilControls(SystemManager.Chapter.T02_Spectoram);
		Story.Press("s");
		Assert.NotNull(GameObject.Find("ScreenGameMenu"));
		Assert.Null(GameObject.Find("MenuBox"));
		Story.Press("movemenuback");
		Assert.Null(GameObject.Find("ScreenGameMenu"));
		Assert.NotNull(GameObject.Find("MenuBox"));

		// Save opens the save screen and settings the settings screen (what they do there is the
		// save screen's and the settings' own tests); back from each to the game menu.
		Story.Press("s down SubmitKeyOnly");
		Assert.Null(GameObject.Find("ScreenGameMenu"));
		Menus.WaitFor(() => GameObject.Find("NewFile") != null);
		Story.Press("movemenuback");
		Assert.NotNull(GameObject.Find("ScreenGameMenu"));
		Story.Press("down SubmitKeyOnly");
		Assert.NotNull(GameObject.Find("ScreenSettings"));
		Story.Press("movemenuback");
		Assert.NotNull(GameObject.Find("ScreenGameMenu"));

		Story.Press("down SubmitKeyOnly");
		Assert.Equal("¿Estás seguro?", GameObject.Find("YesNoText").GetComponent<UnityEngine.UI.Text>().text);
		Story.Press("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "ChapterMenu", 300));
	}
}
