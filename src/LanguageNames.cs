// The names that other windows give the Japanese language, each in the form its line writes.

/// <summary>
/// The language as the desktop, face frame and text mail windows name it.
/// </summary>
public static class LANGUAGE
{
	public const SystemManager.Language JAPANESE = SystemManager.Language.JAPANESE;
	public const SystemManager.Language NIHONGO = SystemManager.Language.JAPANESE;
}

/// <summary>
/// The language as the panel task, Parade (kJapanese) and Kamuidrome's videos (Kind) name it.
/// </summary>
public static partial class Language
{
	public const SystemManager.Language JAPANESE = SystemManager.Language.JAPANESE;
	public const SystemManager.Language kJapanese = SystemManager.Language.JAPANESE;

	public static class Kind
	{
		public const SystemManager.Language Japanese = SystemManager.Language.JAPANESE;
	}
}

/// <summary>
/// The language as the message manager names it.
/// </summary>
public static class LanguageManager
{
	public static class LANGUAGE
	{
		public const SystemManager.Language JP = SystemManager.Language.JAPANESE;
	}
}

/// <summary>
/// The language as the mini-game manager names it.
/// </summary>
public static class SystemData
{
	public static class Language
	{
		public const SystemManager.Language Japanese = SystemManager.Language.JAPANESE;
	}
}

namespace SilverMessage
{
	/// <summary>
	/// The language as the quiz names it.
	/// </summary>
	public static class Language
	{
		public const SystemManager.Language Japanese = SystemManager.Language.JAPANESE;
	}
}
