// Stands in for the Unity engine: Graphic, MaskableGraphic, VertexHelper and UIVertex. Nothing is
// drawn: UpdateGeometry builds the mesh as Unity does (OnPopulateMesh, then the mesh effects) and
// leaves it unused; marking the vertices dirty runs the dirty-vertices callbacks at once.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
		public Vector2 uv0;
	}
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	[RequireComponent(typeof(CanvasRenderer))]
	public abstract class Graphic : UIBehaviour
	{
		private static Material s_DefaultUI;

		[SerializeField] protected Material m_Material;
		[SerializeField] private Color m_Color = Color.white;
		[SerializeField] private bool m_RaycastTarget = true;

		private RectTransform m_RectTransform;
		private UnityAction m_OnDirtyVertsCallback;

		protected bool useLegacyMeshGeneration { get; set; }

		private static Material defaultGraphicMaterial
		{
			get
			{
				if (s_DefaultUI == null) s_DefaultUI = new Material();
				return s_DefaultUI;
			}
		}

		public virtual Color color
		{
			get { return m_Color; }
			set
			{
				if (m_Color == value) return;
				m_Color = value;
				SetVerticesDirty();
			}
		}

		public virtual bool raycastTarget
		{
			get { return m_RaycastTarget; }
			set { m_RaycastTarget = value; }
		}

		public RectTransform rectTransform
		{
			get
			{
				if (m_RectTransform == null) m_RectTransform = transform as RectTransform;
				return m_RectTransform;
			}
		}

		// The nearest canvas above (or on) this object.
		public Canvas canvas
		{
			get { return GetComponentInParent<Canvas>(); }
		}

		// With no material of its own a graphic uses the shared default one, as in Unity.
		public virtual Material material
		{
			get { return m_Material != null ? m_Material : defaultGraphicMaterial; }
			set { m_Material = value; }
		}

		public virtual Texture mainTexture
		{
			get { return Texture2D.whiteTexture; }
		}

		/// <summary>
		/// Only the vertices are marked dirty here. Unity also marks the layout and the material
		/// dirty.
		/// </summary>
		public virtual void SetAllDirty()
		{
			SetVerticesDirty();
		}

		/// <summary>
		/// The callback runs even on an inactive graphic and no rebuild is queued. Unity returns
		/// early when inactive and queues a canvas rebuild.
		/// </summary>
		public virtual void SetVerticesDirty()
		{
			if (m_OnDirtyVertsCallback != null) m_OnDirtyVertsCallback();
		}

		public void RegisterDirtyVerticesCallback(UnityAction action)
		{
			m_OnDirtyVertsCallback += action;
		}

		/// <summary>
		/// This is always the plain rect. Unity snaps it to pixels on a pixel-perfect canvas.
		/// </summary>
		public Rect GetPixelAdjustedRect()
		{
			return rectTransform.rect;
		}

		/// <summary>
		/// useLegacyMeshGeneration is never read, and the built mesh reaches no canvas renderer,
		/// unlike Unity.
		/// </summary>
		protected virtual void UpdateGeometry()
		{
			VertexHelper vh = new VertexHelper();
			Rect r = rectTransform.rect;
			if (r.width >= 0 && r.height >= 0) OnPopulateMesh(vh);
			foreach (BaseMeshEffect effect in GetComponents<BaseMeshEffect>())
			{
				if (effect.enabled) effect.ModifyMesh(vh);
			}
		}

		// A quad over the rect in the graphic's color.
		protected virtual void OnPopulateMesh(VertexHelper vh)
		{
			Rect r = GetPixelAdjustedRect();
			Color32 c = color;
			vh.Clear();
			vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
			vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
			vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
			vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
			vh.AddTriangle(0, 1, 2);
			vh.AddTriangle(2, 3, 0);
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class VertexHelper
	{
		internal readonly List<UIVertex> m_Vertices = new List<UIVertex>();
		internal readonly List<int> m_Indices = new List<int>();

		public int currentVertCount { get { return m_Vertices.Count; } }

		public void Clear()
		{
			m_Vertices.Clear();
			m_Indices.Clear();
		}

		public void PopulateUIVertex(ref UIVertex vertex, int i)
		{
			vertex = m_Vertices[i];
		}

		public void SetUIVertex(UIVertex vertex, int i)
		{
			m_Vertices[i] = vertex;
		}

		public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
		{
			m_Vertices.Add(new UIVertex { position = position, color = color, uv0 = uv0 });
		}

		public void AddTriangle(int idx0, int idx1, int idx2)
		{
			m_Indices.Add(idx0);
			m_Indices.Add(idx1);
			m_Indices.Add(idx2);
		}
	}
}
