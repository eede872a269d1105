// Stands in for the Unity engine: textures. PNGs are decoded with StbImageSharp so sizes and pixels
// are real; a texture's name is the PNG's tEXt "Title" (the placeholders carry their own path there).
using System;
using System.IO;
using System.Text;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		byte[] pixels;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
			name = string.Empty;
		}

		public bool LoadImage (byte[] data)
		{
			ImageResult image;
			try {
				image = ImageResult.FromMemory (data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			} catch (Exception) {
				return false;
			}
			width = image.Width;
			height = image.Height;
			pixels = image.Data;
			name = Png.Title (data);
			return true;
		}

		// y counts from the bottom, as in Unity.
		public Color GetPixel (int x, int y)
		{
			if (width == 0 || height == 0) {
				return Color.clear;
			}
			// Out-of-range coordinates are always clamped here. Unity clamps or repeats them
			// according to the texture's wrap mode, which defaults to repeat.
			x = Math.Clamp (x, 0, width - 1);
			y = Math.Clamp (y, 0, height - 1);
			int i = ((height - 1 - y) * width + x) * 4;
			return new Color (pixels[i] / 255f, pixels[i + 1] / 255f, pixels[i + 2] / 255f, pixels[i + 3] / 255f);
		}

		public void SetPixel (int x, int y, Color c)
		{
			if (x < 0 || y < 0 || x >= width || y >= height) {
				return;
			}
			int i = ((height - 1 - y) * width + x) * 4;
			pixels[i] = (byte)(Mathf.Clamp01 (c.r) * 255);
			pixels[i + 1] = (byte)(Mathf.Clamp01 (c.g) * 255);
			pixels[i + 2] = (byte)(Mathf.Clamp01 (c.b) * 255);
			pixels[i + 3] = (byte)(Mathf.Clamp01 (c.a) * 255);
		}

		/// <summary>
		/// Does nothing here: GetPixel reads the same array that SetPixel writes, so changes show
		/// without it. Unity needs Apply to upload the pixels.
		/// </summary>
		public void Apply () { }
	}

	// The tEXt chunks of a PNG file.
	internal static class Png
	{
		public static string Title (byte[] data)
		{
			int at = 8;
			while (at + 8 <= data.Length) {
				int length = (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3];
				string type = Encoding.ASCII.GetString (data, at + 4, 4);
				if (type == "tEXt" && at + 8 + length <= data.Length) {
					string text = Encoding.Latin1.GetString (data, at + 8, length);
					int zero = text.IndexOf ('\0');
					if (zero > 0 && text.Substring (0, zero) == "Title") {
						return Encoding.UTF8.GetString (Encoding.Latin1.GetBytes (text.Substring (zero + 1)));
					}
				}
				if (type == "IEND" || length < 0) {
					break;
				}
				at += 12 + length;
			}
			return string.Empty;
		}

		// A blank PNG of the given size with a Title, written with StbImageWriteSharp.
		public static void WriteBlank (string path, int width, int height, string title)
		{
			byte[] data = new byte[width * height * 4];
			MemoryStream png = new MemoryStream ();
			new ImageWriter ().WritePng (data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
			byte[] bytes = png.ToArray ();
			byte[] chunk = Chunk ("tEXt", Encoding.Latin1.GetBytes ("Title\0" + title));
			int afterHeader = 8 + 25;
			using (FileStream fs = new FileStream (path, FileMode.Create)) {
				fs.Write (bytes, 0, afterHeader);
				fs.Write (chunk, 0, chunk.Length);
				fs.Write (bytes, afterHeader, bytes.Length - afterHeader);
			}
		}

		static byte[] Chunk (string type, byte[] body)
		{
			byte[] c = new byte[12 + body.Length];
			c[0] = (byte)(body.Length >> 24);
			c[1] = (byte)(body.Length >> 16);
			c[2] = (byte)(body.Length >> 8);
			c[3] = (byte)body.Length;
			Encoding.ASCII.GetBytes (type, 0, 4, c, 4);
			body.CopyTo (c, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + body.Length; i++) {
				crc ^= c[i];
				for (int k = 0; k < 8; k++) {
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			crc ^= 0xFFFFFFFF;
			c[8 + body.Length] = (byte)(crc >> 24);
			c[9 + body.Length] = (byte)(crc >> 16);
			c[10 + body.Length] = (byte)(crc >> 8);
			c[11 + body.Length] = (byte)crc;
			return c;
		}
	}
}
