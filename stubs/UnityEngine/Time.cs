// Stands in for the Unity engine: Time, advanced a fixed 1/60 s a frame (times timeScale) by StandIn.Frame.
namespace UnityEngine
{
	public static class Time
	{
		internal const float Step = 1f / 60f;
		internal static double s_Time;
		internal static double s_Unscaled;
		static float s_TimeScale = 1f;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get { return (float)s_Time; } }
		public static float unscaledTime { get { return (float)s_Unscaled; } }
		internal static int frameCount { get; private set; }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void Advance()
		{
			frameCount++;
			// Each frame always lasts exactly Step here, while Unity measures the real time
			// between frames.
			deltaTime = Step * s_TimeScale;
			unscaledDeltaTime = Step;
			s_Time += deltaTime;
			s_Unscaled += Step;
		}

		internal static void Reset()
		{
			s_Time = 0;
			s_Unscaled = 0;
			s_TimeScale = 1f;
			deltaTime = 0f;
			unscaledDeltaTime = 0f;
			frameCount = 0;
		}
	}
}
