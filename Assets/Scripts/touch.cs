/*
 * Lets a tapped object act as a chapter selector for the leaderboard scene. Update casts a ray
 * from the main camera on each mouse press and calls Selected only when the hit is this object.
 * Selected stores texto in ScreenManager.config.select and loads leaderboardscene, which reads
 * that value in Start; values outside 1 to 7 do nothing. TapSelect writes a chapter title into
 * this object's TextMesh.
 */
using UnityEngine;

public class touch : MonoBehaviour {
	/// <summary>
	/// Chapter number, 1 to 7, that picks both the title in TapSelect and the leaderboard in
	/// Selected.
	/// </summary>
	public int texto;
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)) {
				if(hit.transform == transform) Selected();
			}
		}
	}
	void TapSelect () {
		switch (this.texto) {
			case 1 : 
				TextMesh t = GetComponent<TextMesh>();
				t.text = "Capitulo 1 - Perdedor";
			break;
			case 2 : 
				 // All switch sections share one scope, so the t declared in case 1 is reused here
				 // without a type.
				 t = GetComponent<TextMesh>();
				t.text = "Capitulo 2 - Trem de Ferro";
			break;
			case 3 : 
				t = GetComponent<TextMesh>();
				t.text = "Capitulo 3 - Aeroporto";
			break;
			case 4 : 
				t = GetComponent<TextMesh>();
				t.text = "Capitulo 4 - Má noite";
			break;
			case 5 : 
				t = GetComponent<TextMesh>();
				t.text = "Capitulo 5 - Ilha";
			break;
			case 6 : 
				t = GetComponent<TextMesh>();
				t.text = "Capitulo 6 - Cemitério";
			break;
			case 7 : 
				t = GetComponent<TextMesh>();
				t.text = "Capitulo 7 - Ultima Cidade";
			break;
			default : 
				t = GetComponent<TextMesh>();
				t.text = "Perdedor";
			break;
		}
	}
	public void Selected () {
		switch (this.texto) {
			case 1 : 
				ScreenManager.config.select = 1;
				Application.LoadLevel("leaderboardscene");
			break;
			case 2 : 
				ScreenManager.config.select = 2;
				Application.LoadLevel("leaderboardscene");
			break;
			case 3 : 
				ScreenManager.config.select = 3;
				Application.LoadLevel("leaderboardscene");
			break;
			case 4 : 
				ScreenManager.config.select = 4;
				Application.LoadLevel("leaderboardscene");
			break;
			case 5 : 
				ScreenManager.config.select = 5;
				Application.LoadLevel("leaderboardscene");
			break;
			case 6 : 
				ScreenManager.config.select = 6;
				Application.LoadLevel("leaderboardscene");
			break;
			case 7 : 
				ScreenManager.config.select = 7;
				Application.LoadLevel("leaderboardscene");
			break;
		}
	}
}
