using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The scripts that a scene places: each is added to an object, as the scene would, and run by the frames.
public class ComponentTests
{
	static T Place<T>(string name, string tag = "Untagged") where T : Component
	{
		GameObject o = new GameObject();
		o.name = name;
		o.tag = tag;
		return o.AddComponent<T>();
	}

	/// <summary>
	/// Clicks go through Game.Click, which runs three frames after each so the GUI can react before
	/// the asserts.
	/// </summary>
	[Fact]
	public void GlobalButtonsLoadTheTitleAndToggleFullScreen()
	{
		Game.Empty();
		Place<GUI_Global>("GUI");
		Game.Frames(1);
		Game.Click(1000, 10);
		// The level load fails because Title is not in the build settings; the log line proves the
		// button asked for it.
		Assert.Contains("Level 'Title' (-1) couldn't be loaded", Game.Log.ToString());
		bool fullScreen = Screen.fullScreen;
		Game.Click(975, 10);

		Assert.Equal(!fullScreen, Screen.fullScreen);
	}

	[Fact]
	public void GlobalFovSetsTheMainCamera()
	{
		Game.Empty();
		Place<Camera>("Main Camera", "MainCamera");
		Place<GUI_Global>("GUI");
		Game.Command("/fov 90");

		Assert.Equal(90, Camera.main.fieldOfView);
		Assert.Contains("fov : 90", Game.Log.ToString());
	}

	/// <summary>
	/// GUI_Global answers these commands itself and reports failures to the log, not to a console.
	/// </summary>
	[Fact]
	public void GlobalCommandsReportTheirErrors()
	{
		Game.Empty();
		Place<Camera>("Main Camera", "MainCamera");
		Place<GUI_Global>("GUI");
		Game.Command("/fov -5");
		Game.Command("/loadspaceship");
		Game.Command("/loadlevel X");
		Game.Command("/foo bar");
		Game.Command("/quit");

		// The rejected "/fov -5" leaves the camera at its starting 60.
		Assert.Equal(60, Camera.main.fieldOfView);
		// The trailing "" comes from the newline that ends the last log line. Here "/quit" is
		// unknown, unlike in the console, where it asks the host to end.
		Assert.Equal(new[] { "ERROR : Bad FOV (-5)", "ERROR : Missing shipId", "Level 'X' (-1) couldn't be loaded because it has not been added to the build settings.", "ERROR : Slash command \"foo\" does not exist!", "ERROR : Slash command \"quit\" does not exist!", "" },
			Game.Log.ToString().Split(System.Environment.NewLine));
	}

	[Fact]
	public void FlyDekoTurnsWithTheMouseAndPushesAlongItsAxes()
	{
		Game.Empty();
		Rigidbody body = Place<Rigidbody>("Flyer");
		body.useGravity = false;
		body.gameObject.AddComponent<FlyDeko>();
		// Six mouse units in one frame turn the flyer a quarter turn: forward goes from +z to +x.
		Engine.MoveMouse(6, 0);
		Game.Frames(1);
		Assert.True(Vector3.Distance(Vector3.right, body.transform.forward) < 0.001f);
		Engine.Hold(KeyCode.W);
		Game.Frames(30);
		Engine.Release(KeyCode.W);
		Vector3 pushed = body.transform.position;
		// Facing +x, W pushes only along x and, with gravity off, never along y.
		Assert.True(pushed.x > 0.1f && System.Math.Abs(pushed.z) < 0.001f && pushed.y == 0);
		Engine.Hold(KeyCode.D);
		Game.Frames(30);

		// Facing +x, the right-hand side is -z, so D moves z below zero.
		Assert.True(body.transform.position.z < -0.1f);
	}

	[Fact]
	public void RandomCameraRotationTurnsUnlessTheMouseIsHeld()
	{
		Game.Empty();
		Transform camera = Place<Physics_RandomCameraRotation>("Camera").transform;
		// The first frame runs start-up; rotation is only compared from the second frame on.
		Game.Frames(1);
		Quaternion before = camera.rotation;
		Game.Frames(1);
		Assert.NotEqual(before, camera.rotation);
		// The hold needs one frame to take effect before the reference rotation is taken.
		Engine.Hold(KeyCode.Mouse0);
		Game.Frames(1);
		before = camera.rotation;
		Game.Frames(5);

		Assert.Equal(before, camera.rotation);
	}

	[Fact]
	public void ScrollingTextRisesFadesAndGoes()
	{
		Game.Empty();
		GUIText text = Place<GUIText>("Text");
		text.gameObject.AddComponent<GUI_ScrollingText>();
		Game.Frames(10);
		Assert.True(text.transform.position.y > 0);
		Assert.InRange(text.material.color.a, 0.6f, 0.8f);
		Game.Frames(30);

		// A destroyed object compares equal to null through Unity's == operator.
		Assert.True(text.gameObject == null);
	}

	[Fact]
	public void CameraTargetingKeepsItsTarget()
	{
		Game.Empty();
		Place<Camera>("Player Camera", "Player_Camera");
		GUI_CameraTargeting targeting = Place<GUI_CameraTargeting>("Targeting");
		Game.Frames(1);
		Transform target = new GameObject().transform;
		targeting.setTarget(target);
		Assert.Equal(target, targeting.getTarget());
		targeting.unsetTarget();

		Assert.Null(targeting.getTarget());
	}

	[Fact]
	public void HierarchyAppliesEditorTargetsAtStartAndMovesObjects()
	{
		Game.Empty();
		Transform parent = new GameObject().transform;
		Transform child = new GameObject().transform;
		Objects_Hierarchy hierarchy = Place<Objects_Hierarchy>("Node");
		hierarchy.editorParentTarget = parent;
		hierarchy.editorChildTarget = child;
		Game.Frames(1);
		Assert.Equal(parent, hierarchy.transform.parent);
		Assert.Equal(hierarchy.transform, child.parent);
		Transform other = new GameObject().transform;
		hierarchy.setParent(other);
		hierarchy.setChild(parent);

		Assert.Equal(other, hierarchy.transform.parent);
		Assert.Equal(hierarchy.transform, parent.parent);
	}

	[Fact]
	public void RotatorsSpinReorientOnceAndOrbit()
	{
		Game.Empty();
		Physics_Rotate spinner = Place<Physics_Rotate>("Spinner");
		spinner.xSpeed = 60;
		spinner.xOrient = 30;
		Game.Frames(1);
		Quaternion before = spinner.transform.rotation;
		// An x orientation of 30 degrees tilts forward down by sin 30 = 0.5.
		Assert.Equal(-0.5f, spinner.transform.forward.y, 3);
		Game.Frames(60);
		// The reorientation is logged once, not every frame.
		Assert.Equal(1, Game.Log.ToString().Split("--reorienting x").Length - 1);
		// 60 frames at xSpeed 60 add exactly 60 degrees about up to the starting rotation.
		Assert.True(Vector3.Distance(before * Quaternion.AngleAxis(60, Vector3.up) * Vector3.forward, spinner.transform.forward) < 0.001f);

		Transform center = new GameObject().transform;
		Transform position = new GameObject().transform;
		position.parent = center;
		position.position = new Vector3(10, 0, 0);
		Physics_Orbiter orbiter = Place<Physics_Orbiter>("Planet");
		orbiter.centerOfGravity = center;
		orbiter.planetPosition = position;
		orbiter.orbitSpeed = 6000;
		Game.Frames(60);
		// The orbiter follows planetPosition, which stays 10 from the centre; z above 1 shows it
		// has left its start on the x axis.
		Assert.Equal(10, Vector3.Distance(Vector3.zero, orbiter.transform.position), 3);
		Assert.Equal(position.position, orbiter.transform.position);
		Assert.True(orbiter.transform.position.z > 1);
	}

	[Fact]
	public void FixedObjectTakesItsMaterialAndArraysTheirLength()
	{
		Game.Empty();
		GameObject sphere = (GameObject) Object.Instantiate(Resources.Load("Prefabs/Sphere_Fixed"), Vector3.zero, Quaternion.Euler(0, 0, 0));
		sphere.GetComponent<Objects_Fixed_Orientation_Toolbox>().setMaterial("Materials/planet_mars");

		// The Sphere_Fixed prefab has exactly one Renderer in its tree, or Single throws.
		Assert.Equal("planet_mars", sphere.GetComponentsInChildren(typeof(Renderer)).Cast<Renderer>().Single().material.name);
		Assert.Equal(3, Place<Renvolin_Base>("Base").getArrLength(new[] { sphere, sphere, sphere }));
	}
}
