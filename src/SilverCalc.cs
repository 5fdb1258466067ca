/// <summary>
/// Converts the original game's screen units into the 1920x1440 canvas. The original screen is 320
/// units across and 480 down, so x and widths are multiplied by 6, y and heights by 3.
/// </summary>
public static class SilverCalc
{
	public const float SCALE_X = 6f;
	public const float SCALE_Y = 3f;

	const float CANVAS_WIDTH = 1920f;
	const float CANVAS_HEIGHT = 1440f;

	/// <summary>
	/// isPosition tells a screen position from an offset inside a window; both scale the same way.
	/// </summary>
	public static float AdjustX(float x, bool isPosition = true)
	{
		return x * SCALE_X;
	}

	public static float AdjustY(float y, bool isPosition = true)
	{
		return y * SCALE_Y;
	}

	public static float AdjustW(float w)
	{
		return w * SCALE_X;
	}

	public static float AdjustH(float h)
	{
		return h * SCALE_Y;
	}

	/// <summary>
	/// Canvas x measured from the left edge to x measured from the centre, where the lock-on
	/// cursor has its origin: 0 gives -960.
	/// </summary>
	public static float LockonOriginX(float x)
	{
		return x - CANVAS_WIDTH * 0.5f;
	}

	/// <summary>
	/// Canvas y measured upward from the top edge (so negative on screen) to y measured upward
	/// from the centre: -1440 gives -720.
	/// </summary>
	public static float LockonOriginY(float y)
	{
		return y + CANVAS_HEIGHT * 0.5f;
	}
}
