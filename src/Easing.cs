//---------------------------------------------------
//	イージング
//---------------------------------------------------
/// <summary>
/// Easing curves in the (time, start value, change, duration) form.
/// </summary>
public static class Easing
{
	public static float Linear(float t, float b, float c, float d)
	{
		return c * t / d + b;
	}
}
