using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class ConsoleTests
{
	[Fact]
	public void ServerStartShowsServerMode()
	{
		// The Player is run as its own process in server mode; "screen" on stdin prints what it
		// drew.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Player.dll") + " server") { RedirectStandardInput = true, RedirectStandardOutput = true };
		using Process player = Process.Start(start);
		player.StandardInput.WriteLine("screen");
		// Closing stdin ends the input, so ReadToEnd returns once the Player exits.
		player.StandardInput.Close();
		string output = player.StandardOutput.ReadToEnd();

		Assert.Contains("Label (0, 0, 100, 20) SERVER MODE", output);
		Assert.Contains("1: System loaded.", output);
	}

	[Fact]
	public void HelpFillsTheConsoleThatEachModeShows()
	{
		Game.Start();
		Game.Command("/help");
		Game.Command("/help");
		Game.Command("/help");

		// After three /help commands, each mode shows a different number of lines; mode 3 shows
		// all 29, the last being its own setconsole message.
		foreach ((string mode, int lines) in new[] { ("0", 0), ("1", 3), ("2", 16), ("3", 29) })
		{
			Game.Command("/setconsole " + mode);
			Assert.Equal(lines, Game.Lines().Length);
		}
		Assert.Equal("2: Help:", Game.Lines()[1]);
		Assert.Equal("9: /unloadenvironment - Unload the current environment", Game.Lines()[8]);
		Assert.Equal("29: Setting console mode : 3", Game.Lines()[28]);
	}

	[Fact]
	public void ScrollButtonsAndBackQuoteWork()
	{
		Game.Start();
		Game.Command("/help");
		// The two clicks each scroll one line, so the top line moves from 6 to 7.
		Game.Click(1005, 685);
		Assert.Equal("6: /loadnetworkdemo - Load Data Visualizer demo", Game.Lines()[0]);
		Game.Click(1005, 735);
		Assert.Equal("7: /quit", Game.Lines()[0]);

		Engine.TypeText("/hel");
		Game.Frames(1);
		Assert.EndsWith(") /hel", Game.Items("TextField ").Single());
		// Holding the back quote for two frames empties the typed text.
		Engine.Hold(KeyCode.BackQuote);
		Game.Frames(2);
		Assert.EndsWith(") ", Game.Items("TextField ").Single());
	}

	[Fact]
	public void SettingsButtonOpensAndClosesTheMenu()
	{
		Game.Start();
		Game.Click(1005, 10);
		// The open menu adds two buttons at x 997 to the one that opens it.
		Assert.Equal(3, Game.Items("Button (997").Length);
		Game.Click(1005, 10);
		Assert.Single(Game.Items("Button (997"));
	}

	[Fact]
	public void QuitAsksTheHostToEnd()
	{
		Game.Start();
		Game.Command("/quit");

		Assert.True(Engine.QuitAsked);
	}

	[Fact]
	public void LoadLevelAsksTheEngine()
	{
		Game.Start();
		Game.Command("/loadlevel Title");

		Assert.Contains("Level 'Title' (-1) couldn't be loaded", Game.Log.ToString());
	}

	[Fact]
	public void FovSetsThePlayerCameraWithinItsLimits()
	{
		Game.Start();
		Game.Command("/fov 90");
		Assert.Equal(90, Game.Find("Player Camera").GetComponent<Camera>().fieldOfView);
		Game.Command("/fov 10");

		// A fov of 10 is raised to the lower limit of 30.
		Assert.Equal(30, Game.Find("Player Camera").GetComponent<Camera>().fieldOfView);
		// Substring(3) drops the "n: " prefix, which holds only while line numbers have one digit.
		Assert.Equal(new[] { "Setting fov : 90", "[/fov]:", "Setting fov : 30" }, Game.Lines().Select(l => l.Substring(3)));
	}

	[Fact]
	public void TeleportSaysItDoesNotWorkYet()
	{
		Game.Start();
		Game.Command("/teleport");

		Assert.Equal("2: Teleport does not work yet (we need blind access to the player location)", Game.Lines().Last());
	}

	[Fact]
	public void BadCommandInputIsReported()
	{
		Game.Start();
		// Mode 3 shows every line; Skip(2) passes over the greeting and this command's own line.
		Game.Command("/setconsole 3");
		Game.Command("/setconsole 7");
		Game.Command("/setconsole x");
		Game.Command("/loadlevel");
		Game.Command("/fov x");

		Assert.Equal(new[] { "ERROR : Bad console mode", "ERROR : Bad console mode", "ERROR : Missing level name", "ERROR : Invalid fov" }, Game.Lines().Skip(2).Select(l => l.Substring(3)));
	}
}
