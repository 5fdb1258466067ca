using System;
using System.Linq;
using SilverMenu.Settings;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Settings, from the main menu: an option changed and applied, kept after a restart (the
// same data folder), and the defaults restored.
public class SettingsTest
{
	[Fact]
	public void ChangedOptionIsKeptAfterRestartAndDefaultsRestore()
	{
		Start.Game();
		string data = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
		Menus.ToMainMenu();
		Story.Press("down down SubmitKeyOnly");
		// The fourth option row is the controls: Original, then WASD.
		Story.Press("down down down down right");
		Assert.Equal("WASD", Menus.Shown("ctrl"));
		Story.Press("movemenuback");
		Assert.True(SilverSettings.PropControls.IsWASD());
		Assert.True(GameObject.Find("ScreenMainMenu").activeSelf);
		Assert.Null(GameObject.Find("ScreenSettings"));

		// After a restart the menus read W, A, S, D for the arrows.
		Start.Game(data);
		Menus.ToMainMenu();
		Assert.True(SilverSettings.PropControls.IsWASD());
		Story.Press("s s SubmitKeyOnly");
		Assert.Equal("WASD", Menus.Shown("ctrl"));
		// Up from the tab row reaches the bottom row: back, then default on its right.
		Story.Press("w d SubmitKeyOnly");
		Assert.Equal("Original", Menus.Shown("ctrl"));
		Story.Press("movemenuback");
		Assert.False(SilverSettings.PropControls.IsWASD());

		Start.Game(data);
		Menus.ToMainMenu();
		Assert.False(SilverSettings.PropControls.IsWASD());
	}

	// The rows are reused for the second tab: what was chosen on the first tab, on a bar and on a
	// row of buttons, is kept through the switch and applied with the second tab's choice on back.
	[Fact]
	public void ChoicesOnBothTabsAreAppliedOnBack()
	{
		Start.Game();
		SceneManager.LoadScene("MainMenu");
		StandIn.RunFrames(60);
		Story.Press("down down SubmitKeyOnly");
		// Up twice from the tab row: the bottom row, then the sound volume's bar.
		Story.Press("up up left");
		Assert.Equal("70", Menus.Shown("s"));
		// Back to the tab row, and on its right the second tab.
		Story.Press("up up up up up up up right SubmitKeyOnly down down left");
		Assert.Equal("Original", Menus.Shown("txt"));
		Story.Press("movemenuback");

		Assert.Equal(0.7f, SilverSettings.PropSound.GetValue());
		Assert.True(SilverSettings.PropTextSpeed.IsOriginal());
	}

	// An option's pressed look, faded out when another is chosen, fades back in when it is chosen again.
	[Fact]
	public void PressedLookFadesBackIn()
	{
		Start.Game();
		SceneManager.LoadScene("MainMenu");
		StandIn.RunFrames(60);
		Story.Press("down down SubmitKeyOnly down down down down right");
		StandIn.TapButton("left");
		StandIn.RunFrames(4);
		ScreenSettingOptionLine line = UnityEngine.Object.FindObjectsOfType<ScreenSettingOptionLine>().Single(l => l.id == "ctrl" && l.isActiveAndEnabled);
		Image pressed = line.GetComponentsInChildren<ScreenSettingOption>()[0].transform.Find("OptionPressed").GetComponent<Image>();
		Assert.InRange(pressed.color.a, 0.01f, 0.99f);
		StandIn.RunFrames(30);
		Assert.Equal(1f, pressed.color.a);
	}

	// What the data folder holds, read at the start: a partial set keeps its values and takes the
	// defaults for the rest; unreadable text, or an index the options no longer offer, gives every
	// default.
	[Fact]
	public void SavedSettingsFallBackToDefaults()
	{
		foreach (var (saved, sound) in new[] { ("{\"s\":3}", 0.3f), ("not json", 0.8f), ("{\"s\":3,\"ctrl\":5}", 0.8f) })
		{
			Start.Game();
			PlayerPrefs.SetString("settings", saved);
			Start.Game(Environment.GetEnvironmentVariable("GAME_DATA_PATH"));
			Assert.Equal(sound, SilverSettings.PropSound.GetValue());
			Assert.False(SilverSettings.PropControls.IsWASD());
		}
	}

	// The new game's language choice is the setting the game reads, kept after a restart.
	[Fact]
	public void ChosenLanguageIsTheOneTheGameReads()
	{
		Start.Game();
		string data = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
		SceneManager.LoadScene("LanguageSelection");
		StandIn.RunFrames(60);
		Story.Press("left SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "NameEntryMenu", 300));

		Start.Game(data);
		SceneManager.LoadScene("Game");
		StandIn.RunFrames(2);
		Assert.Equal(SystemManager.Language.JAPANESE, SystemManager.GetLanguage());
	}
}

// The main menu from the host's start, a chapter until the in-game menu, and what a settings row
// shows.
public static class Menus
{
	public static void ToMainMenu()
	{
		StandIn.RunFrames(60);
		StandIn.TapKey(KeyCode.Return);
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Title", 300));
		StandIn.RunFrames(120);
		StandIn.TapKey(KeyCode.Return);
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu", 600));
		StandIn.RunFrames(60);
	}

	// A chapter played from its start until it hands the player the controls (the in-game menu).
	public static void PlayUntilControls(SystemManager.Chapter chapter)
	{
		Start.Game();
		SilverChapter.ChapterManager.Reset();
		SilverChapter.ChapterManager.PlayChapter(chapter);
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Game", 900));
		Assert.True(StandIn.RunUntil(() => SilverMenu.Menu.isEnabled, 900));
		StandIn.RunFrames(120);
	}

	// Frames until done, for what waits on a worker thread (the save files are read and written on
	// one): a millisecond between frames, up to about five seconds.
	public static void WaitFor(Func<bool> done)
	{
		Assert.True(StandIn.RunUntil(() => { System.Threading.Thread.Sleep(1); return done(); }, 5000));
	}

	// The value that the settings row of an option shows.
	public static string Shown(string id)
	{
		ScreenSettingOptionLine line = UnityEngine.Object.FindObjectsOfType<ScreenSettingOptionLine>().Single(l => l.id == id && l.isActiveAndEnabled);
		return line.transform.Find("value").GetComponent<Text>().text;
	}
}
