using System;
using SolneVik;
using UnityEngine;
using Xunit;

// Job 4, P06 YAMI: the chapter of mails. Its start hands on to the first group of mails, which arrive
// on the desktop and are read one after another; the computer then goes on to the next group, and
// ends the chapter once all twenty have been read.
public class ChapterYAMITest
{
	[Fact]
	public void TheMailsArriveAreReadAndTheComputerGoesOnToTheNext()
	{
		Story.Launch<YAMIScript>(SystemManager.Chapter.P06_YAMI);
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(YAMIConst.MAIL_1)));

		// The desktop opens its mail window and the first mail speaks its text from the data.
		Assert.True(Placebo.Until(() => DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_OPENED));
		Assert.True(Placebo.Spoken("MAIL_001"));
		// The window marks the mail opened in its value slot.
		Assert.True(Placebo.Until(() => FlagManager.GetValue(YAMIConst.MAIL_001) == 2));

		// Five mails come in two deliveries (at most four at a time); then the computer runs the next group.
		Assert.True(Placebo.Spoken("MAIL_005"));
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(YAMIConst.MAIL_2), 12000));
		Assert.Equal(2, FlagManager.GetValue(YAMIConst.MAIL_005));
	}

	[Fact]
	public void TheComputerGoesOnWithTheFirstGroupNotReadAndEndsTheChapterAfterTheLast()
	{
		// Mails 1 to 10 read, as the first two groups leave them: the computer goes on with the third.
		Placebo.Load(SystemManager.Chapter.P06_YAMI);
		for (int mail = YAMIConst.MAIL_001; mail <= YAMIConst.MAIL_010; mail++) FlagManager.SetValue(mail, 2);
		ScriptManager.ExecFunc(YAMIConst.COMPUTER);
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(YAMIConst.MAIL_3)));
		Assert.False(ScriptManager.GetEventState(YAMIConst.MAIL_2));

		// Then with the fourth; once the twentieth has been read, the chapter ends and counts as finished.
		Assert.True(Placebo.Until(() => ScriptManager.GetEventState(YAMIConst.MAIL_4), 12000));
		Assert.True(Placebo.Until(() => Story.Finished(SystemManager.Chapter.P06_YAMI), 12000));
		Assert.Equal(2, FlagManager.GetValue(YAMIConst.MAIL_020));
	}
}
