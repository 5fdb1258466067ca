using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The script runner that every chapter rests on: numbered routines registered with AddFunc, run a
// step a frame by ExecFunc/EventCall, held by blocks (TimeWait, StartSub), handed on by number or
// by name (EntryGoto), and the Submit button read as Next and Skip.
public class ScriptManagerTest
{
	static int frame, value;
	static List<string> log = new List<string>();

	static void Step(string what)
	{
		log.Add(what + "@" + frame);
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			frame++;
			StandIn.Frame();
		}
	}

	[Fact]
	public void NumberedRoutinesRunAStepAFrameWaitAndHandOn()
	{
		Core.Game();
		frame = 0;
		log.Clear();
		ScriptManager.AddFunc(First, 0);
		ScriptManager.AddFunc(Second, 1);

		ScriptManager.ExecFunc(0);
		Assert.True(ScriptManager.IsRun());
		Frames(40);

		// A step a frame; TimeWait(30) holds routine 0 for half a second; routine 1 runs on its
		// own, sees the value routine 0 set, and the runner is idle once both have ended.
		Assert.Equal(new[] { "first@0", "wait@1", "after wait@32", "second 7@32", "second end@33" }, log);
		Assert.False(ScriptManager.IsRun());
	}

	IEnumerator First()
	{
		Step("first");
		yield return null;
		Step("wait");
		SystemManager.TimeWait(30);
		yield return null;
		Step("after wait");
		value = 7;
		ScriptManager.ExecFunc(1);
	}

	IEnumerator Second()
	{
		Step("second " + value);
		yield return null;
		Step("second end");
	}

	static IEnumerator Count(string name, int steps)
	{
		for (int i = 0; i < steps; i++)
		{
			Step(name + i);
			yield return null;
		}
	}

	[Fact]
	public void CallingARunningRoutineStartsItOverAtOneStepAFrame()
	{
		Core.Game();
		frame = 0;
		log.Clear();
		againCount = 0;
		int id = ScriptManager.AddFunc(() => Count("a", 4));
		ScriptManager.EventCall(id);
		Frames(2);
		ScriptManager.EventCall(id);
		Frames(4);
		Assert.Equal(new[] { "a0@0", "a1@1", "a2@2", "a0@2", "a1@3", "a2@4", "a3@5" }, log);
		Frames(2);
		Assert.False(ScriptManager.GetEventState(id));

		// A routine that calls itself as its last step runs once more, to its end.
		log.Clear();
		again = ScriptManager.AddFunc(Again);
		ScriptManager.EventCall(again);
		Frames(4);
		Assert.Equal(new[] { "again 1@8", "again 2@9", "again 2 end@10" }, log);
		Assert.False(ScriptManager.IsRun());

		// EventStop ends a routine: it takes no further step.
		log.Clear();
		ScriptManager.EventCall(id);
		ScriptManager.EventStop(id);
		Frames(3);
		Assert.Equal(new[] { "a0@12" }, log);
		Assert.False(ScriptManager.IsRun());
	}

	static int again;
	static int againCount;

	IEnumerator Again()
	{
		againCount++;
		Step("again " + againCount);
		yield return null;
		if (againCount == 1)
		{
			ScriptManager.EventCall(again);
		}
		else
		{
			Step("again " + againCount + " end");
		}
	}

	[Fact]
	public void SubRoutinesHoldTheCallerAndEntryGotoHandsOnByName()
	{
		Core.Game();
		frame = 0;
		log.Clear();
		ScriptManager.AddFunc(WithSub, 0);
		ScriptManager.AddFunc(Named, 1);
		ScriptManager.ExecFunc(0);
		Frames(15);
		// The caller goes on only once its sub-routine has ended; EntryGoto runs the
		// routine registered under that name, and enters one not yet registered at the list's end.
		Assert.Equal(new[] { "sub@10", "caller@11", "named 1@12", "unnamed@13" }, log);

		// EntryGotoSub puts the routine under the number given, in place of what stood there; it
		// runs when that number is called.
		log.Clear();
		ScriptManager.EntryGotoSub(typeof(ScriptManagerTest), "Unnamed", 0);
		Frames(1);
		Assert.Empty(log);
		ScriptManager.ExecFunc(0);
		Frames(1);
		Assert.Equal(new[] { "unnamed@" + frame }, log);
	}

	IEnumerator WithSub()
	{
		yield return ScriptManager.StartSub(Sub);
		Step("caller");
		ScriptManager.EntryGoto(typeof(ScriptManagerTest), "Named");
	}

	IEnumerator Sub()
	{
		for (int i = 0; i < 10; i++)
		{
			yield return null;
		}
		Step("sub");
	}

	IEnumerator Named()
	{
		yield return null;
		Step("named " + ScriptManager.GetExecEventCount());
		ScriptManager.EntryGoto(typeof(ScriptManagerTest), "Unnamed");
	}

	IEnumerator Unnamed()
	{
		yield return null;
		Step("unnamed");
	}

	[Fact]
	public void SubmitIsReadAsNextOnceAPressAndAsSkipWhileHeld()
	{
		Core.Game();
		ScriptManager.AddFunc(() => Forever(), 0);
		ScriptManager.ExecFunc(0);
		StandIn.Frame();

		// The first read only asks for a press; a press answers it once.
		Assert.False(ScriptManager.Next);
		StandIn.PressButton("Submit");
		StandIn.RunFrames(2);
		Assert.True(ScriptManager.Next);
		Assert.False(ScriptManager.Next);
		StandIn.RunFrames(20);
		Assert.False(ScriptManager.Skip);
		Assert.False(ScriptManager.Next);

		// Held past half a second, Submit skips, and answers a wait without a new press.
		StandIn.RunFrames(20);
		Assert.True(ScriptManager.Skip);
		Assert.True(ScriptManager.Next);
		StandIn.ReleaseButton("Submit");
		StandIn.RunFrames(3);
		Assert.False(ScriptManager.Skip);

		// With no routine running, Submit is not read at all.
		ScriptManager.EventStop(0);
		StandIn.RunFrames(2);
		StandIn.PressButton("Submit");
		StandIn.RunFrames(40);
		Assert.False(ScriptManager.Skip);
	}

	static IEnumerator Forever()
	{
		while (true)
		{
			yield return null;
		}
	}
}

// The Game scene from the host's loader, with flag and value slots as a chapter's Awake makes them.
public static class Core
{
	public static void Game()
	{
		Start.Game();
		SceneManager.LoadScene("Game");
		StandIn.Frame();
	}
}
