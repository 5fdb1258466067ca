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
