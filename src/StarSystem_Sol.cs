using UnityEngine;

[System.Serializable]

public class StarSystem_Sol : Environment_StarSystem {

	//Creates a star system in an environment and creates various planets,moons and galaxies within that star system
	
	public StarSystem_Sol() {

		//Called when the script is loaded, even before Start

	}

	/// <summary>
	/// Clears the current environment first, then creates the star system before any of its
	/// planets.
	/// </summary>
	public virtual void Start() {

		//Standard initialization function called by Unity when the GameObject this component is part of is instantiated
		//will be called at an uncertain moment by Unity before Update

		destroyCurrentEnvironment();

		createStarSystem("Solar System",10, "Sol",9,0.5f,0.25f,0.0125f,"Materials/skybox_stars",new Vector3(-7.3f,-5.1f,-48.5f));

		// Argument meanings are those of createPlanet in Environment_StarSystem; check there
		// before editing these values.
		createPlanet("Mercury","Materials/planet_volcanic",0.3129f,-0.24f,109,0.01f,3.38f,10.3f);
		createPlanet("Venus","Materials/planet_volcanic",0.4065f,-0.61f,126,2.64f,3.86f,4);
		createPlanet("Earth","Materials/planet_earth",0.4147f,-1,139,23.4f,7.155f,2.5f);
		createPlanet("Mars","Materials/planet_mars",0.3374f,-1.89f,165,25.19f,5.65f,1.3f);

		createPlanet("Jupiter","Materials/planet_jupiter",1.8042f,-11.87f,346,3.13f,6.09f,0.5f);
		createPlanet("Saturn","Materials/planet_saturn",1.5057f,-29.67f,557,26.73f,5.51f,0.4f);
		createPlanet("Uranus","Materials/planet_uranus",0.607f,-84.38f,1033,82.23f,6.48f,0.3f);
		createPlanet("Neptune","Materials/planet_neptune",0.5875f,-164.9f,1568,28.33f,6.43f,0.3f);
		createPlanet("Pluto","Materials/planet_pluto",0.029f,-204.8f,2032,60.41f,11.88f,0.3f);


	}
}
