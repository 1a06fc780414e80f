/*
 * Calls Reset on the inspector's player script when a Player-tagged collider carrying
 * PlayerCar_Script_ModesInclude enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class aguacollider : MonoBehaviour
{
	public PlayerCar_Script_ModesInclude playerCar_Script;

	public virtual void OnTriggerEnter(Collider coche)
	{
		if (coche.transform.tag == "Player" && (bool)coche.gameObject.GetComponent(typeof(PlayerCar_Script_ModesInclude)))
		{
			playerCar_Script.Reset();
		}
	}

	public virtual void Main()
	{
	}
}
