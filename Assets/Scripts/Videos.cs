/*
 * Plays one movie full screen on a handheld device over black, scaled to fill while keeping its
 * aspect, and any input cancels it.
 */
using System;
using UnityEngine;

[Serializable]
public class Videos : MonoBehaviour
{
	public virtual void airportvideo()
	{
		Handheld.PlayFullScreenMovie("videos/aeropuerto.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
	}

	public virtual void Main()
	{
	}
}
