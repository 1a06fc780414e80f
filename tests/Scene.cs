using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine and builds its scene as Unity would load it.</summary>
public abstract class Scene
{
	protected Scene()
	{
		Host.Clear();
	}

	protected static T Add<T>(string tag = "Untagged") where T : Component, new() =>
		new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();

	/// <summary>A box collider at x, y, with the given tag, as a car or a tappable object.</summary>
	protected static BoxCollider Box(float x = 0f, float y = 0f, string tag = "Untagged")
	{
		var box = Add<BoxCollider>(tag);
		box.transform.position = new Vector3(x, y, 0f);
		return box;
	}

	protected static object Field(object o, string name) =>
		o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

	protected static void Tap(float x, float y)
	{
		Host.Press(x, y);
		Host.Step();
		Host.Release();
		Host.Step();
	}
}
