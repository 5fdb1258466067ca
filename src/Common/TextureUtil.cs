/*
 * Shrinks a texture by a whole-number factor, averaging each square block of source pixels into
 * one pixel, and packs a texture to and from a Base64 JPEG string. Resize runs the work as a
 * coroutine on a MonoEmpty added to a new GameObject, and destroys that component before calling
 * onDone.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Common
{
    public static class TextureUtil
    {
        public static void Resize(Texture2D texture, int sizeDivider, Action<Texture2D> onDone)
        {
            var mono = new GameObject().AddComponent<MonoEmpty>();
            mono.StartCoroutine(ResizeCoroutine(texture, sizeDivider, resizedTexture =>
            {
                GameObject.Destroy(mono);
                onDone(resizedTexture);
            }));
        }
        static IEnumerator ResizeCoroutine(Texture2D tex, int sizeDivider, Action<Texture2D> onDone)
        {
            // This first yield pushes the work to the next frame, so onDone never runs inside the
            // Resize call itself.
            yield return null;
            var pixels = tex.GetPixels32();
            float w = tex.width;
            float h = tex.height;

            // Integer division drops leftover columns and rows. A 1025x770 texture with divider 4
            // becomes 256x192, and its last column and last two rows are never read.
            int width = (int)w / sizeDivider;
            int height = (int)h / sizeDivider;

            var divCount = sizeDivider * sizeDivider;

            var newData = new Color32[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    short r = 0, g = 0, b = 0, a = 0;
                    var nx = x * sizeDivider;
                    var ny = y * sizeDivider;

                    for (int yy = 0; yy < sizeDivider; yy++)
                    {
                        // Pixels are stored row by row, so the source index is row times the full
                        // source width plus column. With divider 4, output pixel (2,1) reads the
                        // block that starts at source pixel (8,4).
                        var yrow = (ny + yy) * (int)w;
                        for (int xx = 0; xx < sizeDivider; xx++)
                        {
                            var c = pixels[yrow + nx + xx];
                            r += c.r;
                            g += c.g;
                            b += c.b;
                            a += c.a;
                        }
                    }
                    // Each channel sum is divided by the block's pixel count. With divider 2, red
                    // values 10, 20, 30 and 40 give 100/4 = 25.
                    newData[(y * width) + x] = new Color32((byte)(r / divCount), (byte)(g / divCount), (byte)(b / divCount), (byte)(a / divCount));
                }

            // The result keeps the source format and has no mipmaps.
            var newtex = new Texture2D(width, height, tex.format, false);
            newtex.SetPixels32(newData);
            newtex.Apply();
            onDone(newtex);
        }
        /// <summary>
        /// A serializable snapshot of a texture: size, format and mipmap flag as plain fields, and
        /// the pixels as Base64 of a JPEG encoding.
        /// </summary>
        public struct TextTexture
        {
            public int width;
            public int heigth;
            public int format;
            public bool mipMap;
            public string data64;

            public TextTexture(Texture2D tx) : this()
            {
                // A null or destroyed texture leaves every field at its default, and Decode then
                // returns null for it.
                if (tx)
                {
                    width = tx.width;
                    heigth = tx.height;
                    format = (int)tx.format;
                    mipMap = tx.mipmapCount > 0;
                    data64 = Convert.ToBase64String(tx.EncodeToJPG());

                }
            }
            public Texture2D Decode()
            {
                if (!string.IsNullOrEmpty(data64) && width > 0 && heigth > 0)
                {
                    var tex = new Texture2D(width, heigth, (TextureFormat)(format), mipMap);
                    // LoadImage sets the texture's size to that of the decoded image, and true
                    // marks the texture as no longer readable.
                    tex.LoadImage(Convert.FromBase64String(data64), true);
                    return tex;
                }
                return null;
            }
        }
    }
}
