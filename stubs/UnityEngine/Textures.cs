// Stands in for the engine: textures kept as pixel arrays, real PNG through the BigGustave
// package, and a web request that reads local files only.
using System;
using System.IO;
using BigGustave;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32 = 5 }

	/// <summary>Pixel (0,0) is the bottom left. Coordinates outside the texture wrap around.</summary>
	public class Texture2D : Object
	{
		int w;
		int h;
		Color[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			w = width;
			h = height;
			pixels = new Color[width * height];
		}

		public int width { get { return w; } }
		public int height { get { return h; } }

		int Index(int x, int y)
		{
			x %= w; if (x < 0) x += w;
			y %= h; if (y < 0) y += h;
			return y * w + x;
		}
		public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }
		public void SetPixel(int x, int y, Color color) { pixels[Index(x, y)] = color; }
		public void Apply() { }

		static byte ToByte(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255f); }

		public byte[] EncodeToPNG()
		{
			PngBuilder png = PngBuilder.Create(w, h, true);
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					Color c = pixels[y * w + x];
					png.SetPixel(new Pixel(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a), false), x, h - 1 - y);
				}
			}
			return png.Save();
		}

		/// <summary>Replaces the pixels and the size with the PNG's; false when the bytes are no PNG.</summary>
		public bool LoadImage(byte[] data)
		{
			Png png;
			try { png = Png.Open(data); }
			catch (Exception) { return false; }
			w = png.Width;
			h = png.Height;
			pixels = new Color[w * h];
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					Pixel p = png.GetPixel(x, h - 1 - y);
					pixels[y * w + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
				}
			}
			return true;
		}

		internal override Object CloneObject()
		{
			Texture2D copy = (Texture2D)base.CloneObject();
			copy.pixels = (Color[])pixels.Clone();
			return copy;
		}
	}

	/// <summary>
	/// A web request. Only file:// addresses are read; every other address, and a missing file,
	/// answers with no data. It completes at once.
	/// </summary>
	public class WWW
	{
		readonly byte[] bytes;

		public WWW(string url)
		{
			if (!url.StartsWith("file://")) return;
			string path = url.Substring("file://".Length);
			if (File.Exists(path)) bytes = File.ReadAllBytes(path);
		}

		public bool isDone { get { return true; } }
		/// <summary>The answer as text; empty when there is none.</summary>
		public string data { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (bytes != null) tex.LoadImage(bytes);
		}
	}
}
