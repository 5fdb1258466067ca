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
		List<string> steps = Talk.Run("TALK_HELLO");

		StandIn.RunFrames(120);
		Assert.Equal(FilmWindowBase.State.WINDOW_OPENED, MessageWindowManager.GetState());
		Assert.Equal(new[] { "Hello" }, Talk.Shown());
		Assert.Single(MessageWindowManager.Instance.GetComponentsInChildren<SilverCursor>());
		Assert.Empty(steps);

		Story.Press("Submit", 60);
		Assert.Equal(new[] { "Hello there", "second line" }, Talk.Shown());
		Assert.Empty(steps);

		StandIn.TapButton("Submit");
		Assert.True(StandIn.RunUntil(() => steps.Count > 0, 120));
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, MessageWindowManager.GetState());
		Assert.Equal(new[] { "after TALK_HELLO" }, steps);
	}

	[Fact]
	public void TheWindowStaysOpenBetweenMessagesUntilOneWhoseDataClosesIt()
	{
		Talk.Game();
		// Each message's data: whether it opens the window, closes it, and keeps its text at its end;
		// a new speaker in the open window starts on a clear window.
		List<string> steps = Talk.Run("TALK_ONE", "TALK_TWO", "TALK_THREE", "TALK_FOUR");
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
		List<string> steps = Talk.Run("TALK_SHORT", "TALK_LONG");
		StandIn.RunFrames(60);
		Vector2 size = new Vector2(MessageWindowManager.GetWidth(), MessageWindowManager.GetHeight());
		Story.Press("Submit", 60);
		StandIn.TapButton("Submit");
		Assert.True(StandIn.RunUntil(() => steps.Count == 2 && MessageWindowManager.GetState() == FilmWindowBase.State.WINDOW_CLOSED, 120));
		return size;
	}

	[Fact]
	public void AScrollMessageShowsItsWholeTextUntilSubmitIsPressedAndLetGo()
	{
		Talk.Game();
		List<string> steps = Talk.Run("TALK_SCROLL");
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
		List<string> steps = new List<string>();
		ScriptManager.EventCall(ScriptManager.AddFunc(() => Kept(steps)));
		StandIn.RunFrames(60);
		Story.Press("Submit");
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
		MessageWindowManager.Speak("TALK_KEPT");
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
		// Spe's strings and messages: the film of lines in Akira's room, as its routine speaks them.
		Talk.Game();
		MessageManager.LoadFromJson("SpeMessage");
		int film = ScriptManager.AddFunc(Film);
		Story.Spoken.Clear();
		ScriptManager.EventCall(film);
		Assert.True(Story.Until(() => !ScriptManager.GetEventState(film), 600));
		Assert.Equal(new[] { "Spc_AkiraRoom_0", "Spc_AkiraRoom_1" }, Story.Spoken);
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, MessageWindowManager.GetState());
	}

	static IEnumerator Film()
	{
		yield return FilmWindowManager.StartFilmCoroutine(MessageManager.GetString("Spc_AkiraRoom_0"));
		yield return FilmWindowManager.StartFilmCoroutine(MessageManager.GetString("Spc_AkiraRoom_1"));
	}
}

// The Game scene with a chapter's strings and faces, the messages of the tests (their own data,
// TalkMessage: speakers, key waits, lines, windows left open, which the chapters' data, each
// message its tag and closing at once, never shows), and a routine that speaks as the chapters do.
public static class Talk
{
	public static void Game()
	{
		Core.Game();
		MessageManager.LoadFromJson("DecMessage");
		MessageManager.LoadFromJson("TalkMessage");
		UnityEngine.Object.Instantiate(Resources.Load("Chapter/Dec_FaceManager", typeof(GameObject)) as GameObject);
		SilverSettings.PropLanguage.SetLanguage(SystemManager.Language.ENGLISH);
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
