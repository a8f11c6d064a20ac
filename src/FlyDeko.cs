/*
 * Each frame, mouse movement is added to stored yaw and pitch that set this object's rotation, and
 * the movement axes push its Rigidbody along where it now faces.
 */
using UnityEngine;


[System.Serializable]
public class FlyDeko : MonoBehaviour
{
    public float lookSpeed = 15.0f;
    public float moveSpeed = 10.0f;
    public float rotationX = 0.0f;
    public float rotationY = 0.0f;

    public void Update()
    {
        rotationX += Input.GetAxis("Mouse X") * lookSpeed;
        rotationY += Input.GetAxis("Mouse Y") * lookSpeed;
        // Pitch stays within -90 to 90 degrees, so looking up or down stops at straight up or
        // straight down instead of flipping over.
        rotationY = Mathf.Clamp(rotationY, -90, 90);

        transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
        transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);

        Vector3 move = Vector3.zero;
        move += (transform.forward * Input.GetAxis("Vertical"));
        move += (transform.right * Input.GetAxis("Horizontal"));

        GetComponent<Rigidbody>().AddForce(move * moveSpeed);
    }
}
