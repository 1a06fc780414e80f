/*
 * Keeps a private count that contar raises by one and cero sets back to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class testbuton : MonoBehaviour
{
	private int contador;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void contar()
	{
		contador++;
	}

	public virtual void cero()
	{
		contador = 0;
	}

	public virtual void Main()
	{
	}
}
