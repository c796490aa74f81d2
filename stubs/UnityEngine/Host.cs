// The host side of the engine stand-in: what Unity's player does around the scripts, for the example and the tests.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
	internal static class Host
	{
		internal static List<string> urls = new List<string>();
		internal static bool quit;
		internal static int msPerFrame;

		internal static List<Drawn> screen { get { return GUI.screen; } }
		internal static List<Exception> exceptions { get { return Engine.exceptions; } }

		internal static void Scenes(params (string name, Action build)[] table)
		{
			Engine.scenes = table;
		}

		internal static void Load(string scene)
		{
			int index;
			Engine.Load(int.TryParse(scene, out index) ? index : Engine.Level(scene));
		}

		internal static void Frame()
		{
			Engine.Frame();
			if (msPerFrame > 0) Thread.Sleep(msPerFrame);
		}

		internal static void Wait(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Frame();
		}

		internal static void Tap(float x, float y)
		{
			Point(x, y, TouchPhase.Began, EventType.MouseDown);
			Input.mouseDown = true;
			Frame();
			Point(x, y, TouchPhase.Ended, EventType.MouseUp);
			Input.mouseUp = true;
			Frame();
		}

		static void Point(float x, float y, TouchPhase phase, EventType type)
		{
			Vector2 position = new Vector2(x, Screen.height - y);
			Input.touchList = new Touch[] { new Touch { position = position, phase = phase } };
			Input.mousePosition = position;
			Input.guiEvent = new Event(type) { mousePosition = new Vector2(x, y) };
		}

		internal static void Drag(float dx)
		{
			Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
			Input.touchList = new Touch[] { new Touch { position = centre, deltaPosition = new Vector2(dx, 0), phase = TouchPhase.Moved } };
			Frame();
		}

		internal static void Key(KeyCode key)
		{
			Input.keys.Add(key);
			Frame();
		}

		internal static void Type(string text)
		{
			Input.guiEvent = new Event(EventType.KeyDown) { text = text };
			Frame();
		}

		internal static void Reset(string dataPath)
		{
			foreach (GameObject go in Engine.objects.ToArray()) Object.Destroy(go);
			Engine.DestroyPending();
			Engine.routines.Clear();
			Engine.pendingLoad = null;
			Engine.frame = 0;
			Engine.exceptions.Clear();
			urls.Clear();
			quit = false;
			Input.Clear();
			Input.mousePosition = Vector3.zero;
			Screen.SetResolution(480, 800, true);
			Application.platform = RuntimePlatform.Android;
			Application.persistentDataPath = dataPath;
			PlayerPrefs.values.Clear();
			AudioListener.volume = 1;
			GUI.focused = null;
			GUI.screen.Clear();
			Random.generator = new System.Random();
		}
	}
}
