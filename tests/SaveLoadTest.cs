using System;
using System.Collections.Generic;
using System.IO;
using Common;
using SilverSaveLoad;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 6: a slot saved in a chapter (its flags and values, the routines to run again, the chapter),
// listed, loaded in a later start, where the chapter resumes with them, and deleted.
public class SaveLoadTest
{
	// The Decoyman chapter as ChapterManager starts it, part way through its woodland scene: the
	// scene's routine has marked value 1 (the scene is set up) and asks to run again on a load.
	static void InTheWoodland()
	{
		Core.Game();
		SystemManager.SetChapter(SystemManager.Chapter.T01_Decoyman);
		SystemManager.LoadChapterData();
		StandIn.Frame();
		FlagManager.SetValue(1, 100);
		FlagManager.SetValue(17, 2);
		FlagManager.SetFlag(22, true);
		ScriptManager.OnLoadAddFunction(DecConst.P01S04_MOVESTART_EVENT);
	}

	// As the game menu saves: the screen shot first, then a new slot.
	static string Save()
	{
		string id = null;
		ScreenShotManager.BuildScreenShot(4, () => SaveLoad.SaveNew(false, (saved, meta, ok) => id = saved));
		StandIn.Frame();
		// The game goes on while the slot is written.
		FlagManager.SetValue(17, 3);
		Assert.True(StandIn.RunUntil(() => id != null, 3000));
		return id;
	}

	static List<SaveLoad.SaveMeta> Slots()
	{
		List<SaveLoad.SaveMeta> slots = null;
		SaveLoad.GetSaveFileMetaList((list, ok) => slots = list);
		Assert.True(StandIn.RunUntil(() => slots != null, 3000));
		return slots;
	}

	[Fact]
	public void ASavedSlotLoadsBackItsChapterAndFlagsAndIsDeleted()
	{
		InTheWoodland();
		string dataPath = Application.persistentDataPath;
		string id = Save();
		SaveLoad.SaveMeta slot = Assert.Single(Slots());
		Assert.Equal(id, slot.id);
		Assert.Equal(SystemManager.Chapter.T01_Decoyman, slot.chapterId);

		// A later start: the slot is loaded and restored, as the chapter menu's continue does.
		Start.Game(dataPath);
		SaveLoad.SaveFile file = null;
		SaveLoad.Load(Assert.Single(Slots()).id, loaded => file = loaded);
		Assert.True(StandIn.RunUntil(() => file != null, 3000));
		bool restored = false;
		file.Restore(() => restored = true);
		Assert.True(StandIn.RunUntil(() => restored, 3000));

		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.Equal(SystemManager.Chapter.T01_Decoyman, SystemManager.GetChapter());
		Assert.Equal(100, FlagManager.GetValue(1));
		Assert.Equal(2, FlagManager.GetValue(17));
		Assert.True(FlagManager.GetFlag(22));
		// The woodland routine has run again and taken up the saved scene at once (its radar), not
		// set it up anew (its 3D stage first).
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<SilverRadar.Radar>());

		Assert.True(SaveLoad.Delete(id));
		Assert.Empty(Slots());
		Assert.Empty(Directory.GetFiles(dataPath + "/save"));
	}

	[Fact]
	public void SlotsKeepTheirNumbersAndABrokenSlotIsReportedBeforeTheLoadGivesUp()
	{
		InTheWoodland();
		string first = Save();
		string second = Save();
		// Overwritten, a slot keeps its id and number; listed, slots come in number order.
		SaveLoad.SaveMeta firstMeta = Slots()[0];
		SaveLoad.SaveMeta overwritten = null;
		ScreenShotManager.BuildScreenShot(4, () => SaveLoad.SaveOverride(first, firstMeta, false, (meta, ok) => overwritten = meta));
		Assert.True(StandIn.RunUntil(() => overwritten != null, 3000));
		Assert.Equal(new[] { first, second }, Slots().ConvertAll(meta => meta.id));
		Assert.Equal(new[] { 2, 3 }, Slots().ConvertAll(meta => meta.number));

		// A chapter's end saves only its summary: it is listed, but its game cannot be loaded.
		string end = null;
		SaveLoad.SaveNew(true, (saved, meta, ok) => end = saved);
		Assert.True(StandIn.RunUntil(() => end != null, 3000));
		Assert.True(Slots()[2].endOfChapter);
		bool answered = false;
		SaveLoad.SaveFile file = null;
		SaveLoad.Load(end, loaded => { file = loaded; answered = true; });
		// The load waits on the file error shown until it is acknowledged.
		StandIn.RunFrames(30);
		Assert.False(answered);
		Assert.StartsWith("File error", GameObject.Find("ScreenMessage").transform.Find("text").GetComponent<UnityEngine.UI.Text>().text);
		StandIn.Click(GameObject.Find("MessageOK"));
		Assert.True(StandIn.RunUntil(() => answered, 300));
		Assert.Null(file);
	}
}
