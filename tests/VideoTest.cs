using System.Collections;
using UnityEngine;
using Xunit;
using Video = SilverVideo.Video;
using VideoWindow = Common.WindowGeneric<SilverVideo.Video.WindowType>;

// The video window that chapters load a film into and play, the script held meanwhile (a blank
// placeholder film here: the stand-in's film lasts as long as its sound, none).
public class VideoTest
{
	static string state;

	static void Scene()
	{
		Core.Game();
		state = "";
	}

	[Fact]
	public void AChapterLoadsAFilmOpensItsWindowAndPlaysItThrough()
	{
		Scene();
		ScriptManager.AddFunc(Film, 0);
		ScriptManager.ExecFunc(0);
		StandIn.RunFrames(30);
		Assert.Equal("closed", state);
		Assert.False(Video.IsPlay());
		Assert.Equal(FilmWindowBase.State.WINDOW_CLOSED, VideoWindow.GetState());
	}

	// As the chapters do (ParScript's cut35a_b).
	IEnumerator Film()
	{
		Video.LoadB("cut35a_b");
		yield return null;
		VideoWindow.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VideoWindow.SetXY(80, 88);
		VideoWindow.Open();
		yield return null;
		Video.PlayB();
		yield return null;
		state = "played";
		VideoWindow.CloseB();
		yield return null;
		VideoWindow.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		state = "closed";
	}

	[Fact]
	public void ALoopingFilmHoldsTheScriptAndCountsFramesUntilStopped()
	{
		Scene();
		ScriptManager.AddFunc(Loop, 0);
		ScriptManager.AddFunc(StopAt120, 1);
		ScriptManager.ExecFunc(0);
		StandIn.RunFrames(60);
		Assert.Equal("playing", state);
		Assert.True(Video.IsPlay());
		StandIn.RunFrames(80);
		Assert.Equal("stopped", state);
		Assert.False(Video.IsPlay());
	}

	IEnumerator Loop()
	{
		Video.LoadB("cut17");
		yield return null;
		Video.SetLoopFlag(true);
		Video.PlayB();
		ScriptManager.ExecFunc(1);
		state = "playing";
		yield return null;
		state = "stopped";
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
