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

	public static bool iswin;

	private string levelname;

	public virtual void Awake()
	{
	}

	public virtual void selectlevel()
	{
	}

	public virtual void btnmenu()
	{
	}

	public virtual void btnlevel()
	{
	}

	public virtual void btnretry()
	{
	}

	public virtual void asignamedallas(float tiempo_, float gold1_, float gold2_, float gold3_)
	{
	}

	public virtual void asignatotalesmedallas()
	{
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// Staggers the finish screen: the loser object appears after 2 s, then after another 0.5 s the
	/// buttons show and the phone vibrates.
	/// </summary>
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
			// The async load is started and not awaited; the routine ends at once.
			Application.LoadLevelAsync(levelToLoad);
			yield break;
		}
	}
}
