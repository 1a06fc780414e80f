using UnityEngine;
using System.Collections;

public class raybutton_gui : MonoBehaviour {
	
	

	private UIActionBtn sprite;
	public Camera viewCamera;
	private int buttonDownSpriteId;
	private int buttonUpSpriteId;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string messageName;
	public float delay;
	private bool pressed;
	
	void Start() {
		sprite = GetComponent<UIActionBtn>();
	}
	
	IEnumerator WaitAndInvokeMessage()
	{
		// Waits delay seconds, so the release animation shows before the message is sent.
		yield return new WaitForSeconds(delay);
		scriptWithMethodToInvoke.SendMessage(messageName);
	}
	
	void Update() {
		if(Input.GetMouseButtonDown(0)) {
			Ray ray = viewCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)) {
				// Only a ray whose first hit is this object counts; a collider in front blocks the
				// press.
				if(hit.transform == transform) {
					sprite.setAction(messageName);
					pressed = true;
				}
			}
		}
		// Only the release of a press that began on this button sends the message.
		if(Input.GetMouseButtonUp(0) && pressed) {
			pressed = false;
			sprite.setAction("Idle");
			StartCoroutine(WaitAndInvokeMessage());
			
		}
	}
	
	
}
