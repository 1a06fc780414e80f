/*
 * Times a two-lap race against rivals at one finish-line trigger and passes the result on to the
 * podium scene. Update adds frame time to TimeLap while the static estado is 1. OnTriggerEnter
 * counts rival crossings in LapNumIA and player crossings in the static LapNum. The player's first
 * crossing banks the lap, and the second saves the summed time under the "recordtime" player
 * preference. That second crossing also starts FinishRoutine or LoseRoutine, which show a result
 * object, leave LapNum below 2 for a win or at 2 for a loss, and load the podium after a
 * countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class Timelap_C1 : MonoBehaviour
{
	/// <summary>
	/// FinishRoutine switches this on.
	/// </summary>
	public GameObject guiCompleted;

	/// <summary>
	/// LoseRoutine switches this on.
	/// </summary>
	public GameObject guiLoser;

	public float TimeLap;

	public float TotalTimeLap;

	/// <summary>
	/// Static, so it outlives this scene and carries the result into the podium scene, where
	/// finishscript reads it: below 2 is a win, 2 is a loss.
	/// </summary>
	public static int LapNum;

	/// <summary>
	/// Every crossing by a collider not tagged Player adds one, so two rivals crossing once each
	/// also reach 2.
	/// </summary>
	public int LapNumIA;

	/// <summary>
	/// Static: 1 while the lap timer runs, 2 once FinishRoutine stops it.
	/// </summary>
	public static int estado;

	/// <summary>
	/// Seconds left before nextlevel; both routines count it down from 6.
	/// </summary>
	private float nextscene;

	/// <summary>
	/// The routines only test this inspector field for null; inside OnTriggerEnter the parameter of
	/// the same name hides it.
	/// </summary>
	public Collider coche;

	/// <summary>
	/// The tiempotrampa trigger sets this to true when the player passes through it.
	/// </summary>
	public bool tiempotrampa;

	private float recordtime;

	public GameObject guicamera;

	private string stringrecord;

	public virtual void Start()
	{
		// Statics keep their values across scene loads, so both are reset here for a fresh race.
		Timelap_C1.estado = 1;
		Timelap_C1.LapNum = 0;
		StartCoroutine(new ReverseRoutine().GetEnumerator());
	}

	public virtual void Awake()
	{
	}

	public virtual void Update()
	{
		if (Timelap_C1.estado == 1)
		{
			TimeLap += Time.deltaTime;
		}
	}

	/// <summary>
	/// The finish line: a rival adds to LapNumIA; the player's first lap goes into TotalTimeLap,
	/// and the second ends the race, lost where the rival already has its two laps.
	/// </summary>
	public virtual void OnTriggerEnter(Collider coche)
	{
		if (coche.transform.tag != "Player")
		{
			LapNumIA++;
			return;
		}
		Timelap_C1.LapNum++;
		if (Timelap_C1.LapNum == 1)
		{
			// Example: a first crossing at TimeLap 40 stores 40 here and restarts the lap from 0.
			TotalTimeLap = TimeLap;
			TimeLap = 0f;
		}
		else if (Timelap_C1.LapNum == 2)
		{
			// With a 35 s second lap this is 40 + 35 = 75. It is saved before the outcome is
			// known, so a lost race saves its time too.
			recordtime = TotalTimeLap + TimeLap;
			PlayerPrefs.SetFloat("recordtime", recordtime);
			// The rival count is checked only at the player's second crossing: two rival crossings
			// by then mean a loss.
			if (LapNumIA >= 2)
			{
				// Here coche is the collider that just entered, which LoseRoutine brakes.
				StartCoroutine(new LoseRoutine(coche, this).GetEnumerator());
			}
			else
			{
				StartCoroutine(new FinishRoutine(this).GetEnumerator());
			}
		}
	}

	public virtual void nextlevel()
	{
		Application.LoadLevel("podium_lvl1");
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
		internal Timelap_C1 owner;

		public FinishRoutine(Timelap_C1 self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			// Adds the second lap into TotalTimeLap only when the inspector's coche is set;
			// recordtime has already been saved without it.
			if (owner.coche != null)
			{
				owner.TotalTimeLap += owner.TimeLap;
			}
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Sounds/comon/postdash"), Camera.main.gameObject.transform.position, 1f);
			owner.enviarFlurry("c1");
			owner.guiCompleted.active = true;
			// Stops Update's timer.
			Timelap_C1.estado = 2;
			// LapNumIA was below 2 when this path was chosen, so the podium reads a win.
			Timelap_C1.LapNum = owner.LapNumIA;
			owner.nextscene = 6f;
			// Counts down by smoothed frame time, yielding once per frame, for about six seconds.
			while (owner.nextscene > 0f)
			{
				owner.nextscene -= Time.smoothDeltaTime;
				yield return null;
			}
			owner.nextlevel();
		}
	}

	[Serializable]
	internal sealed class LoseRoutine : GenericGenerator<WaitForSeconds>
	{
		internal Collider car;

		internal Timelap_C1 owner;

		public LoseRoutine(Collider coche, Timelap_C1 self_)
		{
			car = coche;
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			// A collider without PlayerCar_Script_ModesInclude ends the routine here, so no loser
			// object appears and no scene loads.
			if (car.gameObject.GetComponent<PlayerCar_Script_ModesInclude>() == null)
			{
				yield break;
			}
			if (owner.coche != null)
			{
				// Heavy brake torque stops the car that crossed.
				car.gameObject.GetComponent<PlayerCar_Script_ModesInclude>().brakeTorque = 5000f;
				owner.TotalTimeLap += owner.TimeLap;
			}
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Sounds/comon/postdash"), Camera.main.gameObject.transform.position, 1f);
			owner.enviarFlurry("c1");
			owner.guiLoser.active = true;
			// 2 marks the loss for finishscript.
			Timelap_C1.LapNum = 2;
			owner.nextscene = 6f;
			while (owner.nextscene > 0f)
			{
				owner.nextscene -= Time.smoothDeltaTime;
				yield return null;
			}
			owner.nextlevel();
		}
	}

	[Serializable]
	internal sealed class ReverseRoutine : GenericGenerator<WaitForSeconds>
	{
		public ReverseRoutine()
		{
		}

		/// <summary>
		/// Sets the Player object's "Vuelta" animation speed to -1 so CrossFade plays it backwards,
		/// then waits for its length; nothing follows the wait. Each line looks the Player object
		/// up again by tag.
		/// </summary>
		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			GameObject.FindWithTag("Player").animation["Vuelta"].speed = -1f;
			GameObject.FindWithTag("Player").animation.CrossFade("Vuelta");
			yield return new WaitForSeconds(GameObject.FindWithTag("Player").animation["Vuelta"].length);
		}
	}
}
