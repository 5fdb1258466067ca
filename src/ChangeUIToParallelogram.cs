using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Leans the graphic's mesh into a parallelogram whose corner angle is angle degrees, keeping the
/// length of its sides: 90 leaves a rectangle, smaller angles lean it right and flatten it. The
/// graphic must be marked dirty for a new angle to show.
/// </summary>
public class ChangeUIToParallelogram : BaseMeshEffect
{
	public float angle = 90f;

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive())
		{
			return;
		}

		float rad = angle * Mathf.Deg2Rad;
		float cos = Mathf.Cos(rad);
		float sin = Mathf.Sin(rad);
		UIVertex vertex = new UIVertex();
		for (int i = 0; i < vh.currentVertCount; i++)
		{
			vh.PopulateUIVertex(ref vertex, i);
			Vector3 p = vertex.position;
			vertex.position = new Vector3(p.x + p.y * cos, p.y * sin, p.z);
			vh.SetUIVertex(vertex, i);
		}
	}
}
