using System;
using System.Linq;
using SilverMenu.Settings;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Job 5: settings, from the main menu: an option changed and applied, kept after a restart (the
// same data folder), and the defaults restored.
public class SettingsTest
{
	[Fact]
	public void ChangedOptionIsKeptAfterRestartAndDefaultsRestore()
	{
		Start.Game();
		string data = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
		Menus.ToMainMenu();
		Menus.Tap("down", 2);
		Menus.Tap("SubmitKeyOnly");
		// The fourth option row is the controls: Original, then WASD.
		Menus.Tap("down", 4);
		Menus.Tap("right");
		Assert.Equal("WASD", Menus.Shown("ctrl"));
		Menus.Tap("movemenuback");
		Assert.True(SilverSettings.PropControls.IsWASD());
		Assert.True(GameObject.Find("ScreenMainMenu").activeSelf);
		Assert.Null(GameObject.Find("ScreenSettings"));

		// After a restart the menus read W, A, S, D for the arrows.
		Start.Game(data);
		Menus.ToMainMenu();
		Assert.True(SilverSettings.PropControls.IsWASD());
		Menus.Tap("s", 2);
		Menus.Tap("SubmitKeyOnly");
		Assert.Equal("WASD", Menus.Shown("ctrl"));
		// Up from the tab row reaches the bottom row: back, then default on its right.
		Menus.Tap("w");
		Menus.Tap("d");
		Menus.Tap("SubmitKeyOnly");
		Assert.Equal("Original", Menus.Shown("ctrl"));
		Menus.Tap("movemenuback");
		Assert.False(SilverSettings.PropControls.IsWASD());

		Start.Game(data);
		Menus.ToMainMenu();
		Assert.False(SilverSettings.PropControls.IsWASD());
	}
}

// The main menu from the host's start, the keys the menus read, and what a settings row shows.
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

	public static void Tap(string button, int times = 1)
	{
		for (int i = 0; i < times; i++)
		{
			StandIn.TapButton(button);
			StandIn.RunFrames(30);
		}
	}

	// The value that the settings row of an option shows.
	public static string Shown(string id)
	{
		ScreenSettingOptionLine line = UnityEngine.Object.FindObjectsOfType<ScreenSettingOptionLine>().Single(l => l.id == id && l.isActiveAndEnabled);
		return line.transform.Find("value").GetComponent<Text>().text;
	}
}
