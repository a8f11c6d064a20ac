/*
 * Holds a player-camera reference found by tag in Start and a target Transform that other code
 * sets, clears and reads.
 */
using UnityEngine;


[System.Serializable]
public class GUI_CameraTargeting : Renvolin_Base
{
	private GameObject playerCamera;

	private Transform target;
	
	public virtual void Start() {
		playerCamera = GameObject.FindGameObjectWithTag("Player_Camera");
	}
	
	public virtual void setTarget(Transform newTarget) {
		target = newTarget;
	}
	
	public virtual void unsetTarget() {
		target = null;
	}
	
	public virtual Transform getTarget() {
		return target;
	}
}
