// Stand-in for Unity's application services: Application, Screen, Input, Time, PlayerPrefs, Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }
	public enum KeyCode { Escape = 27 }
	public enum TouchPhase { Began, Moved, Ended }
	public enum DeviceOrientation { Portrait }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "talrevex");

		public static void LoadLevel(string name)
		{
			LoadLevel(Engine.Level(name));
		}

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
			Engine.pendingLoad = new AsyncOperation();
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			LoadLevel(levelName);
			return Engine.pendingLoad;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
			Host.urls.Add(url);
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Host.quit = true;
		}

		public static void CaptureScreenshot(string filename)
		{
			Texture2D shot = new Texture2D(Screen.width, Screen.height);
			shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			string path = Path.Combine(persistentDataPath, filename);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, shot.EncodeToPNG());
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 480;
		public static int height { get; private set; } = 800;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch[] touchList = new Touch[0];
		internal static bool mouseDown, mouseUp;
		internal static List<KeyCode> keys = new List<KeyCode>();
		internal static Event guiEvent;

		public static Vector3 mousePosition { get; internal set; }
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Portrait; } }
		public static Touch[] touches { get { return touchList; } }
		public static int touchCount { get { return touchList.Length; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		internal static void Clear()
		{
			touchList = new Touch[0];
			mouseDown = mouseUp = false;
			keys.Clear();
			guiEvent = null;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 30; } }
		public static float time { get { return Engine.frame * deltaTime; } }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Handheld
	{
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public sealed class Random
	{
		internal static System.Random generator = new System.Random();

		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f); }
	}
}
