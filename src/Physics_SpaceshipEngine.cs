/*
 * Pushes a ship hull's Rigidbody while thrust has switched thrusting on and stopThrust has not yet
 * switched it off, and mirrors that state on an optional particle emitter. Update handles
 * emission, and FixedUpdate applies a force of 250 every physics step. The force goes either at
 * the engine's position along its forward axis, or as a hull-relative push chosen by the engine's
 * tag. normalizedHull must be set at Start and carry a Rigidbody.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class Physics_SpaceshipEngine : MonoBehaviour
{
	private float thrusterMaxForce = 250 ;
	public GameObject normalizedHull ;
	public bool addForceAtPosition = false ;
	private Transform cachedTransform ;
	private Rigidbody cachedParentRigidbody ;
	private ParticleSystem cachedParticleSystem ;
	private bool isThrusting = false ;
	
	public void Start ()
	{
		cachedTransform = this.transform ;
		// The emitter is optional; without one, thrust still applies force.
		if ( this.GetComponent ( typeof ( ParticleSystem ) ) != null )
		{
			cachedParticleSystem = ( ( ParticleSystem ) ( this.GetComponent ( typeof ( ParticleSystem ) ) ));
		}
		cachedParentRigidbody = ( ( Rigidbody ) ( normalizedHull.GetComponent ( typeof ( Rigidbody ) ) ));
	}
	
	public void thrust ()
	{
		isThrusting = true ;
	}
	
	public void stopThrust ()
	{
		isThrusting = false ;
	}
	
	public void Update ()
	{
		if ( isThrusting )
		{
			if ( cachedParticleSystem != null )
			{
				// Emission is written only when it differs from the wanted state.
				if ( ! cachedParticleSystem.enableEmission )
				{
					cachedParticleSystem.enableEmission = true ;
				}
			}
		}
		if ( ! isThrusting )
		{
			if ( cachedParticleSystem != null )
			{
				if ( cachedParticleSystem.enableEmission )
				{
					cachedParticleSystem.enableEmission = false ;
				}
			}
		}
	}
	
	public void FixedUpdate ()
	{
		if ( isThrusting )
		{
			// Force applied at the engine's position can also turn the hull when the line of push
			// misses its centre of mass.
			if ( addForceAtPosition )
			{
				cachedParentRigidbody.AddForceAtPosition ( cachedTransform.forward * thrusterMaxForce, cachedTransform.position );
			}
			else
			{
				string tag = cachedTransform.tag ;
				// Each tag pushes away from the side it names, so Engine_Left drives the hull
				// right and Engine_Top drives it down; an unlisted tag adds no force.
				switch ( tag )
				{
					case "Engine_Forward" : 
					{
						( ( Rigidbody ) ( normalizedHull.GetComponent ( typeof ( Rigidbody ) ) ) ).AddRelativeForce ( Vector3.forward * thrusterMaxForce );
						break;
					}
					case "Engine_Reverse" : 
					{
						( ( Rigidbody ) ( normalizedHull.GetComponent ( typeof ( Rigidbody ) ) ) ).AddRelativeForce ( Vector3.back * thrusterMaxForce );
						break;
					}
					case "Engine_Left" : 
					{
						( ( Rigidbody ) ( normalizedHull.GetComponent ( typeof ( Rigidbody ) ) ) ).AddRelativeForce ( Vector3.right * thrusterMaxForce );
						break;
					}
					case "Engine_Right" : 
					{
						( ( Rigidbody ) ( normalizedHull.GetComponent ( typeof ( Rigidbody ) ) ) ).AddRelativeForce ( Vector3.left * thrusterMaxForce );
						break;
					}
					case "Engine_Top" : 
					{
						( ( Rigidbody ) ( normalizedHull.GetComponent ( typeof ( Rigidbody ) ) ) ).AddRelativeForce ( Vector3.down * thrusterMaxForce );
						break;
					}
					case "Engine_Bottom" : 
					{
						( ( Rigidbody ) ( normalizedHull.GetComponent ( typeof ( Rigidbody ) ) ) ).AddRelativeForce ( Vector3.up * thrusterMaxForce );
						break;
					}
				}
			}
		}
	}
}
