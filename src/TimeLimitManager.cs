using UnityEngine;

//---------------------------------------------------
//	制限時間管理
//---------------------------------------------------
/// <summary>
/// The chapter's time limit: the time since the opening count started, not counting the spans
/// while it is disabled.
/// </summary>
public static class TimeLimitManager
{
	private static bool disabled;
	private static float disabledAt;

	public static void Disable()
	{
		if (!disabled)
		{
			disabled = true;
			disabledAt = Time.time;
		}
	}

	public static void Enable()
	{
		if (disabled)
		{
			disabled = false;
			Opening.countStart += Time.time - disabledAt;
		}
	}
}
