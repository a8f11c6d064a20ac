using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class EnvironmentTests
{
	[Fact]
	public void SolarSystemPlanetsOrbitSolAtTheirDistances()
	{
		Game.Start();
		Game.Command("/loadenvironment StarSystem_Sol");

		GameObject system = GameObject.FindGameObjectWithTag("Environment_Current");
		Assert.Equal("Solar System", system.name);
		Assert.Equal(10, system.transform.localScale.x);
		GameObject sol = Game.Find("Sol");
		Assert.NotNull(sol.GetComponent<Physics_Rotate>());
		Assert.Equal(3, sol.GetComponentsInChildren(typeof(Light)).Length);
		Assert.Equal("skybox_stars", RenderSettings.skybox.name);
		Assert.Equal(new Vector3(-7.3f, -5.1f, -48.5f), Game.Find("Player Camera").transform.position);
		GameObject[] planets = Engine.Objects.Where(o => o.name.StartsWith("Container for ")).ToArray();
		Assert.Equal(9, planets.Length);
		// Mercury's 3.38 degree tilt gives forward.y = -sin(3.38°), about -0.059.
		Assert.Equal(-System.MathF.Sin(3.38f * Mathf.Deg2Rad), Game.Find("Mercury").transform.forward.y, 3);
		Vector3[] before = planets.Select(p => p.transform.position).ToArray();
		// After 600 frames each planet has moved yet kept its distance to Sol to one decimal.
		Game.Frames(600);

		for (int i = 0; i < planets.Length; i++)
		{
			Vector3 after = planets[i].transform.position;
			Assert.Equal(Vector3.Distance(before[i], sol.transform.position), Vector3.Distance(after, sol.transform.position), 1);
			Assert.True(Vector3.Distance(before[i], after) > 0.05f);
		}
	}

	[Fact]
	public void NetworkGridLoadsWithItsLightAndSkybox()
	{
		Game.Start();
		Game.Command("/loadenvironment DataVisualizer_DemoNetworkGrid");

		GameObject grid = GameObject.FindGameObjectWithTag("Environment_Current");
		Assert.Equal("Network Grid Container", grid.name);
		Assert.Equal(1.5f, grid.GetComponentsInChildren(typeof(Light)).Cast<Light>().Single().intensity);
		Assert.Equal("skybox_green_grid", RenderSettings.skybox.name);
	}

	[Fact]
	public void UnloadingRemovesTheEnvironmentAndAnotherLoadsAfter()
	{
		Game.Start();
		Game.Command("/loadsol");
		Game.Command("/unloadenvironment");

		// Unloading removes the tagged container, its objects and the skybox.
		Assert.Null(GameObject.FindGameObjectWithTag("Environment_Current"));
		Assert.DoesNotContain(Engine.Objects, o => o.name == "Sol");
		Assert.Null(RenderSettings.skybox);
		Game.Command("/loadenvironment DataVisualizer_DemoNetworkGrid");
		Assert.Equal("Network Grid Container", GameObject.FindGameObjectWithTag("Environment_Current").name);
	}

	[Fact]
	public void UnknownEnvironmentLeavesTheWorldAsItWas()
	{
		Game.Start();
		Game.Command("/loadsol");
		int objects = Engine.Objects.Count();
		Game.Command("/loadenvironment Nowhere");

		// The failed load adds no objects and keeps Sol as the current environment.
		Assert.Equal(objects, Engine.Objects.Count());
		Assert.Equal("Solar System", GameObject.FindGameObjectWithTag("Environment_Current").name);
		Assert.Contains("Can't add component because class 'Nowhere' doesn't exist!", Game.Log.ToString());
		Game.Command("/teleport");
		// The console numbers show how many lines the failed load added before this one.
		Assert.StartsWith("4: Teleport", Game.Lines().Last());
		Game.Command("/loadenvironment");
		Assert.Equal("6: ERROR : Missing environment name", Game.Lines().Last());
	}
}
