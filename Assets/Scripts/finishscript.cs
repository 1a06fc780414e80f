/*
 * Runs the podium scene. Awake derives the race name from the scene name, decides the win from the
 * shared Timelap_C1.LapNum, reads the saved "recordtime", and shows at most one medal against that
 * race's medal times. ShowButtonsRoutine then reveals the loser object after a loss, followed by
 * the three buttons with a vibration. The button handlers load the menu or level select, or retry
 * the race, asynchronously.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class finishscript : MonoBehaviour
{
	private float tiempo;

	private float recordtime;

	private float gold1;

	private float gold2;

	private float gold3;

	private int nombre;

	public GameObject medalla1;

	public GameObject medalla2;

	public GameObject medalla3;

	public GameObject camara;

	public GameObject btn_main;

	public GameObject btn_level;

	public GameObject btn_retry;

	public GameObject loserobject;

	/// <summary>
	/// Static; written in Awake from the shared lap counter.
	/// </summary>
	public static bool iswin;

	/// <summary>
	/// For example "lvl2" in podium_lvl2; btnretry loads this name.
	/// </summary>
	private string levelname;

	public virtual void Awake()
	{
		// The podium follows the race it is named after: podium_lvl1 follows lvl1.
		levelname = Application.loadedLevelName.Replace("podium_", "");
		// The race scripts leave 2 in the shared LapNum after a loss.
		finishscript.iswin = Timelap_C1.LapNum < 2;
		// GetFloat returns 0 when the key is missing, and 0 earns the first medal.
		recordtime = PlayerPrefs.GetFloat("recordtime");
		asignatotalesmedallas();
		StartCoroutine(new ShowButtonsRoutine(this).GetEnumerator());
	}

	public virtual void selectlevel()
	{
		StartCoroutine(new LoadLevelRoutine("select_level3").GetEnumerator());
	}

	public virtual void btnmenu()
	{
		StartCoroutine(new LoadLevelRoutine("menu").GetEnumerator());
	}

	public virtual void btnlevel()
	{
		selectlevel();
	}

	public virtual void btnretry()
	{
		StartCoroutine(new LoadLevelRoutine(levelname).GetEnumerator());
	}

	/// <summary>
	/// Shows the one medal that the time earns against the three medal times; none where slower.
	/// </summary>
	public virtual void asignamedallas(float tiempo_, float gold1_, float gold2_, float gold3_)
	{
		tiempo = tiempo_;
		gold1 = gold1_;
		gold2 = gold2_;
		gold3 = gold3_;
		// Example: lvl2 with 80 s is not within 70 but is within 85, so it shows medalla2. Medals
		// depend only on time, win or loss.
		if (tiempo <= gold1)
		{
			medalla1.active = true;
		}
		else if (tiempo <= gold2)
		{
			medalla2.active = true;
		}
		else if (tiempo <= gold3)
		{
			medalla3.active = true;
		}
	}

	/// <summary>
	/// The medal times of this podium's race, in seconds.
	/// </summary>
	public virtual void asignatotalesmedallas()
	{
		// Any other level name shows no medal.
		if (levelname == "lvl1")
		{
			asignamedallas(recordtime, 60f, 75f, 90f);
		}
		else if (levelname == "lvl2")
		{
			asignamedallas(recordtime, 70f, 85f, 100f);
		}
		else if (levelname == "lvl3")
		{
			asignamedallas(recordtime, 80f, 95f, 110f);
		}
	}

	public virtual void Main()
	{
	}

	[Serializable]
	internal sealed class ShowButtonsRoutine : GenericGenerator<WaitForSeconds>
	{
		internal finishscript owner;

		public ShowButtonsRoutine(finishscript self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			// The loser object appears after two seconds and the buttons half a second later.
			yield return new WaitForSeconds(2f);
			if (!finishscript.iswin)
			{
				owner.loserobject.active = true;
			}
			yield return new WaitForSeconds(0.5f);
			owner.btn_main.active = true;
			owner.btn_level.active = true;
			owner.btn_retry.active = true;
			Handheld.Vibrate();
		}
	}

	[Serializable]
	internal sealed class LoadLevelRoutine : GenericGenerator<WaitForSeconds>
	{
		internal string levelToLoad;

		public LoadLevelRoutine(string nivel)
		{
			levelToLoad = nivel;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			// The async load is started and not waited on, so the routine ends at once.
			Application.LoadLevelAsync(levelToLoad);
			yield break;
		}
	}
}
