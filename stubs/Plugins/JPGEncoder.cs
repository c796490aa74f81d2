// Stand-in for the JPGEncoder script: the texture's pixels as JPEG, through StbImageWriteSharp.
using System.IO;
using StbImageWriteSharp;
using UnityEngine;

public class JPGEncoder
{
	public bool isDone;
	byte[] bytes;

	public JPGEncoder(Texture2D texture, float quality)
	{
		Color32[] pixels = texture.GetPixels32();
		byte[] data = new byte[pixels.Length * 3];
		for (int i = 0; i < pixels.Length; i++)
		{
			data[i * 3] = pixels[i].r;
			data[i * 3 + 1] = pixels[i].g;
			data[i * 3 + 2] = pixels[i].b;
		}
		MemoryStream jpg = new MemoryStream();
		new ImageWriter().WriteJpg(data, texture.width, texture.height, ColorComponents.RedGreenBlue, jpg, (int)quality);
		bytes = jpg.ToArray();
		isDone = true;
	}

	public byte[] GetBytes()
	{
		return bytes;
	}
}
