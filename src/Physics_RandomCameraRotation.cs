/*
 * Spins this object about its local up and left axes in degrees per second, at two random rates
 * chosen once at Start between rotateSpeedMin and rotateSpeedMax.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class Physics_RandomCameraRotation : MonoBehaviour
{
	private float rotateSpeedUp ;
	private float rotateSpeedLeft ;
	public float rotateSpeedMin = -5 ;
	public float rotateSpeedMax = 5 ;
	private Transform cachedTransform ;
	private bool isHoldingLeftMouse = false ;
	
	public void Start ()
	{
		rotateSpeedUp = UnityEngine.Random.Range ( rotateSpeedMax, rotateSpeedMin );
		rotateSpeedLeft = UnityEngine.Random.Range ( rotateSpeedMax, rotateSpeedMin );
		cachedTransform = this.transform;
	}
	
	public void Update ()
	{
		if ( Input.GetMouseButtonDown ( 0 ) )
		{
			isHoldingLeftMouse = true ;
		}
		if ( Input.GetMouseButtonUp ( 0 ) )
		{
			isHoldingLeftMouse = false ;
		}
		// The spin pauses while the left mouse button is held and resumes at the same rates on
		// release.
		if ( ! isHoldingLeftMouse )
		{
			cachedTransform.Rotate ( Vector3.up * rotateSpeedUp * Time.deltaTime );
			cachedTransform.Rotate ( Vector3.left * rotateSpeedLeft * Time.deltaTime );
		}
	}
}
