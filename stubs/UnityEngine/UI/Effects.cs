// Stands in for the Unity engine: BaseMeshEffect, Shadow and Outline. They change the mesh that
// Graphic.UpdateGeometry builds (copies of the vertices, offset and in the effect color); nothing is drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class BaseMeshEffect : UIBehaviour
	{
		public abstract void ModifyMesh(VertexHelper vh);
	}

	public class Shadow : BaseMeshEffect
	{
		[SerializeField] private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
		[SerializeField] private Vector2 m_EffectDistance = new Vector2(1f, -1f);
		[SerializeField] private bool m_UseGraphicAlpha = true;

		public Color effectColor
		{
			get { return m_EffectColor; }
			set { m_EffectColor = value; }
		}

		protected Vector2 effectDistance
		{
			get { return m_EffectDistance; }
		}

		// Adds a copy of the first vertCount vertices and indexCount indices, moved by (x, y).
		protected void ApplyShadow(VertexHelper vh, int vertCount, int indexCount, float x, float y)
		{
			List<UIVertex> verts = vh.m_Vertices;
			List<int> indices = vh.m_Indices;
			int first = verts.Count;
			for (int i = 0; i < vertCount; i++)
			{
				UIVertex v = verts[i];
				Color32 c = m_EffectColor;
				if (m_UseGraphicAlpha) c.a = (byte)(c.a * v.color.a / 255);
				v.position = v.position + new Vector3(x, y, 0f);
				v.color = c;
				verts.Add(v);
			}
			for (int i = 0; i < indexCount; i++) indices.Add(indices[i] + first);
		}

		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive()) return;
			ApplyShadow(vh, vh.m_Vertices.Count, vh.m_Indices.Count, m_EffectDistance.x, m_EffectDistance.y);
		}
	}

	public class Outline : Shadow
	{
		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive()) return;
			int n = vh.m_Vertices.Count;
			int m = vh.m_Indices.Count;
			Vector2 d = effectDistance;
			ApplyShadow(vh, n, m, d.x, d.y);
			ApplyShadow(vh, n, m, d.x, -d.y);
			ApplyShadow(vh, n, m, -d.x, d.y);
			ApplyShadow(vh, n, m, -d.x, -d.y);
		}
	}
}
