using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The subtitles of a place and time (JimakuManager, from StaticScene/JimakuManager in the 3D window):
// two bands, each typing its two texts in turn, the first of each erased for the second.
public class SubtitleTest
{
	[Fact]
	public void AChaptersPlaceAndTimeAreTypedInTurnAndTheRoutineGoesOnWhenTheyAreGone()
	{
		Talk.Game();
		List<string> steps = new List<string>();
		ScriptManager.EventCall(ScriptManager.AddFunc(() => Location(steps, "STRJ_KSYROOM_DATE", "STRJ_KSYROOM_TIME", "STRJ_HOS_PLACE1", "STRJ_KSYROOM_PLACE2")));
		List<string> seen = Seen(steps);

		Assert.Equal(new[]
		{
			"/", "STRJ_KSYROOM_DATE/", "STRJ_KSYROOM_DATE/STRJ_HOS_PLACE1", "/STRJ_HOS_PLACE1", "STRJ_KSYROOM_TIME/STRJ_HOS_PLACE1",
			"STRJ_KSYROOM_TIME/", "STRJ_KSYROOM_TIME/STRJ_KSYROOM_PLACE2", "/STRJ_KSYROOM_PLACE2", "/", "after",
		}, seen);
	}

	[Fact]
	public void ATextTheDataHasNotIsLeftOutAndANonBlockingCallLetsTheRoutineGoOn()
	{
		Talk.Game();
		List<string> steps = new List<string>();
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_HOS_PLACE1", "STRJ_KSYROOM_PLACE2", false);
		Assert.True(JimakuManager.CheckJimaku());
		ScriptManager.EventCall(ScriptManager.AddFunc(() => Location(steps)));
		List<string> seen = Seen(steps);

		Assert.Equal(new[] { "/", "after", "/STRJ_HOS_PLACE1", "/", "/STRJ_KSYROOM_PLACE2", "/" }, seen);
		Assert.False(JimakuManager.CheckJimaku());
	}

	// Shows the four texts as a chapter does (none: only notes the step after).
	static IEnumerator Location(List<string> steps, params string[] tags)
	{
		if (tags.Length == 4)
		{
			JimakuManager.SetLocation(tags[0], tags[1], tags[2], tags[3], true);
		}
		yield return null;
		steps.Add("after");
	}

	// What the two bands show, each time it changes to whole texts, over 20 s; and the routine's step
	// after, when it comes.
	static List<string> Seen(List<string> steps)
	{
		string[] texts = { "", "STRJ_KSYROOM_DATE", "STRJ_KSYROOM_TIME", "STRJ_HOS_PLACE1", "STRJ_KSYROOM_PLACE2" };
		List<string> seen = new List<string>();
		string last = null;
		for (int frame = 0; frame < 1200; frame++)
		{
			StandIn.Frame();
			string shown = Line("UpLine") + "/" + Line("DownLine");
			if (shown != last && shown.Split('/').All(texts.Contains))
			{
				seen.Add(shown);
				last = shown;
			}
			if (steps.Count > 0 && !seen.Contains("after"))
			{
				seen.Add("after");
			}
		}
		return seen;
	}

	// The letters a band's line shows.
	static string Line(string name)
	{
		Transform line = JimakuManager.Instance.transform.Find(name);
		return string.Concat(line.GetComponentsInChildren<JimakuString>().Select(s => s.GetComponent<Text>()).Where(t => t.enabled).Select(t => t.text));
	}
}
