// Stands in for the Unity engine: the scene's render settings that the code reads.
namespace UnityEngine {
	public static class RenderSettings {
		public static float reflectionIntensity { get; set; } = 1f;
	}
}
