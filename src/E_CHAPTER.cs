/// <summary>
/// The chapters whose track RPAScript fades, each with the chapter number that L_BGM_CHAPTER
/// holds for it (RPAScript's FlagManager.GetValue gives it back).
/// </summary>
public sealed class E_CHAPTER
{
	public static readonly E_CHAPTER E_1 = new E_CHAPTER(1);
	public static readonly E_CHAPTER E_3 = new E_CHAPTER(3);
	public static readonly E_CHAPTER E_5 = new E_CHAPTER(5);
	public static readonly E_CHAPTER E_9 = new E_CHAPTER(9);

	public readonly int number;

	E_CHAPTER(int number)
	{
		this.number = number;
	}
}
