// The start of Renvolin: the short host program that does Unity's part for the main scene. It creates the scene's one
// object, "Bootstrap" with the Bootstrap script, runs frames on the engine stand-in paced to real time (60 a second),
// and is driven by lines on standard input (see README.md).
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;

static class Program
{
	/// <summary>
	/// Run compares this clock with the frame count to hold frames at 60 a second.
	/// </summary>
	static readonly Stopwatch clock = Stopwatch.StartNew();

	static long frames;

	static void Main()
	{
		GameObject bootstrap = new GameObject();
		bootstrap.name = "Bootstrap";
		bootstrap.AddComponent<Bootstrap>();
		// Three frames run before the first line is read and after every line, so a command's
		// effects settle before the next one.
		Run(3);
		string line;
		// Ends at end of input or once Application.Quit has been called.
		while (!Engine.QuitAsked && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A missing word, an unknown key name, a bad number or an unknown command only prints
			// a message, and reading goes on.
			try
			{
				Do(line, words);
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.Error.WriteLine("Player: cannot read \"" + line + "\" (" + e.Message + ")");
			}
			Run(3);
		}
	}

	static void Do(string line, string[] words)
	{
		// The text is typed one frame before Return goes down, so it reaches the field first;
		// Return comes up on the frame after that.
		if (line.StartsWith("/"))
		{
			Engine.TypeText(line);
			Run(1);
			Engine.Hold(KeyCode.Return);
			Run(1);
			Engine.Release(KeyCode.Return);
			return;
		}
		switch (words.Length > 0 ? words[0] : string.Empty)
		{
			case "type":
				// Drops "type " once leading spaces are trimmed; a bare "type" throws
				// ArgumentOutOfRangeException, which is caught as an ArgumentException.
				Engine.TypeText(line.TrimStart().Substring(5));
				break;
			case "hold":
				Engine.Hold(Enum.Parse<KeyCode>(words[1]));
				break;
			case "release":
				Engine.Release(Enum.Parse<KeyCode>(words[1]));
				break;
			case "press":
				Engine.Hold(Enum.Parse<KeyCode>(words[1]));
				Run(1);
				Engine.Release(Enum.Parse<KeyCode>(words[1]));
				break;
			case "mouse":
				Engine.MoveMouse(Number(words[1]), Number(words[2]));
				break;
			case "click":
				Engine.Click(Number(words[1]), Number(words[2]));
				break;
			case "wait":
				// "wait 60" takes about a second.
				Run(int.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "screen":
				foreach (string item in Engine.ScreenItems)
				{
					Console.WriteLine(item);
				}
				break;
			case "scene":
				Console.WriteLine("skybox " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none"));
				foreach (GameObject o in Engine.Objects)
				{
					Console.WriteLine(Path(o.transform) + " [" + o.tag + "] " + Text(o.transform.position) + " forward " + Text(o.transform.forward));
				}
				break;
			case "":
				break;
			default:
				throw new FormatException("not a command");
		}
	}

	/// <summary>
	/// 1.23456 prints as 1.235 and 2 as 2, with a '.' in any culture.
	/// </summary>
	static string Text(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", v.x, v.y, v.z);

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static string Path(Transform t) => t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;

	static void Run(int count)
	{
		for (int i = 0; i < count && !Engine.QuitAsked; i++)
		{
			Engine.Frame();
			frames++;
			// Frame n is due at n*1000/60 ms: after frame 60, with the clock at 990, it sleeps 10
			// ms; when behind, it does not sleep, so frames catch up.
			int ahead = (int) (frames * 1000 / 60 - clock.ElapsedMilliseconds);
			if (ahead > 0)
			{
				Thread.Sleep(ahead);
			}
		}
	}
}
