// Stand-in for Unity's Game Center platform, a sign-in service that is not here: it only reports
// which leaderboard was asked for.
namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope { AllTime }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope) => Host.Log("leaderboard: " + leaderboardID);
	}
}
