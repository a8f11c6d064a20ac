/*
 * Builds a star system's objects at runtime. createStarSystem makes a root object under the tagged
 * environment container, calls createStar (which also builds the lights), and creates the two
 * empty containers. It then sets the skybox and moves the tagged player camera. The root, star and
 * container references are kept in public fields, and createPlanet depends on planets and
 * orbitalControllers, so it must run only after createStarSystem. Each planet spans two branches:
 * a holder under planets carrying the sphere and a Physics_Orbiter, and a controller with a
 * position marker under orbitalControllers that the orbiter is given.
 */
using UnityEngine;


[System.Serializable]
public class Environment_StarSystem : Environment_Base
{
	//	Environment
	public GameObject starSystem; //	The container for the star system environment objects.

	public GameObject star; //	The Star that is visually rendered to the screen.
	public GameObject starLight; //	The Main star light source that pours into the spamce.

	public GameObject planets; //	The container to store all planets, each as their own container (to offset their local orientation) and their respective planet.
	public GameObject orbitalControllers; //	The container to store the controllers that move each planet's orbiters.

	//	Internal
	private GameObject environmentContainer;

	/// <summary>
	/// Arguments arrive as object; the (string) casts throw InvalidCastException for anything that
	/// is not a string, while Convert.ToSingle accepts numbers or numeric strings. The container
	/// lookup is cached in environmentContainer, so the tagged search runs once per instance.
	/// </summary>
	public virtual GameObject createStarSystem(object systemName,object systemScale,object starName,object starScale,object starRotateX,object starRotateY,object starRotateZ,object skyboxMaterialPath,Vector3 cameraPosition) {
		//	Setup Environment
		if (environmentContainer == null) environmentContainer = GameObject.FindGameObjectWithTag("Environment_Container");
		starSystem = new GameObject();
		starSystem.name = (string)systemName;
		starSystem.tag = "Environment_Current";
		starSystem.transform.parent = environmentContainer.transform;
		starSystem.transform.position = new Vector3(0f,0f,0f);
		// This uniform scale multiplies into every child below, e.g. systemScale 2 with starScale
		// 3 gives a star six times the prefab's size.
		starSystem.transform.localScale = new Vector3(System.Convert.ToSingle(systemScale),System.Convert.ToSingle(systemScale),System.Convert.ToSingle(systemScale));
		
		//	Build Environment
		createStar(starName,starScale,starRotateX,starRotateY,starRotateZ);
		// Both containers parent themselves to starSystem, so they must follow its creation above.
		createPlanetsContainer();
		createOrbitalControllersContainer();

		//	Setup Environment
		RenderSettings.skybox = Resources.Load((string)skyboxMaterialPath) as Material;
		// cameraPosition is a world position and is not affected by systemScale.
		GameObject.FindGameObjectWithTag("Player_Camera").transform.position = cameraPosition;
		
		return starSystem;
	}

	public virtual GameObject createPlanetsContainer() {
		planets = new GameObject();
		planets.name = "Planets";
		planets.transform.parent = starSystem.transform;
		planets.transform.localScale = new Vector3(1f,1f,1f);
		// Set in world space after parenting; the root sits at the origin, so the local position
		// is zero too.
		planets.transform.position = new Vector3(0f,0f,0f);

		return planets;
	}
	public virtual GameObject createOrbitalControllersContainer() {
		orbitalControllers = new GameObject();
		orbitalControllers.name = "Orbital Controllers";
		orbitalControllers.transform.parent = starSystem.transform;
		orbitalControllers.transform.localScale = new Vector3(1f,1f,1f);
		orbitalControllers.transform.position = new Vector3(0f,0f,0f);
		
		return orbitalControllers;
	}

	//	Star
	public virtual void createStar(object starName,object starScale,object starRotateX,object starRotateY,object starRotateZ) {
		star = (GameObject) Instantiate(Resources.Load("Prefabs/Sphere_Fixed"),new Vector3(0f,0f,0f),Quaternion.Euler(0f,0f,0f));
		star.name = (string)starName;
		star.transform.parent = starSystem.transform;
		star.transform.position = new Vector3(0f,0f,0f);
		// Local scale, so the star's world size is starScale times systemScale.
		star.transform.localScale = new Vector3(System.Convert.ToSingle(starScale),System.Convert.ToSingle(starScale),System.Convert.ToSingle(starScale));
		// The material path is passed through SendMessage to a component looked up by its type
		// name, so the prefab must carry that component.
		star.GetComponent("Objects_Fixed_Orientation_Toolbox").SendMessage("setMaterial", "Materials/planet_molten");
		// The star gets all three spin speeds; planets below set xSpeed only.
		Physics_Rotate starPhysicsRotate = star.AddComponent<Physics_Rotate>();
		starPhysicsRotate.xSpeed = System.Convert.ToSingle(starRotateX);
		starPhysicsRotate.ySpeed = System.Convert.ToSingle(starRotateY);
		starPhysicsRotate.zSpeed = System.Convert.ToSingle(starRotateZ);

		// The lights parent to star, so they are built after it exists.
		createStarLight();
	}
	public virtual void createStarLight() {
		starLight = new GameObject();
		starLight.name = "Star Light";
		starLight.transform.parent = star.transform;
		starLight.transform.position = new Vector3(0f,0f,0f);
		
		starLight.AddComponent(typeof(Light));
		starLight.GetComponent<Light>().type = LightType.Point;
		// The point light at the star's centre lights the planets; its range is in world units.
		starLight.GetComponent<Light>().range = 100000;
		starLight.GetComponent<Light>().intensity = 1.5f;

		GameObject starAmbientLightOne = new GameObject();
		starAmbientLightOne.transform.parent = star.transform;
		starAmbientLightOne.name = "Star Ambient Light 1";
		starAmbientLightOne.AddComponent(typeof(Light));
		starAmbientLightOne.GetComponent<Light>().type = LightType.Directional;
		starAmbientLightOne.GetComponent<Light>().intensity = 0.15f;
		// A directional light's position does not change its lighting; it only feeds LookAt, which
		// turns the light toward the world origin. The second light uses the negated position, so
		// the two face opposite ways and add faint light from both sides.
		starAmbientLightOne.transform.position = new Vector3(0.117f,0.25f,-0.265f);
		starAmbientLightOne.transform.LookAt(Vector3.zero);

		
		GameObject starAmbientLightTwo = new GameObject();
		starAmbientLightTwo.transform.parent = star.transform;
		starAmbientLightTwo.name = "Star Ambient Light 2";
		starAmbientLightTwo.AddComponent(typeof(Light));
		starAmbientLightTwo.GetComponent<Light>().type = LightType.Directional;
		starAmbientLightTwo.GetComponent<Light>().intensity = 0.15f;
		starAmbientLightTwo.transform.position = new Vector3(-0.117f,-0.25f,0.265f);
		starAmbientLightTwo.transform.LookAt(Vector3.zero);
	}
	
	//	Planets
	public virtual void createPlanet(object planetName,object planetMaterialName,object planetScale,object planetRotationRate,object planetDistance,object planetAxialTilt,object orbitalInclination,object orbitalSpeed) {
		Debug.Log("createPlanet("  +  planetName  +  ");");
		GameObject planetObject;
		GameObject planetHolder;
		GameObject planetHolderPosition;
		GameObject orbitController;
		
		// Requires planets and orbitalControllers, which createStarSystem sets.
		planetObject = (GameObject) Instantiate(Resources.Load("Prefabs/Sphere_Fixed"),new Vector3(0f,0f,0f),Quaternion.Euler(0f,0f,0f));
		planetObject.name = "Planet " + planetName;
		planetObject.transform.position = new Vector3(0f,0f,0f);
		Quaternion planetRotation = planetObject.transform.rotation;
		planetRotation.x = 0;
		planetRotation.y = 0;
		planetRotation.z = 0;
		planetObject.transform.rotation = planetRotation;
		planetObject.GetComponent("Objects_Fixed_Orientation_Toolbox").SendMessage("setMaterial", planetMaterialName);
		planetHolder = new GameObject();
		planetHolder.name = "Container for " + planetName;
		planetHolder.transform.position = new Vector3(0f,0f,0f);
		planetObject.transform.parent = planetHolder.transform;
		// Local to the holder, whose scale is still 1 here because it has not yet joined the
		// hierarchy.
		planetObject.transform.localScale = new Vector3(System.Convert.ToSingle(planetScale),System.Convert.ToSingle(planetScale),System.Convert.ToSingle(planetScale));
		Physics_Rotate planetRotate = planetObject.AddComponent<Physics_Rotate>();
		planetRotate.xSpeed = System.Convert.ToSingle(planetRotationRate);
		planetHolder.transform.parent = planets.transform;
		// Parenting keeps world scale, which would leave the holder at 1/systemScale; resetting it
		// to 1 makes the planet's world size planetScale times systemScale.
		planetHolder.transform.localScale = new Vector3(1f,1f,1f);
		// World position, so distance is not scaled with the system: with systemScale 2 and
		// planetDistance 10 the holder's local x under planets becomes 5.
		planetHolder.transform.position = new Vector3(System.Convert.ToSingle(planetDistance),0f,0f);
		// The tilt rotates the holder about x, so the sphere spins inside the tilted frame.
		planetHolder.transform.localEulerAngles = new Vector3(System.Convert.ToSingle(planetAxialTilt),0,0);		
		planetHolderPosition = new GameObject();
		planetHolderPosition.name = "Position of " + planetName;
		planetHolderPosition.transform.position = new Vector3(0f,0f,0f);
		orbitController = new GameObject();
		orbitController.name = (string)planetName;
		planetHolderPosition.transform.parent = orbitController.transform;
		orbitController.transform.parent = orbitalControllers.transform;
		// Set in world space after parenting, so the marker sits planetDistance from the
		// controller at the origin; rotating the controller next carries the marker with it.
		planetHolderPosition.transform.position = new Vector3(System.Convert.ToSingle(planetDistance),0f,0f);
		Quaternion orbitRotation = orbitController.transform.rotation;
		// Only the x angle is replaced by the inclination; y and z come from the controller's
		// current rotation.
		orbitRotation = Quaternion.Euler(System.Convert.ToSingle(orbitalInclination),orbitRotation.eulerAngles.y,orbitRotation.eulerAngles.z);
		orbitController.transform.rotation = orbitRotation;
		// The orbiter goes on the holder and is handed the controller, the marker and the speed.
		Physics_Orbiter planetPhysicsOrbiter = planetHolder.AddComponent<Physics_Orbiter>();
		planetPhysicsOrbiter.centerOfGravity = orbitController.transform;
		planetPhysicsOrbiter.planetPosition = planetHolderPosition.transform;
		planetPhysicsOrbiter.orbitSpeed = System.Convert.ToSingle(orbitalSpeed);
	}
}
