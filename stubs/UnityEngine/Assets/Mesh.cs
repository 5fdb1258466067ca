// Stands in for the Unity engine: a mesh as its submeshes' index lists; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine {
	public enum MeshTopology {
		Triangles = 0,
		Lines = 3,
	}

	public class Mesh : Object {
		readonly List<int[]> indices = new List<int[]> { new int[0] };
		readonly List<MeshTopology> topologies = new List<MeshTopology> { MeshTopology.Triangles };

		public int subMeshCount {
			get { return indices.Count; }
		}

		public MeshTopology GetTopology(int submesh) {
			return topologies[submesh];
		}

		/// <summary>The submesh's indices when it is made of triangles, else none.</summary>
		public int[] GetTriangles(int submesh) {
			return topologies[submesh] == MeshTopology.Triangles ? (int[])indices[submesh].Clone() : new int[0];
		}

		public void SetIndices(int[] indices, MeshTopology topology, int submesh) {
			this.indices[submesh] = (int[])indices.Clone();
			topologies[submesh] = topology;
		}
	}
}
