namespace Common
{
	/// <summary>
	/// Size dividers passed to ScreenShotManager.BuildScreenShot.
	/// </summary>
	public static class ScreenShotBlurValue
	{
		public const int S_ULTRA_MEDIUM = 4;
	}
}
