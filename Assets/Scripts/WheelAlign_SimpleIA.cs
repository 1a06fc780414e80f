/*
 * Each frame, turns two tyre models about z to one wheel collider's steer angle, setting both
 * world and local rotation in the same way as WheelAlign_Simple.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAlign_SimpleIA : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;

	public WheelCollider BackCollider;

	public GameObject tyre1;

	public GameObject tyre2;

	private float RotationValue;

	public virtual void Update()
	{
		RotationValue = CorrespondingCollider.steerAngle;
		var steerRotation = new Quaternion(0f, 0f, 0f, 0f);
		steerRotation.eulerAngles = new Vector3(0f, 0f, RotationValue);
		tyre1.transform.rotation = steerRotation;
		tyre1.transform.localRotation = steerRotation;
		tyre2.transform.rotation = steerRotation;
		tyre2.transform.localRotation = steerRotation;
	}

	public virtual void Main()
	{
	}
}
