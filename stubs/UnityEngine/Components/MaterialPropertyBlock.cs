// Stands in for the Unity engine: per-renderer shader values, kept by name.
using System.Collections.Generic;

namespace UnityEngine {
	public class MaterialPropertyBlock {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color value) {
			colors[name] = value;
		}

		internal MaterialPropertyBlock Copy() {
			var copy = new MaterialPropertyBlock();
			foreach (var pair in colors) {
				copy.colors[pair.Key] = pair.Value;
			}
			return copy;
		}
	}
}
