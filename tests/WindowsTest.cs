using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

// Job 9: the desktop and its mail windows (received mail, sent mail, memo, chat) as the chapters
// open them, each running the routine its item names; the minimap; the location caption.
public class WindowsTest
{
	const int Offset = 20;

	// A chapter's mail list, as its Desktop/Mail prefab holds it: the tutorial mail, two received
	// mails, each with the value that keeps its state and the routine that shows it.
	static MailManager Mails()
	{
		MailManager mails = new GameObject("MailManager").AddComponent<MailManager>();
		typeof(MailManager).GetField("mailTitleData", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mails, new[]
		{
			Mail(Offset + 1, 1, "Tutorial"),
			Mail(Offset + 2, 2, "First"),
			Mail(Offset + 3, 3, "Second"),
		});
		MailManager.SetDifferenceNum(Offset);
		return mails;
	}

	static MailManager.MailTitleData Mail(int routine, int value, string subject)
	{
		return new MailManager.MailTitleData { funkNum = routine, LvNum = value, date = "2010.02.05", senderJP = "森島", senderEN = "Morishima", subjectJP = subject, subjectEN = subject, type = MailManager.MailType.Receive };
	}

	static IEnumerator Shown(int routine)
	{
		Play.Answer = routine;
		yield return null;
	}

	// Two mails arrive and the second is read, as the chapters' mail events do it; then the sent
	// mail, the memo and the chat, each from the desktop opened again.
	static IEnumerator Desktop()
	{
		DesktopManager.OpenB();
		yield return null;
		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.SetReceiveRMailNum(2);
		DesktopManager.RMailDblClickB();
		yield return null;
		MailManager.DblClick(Offset + 2);
		yield return null;
		Play.Result = 1;
		DesktopManager.RMailCloseB();
		yield return null;
		foreach (int item in new[] { 5, 6, 7 })
		{
			DesktopManager.OpenB();
			yield return null;
			if (item == 5) DesktopManager.TMailDblClickB(Offset + item);
			if (item == 6) DesktopManager.MemoDblClickB(Offset + item);
			if (item == 7) DesktopManager.ChatDblClickB(Offset + item);
			yield return null;
			Play.Result = item;
		}
	}

	[Fact]
	public void DesktopOpensTheMailThenTheSentMailMemoAndChatEachRunningItsRoutine()
	{
		Play.Game();
		FlagManager.Init(8, 8);
		MailManager mails = Mails();
		for (int routine = Offset + 1; routine <= Offset + 7; routine++)
		{
			int shown = routine;
			ScriptManager.AddFunc(() => Shown(shown), routine);
		}

		string output = Play.Output(() =>
		{
			ScriptManager.EventCall(ScriptManager.AddFunc(Desktop));
			StandIn.RunUntil(() => Play.Result == 1, 900);
		});
		Assert.Contains("[text] DesktopText1: Buzón", output);
		Assert.Contains("[text] subject: First", output);
		Assert.Contains("[sound] SE_MAIL_NEW", output);
		Assert.Equal(Offset + 2, Play.Answer);
		// The mail read is marked so, in its value too (2: opened); the other only received (1).
		Assert.True(MailManager.GetRMailOpened(1));
		Assert.Equal(2, FlagManager.GetValue(2));
		Assert.False(MailManager.GetRMailOpened(0));
		Assert.Equal(1, FlagManager.GetValue(1));

		output = Play.Output(() => StandIn.RunUntil(() => Play.Result == 7, 1800));
		Assert.Equal(7, Play.Result);
		Assert.Contains("[text] header: Send Mail", output);
		Assert.Contains("[text] title: Agenda Morishima", output);
		Assert.Contains("[text] title: a la Sala de Chat", output);
		Assert.Equal(Offset + 7, Play.Answer);
		// Each item's routine is marked as seen in the value its number names, less the offset.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { FlagManager.GetValue(5), FlagManager.GetValue(6), FlagManager.GetValue(7) });
		Assert.Equal(DesktopManager.State.Closed, DesktopManager.GetMailerState());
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
