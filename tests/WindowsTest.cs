using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The desktop and its mail windows (received mail, sent mail, memo, chat) as the chapters
// open them, each running the routine its item names; the minimap; the location caption.
public class WindowsTest
{
	// RDE's desktop, as its routines open it, with the chapter's mail list and flags: two of its
	// mails arrive and the first is read; then its sent mail, memo and chat, each from the desktop
	// opened again, each running the chapter's routine of its number.
	static IEnumerator Desktop()
	{
		DesktopManager.OpenB();
		yield return null;
		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.SetReceiveRMailNum(2);
		DesktopManager.RMailDblClickB();
		yield return null;
		MailManager.DblClick(73);
		yield return null;
		while (ScriptManager.GetEventState(73)) yield return null;
		Play.Result = 1;
		DesktopManager.RMailCloseB();
		yield return null;
		foreach (int item in new[] { 98, 81, 101 })
		{
			DesktopManager.OpenB();
			yield return null;
			if (item == 98) DesktopManager.TMailDblClickB(item);
			if (item == 81) DesktopManager.MemoDblClickB(item);
			if (item == 101) DesktopManager.ChatDblClickB(item);
			yield return null;
			Play.Result = item;
		}
	}

	[Fact]
	public void DesktopOpensTheMailThenTheSentMailMemoAndChatEachRunningItsRoutine()
	{
		Play.Chapter(SystemManager.Chapter.P01_RDE);
		List<string> spoken = null;
		string output = Play.Output(() =>
		{
			ScriptManager.EventCall(ScriptManager.AddFunc(Desktop));
			spoken = Story.Read(() => Play.Result == 1, 1200);
		});
		Assert.Contains("[text] DesktopText1: Buzón", output);
		Assert.Contains("[text] subject: R1_MAIL_00", output);
		Assert.Contains("[sound] SE_MAIL_NEW", output);
		Assert.Contains("MAIL_S1_0000", spoken);
		// The mail read is marked so, in its value too (2: opened); the other only received (1).
		Assert.True(MailManager.GetRMailOpened(0));
		Assert.Equal(2, FlagManager.GetValue(26));
		Assert.False(MailManager.GetRMailOpened(1));
		Assert.Equal(1, FlagManager.GetValue(2));

		output = Play.Output(() => spoken = Story.Read(() => Play.Result == 101, 3000));
		Assert.Contains("[text] header: Send Mail", output);
		Assert.Contains("[text] title: Agenda Morishima", output);
		Assert.Contains("[text] title: a la Sala de Chat", output);
		Assert.Equal(new[] { "MAIL_S1_0360", "MAIL_S1_0070", "CHAT_S1_0010" }, spoken.GetRange(0, 3));
		// Each item's routine is marked as seen in the value its number names, less the chapter's offset.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { FlagManager.GetValue(98 - RDEConst.D_NUM), FlagManager.GetValue(81 - RDEConst.D_NUM), FlagManager.GetValue(101 - RDEConst.D_NUM) });
	}

	static IEnumerator MiniMap()
	{
		MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		MiniMapWindowManager.SetXY(120, 100);
		MiniMapWindowManager.MiniMap(MapDefine.eMap._57);
		yield return null;
		Play.Result = 1;
	}

	[Fact]
	public void MiniMapDrawsItsAreaAndHandsBackSoonerWithSubmitHeld()
	{
		Play.Game();
		int frames = 0;
		string output = Play.Output(() =>
		{
			ScriptManager.EventCall(ScriptManager.AddFunc(MiniMap));
			for (; Play.Result != 1 && frames < 900; frames++) StandIn.Frame();
		});
		Assert.Contains("[text] MiniMapLineName1: route.CIRCLE", output);
		Assert.Contains("[text] MiniMapLineName3: a vacant lot", output);
		Assert.Equal(1, Play.Result);

		// Submit held skips the pauses after the names and after the routes (three seconds).
		Play.Result = -1;
		StandIn.PressButton("Submit");
		int held = 0;
		ScriptManager.EventCall(ScriptManager.AddFunc(MiniMap));
		for (; Play.Result != 1 && held < 900; held++) StandIn.Frame();
		StandIn.ReleaseButton("Submit");
		Assert.Equal(1, Play.Result);
		Assert.True(frames - held >= 180, frames + " " + held);
	}

	[Fact]
	public void LocationCaptionShowsTheChapterAndThePlacesAndRedrawsOnlyThoseThatChange()
	{
		Play.Game();
		SystemManager.SetChapter(SystemManager.Chapter.T02_Spectoram);
		MessageManager.LoadFromJson("SpeMessage");
		InformationManager info = Object.FindObjectOfType<InformationManager>();
		InformationItem chapter = Play.Get<InformationItem>(info, "chapterItem");
		InformationItem[] places = Play.Get<InformationItem[]>(info, "infoItems");

		// Three places and none for the last: the chapter's name and the three slide in.
		SystemWindowManager.SetLocation("INFO_1", "INFO_2_B1", "INFO_3_DVSS", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		StandIn.RunFrames(60);
		Assert.Equal("Espectro", chapter.GetText());
		Assert.Equal(new[] { "INFO_1", "INFO_2_B1", "INFO_3_DVSS", "" }, System.Array.ConvertAll(places, place => place.GetText()));
		Assert.Equal(new[] { InformationItem.STATE.VIEW, InformationItem.STATE.VIEW, InformationItem.STATE.VIEW, InformationItem.STATE.HIDE }, System.Array.ConvertAll(places, place => place.state));
		Assert.Equal(0f, places[3].GetWidth());

		// Moving on in the same building: the first place stays, the others change.
		string output = Play.Output(() =>
		{
			SystemWindowManager.SetLocation("INFO_1", "INFO_2_A3", "INFO_3_PREC", "INFO_4_DPT1");
			StandIn.RunFrames(120);
		});
		Assert.DoesNotContain("INFO_1", output);
		Assert.Contains("[text] text: INFO_4_DPT1", output);
		Assert.Equal(new[] { "INFO_1", "INFO_2_A3", "INFO_3_PREC", "INFO_4_DPT1" }, System.Array.ConvertAll(places, place => place.GetText()));
		Assert.All(places, place => Assert.Equal(InformationItem.STATE.VIEW, place.state));

		// No place at all (a chapter's end): everything slides out, the chapter's name too.
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		StandIn.RunFrames(120);
		Assert.Equal(InformationItem.STATE.HIDE, chapter.state);
		Assert.All(places, place => Assert.Equal(InformationItem.STATE.HIDE, place.state));
	}
}
