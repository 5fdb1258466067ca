using System.Collections;
using UnityEngine;
using Xunit;
using Video = SilverVideo.Video;
using VideoWindow = Common.WindowGeneric<SilverVideo.Video.WindowType>;

// The video window that chapters load a film into and play, the script held meanwhile (a blank
// placeholder film here, which lasts as long as its sound, none: so it plays on a loop).
public class VideoTest
{
	static string state;

	static void Scene()
	{
		Core.Game();
		state = "";
	}

	// A film loaded into the opened window, as the chapters do (ParScript's cut35a_b), played on a
	// loop: the script is held while it plays, until another routine stops it at its 120th frame;
	// then the window closes.
	[Fact]
	public void AFilmHoldsTheScriptWhileItPlaysUntilStoppedThenItsWindowCloses()
	{
		Scene();
		ScriptManager.AddFunc(Film, 0);
		ScriptManager.AddFunc(StopAt120, 1);
		ScriptManager.ExecFunc(0);
		StandIn.RunFrames(60);
		Assert.Equal("playing", state);
		Assert.True(Video.IsPlay());
		Assert.Equal(FilmWindowBase.State.WINDOW_OPENED, VideoWindow.GetState());
		// Its frames are counted once a frame: at 110 it still plays.
		StandIn.RunFrames(50);
		Assert.True(Video.IsPlay());
		StandIn.RunFrames(70);
		Assert.Equal("closed", state);
		Assert.False(Video.IsPlay());
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, VideoWindow.GetState());
	}

	IEnumerator Film()
	{
		Video.LoadB("cut35a_b");
		yield return null;
		VideoWindow.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VideoWindow.SetXY(80, 88);
		VideoWindow.Open();
		yield return null;
		Video.SetLoopFlag(true);
		Video.PlayB();
		ScriptManager.ExecFunc(1);
		state = "playing";
		yield return null;
		VideoWindow.CloseB();
		yield return null;
		VideoWindow.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		state = "closed";
	}

	IEnumerator StopAt120()
	{
		yield return null;
		while (Video.IsPlay() && Video.GetCurrentFrame() < 120)
		{
			yield return null;
		}
		Video.Stop();
	}
}
