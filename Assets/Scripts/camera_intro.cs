/*
 * cameraoff plays the object's default animation; OnGUI sets the GUI depth to 0 on every GUI pass.
 */
using System;
using UnityEngine;

[Serializable]
public class camera_intro : MonoBehaviour
{
	public Texture TexturaMap;

	public virtual void cameraoff()
	{
		gameObject.animation.Play();
	}

	public virtual void OnGUI()
	{
		GUI.depth = 0;
	}

	public virtual void Main()
	{
	}
}
