// Stands in for the Unity engine: a render target that is only a size and a created flag.
namespace UnityEngine {
	public enum RenderTextureFormat {
		ARGB32 = 0,
	}

	public class RenderTexture : Texture {
		bool created;

		public RenderTexture() {
		}

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) {
			this.width = width;
			this.height = height;
		}

		public bool IsCreated() {
			return created;
		}

		public bool Create() {
			created = true;
			return true;
		}

		public void Release() {
			created = false;
		}
	}
}
