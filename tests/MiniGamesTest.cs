using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Steamworks;
using SilverQuiz;
using UnityEngine;
using Xunit;

// The mini-games, each started as its chapter starts it, through MiniGameManager and the
// mini-game window of the Game scene, played with the buttons the game reads; also hit and
// blow's achievement.
public class MiniGamesTest
{
	// Hit and blow as a chapter routine would run it: the window opens while the routine waits,
	// then the game starts and holds the routine until its window has closed.
	static IEnumerator HitAndBlow()
	{
		MiniGameManager.CareateHitAndBlow();
		yield return null;
		HitAndBlowManager.SetIsStart();
		yield return null;
		Play.Result = MiniGameManager.GetResult();
	}

	[Fact]
	public void HitAndBlowIsWonAfterAMissAndUnlocksItsAchievement()
	{
		Play.Game();
		ScriptManager.EventCall(ScriptManager.AddFunc(HitAndBlow));
		Assert.True(StandIn.RunUntil(() => Play.HitAndBlowState() == "Select", 300));
		int[] answer = Play.Get<int[]>(HitAndBlowManager.Instance, "ansNum");

		// The answer's digits turned round by one: none in its place, all four elsewhere.
		string output = Play.Output(() => Play.Dial(new[] { answer[1], answer[2], answer[3], answer[0] }));
		Assert.Contains("[sound] SE_BUZZ", output);
		Assert.Equal(new[] { 0, 4 }, Play.Lamps());
		Assert.Equal(-1, Play.Result);

		output = Play.Output(() => Play.Dial(answer));
		Assert.True(StandIn.RunUntil(() => Play.Result == 1, 600));
		Assert.Contains("[sound] SE_SEIKAI", output);
		Assert.True(SteamUserStats.GetAchievement("ACH_HIT_AND_BLOW", out bool achieved) && achieved);
		StandIn.Frame();
		Assert.Null(GameObject.Find("HitAndBlow(Clone)"));
	}

	[Fact]
	public void HitAndBlowCountsHitsAndBlowsRefusesRepeatedDigitsAndTakesItsMasterCode()
	{
		Play.Game();
		ScriptManager.EventCall(ScriptManager.AddFunc(HitAndBlow));
		Assert.True(StandIn.RunUntil(() => Play.HitAndBlowState() == "Select", 300));
		int[] answer = Play.Get<int[]>(HitAndBlowManager.Instance, "ansNum");

		// A guess with a digit twice is not taken.
		string output = Play.Output(() => Play.Dial(new[] { answer[0], answer[0], answer[2], answer[3] }));
		Assert.DoesNotContain("SE_ENTER2", output);
		Assert.Equal(new[] { 0, 0 }, Play.Lamps());

		// Two in place and two swapped.
		Play.Dial(new[] { answer[0], answer[1], answer[3], answer[2] });
		Assert.Equal(new[] { 2, 2 }, Play.Lamps());

		// The master code has its digit four times, yet it is taken and wins, with no achievement.
		Play.Dial(new[] { 9, 9, 9, 9 });
		Assert.True(StandIn.RunUntil(() => Play.Result == 1, 600));
		Assert.True(SteamUserStats.GetAchievement("ACH_HIT_AND_BLOW", out bool achieved) && !achieved);
	}

	[Fact]
	public void FirstChaptersDoorLockOpensOnItsWordOnlyAndGivesUpOnExit()
	{
		Play.Chapter(SystemManager.Chapter.T00_Lunatic);

		// TOWER2F_DOOR_LOCK_SCRIPT: the lock's word with its last letter wrong is refused, the letter
		// put right opens it.
		ScriptManager.EventCall(27);
		Assert.True(StandIn.RunUntil(() => Task_Pwin.Instance != null && Task_Pwin.GetState() == Task_Pwin.State.LoopStart, 600));
		string output = Play.Output(() =>
		{
			Play.Spell("BDUIQUZWSYE");
			Story.Press("down", 3);
			Story.Press("SubmitKeyOnly", 150);
		});
		Assert.Contains("[sound] SE_BUZZ", output);
		Assert.Equal(Task_Pwin.State.LoopStart, Task_Pwin.GetState());
		Story.Press("movemenuback up", 3);
		Play.Spell("D");
		Story.Press("down SubmitKeyOnly", 3);
		Assert.True(StandIn.RunUntil(() => Task_Pwin.GetState() == Task_Pwin.State.Finish, 600));
		StandIn.RunFrames(5);
		Assert.Equal(1, MiniGameManager.GetResult());
		Assert.True(FlagManager.GetFlag(6));
		Assert.Equal(-2, FlagManager.GetValue(15));

		// Given up with Exit, the lock stays shut.
		FlagManager.SetFlag(6, false);
		ScriptManager.EventCall(27);
		Assert.True(StandIn.RunUntil(() => Task_Pwin.GetState() == Task_Pwin.State.LoopStart, 600));
		Story.Press("down right SubmitKeyOnly", 3);
		Assert.True(StandIn.RunUntil(() => Task_Pwin.GetState() == Task_Pwin.State.Finish, 600));
		StandIn.RunFrames(5);
		Assert.Equal(0, MiniGameManager.GetResult());
		Assert.False(FlagManager.GetFlag(6));
	}

	static IEnumerator PasswordChecker()
	{
		MiniGameManager.TASK_PWCHKER(true);
		while (!MiniGameManager.GetTaskPwChkerFinish())
		{
			yield return null;
		}
		MiniGameManager.TaskObjDestroy();
		Play.Result = 1;
	}

	[Fact]
	public void PasswordCheckersTurnTheirTablesAndCloseOnExit()
	{
		Play.Game();

		// The English one: each letter of the middle row over the letter its place number further on.
		ScriptManager.EventCall(ScriptManager.AddFunc(PasswordChecker));
		Assert.True(StandIn.RunUntil(() => Task_PwchkerEN.Instance != null && Play.Get<object>(Task_PwchkerEN.Instance, "state").ToString() == "LoopStart", 300));
		Story.Press("right right left", 3);
		Assert.Equal("Ｂ Ｃ Ｄ Ｅ Ｆ Ｇ Ｈ Ｉ Ｊ Ｋ", Play.Get<UnityEngine.UI.Text>(Task_PwchkerEN.Instance, "midAlphabet").text);
		Assert.Equal("Ｃ Ｅ Ｇ Ｉ Ｋ Ｍ Ｏ Ｑ Ｓ Ｕ", Play.Get<UnityEngine.UI.Text>(Task_PwchkerEN.Instance, "botAlphabet").text);
		Story.Press("Cancel", 3);
		Assert.True(StandIn.RunUntil(() => Play.Result == 1, 300));

		// The Japanese one, in Japanese: a kana's row and column give its code.
		Play.Result = -1;
		SystemManager.SetLanguage(SystemManager.Language.JAPANESE);
		ScriptManager.EventCall(ScriptManager.AddFunc(PasswordChecker));
		Assert.True(StandIn.RunUntil(() => Task_PwchkerJP.Instance != null && Play.Get<object>(Task_PwchkerJP.Instance, "state").ToString() == "LoopStart", 300));
		Story.Press("right down", 3);
		Assert.Equal("キ", Play.Get<UnityEngine.UI.Text>(Task_PwchkerJP.Instance, "selectString").text);
		Assert.Equal("B7", Play.Get<UnityEngine.UI.Text>(Task_PwchkerJP.Instance, "outputCode").text);
		Story.Press("Cancel", 3);
		Assert.True(StandIn.RunUntil(() => Play.Result == 1, 300));
	}

	[Fact]
	public void PanelTaskShowsTheSuitsStillToFindAndClosesOnCancel()
	{
		Play.Chapter(SystemManager.Chapter.T05_Lifecut);

		// Towers one and three found (flag 14 bits 1 and 4): the panel goes on from spade to diamond
		// and heart and club, blinking the two still to find, round again until cancelled.
		FlagManager.SetValue(14, 1 | 4);
		ScriptManager.EventCall(LifConst.E_7_2_S_CP);
		string output = Play.Output(() => StandIn.RunFrames(700));
		Assert.Contains("[text] symbolTitle: CLUB", output);
		Assert.Equal(2 | 8, Play.Get<int>(Task_Pane12.Instance, "mode"));
		Assert.Equal(Task_Pane12.State.LoopStart, Task_Pane12.GetState());
		Story.Press("Cancel", 3);
		Assert.True(StandIn.RunUntil(() => Task_Pane12.GetState() == Task_Pane12.State.Finish, 300));

		// All four found: after the four suits the card shows whole.
		FlagManager.SetValue(14, 15);
		StandIn.RunFrames(60);
		ScriptManager.EventCall(LifConst.E_7_2_S_CP);
		output = Play.Output(() => StandIn.RunFrames(500));
		Assert.Contains("[text] symbolTitle: CARD", output);
		Story.Press("Cancel", 3);
		Assert.True(StandIn.RunUntil(() => Task_Pane12.GetState() == Task_Pane12.State.Finish, 300));
	}

	static IEnumerator Quiz(int a, int b, int c)
	{
		QuizScreen.Build();
		QuizScreen.SetOnAnswerFunctionId(a, b, c);
		QuizScreen.ShowQuestionB("QUIZ_01");
		yield return null;
		Play.Result++;
	}

	static IEnumerator Answer(int choice)
	{
		Play.Answer = choice;
		yield return null;
	}

	[Fact]
	public void QuizRunsTheChosenAnswersEventOrBuzzesWhenTimeRunsOut()
	{
		Play.Game();
		int a = ScriptManager.AddFunc(() => Answer(0));
		int b = ScriptManager.AddFunc(() => Answer(1));
		int c = ScriptManager.AddFunc(() => Answer(2));
		Play.Result = 0;

		// Down to the second answer, the right one, and chosen.
		string output = Play.Output(() =>
		{
			ScriptManager.EventCall(ScriptManager.AddFunc(() => Quiz(a, b, c)));
			StandIn.RunFrames(60);
		});
		Assert.Contains("[text] Question: How many days are in a week?", output);
		Assert.Contains("[text] Text: Ｂ：Seven", output);
		Story.Press("down", 3);
		Story.Press("SubmitKeyOnly", 120);
		Assert.Equal(1, Play.Answer);
		Assert.Equal(1, Play.Result);

		// Down twice and up once: the first, a wrong one.
		ScriptManager.EventCall(ScriptManager.AddFunc(() => Quiz(a, b, c)));
		StandIn.RunFrames(60);
		Story.Press("down down up up", 3);
		Story.Press("SubmitKeyOnly", 120);
		Assert.Equal(0, Play.Answer);
		Assert.Equal(2, Play.Result);

		// No answer in 10.5 seconds: the buzzer, and no answer's event.
		Play.Answer = -1;
		ScriptManager.EventCall(ScriptManager.AddFunc(() => Quiz(a, b, c)));
		output = Play.Output(() => StandIn.RunFrames(60 * 11));
		Assert.Contains("[sound] SE_BUZZER", output);
		StandIn.RunFrames(60);
		Assert.Equal(-1, Play.Answer);
		Assert.Equal(3, Play.Result);
	}
}

// The Game scene, a chapter's script in it, and the buttons the mini-games read.
static class Play
{
	public static int Result;
	public static int Answer;

	public static void Game()
	{
		Core.Game();
		SteamUserStats.ResetAllStats(true);
		Result = -1;
	}

	// The chapter's script on the game's SystemManager, its routines registered, as the chapter
	// menu leaves it before launching.
	public static void Chapter(SystemManager.Chapter chapter)
	{
		Game();
		SystemManager.SetChapter(chapter);
		SystemManager.LoadChapterData();
		StandIn.Frame();
	}

	// Hit and blow's digits set with up and right from the first, then entered.
	public static void Dial(int[] digits)
	{
		HitAndBlowManager game = HitAndBlowManager.Instance;
		int[] shown = Get<int[]>(game, "selectNum");
		for (int at = Get<int>(game, "selectIndex"); at > 0; at--) Story.Press("left", 3);
		for (int i = 0; i < digits.Length; i++)
		{
			for (int k = (digits[i] - shown[i] + 10) % 10; k > 0; k--) Story.Press("up", 3);
			if (i < digits.Length - 1) Story.Press("right", 3);
		}
		Story.Press("SubmitKeyOnly", 3);
		StandIn.RunUntil(() => HitAndBlowState() != "Judge" && HitAndBlowState() != "Light", 600);
	}

	// "" until the game has drawn its answer and taken SetIsStart.
	public static string HitAndBlowState()
	{
		HitAndBlowManager game = HitAndBlowManager.Instance;
		bool started = game != null && Get<int[]>(game, "ansNum") != null && (bool)typeof(HitAndBlowManager).GetField("isStart", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		return started ? Get<object>(game, "state").ToString() : "";
	}

	// Hit and blow's lit lamps: green for hits, red for blows.
	public static int[] Lamps()
	{
		Func<string, int> lit = name => Array.FindAll(Get<TELRIMEX.MiniGameNumberLigth[]>(HitAndBlowManager.Instance, name), l => l.gameObject.activeSelf).Length;
		return new[] { lit("GreenLight"), lit("RedLight") };
	}

	// Letters chosen with right from the one shown and entered, in the English lock.
	public static void Spell(string word)
	{
		foreach (char letter in word)
		{
			for (int k = (letter - 'A' - Get<int>(Task_Pwin.Instance, "choiceIndex") + 26) % 26; k > 0; k--) Story.Press("right", 3);
			Story.Press("SubmitKeyOnly", 3);
		}
	}

	public static T Get<T>(object target, string field)
	{
		return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	// What the stand-in prints while run goes ("[sound] NAME", "[text] NAME: TEXT"...).
	public static string Output(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			run();
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.DoesNotContain("[exception]", output.ToString());
		return output.ToString();
	}
}
