/*
 * When a Player-tagged collider enters, sets tiempotrampa on the linked Timelap_C1.
 */
using System;
using UnityEngine;

[Serializable]
public class tiempotrampa : MonoBehaviour
{
	public Timelap_C1 Timelap_C1;

	public virtual void OnTriggerEnter(Collider coche)
	{
		if (coche.transform.tag == "Player")
		{
			Timelap_C1.tiempotrampa = true;
		}
	}

	public virtual void Main()
	{
	}
}
