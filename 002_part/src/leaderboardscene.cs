using UnityEngine;

public class leaderboardscene : MonoBehaviour {
	bool isgamecenter = false;
	string myalias = "";
	int mypos = 0;
	void Start () {
		// Reads the chapter stored by touch.Selected before this scene loaded; values outside 1 to
		// 7 fall back to the first chapter.
		switch (ScreenManager.config.select) {
		case 1 :
			this.LoserCup();
			break;
		case 2 :
			this.RailRoad();
			break;
		case 3 :
			this.Airport();
			break;
		case 4 :
			this.BadNight();
			break;
		case 5 :
			this.TheIsland();
			break;
		case 6 :
			this.Cemetery();
			break;
		case 7 :
			this.LastCity();
			break;
		default :
			this.LoserCup();
			break;
		}
	}
	void LoserCup () {
	}
	void RailRoad () {
	}
	void Airport () {
	}
	void BadNight () {
	}
	void TheIsland () {
	}
	void Cemetery () {
	}
	void LastCity () {
	}
}
