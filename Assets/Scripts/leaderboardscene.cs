/*
 * Opens the Game Center leaderboard UI as soon as this scene starts, picking one of seven boards
 * from the shared ScreenManager.config.select value. Start sends values 1 to 7 to one helper each,
 * and any other value falls back to the first board. Each helper passes its own board identifier
 * with an all-time scope.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class leaderboardscene : MonoBehaviour {
	bool isgamecenter = false;
	string myalias = "";
	int mypos = 0;
	void Start () {
		// touch.Selected sets this value just before it loads this scene.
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
		GameCenterPlatform.ShowLeaderboardUI("c1", TimeScope.AllTime);
	}
	void RailRoad () {
		GameCenterPlatform.ShowLeaderboardUI("c2", TimeScope.AllTime);
	}
	void Airport () {
		GameCenterPlatform.ShowLeaderboardUI("c3", TimeScope.AllTime);
	}
	void BadNight () {
		GameCenterPlatform.ShowLeaderboardUI("c4", TimeScope.AllTime);
	}
	void TheIsland () {
		GameCenterPlatform.ShowLeaderboardUI("c5", TimeScope.AllTime);
	}
	void Cemetery () {
		GameCenterPlatform.ShowLeaderboardUI("c6", TimeScope.AllTime);
	}
	void LastCity () {
		GameCenterPlatform.ShowLeaderboardUI("c7", TimeScope.AllTime);
	}
}
