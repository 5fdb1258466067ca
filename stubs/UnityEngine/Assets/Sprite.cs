// Stands in for the Unity engine: a sprite is the part of a texture it shows.
namespace UnityEngine {
	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		public Rect textureRect { get; private set; }
	}
}
