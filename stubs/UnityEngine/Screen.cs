// Stands in for the Unity engine: Screen and Resolution (a 1920x1080 window; SetResolution just records).
namespace UnityEngine
{
	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }

		public override string ToString() { return width + " x " + height; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;

		public static Resolution[] resolutions
		{
			get
			{
				return new[]
				{
					new Resolution { width = 1280, height = 720 },
					new Resolution { width = 1600, height = 900 },
					new Resolution { width = 1920, height = 1080 }
				};
			}
		}

		/// <summary>
		/// This ignores fullscreen and applies at once, while Unity switches only when the current
		/// frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}

		internal static void Reset()
		{
			width = 1920;
			height = 1080;
		}
	}
}
