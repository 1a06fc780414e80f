/*
 * Defines a component whose Start method does nothing when the scene starts.
 */
using UnityEngine;

public class TextureScreen : MonoBehaviour {
	void Start () {
    }
}
