using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SilverMessage;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Messages a chapter speaks (MessageWindowManager.Speak) in the Game scene's message window: the
// window opens and closes as each message's data says, draws its lines a character at a time, and
// holds the chapter's routine until the message is through, at a key wait until Submit.
public class MessageWindowTest
{
	[Fact]
	public void AChapterSpeaksAMessageThatWaitsForSubmitThenGoesOn()
	{
		Talk.Game();
		Talk.Message("SRF_SM_S01P06S01_0600", "SUMIO", "Hello\\k there\\nsecond line\\k", true, true);
		List<string> steps = Talk.Run("SRF_SM_S01P06S01_0600");

		StandIn.RunFrames(120);
		Assert.Equal(FilmWindowBase.State.WINDOW_OPENED, MessageWindowManager.GetState());
		Assert.Equal(new[] { "Hello" }, Talk.Shown());
		Assert.Single(MessageWindowManager.Instance.GetComponentsInChildren<SilverCursor>());
		Assert.Empty(steps);

		StandIn.TapButton("Submit");
		StandIn.RunFrames(60);
		Assert.Equal(new[] { "Hello there", "second line" }, Talk.Shown());
		Assert.Empty(steps);

		StandIn.TapButton("Submit");
		Assert.True(StandIn.RunUntil(() => steps.Count > 0, 120));
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, MessageWindowManager.GetState());
		Assert.Equal(new[] { "after SRF_SM_S01P06S01_0600" }, steps);
	}

	[Fact]
	public void TheWindowStaysOpenBetweenMessagesUntilOneWhoseDataClosesIt()
	{
		Talk.Game();
		// Each message's data: whether it opens the window, closes it, and keeps its text at its end;
		// a new speaker in the open window starts on a clear window.
		Talk.Message("SRF_SM_S01P06S01_0430", "SUMIO", "one\\k", true, false, true);
		Talk.Message("SRF_SM_S01P06S01_0440", "SUMIO", "two\\k", false, false);
		Talk.Message("SRF_SM_S01P06S01_0450", "SUMIO", "three\\k", false, false, true);
		Talk.Message("SRF_SM_S01P06S01_0460", "KUSABI", "four\\k", false, true);
		List<string> steps = Talk.Run("SRF_SM_S01P06S01_0430", "SRF_SM_S01P06S01_0440", "SRF_SM_S01P06S01_0450", "SRF_SM_S01P06S01_0460");
		List<string> seen = new List<string>();
		for (int i = 0; i < 5; i++)
		{
			StandIn.RunFrames(90);
			seen.Add(string.Join("/", Talk.Shown()) + " " + MessageWindowManager.GetState() + " " + steps.Count);
			StandIn.TapButton("Submit");
		}
		Assert.Equal(new[] { "one WINDOW_OPENED 0", "one/two WINDOW_OPENED 1", "three WINDOW_OPENED 2", "four WINDOW_OPENED 3", " WINDOW_CLOSED 4" }, seen);
	}

	[Fact]
	public void TheWindowIsSizedToTheLongestLineOfTheMessagesItShowsUntilItCloses()
	{
		Talk.Game();
		Talk.Message("SRF_SM_S01P06S01_0430", "SUMIO", "short\\k", true, false);
		Talk.Message("SRF_SM_S01P06S01_0440", "SUMIO", "a much longer line\\nand two\\nmore\\k", false, true);
		Vector2 all = SizeAtOpen();
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE_FIRST);
		Vector2 first = SizeAtOpen();
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
		MessageWindowManager.SetSrfWinMaxSize(20, 50);
		Vector2 capped = SizeAtOpen();
		// Three lines high for the longest block, as wide as its longest line; only the first
		// message's one line when sized by the first; no more than the maximum set.
		Assert.Equal(90f, first.y);
		Assert.Equal(270f, all.y);
		Assert.True(all.x > first.x);
		Assert.Equal(new Vector2(120f, 150f), capped);
	}

	// The window's size as it opens for the first message of two.
	static Vector2 SizeAtOpen()
	{
		List<string> steps = Talk.Run("SRF_SM_S01P06S01_0430", "SRF_SM_S01P06S01_0440");
		StandIn.RunFrames(60);
		Vector2 size = new Vector2(MessageWindowManager.GetWidth(), MessageWindowManager.GetHeight());
		StandIn.TapButton("Submit");
		StandIn.RunFrames(60);
		StandIn.TapButton("Submit");
		Assert.True(StandIn.RunUntil(() => steps.Count == 2 && MessageWindowManager.GetState() == FilmWindowBase.State.WINDOW_CLOSED, 120));
		return size;
	}

	[Fact]
	public void AScrollMessageShowsItsWholeTextUntilSubmitIsPressedAndLetGo()
	{
		Talk.Game();
		Talk.Message("SRF_SM_S01P06S01_0430", "SUMIO", "mail\\nbody", true, true);
		MessageManager.MessageData data = MessageManager.GetData("SRF_SM_S01P06S01_0430");
		data.scroll = true;
		MessageManager.SetData("SRF_SM_S01P06S01_0430", data);
		List<string> steps = Talk.Run("SRF_SM_S01P06S01_0430");
		StandIn.RunFrames(60);
		Text text = MessageWindowManager.Instance.GetComponentInChildren<SilverScrollMail>().GetComponentInChildren<Text>();
		Assert.Equal("mail\nbody", text.text);
		Assert.Equal(1f, text.color.a);
		Assert.Equal(FilmWindowBase.State.WINDOW_OPENED, MessageWindowManager.GetState());

		StandIn.PressButton("SubmitKeyOnly");
		StandIn.RunFrames(30);
		Assert.Equal(1f, text.color.a);
		StandIn.ReleaseButton("SubmitKeyOnly");
		Assert.True(StandIn.RunUntil(() => steps.Count == 1, 60));
		Assert.Equal(0f, text.color.a);
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, MessageWindowManager.GetState());
	}

	[Fact]
	public void KeepOpenHoldsTheWindowOpenPastAClosingMessageUntilLetGo()
	{
		Talk.Game();
		Talk.Message("SRF_SM_S01P06S01_0430", "SUMIO", "kept\\k", true, true);
		List<string> steps = new List<string>();
		ScriptManager.EventCall(ScriptManager.AddFunc(() => Kept(steps)));
		StandIn.RunFrames(60);
		StandIn.TapButton("Submit");
		StandIn.RunFrames(30);
		Assert.Equal(new[] { "spoken" }, steps);
		Assert.Equal(FilmWindowBase.State.WINDOW_OPENED, MessageWindowManager.GetState());
		Assert.Equal(new[] { "kept" }, Talk.Shown());

		// Let go, the window closes, and the routine goes on once it is closed.
		Assert.True(StandIn.RunUntil(() => steps.Count == 2, 120));
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, MessageWindowManager.GetState());
		Assert.Empty(Talk.Shown());
	}

	static IEnumerator Kept(List<string> steps)
	{
		MessageWindowManager.KeepOpen(true);
		MessageWindowManager.Speak("SRF_SM_S01P06S01_0430");
		yield return null;
		steps.Add("spoken");
		SystemManager.TimeWait(60);
		yield return null;
		MessageWindowManager.KeepOpen(false);
		yield return null;
		steps.Add("closed");
	}

	[Fact]
	public void AFilmsLinesNamedInTheChaptersStringsAreSpokenOneAfterAnother()
	{
		Talk.Game();
		MessageManager.Instance.stringDic["Spc_Line_0"] = new MessageManager.StringData("SRF_SM_S01P06S01_0430", "SRF_SM_S01P06S01_0430");
		MessageManager.Instance.stringDic["Spc_Line_1"] = new MessageManager.StringData("SRF_SM_S01P06S01_0440", "SRF_SM_S01P06S01_0440");
		Talk.Message("SRF_SM_S01P06S01_0430", "SUMIO", "first\\k", true, true);
		Talk.Message("SRF_SM_S01P06S01_0440", "SUMIO", "second\\k", true, true);
		List<string> steps = new List<string>();
		ScriptManager.EventCall(ScriptManager.AddFunc(() => Film(steps)));
		StandIn.RunFrames(60);
		Assert.Equal(new[] { "first" }, Talk.Shown());

		StandIn.TapButton("Submit");
		StandIn.RunFrames(60);
		Assert.Equal(new[] { "second" }, Talk.Shown());
		Assert.Empty(steps);
		StandIn.TapButton("Submit");
		Assert.True(StandIn.RunUntil(() => steps.Count == 1, 120));
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, MessageWindowManager.GetState());
	}

	static IEnumerator Film(List<string> steps)
	{
		yield return FilmWindowManager.StartFilmCoroutine(MessageManager.GetString("Spc_Line_0"));
		yield return FilmWindowManager.StartFilmCoroutine(MessageManager.GetString("Spc_Line_1"));
		steps.Add("done");
	}
}

// The Game scene with a chapter's message data, and a routine that speaks as the chapters do.
public static class Talk
{
	public static void Game()
	{
		Core.Game();
		MessageManager.LoadFromJson("DecMessage");
		UnityEngine.Object.Instantiate(Resources.Load("Chapter/Dec_FaceManager", typeof(GameObject)) as GameObject);
		SilverSettings.PropLanguage.SetLanguage(SystemManager.Language.ENGLISH);
	}

	// Gives a tag of the chapter's data the speaker, text and window flags of a message.
	public static void Message(string tag, string speaker, string text, bool open, bool close, bool keepText = false)
	{
		MessageManager.MessageData data = MessageManager.GetData(tag);
		data.chrName = speaker;
		data.messageEN = text;
		data.windowOpen = open;
		data.windowClose = close;
		data.messageEndClear = keepText;
		// No wait between characters or lines: the text shows at once up to each key wait.
		data.pitchList = new[] { 0 };
		data.intervalList = new[] { 0, 0 };
		MessageManager.SetData(tag, data);
	}

	// Speaks each tag in turn from a routine of the script runner, noting each step it goes on to.
	public static List<string> Run(params string[] tags)
	{
		List<string> steps = new List<string>();
		ScriptManager.EventCall(ScriptManager.AddFunc(() => Speak(tags, steps)));
		return steps;
	}

	static IEnumerator Speak(string[] tags, List<string> steps)
	{
		foreach (string tag in tags)
		{
			MessageWindowManager.Speak(tag);
			yield return null;
			steps.Add("after " + tag);
		}
	}

	// The text of each line the window shows.
	public static string[] Shown()
	{
		return MessageWindowManager.Instance.GetComponentsInChildren<SilverMessageLine>()
			.Select(line => string.Concat(line.GetComponentsInChildren<Text>().Where(t => t.color.a > 0f).Select(t => t.text)))
			.ToArray();
	}
}
