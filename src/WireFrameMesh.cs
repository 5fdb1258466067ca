/*
 * Turns every mesh under this object into a wireframe at start by rewriting the triangle list of
 * each submesh as line indices that trace each triangle's three edges.
 */
using UnityEngine;

public class WireFrameMesh : MonoBehaviour {
    private int[] triangles;
    // Use this for initialization
    void Start () {
        MeshFilter[] mesh_filters = this.GetComponentsInChildren<MeshFilter>();
        foreach (MeshFilter mesh_filter in mesh_filters){
            // Reading mesh_filter.mesh gives this renderer its own mesh instance, so the shared
            // mesh asset is left unchanged.
            if (mesh_filter.mesh == null)
                continue;
            
            for(int i = 0; i < mesh_filter.mesh.subMeshCount; i++){
                MeshTopology topology = mesh_filter.mesh.GetTopology(i);
                this.triangles = mesh_filter.mesh.GetTriangles(i);
                mesh_filter.mesh.SetIndices(this.MakeIndices(), MeshTopology.Lines, i);
                topology = mesh_filter.mesh.GetTopology(i);
            }
       }
    }
 
    /// <summary>
    /// Each triangle (a,b,c) yields the pairs a-b, b-c and c-a, so the result is twice as long; for
    /// example {0,1,2} becomes {0,1,1,2,2,0}. Reads the triangles field, which Start sets just
    /// before calling this.
    /// </summary>
    private int[] MakeIndices(){
        int[] tri = new int[2 * this.triangles.Length];
        int ti = 0;
        for(int i = 0; i < this.triangles.Length; i += 3){
            tri[ti++] = this.triangles[i];
            tri[ti++] = this.triangles[i +1];
            tri[ti++] = this.triangles[i +1];
            tri[ti++] = this.triangles[i + 2];
            tri[ti++] = this.triangles[i + 2];
            tri[ti++] = this.triangles[i];
        }
        return tri;
    }
}
