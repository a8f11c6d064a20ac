using UnityEngine;


[System.Serializable]
public class GUI_CameraTargeting : Renvolin_Base
{
	private GameObject playerCamera;

	private Transform target;
	
	public override void Start() {
		playerCamera = GameObject.FindGameObjectWithTag("Player_Camera");
	}
	
	public override void setTarget(Transform newTarget) {
		target = newTarget;
	}
	
	public override void unsetTarget() {
		target = null;
	}
	
	public override Transform getTarget() {
		return target;
	}
}
