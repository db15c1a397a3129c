/*
 * Runs the menu scene. At Start it counts a launch with RatePlugin, and every frame it rewrites
 * the best score and games played from PlayerPrefs. It also offers button targets that load the
 * gameplay scene or open the leaderboard and achievements.
 */
using UnityEngine;

public class Login : MonoBehaviour
{
    [SerializeField]
    TextMesh bestScore;
    [SerializeField]
    TextMesh gameplayeds;
    // Use this for initialization
    void Start ()
    {
        RatePlugin.AddCountTime();
    }
	
	// Update is called once per frame
	void Update ()
    {
        bestScore.text = GetHighScore().ToString();
        gameplayeds.text = GetGameTime().ToString();
    }

    public int GetHighScore()
    {
        return PlayerPrefs.GetInt("HighScore");
    }
    public int GetGameTime()
    {
        // These are the same keys GameManager writes; missing keys read as 0.
        return PlayerPrefs.GetInt("GameTime");
    }

    /// <summary>
    /// Private, but reachable by name through SendMessage. The scene name must match a scene in the
    /// build.
    /// </summary>
    void Play()
    {
        Application.LoadLevel("gameplay");
    }

    void LeaderBoard()
    {
        TorritiaNativeAndroidPlugin.ShowLeaderboard("YOUR_LEADERBOARD_ID");
    }

    void AchievementsShow()
    {
        TorritiaNativeAndroidPlugin.ShowAchievements();
    }
}
