// Stand-in for the device gallery plug-in: the screen is saved as PNG in an album folder under persistentDataPath.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class ScreenshotManager
{
	public static event Action ScreenshotFinishedSaving;

	public static IEnumerator Save(string fileName, string albumName, bool callback)
	{
		yield return new WaitForEndOfFrame();
		Texture2D screen = new Texture2D(Screen.width, Screen.height);
		screen.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, albumName));
		string path;
		int n = 0;
		do path = albumName + "/" + fileName + "_" + ++n + ".png";
		while (File.Exists(Path.Combine(Application.persistentDataPath, path)));
		File.WriteAllBytes(Path.Combine(Application.persistentDataPath, path), screen.EncodeToPNG());
		PlayerPrefs.SetString("rutaUltimaFoto", path);
		if (callback && ScreenshotFinishedSaving != null) ScreenshotFinishedSaving();
	}
}
