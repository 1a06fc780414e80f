/*
 * Each frame, turns one wheel's particle emitter on while its collider touches ground and slips at
 * least CarStyle_Script.gradoskid in either direction, and off otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAlignment_Script : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;

	public ParticleEmitter partEmitter;

	private float RotationValue;

	public virtual void Update()
	{
		RotationValue = CorrespondingCollider.steerAngle;
		WheelHit hit;
		if (CorrespondingCollider.GetGroundHit(out hit))
		{
			// Uses >=, so slip equal to the threshold already emits.
			if (hit.sidewaysSlip >= CarStyle_Script.gradoskid || hit.forwardSlip >= CarStyle_Script.gradoskid)
			{
				partEmitter.emit = true;
			}
			else
			{
				partEmitter.emit = false;
			}
		}
		else
		{
			partEmitter.emit = false;
		}
	}

	public virtual void Main()
	{
	}
}
