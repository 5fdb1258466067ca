/*
 * Draws a ribbon along a list of points as a UI mesh. Each point gets two vertices, pushed out
 * along a corner normal from CalcOffset and scaled by thickness.y and thickness.x. U runs along
 * the line and V is 1 and 0 across it, and consecutive vertex pairs are joined into quads. A
 * closed line wraps around and adds a quad from the last point back to the first.
 */
namespace Common
{
	using UnityEngine;
	using UnityEngine.UI;

	public class Polyline : MaskableGraphic 
	{
		public Vector2	Thickness
		{
			get { return this.thickness;	}
			// Setting thickness rebuilds the mesh at once; SetPointPosition does not, so its
			// caller must mark the graphic dirty.
			set { this.thickness = value;	UpdateGeometry();	}
		}

		public enum CornerCompenstaion
		{
			Compensate,
			None,
			Exaggerated
		}

		public override Texture mainTexture
		{
			get
			{
				if ( this.texture == null )
				{
					// With no texture set, the white texture lets the vertex colour show
					// unchanged.
					return Texture2D.whiteTexture;
				}
				return this.texture;
			}
		}
		
		[SerializeField] private Texture2D				texture;
		[SerializeField] private Vector2				thickness;
		[SerializeField] private bool					closed		  = false;
		[SerializeField] private CornerCompenstaion		cornerCompensation = CornerCompenstaion.Compensate;
		[SerializeField] private Vector2[]              polyline;

		protected Polyline()
		{
			this.useLegacyMeshGeneration = false;
		}

		protected override void OnPopulateMesh( VertexHelper vh )
		{
			vh.Clear();

			var rect = GetPixelAdjustedRect();

			// An empty rect or fewer than two points leaves an empty mesh.
			if ( rect.width == 0 || rect.height == 0 ) return;
			if ( polyline.Length < 2 ) return;

			var color = this.color;

			var uvStep = 0f;
			var uvd	   = 1f / polyline.Length;

			var pos0 = polyline[0];
			var pos1 = polyline[1];
			var pos2 = Vector2.zero;

			var offset = Vector2.zero;

			if ( closed )
			{
				pos2   = polyline[polyline.Length-1];
				offset = CalcOffset( pos2, pos0, pos1 );
			}
			else
			{
				// On an open line a point is mirrored behind the first one, so the first corner is
				// treated as straight; the last point gets the same treatment below.
				pos2   = pos0 + ( pos0 - pos1 );
				offset = CalcOffset( pos2, pos0, pos1 );
			}

			vh.AddVert( pos0 + offset*this.thickness.y, color, new Vector2( 0, 1 ) );
			vh.AddVert( pos0 + offset*this.thickness.x, color, new Vector2( 0, 0 ) );

			for ( int i=1, count=this.polyline.Length-1 ; i<count ; ++i )
			{
				pos0 = this.polyline[i-1];
				pos1 = this.polyline[i  ];
				pos2 = this.polyline[i+1];

				offset = CalcOffset( pos0, pos1, pos2 );

				vh.AddVert( pos1 + offset*this.thickness.y, color, new Vector2( uvStep, 1 ) );
				vh.AddVert( pos1 + offset*this.thickness.x, color, new Vector2( uvStep, 0 ) );
				uvStep += uvd;
			}

			pos0 = polyline[polyline.Length-2];
			pos1 = polyline[polyline.Length-1];
			pos2 = polyline[0];

			if ( closed )
			{
				offset = CalcOffset( pos0, pos1, pos2 );
			}
			else
			{
				offset = CalcOffset( pos0, pos1, pos1 + ( pos1-pos0 ) );
			}

			vh.AddVert( pos1 + offset*this.thickness.y, color, new Vector2( 1, 1 ) );
			vh.AddVert( pos1 + offset*this.thickness.x, color, new Vector2( 1, 0 ) );

			// Pair k uses vertices 2k and 2k+1, and each step joins one pair with the next by two
			// triangles.
			for ( int i=0, count=(this.polyline.Length-1)*2 ; i<count ; i+=2 )
			{
				vh.AddTriangle( i+2, i+1, i   );
				vh.AddTriangle( i+2, i+3, i+1 );
			}

			if ( closed )
			{
				int index = ( polyline.Length - 1 ) * 2;

				vh.AddTriangle( 1, index+1, index );
				vh.AddTriangle( 0, 1      , index );
			}
		}

		public void SetPointPosition( int index, Vector2 pos )
		{
			this.polyline[index] = pos;
		}

		private Vector2 CalcOffset( Vector2 a, Vector2 b, Vector2 c )
		{
			var dir_0 = b - a;
			var n_0	  = dir_0.normalized;	
			var n_1   = ( c - b ).normalized;
		
			var mag = 1f;

			switch ( cornerCompensation )
			{
				case CornerCompenstaion.Compensate:

					// For direction (1,0) on a straight run, both perpendiculars are (0,-1) and
					// sum to (0,-2), and mag 0.5 brings that back to (0,-1). At a right angle from
					// (1,0) to (0,1), the sum is (1,-1) and mag stays 1, so the edge stays one
					// unit from both segments.
					mag = 1f / (1f + Vector2.Dot( n_0, n_1 ) );
					break;

				case CornerCompenstaion.Exaggerated:

					mag = 1f + Vector2.Dot( n_0, n_1 );
					break;
			}

			return ( new Vector2( n_0.y, -n_0.x ) + new Vector2( n_1.y, -n_1.x ) ) * mag;
		}
	}
}
