/*
 * Shows frames per second in a GUI label. Update counts frames and, once updateInterval real
 * seconds have passed, divides the count by the elapsed real time and starts a new interval.
 */
using System;
using UnityEngine;

[Serializable]
public class fps : MonoBehaviour
{
	public float updateInterval;

	private double lastInterval;

	private int frames;

	private float framesPerSecond;

	public virtual void Start()
	{
		// Turns vSync off so the display refresh does not cap the rate.
		QualitySettings.vSyncCount = 0;
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(0f, 50f, 100f, 100f), "FPS:" + framesPerSecond);
	}

	public virtual void Update()
	{
		++frames;
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		if (realtimeSinceStartup > lastInterval + updateInterval)
		{
			// Example: 45 frames over 0.5 s gives 90.
			framesPerSecond = (float)(frames / (realtimeSinceStartup - lastInterval));
			frames = 0;
			lastInterval = realtimeSinceStartup;
		}
	}

	public virtual void Main()
	{
	}
}
