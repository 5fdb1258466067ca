namespace SilverChapter
{
	/// <summary>
	/// The two groups of chapters; ChapterManager.GetSection tells a chapter's group from the sign
	/// of its id.
	/// </summary>
	public enum Section
	{
		None,
		Transmitter,
		Placebo,
	}
}
