/*
 * When a Player-tagged collider enters, sets tiempotrampa on the linked Timelap_C2.
 */
using System;
using UnityEngine;

[Serializable]
public class tiempotrampaC2 : MonoBehaviour
{
	public Timelap_C2 Timelap_C2;

	public virtual void OnTriggerEnter(Collider coche)
	{
		if (coche.transform.tag == "Player")
		{
			Timelap_C2.tiempotrampa = true;
		}
	}

	public virtual void Main()
	{
	}
}
