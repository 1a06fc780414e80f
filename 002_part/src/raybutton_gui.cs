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
	
	void Start() {
		sprite = GetComponent<UIActionBtn>();
	}
	
	IEnumerator WaitAndInvokeMessage()
	{
		// Waits a fixed 0.05 seconds, not the delay field, so the release animation shows before
		// the message is sent.
		yield return new WaitForSeconds(.05f);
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
				}
			}
		}
		// Runs on any release, even one that began off this button, so the message is sent on
		// every mouse up.
		if(Input.GetMouseButtonUp(0)) {
			sprite.setAction("Idle");
			IEnumerator coroutine = WaitAndInvokeMessage();
			StartCoroutine(coroutine);
			
		}
	}
	
	
}
