using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The message data that the chapters speak from: a JSON file under MessageData/ read at once or over
// frames, its messages by tag and its strings in the language chosen.
public class MessageManagerTest
{
	[Fact]
	public void AChaptersMessageFileIsReadByTagAndALoadOverFramesReplacesItsMessages()
	{
		Core.Game();
		MessageManager.LoadFromJson("LunMessage");
		MessageManager.MessageData message = MessageManager.GetData("SRF_NT_S00P02S01_0010");
		Assert.Equal("SRF_NT_S00P02S01_0010", message.messageEN);
		Assert.True(message.windowOpen);
		Assert.Empty(message.seList);
		Assert.Single(MessageManager.GetMessageDataUntillWindowClose("SRF_NT_S00P02S01_0010"));
		Assert.Equal("STR_24WARD", MessageManager.GetString("STR_24WARD"));
		Assert.Throws<KeyNotFoundException>(() => MessageManager.GetData("NO_SUCH_TAG"));

		// Two loads over frames: the messages are the latest file's, and only its request ends.
		List<string> done = new List<string>();
		MessageManager.LoadFromJson("RKAMessage", () => done.Add("RKA"));
		MessageManager.LoadFromJson("DecMessage", () => done.Add("Dec"));
		Assert.Empty(done);
		Assert.True(StandIn.RunUntil(() => done.Count > 0, 100000));
		StandIn.RunFrames(30);

		Assert.Equal(new[] { "Dec" }, done);
		Assert.Equal("SRF_SM_S01P06S01_2010", MessageManager.GetData("SRF_SM_S01P06S01_2010").messageJP);
		Assert.Throws<KeyNotFoundException>(() => MessageManager.GetData("SRF_NT_S00P02S01_0010"));
		// Strings stay from every file read.
		Assert.Equal("STRJ_DOTE2_DATE", MessageManager.GetString("STRJ_DOTE2_DATE"));
		Assert.Equal("STR_DIV_SHELTER", MessageManager.GetString("STR_DIV_SHELTER"));
	}

	[Fact]
	public void StringsFollowTheLanguageChosenInTheSettings()
	{
		Core.Game();
		// A string of the tests' own data, whose two languages differ (the chapters' strings are their tags).
		MessageManager.LoadFromJson("TalkMessage");

		SilverSettings.PropLanguage.SetLanguage(SystemManager.Language.JAPANESE);
		Assert.Equal(SystemManager.Language.JAPANESE, SystemManager.GetLanguage());
		Assert.Equal("こんにちは", MessageManager.GetString("STR_HELLO"));
		SilverSettings.PropLanguage.SetLanguage(SystemManager.Language.ENGLISH);
		Assert.Equal("Hello", MessageManager.GetString("STR_HELLO"));

		Assert.Equal("", MessageManager.GetString("NO_SUCH_STRING"));
		Assert.Equal("", MessageManager.GetString(null));
	}
}
