// Stands in for the Unity engine: a reflection probe keeps its refresh mode; rendering it does nothing.
using UnityEngine.Rendering;

namespace UnityEngine {
	public class ReflectionProbe : Behaviour {
		static int renders;

		public ReflectionProbeRefreshMode refreshMode { get; set; }

		/// <summary>Returns the id of the render, as Unity does; nothing is drawn.</summary>
		public int RenderProbe() {
			return ++renders;
		}
	}
}
