using SilverMenu;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// A new game, from the main menu through the language choice and the name entry, to the start
// of the first chapter (the name entry's OK plays chapter T00 through the "Empty" and "Game" scenes,
// where its script is launched on its start event).
public class NewGameTest
{
	[Fact]
	public void NewGameAsksLanguageAndNameThenStartsTheFirstChapter()
	{
		Start.Game();
		Menus.ToMainMenu();

		StandIn.TapButton("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "LanguageSelection", 300));
		StandIn.RunFrames(60);
		StandIn.TapButton("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "NameEntryMenu", 300));
		Assert.True(ScreenLanguage.IsLanguageSelected());
		Assert.Equal(SystemManager.Language.ENGLISH, SilverSettings.PropLanguage.GetValue());

		StandIn.RunFrames(60);
		StandIn.TypeText("Alice");
		StandIn.RunFrames(5);
		Story.Press("SubmitKeyOnly", 5);
		StandIn.TapButton("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Empty", 300));
		Assert.Equal("Alice", SilverUser.UserName.Value);
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Game", 600));
		Assert.True(StandIn.RunUntil(() => SystemManager.Instance.GetComponent<LunScript>() != null, 600));
		StandIn.RunFrames(5);
		Assert.Equal(SystemManager.Chapter.T00_Lunatic, SystemManager.GetChapter());
		Assert.True(ScriptManager.GetEventState(0));
	}
}
