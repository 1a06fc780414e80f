// Stand-in for the Unity engine (UnityEngine), not Unity itself: objects, components and a player
// loop that the host drives frame by frame. What a player would see or hear goes to Host.output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		public static void Destroy(Object obj, float t = 0f) => Host.destroys.Add((obj, Host.now + t));
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			Host.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform => GetComponent<Transform>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (Host.building) Host.pending.Add(c); else Host.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public void SendMessage(string methodName)
		{
			if (!active) return;
			// A missing method is skipped without a word, and only methods with no parameters are
			// called, unlike Unity, whose SendMessage by default logs an error when no component
			// receives the message.
			foreach (var c in components.ToArray()) Host.Call(c, methodName);
		}

		/// <summary>
		/// Unity throws for a tag that is not defined; here that gives null, just as for a tag that
		/// no active object has.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(o => o.active && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => gameObject.animation;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine);
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>The host's side of the stand-in: scenes, frames, triggers, taps and what was shown.</summary>
	public static class Host
	{
		public static readonly List<string> output = new List<string>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
		internal static List<Component> pending = new List<Component>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static float now;
		internal static int frame;
		internal static bool building, stepping, down, up;
		static string nextLevel;

		/// <summary>The components of the scene's active objects.</summary>
		internal static IEnumerable<Component> Live => objects.Where(o => o.active).SelectMany(o => o.components);

		public static void Register(string scene, Action build) => scenes[scene] = build;

		/// <summary>Runs a scene's set-up; Awake comes after it, once the fields are set.</summary>
		public static void Build(Action build)
		{
			building = true;
			build();
			building = false;
			var added = pending.ToArray();
			pending.Clear();
			foreach (var c in added) Call(c, "Awake");
		}

		public static void Clear()
		{
			objects.Clear();
			routines.Clear();
			destroys.Clear();
			scenes.Clear();
			output.Clear();
			PlayerPrefs.floats.Clear();
			now = Time.deltaTime = Time.smoothDeltaTime = Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
			frame = 0;
			down = up = false;
			nextLevel = Application.loadedLevelName = null;
		}

		/// <summary>One frame of dt seconds: Start, FixedUpdate, Update, coroutines, OnGUI, then due destroys.</summary>
		public static void Step(float dt = 0.02f)
		{
			stepping = true;
			frame++;
			Time.deltaTime = Time.smoothDeltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			var live = Live.OfType<MonoBehaviour>().ToList();
			foreach (var b in live.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			// FixedUpdate runs once per frame whatever dt is, unlike Unity, which runs it on its
			// own fixed step, zero or more times a frame.
			Send(live, "FixedUpdate");
			Send(live, "Update");
			foreach (var r in routines.ToArray())
			{
				if (r.frame < frame && now >= r.until && routines.Remove(r) && r.owner) Run(r.owner, r.routine);
			}
			// OnGUI is called once per frame here, while Unity calls it once per GUI event, often
			// several times a frame.
			Send(live, "OnGUI");
			foreach (var d in destroys.ToArray())
			{
				if (now >= d.at && destroys.Remove(d)) Kill(d.obj);
			}
			down = up = false;
			stepping = false;
			if (nextLevel != null) Load(nextLevel);
		}

		public static void Advance(float seconds, float dt = 0.02f)
		{
			for (var t = 0f; t < seconds; t += dt) Step(dt);
		}

		/// <summary>Delivers OnTriggerEnter (or OnTriggerExit) to the trigger object's scripts.</summary>
		public static void Trigger(GameObject trigger, Collider other, bool enter = true)
		{
			if (!trigger.active) return;
			foreach (var c in trigger.components.ToArray()) Call(c, enter ? "OnTriggerEnter" : "OnTriggerExit", other);
		}

		/// <summary>A press at a screen point, seen by GetMouseButtonDown in the next frame.</summary>
		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			down = true;
		}

		public static void Release() => up = true;

		internal static void Log(string line)
		{
			Console.WriteLine(line);
			output.Add(line);
		}

		static void Send(List<MonoBehaviour> live, string message)
		{
			foreach (var b in live)
			{
				if (b && b.gameObject.active) Call(b, message);
			}
		}

		internal static void Call(Component c, string name, params object[] args)
		{
			var m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length) return;
			if (m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator e) Run((MonoBehaviour)c, e);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), frame));
		}

		internal static void Kill(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				objects.Remove(g);
				foreach (var c in g.components) c.destroyed = true;
			}
			else if (obj is Component c) c.gameObject.components.Remove(c);
		}

		/// <summary>Loads a level at the end of the running frame: the scene's objects go, the registered builder runs.</summary>
		internal static void Load(string level)
		{
			if (stepping)
			{
				nextLevel = level;
				return;
			}
			nextLevel = null;
			Log("level: " + level);
			foreach (var o in objects.ToArray()) Kill(o);
			routines.Clear();
			destroys.Clear();
			Application.loadedLevelName = level;
			if (scenes.TryGetValue(level, out var build)) Build(build);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel(string name) => Host.Load(name);
		/// <summary>
		/// Loads just like LoadLevel, at the end of the running frame or at once outside one, where
		/// Unity loads in the background over several frames.
		/// </summary>
		public static void LoadLevelAsync(string name) => Host.Load(name);
	}

	public static class Time
	{
		public static float deltaTime, smoothDeltaTime, realtimeSinceStartup, timeScale = 1f;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.down;
		public static bool GetMouseButtonUp(int button) => button == 0 && Host.up;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, float> floats = new Dictionary<string, float>();
		/// <summary>
		/// Kept in memory only and emptied by Host.Clear, while Unity keeps prefs between runs.
		/// </summary>
		public static void SetFloat(string key, float value) => floats[key] = value;
		public static float GetFloat(string key) => floats.GetValueOrDefault(key);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log("log: " + message);
	}
}
