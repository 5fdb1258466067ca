using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// A slot saved from the in-game menu is listed by the main menu's load screen after a
// restart; loading it (asked yes or no) leads through the chapter menu's Continue back into the
// chapter, with its flags.
public class SaveLoadScreenTest
{
	[Fact]
	public void SavedSlotLoadsAfterRestartAndResumesTheChapterWithItsFlags()
	{
		Menus.PlayUntilControls(SystemManager.Chapter.T02_Spectoram);
		string data = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
		// As the chapter does once the player has gone down its steps; moving is off, as Decoyman's
		// shelter leaves it.
		FlagManager.SetValue(5, 1);
		SilverMenu.Menu.SetMovementOperateFlag(0);
		SaveInANewSlot();

		Start.Game(data);
		Menus.ToMainMenu();
		Story.Press("down SubmitKeyOnly");
		Menus.WaitFor(() => GameObject.Find("chapter") != null);
		Assert.Equal("espectro", GameObject.Find("chapter").GetComponent<Text>().text);
		Story.Press("SubmitKeyOnly");
		Assert.Equal("Cargar Partida N2", GameObject.Find("YesNoText").GetComponent<Text>().text);
		Story.Press("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "ChapterMenu", 300));
		StandIn.RunFrames(60);
		Story.Press("SubmitKeyOnly");
		Menus.WaitFor(() => SceneManager.GetActiveScene().name == "Game");
		Assert.True(StandIn.RunUntil(() => SilverMenu.Menu.isEnabled, 600));
		Assert.Equal(SystemManager.Chapter.T02_Spectoram, SystemManager.GetChapter());
		Assert.NotNull(SystemManager.Instance.GetComponent<SpeScript>());
		Assert.Equal(1, FlagManager.GetValue(5));
		// The menu is the saved one too: "m" opens no movement.
		StandIn.RunFrames(120);
		Story.Press("m");
		Assert.Null(UnityEngine.Object.FindObjectOfType<SilverMenu.Internal.MenuFBMovement>());
	}

	// On the save screen a slot is overwritten, and deleted, only once the warning is answered yes
	// (No is the default); the row for a new file stays.
	[Fact]
	public void OverwriteAndDeleteAskFirst()
	{
		Menus.PlayUntilControls(SystemManager.Chapter.T02_Spectoram);
		string save = Application.persistentDataPath + "/save";
		SaveInANewSlot();
		string data = Directory.GetFiles(save, "*.data").Single();
		string saved = File.ReadAllText(data);
		FlagManager.SetValue(5, 1);

		Story.Press("SubmitKeyOnly");
		Assert.Equal("Sobreescribir N2", GameObject.Find("YesNoText").GetComponent<Text>().text);
		Story.Press("SubmitKeyOnly");
		Assert.Equal(saved, File.ReadAllText(data));
		Story.Press("SubmitKeyOnly left SubmitKeyOnly");
		Menus.WaitFor(() => File.ReadAllText(data) != saved);
		Assert.Equal(data, Directory.GetFiles(save, "*.data").Single());

		// The delete key ("c") is the focused row's: back onto the row after the question.
		Story.Press("down up c");
		Assert.Equal("Borrar N2", GameObject.Find("YesNoText").GetComponent<Text>().text);
		Story.Press("SubmitKeyOnly");
		Assert.True(File.Exists(data));
		Story.Press("down up c left SubmitKeyOnly");
		Assert.Empty(Directory.GetFiles(save));
		Assert.Null(GameObject.Find("SaveFile(Clone)"));
		Assert.NotNull(GameObject.Find("NewFile"));
	}

	// A slot saved at a chapter's end holds no game to resume: loading it opens the chapter menu (the
	// chapter cleared) without Continue. Deleting it, the last slot, leaves the load screen empty.
	[Fact]
	public void SlotSavedAtAChaptersEndOpensTheChapterMenu()
	{
		Menus.PlayUntilControls(SystemManager.Chapter.T02_Spectoram);
		string data = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
		SilverChapter.ChapterManager.ScenarioClear();
		StandIn.RunFrames(30);
		Assert.Equal("¿ Guardar partida ?", GameObject.Find("YesNoText").GetComponent<Text>().text);
		Story.Press("SubmitKeyOnly SubmitKeyOnly");
		Menus.WaitFor(() => GameObject.Find("SaveFile(Clone)") != null);
		Story.Press("movemenuback");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "ChapterMenu", 300));

		// Only the slot keeps which chapters are open.
		Start.Game(data);
		SilverChapter.ChapterManager.Reset();
		LoadTheFirstSlot();
		Assert.Null(GameObject.Find("Continue"));
		Assert.Contains(SystemManager.Chapter.T03_Parade, SilverChapter.ChapterManager.GetChapterList(SilverChapter.Section.Transmitter));

		SceneManager.LoadScene("MainMenu");
		StandIn.RunFrames(60);
		Story.Press("down SubmitKeyOnly");
		Menus.WaitFor(() => GameObject.Find("SaveFile(Clone)") != null);
		Story.Press("c left SubmitKeyOnly");
		Assert.Empty(Directory.GetFiles(data + "/save"));
		Assert.NotNull(GameObject.Find("noData"));
	}

	// A slot whose game no longer reads: Continue gives up and leaves the chapter menu to choose in
	// again.
	[Fact]
	public void BrokenSlotLeavesTheChapterMenuToChooseAgain()
	{
		Menus.PlayUntilControls(SystemManager.Chapter.T02_Spectoram);
		string data = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
		SaveInANewSlot();
		File.WriteAllText(Directory.GetFiles(data + "/save", "*.data").Single(), "{");

		Start.Game(data);
		LoadTheFirstSlot();
		Story.Press("SubmitKeyOnly");
		// Through the fade and the load no button of the chapter menu takes a second press.
		Assert.True(GameObject.Find("Continue").GetComponent<SilverMenu.MenuButtonSimple>().IsBlocked());
		Menus.WaitFor(() => !GameObject.Find("Continue").GetComponent<SilverMenu.MenuButtonSimple>().IsBlocked());
		StandIn.RunFrames(120);
		Assert.Equal("ChapterMenu", SceneManager.GetActiveScene().name);
	}

	// The in-game menu's save, into the row for a new file.
	static void SaveInANewSlot()
	{
		Story.Press("s down SubmitKeyOnly SubmitKeyOnly");
		Menus.WaitFor(() => GameObject.Find("SaveFile(Clone)") != null);
	}

	// The main menu's load screen, its first slot loaded (yes), on to the chapter menu.
	static void LoadTheFirstSlot()
	{
		SceneManager.LoadScene("MainMenu");
		StandIn.RunFrames(60);
		Story.Press("down SubmitKeyOnly");
		Menus.WaitFor(() => GameObject.Find("SaveFile(Clone)") != null);
		Story.Press("SubmitKeyOnly SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "ChapterMenu", 300));
		StandIn.RunFrames(60);
	}
}
