using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its managers in static fields, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new launch with no saved prefs: the example's scenes loaded, one frame run and
/// the console captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter Log = new StringWriter();
	private readonly TextWriter _console = Console.Out;

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Console.SetOut(Log);
		GameScene.Boot();
		Engine.Run(Engine.FrameTime);
		GameScene.LoadMainMenu();
		Engine.Run(Engine.FrameTime);
	}

	protected string[] Lines(string prefix)
	{
		return Log.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(prefix)).ToArray();
	}

	public void Dispose()
	{
		Console.SetOut(_console);
	}
}
