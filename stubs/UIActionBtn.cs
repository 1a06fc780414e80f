// Stand-in for the sprite-button kit's UIActionBtn, the button sprite that raybutton_gui drives:
// setAction switches it to the named action, and action keeps which one shows.
using UnityEngine;

public class UIActionBtn : MonoBehaviour
{
	public string action;

	public void setAction(string name) => action = name;
}
