/*
 * Acts as the finish line for the Timelap_C3 race. When the player enters, it stops the race
 * through the static Timelap_C3.estado and saves Timelap_C3.TimeLap under "recordtime".
 * FinishRoutine then adds that time to the linked Timelap_C3's TotalTimeLap, plays a sound and
 * loads podium_lvl3 three seconds later. It leaves Timelap_C1.LapNum unchanged, so the podium
 * shows a win unless Timelap_C3's LoseRoutine has already set it to 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Timelap_C3_Meta : MonoBehaviour
{
	public Collider coche;

	/// <summary>
	/// Inspector link; FinishRoutine checks it before use.
	/// </summary>
	public Timelap_C3 TimeLap_C3;

	public GameObject guicamera;

	private float recordtime;

	public bool tiempotrampa;

	public virtual void OnTriggerEnter(Collider coche)
	{
		if (coche.transform.tag == "Player")
		{
			// Stops Timelap_C3's timer, and keeps rival exits from starting LoseRoutine from here
			// on.
			Timelap_C3.estado = 2;
			recordtime = Timelap_C3.TimeLap;
			PlayerPrefs.SetFloat("recordtime", recordtime);
			StartCoroutine(new FinishRoutine(this).GetEnumerator());
		}
	}

	public virtual void nextlevel()
	{
		Application.LoadLevel("podium_lvl3");
	}

	public virtual void enviarGameCenter(float actualrecordtime)
	{
	}

	public virtual void enviarFlurry(string texto)
	{
	}

	public virtual void Main()
	{
	}

	[Serializable]
	internal sealed class FinishRoutine : GenericGenerator<WaitForSeconds>
	{
		internal Timelap_C3_Meta owner;

		public FinishRoutine(Timelap_C3_Meta self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			if (owner.coche != null)
			{
				// Unity's bool conversion is false for a null or destroyed object.
				if (owner.TimeLap_C3)
				{
					owner.TimeLap_C3.TotalTimeLap += Timelap_C3.TimeLap;
				}
			}
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Sounds/comon/postdash"), Camera.main.gameObject.transform.position, 1f);
			owner.enviarFlurry("c3");
			yield return new WaitForSeconds(3f);
			owner.nextlevel();
		}
	}
}
