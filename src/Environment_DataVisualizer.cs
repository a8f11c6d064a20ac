/*
 * Builds two 3D scenes under the object tagged Environment_Container: a grid scene with one light
 * and a green grid skybox, and a globe scene with an earth sphere, six lights, an orbit camera and
 * geolocated markers. Each scene root is tagged Environment_Current, so destroyCurrentEnvironment
 * can remove it. addGlobeDatapoint filters repeated addresses and starts
 * addGlobeDatapoint_delayed, which fetches coordinates over HTTP, parses them and rotates a
 * container so a small sphere lands on the earth's surface. Progress and errors go to the player's
 * console through addConsoleMessage.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Environment_DataVisualizer : Environment_Base
{
	private GameObject networkGrid;
	
	private GameObject networkGridLight;
	
	private GameObject networkGlobeLight;
	
	private GameObject networkGlobe;
	
	private GameObject networkGlobeEarth;
	
	private GameObject environmentContainer;
	
	private GameObject dataPointsContainer;
	
	private string[] IPsToLookup;
	
	private GameObject playerCamera;
	
	private GameObject playerController;
	
	/// <summary>
	/// Markers keyed by the address the lookup returned, not the one requested; the dictionary is
	/// created on the first addGlobeDatapoint call.
	/// </summary>
	private Dictionary<string,GameObject> dataPoints;
	
	public virtual void createNetworkGrid()
	{
		// Found once and cached; if no object has this tag, the parent assignment below throws.
		if (this.environmentContainer == null) this.environmentContainer = GameObject.FindGameObjectWithTag("Environment_Container");
		this.networkGrid = new GameObject();
		this.networkGrid.name = "Network Grid Container";
		// The tag lets destroyCurrentEnvironment find and remove this container.
		this.networkGrid.tag = "Environment_Current";
		this.networkGrid.transform.parent = this.environmentContainer.transform;
		this.networkGrid.transform.position = new Vector3(0, 0, 0);
		RenderSettings.skybox = Resources.Load("Materials/skybox_green_grid") as Material;
		// Must run after networkGrid is set, because createGridLight parents its light to it.
		this.createGridLight();
	}
	
	public virtual IEnumerator createNetworkGlobe()
	{
		if (this.environmentContainer == null) this.environmentContainer = GameObject.FindGameObjectWithTag("Environment_Container");
		this.networkGlobe = new GameObject();
		this.networkGlobe.name = "Network Globe Container";
		this.networkGlobe.tag = "Environment_Current";
		this.networkGlobe.transform.parent = this.environmentContainer.transform;
		this.networkGlobe.transform.position = new Vector3(0, 0, 0);
		RenderSettings.skybox = Resources.Load("Materials/skybox_stars") as Material;
		this.networkGlobe.AddComponent<Environment_DataVisualizer>();
		// These helpers parent to networkGlobe, so it must be set first, and createEarth must run
		// before setupCamera, which orbits networkGlobeEarth.
		this.createGlobeLights();
		this.createEarth();
		this.createDatapointsContainer();
		this.setupCamera();
		// Asks a web service for this machine's public address and pauses at the yield until the
		// reply arrives; that address becomes the first marker.
		WWW WWWmyIP = new WWW("http://whatsmyip.example/");
		yield return WWWmyIP;
		string sMyIP = WWWmyIP.text;
		sMyIP = sMyIP.Trim();
		this.addGlobeDatapoint(sMyIP);
	}
	
	/// <summary>
	/// Adds twenty fixed addresses; each starts its own lookup coroutine, so markers appear in
	/// whatever order the replies arrive.
	/// </summary>
	public virtual void addDemoDatapoints()
	{
		this.addGlobeDatapoint("235.223.97.200");
		this.addGlobeDatapoint("2.146.8.178");
		this.addGlobeDatapoint("130.113.210.102");
		this.addGlobeDatapoint("238.77.88.94");
		this.addGlobeDatapoint("59.43.187.232");
		this.addGlobeDatapoint("221.144.110.146");
		this.addGlobeDatapoint("42.45.152.87");
		this.addGlobeDatapoint("106.118.34.150");
		this.addGlobeDatapoint("20.57.200.222");
		this.addGlobeDatapoint("17.175.144.118");
		this.addGlobeDatapoint("79.168.4.14");
		this.addGlobeDatapoint("48.148.217.100");
		this.addGlobeDatapoint("20.207.77.2");
		this.addGlobeDatapoint("88.22.119.105");
		this.addGlobeDatapoint("14.19.182.159");
		this.addGlobeDatapoint("119.126.180.212");
		this.addGlobeDatapoint("7.235.246.8");
		this.addGlobeDatapoint("116.95.253.112");
		this.addGlobeDatapoint("144.162.216.64");
		this.addGlobeDatapoint("230.251.61.100");
	}
	
	public virtual void addConsoleMessage(object sMessage)
	{
		// The controller is looked up only while the field is empty, and is then reused;
		// GUI_Player's addConsoleMessage is invoked by name at runtime.
		if (!playerController) this.playerController = GameObject.FindGameObjectWithTag("PlayerController");
		UnityRuntimeServices.Invoke(this.playerController.GetComponent("GUI_Player"), "addConsoleMessage", new object[]{sMessage}, typeof(MonoBehaviour));
	}
	
	public virtual void setupCamera()
	{
		playerCamera = GameObject.FindGameObjectWithTag("Player_Camera");
		// Each call adds another orbit component to the camera, with a start distance of 6.5 and
		// limits of 2.85 and 9.0 around the earth.
		Physics_MouseOrbit mouseOrbit = playerCamera.AddComponent<Physics_MouseOrbit>();
		mouseOrbit.setCameraDistance(6.5f);
		mouseOrbit.setCameraMinimumDistance(2.85f);
		mouseOrbit.setCameraMaximumDistance(9.0f);
		mouseOrbit.enable(this.networkGlobeEarth.transform);
	}
	
	public virtual void createEarth()
	{
		this.networkGlobeEarth = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Sphere_Fixed"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
		this.networkGlobeEarth.name = "Earth";
		this.networkGlobeEarth.transform.parent = this.networkGlobe.transform;
		this.networkGlobeEarth.transform.position = new Vector3(0, 0, 0);
		// Sets each axis to 5 in turn; markers are later placed 2.5 from the centre, which is half
		// this scale.
		Vector3 scaleX = this.networkGlobeEarth.transform.localScale;
		scaleX.x = 5;
		this.networkGlobeEarth.transform.localScale = scaleX;
		Vector3 scaleY = this.networkGlobeEarth.transform.localScale;
		scaleY.y = 5;
		this.networkGlobeEarth.transform.localScale = scaleY;
		Vector3 scaleZ = this.networkGlobeEarth.transform.localScale;
		scaleZ.z = 5;
		this.networkGlobeEarth.transform.localScale = scaleZ;
		// The material is applied by a runtime call to setMaterial on the
		// Objects_Fixed_Orientation_Toolbox component.
		UnityRuntimeServices.Invoke(this.networkGlobeEarth.GetComponent("Objects_Fixed_Orientation_Toolbox"), "setMaterial", new object[]{"Materials/planet_earth_70percent"}, typeof(MonoBehaviour));
	}
	
	public virtual void createDatapointsContainer()
	{
		this.dataPointsContainer = new GameObject();
		this.dataPointsContainer.name = "Datapoints_Container";
		this.dataPointsContainer.tag = "Datapoints_Container";
		this.dataPointsContainer.transform.position = new Vector3(0, 0, 0);
		// Parented to the globe, so it goes away with that scene; addGlobeDatapoint_delayed finds
		// it again by tag if the field is null.
		this.dataPointsContainer.transform.parent = this.networkGlobe.transform;
	}
	
	public virtual void addGlobeDatapoint(object sAddress)
	{
		sAddress = UnityRuntimeServices.Invoke(sAddress, "Trim", new object[0], typeof(MonoBehaviour));
		if (null == this.dataPoints) this.dataPoints = new Dictionary<string,GameObject>();
		// The address is trimmed before this check, so one padded with spaces matches its bare
		// form. The keys are addresses returned by the lookup, so the coroutine repeats the check
		// against the returned address.
		if (!this.dataPoints.ContainsKey((string) sAddress))
		{
			this.addConsoleMessage(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Looking up global information for : ", sAddress), ".  This may take a little bit.."));
			StartCoroutine(this.addGlobeDatapoint_delayed(sAddress));
		}
		else this.addConsoleMessage(RuntimeServices.InvokeBinaryOperator("op_Addition", "Datapoint already exists: ", sAddress));
	}
	
	public virtual IEnumerator addGlobeDatapoint_delayed(object sAddress)
	{
		float latitude = 0;
		float longitude = 0;
		string sResultAddress = null;
		// The address sits between a fixed prefix and a trailing slash, and the coroutine yields
		// until the body arrives.
		WWW geoIP = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://geoip-api.example/GeoIP/lookup/target,", sAddress), "/"));
		yield return geoIP;
		string sCoords = geoIP.text;
		// Latitude and longitude stay 0 unless every check passes, and 0 is treated as failure
		// later. So an empty body, a result code other than 1, or a location at exactly 0 latitude
		// or longitude adds no marker.
		if (Extensions.get_length(sCoords) > 0)
		{
			string[] CoordsSplit = sCoords.Split(new char[]{","[0]});
			if (Extensions.get_length(CoordsSplit[0]) > 0)
			{
				// The first comma-separated field is read as name:value, and a value of 1 marks
				// success.
				string[] resultCode = CoordsSplit[0].Split(new char[]{":"[0]});
				if (Extensions.get_length(resultCode[1]) > 0 && resultCode[1] == "1")
				{
					// After splitting on double quotes, the quoted strings sit at odd indices, so
					// 7, 11 and 15 are the 4th, 6th and 8th quoted values: latitude, longitude and
					// the resolved address.
					string[] geoInfoSplit = sCoords.Split(new char[]{"\""[0]});
					latitude = UnityBuiltins.parseFloat(geoInfoSplit[7]);
					longitude = UnityBuiltins.parseFloat(geoInfoSplit[11]);
					sResultAddress = geoInfoSplit[15];
				}
				else this.addConsoleMessage(RuntimeServices.InvokeBinaryOperator("op_Addition", "ERROR : Could not lookup ", sAddress));
			}
		}
		// ContainsKey runs only when the coordinates are nonzero, which means sResultAddress was
		// set. This check catches two lookups started before either finished that resolve to the
		// same address; without it, Add below would throw on the duplicate key.
		if (latitude != 0 && longitude != 0 && this.dataPoints.ContainsKey(sResultAddress)) this.addConsoleMessage(RuntimeServices.op_Addition("Datapoint already exists: ", sResultAddress));
		else if (latitude != 0 && longitude != 0)
		{
			// The container stays at the origin and is only rotated. The marker is its child,
			// offset 2.5 along local z, so the rotation swings the marker around the sphere's
			// centre.
			GameObject containerNode = new GameObject();
			containerNode.name = RuntimeServices.op_Addition("Datapoint_Container_", sResultAddress);
			containerNode.transform.position = new Vector3(0, 0, 0);
			if (null == this.dataPointsContainer) this.dataPointsContainer = GameObject.FindGameObjectWithTag("Datapoints_Container");
			containerNode.transform.parent = this.dataPointsContainer.transform;
			GameObject newPoint = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Sphere_Fixed"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
			newPoint.name = RuntimeServices.op_Addition("Datapoint_", sResultAddress);
			newPoint.transform.parent = containerNode.transform;
			newPoint.transform.position = new Vector3(0, 0, 2.5f);
			Vector3 scaleX = newPoint.transform.localScale;
			scaleX.x = 0.025f;
			newPoint.transform.localScale = scaleX;
			Vector3 scaleY = newPoint.transform.localScale;
			scaleY.y = 0.025f;
			newPoint.transform.localScale = scaleY;
			Vector3 scaleZ = newPoint.transform.localScale;
			scaleZ.z = 0.025f;
			newPoint.transform.localScale = scaleZ;
			UnityRuntimeServices.Invoke(newPoint.GetComponent("Objects_Fixed_Orientation_Toolbox"), "setMaterial", new object[]{"Materials/transparent_cyan"}, typeof(MonoBehaviour));
			this.dataPoints.Add(sResultAddress, newPoint);
			// Both branches negate the value: 45 becomes -45, -30 becomes 30, and 0 stays 0. The
			// negated latitude then becomes the container's X rotation and the negated longitude
			// its Y rotation.
			if (!(latitude <= 0))
			{
				latitude *= -1;
			}
			else latitude = Mathf.Abs(latitude);
			if (!(longitude <= 0))
			{
				longitude *= -1;
			}
			else longitude = Mathf.Abs(longitude);
			containerNode.transform.localEulerAngles = new Vector3(latitude, longitude, 0);
			// The console shows the negated angles, not the values the service returned.
			this.addConsoleMessage(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Datapoint added : ", sResultAddress), " (Lat/Lon : "), latitude), "/"), longitude), ")"));
		}
	}
	
	public virtual void createGlobeLights()
	{
		this.networkGlobeLight = new GameObject();
		this.networkGlobeLight.name = "Lights";
		this.networkGlobeLight.transform.parent = this.networkGlobe.transform;
		this.networkGlobeLight.transform.position = new Vector3(0, 0, 0);
		// Six point lights, placed 10 units along each direction of each axis, light the globe
		// from all sides.
		this.createGlobeLight(10, 0, 0);
		this.createGlobeLight(-10, 0, 0);
		this.createGlobeLight(0, 10, 0);
		this.createGlobeLight(0, -10, 0);
		this.createGlobeLight(0, 0, 10);
		this.createGlobeLight(0, 0, -10);
	}
	
	public virtual void createGlobeLight(object x, object y, object z)
	{
		GameObject lightNode = new GameObject();
		lightNode.name = "Globe Light";
		lightNode.transform.parent = this.networkGlobeLight.transform;
		lightNode.AddComponent(typeof(Light));
		lightNode.GetComponent<Light>().type = LightType.Point;
		lightNode.GetComponent<Light>().range = 100000;
		lightNode.GetComponent<Light>().intensity = 0.5f;
		// The boxed arguments are unboxed as floats. The position is set in world space, which
		// equals local space because the Lights node sits at the origin.
		lightNode.transform.position = new Vector3(RuntimeServices.UnboxSingle(x), RuntimeServices.UnboxSingle(y), RuntimeServices.UnboxSingle(z));
	}
	
	/// <summary>
	/// A single point light at the origin with intensity 1.5; networkGrid must already exist
	/// because the light is parented to it.
	/// </summary>
	public virtual void createGridLight()
	{
		this.networkGridLight = new GameObject();
		this.networkGridLight.name = "Light";
		this.networkGridLight.transform.parent = this.networkGrid.transform;
		this.networkGridLight.transform.position = new Vector3(0, 0, 0);
		this.networkGridLight.AddComponent(typeof(Light));
		this.networkGridLight.GetComponent<Light>().type = LightType.Point;
		this.networkGridLight.GetComponent<Light>().range = 100000;
		this.networkGridLight.GetComponent<Light>().intensity = 1.5f;
	}
	
	public virtual void createGridNode(object IP)
	{
		object nodeSplit = UnityRuntimeServices.Invoke(IP, "split", new object[]{"."[0]}, typeof(MonoBehaviour));
		object ip1 = RuntimeServices.GetSlice(nodeSplit, string.Empty, new object[]{0});
		object ip2 = RuntimeServices.GetSlice(nodeSplit, string.Empty, new object[]{1});
		object ip3 = RuntimeServices.GetSlice(nodeSplit, string.Empty, new object[]{2});
		object ip4 = RuntimeServices.GetSlice(nodeSplit, string.Empty, new object[]{3});
	}
}
