/*
 * Drives the in-game score display and the end-of-game menu, and is reached through a static
 * instance. Each frame it copies GameManager's score into the BWScore display and shows a light
 * object from score 10 on. GameManager calls ChangeColorBackGround every five points and GameOver
 * once per session. GameOver plays a sound and may show an interstitial, a rating prompt or a
 * banner. After a score-dependent delay, GameOverDelay opens the menu and fills in the high score
 * and play count. A PlayerPrefs counter decides whether a session shows an interstitial.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameUI : MonoBehaviour
{
    public static GameUI instance;

    [SerializeField]
    BWScore scoreText;
    [SerializeField]
    Transform menu;
    [SerializeField]
    Transform AchievementsBtn;
    [SerializeField]
    TextMesh bestScore;
    [SerializeField]
    TextMesh gameplayeds;
    [SerializeField]
    TextMesh newHighScore;

    [SerializeField]
    Transform LightObj;
    [SerializeField]
    SpriteRenderer topBackground;
    [SerializeField]
    SpriteRenderer bottomBackground;
    /// <summary>
    /// Starts at -1 so that the first increment selects color 0.
    /// </summary>
    private int _colorIndex = -1;
    public List<Color> topColors;
    public List<Color> bottomColors;
    /// <summary>
    /// The setter wraps any index past the end of topColors back to 0; negative values pass through
    /// unchanged.
    /// </summary>
    public int colorIndex
    {
        get
        {
            return _colorIndex;
        }
        set
        {
            if(value > topColors.Count - 1)
            {
                _colorIndex = 0;
            }
            else
            {
                _colorIndex = value;
            }
        }
    }

    public bool isShowTrungGianAds = false;
    void Awake()
    {
        instance = this;
    }
	void Start () {
        // The counter is incremented before it is checked. Starting from an absent key, sessions
        // one to five read 1 to 5. The sixth reaches 6, resets to 0 and enables the interstitial,
        // which is requested here and shown at GameOver.
        AddTimeShowTrungGian();
        isShowTrungGianAds = GetTimeShowTrungGian();
        if(isShowTrungGianAds)
        {
            TorritiaNativeAndroidPlugin.instance.RequestInterstitial();
        }

        scoreText.gameObject.SetActive(true);
        menu.gameObject.SetActive(false);
        GoogleAnalytics.instance.LogScreen("WatchOut");
    }

    private bool GetTimeShowTrungGian()
    {
        if(PlayerPrefs.GetInt("TimeShowTrungGian") >= 6)
        {
            PlayerPrefs.SetInt("TimeShowTrungGian",0);
            return true;
        }
        return false;
    }
    private void AddTimeShowTrungGian()
    {
        PlayerPrefs.SetInt("TimeShowTrungGian", PlayerPrefs.GetInt("TimeShowTrungGian") + 1);
    }
	void Update () {
        // The score is pushed every frame rather than only when it changes.
        scoreText.SetScore(GameManager.instance.score);
        if(LightObj != null)
        {
            if(GameManager.instance.score >= 10)
            {
                LightObj.gameObject.SetActive(true);
            }
            else
            {
                LightObj.gameObject.SetActive(false);
            }
        }
    }
    public void GameOver()
    {
        float timeDelay = 1.9f;
        SoundsController.instance.die.Play();
        if(isShowTrungGianAds)
        {
            TorritiaNativeAndroidPlugin.instance.ShowInterstitial();
        }

        // When the rating prompt shows, the delay stays at 1.9 s and no banner is considered.
        if(RatePlugin.IsShowRate())
        {
            RatePlugin.ShowRate();
        }
        else
        {
            timeDelay = GetDelayTime();
            // The banner appears only when no interstitial runs and the score is at least 3.
            if(!isShowTrungGianAds && GameManager.instance.score >= 3)
            {
                TorritiaNativeAndroidPlugin.ShowBanner(true);
            }

        }
        Invoke("GameOverDelay",timeDelay);
    }

    private float GetDelayTime()
    {
        // Thresholds are checked from highest down. Example: score 12 without an interstitial
        // skips >30 and >15 and returns 4 s.
        if(isShowTrungGianAds || GameManager.instance.score < 3)
        {
            return 1f;
        }
       
        if (GameManager.instance.score > 30)
        {
            return 5.5f;
        }
        if (GameManager.instance.score > 15)
        {
            return 4.5f;
        }
        if (GameManager.instance.score > 10)
        {
            return 4f;
        }
        if (GameManager.instance.score > 6)
        {
            return 3.5f;
        }
        if(GameManager.instance.score >= 3)
        {
            return 2.2f;
        }
        return 1f;
    }

    public void GameOverDelay()
    {
        menu.gameObject.SetActive(true);
        // SetNewHighScore saves before bestScore reads it back, so a new record shows right away.
        if(GameManager.instance.SetNewHighScore())
        {
            newHighScore.text = "NEW HIGH SCORE";
            newHighScore.color = Color.red;
            SoundsController.instance.highScore.Play();
        }
        bestScore.text = GameManager.instance.GetHighScore().ToString();

        gameplayeds.text = GameManager.instance.GetGameTime().ToString();
        AchievementsBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// These are private but can be called by name through SendMessage, which is how JPUIButton
    /// calls its target.
    /// </summary>
    void Replay()
    {
        Invoke("ReplayInvoke", 0.24f);
    }
    void ReplayInvoke()
    {
        // Reloading the current scene restarts the session, and GameManager.Start then resets
        // speed and counts another play.
        Application.LoadLevel(Application.loadedLevelName);
    }

    void LeaderBoard()
    {
        TorritiaNativeAndroidPlugin.ShowLeaderboard("YOUR_LEADERBOARD_ID");
    }

    void AchievementsShow()
    {
        TorritiaNativeAndroidPlugin.ShowAchievements();
    }

    public void ChangeColorBackGround()
    {
        // The increment goes through the wrapping setter. Example: with 3 top colors, index 2
        // becomes 3 and wraps to 0. The clamp below keeps the index inside bottomColors when that
        // list is shorter.
        colorIndex++;
        if (colorIndex < 0)
        {
            colorIndex = 0;
        }
        if (colorIndex > bottomColors.Count - 1 )
        {
            colorIndex = bottomColors.Count - 1;
        }
        bottomBackground.color = bottomColors[colorIndex];
        topBackground.color = topColors[colorIndex];
    }
}
