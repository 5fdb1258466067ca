// Stands in for the Unity engine: a texture as a plain array of pixels, rows from the bottom up.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine {
	public enum TextureFormat {
		RGB24 = 3,
		RGBA32 = 4,
	}

	public class Texture2D : Texture {
		static Texture2D white;
		static Texture2D black;
		Color[] pixels;

		public Texture2D() : this(0, 0) {
		}

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) {
		}

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) {
			format = textureFormat;
			mipmapCount = 1;
			if (mipChain) {
				for (int size = Math.Max(width, height); size > 1; size >>= 1) {
					mipmapCount++;
				}
			}
			SetSize(width, height);
		}

		public TextureFormat format { get; private set; }
		public int mipmapCount { get; private set; }

		/// <summary>A small white texture, made again after a reset has destroyed it.</summary>
		public static Texture2D whiteTexture {
			get {
				if (white == null) {
					white = new Texture2D(4, 4);
					white.name = "UnityWhite";
					var fill = new Color[16];
					for (int i = 0; i < fill.Length; i++) {
						fill[i] = new Color(1f, 1f, 1f, 1f);
					}
					white.SetPixels(fill);
				}
				return white;
			}
		}

		/// <summary>A small texture of black pixels with alpha 0, made again after a reset has destroyed it.</summary>
		public static Texture2D blackTexture {
			get {
				if (black == null) {
					black = new Texture2D(4, 4);
					black.name = "UnityBlack";
				}
				return black;
			}
		}

		void SetSize(int w, int h) {
			width = Math.Max(0, w);
			height = Math.Max(0, h);
			pixels = new Color[width * height];
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) {
			var block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++) {
				Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
			}
			return block;
		}

		public Color32[] GetPixels32() {
			var result = new Color32[pixels.Length];
			for (int i = 0; i < pixels.Length; i++) {
				result[i] = pixels[i];
			}
			return result;
		}

		public void SetPixels(Color[] colors) {
			Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
		}

		public void SetPixels32(Color32[] colors) {
			int n = Math.Min(colors.Length, pixels.Length);
			for (int i = 0; i < n; i++) {
				pixels[i] = colors[i];
			}
		}

		/// <summary>The pixels are the texture itself: there is nothing to upload.</summary>
		public void Apply() {
		}

		public void Apply(bool updateMipmaps) {
		}

		/// <summary>
		/// Copies a block of the screen. Nothing is drawn in the stand-in, so the screen reads as
		/// opaque black; the part of the block outside the texture is left out.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) {
			int w = (int)source.width;
			int h = (int)source.height;
			for (int j = Math.Max(0, destY); j < Math.Min(height, destY + h); j++) {
				for (int i = Math.Max(0, destX); i < Math.Min(width, destX + w); i++) {
					pixels[j * width + i] = new Color(0f, 0f, 0f, 1f);
				}
			}
		}

		/// <summary>
		/// The stand-in's image bytes: width and height, then the red, green and blue bytes of each
		/// pixel, deflated. Like a JPG it keeps no alpha; LoadImage reads it back.
		/// </summary>
		public byte[] EncodeToJPG() {
			var memory = new MemoryStream();
			using (var deflate = new DeflateStream(memory, CompressionLevel.Optimal))
			using (var writer = new BinaryWriter(deflate)) {
				writer.Write(width);
				writer.Write(height);
				foreach (var c in pixels) {
					Color32 c32 = c;
					writer.Write(c32.r);
					writer.Write(c32.g);
					writer.Write(c32.b);
				}
			}
			return memory.ToArray();
		}

		/// <summary>Reads bytes written by EncodeToJPG and takes their size; false when they are not such bytes.</summary>
		public bool LoadImage(byte[] data, bool markNonReadable) {
			try {
				using (var reader = new BinaryReader(new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))) {
					int w = reader.ReadInt32();
					int h = reader.ReadInt32();
					if (w < 0 || h < 0) {
						return false;
					}
					var read = new Color[w * h];
					for (int i = 0; i < read.Length; i++) {
						var rgb = reader.ReadBytes(3);
						if (rgb.Length < 3) {
							return false;
						}
						read[i] = new Color(rgb[0] / 255f, rgb[1] / 255f, rgb[2] / 255f, 1f);
					}
					SetSize(w, h);
					pixels = read;
					return true;
				}
			} catch (InvalidDataException) {
				return false;
			} catch (EndOfStreamException) {
				return false;
			}
		}
	}
}
