/*
 * Each frame, spins centerOfGravity about its negative local up axis by orbitSpeed × 0.01 degrees
 * per second (0.01 at the default speed) and snaps this object onto planetPosition's current
 * position. Both references must be assigned before Start caches them.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class Physics_Orbiter : MonoBehaviour
{
	public Transform centerOfGravity ;
	public Transform planetPosition ;
	public float orbitSpeed = 1 ;
	private Transform cachedTransform ;
	private Transform cachedCenterOfGravity ;
	private Transform cachedPlanetPosition ;
	
	public void Start ()
	{
		cachedTransform = this.transform;
		cachedCenterOfGravity = centerOfGravity;
		cachedPlanetPosition = planetPosition;
	}
	
	public void Update ()
	{
		cachedCenterOfGravity.Rotate ( ( - Vector3.up ) * orbitSpeed * Time.deltaTime * 0.01f );
		cachedTransform.position = cachedPlanetPosition.position ;
	}
	
}
