// Stands in for the Unity engine: a line renderer draws nothing, so its points, colours and widths go nowhere.
namespace UnityEngine {
	public class LineRenderer : Renderer {
		public bool useWorldSpace { get; set; } = true;

		public void SetVertexCount(int count) {
		}

		public void SetPosition(int index, Vector3 position) {
		}

		public void SetColors(Color start, Color end) {
		}

		public void SetWidth(float start, float end) {
		}
	}
}
