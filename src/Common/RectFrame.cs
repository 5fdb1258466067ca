/*
 * Draws a hollow rectangle border of width size inside the graphic's rect, as an outer and an
 * inner ring of four vertices joined by eight triangles.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Common
{
	public class RectFrame : MaskableGraphic 
	{
		public float Size
		{
			get { return this.size;	                 }
			set { this.size = value;	UpdateGeometry();}
		}            
		[SerializeField] private float size;
		public override Texture mainTexture	{	get { return Texture2D.whiteTexture;	}	}


		protected RectFrame()
		{
			this.useLegacyMeshGeneration = false;
		}

		protected override void Awake()
		{
			base.Awake();
		}

		protected override void OnPopulateMesh( VertexHelper vh )
		{
			vh.Clear();

			var pr   = this.GetPixelAdjustedRect();
			if ( pr.width == 0 || pr.height == 0 ) return;

			var w    = this.size;
			var cScale = this.canvas.scaleFactor;
			// The width is measured in screen pixels and raised to at least 1.5 so the frame does
			// not vanish. Size 1 at scale 1 is 1 pixel, so w becomes 1.5; at scale 2 it is 2
			// pixels and w stays 1.
			var p    = cScale*w;

			if ( p < 1.5f )
			{
				w = 1.5f / cScale;
			}

			// Packs xMin, yMin, xMax and yMax into x, y, z and w.
			var rect = new Vector4( pr.x, pr.y, pr.x+pr.width, pr.y+pr.height );
			var col  = this.color;

			vh.AddVert( new Vector3(		  rect.x,	    rect.y ),  col, Vector2.zero );	// 左下外側
			vh.AddVert( new Vector3(		  rect.x,		rect.w ),  col, Vector2.zero );	// 左上外側
			vh.AddVert( new Vector3(		  rect.z,		rect.w ),  col, Vector2.zero );	// 右上外側
			vh.AddVert( new Vector3(		  rect.z,		rect.y ),  col, Vector2.zero );	// 右下外側
			vh.AddVert( new Vector3(   rect.x + w,	rect.y + w ),  col, Vector2.zero );	// 左下内側
			vh.AddVert( new Vector3(   rect.x + w,	rect.w - w ),  col, Vector2.zero );	// 左上内側
			vh.AddVert( new Vector3(   rect.z - w,	rect.w - w ),  col, Vector2.zero );	// 右上内側
			vh.AddVert( new Vector3(   rect.z - w,	rect.y + w ),  col, Vector2.zero );	// 右下内側

			// Each side is a quad of two outer and two inner corners, drawn as two triangles.
			vh.AddTriangle( 0, 1, 4 );
			vh.AddTriangle( 4, 5, 1 );
			vh.AddTriangle( 1, 2, 5 );
			vh.AddTriangle( 5, 6, 2 );
			vh.AddTriangle( 2, 3, 6 );
			vh.AddTriangle( 6, 7, 3 );
			vh.AddTriangle( 3, 0, 7 );
			vh.AddTriangle( 7, 0, 4 );
		}
	}
}
