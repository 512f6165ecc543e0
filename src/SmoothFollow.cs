using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public Transform rotateTo;
	public float distance = 2.75f;
	public float height = 2.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping;
	public float lookAtAngle;
	
	/// <summary>
	/// LateUpdate runs after the target has moved in Update.
	/// </summary>
	public void LateUpdate ()
	{
		if (!target)
		{
			return;
		}
		// Calculate the current rotation angles
		var wantedRotationAngle = rotateTo.eulerAngles.y;
		var wantedHeight = target.position.y + height;

		// A negative lookAtAngle continues from the camera's current yaw. Otherwise each frame
		// restarts from lookAtAngle, so a rotationDamping of 0 pins the yaw there.
		var currentRotationAngle = lookAtAngle;
		if(currentRotationAngle < 0)currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		// The camera is placed distance back along the damped yaw, then only y is replaced, so the
		// horizontal gap stays 2.75 by default.
		transform.position = target.position;
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
}
