/*
 * Makes a text label float upward while it fades out, then destroys its game object.
 */
using UnityEngine;

[System.Serializable]
public class GUI_ScrollingText : MonoBehaviour {

	private float scroll_speed = .08f;
	private float text_alpha = 4;
	private float display_time = .5f;
 
    // Use this for initialization
	public virtual void Start () {
		GetComponent<GUIText>().material.color = new Color (1f,1f,1f,1f);
		
		text_alpha = 1;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(text_alpha > 0) {
			Vector3 position = transform.position;
			position.y = (position.y + (scroll_speed * Time.deltaTime));
			transform.position = position;
			
			// Alpha drops by deltaTime / 0.5 each frame, so from 1 the text fades over half a
			// second while rising 0.08 units per second.
			text_alpha -= Time.deltaTime / display_time;
			
			Color color = GetComponent<GUIText>().material.color;
			color.a = text_alpha;
			GetComponent<GUIText>().material.color = color;
		} else {
			Destroy(transform.gameObject);
		}
	}
}
