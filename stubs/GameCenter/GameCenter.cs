// Stand-in for the GameCenter plug-in (sign-in, scores, achievements): not the real service.
// Nobody signs in here; calls are only logged.
using UnityEngine;

public enum GameCenterLeaderboardTimeScope { Today, Week, AllTime }

public static class GameCenterBinding
{
    public static bool isPlayerAuthenticated() { return false; }
    public static void loadLeaderboardTitles() { Debug.Log("[gamecenter] load leaderboard titles"); }
    public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope timeScope) { Debug.Log("[gamecenter] show leaderboard"); }
    public static void showAchievements() { Debug.Log("[gamecenter] show achievements"); }
    public static void resetAchievements() { Debug.Log("[gamecenter] reset achievements"); }
    public static void reportAchievement(string identifier, float percentComplete) { Debug.Log("[gamecenter] achievement " + identifier); }
    public static void reportScore(long score, string leaderboardId) { Debug.Log("[gamecenter] score " + score); }
}
