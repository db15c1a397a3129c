/*
 * Drives the runner game through typed commands (clicks, waits, touches and show dumps) and checks
 * the menu, rounds, collisions, score saving, ads and buttons by printed output, saved PlayerPrefs
 * and live objects. StartRound gets from the menu into the first round with a tap timed for the
 * first pair. Several tests reach shared state directly, such as GameManager.instance and
 * MoveConst, and one calls GameUI's private GetDelayTime by reflection.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RunnerTests
{
    // From the menu: Play, then a tap on the left half in the middle of the first pair's jump window.
    static string StartRound(params string[] then) => Play.Run(new[] { "click Play", "wait 0.9", "touch 100" }.Concat(then).ToArray());

    [Fact]
    public void MenuShowsSavedStatsAndCountsALoad()
    {
        Play.Reset();
        PlayerPrefs.SetInt("HighScore", 7);
        PlayerPrefs.SetInt("GameTime", 3);
        Scenes.Start("runner");
        var output = Play.Run("wait 0.1", "show");
        // A show line holds name, position and quoted text, so the saved best of 7 sits at y 3 and
        // the three games at y 2.
        Assert.Contains("bestScore (0.00, 3.00, 0.00) \"7\"", output);
        Assert.Contains("gameplayeds (0.00, 2.00, 0.00) \"3\"", output);
        // Loading the menu counts one toward the rate prompt.
        Assert.Equal(1, PlayerPrefs.GetInt("RateCountTime"));
    }

    [Fact]
    public void PlayLoadsGameplayAndCountsAGame()
    {
        Play.Start("runner");
        Play.Run("click Play", "wait 0.3");
        Assert.Equal("gameplay", Application.loadedLevelName);
        // Pressing Play counts one game.
        Assert.Equal(1, PlayerPrefs.GetInt("GameTime"));
    }

    [Fact]
    public void ATimelyTapClearsARoundAndBringsTheNextPair()
    {
        Play.Start("runner");
        var output = StartRound("wait 1", "show");
        // One jump sound and no death mean the tap at x 100 cleared the pair, giving a score of 1.
        Assert.Equal(1, Play.Count(output, "sound: jum"));
        Assert.DoesNotContain("sound: die", output);
        Assert.Equal(1, GameManager.instance.score);
        Assert.Contains("characters[1] (0.90, 5.00, 0.00)", output);
        var pair = Engine.objects.Select(o => o.GetComponent<CharacterController>()).Where(c => c != null).ToList();
        Assert.Equal(2, pair.Count);
        // Of the new pair, exactly one character is at half height, a scale y of 0.5 or -0.5.
        Assert.Single(pair, c => System.Math.Abs(c.transform.localScale.y) == 0.5f);
    }

    [Fact]
    public void ACollisionEndsTheGameWithTheGameOverMenu()
    {
        Play.Start("runner");
        // With no tap the pair collides by 2.5 s, so both explosion clones appear and the game
        // over menu shows a best of 0 and one game played.
        var output = Play.Run("click Play", "wait 2.5", "show");
        Assert.Contains("boom_do(Clone)", output);
        Assert.Contains("boom_xanh(Clone)", output);
        Assert.Contains("sound: die", output);
        Assert.DoesNotContain("NEW HIGH SCORE", output);
        Assert.Contains("bestScore (0.00, 2.00, 0.00) \"0\"", output);
        Assert.Contains("gameplayeds (0.00, 1.00, 0.00) \"1\"", output);
    }

    [Fact]
    public void ABeatenRecordIsSavedAndShownInRed()
    {
        Play.Start("runner");
        // One cleared round beats the empty record, so the high score sound plays and NEW HIGH
        // SCORE shows in red with 1 saved.
        var output = StartRound("wait 3", "show");
        Assert.Contains("sound: highScore", output);
        Assert.Contains("newHighScore (0.00, 3.00, 0.00) \"NEW HIGH SCORE\" RGBA(1.00, 0.00, 0.00, 1.00)", output);
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void TheRatePromptComesFirstAndHoldsTheMenu()
    {
        Play.Reset();
        // With 4 saved, the menu load makes it 5, so the prompt is due and opens the store at game
        // over, and Replay appears only 0.7 s later.
        PlayerPrefs.SetInt("RateCountTime", 4);
        Scenes.Start("runner");
        var output = Play.Run("click Play", "wait 2.5");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=YOUR_APP_ID", output);
        Assert.Null(GameObject.Find("Replay"));
        Play.Run("wait 0.7");
        Assert.NotNull(GameObject.Find("Replay"));
    }

    [Fact]
    public void ReplayReloadsAndKeepsOnePlugin()
    {
        Play.Start("runner");
        Play.Run("click Play", "wait 2.5", "click Replay", "wait 0.5");
        // Replay counts a second game, resets the score and leaves a single plugin object.
        Assert.Equal(2, PlayerPrefs.GetInt("GameTime"));
        Assert.Equal(0, GameManager.instance.score);
        Assert.Single(Engine.objects, o => o.GetComponent<TorritiaNativeAndroidPlugin>() != null);
    }

    [Fact]
    public void LeaderboardAndAchievementsButtonsReachGooglePlay()
    {
        Play.Start("runner");
        // Each button is clicked once on the menu and once at game over, with waits between clicks
        // so none is dropped as too soon.
        var output = Play.Run("click LeaderBoard", "wait 0.3", "click AchievementsShow", "wait 0.3",
            "click Play", "wait 2.5", "click LeaderBoard", "wait 0.3", "click AchievementsBtn", "wait 0.3");
        Assert.Equal(2, Play.Count(output, "Google Play: leaderboard YOUR_LEADERBOARD_ID"));
        Assert.Equal(2, Play.Count(output, "Google Play: achievements"));
    }

    [Fact]
    public void TheSixthGameLoadsAnInterstitialOnTheFifthRequestAndShowsItAtGameOver()
    {
        Play.Reset();
        // These counters make this game's request load an interstitial, which shows at game over
        // and brings TimeShowTrungGian back to 0.
        PlayerPrefs.SetInt("TimeShowTrungGian", 5);
        PlayerPrefs.SetInt("TimeShowInterstitial00", 4);
        Scenes.Start("runner");
        var output = Play.Run("click Play", "wait 2");
        Assert.Contains("AdMob: interstitial loaded YOUR_INTERSTITIAL_AD_UNIT_ID", output);
        Assert.Contains("AdMob: interstitial shown YOUR_INTERSTITIAL_AD_UNIT_ID", output);
        Assert.Equal(0, PlayerPrefs.GetInt("TimeShowTrungGian"));
    }

    [Fact]
    public void NextRoundSpeedStepsUpToItsCapAndTheSceneFollowsTheScore()
    {
        Play.Start("runner");
        Play.Run("click Play", "wait 0.3");
        var manager = GameManager.instance;
        // Each pair is the score before GameNextRound and the speed it must set: from 0 the speed
        // is -0.192, and from 150 it is -0.29.
        foreach (var (before, speed) in new[] { (0, -0.192f), (9, -0.21f), (39, -0.27f), (60, -0.275f), (80, -0.28f), (100, -0.285f), (150, -0.29f) })
        {
            manager.score = before;
            manager.GameNextRound();
            Assert.Equal(speed, MoveConst.speed, 4);
        }
        // Going on from 4 changes the top background colour, and LightObj appears only once the
        // score is 10 and a frame has run.
        manager.score = 4;
        var top = GameObject.Find("topBackground").GetComponent<SpriteRenderer>();
        var first = top.color;
        manager.GameNextRound();
        Assert.NotEqual(first.ToString(), top.color.ToString());
        Assert.Null(GameObject.Find("LightObj"));
        manager.score = 10;
        Play.Run("wait 0.1");
        Assert.NotNull(GameObject.Find("LightObj"));
    }

    [Fact]
    public void GameOverDelayGrowsWithTheScore()
    {
        Play.Start("runner");
        Play.Run("click Play", "wait 0.3");
        var ui = GameUI.instance;
        var delay = typeof(GameUI).GetMethod("GetDelayTime", BindingFlags.Instance | BindingFlags.NonPublic);
        // Each pair is a score and its game over delay in seconds, and with the interstitial flag
        // set the delay is 1 s whatever the score.
        foreach (var (score, seconds) in new[] { (2, 1f), (3, 2.2f), (7, 3.5f), (11, 4f), (16, 4.5f), (31, 5.5f) })
        {
            GameManager.instance.score = score;
            Assert.Equal(seconds, (float)delay.Invoke(ui, null));
        }
        ui.isShowTrungGianAds = true;
        Assert.Equal(1f, (float)delay.Invoke(ui, null));
    }

    [Fact]
    public void ScoreShowsOneToFourDigits()
    {
        Play.Start("runner");
        Play.Run("click Play", "wait 0.3");
        foreach (var score in new[] { 7, 47, 347, 2047 })
        {
            GameManager.instance.score = score;
            // Each digit object is named characters[d], where d is the digit shown, so the
            // character at index 11 right after the bracket is the digit, and the dump order
            // spells the score.
            var digits = string.Concat(Play.Run("wait 0.02", "show").Split('\n')
                .Where(l => l.StartsWith("characters[")).Select(l => l[11]));
            Assert.Equal(score.ToString(), digits);
        }
    }

    [Fact]
    public void TapsJumpEachSideAfterItsCooldownAndNotOnTheMidline()
    {
        Play.Start("runner");
        Play.Run("click Play", "wait 0.6");
        // The pair stands still, so that it never meets.
        MoveConst.activeGlobal = false;
        // A touch at x 360, the middle of the 720-wide screen, jumps neither side.
        Assert.DoesNotContain("sound: jum", Play.Run("touch 360"));
        // Touches at x 100 and 600 tap both halves at once, so two jumps play.
        Assert.Equal(2, Play.Count(Play.Run("touch 100 600"), "sound: jum"));
        // The left side's cooldown ends between 0.48 and 0.58 s: a tap at 0.48 s is refused, and
        // one 0.1 s later jumps.
        Assert.DoesNotContain("sound: jum", Play.Run("wait 0.48", "touch 100"));
        Assert.Contains("sound: jum", Play.Run("wait 0.1", "touch 100"));
    }

    [Fact]
    public void ButtonsDropAPressHeldOverASecondAndASecondClickTooSoon()
    {
        Play.Start("runner");
        // A press held 1.1 s before release does nothing, so the scene stays menu, and of two
        // LeaderBoard clicks in one frame only one counts.
        GameObject.Find("Play").SendMessage("OnMouseDown");
        Play.Run("wait 1.1");
        GameObject.Find("Play").SendMessage("OnMouseUp");
        Play.Run("wait 0.3");
        Assert.Equal("menu", Application.loadedLevelName);
        var output = Play.Run("click LeaderBoard", "click LeaderBoard", "wait 0.3");
        Assert.Equal(1, Play.Count(output, "Google Play: leaderboard"));
    }
}
