using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine afresh with the example's scene table and plays typed commands as the example does.
public abstract class PlayerTest : IDisposable
{
	protected PlayerTest()
	{
		Host.Reset(Directory.CreateTempSubdirectory("talrevex").FullName);
		Scenes.Install();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static bool Shows(string texture)
	{
		return Host.screen.Exists(d => d.texture == texture);
	}

	public void Dispose()
	{
		Assert.Empty(Host.exceptions);
	}
}
