/*
 * Spins this object each frame by per-axis speeds in degrees per second, and can snap its x Euler
 * angle once to a fixed value.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class Physics_Rotate : MonoBehaviour
{
	public float xOrient ;
	public float yOrient ;
	public float zOrient ;
	private bool xOriented = false ;
	private bool yOriented = false ;
	private bool zOriented = false ;
	public float xSpeed = 0 ;
	public float ySpeed = 0 ;
	public float zSpeed = 0 ;
	
	private Transform cachedTransform ;
	
	public void Start ()
	{
		cachedTransform = this.transform ;
	}
	
	public void Update ()
	{
		// xSpeed turns about local up, ySpeed about local right and zSpeed about local forward; a
		// zero speed skips that axis.
		if ( xSpeed != 0 )
		{
			cachedTransform.Rotate ( Vector3.up * xSpeed * Time.deltaTime );
		}
		if ( ySpeed != 0 )
		{
			cachedTransform.Rotate ( Vector3.right * ySpeed * Time.deltaTime );
		}
		if ( zSpeed != 0 )
		{
			cachedTransform.Rotate ( Vector3.forward * zSpeed * Time.deltaTime );
		}
		// Zero means no reorientation, so an x angle of 0 cannot be requested; once the angle is
		// applied, xOriented stops it from repeating.
		if ( xOrient != 0 )
		{
			if ( ! ( xOriented ) )
			{
				Debug.Log ( "--reorienting x" );
				Quaternion rotation = cachedTransform.rotation ;
				rotation = Quaternion.Euler ( xOrient, rotation.eulerAngles.y, rotation.eulerAngles.z ) ;
				cachedTransform.rotation = rotation ;
				xOriented = true ;
			}
		}
		if ( yOrient != 0 )
		{
			
		}
		if ( zOrient != 0 )
		{
			
		}
	}
}
