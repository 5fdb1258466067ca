using UnityEngine;
using Xunit;

// The lock-on cursor (SilverLockonManager) that the mail, desktop and mini-game windows put round
// what is chosen: its lines close in on the rect, then its frame blinks round it; it glides to the
// next rect and goes when hidden.
public class LockonTest
{
	[Fact]
	public void TheCursorLocksOnARectMovesToTheNextAndHides()
	{
		Talk.Game();
		SilverLockonRect cursor = Object.FindObjectOfType<SilverLockonRect>();
		RectTransform frame = cursor.GetComponentInChildren<SilverFrame>(true).cRectTransform;
		StandIn.RunFrames(2);
		Assert.Equal(SilverLockonRect.State.Hide, SilverLockonManager.GetState());

		// A rect 200 by 100 whose upper left corner is at (400, 300) on the screen, as the windows
		// reckon it from their place (y down).
		SilverLockonManager.Lockon(new Rect(SilverCalc.LockonOriginX(400f), SilverCalc.LockonOriginY(-300f) - 100f, 200f, 100f));
		StandIn.RunFrames(2);
		Assert.Equal(SilverLockonRect.State.Started, SilverLockonManager.GetState());
		Assert.False(frame.gameObject.activeSelf);
		Assert.True(StandIn.RunUntil(() => SilverLockonManager.GetState() == SilverLockonRect.State.Drawed, 60));
		// Round the rect, 6 wider and higher (grown from its lower left corner); measured from the
		// screen's centre, y up.
		Assert.True(frame.gameObject.activeSelf);
		Assert.Equal(new Vector2(206f, 106f), frame.sizeDelta);
		Assert.Equal(new Vector2(400f - 960f + 103f, 720f - 400f + 53f), frame.anchoredPosition);

		SilverLockonManager.MoveTo(new Rect(SilverCalc.LockonOriginX(1000f), SilverCalc.LockonOriginY(-800f) - 100f, 200f, 100f));
		StandIn.RunFrames(10);
		Assert.Equal(SilverLockonRect.State.Started, SilverLockonManager.GetState());
		Assert.True(frame.anchoredPosition.x > -457f && frame.anchoredPosition.x < 143f);
		Assert.True(StandIn.RunUntil(() => SilverLockonManager.GetState() == SilverLockonRect.State.Drawed, 60));
		Assert.Equal(new Vector2(1000f - 960f + 103f, 720f - 900f + 53f), frame.anchoredPosition);

		SilverLockonManager.Hide();
		Assert.Equal(SilverLockonRect.State.Hide, SilverLockonManager.GetState());
		Assert.False(frame.gameObject.activeSelf);
	}
}
