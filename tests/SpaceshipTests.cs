using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class SpaceshipTests
{
	/// <summary>
	/// A hull sits two levels below the controller object named here.
	/// </summary>
	static GameObject Hull(string controller) => Engine.Objects.Single(o => o.tag == "Spaceship_Hull" && o.transform.parent.parent.gameObject.name == controller);

	[Fact]
	public void LoadedShipHasItsHullEnginesCameraAndControls()
	{
		Game.Start();
		Game.Command("/loadspaceship Spaceship_Watcheye");

		GameObject hull = Hull("Spaceship Controller");
		Rigidbody body = hull.GetComponent<Rigidbody>();
		Assert.Equal(250, body.mass);
		Assert.False(body.useGravity);
		Spaceship_CPU cpu = hull.transform.parent.gameObject.GetComponent<Spaceship_CPU>();
		Assert.Equal(hull, cpu.getHull());
		// The ship has exactly one engine for each of the five tags.
		Assert.All(new[] { "Engine_Forward", "Engine_Left", "Engine_Right", "Engine_Top", "Engine_Bottom" }, tag => Assert.Equal(1, cpu.findEngines(tag).length));
		Assert.Equal(hull.transform.parent, Game.Find("Player Camera").transform.parent);
		// The camera hangs under the hull's parent, 5.5 units from the hull.
		Assert.Equal(5.5f, Vector3.Distance(hull.transform.position, Game.Find("Player Camera").transform.position), 3);
		Assert.Contains("Loading spaceship : Spaceship_Watcheye", Game.Lines().Last());
		Assert.Equal(13, Game.Items("Label (8,").Length);
		// This click closes the ship's window, so no window remains.
		Game.Click(185, 12);
		Assert.Empty(Game.Items("Window"));
	}

	[Fact]
	public void BoostMovesTheHullForwardAndKeysTurnItAndTheCamera()
	{
		Game.Start();
		Game.Command("/loadwatcheye");
		GameObject hull = Hull("Spaceship Controller");
		Vector3 start = hull.transform.position;
		Engine.Hold(KeyCode.Space);
		Game.Frames(30);
		Engine.Release(KeyCode.Space);
		Game.Frames(1);
		Vector3 moved = hull.transform.position - start;
		// Boost on a fresh ship moves only along +z.
		Assert.True(moved.z > 0.1f && moved.x == 0 && moved.y == 0);

		Engine.Hold(KeyCode.D);
		Game.Frames(30);
		Assert.True(hull.transform.forward.x > 0.01f);

		// C puts the camera directly under the hull.
		Engine.Hold(KeyCode.C);
		Game.Frames(2);
		Assert.Equal(hull.transform, Game.Find("Player Camera").transform.parent);
	}

	[Fact]
	public void UnloadingReturnsTheCameraAndLeavesNoError()
	{
		Game.Start();
		Game.Command("/loadwatcheye");
		Game.Command("/unloadspaceship");
		// With no ship left, boost and camera keys must not raise an exception.
		Engine.Hold(KeyCode.Space);
		Engine.Hold(KeyCode.C);
		Game.Frames(3);

		Assert.Equal(Game.Find("Player Spawn").transform, Game.Find("Player Camera").transform.parent);
		Assert.DoesNotContain(Engine.Objects, o => o.tag == "Spaceship_Hull");
		Assert.DoesNotContain("Exception", Game.Log.ToString());
	}

	[Fact]
	public void AIShipsCloseInOnThePlayerHull()
	{
		Game.Start();
		Game.Command("/loadwatcheye");
		for (int i = 0; i < 6; i++)
		{
			Game.Command("/addai");
		}
		GameObject player = Hull("Spaceship Controller");
		Game.Frames(3);
		GameObject[] ais = Engine.Objects.Where(o => o.tag == "Spaceship_Hull" && o != player).ToArray();
		// Six /addai commands leave five AI hulls besides the player's.
		Assert.Equal(5, ais.Length);
		Game.Frames(3000);

		// After 3000 frames every AI hull is within 5 units of the player.
		Assert.All(ais, ai => Assert.True(Vector3.Distance(ai.transform.position, player.transform.position) < 5));
	}

	[Fact]
	public void ShipCommandsReportTheirErrors()
	{
		Game.Start();
		Game.Command("/setconsole 3");
		Game.Command("/addai");
		Game.Command("/loadspaceship");
		Game.Command("/loadspaceship Nothing");

		// Without a ship /addai fails; a ship name that loads nothing throws in Instantiate but
		// leaves no AI Controller behind.
		Assert.Equal(new[] { "ERROR : Unable to add AI", "ERROR : Invalid spaceship", "Attempting to load spaceship: Nothing" }, Game.Lines().Skip(2).Take(3).Select(l => l.Substring(3)));
		Assert.Contains("ArgumentException: The Object you want to instantiate is null.", Game.Log.ToString());
		Assert.DoesNotContain(Engine.Objects, o => o.name == "AI Controller");
		Game.Command("/teleport");
		Assert.StartsWith("7: Teleport", Game.Lines().Last());
	}
}
