// Stand-in for the engine's textures (UnityEngine), not the engine: pixels kept in memory, rows from
// the bottom up, and PNG encoding handed to the StbImageWriteSharp package.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4
	}

	public class Texture2D : Texture
	{
		readonly int width, height;
		readonly TextureFormat format;
		readonly Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

		public void Apply()
		{
		}

		/// <summary>
		/// Copies the rect of the active render texture to (destX, destY) of this one.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture from = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					SetPixel(destX + x, destY + y, from.pixels[((int)source.y + y) * from.width + (int)source.x + x]);
				}
			}
		}

		public byte[] EncodeToPNG()
		{
			int channels = format == TextureFormat.RGB24 ? 3 : 4;
			byte[] data = new byte[width * height * channels];
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[(height - 1 - y) * width + x];
					float[] values = { c.r, c.g, c.b, c.a };
					for (int i = 0; i < channels; i++) data[(y * width + x) * channels + i] = (byte)Math.Round(Mathf.Clamp01(values[i]) * 255);
				}
			}
			using (MemoryStream png = new MemoryStream())
			{
				new ImageWriter().WritePng(data, width, height, channels == 3 ? ColorComponents.RedGreenBlue : ColorComponents.RedGreenBlueAlpha, png);
				return png.ToArray();
			}
		}
	}

	/// <summary>
	/// A target that a camera renders into; as no renderer is rebuilt, its pixels stay blank.
	/// </summary>
	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		internal readonly int width, height;
		internal readonly Color[] pixels;

		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
	}
}
