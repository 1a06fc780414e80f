/*
 * Logs the inspector's achieve text to the console when a Player-tagged collider enters this
 * trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class trigger_achievement : MonoBehaviour
{
	public string achieve;

	public float puntuacion;

	public virtual void OnTriggerEnter(Collider carCollider)
	{
		if (carCollider.gameObject.tag == "Player")
		{
			Debug.Log(achieve);
		}
	}

	public virtual void Main()
	{
	}
}
