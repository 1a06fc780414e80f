/*
 * Shows one tip texture on this object's GUITexture. On the first press of the primary mouse
 * button or a touch, it fades the tip out with the "out" animation and destroys the object three
 * seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class camera_tips : MonoBehaviour
{
	public Texture[] TexturaMap;

	private GUITexture mytextura;

	private bool justpress;

	private int aleatorio;

	/// <summary>
	/// Shows one tip, picked at random.
	/// </summary>
	public virtual void Start()
	{
		mytextura = GetComponent<GUITexture>();
		// The integer Range excludes its maximum, so the index falls between 0 and Length - 1.
		aleatorio = UnityEngine.Random.Range(0, TexturaMap.Length);
		mytextura.texture = TexturaMap[aleatorio];
	}

	/// <summary>
	/// The first tap hides the tip.
	/// </summary>
	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0) && !justpress)
		{
			// Latches, so any later press does nothing.
			justpress = true;
			StartCoroutine(new HideRoutine(this).GetEnumerator());
		}
	}

	public virtual void cameraoff()
	{
		gameObject.animation.Play();
	}

	public virtual void OnGUI()
	{
		GUI.depth = 0;
	}

	public virtual void Main()
	{
	}

	[Serializable]
	internal sealed class HideRoutine : GenericGenerator<WaitForSeconds>
	{
		internal camera_tips owner;

		public HideRoutine(camera_tips self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			owner.gameObject.animation.CrossFade("out");
			// The three-second delay leaves time for "out" to play before the object goes.
			GameObject.Destroy(owner.gameObject, 3f);
			yield break;
		}
	}
}
