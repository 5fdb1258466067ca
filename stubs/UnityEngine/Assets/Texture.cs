// Stands in for the Unity engine: the base of every texture, holding only its size.
namespace UnityEngine {
	public class Texture : Object {
		public int width { get; set; }
		public int height { get; set; }
	}
}
