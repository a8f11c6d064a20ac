using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// The fixture starts one GeoServer for all tests of this class and stops it after them.
/// </summary>
public class GlobeTests : IClassFixture<GeoServer>
{
	static bool Said(string line) => Game.Lines().Any(l => l.EndsWith(line));

	[Fact]
	public void NetworkDemoBuildsTheGlobeAndLooksUpItsOwnAddress()
	{
		Game.Start();
		Game.Command("/loadnetworkdemo");

		Assert.Contains("--[ Loading DataVisualizer_DemoNetworkGlobe ]--", Game.Log.ToString());
		Assert.Equal(6, Game.Find("Lights").GetComponentsInChildren(typeof(Light)).Length);
		GameObject earth = Game.Find("Earth");
		Assert.Equal(new Vector3(5, 5, 5), earth.transform.localScale);
		Assert.Equal(earth.transform.parent, Game.Find("Datapoints_Container").transform.parent);
		// The globe is set 6.5 units in front of the player camera.
		Assert.Equal(6.5f, Vector3.Distance(earth.transform.position, Game.Find("Player Camera").transform.position), 3);
		Game.Until(() => Said("ERROR : Could not lookup 127.0.0.1"));
		Assert.Equal("Looking up global information for : 127.0.0.1.  This may take a little bit..", Game.Lines()[1].Substring(3));
		Assert.True(Said("ERROR : Could not lookup 127.0.0.1"));
	}

	[Fact]
	public void PublicAddressBecomesAPointAtItsLatitudeAndLongitude()
	{
		Game.Start();
		Game.Command("/loadnetworkdemo");
		Game.Command("/adddatapoint 130.113.210.102");
		Game.Until(() => Said("Datapoint added : 130.113.210.102 (Lat/Lon : -43.6319/79.3716)"));

		Assert.True(Said("Datapoint added : 130.113.210.102 (Lat/Lon : -43.6319/79.3716)"));
		Transform point = Game.Find("Datapoint_130.113.210.102").transform;
		Assert.Equal(Game.Find("Datapoint_Container_130.113.210.102").transform, point.parent);
		// A point lies 2.5 from the centre, turned by latitude about x and longitude about y:
		// Euler(-43.6319, 79.3716, 0) applied to (0, 0, 2.5).
		Vector3 expected = Quaternion.Euler(-43.6319f, 79.3716f, 0) * new Vector3(0, 0, 2.5f);
		Assert.True(Vector3.Distance(expected, point.position) < 0.001f);
	}

	[Fact]
	public void DataPointErrorsAreReported()
	{
		Game.Start();
		Game.Command("/setconsole 3");
		Game.Command("/adddatapoint 130.113.210.102");
		Game.Command("/loadnetworkdemo");
		Game.Until(() => Said("ERROR : Could not lookup 127.0.0.1"));
		Game.Command("/adddatapoint 130.113.210.102");
		Game.Until(() => Said("Datapoint added : 130.113.210.102 (Lat/Lon : -43.6319/79.3716)"));
		// A repeated address is refused, and so is a missing one.
		Game.Command("/adddatapoint 130.113.210.102");
		Game.Command("/adddatapoint");
		Game.Command("/adddatapoint 10.1.2.3");
		Game.Until(() => Said("ERROR : Could not lookup 10.1.2.3"));

		Assert.Equal("3: ERROR : Could not add data point", Game.Lines()[2]);
		Assert.Equal(new[] { "Datapoint already exists: 130.113.210.102", "ERROR : Could not add data point", "Looking up global information for : 10.1.2.3.  This may take a little bit..", "ERROR : Could not lookup 10.1.2.3" },
			Game.Lines().Skip(Game.Lines().Length - 4).Select(l => l.Substring(l.IndexOf(": ") + 2)));
		GameObject globe = Game.Find("Network Globe Container");
		// The second message arrives while the first lookup may still be pending, yet only one
		// point object is made.
		globe.SendMessage("addGlobeDatapoint", "2.146.8.178");
		globe.SendMessage("addGlobeDatapoint", "2.146.8.178");
		Game.Until(() => Said("Datapoint already exists: 2.146.8.178"));

		Assert.Single(Engine.Objects, o => o.name == "Datapoint_2.146.8.178");
	}

	[Fact]
	public void DemoDataPointsPlaceEveryAddressWithALocation()
	{
		Game.Start();
		Game.Command("/setconsole 3");
		Game.Command("/loadnetworkdemo");
		Game.Command("/adddemodatapoints");
		// Waits for both the failing lookup and 17 containers, then gives ten frames more so any
		// extra point would show up.
		Game.Until(() => Said("ERROR : Could not lookup 230.251.61.100") && Engine.Objects.Count(o => o.name.StartsWith("Datapoint_Container_")) >= 17);
		Game.Frames(10);

		Assert.Equal(17, Engine.Objects.Count(o => o.name.StartsWith("Datapoint_Container_")));
		Assert.True(Said("ERROR : Could not lookup 230.251.61.100"));
		// These two addresses get no point object.
		Assert.DoesNotContain(Engine.Objects, o => o.name == "Datapoint_235.223.97.200" || o.name == "Datapoint_238.77.88.94");
	}

	[Fact]
	public void TestHttpPrintsTheServiceAnswer()
	{
		Game.Start();
		Game.Command("/testhttp whatsmyip.example");
		// The service answers with the address the request came from.
		Game.Until(() => Said("testhttp response : 127.0.0.1"));

		Assert.Equal(new[] { "trying to testhttp with : whatsmyip.example", "testhttp response : 127.0.0.1" }, Game.Lines().Skip(1).Select(l => l.Substring(3)));
	}
}
