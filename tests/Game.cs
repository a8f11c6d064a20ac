// Test helper: starts the game as the Player does (the scene's one "Bootstrap" object on the engine stand-in),
// types commands into its console and reads what the frames drew and logged.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine and console state are static, so tests must run one at a time, as the assembly attribute
/// sets.
/// </summary>
static class Game
{
	public static StringWriter Log { get; private set; }

	// An empty world, as a scene that holds only what the test places.
	public static void Empty()
	{
		Engine.Reset();
		Log = new StringWriter();
		// Both output streams go to Log, so the tests read Debug output and errors from one place.
		Console.SetOut(Log);
		Console.SetError(Log);
	}

	public static void Start()
	{
		Empty();
		GameObject bootstrap = new GameObject();
		bootstrap.name = "Bootstrap";
		bootstrap.AddComponent<Bootstrap>();
		Frames(3);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>
	/// The text is typed, then Return is held for one frame and released; three more frames let the
	/// command's output be drawn.
	/// </summary>
	public static void Command(string line)
	{
		Engine.TypeText(line);
		Frames(1);
		Engine.Hold(KeyCode.Return);
		Frames(1);
		Engine.Release(KeyCode.Return);
		Frames(3);
	}

	// Runs frames, paced so that web requests can answer, until the condition holds (or ten seconds have passed).
	public static void Until(Func<bool> condition)
	{
		// At most 1000 frames of 10 ms each, so about ten seconds.
		for (int i = 0; i < 1000 && !condition(); i++)
		{
			Frames(1);
			System.Threading.Thread.Sleep(10);
		}
	}

	public static void Click(float x, float y)
	{
		Engine.Click(x, y);
		Frames(3);
	}

	public static string[] Items(string start) => Engine.ScreenItems.Where(i => i.StartsWith(start)).ToArray();

	public static string[] Lines() => Items("Label (2, ").Select(i => i.Substring(i.IndexOf(") ") + 2)).ToArray();

	public static GameObject Find(string name) => Engine.Objects.Single(o => o.name == name);
}
