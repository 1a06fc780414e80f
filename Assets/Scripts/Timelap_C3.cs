/*
 * Times a race whose finish line is a separate Timelap_C3_Meta trigger, and marks a loss when a
 * rival gets out of this trigger first. Start resets the static estado and TimeLap and clears the
 * shared Timelap_C1.LapNum. Update counts TimeLap while estado is 1. A non-player collider leaving
 * this trigger while estado is 1 starts LoseRoutine, which sets Timelap_C1.LapNum to 2 three
 * seconds later. When the player reaches Timelap_C3_Meta, it sets estado to 2, which stops both
 * the timer and any further losses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Timelap_C3 : MonoBehaviour
{
	/// <summary>
	/// Static, so Timelap_C3_Meta reads it without a reference; it is reset in Start because
	/// statics outlive scene loads.
	/// </summary>
	public static float TimeLap;

	/// <summary>
	/// Only Timelap_C3_Meta's FinishRoutine adds to this.
	/// </summary>
	public float TotalTimeLap;

	public static int LapNum;

	/// <summary>
	/// 1 while running; Timelap_C3_Meta sets it to 2 at the finish.
	/// </summary>
	public static int estado;

	private float nextscene;

	public Collider coche;

	private float recordtime;

	private string stringrecord;

	public virtual void Start()
	{
		Timelap_C3.estado = 1;
		Timelap_C3.TimeLap = 0f;
		// Clears the shared result counter that finishscript reads, so a loss from an earlier race
		// does not carry over.
		Timelap_C1.LapNum = 0;
		StartCoroutine(new ReverseRoutine().GetEnumerator());
	}

	public virtual void Awake()
	{
	}

	public virtual void Update()
	{
		if (Timelap_C3.estado == 1)
		{
			Timelap_C3.TimeLap += Time.deltaTime;
		}
	}

	/// <summary>
	/// A rival leaving this trigger while the race runs got there first: LoseRoutine marks the loss.
	/// </summary>
	public virtual void OnTriggerExit(Collider coche)
	{
		// Each qualifying exit starts its own LoseRoutine; once estado is 2, exits no longer
		// count.
		if (coche.transform.tag != "Player" && Timelap_C3.estado == 1)
		{
			StartCoroutine(new LoseRoutine(this).GetEnumerator());
		}
	}

	public virtual void Main()
	{
	}

	[Serializable]
	internal sealed class LoseRoutine : GenericGenerator<WaitForSeconds>
	{
		internal Timelap_C3 owner;

		public LoseRoutine(Timelap_C3 self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			// Plays two sounds two seconds apart, then one second later marks the loss in the
			// shared counter. It loads no scene; Timelap_C3_Meta does that.
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Sounds/comon/postdash"), Camera.main.gameObject.transform.position, 1f);
			yield return new WaitForSeconds(2f);
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Sounds/comon/skid1"), Camera.main.gameObject.transform.position, 1f);
			yield return new WaitForSeconds(1f);
			Timelap_C1.LapNum = 2;
		}
	}

	[Serializable]
	internal sealed class ReverseRoutine : GenericGenerator<WaitForSeconds>
	{
		public ReverseRoutine()
		{
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			GameObject.FindWithTag("Player").animation["Vuelta"].speed = -1f;
			GameObject.FindWithTag("Player").animation.CrossFade("Vuelta");
			yield return new WaitForSeconds(GameObject.FindWithTag("Player").animation["Vuelta"].length);
		}
	}
}
