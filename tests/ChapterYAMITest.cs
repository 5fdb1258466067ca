using System;
using SolneVik;
using UnityEngine;
using Xunit;

// Job 4, P06 YAMI: the chapter of mails. Its start hands on to the first group of mails, which arrive
// on the desktop and are read one after another; the computer then goes on to each next group, and
// ends the chapter once all twenty have been read.
public class ChapterYAMITest
{
	[Fact]
	public void TheMailsArriveAreReadAndTheComputerGoesOnToTheEndOfTheChapter()
	{
		Story.Launch<YAMIScript>(SystemManager.Chapter.P06_YAMI);
		Assert.True(Placebo.Until(() => DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_OPENED));
		Assert.True(Placebo.Spoken("MAIL_001"));
		// The window marks the mail opened in its value slot.
		Assert.True(Placebo.Until(() => FlagManager.GetValue(YAMIConst.MAIL_001) == 2));

		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(YAMIConst.MAIL_2), 12000));
		Assert.True(Placebo.Spoken("MAIL_020", 40000));
		Assert.True(Placebo.Until(() => Story.Finished(SystemManager.Chapter.P06_YAMI), 12000));
	}
}
