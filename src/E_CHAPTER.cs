/// <summary>
/// The chapter numbers RPAScript compares L_BGM_CHAPTER with to pick the chapter's BGM track.
/// </summary>
public static class E_CHAPTER
{
	public const int E_1 = 1;
	public const int E_3 = 3;
	public const int E_5 = 5;
	public const int E_9 = 9;
}
