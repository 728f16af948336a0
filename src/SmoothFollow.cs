using UnityEngine;
using System;

/// <summary>
/// Camera that stays distance units behind the target and height units above it, with damped yaw
/// and height.
/// </summary>
[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	public virtual void LateUpdate ()
	{
		// Early out if we don't have a target
		if (!target)
			target = GameObject.Find ("Car").transform;
			
		if (!target)
			return;	
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping*Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Offsets along the damped yaw, not the car's own facing, so the camera swings round
		// smoothly.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		var temp = transform.position; temp.y = currentHeight;  transform.position = temp;
		
		// Always look at the target
		transform.LookAt (target);
	}
}
