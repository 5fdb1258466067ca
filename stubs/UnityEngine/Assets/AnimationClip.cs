// Stands in for the Unity engine: an animation clip is its name and length; it moves nothing.
namespace UnityEngine {
	public class AnimationClip : Object {
		public float length { get; }
	}
}
