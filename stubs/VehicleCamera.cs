// Small working replacement of the vehicle camera script that the race scenes use; the script is not
// in the game's files. It follows its target with the values that the camera presets set.
using System;
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;
	public float Angle;
	public float yRotation;

	/// <summary>Behind the target at distance, raised by height, turned yRotation from the target's yaw,
	/// pitched down by Angle. Without a target the camera stays put.</summary>
	void LateUpdate()
	{
		if (target == null)
			return;
		float yaw = target.eulerAngles.y + yRotation;
		double radians = yaw * Math.PI / 180;
		transform.position = new Vector3(target.position.x - (float)(Math.Sin(radians) * distance),
			target.position.y + height, target.position.z - (float)(Math.Cos(radians) * distance));
		transform.eulerAngles = new Vector3(Angle, yaw, 0);
	}
}
