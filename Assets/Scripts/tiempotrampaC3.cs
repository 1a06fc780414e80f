/*
 * When a Player-tagged collider enters, sets tiempotrampa on the linked Timelap_C3_Meta.
 */
using System;
using UnityEngine;

[Serializable]
public class tiempotrampaC3 : MonoBehaviour
{
	public Timelap_C3_Meta Timelap_C3_Meta;

	public virtual void OnTriggerEnter(Collider coche)
	{
		if (coche.transform.tag == "Player")
		{
			Timelap_C3_Meta.tiempotrampa = true;
		}
	}

	public virtual void Main()
	{
	}
}
