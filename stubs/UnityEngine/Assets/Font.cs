// Stands in for the Unity engine: a font is only its name; nothing is drawn.
namespace UnityEngine {
	public class Font : Object {
	}
}
