using System;
using UnityEngine;

[Serializable]
public class CarStyle_Script : MonoBehaviour
{
	/// <summary>
	/// The slip from which a wheel skids and smokes (WheelAlignment_Script reads it).
	/// </summary>
	public static float gradoskid;
}
