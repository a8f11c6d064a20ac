/*
 * Drives a ship from a set of movement flags that callers set through the paired methods below,
 * where each one-argument form stores the flag and returns it. Start finds the hull and its
 * Rigidbody and gathers engine objects by tag from the children. Update then turns the boost and
 * strafe flags into thrust or stopThrust calls on those engines, while FixedUpdate turns the yaw,
 * pitch and roll flags into torque on the hull. For the player ship it also parents the player
 * camera and sets up its Physics_MouseOrbit, toggled with the C key.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class Spaceship_CPU : MonoBehaviour
{
	public Controller_Spaceship parentController ;
	private Transform cachedTransform ;
	private GameObject playerCamera ;
	/// <summary>
	/// Starts true, but Start unlocks the camera for a player ship, so the first C press locks it.
	/// </summary>
	private bool lockCameraToShip = true ;
	
	public GameObject shipHull ;
	private Rigidbody shipHullRigidbody ;
	
	private bool isReverseBoosting = false ;
	private bool bIsBoosting = false ;
	private bool bIsTurningLeft = false ;
	private bool bIsTurningRight = false ;
	private bool bIsTiltingUp = false ;
	private bool bIsTiltingDown = false ;
	private bool bIsRollingLeft = false ;
	private bool bIsRollingRight = false ;
	private bool bIsStraifingLeft = false ;
	private bool bIsStraifingRight = false ;
	private bool bIsStraifingUp = false ;
	private bool bIsStraifingDown = false ;
	/// <summary>
	/// Torque rates, multiplied by a quarter of the hull mass in FixedUpdate.
	/// </summary>
	private float rollRate = 0.125f ;
	private float yawRate = 0.125f ;
	private float pitchRate = 0.115f ;
	
	private GameObject[] enginesForward ;
	private GameObject[] enginesReverse ;
	private GameObject[] enginesLeft ;
	private GameObject[] enginesRight ;
	private GameObject[] enginesTop ;
	private GameObject[] enginesBottom ;
	/// <summary>
	/// Multiplied by Time.deltaTime to give the Slerp fraction in pointAt.
	/// </summary>
	private float followRotateDamp = 1.5f ;
	
	/// <summary>
	/// Returns the parent controller's answer untyped; callers convert it with
	/// RuntimeServices.ToBool.
	/// </summary>
	[Boo.Lang.DuckTyped]
	public object isPlayer ()
	{
		return parentController.isPlayer ();
	}
	
	public bool isBoosting ()
	{
		return bIsBoosting ;
	}
	
	/// <summary>
	/// Setter form: stores the flag and returns the stored value; the other one-argument methods
	/// below follow the same pattern.
	/// </summary>
	public bool isBoosting ( bool bNew )
	{
		bIsBoosting = bNew ;
		return isBoosting ();
	}
	
	public bool isTurningLeft ()
	{
		return bIsTurningLeft ;
	}
	
	public bool isTurningLeft ( bool bNew )
	{
		bIsTurningLeft = bNew ;
		return isTurningLeft ();
	}
	
	public bool isTurningRight ()
	{
		return bIsTurningRight ;
	}
	
	public bool isTurningRight ( bool bNew )
	{
		bIsTurningRight = bNew ;
		return isTurningRight ();
	}
	
	public bool isTiltingUp ()
	{
		return bIsTiltingUp ;
	}
	
	public bool isTiltingUp ( bool bNew )
	{
		bIsTiltingUp = bNew ;
		return isTiltingUp ();
	}
	
	public bool isTiltingDown ()
	{
		return bIsTiltingDown ;
	}
	
	public bool isTiltingDown ( bool bNew )
	{
		bIsTiltingDown = bNew ;
		return isTiltingDown ();
	}
	
	public bool isRollingLeft ()
	{
		return bIsRollingLeft ;
	}
	
	public bool isRollingLeft ( bool bNew )
	{
		bIsRollingLeft = bNew ;
		return isRollingLeft ();
	}
	
	public bool isRollingRight ()
	{
		return bIsRollingRight ;
	}
	
	public bool isRollingRight ( bool bNew )
	{
		bIsRollingRight = bNew ;
		return isRollingRight ();
	}
	
	public bool isStraifingLeft ()
	{
		return bIsStraifingLeft ;
	}
	
	public bool isStraifingLeft ( bool bNew )
	{
		bIsStraifingLeft = bNew ;
		return isStraifingLeft ();
	}
	
	public bool isStraifingRight ()
	{
		return bIsStraifingRight ;
	}
	
	public bool isStraifingRight ( bool bNew )
	{
		bIsStraifingRight = bNew ;
		return isStraifingRight ();
	}
	
	public bool isStraifingUp ()
	{
		return bIsStraifingUp ;
	}
	
	public bool isStraifingUp ( bool bNew )
	{
		bIsStraifingUp = bNew ;
		return isStraifingUp ();
	}
	
	public bool isStraifingDown ()
	{
		return bIsStraifingDown ;
	}
	
	public bool isStraifingDown ( bool bNew )
	{
		bIsStraifingDown = bNew ;
		return isStraifingDown ();
	}
	
	public void Start ()
	{
		cachedTransform = this.transform;
		// If no child carries the hull tag, shipHullRigidbody stays unset and FixedUpdate applies
		// no torque.
		shipHull = findHull ( "Spaceship_Hull" );
		if ( shipHull != null )
		{
			if ( shipHull.GetComponent ( typeof ( Rigidbody ) ) )
			{
				shipHullRigidbody = ( ( Rigidbody ) ( shipHull.GetComponent ( typeof ( Rigidbody ) ) ) );
			}
			else
			{
				// A hull without a Rigidbody gets one with mass 250, drag and angular drag 0.5 and
				// no gravity; an engine force of 250 then gives 1 unit/s² of acceleration before
				// drag.
				shipHull.AddComponent ( typeof ( Rigidbody ) );
				shipHullRigidbody = ( ( Rigidbody ) ( shipHull.GetComponent ( typeof ( Rigidbody ) ) ) );
				shipHullRigidbody.mass = 250;
				shipHullRigidbody.drag = 0.5f;
				shipHullRigidbody.angularDrag = 0.5f;
				shipHullRigidbody.useGravity = false;
			}
		}
		// Engine groups are collected once here, so engines tagged or added later are not
		// included.
		enginesForward = ( GameObject[] ) findEngines ( "Engine_Forward" ).ToBuiltin ( typeof ( GameObject ) );
		enginesReverse = ( GameObject[] ) findEngines ( "Engine_Reverse" ).ToBuiltin ( typeof ( GameObject ) );
		enginesLeft = ( GameObject[] ) findEngines ( "Engine_Left" ).ToBuiltin ( typeof ( GameObject ) );
		enginesRight = ( GameObject[] ) findEngines ( "Engine_Right" ).ToBuiltin ( typeof ( GameObject ) );
		enginesTop = ( GameObject[] ) findEngines ( "Engine_Top" ).ToBuiltin ( typeof ( GameObject ) );
		enginesBottom = ( GameObject[] ) findEngines ( "Engine_Bottom" ).ToBuiltin ( typeof ( GameObject ) );
		// Non-player ships skip camera setup entirely.
		if ( RuntimeServices.ToBool ( isPlayer () ) )
		{
			unlockCamera ();
		}
	}
	
	/// <summary>
	/// Returns every component on this object and its active descendants, so a single GameObject
	/// appears once per component.
	/// </summary>
	public Component[] getChildren ()
	{
		return cachedTransform.gameObject.GetComponentsInChildren ( typeof ( Component ) );
	}
	
	public GameObject findHull ( string tag_name )
	{
		// Keeps the last matching component found, so with several tagged objects the last one in
		// the list wins; returns null when none match.
		GameObject hull = null ;
		int i = 0 ;
		Component[] children = getChildren ();
		while ( i < children.Length )
		{
			if ( children [ i ] .tag == tag_name )
			{
				hull = children [ i ] .gameObject ;
			}
			i ++;
		}
		return hull ;
	}
	
	public GameObject getHull ()
	{
		return shipHull ;
	}
	
	public UnityScript.Lang.Array findEngines ( string tag_name )
	{
		UnityScript.Lang.Array engines = new UnityScript.Lang.Array () ;
		int i = 0 ;
		Component[] children = getChildren ();
		while ( i < children.Length )
		{
			if ( children [ i ] .tag == tag_name )
			{
				// Only the Transform of each tagged object is counted, so each object is added
				// once even though all its components share the tag; the exact type check leaves
				// out RectTransform objects.
				if ( RuntimeServices.EqualityOperator ( children [ i ] .GetType (), typeof ( Transform ) ) )
				{
					if ( RuntimeServices.EqualityOperator ( children [ i ] .gameObject.GetType (), typeof ( GameObject ) ) )
					{
						engines.Add ( children [ i ] .gameObject );
					}
				}
			}
			i ++;
		}
		return engines ;
	}
	
	public void Update ()
	{
		// Each engine group is told to thrust or stop on every frame, so a flag change takes
		// effect on the next Update.
		Physics_SpaceshipEngine pse = null ;
		if ( Input.GetKeyDown ( KeyCode.C ) )
		{
			toggleLockCamera ();
		}
		// Boosting fires the forward engines, which push the hull along its forward axis.
		if ( isBoosting () )
		{
			int i = 0 ;
			GameObject[] values = enginesForward;
			while ( i < values.Length )
			{
				GameObject cachedObject = values [ i ] ;
				// Engines are looked up by component name each frame; objects without
				// Physics_SpaceshipEngine are skipped.
				pse = ( ( Physics_SpaceshipEngine ) ( cachedObject.GetComponent ( "Physics_SpaceshipEngine" ) ));
				if ( null != pse )
				{
					pse.thrust ();
				}
				i ++;
			}
		}
		if ( ! isBoosting () )
		{
			int i = 0 ;
			GameObject[] values = enginesForward;
			while ( i < values.Length )
			{
				GameObject cachedObject = values [ i ] ;
				pse = ( ( Physics_SpaceshipEngine ) ( cachedObject.GetComponent ( "Physics_SpaceshipEngine" ) ));
				if ( null != pse )
				{
					pse.stopThrust ();
				}
				i ++;
			}
		}
		// Strafing up fires the bottom engines, which push up; strafing down, below, fires the top
		// ones.
		if ( isStraifingUp () )
		{
			int i = 0 ;
			GameObject[] values = enginesBottom;
			while ( i < values.Length )
			{
				GameObject cachedObject = values [ i ] ;
				pse = ( ( Physics_SpaceshipEngine ) ( cachedObject.GetComponent ( "Physics_SpaceshipEngine" ) ));
				if ( null != pse )
				{
					pse.thrust ();
				}
				i ++;
			}
		}
		if ( ! isStraifingUp () )
		{
			int i = 0 ;
			GameObject[] values = enginesBottom;
			while ( i < values.Length )
			{
				GameObject cachedObject = values [ i ] ;
				pse = ( ( Physics_SpaceshipEngine ) ( cachedObject.GetComponent ( "Physics_SpaceshipEngine" ) ));
				if ( null != pse )
				{
					pse.stopThrust ();
				}
				i ++;
			}
		}
		if ( isStraifingDown () )
		{
			int i = 0 ;
			GameObject[] values = enginesTop;
			while ( i < values.Length )
			{
				GameObject cachedObject = values [ i ] ;
				pse = ( ( Physics_SpaceshipEngine ) ( cachedObject.GetComponent ( "Physics_SpaceshipEngine" ) ));
				if ( null != pse )
				{
					pse.thrust ();
				}
				i ++;
			}
		}
		if ( ! isStraifingDown () )
		{
			int i = 0 ;
			GameObject[] values = enginesTop;
			while ( i < values.Length )
			{
				GameObject cachedObject = values [ i ] ;
				pse = ( ( Physics_SpaceshipEngine ) ( cachedObject.GetComponent ( "Physics_SpaceshipEngine" ) ));
				if ( null != pse )
				{
					pse.stopThrust ();
				}
				i ++;
			}
		}
		// Strafing left fires the right-side engines, which push the hull left; strafing right,
		// below, fires the left-side ones.
		if ( isStraifingLeft () )
		{
			int i = 0 ;
			GameObject[] values = enginesRight;
			while ( i < values.Length )
			{
				GameObject cachedObject = values [ i ] ;
				pse = ( ( Physics_SpaceshipEngine ) ( cachedObject.GetComponent ( "Physics_SpaceshipEngine" ) ));
				if ( null != pse )
				{
					pse.thrust ();
				}
				i ++;
			}
		}
		if ( ! isStraifingLeft () )
		{
			int i = 0 ;
			GameObject[] values = enginesRight;
			while ( i < values.Length )
			{
				GameObject cachedObject = values [ i ] ;
				pse = ( ( Physics_SpaceshipEngine ) ( cachedObject.GetComponent ( "Physics_SpaceshipEngine" ) ));
				if ( null != pse )
				{
					pse.stopThrust ();
				}
				i ++;
			}
		}
		if ( isStraifingRight () )
		{
			int i = 0 ;
			GameObject[] values = enginesLeft;
			while ( i < values.Length )
			{
				GameObject cachedObject = values [ i ] ;
				pse = ( ( Physics_SpaceshipEngine ) ( cachedObject.GetComponent ( "Physics_SpaceshipEngine" ) ));
				if ( null != pse )
				{
					pse.thrust ();
				}
				i ++;
			}
		}
		if ( ! isStraifingRight () )
		{
			int i = 0 ;
			GameObject[] values = enginesLeft;
			while ( i < values.Length )
			{
				GameObject cachedObject = values [ i ] ;
				pse = ( ( Physics_SpaceshipEngine ) ( cachedObject.GetComponent ( "Physics_SpaceshipEngine" ) ));
				if ( null != pse )
				{
					pse.stopThrust ();
				}
				i ++;
			}
		}
	}
	
	public void FixedUpdate ()
	{
		// Torques are hull-relative and scale with mass: at mass 250, yaw adds 0.125 × 62.5 =
		// 7.8125 and pitch adds 0.115 × 62.5 = 7.1875 each physics step. Opposite flags set
		// together cancel out.
		if ( shipHullRigidbody )
		{
			if ( bIsTurningLeft )
			{
				shipHullRigidbody.AddRelativeTorque ( new Vector3 ( 0, ( -1 * yawRate ) * ( shipHullRigidbody.mass / 4 ), 0 ) );
			}
			if ( bIsTurningRight )
			{
				shipHullRigidbody.AddRelativeTorque ( new Vector3 ( 0, ( 1 * yawRate ) * ( shipHullRigidbody.mass / 4 ), 0 ) );
			}
			if ( bIsTiltingUp )
			{
				shipHullRigidbody.AddRelativeTorque ( new Vector3 ( ( 1 * pitchRate ) * ( shipHullRigidbody.mass / 4 ), 0, 0 ) );
			}
			if ( bIsTiltingDown )
			{
				shipHullRigidbody.AddRelativeTorque ( new Vector3 ( ( -1 * pitchRate ) * ( shipHullRigidbody.mass / 4 ), 0, 0 ) );
			}
			if ( bIsRollingLeft )
			{
				shipHullRigidbody.AddRelativeTorque ( new Vector3 ( 0, 0, ( 1 * rollRate ) * ( shipHullRigidbody.mass / 4 ) ) );
			}
			if ( bIsRollingRight )
			{
				shipHullRigidbody.AddRelativeTorque ( new Vector3 ( 0, 0, ( -1 * rollRate ) * ( shipHullRigidbody.mass / 4 ) ) );
			}
		}
	}
	
	public void toggleLockCamera ()
	{
		// Only the player ship switches between the two camera modes.
		if ( RuntimeServices.ToBool ( isPlayer () ) )
		{
			if ( lockCameraToShip )
			{
				unlockCamera ();
			}
			else
			{
				lockCamera ();
			}
		}
	}
	
	/// <summary>
	/// Parents the player camera to the hull through its Objects_Hierarchy component, adds
	/// Physics_MouseOrbit if missing, targets it on the hull and marks it locked. The camera then
	/// ignores the zoom keys and only orbits while dragged.
	/// </summary>
	public void lockCamera ()
	{
		if ( RuntimeServices.ToBool ( isPlayer () ) )
		{
			lockCameraToShip = true ;
			playerCamera = GameObject.FindGameObjectWithTag ( "Player_Camera" );
			UnityRuntimeServices.Invoke ( playerCamera.GetComponent ( "Objects_Hierarchy" ), "setParent", new object[] { shipHull.transform}, typeof ( MonoBehaviour ) );
			Component physicsMouseOrbit = playerCamera.GetComponent ( "Physics_MouseOrbit" );
			if ( physicsMouseOrbit == null )
			{
				physicsMouseOrbit = playerCamera.AddComponent<Physics_MouseOrbit>();
			}
			UnityRuntimeServices.Invoke ( physicsMouseOrbit, "enable", new object[] { shipHull.transform}, typeof ( MonoBehaviour ) );
			UnityRuntimeServices.Invoke ( physicsMouseOrbit, "setCameraLockedToShip", new object[] { true}, typeof ( MonoBehaviour ) );
		}
	}
	
	/// <summary>
	/// Parents the camera to this ship's own transform instead of the hull and marks the orbit
	/// unlocked, so the zoom keys and free orbiting work; the orbit target is still the hull.
	/// </summary>
	public void unlockCamera ()
	{
		if ( RuntimeServices.ToBool ( isPlayer () ) )
		{
			lockCameraToShip = false ;
			playerCamera = GameObject.FindGameObjectWithTag ( "Player_Camera" );
			UnityRuntimeServices.Invoke ( playerCamera.GetComponent ( "Objects_Hierarchy" ), "setParent", new object[] { cachedTransform}, typeof ( MonoBehaviour ) );
			Component physicsMouseOrbit = playerCamera.GetComponent ( "Physics_MouseOrbit" );
			if ( physicsMouseOrbit == null )
			{
				playerCamera.AddComponent<Physics_MouseOrbit>();
				physicsMouseOrbit = playerCamera.GetComponent<Physics_MouseOrbit>();
			}
			UnityRuntimeServices.Invoke ( physicsMouseOrbit, "enable", new object[] { shipHull.transform}, typeof ( MonoBehaviour ) );
			UnityRuntimeServices.Invoke ( physicsMouseOrbit, "setCameraLockedToShip", new object[] { false}, typeof ( MonoBehaviour ) );
		}
	}
	
	/// <summary>
	/// Turns the hull part of the way toward the target on each call, by Time.deltaTime × 1.5 of
	/// the remaining angle; at 60 frames per second that is about 2.5%, so repeated calls close the
	/// gap gradually. It sets the transform directly rather than going through the Rigidbody.
	/// </summary>
	public void pointAt ( GameObject target )
	{
		Vector3 aimVector = ( target.transform.position - shipHull.transform.position );
		Quaternion targetRotation = Quaternion.LookRotation ( aimVector, Vector3.up );
		shipHull.transform.rotation = Quaternion.Slerp ( shipHull.transform.rotation, targetRotation, Time.deltaTime * followRotateDamp );
		return ;
	}
	
}
