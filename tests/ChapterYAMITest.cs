using SolneVik;
using UnityEngine;
using Xunit;

// P06 YAMI: the chapter of mails. Its start hands on to the first group of mails, which arrive
// on the desktop and are read one after another; the computer then goes on to each next group, and
// ends the chapter once all twenty have been read.
public class ChapterYAMITest
{
	[Fact]
	public void TheMailsArriveAreReadAndTheComputerGoesOnToTheEndOfTheChapter()
	{
		Story.Launch<YAMIScript>(SystemManager.Chapter.P06_YAMI);
		Assert.True(Story.Until(() => DesktopManager.Instance.mailWindow.GetState() == FilmWindowBase.State.WINDOW_OPENED));
		Assert.True(Story.Speaks("MAIL_001"));
		// The window marks the mail opened in its value slot.
		Assert.True(Story.Until(() => FlagManager.GetValue(YAMIConst.MAIL_001) == 2));

		Assert.True(Story.Until(() => ScriptManager.GetEventState(YAMIConst.MAIL_2), 12000));
		Assert.True(Story.Speaks("MAIL_020", 40000));
		Assert.True(Story.Until(() => Story.Finished(SystemManager.Chapter.P06_YAMI), 12000));
	}
}
