using System.Collections.Generic;
using Common;
using SilverSaveLoad;
using UnityEngine;
using Xunit;

// The save files' rules (the save, load and delete from the menus are SaveLoadScreenTest's):
// slots keep their numbers, a chapter's end saves only its summary, a broken slot is reported.
public class SaveLoadTest
{
	// As the game menu saves: the screen shot first, then a new slot.
	static string Save()
	{
		string id = null;
		ScreenShotManager.BuildScreenShot(4, () => SaveLoad.SaveNew(false, (saved, meta, ok) => id = saved));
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
	public void SlotsKeepTheirNumbersAndABrokenSlotIsReportedBeforeTheLoadGivesUp()
	{
		Play.Chapter(SystemManager.Chapter.T01_Decoyman);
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
