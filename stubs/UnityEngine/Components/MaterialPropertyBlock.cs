// Stands in for the Unity engine: per-renderer shader values; nothing is drawn, so they go nowhere.
namespace UnityEngine {
	public class MaterialPropertyBlock {
		public void SetColor(string name, Color value) {
		}
	}
}
