using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using SilverMenu;
using SilverSaveLoad;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The start, from the host's own scenes: Logo, then Title (opening, a key), then the main menu.
public class StartTest
{
	[Fact]
	public void LogoAndTitleLeadToTheMainMenuAndItsButtons()
	{
		Start.Game();
		Assert.Equal("Logo", SceneManager.GetActiveScene().name);

		// A key at the logo, then one at the title once its opening has played.
		Menus.ToMainMenu();

		foreach (string name in new[] { "NewGame", "Load", "Settings", "Exit" })
		{
			Assert.True(GameObject.Find(name).GetComponent<MenuButtonSimple>().isActiveAndEnabled, name);
		}
	}
}

// What every test does first: a clean engine, data folder and input, and the host's scenes.
public static class Start
{
	// dataPath: the data folder of an earlier start, to start again with its settings and saves.
	public static void Game(string dataPath = null)
	{
		Clean(dataPath);
		SceneManager.LoadScene("Logo");
		StandIn.Frame();
	}

	// The same, up to the first scene, which the test loads itself.
	public static void Clean(string dataPath = null)
	{
		// Reset saves the last start's prefs to its data folder, so the folder changes after it.
		StandIn.Reset();
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		// The settings and the save folder are read once a process, from the data folder, by the
		// static constructors: read once more here, as a new process would.
		typeof(SilverSettings).GetMethod("Init", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		RuntimeHelpers.RunClassConstructor(typeof(SaveLoad).TypeHandle);
		typeof(SaveLoad).GetField("SaveDirectory", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Application.persistentDataPath + "/save");
		typeof(SaveLoad).GetField("nextNumber", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
		Directory.CreateDirectory(Application.persistentDataPath + "/save");
		Scenes.RegisterAll();
	}
}
