// Stand-in for Unity's textures: pixels in memory, PNG through StbImageWriteSharp, images read through StbImageSharp.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32 }

	public class Texture : Object
	{
		public int width, height;
	}

	public sealed class Texture2D : Texture
	{
		Color32[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		// The renderer is not rebuilt: the screen is always black.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					pixels[(destY + y) * width + destX + x] = new Color32(0, 0, 0, 255);
		}

		/// <summary>
		/// Does nothing, unlike Unity, which uploads the pixels to the GPU.
		/// </summary>
		public void Apply() { }

		public Color32[] GetPixels32() { return pixels; }

		public bool LoadImage(byte[] data)
		{
			ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			width = image.Width;
			height = image.Height;
			pixels = new Color32[width * height];
			for (int i = 0; i < pixels.Length; i++)
				pixels[i] = new Color32(image.Data[i * 4], image.Data[i * 4 + 1], image.Data[i * 4 + 2], image.Data[i * 4 + 3]);
			return true;
		}

		public byte[] EncodeToPNG()
		{
			byte[] data = new byte[pixels.Length * 4];
			for (int i = 0; i < pixels.Length; i++)
			{
				data[i * 4] = pixels[i].r;
				data[i * 4 + 1] = pixels[i].g;
				data[i * 4 + 2] = pixels[i].b;
				data[i * 4 + 3] = pixels[i].a;
			}
			MemoryStream png = new MemoryStream();
			new ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray();
		}
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
	}

	public sealed class WebCamTexture : Texture
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Always exactly one device, unlike Unity, which lists the cameras present.
		/// </summary>
		public static WebCamDevice[] devices { get { return new WebCamDevice[] { new WebCamDevice { name = "Camera 0" } }; } }

		public WebCamTexture(string deviceName) { name = deviceName; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}
}
