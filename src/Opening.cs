using UnityEngine;

//---------------------------------------------------
//	オープニング
//---------------------------------------------------
/// <summary>
/// The count that starts with the chapter opening.
/// </summary>
public static class Opening
{
	/// <summary>
	/// Time at which the count started; TimeLimitManager moves it on by the spans it was disabled.
	/// </summary>
	public static float countStart;

	public static void StartCount()
	{
		countStart = Time.time;
	}
}
