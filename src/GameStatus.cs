//---------------------------------------------------
//	ゲーム状態
//---------------------------------------------------
/// <summary>
/// How the running chapter was started.
/// </summary>
public static class GameStatus
{
	public enum StartupTypes
	{
		Normal,
		AutoSave,
		CheckPoint,
	}

	/// <summary>
	/// Normal for a start from the beginning. A resume from an autosave or a checkpoint skips the
	/// set-up that a first visit plays.
	/// </summary>
	public static StartupTypes StartupType = StartupTypes.Normal;

	/// <summary>
	/// Loads the chapter's message data again, so the strings the floor scripts look up by tag are
	/// found.
	/// </summary>
	public static void SearchString(SystemManager.Chapter chapter)
	{
		switch (chapter)
		{
		case SystemManager.Chapter.T04_Kamuidrome:
			MessageManager.LoadFromJson("KamMessage");
			break;
		}
	}
}
