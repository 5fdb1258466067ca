using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Window = Common.WindowGeneric<int>;

// The film windows (FilmWindowBase) the chapters open, move, size and close through WindowGeneric,
// placed among each other by FilmWindowManager.
public class FilmWindowTest
{
	[Fact]
	public void AChapterOpensMovesSizesAndClosesAWindowEachStepHeldUntilDone()
	{
		Talk.Game();
		FilmWindowBase window = Object.FindObjectOfType<SolneVik.Window3D>().GetComponentInChildren<FilmWindowBase>();
		List<string> steps = new List<string>();
		ScriptManager.EventCall(ScriptManager.AddFunc(() => Steps(window, steps)));
		StandIn.RunFrames(120);
		Assert.Equal(new[]
		{
			"opened WINDOW_OPENED (96.0, 168.0) (1320.0, 696.0)",
			"moved WINDOW_OPENED (120.0, 300.0) (1320.0, 696.0)",
			"sized WINDOW_OPENED (120.0, 300.0) (600.0, 300.0)",
			"closed WINDOW_CLOSED",
		}, steps);
	}

	[Fact]
	public void EachWindowOnScreenTakesTheNextCornerInTheOrderByItsPriority()
	{
		Talk.Game();
		FilmWindowBase window3D = Object.FindObjectOfType<SolneVik.Window3D>().GetComponentInChildren<FilmWindowBase>();
		FilmWindowBase message = MessageWindowManager.Instance.GetWindowBase();
		Talk.Run("TALK_1", "TALK_2", "TALK_3");

		// The 3D window comes first (priority 0), in the upper left corner; the message window
		// next, in the lower right (the second corner of the order).
		Window.SetWH(220, 232);
		Window.OpenIM();
		StandIn.RunFrames(60);
		Assert.Equal(new Vector2(96f, 168f), window3D.GetWindowRect().position);
		Assert.Equal(new Vector2(1824f, 1320f), message.GetWindowRect().max);

		// The 3D window closed, the next message takes the first corner.
		Window.CloseIM();
		Story.Press("Submit", 60);
		Assert.Equal(new Vector2(96f, 168f), message.GetWindowRect().position);

		// Another order: upper right, then lower left.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
		Window.OpenIM();
		Story.Press("Submit", 60);
		Assert.Equal(new Vector2(1824f, 168f), new Vector2(window3D.GetWindowRect().xMax, window3D.GetWindowRect().y));
		Assert.Equal(new Vector2(96f, 1320f), new Vector2(message.GetWindowRect().x, message.GetWindowRect().yMax));
	}

	[Fact]
	public void AWindowPlacedByHandKeepsItsPlaceAndTheOthersSearchAroundIt()
	{
		Talk.Game();
		FilmWindowBase window3D = Object.FindObjectOfType<SolneVik.Window3D>().GetComponentInChildren<FilmWindowBase>();
		FilmWindowBase message = MessageWindowManager.Instance.GetWindowBase();
		Window.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Window.SetXY(16, 56);
		Window.SetWH(100, 30);
		Window.OpenIM();
		Talk.Run("TALK_1");
		StandIn.RunFrames(60);

		// The 3D window stays where it was put, over the upper left corner; the message window still
		// has the first corner, and moves along the top edge, a step at a time, past the 3D window.
		Assert.Equal(new Rect(96f, 168f, 600f, 90f), window3D.GetWindowRect());
		Assert.Equal(new Vector2(768f, 168f), message.GetWindowRect().position);
	}

	[Fact]
	public void AWindowUnfoldsOverItsFramesAndTheLatestOpenOrCloseWins()
	{
		Talk.Game();
		FilmWindowBase window = Object.FindObjectOfType<SolneVik.Window3D>().GetComponentInChildren<FilmWindowBase>();
		Window.SetWH(100, 100);
		Window.SetOpclFrame(30);
		Window.Open();
		StandIn.RunFrames(15);
		Assert.Equal(FilmWindowBase.State.WINDOW_OPEN, window.GetState());

		// Closed half open: it folds up and leaves its corner, and the open never ends.
		Window.Close();
		StandIn.RunFrames(29);
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSE, window.GetState());
		StandIn.RunFrames(2);
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, window.GetState());
		StandIn.RunFrames(30);
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, window.GetState());
		Talk.Run("TALK_1");
		StandIn.RunFrames(60);
		Assert.Equal(new Vector2(96f, 168f), MessageWindowManager.Instance.GetWindowRect().position);

		// At once, and opening an open window changes nothing.
		Window.OpenIM();
		StandIn.RunFrames(1);
		Assert.Equal(FilmWindowBase.State.WINDOW_OPENED, window.GetState());
		Window.Open();
		StandIn.RunFrames(1);
		Assert.Equal(FilmWindowBase.State.WINDOW_OPENED, window.GetState());
	}

	static IEnumerator Steps(FilmWindowBase window, List<string> steps)
	{
		Window.SetWH(220, 232);
		Window.OpenB();
		yield return null;
		steps.Add("opened " + window.GetState() + " " + window.GetWindowXY() + " " + window.GetWindowWH());
		Window.MoveB(20, 100);
		yield return null;
		steps.Add("moved " + window.GetState() + " " + window.GetWindowXY() + " " + window.GetWindowWH());
		Window.SizeB(100, 100);
		yield return null;
		steps.Add("sized " + window.GetState() + " " + window.GetWindowXY() + " " + window.GetWindowWH());
		Window.CloseB();
		yield return null;
		steps.Add("closed " + window.GetState());
	}
}
