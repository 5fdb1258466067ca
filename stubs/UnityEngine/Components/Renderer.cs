// Stands in for the Unity engine: renderers hold their material; nothing is drawn.
namespace UnityEngine {
	public class Renderer : Component {
		Material shared;

		/// <summary>
		/// The renderer's own material: on first use a copy of the one it was given (a blank one
		/// when it has none), as Unity does.
		/// </summary>
		public Material material {
			get {
				if (shared == null || shared.instanceOf != this) {
					shared = shared != null ? new Material(shared) : new Material();
					shared.instanceOf = this;
				}
				return shared;
			}
			set { shared = value; }
		}

		/// <summary>Nothing is drawn, so the block's values go nowhere.</summary>
		public void SetPropertyBlock(MaterialPropertyBlock properties) {
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}
}
