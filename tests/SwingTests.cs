/*
 * Plays the swing game and checks the starting HUD, the hanger swinging on its rope, landings, the
 * red target bonus, game over, saving the best score with the game over buttons, and how wind and
 * gravity act on a drop. Start loads the swing scene on the fresh engine left by each test's
 * Play.Reset and runs the commands. The drop times in the comment above the first test choose
 * which landing each test gets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SwingTests
{
    // Drop times after the start: the swing's first hanger lands the hero on the low platform's
    // red target at 2.5 s, beside it at 2.2 s, and misses it at 2.0 s.
    [Fact]
    public void StartShowsTheHudAndTheFirstHangerSwingsOnItsRope()
    {
        Play.Reset();
        var output = Start("wait 0.5", "show");
        Assert.Contains("Analytics: screen Swing Hero Android", output);
        Assert.Contains("SMART_BANNER at LowerCenter", output);
        // Starting the game counts one toward the interstitial.
        Assert.Equal(1, PlayerPrefs.GetInt("TimeShowInterstitial00"));
        Assert.Contains("scoretxt (0.00, 7.00, 0.00) \"0\"", output);
        Assert.Contains("windtxt (-3.00, 6.00, 0.00) \"Wind: 0\"", output);
        Assert.Contains("gravitytxt (3.00, 6.00, 0.00) \"Gravity: 0\"", output);
        Assert.Contains("windLeftDriection", output);
        Assert.Contains("gravitydownDriection", output);
        // The hanger is not there at 0.5 s but appears by 1.1 s and then moves on its rope.
        Assert.Null(GameObject.Find("HangePlayer"));

        Play.Run("wait 0.6");
        var body = GameObject.Find("HangePlayer").transform;
        var start = body.position;
        Play.Run("wait 0.3");
        Assert.NotEqual(start.ToString(), body.position.ToString());
        var line = GameObject.Find("myLine").GetComponent<LineRenderer>();
        // The rope line runs from the Hanger to the destination object.
        Assert.Equal(GameObject.Find("Hanger").transform.position.ToString(), line.positions[0].ToString());
        Assert.Equal(GameObject.Find("destination").transform.position.ToString(), line.positions[1].ToString());
    }

    static string Start(params string[] commands)
    {
        Scenes.Start("swing");
        return Play.Run(commands);
    }

    [Fact]
    public void ATimelyDropLandsScoresAndBringsTheNextHanger()
    {
        Play.Reset();
        // A drop at 2.2 s lands beside the red target, for one point and no add1 sound.
        var output = Start("wait 2.2", "touch 100", "wait 1.8", "show");
        Assert.Contains("sound: jump", output);
        Assert.Contains("sound: groundTouch", output);
        Assert.DoesNotContain("sound: add1", output);
        Assert.Equal(1, SwingHGameplay.instance.score);
        Assert.Contains("Player (", output);
        Assert.Contains("move=True", output);

        // After 3.2 s more the next low platform and hanger come in, object 2 exists, and the low
        // platform is on Ground1.
        output = Play.Run("wait 3.2", "show");
        Assert.Contains("StartNewLowPosition", output);
        Assert.Contains("HangePlayer", output);
        Assert.NotNull(GameObject.Find("2"));
        Assert.Equal(SwingHPlashFrom.NameToLayers.Ground1, SwingHGameplay.instance.lowPlashFrom.myLayer);
    }

    [Fact]
    public void ALandingOnTheRedTargetAddsOneMoreOnce()
    {
        Play.Reset();
        // A drop at 2.5 s hits the red target, adding one more point once for a score of 2.
        var output = Start("wait 2.5", "touch 100", "wait 1", "show");
        Assert.Equal(1, Play.Count(output, "sound: add1"));
        Assert.Contains("Add1Score (2.00, 7.00, 0.00) show=True", output);
        Assert.Equal(2, SwingHGameplay.instance.score);
    }

    [Fact]
    public void AMissedDropEndsTheGame()
    {
        Play.Reset();
        // The start raises this count from 4 to 5, and the game over then shows an interstitial.
        PlayerPrefs.SetInt("TimeShowInterstitial00", 4);
        // The drop at 2.0 s misses, and the second touch, after game over, plays no jump.
        var output = Start("wait 2", "touch 100", "wait 3", "touch 100", "show");
        Assert.Equal(GameState.gameover, SwingHGameplay.instance.state);
        Assert.Equal(1, Play.Count(output, "sound: jump"));
        Assert.Contains("gameOverScore (0.00, 5.00, 0.00) \"0\"", output);
        Assert.Contains("gameOverbest (0.00, 4.00, 0.00) \"0\"", output);
        Assert.Contains("Google Play: score 0 to YOUR_LEADERBOARD_ID", output);
        Assert.Contains("AdMob: interstitial shown YOUR_INTERSTITIAL_AD_UNIT_ID", output);
        Assert.Equal(2, Play.Count(output, "Center"));
    }

    [Fact]
    public void TheBestScoreIsSavedAndTheGameOverButtonsWork()
    {
        Play.Reset();
        PlayerPrefs.SetInt("HIGHSCORE_001", 1);
        // The first drop hits the red target for 2 points, the later one misses, and 2 beats the
        // saved best of 1.
        Start("wait 2.5", "touch 100", "wait 5", "wait 2", "touch 100", "wait 4");
        Assert.Equal(GameState.gameover, SwingHGameplay.instance.state);
        Assert.Equal(2, PlayerPrefs.GetInt("HIGHSCORE_001"));
        var output = Play.Run("click Sharebtn", "wait 0.3", "click Ratebtn", "wait 0.3", "click Leaderbtn", "wait 0.3");
        Assert.Contains("Share to any app: Swing Hero | My best is 2 ! Can you do it!?! \nhttps://play.google.com/store/apps/details?id=com.swinghero.hd | with screenshot", output);
        // No ReadPixels error means the screenshot was read in a drawn frame.
        Assert.DoesNotContain("ReadPixels", output);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.swinghero.hd", output);
        Assert.Contains("Google Play: leaderboard YOUR_LEADERBOARD_ID", output);
        output = Play.Run("click Replaybtn", "wait 0.3");
        // Replay destroys the banner made two before the factory's next id, the one before the
        // newest.
        Assert.Contains("AdMob: banner " + (GADBannerIdFactory.nextId - 2) + " destroyed", output);
        Assert.Equal(0, SwingHGameplay.instance.score);
    }

    [Fact]
    public void ADropPutsWindAndGravityOnTheBodyAndOnlyTheLowPlatformCounts()
    {
        Play.Reset();
        Start("wait 1.5");
        var gameplay = SwingHGameplay.instance;
        // With wind 4 and gravity 2 set before the drop, the body's gravity scale becomes 1.3 and
        // its rope joint is switched off.
        gameplay.wind = 4;
        gameplay.gravity = 2;
        var output = Play.Run("touch 100");
        var body = GameObject.Find("HangePlayer");
        Assert.Equal(1.3f, body.GetComponent<Rigidbody2D>().gravityScale, 4);
        Assert.False(body.GetComponent<DistanceJoint2D>().enabled);
        // A second touch 0.1 s later plays no second jump.
        output += Play.Run("wait 0.1", "touch 100");
        Assert.Equal(1, Play.Count(output, "sound: jump"));
        // A hit on the high platform scores nothing.
        Assert.False(gameplay.HitPlashFrom(gameplay.highPlashFrom.myLayer, Vector3.right));
        Assert.Equal(0, gameplay.score);

        gameplay.HitTarget();
        // The second HitTarget call adds nothing, because the target counts once.
        gameplay.HitTarget();
        Assert.Equal(1, gameplay.score);

        // From a score of 0, adding one keeps wind and gravity, while from 6 adding one rerolls
        // them within -5 to 4 and -3 to 2.
        gameplay.AddScore(1);
        Assert.Equal((4, 2), (gameplay.wind, gameplay.gravity));
        gameplay.score = 6;
        gameplay.AddScore(1);
        Assert.InRange(gameplay.wind, -5, 4);
        Assert.InRange(gameplay.gravity, -3, 2);
        Assert.NotEqual((4, 2), (gameplay.wind, gameplay.gravity));
    }
}
