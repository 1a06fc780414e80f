/*
 * Xunit tests for the car and track scripts. Each one builds objects, plays one or more frames
 * through Host.Step or Host.Trigger, and reads what the scripts did from rigidbody forces, emitter
 * flags, transforms or Host.output. Wheel fakes a wheel's ground contact by setting the fields
 * that GetGroundHit returns. Steer builds the rotation that a tyre turned by a given angle should
 * have. Tests that set fields inside Host.Build see Awake run only after those fields are set.
 */
using System;
using UnityEngine;
using Xunit;

public class CarTests : Scene
{
	static WheelCollider Wheel(bool grounded, float slip = 0f, float hitY = 0f)
	{
		var wheel = Add<WheelCollider>();
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.2f;
		wheel.grounded = grounded;
		wheel.hit = new WheelHit { sidewaysSlip = slip, point = new Vector3(0f, hitY, 0f) };
		return wheel;
	}

	/// <summary>
	/// Turning about z alone gives (0, 0, sin(d/2), cos(d/2)); for 10 degrees, z is about 0.0872
	/// and w about 0.9962.
	/// </summary>
	static Quaternion Steer(float degrees)
	{
		var q = new Quaternion();
		q.eulerAngles = new Vector3(0f, 0f, degrees);
		return q;
	}

	/// <summary>
	/// Only z and w are compared, to four places, because those are the only parts that Steer can
	/// make nonzero.
	/// </summary>
	static void AssertTurned(float degrees, GameObject tyre)
	{
		Assert.Equal(Steer(degrees).z, tyre.transform.rotation.z, 4);
		Assert.Equal(Steer(degrees).w, tyre.transform.rotation.w, 4);
	}

	[Fact]
	public void AntiRollPushesTheDeeperSideUpAndDampsYaw()
	{
		Rigidbody body = null;
		Host.Build(() =>
		{
			var bar = Add<antiroll>();
			body = bar.gameObject.AddComponent<Rigidbody>();
			body.angularVelocity = new Vector3(0f, 10f, 0f);
			bar.AntiRoll = 5000f;
			bar.WheelL = Wheel(true, hitY: -0.44f);
			bar.WheelR = Wheel(false);
		});
		Host.Step();
		// Travel 0.2 on the left, 1 for the wheel in the air: (0.2 - 1) * 5000 = -4000, pushed on the
		// grounded wheel alone.
		Assert.Equal(4000f, Assert.Single(body.forces).force.y, 1);
		Assert.Equal(9f, body.angularVelocity.y, 3);
	}

	[Fact]
	public void WheelAlignSimpleTurnsTyresAndSkidsWithSmokeAndSound()
	{
		WheelAlign_Simple align = null;
		Host.Build(() =>
		{
			align = Add<WheelAlign_Simple>();
			align.CorrespondingCollider = Wheel(true);
			align.CorrespondingCollider.steerAngle = 10f;
			align.BackCollider = Wheel(true);
			align.Collider1 = Wheel(false);
			align.Collider2 = Wheel(false);
			// Collider3 is the only wheel with a sideways slip (0.8) above gradoskids (0.5), so it
			// alone skids.
			align.Collider3 = Wheel(true, 0.8f);
			align.Collider4 = Wheel(false);
			align.tyre1 = new GameObject();
			align.tyre2 = new GameObject();
			align.tyre3 = new GameObject();
			align.tyre4 = new GameObject();
			align.partEmitter = Add<ParticleEmitter>();
			align.slipEmitter = Add<ParticleEmitter>();
			align.slipEmitter2 = Add<ParticleEmitter>();
			align.slipEmitter3 = Add<ParticleEmitter>();
			align.slipEmitter4 = Add<ParticleEmitter>();
			align.soundskids = new AudioClip { name = "skid" };
			align.gradoskids = 0.5f;
		});
		// ParticleEmitter.emit starts true, so false before any frame means that the script's
		// Awake has already switched this smoke off.
		Assert.False(align.slipEmitter.emit);
		Host.Step();
		AssertTurned(10f, align.tyre1);
		AssertTurned(0f, align.tyre3);
		var audio = align.GetComponent<AudioSource>();
		Assert.True(align.partEmitter.emit && align.slipEmitter4.emit && audio.isPlaying);
		Assert.Equal(1f, audio.volume);
		Assert.Contains("sound: skid", Host.output);
		// At 0.2 the slip is under 0.5, so the next frame turns every emitter and the skid sound
		// off.
		align.Collider3.hit.sidewaysSlip = 0.2f;
		Host.Step();
		Assert.False(align.partEmitter.emit || align.slipEmitter.emit || audio.isPlaying);
	}

	[Fact]
	public void WheelAlignSimpleIATurnsTheFrontTyres()
	{
		var align = Add<WheelAlign_SimpleIA>();
		align.CorrespondingCollider = Wheel(true);
		align.CorrespondingCollider.steerAngle = -15f;
		align.tyre1 = new GameObject();
		align.tyre2 = new GameObject();
		Host.Step();
		AssertTurned(-15f, align.tyre1);
		AssertTurned(-15f, align.tyre2);
	}

	[Fact]
	public void WheelAlignmentSmokesFromTheSkidThresholdOnTheGroundOnly()
	{
		// The threshold is static and shared, so it is set before the script runs; a slip of
		// exactly 0.5 already smokes, 0.4 does not, and 0.9 with the wheel in the air does not
		// either.
		CarStyle_Script.gradoskid = 0.5f;
		var align = Add<WheelAlignment_Script>();
		align.CorrespondingCollider = Wheel(true, 0.5f);
		align.partEmitter = Add<ParticleEmitter>();
		Host.Step();
		Assert.True(align.partEmitter.emit);
		align.CorrespondingCollider.hit.sidewaysSlip = 0.4f;
		Host.Step();
		Assert.False(align.partEmitter.emit);
		align.CorrespondingCollider.hit.sidewaysSlip = 0.9f;
		align.CorrespondingCollider.grounded = false;
		Host.Step();
		Assert.False(align.partEmitter.emit);
	}

	[Fact]
	public void WaterPutsThePlayerCarBackWhereTheRaceBegan()
	{
		// The car sits at (3, 1) when its first Step runs Start, and that is the place Reset
		// brings it back to.
		var car = Box(3f, 1f, "Player");
		var script = car.gameObject.AddComponent<PlayerCar_Script_ModesInclude>();
		var body = car.gameObject.AddComponent<Rigidbody>();
		var water = Add<aguacollider>();
		water.playerCar_Script = script;
		Host.Step();
		car.transform.position = new Vector3(50f, -2f, 0f);
		body.velocity = new Vector3(0f, -5f, 20f);
		// An untagged box at the car's own spot must leave the car where it is; only the
		// Player-tagged collider sends it back.
		Host.Trigger(water.gameObject, Box(50f, -2f));
		Assert.Equal(50f, car.transform.position.x);
		Host.Trigger(water.gameObject, car);
		Assert.Equal(3f, car.transform.position.x);
		Assert.Equal(1f, car.transform.position.y);
		Assert.Equal(0f, body.velocity.z);
	}

	[Fact]
	public void ShortcutTriggersFlagThePlayerOnly()
	{
		var c1 = Add<tiempotrampa>();
		c1.Timelap_C1 = Add<Timelap_C1>();
		var c2 = Add<tiempotrampaC2>();
		c2.Timelap_C2 = Add<Timelap_C2>();
		var c3 = Add<tiempotrampaC3>();
		c3.Timelap_C3_Meta = Add<Timelap_C3_Meta>();
		// Untagged colliders go first, and none of the three lap scripts may be flagged by them.
		foreach (var trigger in new MonoBehaviour[] { c1, c2, c3 }) Host.Trigger(trigger.gameObject, Box());
		Assert.False(c1.Timelap_C1.tiempotrampa || c2.Timelap_C2.tiempotrampa || c3.Timelap_C3_Meta.tiempotrampa);
		var player = Box(tag: "Player");
		foreach (var trigger in new MonoBehaviour[] { c1, c2, c3 }) Host.Trigger(trigger.gameObject, player);
		Assert.True(c1.Timelap_C1.tiempotrampa && c2.Timelap_C2.tiempotrampa && c3.Timelap_C3_Meta.tiempotrampa);
	}

	[Fact]
	public void FpsLabelRefreshesOncePerInterval()
	{
		Add<fps>().updateInterval = 0.4f;
		Host.Advance(0.5f, 0.25f);
		Assert.Equal(new[] { "label: FPS:0", "label: FPS:0" }, Host.output);
		// Started at 0.25 s; at 0.75 s three frames over 0.5 s.
		Host.Step(0.25f);
		Assert.Equal("label: FPS:6", Host.output[^1]);
	}

	[Fact]
	public void AchievementTriggerLogsForThePlayer()
	{
		var achievement = Add<trigger_achievement>();
		achievement.achieve = "jump";
		Host.Trigger(achievement.gameObject, Box());
		Host.Trigger(achievement.gameObject, Box(tag: "Player"));
		Assert.Equal(new[] { "log: jump" }, Host.output);
	}

	[Fact]
	public void AirportVideoPlaysTheShippedMovie()
	{
		// Passes only when videos/aeropuerto.mp4 sits in StreamingAssets beside the build;
		// otherwise the log reads movie missing.
		Add<Videos>().airportvideo();
		Assert.Equal(new[] { "movie: videos/aeropuerto.mp4" }, Host.output);
	}

	[Fact]
	public void IntroCameraOffPlaysItsAnimation()
	{
		var intro = Add<camera_intro>();
		// cameraoff may reach this either by CrossFade("off") or by Play(), which here takes the
		// first state added; either way, playing then reads off.
		intro.gameObject.AddComponent<Animation>()["off"] = new AnimationState();
		intro.cameraoff();
		Assert.Equal("off", intro.animation.playing);
	}
}
