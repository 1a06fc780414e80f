/*
 * Runs the same two-lap timing as Timelap_C1 but has no loss path. The player's first crossing
 * banks TimeLap into TotalTimeLap and restarts it. The second starts FinishRoutine, which adds the
 * second lap, shows guiCompleted, stops the timer and loads select_level3 after four seconds.
 * Rival crossings only feed LapNumIA, which FinishRoutine copies into Timelap_C1.LapNum. No time
 * is saved to player preferences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Timelap_tutorial : MonoBehaviour
{
	public GameObject guiCompleted;

	public GameObject guiLoser;

	public float TimeLap;

	public float TotalTimeLap;

	/// <summary>
	/// Static, so Start resets it for each run of the scene.
	/// </summary>
	public static int LapNum;

	public int LapNumIA;

	/// <summary>
	/// Private; only the nested FinishRoutine sets it to 2.
	/// </summary>
	private int estado;

	private float nextscene;

	public Collider coche;

	public bool tiempotrampa;

	private float recordtime;

	public virtual void Start()
	{
		estado = 1;
		Timelap_tutorial.LapNum = 0;
		StartCoroutine(new ReverseRoutine().GetEnumerator());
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

	public virtual void OnTriggerEnter(Collider coche)
	{
		if (coche.transform.tag != "Player")
		{
			LapNumIA++;
			return;
		}
		Timelap_tutorial.LapNum++;
		if (Timelap_tutorial.LapNum == 1)
		{
			// Example: a first crossing at 30 s stores 30 and restarts the lap from 0.
			TotalTimeLap = TimeLap;
			TimeLap = 0f;
		}
		else if (Timelap_tutorial.LapNum == 2)
		{
			// There is no rival check here: the race always ends as completed, however many laps
			// rivals have made.
			StartCoroutine(new FinishRoutine(this).GetEnumerator());
		}
	}

	public virtual void Main()
	{
	}

	[Serializable]
	internal sealed class FinishRoutine : GenericGenerator<WaitForSeconds>
	{
		internal Timelap_tutorial owner;

		public FinishRoutine(Timelap_tutorial self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			if (owner.coche != null)
			{
				owner.TotalTimeLap += owner.TimeLap;
			}
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Sounds/comon/postdash"), Camera.main.gameObject.transform.position, 1f);
			owner.guiCompleted.active = true;
			owner.estado = 2;
			// On this path LapNumIA is not limited, so the shared counter can reach 2 or more.
			Timelap_C1.LapNum = owner.LapNumIA;
			yield return new WaitForSeconds(4f);
			Application.LoadLevel("select_level3");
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
