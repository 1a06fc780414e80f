/*
 * Destroys its game object tiempo seconds after Start. Because Start returns an IEnumerator, Unity
 * runs the returned routine as a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class delete5seconds : MonoBehaviour
{
	public float tiempo;

	public virtual IEnumerator Start()
	{
		return new DestroyRoutine(this).GetEnumerator();
	}

	public virtual void Main()
	{
	}

	[Serializable]
	internal sealed class DestroyRoutine : GenericGenerator<WaitForSeconds>
	{
		internal delete5seconds owner;

		public DestroyRoutine(delete5seconds self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			yield return new WaitForSeconds(owner.tiempo);
			GameObject.Destroy(owner.gameObject);
		}
	}
}
