// Stands in for the Unity engine: the mesh a renderer would draw.
namespace UnityEngine {
	public class MeshFilter : Component {
		Mesh own;

		/// <summary>A filter without a mesh is given a new empty one, as Unity does.</summary>
		public Mesh mesh {
			get {
				if (own == null) {
					own = new Mesh();
				}
				return own;
			}
			set { own = value; }
		}
	}
}
