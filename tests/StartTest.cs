using System;
using System.IO;
using SilverMenu;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Job 1: the start, from the host's own scenes: Logo, then Title (opening, a key), then the main menu.
public class StartTest
{
	[Fact]
	public void LogoAndTitleLeadToTheMainMenuAndItsButtons()
	{
		Start.Game();
		Assert.Equal("Logo", SceneManager.GetActiveScene().name);

		StandIn.RunFrames(60);
		StandIn.TapKey(KeyCode.Return);
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Title", 300));

		// The title takes a key once the opening has played and the title video shows.
		StandIn.RunFrames(120);
		StandIn.TapKey(KeyCode.Return);
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu", 600));
		StandIn.RunFrames(60);

		foreach (string name in new[] { "NewGame", "Load", "Settings", "Exit" })
		{
			Assert.True(GameObject.Find(name).GetComponent<MenuButtonSimple>().isActiveAndEnabled, name);
		}
	}
}

// What every test of a job does first: a clean engine, data folder and input, and the host's scenes.
public static class Start
{
	public static void Game()
	{
		Clean();
		SceneManager.LoadScene("Logo");
		StandIn.Frame();
	}

	public static void Clean()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		StandIn.Reset();
		Scenes.RegisterAll();
	}
}
