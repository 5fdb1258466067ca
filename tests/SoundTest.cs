using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The BGM and the sound effects that the chapters start, and the BGM's MIDI data (SmfLite)
// that SEQPlayer plays along with it: its text events drive the background, its notes sound.
public class SoundTest
{
	[Fact]
	public void BgmAndSoundEffectsPlayAsTheChaptersStartThem()
	{
		Core.Game();
		SEQPlayer bgm = null;
		string output = Play.Output(() =>
		{
			BGMManager.Create("1BGM4");
			bgm = BGMManager.Get("1BGM4");
			bgm.Open();
			bgm.BGM_FadeIn(60, 127);
			SoundPlayer.PlayOnceSE("SE_CHIME");
			SoundPlayer.PlayLoopSE("SE_TRAINRUN");
			StandIn.RunFrames(30);
		});
		Assert.Contains("[sound] 1BGM4", output);
		Assert.Contains("[sound] SE_CHIME", output);
		Assert.Contains("[sound] SE_TRAINRUN", output);

		// The BGM fades in over its 60 frames and plays on; the one-shot has ended, the loop plays
		// until stopped.
		Assert.True(bgm.IsPlaying);
		Assert.InRange(bgm.Volume, 0.4f, 0.6f);
		StandIn.RunFrames(40);
		Assert.Equal(1f, bgm.Volume);
		Assert.False(SoundPlayer.IsPlaySE("SE_CHIME"));
		Assert.True(SoundPlayer.IsPlaySE("SE_TRAINRUN"));
		// Faded to silence, the BGM pauses; raised again, it plays on from there, not from its start.
		bgm.Decrescendo(30, 127);
		StandIn.RunFrames(40);
		Assert.False(bgm.IsPlaying);
		Assert.DoesNotContain("[sound] 1BGM4", Play.Output(() => bgm.Crescendo(30, 127)));
		Assert.True(bgm.IsPlaying);
		SoundPlayer.StopSE("SE_TRAINRUN");
		bgm.BGM_Stop();
		StandIn.RunFrames(2);
		Assert.False(SoundPlayer.IsPlaySE("SE_TRAINRUN"));
		Assert.False(bgm.IsPlaying);
	}

	[Fact]
	public void TheBgmsMidiEventsAreReadAndPlayedInTime()
	{
		Core.Game();
		List<string> events = new List<string>();
		float start = 0;
		// As the chapter's background does, before the BGM is made.
		BGMManager.SetSoundCallBack(b => events.Add(b + "@" + Math.Round(Time.time - start, 2)));
		SEQPlayer bgm = BGMManager.Get("1BGM4");
		bgm.playMidi = true;

		string output = Play.Output(() =>
		{
			start = Time.time;
			bgm.BGM_Play();
			StandIn.RunFrames(10);
		});
		// The first note sounds at once and stops with its note off (a running-status note on of
		// velocity 0) half a second in.
		Assert.Contains("[sound] midi", output);
		Assert.NotNull(GameObject.Find("MidiPlayer"));
		StandIn.RunFrames(140);
		Assert.Null(GameObject.Find("MidiPlayer"));

		// Text events at 480 ticks a quarter: two at 120 BPM, then one at 60 BPM after a tempo
		// change.
		Assert.Equal(new[] { "1@0.5", "4@1", "5@2" }, events);
	}

	[Fact]
	public void PlayersAreReusedAndTheBgmSaveResumesWhatPlayed()
	{
		Core.Game();
		// A clip played again restarts on the player that holds it, not on a second one.
		SoundPlayer loop = SoundPlayer.PlayLoopSE("SE_TRAINRUN", 0.5f);
		Assert.Same(loop, SoundPlayer.PlayLoopSE("SE_TRAINRUN"));
		Assert.Equal(1f, loop.Volume);
		// Fades take the 0..127 scale over frames at 60 a second.
		SoundPlayer.VolumeFadeSE("SE_TRAINRUN", 127, 0, 60);
		StandIn.RunFrames(30);
		Assert.InRange(loop.Volume, 0.4f, 0.6f);

		// A closed BGM player goes back to the pool and comes out again for the next track, as new.
		SEQPlayer first = BGMManager.Get("1BGM1");
		first.SetStaticVolume(0.25f);
		first.Close();
		BGMManager.Close("1BGM1");
		SEQPlayer next = BGMManager.Get("1BGM2");
		Assert.Same(first, next);
		Assert.Equal(1f, next.Volume);

		next.BGM_Play();
		next.SetStaticVolume(0.5f);
		BGMManager.Get("1BGM3");
		BGMManager.SaveData save = new BGMManager.SaveData();
		save.Save();
		UnityEngine.Object.Destroy(BGMManager.Instance.gameObject);
		StandIn.Frame();
		save.Load();
		Assert.True(BGMManager.Get("1BGM2").IsPlaying);
		Assert.Equal(0.5f, BGMManager.Get("1BGM2").Volume);
		Assert.False(BGMManager.Get("1BGM3").IsPlaying);
	}
}
