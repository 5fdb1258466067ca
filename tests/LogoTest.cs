using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The logo at the host's start: with no key pressed it fades in, holds and fades out, then the title.
public class LogoTest
{
	[Fact]
	public void TheLogoPlaysThroughToTheTitleWithoutAKey()
	{
		Start.Game();
		Graphic logo = GameObject.Find("LogoImage").GetComponent<Graphic>();
		StandIn.RunFrames(30);
		Assert.Equal(0f, logo.color.a);
		StandIn.RunFrames(150);
		Assert.InRange(logo.color.a, 0.98f, 1f);
		Assert.Equal("Logo", SceneManager.GetActiveScene().name);
		Assert.True(StandIn.RunUntil(() => SceneManager.GetActiveScene().name == "Title", 300));
	}
}
