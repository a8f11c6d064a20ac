/*
 * Puts a material, loaded from Resources by the given path, onto the linked object's renderer when
 * an object is linked.
 */
using UnityEngine;

[System.Serializable]
public class Objects_Fixed_Orientation_Toolbox : MonoBehaviour
{
	public Transform editorFixedObject;
	
	public virtual void  setMaterial ( System.Object newMaterial ) {
		if(null != editorFixedObject) editorFixedObject.GetComponent<Renderer>().material = Resources.Load(((string)(newMaterial))) as Material;
	}
}
