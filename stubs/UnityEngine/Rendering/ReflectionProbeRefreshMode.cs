// Stands in for the Unity engine: when a reflection probe is rendered.
namespace UnityEngine.Rendering {
	public enum ReflectionProbeRefreshMode {
		OnAwake = 0,
	}
}
