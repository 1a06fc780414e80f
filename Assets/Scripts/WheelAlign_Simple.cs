/*
 * Each frame, turns four tyre models and drives skid effects from wheel colliders. Awake adds a
 * looping AudioSource for soundskids and turns off the four slip emitters. Update copies the front
 * and back steer angles onto the tyres. When a wheel slips past gradoskids, it turns on all five
 * emitters and starts the skid sound; otherwise it turns them off and stops the sound. All
 * emitters and the tyres must be assigned in the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAlign_Simple : MonoBehaviour
{
	/// <summary>
	/// Steer source for tyre1 and tyre2; BackCollider's angle goes to tyre3 and tyre4.
	/// </summary>
	public WheelCollider CorrespondingCollider;

	public WheelCollider BackCollider;

	/// <summary>
	/// Collider1 to Collider4 are only read for ground hits and slip.
	/// </summary>
	public WheelCollider Collider1;

	public WheelCollider Collider2;

	public WheelCollider Collider3;

	public WheelCollider Collider4;

	public GameObject tyre1;

	public GameObject tyre2;

	public GameObject tyre3;

	public GameObject tyre4;

	public ParticleEmitter partEmitter;

	public ParticleEmitter slipEmitter;

	public ParticleEmitter slipEmitter2;

	public ParticleEmitter slipEmitter3;

	public ParticleEmitter slipEmitter4;

	private float RotationValue;

	private float RotationValueBack;

	public AudioClip soundskids;

	private AudioSource skidAudio;

	/// <summary>
	/// Slip threshold; a wheel's slip must be strictly greater than it.
	/// </summary>
	public float gradoskids;

	public virtual void Awake()
	{
		// Added at run time, so each Awake adds one more AudioSource to the object.
		skidAudio = gameObject.AddComponent<AudioSource>();
		skidAudio.clip = soundskids;
		skidAudio.loop = true;
		skidAudio.playOnAwake = false;
		slipEmitter.emit = false;
		slipEmitter2.emit = false;
		slipEmitter3.emit = false;
		slipEmitter4.emit = false;
	}

	public virtual void Update()
	{
		RotationValue = CorrespondingCollider.steerAngle;
		RotationValueBack = BackCollider.steerAngle;
		// The zero quaternion is overwritten by setting eulerAngles; the steer angle becomes a
		// turn about z, so steerAngle 20 gives (0, 0, 20).
		var steerRotation = new Quaternion(0f, 0f, 0f, 0f);
		steerRotation.eulerAngles = new Vector3(0f, 0f, RotationValue);
		var backSteerRotation = new Quaternion(0f, 0f, 0f, 0f);
		backSteerRotation.eulerAngles = new Vector3(0f, 0f, RotationValueBack);
		tyre1.transform.rotation = steerRotation;
		// Each tyre gets a world rotation, then the local rotation it keeps: the steer angle.
		tyre1.transform.localRotation = steerRotation;
		tyre2.transform.rotation = steerRotation;
		tyre2.transform.localRotation = steerRotation;
		tyre3.transform.rotation = backSteerRotation;
		tyre3.transform.localRotation = backSteerRotation;
		tyre4.transform.rotation = backSteerRotation;
		tyre4.transform.localRotation = backSteerRotation;
		WheelHit hit;
		// grounded becomes true if any wheel touches the ground, but it only guards the first
		// wheel's slip test; the other three wheels' hit data are tested even without contact.
		bool grounded = Collider1.GetGroundHit(out hit);
		WheelHit hit2;
		if (Collider2.GetGroundHit(out hit2))
		{
			grounded = true;
		}
		WheelHit hit3;
		if (Collider3.GetGroundHit(out hit3))
		{
			grounded = true;
		}
		WheelHit hit4;
		if (Collider4.GetGroundHit(out hit4))
		{
			grounded = true;
		}
		// One wheel over the threshold, sideways or forward, is enough: with gradoskids 0.5,
		// hit3.forwardSlip 0.6 switches every emitter on.
		if ((grounded && ((hit.sidewaysSlip > gradoskids) || (hit.forwardSlip > gradoskids))) || ((hit2.sidewaysSlip > gradoskids) || (hit2.forwardSlip > gradoskids)) || ((hit3.sidewaysSlip > gradoskids) || (hit3.forwardSlip > gradoskids)) || ((hit4.sidewaysSlip > gradoskids) || (hit4.forwardSlip > gradoskids)))
		{
			partEmitter.emit = true;
			slipEmitter.emit = true;
			slipEmitter2.emit = true;
			slipEmitter3.emit = true;
			slipEmitter4.emit = true;
			// Starts the sound only when it is not already playing, so the loop is not restarted
			// every frame.
			if (!skidAudio.isPlaying)
			{
				skidAudio.volume = 4f;
				skidAudio.Play();
			}
		}
		else
		{
			slipEmitter.emit = false;
			slipEmitter2.emit = false;
			slipEmitter3.emit = false;
			slipEmitter4.emit = false;
			partEmitter.emit = false;
			// Runs on every frame without slip, zeroing the volume and stopping playback each
			// time.
			skidAudio.volume = 0f;
			skidAudio.Stop();
		}
	}

	public virtual void Main()
	{
	}
}
