using System;
using UnityEngine;

/// <summary>
/// The player car's script: the brake torque that the race scripts set, and Reset, which puts the
/// car back where it stood when the race began and stops it.
/// </summary>
[Serializable]
public class PlayerCar_Script_ModesInclude : MonoBehaviour
{
	public float brakeTorque;

	private Vector3 startPosition;

	private Quaternion startRotation;

	public virtual void Start()
	{
		startPosition = transform.position;
		startRotation = transform.rotation;
	}

	public virtual void Reset()
	{
		transform.position = startPosition;
		transform.rotation = startRotation;
		rigidbody.velocity = new Vector3(0f, 0f, 0f);
		rigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
	}
}
