/*
 * Orbits a camera around a target transform. Left-mouse drags set yaw and pitch, the minus and
 * equals keys set distance, and the camera is then turned to face the target. Update reads input
 * each frame, adjusts distance and calls orbitCamera, and only afterwards recomputes the drag
 * speed multipliers, so each orbit step uses the previous frame's multipliers. While
 * cameraLockedToShip is set, the distance keys are ignored and the camera only moves during a
 * drag. Nothing moves until enable supplies a target.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class Physics_MouseOrbit : MonoBehaviour
{
	/// <summary>
	/// Transform that is orbited and looked at; orbitCamera does nothing until enable assigns it.
	/// </summary>
	Transform target ;
	Transform cachedTransform ;
	private bool isDraggingView = false ;
	public bool cameraLockedToShip = false ;
	private bool orbitRaceLock = false ;
	public float xSpeed = 250 ;
	public float ySpeed = 120 ;
	private float xSpeedDampMultiplier = 1 ;
	private float ySpeedDampMultiplier = 1 ;
	/// <summary>
	/// Accumulated yaw (x) and pitch (y) in degrees, fed to Quaternion.Euler; z is only shown in
	/// the debug readout.
	/// </summary>
	private float x ;
	private float y ;
	private float z ;
	public float distance = 5.5f ;
	public float distanceMin = 2.5f ;
	public float distanceMax = 6.5f ;
	/// <summary>
	/// Distance change applied once per frame while a zoom key is held.
	/// </summary>
	private float distanceDamping = 0.025f ;
	private bool clampVertical = true ;
	private float verticalClampMax = 80 ;
	private float verticalClampMin = -80 ;
	private bool isHoldingPlus = false ;
	private bool isHoldingMinus = false ;
	private bool debug = false ;
	private int debugGUIX ;
	private int debugGUIY ;
	private int debugGUIWidth = 500 ;
	private int debugGUIHeight = 250 ;
	private int debugGUILineSpacing = 20 ;
	private GameObject playerController ;
	
	/// <summary>
	/// Looks up the PlayerController-tagged object once and caches it, then calls addConsoleMessage
	/// by name on its GUI_Player component.
	/// </summary>
	public void addConsoleMessage ( object sMessage )
	{
		if ( ! playerController )
		{
			playerController = GameObject.FindGameObjectWithTag ( "PlayerController" );
		}
		UnityRuntimeServices.Invoke ( playerController.GetComponent ( "GUI_Player" ), "addConsoleMessage", new object[] { sMessage}, typeof ( MonoBehaviour ) );
	}
	
	public void OnGUI ()
	{
		if ( debug )
		{
			// Labels are stacked 20 pixels apart inside a 500 by 250 box centred on screen; the
			// rotation values are quaternion components scaled by 1000 and rounded.
			int currentLineOffset = 0 ;
			GUI.Label ( new Rect ( debugGUIX, debugGUIY, debugGUIWidth, debugGUILineSpacing ), new GUIContent ( "-- Physics_MouseOrbit debug --" ) );
			currentLineOffset ++;
			string isRaceLocked = "No" ;
			if ( orbitRaceLock )
			{
				isRaceLocked = "Yes" ;
			}
			GUI.Label ( new Rect ( debugGUIX, debugGUIY + ( debugGUILineSpacing * currentLineOffset ), debugGUIWidth, debugGUILineSpacing ), new GUIContent ( "orbitRaceLock : " + isRaceLocked ) );
			currentLineOffset ++;
			GUI.Label ( new Rect ( debugGUIX, debugGUIY + ( debugGUILineSpacing * currentLineOffset ), debugGUIWidth, debugGUILineSpacing ), new GUIContent ( "Camera rotation x,y,z : " + Mathf.Round ( cachedTransform.rotation.x * 1000 ) + ", " + Mathf.Round ( cachedTransform.rotation.y * 1000 ) + ", " + Mathf.Round ( cachedTransform.rotation.z * 1000 ) ) );
			currentLineOffset ++;
			GUI.Label ( new Rect ( debugGUIX, debugGUIY + ( debugGUILineSpacing * currentLineOffset ), debugGUIWidth, debugGUILineSpacing ), new GUIContent ( "Camera position x,y,z : " + Mathf.Round ( cachedTransform.position.x * 1000 ) + ", " + Mathf.Round ( cachedTransform.position.y * 1000 ) + ", " + Mathf.Round ( cachedTransform.position.z * 1000 ) ) );
			currentLineOffset ++;
			GUI.Label ( new Rect ( debugGUIX, debugGUIY + ( debugGUILineSpacing * currentLineOffset ), debugGUIWidth, debugGUILineSpacing ), new GUIContent ( "add to x,y,z : " + Mathf.Round ( x ) + ", " + Mathf.Round ( y ) + ", " + Mathf.Round ( z ) ) );
			currentLineOffset ++;
		}
	}
	
	public void Start ()
	{
		cachedTransform = this.transform;
	}
	
	public void Update ()
	{
		// Recomputed every frame so the debug box stays centred if the screen size changes.
		debugGUIX = ( Screen.width / 2 ) - ( debugGUIWidth / 2 );
		debugGUIY = ( Screen.height / 2 ) - ( debugGUIHeight / 2 );
		if ( Input.GetMouseButtonDown ( 0 ) )
		{
			isDraggingView = true ;
		}
		if ( Input.GetMouseButtonUp ( 0 ) )
		{
			isDraggingView = false ;
		}
		if ( Input.GetKeyDown ( KeyCode.Minus ) )
		{
			isHoldingMinus = true ;
		}
		if ( Input.GetKeyUp ( KeyCode.Minus ) )
		{
			isHoldingMinus = false ;
		}
		if ( Input.GetKeyDown ( KeyCode.Equals ) )
		{
			isHoldingPlus = true ;
		}
		if ( Input.GetKeyUp ( KeyCode.Equals ) )
		{
			isHoldingPlus = false ;
		}
		// Minus moves the camera out and equals moves it in, by 0.025 per frame, clamped to
		// distanceMin..distanceMax.
		if ( isHoldingMinus && ! cameraLockedToShip )
		{
			distance = Mathf.Clamp ( distance + distanceDamping, distanceMin, distanceMax );
		}
		if ( isHoldingPlus && ! cameraLockedToShip )
		{
			distance = Mathf.Clamp ( distance - distanceDamping, distanceMin, distanceMax );
		}
		orbitCamera ();
		// The multiplier works out to (1 + ratio) / 2, where ratio is where distance sits between
		// min and max, so drags turn at half speed when closest and at full speed when farthest.
		// With 5.5 in 2.5..6.5 the ratio is 0.75 and the multiplier 0.875. distanceMax must exceed
		// distanceMin for the result to be finite.
		float distanceRatio = distance - distanceMin ;
		float distanceMinMaxRatio = distanceMax - distanceMin ;
		float ratio = distanceRatio / distanceMinMaxRatio ;
		float reversedRatio = ( 1 - ratio ) / 2 ;
		float finalRatio = ratio + reversedRatio ;
		xSpeedDampMultiplier = finalRatio ;
		ySpeedDampMultiplier = finalRatio ;
	}
	
	public void LateUpdate ()
	{
		
	}
	
	/// <summary>
	/// Sets the transform to orbit; until this is called, orbitCamera leaves the camera where it
	/// is.
	/// </summary>
	public void enable ( Transform newTarget )
	{
		target = newTarget ;
	}
	
	public void setCameraLockedToShip ( bool newFlag )
	{
		cameraLockedToShip = newFlag ;
	}
	
	public void setCameraMinimumDistance ( float newDistance )
	{
		distanceMin = newDistance ;
	}
	
	public void setCameraMaximumDistance ( float newDistance )
	{
		distanceMax = newDistance ;
	}
	
	public void setCameraDistance ( float newDistance )
	{
		distance = newDistance ;
	}
	
	/// <summary>
	/// Places the camera on a sphere of radius distance around the target, using the accumulated
	/// angles, and turns it toward the target.
	/// </summary>
	public void orbitCamera ()
	{
		// orbitRaceLock is raised while the update runs and lowered at the end, and the debug
		// readout shows its state.
		if ( ! ( orbitRaceLock ) && target )
		{
			if ( ! cameraLockedToShip || isDraggingView )
			{
				orbitRaceLock = true ;
				if ( isDraggingView )
				{
					// Mouse axis deltas are clamped to ±90 and then scaled: with delta 1, xSpeed
					// 250 and multiplier 0.875, the yaw grows by 4.375 degrees. Mouse Y is
					// subtracted, so dragging up lowers the pitch value.
					x += ( Mathf.Clamp ( Input.GetAxis ( "Mouse X" ), -90, 90 ) ) * ( xSpeed * xSpeedDampMultiplier ) * 0.02f ;
					y -= ( Mathf.Clamp ( Input.GetAxis ( "Mouse Y" ), -90, 90 ) ) * ( ySpeed * ySpeedDampMultiplier ) * 0.02f ;
				}
				if ( clampVertical )
				{
					// Keeps y within verticalClampMin..verticalClampMax (±80): 95 becomes 80, −95
					// becomes −80, and values in range are left untouched.
					if ( ! ( y <= 0 ) && ! ( y <= verticalClampMax ) )
					{
						y = verticalClampMax ;
					}
					else
					{
						if ( ! ( y >= 0 ) && ! ( y >= verticalClampMin ) )
						{
							y = verticalClampMin ;
						}
					}
				}
				Quaternion rotation = Quaternion.Euler ( new Vector3 ( y, x, 0 ) );
				// Rotating the offset (0, 0, −distance) by the angles puts the camera distance
				// units behind the target along the view direction.
				Vector3 position = ( rotation * new Vector3 ( 0, 0, -distance ) ) + target.position ;
				cachedTransform.position = position ;
				if ( isDraggingView )
				{
					cachedTransform.rotation = rotation ;
				}
				// LookAt sets the final orientation with world up, so the camera faces the target
				// whether or not the rotation above was applied.
				cachedTransform.LookAt ( target, Vector3.up );
				orbitRaceLock = false ;
			}
		}
	}
	
}
