// Stands in for the Unity engine: a material is a table of named shader values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine {
	public class Material : Object {
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		/// <summary>The renderer whose own copy this is, if any.</summary>
		internal Renderer instanceOf;

		public Material() {
		}

		/// <summary>A copy of source with all its values.</summary>
		public Material(Material source) {
			name = source.name;
			floats = new Dictionary<string, float>(source.floats);
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public Color color {
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture {
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureOffset {
			get { return GetTextureOffset("_MainTex"); }
			set { SetTextureOffset("_MainTex", value); }
		}

		public float GetFloat(string name) {
			float value;
			return floats.TryGetValue(name, out value) ? value : 0f;
		}

		public void SetFloat(string name, float value) {
			floats[name] = value;
		}

		public Color GetColor(string name) {
			Color value;
			return colors.TryGetValue(name, out value) ? value : new Color(0f, 0f, 0f, 0f);
		}

		public void SetColor(string name, Color value) {
			colors[name] = value;
		}

		public Texture GetTexture(string name) {
			Texture value;
			return textures.TryGetValue(name, out value) ? value : null;
		}

		public void SetTexture(string name, Texture value) {
			textures[name] = value;
		}

		public Vector2 GetTextureOffset(string name) {
			Vector2 value;
			return offsets.TryGetValue(name, out value) ? value : new Vector2(0f, 0f);
		}

		public void SetTextureOffset(string name, Vector2 value) {
			offsets[name] = value;
		}

		/// <summary>Nothing is drawn and nothing reads a scale back, so it goes nowhere.</summary>
		public void SetTextureScale(string name, Vector2 value) {
		}
	}
}
