/*
 * Times a two-lap race at one finish trigger, with an instance estado and one TimeLap that runs
 * from Start without a reset between laps. Update adds frame time while estado is 1. Rival
 * crossings add to LapNumIA. The player's second crossing saves TimeLap under "recordtime" and
 * starts FinishRoutine or LoseRoutine. Either routine writes the result into the static
 * Timelap_C1.LapNum, which finishscript reads, and loads podium_lvl2 after four seconds of game
 * time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Timelap_C2 : MonoBehaviour
{
	public float TimeLap;

	/// <summary>
	/// Static and reset in Start; it only counts player crossings, because the result goes into
	/// Timelap_C1.LapNum instead.
	/// </summary>
	public static int LapNum;

	/// <summary>
	/// Any crossing by a collider not tagged Player adds one.
	/// </summary>
	public int LapNumIA;

	/// <summary>
	/// Instance field: 1 while timing, 2 after FinishRoutine.
	/// </summary>
	public int estado;

	private float nextscene;

	public Collider coche;

	private float recordtime;

	/// <summary>
	/// The tiempotrampaC2 trigger sets this to true.
	/// </summary>
	public bool tiempotrampa;

	public GameObject guicamera;

	private string stringrecord;

	public virtual void Start()
	{
		estado = 1;
		Timelap_C2.LapNum = 0;
		StartCoroutine(new ReverseRoutine(this).GetEnumerator());
	}

	public virtual void Awake()
	{
	}

	public virtual void Update()
	{
		if (estado == 1)
		{
			TimeLap += Time.deltaTime;
		}
	}

	/// <summary>
	/// The finish line: a rival adds to LapNumIA; the player's second lap ends the race, whose time
	/// is TimeLap, lost where the rival already has its two laps.
	/// </summary>
	public virtual void OnTriggerEnter(Collider coche)
	{
		if (coche.transform.tag != "Player")
		{
			LapNumIA++;
			return;
		}
		Timelap_C2.LapNum++;
		// The first crossing is only counted. Because TimeLap was never reset, at the second
		// crossing it holds the whole race time.
		if (Timelap_C2.LapNum == 2)
		{
			// Example: laps of 38 s and 41 s leave TimeLap at 79, which is saved here.
			recordtime = TimeLap;
			PlayerPrefs.SetFloat("recordtime", recordtime);
			// Two rival crossings before the player's second one mean a loss.
			if (LapNumIA >= 2)
			{
				StartCoroutine(new LoseRoutine(coche, this).GetEnumerator());
			}
			else
			{
				StartCoroutine(new FinishRoutine(this).GetEnumerator());
			}
		}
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
		internal Timelap_C2 owner;

		public FinishRoutine(Timelap_C2 self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Sounds/comon/postdash"), Camera.main.gameObject.transform.position, 1f);
			owner.enviarFlurry("c2");
			// Stops Update's timer.
			owner.estado = 2;
			// Writes Timelap_C1's static, not this class's LapNum; the value is below 2 because
			// LapNumIA was below 2 when this routine started.
			Timelap_C1.LapNum = owner.LapNumIA;
			yield return new WaitForSeconds(4f);
			Application.LoadLevel("podium_lvl2");
		}
	}

	[Serializable]
	internal sealed class LoseRoutine : GenericGenerator<WaitForSeconds>
	{
		internal Collider car;

		internal Timelap_C2 owner;

		public LoseRoutine(Collider coche, Timelap_C2 self_)
		{
			car = coche;
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			// A collider without PlayerCar_Script_ModesInclude ends the routine here, so no sound
			// plays and no scene loads.
			if (car.gameObject.GetComponent<PlayerCar_Script_ModesInclude>() == null)
			{
				yield break;
			}
			if (owner.coche != null)
			{
				// Brakes the car that crossed, only when the inspector's coche is set.
				car.gameObject.GetComponent<PlayerCar_Script_ModesInclude>().brakeTorque = 5000f;
			}
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Sounds/comon/postdash"), Camera.main.gameObject.transform.position, 1f);
			owner.enviarFlurry("c2");
			// 2 in the shared counter marks the loss for finishscript.
			Timelap_C1.LapNum = 2;
			yield return new WaitForSeconds(4f);
			Application.LoadLevel("podium_lvl2");
		}
	}

	[Serializable]
	internal sealed class ReverseRoutine : GenericGenerator<WaitForSeconds>
	{
		internal Timelap_C2 owner;

		public ReverseRoutine(Timelap_C2 self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			// Sets "Vuelta" to speed -1 so CrossFade plays it backwards on the Player object, then
			// waits for its length.
			GameObject.FindWithTag("Player").animation["Vuelta"].speed = -1f;
			GameObject.FindWithTag("Player").animation.CrossFade("Vuelta");
			yield return new WaitForSeconds(GameObject.FindWithTag("Player").animation["Vuelta"].length);
		}
	}

	[Serializable]
	internal sealed class ReverseAgainRoutine : GenericGenerator<WaitForSeconds>
	{
		internal Timelap_C2 owner;

		public ReverseAgainRoutine(Timelap_C2 self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			// Same steps as ReverseRoutine: "Vuelta" plays backwards and the routine waits for its
			// length.
			GameObject.FindWithTag("Player").animation["Vuelta"].speed = -1f;
			GameObject.FindWithTag("Player").animation.CrossFade("Vuelta");
			yield return new WaitForSeconds(GameObject.FindWithTag("Player").animation["Vuelta"].length);
		}
	}
}
