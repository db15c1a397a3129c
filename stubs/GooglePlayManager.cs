// Stand-in for the game service's leaderboards and achievements: logs each call with its id and score.
using UnityEngine;

public class GooglePlayManager
{
	public static GooglePlayManager instance = new GooglePlayManager();

	public void ShowLeaderBoardById(string leaderboardId)
	{
		Debug.Log("Google Play: leaderboard " + leaderboardId);
	}

	public void SubmitScoreById(string leaderboardId, long score)
	{
		Debug.Log("Google Play: score " + score + " to " + leaderboardId);
	}

	public void ShowAchievementsUI()
	{
		Debug.Log("Google Play: achievements");
	}

	public void UnlockAchievementById(string achievementId)
	{
		Debug.Log("Google Play: achievement " + achievementId + " unlocked");
	}
}
