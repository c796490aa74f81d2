// The player's part: starts at scene 0, then runs frames and feeds the typed commands (see README).
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static void Main()
	{
		// The upload service is started here only when WWW_BASE_URL is empty or unset, so an
		// address set from outside is used as it is; port 0 lets the service pick a free port.
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("WWW_BASE_URL")))
			Environment.SetEnvironmentVariable("WWW_BASE_URL", UploadServer.Start("http://127.0.0.1:0", Path.Combine(Path.GetTempPath(), "talrevex-uploads")));
		Host.msPerFrame = 33;
		Scenes.Install();
		Host.Load("0");
		string line;
		// Input ends on the quit command or when standard input closes and ReadLine gives null.
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	internal static void Run(string line)
	{
		// Text from '#' on is dropped, then the line splits once: "tap 10 20 # hit" gives command
		// "tap" and argument "10 20"; a blank or comment-only line gives "" and does nothing.
		string[] words = line.Split('#')[0].Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		string[] args = arg.Split(' ');
		switch (words[0])
		{
			case "": break;
			case "scene": Host.Load(arg); break;
			// "tap 5" has no second number, so args[1] throws IndexOutOfRangeException.
			case "tap": Host.Tap(float.Parse(args[0]), float.Parse(args[1])); break;
			case "drag": Host.Drag(float.Parse(arg)); break;
			// The argument must match a KeyCode member name, for example "key Return".
			case "key": Host.Key(Enum.Parse<KeyCode>(arg)); break;
			case "type": Host.Type(arg); break;
			case "wait": Host.Wait(float.Parse(arg)); break;
			case "screen": foreach (Drawn drawn in Host.screen) Console.WriteLine(drawn); break;
			case "track": Track(args[0], Enum.Parse<TrackableBehaviour.Status>(args[1])); break;
			case "size": Screen.SetResolution(int.Parse(args[0]), int.Parse(args[1]), true); break;
			case "quit": Host.quit = true; break;
			default: Console.WriteLine("Unknown command: " + line); break;
		}
	}

	// The tracker's report; a target found at run time gets its behaviour through the installed factory, as the SDK does.
	static void Track(string name, TrackableBehaviour.Status status)
	{
		TrackableBehaviour target = null;
		// If several targets share the name, the last one found is used.
		foreach (TrackableBehaviour t in UnityEngine.Object.FindObjectsOfType(typeof(TrackableBehaviour)))
			if (t.TrackableName == name) target = t;
		// An unknown name gets a new GameObject of that name.
		if (target == null) target = BehaviourComponentFactory.Instance.AddImageTargetBehaviour(new GameObject(name));
		target.OnTrackerUpdate(status);
	}
}
