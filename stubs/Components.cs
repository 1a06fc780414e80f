// Stand-in for the Unity engine (UnityEngine), not Unity itself: the components, media and math
// that the scripts call, each doing the engine's part plainly. The host sets what a device or the
// physics engine would (wheel contact, clips, collider boxes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0f, 0f, 0f, 1f);

		/// <summary>Objects have no parents here, so the local rotation is the rotation.</summary>
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 up => rotation * new Vector3(0f, 1f, 0f);

		/// <summary>
		/// Scale is left out: Unity's InverseTransformPoint also undoes the transform's scale,
		/// while here the point is only moved and turned back.
		/// </summary>
		public Vector3 InverseTransformPoint(Vector3 point) => new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w) * (point - position);
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		/// <summary>A straight-on view: the ray leaves the camera's plane at the screen point, along +z.</summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = new Vector3(position.x, position.y, transform.position.z) };
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>The nearest box in front of the ray's origin whose face holds the ray's x and y.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			var box = Host.Live.OfType<BoxCollider>()
				.Where(b => Math.Abs(ray.origin.x - b.transform.position.x) <= b.size.x / 2f && Math.Abs(ray.origin.y - b.transform.position.y) <= b.size.y / 2f && b.transform.position.z + b.size.z / 2f >= ray.origin.z)
				.OrderBy(b => b.transform.position.z - b.size.z / 2f).FirstOrDefault();
			hitInfo = new RaycastHit { transform = box?.transform };
			return box != null;
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, radius, suspensionDistance;
		public bool grounded;
		public WheelHit hit;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = this.hit;
			return grounded;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float forwardSlip, sidewaysSlip;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public readonly List<(Vector3 force, Vector3 position)> forces = new List<(Vector3, Vector3)>();

		/// <summary>
		/// Only records the force, and nothing here moves the body, unlike Unity, where the physics
		/// step changes its velocity.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) => forces.Add((force, position));
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public AnimationState this[string name]
		{
			get => states[name];
			set => states[name] = value;
		}

		/// <summary>
		/// Plays the first state added, where Unity plays the component's default clip.
		/// </summary>
		public void Play() => playing = states.Keys.FirstOrDefault();
		public void CrossFade(string animation) => playing = animation;
	}

	public class AnimationState
	{
		public float speed = 1f, length;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true, isPlaying;
		float level = 1f;

		public float volume { get => level; set => level = Math.Clamp(value, 0f, 1f); }

		public void Play()
		{
			isPlaying = true;
			Host.Log("sound: " + clip?.name);
		}

		public void Stop() => isPlaying = false;

		/// <summary>
		/// Position and volume are ignored, and the clip's name is only logged.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Host.Log("sound: " + clip?.name);
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Texture : Object
	{
	}

	public class GUITexture : Component
	{
		public Texture texture;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>Media live in Assets/Resources, which the build copies beside it.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			// Any file of that name gives an AudioClip named by the path, whatever its type,
			// unlike Unity, which loads the asset as its own type.
			return Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length > 0 ? new AudioClip { name = path } : null;
		}
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) =>
			Host.Log(File.Exists(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", path)) ? "movie: " + path : "movie missing: " + path);

		public static void Vibrate() => Host.Log("vibrate");
	}

	public enum FullScreenMovieControlMode { CancelOnInput }

	public enum FullScreenMovieScalingMode { AspectFill }

	public static class GUI
	{
		public static int depth;
		public static void Label(Rect position, string text) => Host.Log("label: " + text);
	}

	public struct Rect
	{
		/// <summary>
		/// The values are dropped, while Unity's Rect keeps them.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public struct Color
	{
		public static Color black;
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Degrees about z, then x, then y, as Unity turns them.</summary>
		public Vector3 eulerAngles
		{
			set
			{
				var half = value * (MathF.PI / 360f);
				this = new Quaternion(0f, MathF.Sin(half.y), 0f, MathF.Cos(half.y)) * new Quaternion(MathF.Sin(half.x), 0f, 0f, MathF.Cos(half.x)) * new Quaternion(0f, 0f, MathF.Sin(half.z), MathF.Cos(half.z));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0f) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}
}
