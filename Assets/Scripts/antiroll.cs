/*
 * Acts as an anti-roll bar for one axle in FixedUpdate, using this object's rigidbody. It pushes
 * the two wheel positions apart in proportion to their difference in suspension travel, and it
 * damps yaw spin.
 */
using System;
using UnityEngine;

[Serializable]
public class antiroll : MonoBehaviour
{
	public WheelCollider WheelL;

	public WheelCollider WheelR;

	public float AntiRoll;

	public virtual void FixedUpdate()
	{
		WheelHit hitL;
		bool groundedL = WheelL.GetGroundHit(out hitL);
		// Travel runs from 0 fully compressed to 1 fully extended: the depth of the contact point
		// below the wheel, minus the radius, over suspensionDistance; a wheel off the ground
		// counts as 1.
		var travelL = (!groundedL ? 1f : (0f - WheelL.transform.InverseTransformPoint(hitL.point).y - WheelL.radius) / WheelL.suspensionDistance);
		WheelHit hitR;
		bool groundedR = WheelR.GetGroundHit(out hitR);
		float travelR = ((!groundedR) ? 1f : ((0f - WheelR.transform.InverseTransformPoint(hitR.point).y) - WheelR.radius) / WheelR.suspensionDistance);
		// Example: travelL 0.8, travelR 0.3 and AntiRoll 1000 give 500, pushing the left wheel
		// down and the right one up.
		var antiRollForce = (travelL - travelR) * AntiRoll;
		if (groundedL)
		{
			rigidbody.AddForceAtPosition(WheelL.transform.up * (0f - antiRollForce), WheelL.transform.position);
		}
		if (groundedR)
		{
			rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce, WheelR.transform.position);
		}
		// Inside FixedUpdate, deltaTime is the fixed step, so at 0.02 s the yaw rate loses 10%
		// each step.
		rigidbody.angularVelocity = new Vector3(rigidbody.angularVelocity.x, Mathf.Lerp(rigidbody.angularVelocity.y, 0f, 5f * Time.deltaTime), rigidbody.angularVelocity.z);
	}

	public virtual void Main()
	{
	}
}
