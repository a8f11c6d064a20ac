/*
 * At Start, moves this object under the set parent and the set child under this object, skipping
 * either link left empty.
 */
using UnityEngine;

[System.Serializable]
public class Objects_Hierarchy : MonoBehaviour
{
	public Transform editorParentTarget;
	public Transform editorChildTarget;
	
	public virtual void Start () {
		if(null != editorParentTarget) setParent(editorParentTarget);
		if(null != editorChildTarget) setChild(editorChildTarget);
	}
	
	public virtual void  setParent ( Transform target ) {
		 transform.parent = target;
	}
	public virtual void  setChild ( Transform target ) {
		target.parent = transform;
	}
}
