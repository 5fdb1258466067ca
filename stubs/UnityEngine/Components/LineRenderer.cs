// Stands in for the Unity engine: a line renderer holds its points, colours and widths.
using System;

namespace UnityEngine {
	public class LineRenderer : Renderer {
		Vector3[] positions = new Vector3[2];
		Color startColor = new Color(1f, 1f, 1f, 1f);
		Color endColor = new Color(1f, 1f, 1f, 1f);
		float startWidth = 1f;
		float endWidth = 1f;

		public bool useWorldSpace { get; set; } = true;

		public void SetVertexCount(int count) {
			Array.Resize(ref positions, Math.Max(0, count));
		}

		/// <summary>An index outside the points is left out, as Unity only logs it.</summary>
		public void SetPosition(int index, Vector3 position) {
			if (index >= 0 && index < positions.Length) {
				positions[index] = position;
			}
		}

		public void SetColors(Color start, Color end) {
			startColor = start;
			endColor = end;
		}

		public void SetWidth(float start, float end) {
			startWidth = start;
			endWidth = end;
		}
	}
}
