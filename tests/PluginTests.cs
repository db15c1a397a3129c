/*
 * Checks what the native Android plugin prints to the console: banner placement and teardown, how
 * often an interstitial loads and shows, sharing with a screenshot, Google Play calls and
 * analytics. Each test starts from a fresh engine through Play and matches the exact lines
 * returned by Play.Run, which holds everything printed since its last call, including output from
 * direct plugin calls made in between.
 */
using UnityEngine;
using Xunit;

public class PluginTests
{
    [Fact]
    public void ARectangleBannerGetsItsCloseButtonLaterAndFallsBackToASmartBanner()
    {
        Play.Reset();
        PlayerPrefs.SetInt("HIGHSCORE_001", 1);
        Scenes.Start("runner");
        TorritiaNativeAndroidPlugin.ShowBanner(true);
        // The banner just created has the id one below the factory's next id, so the expected
        // prefix must be taken right after ShowBanner.
        var rectangle = "AdMob: banner " + (GADBannerIdFactory.nextId - 1);
        // After a click and two seconds the rectangle is shown centred and the click has not
        // closed it.
        var output = Play.Run("gui 10 10", "wait 2");
        Assert.Contains(rectangle + " MEDIUM_RECTANGLE at MiddleCenter", output);
        Assert.DoesNotContain(rectangle + " destroyed", output);
        // The same click after the wait now destroys the rectangle, so its close button takes
        // effect only later.
        Assert.Contains(rectangle + " destroyed", Play.Run("gui 10 10"));

        TorritiaNativeAndroidPlugin.ShowBanner(true);
        Assert.Contains("MEDIUM_RECTANGLE", Play.Run());
        // Just over ten seconds after the second rectangle appears, a smart banner at the bottom
        // is shown instead.
        Assert.Contains("SMART_BANNER at LowerCenter", Play.Run("wait 10.1"));
        TorritiaNativeAndroidPlugin.HideBanner();
        // Hiding destroys the newest banner, the smart one, whose id is again the factory's next
        // id minus one.
        Assert.Contains("AdMob: banner " + (GADBannerIdFactory.nextId - 1) + " destroyed", Play.Run());
    }

    [Fact]
    public void EveryFifthRequestLoadsAnInterstitialThatShowsOnce()
    {
        Play.Start("runner");
        var plugin = TorritiaNativeAndroidPlugin.instance;
        // Five requests load a single interstitial, and of the three show calls only one shows it,
        // while at least one reports none loaded.
        for (int i = 0; i < 5; i++)
        {
            plugin.RequestInterstitial();
        }
        plugin.ShowInterstitial();
        plugin.ShowInterstitial();
        plugin.BackBtnShowInterstitial();
        var output = Play.Run("click Play", "wait 0.3");
        Assert.Equal(1, Play.Count(output, "AdMob: interstitial loaded YOUR_INTERSTITIAL_AD_UNIT_ID"));
        Assert.Equal(1, Play.Count(output, "AdMob: interstitial shown"));
        Assert.Contains("AdMob: no interstitial loaded", output);
        // Reloading through Play leaves one plugin object, and the static instance still points at
        // it.
        Assert.Single(Engine.objects, o => o.GetComponent<TorritiaNativeAndroidPlugin>() != null);
        Assert.Same(plugin, TorritiaNativeAndroidPlugin.instance);
    }

    [Fact]
    public void SharesTheRunnersBestScoreToFacebookAndACaptionAnywhere()
    {
        Play.Reset();
        PlayerPrefs.SetInt("HighScore", 7);
        Scenes.Start("runner");
        Play.Run("click Play", "wait 0.3");
        TorritiaNativeAndroidPlugin.instance.ShareFacebook("URL");
        TorritiaNativeAndroidPlugin.instance.Share("Caption", "Message");
        var output = Play.Run("wait 0.02");
        // The Facebook text carries the saved best score of 7 and the URL given.
        Assert.Contains("Share to facebook.katana: Big Hero Up | Phew! Check out my score! 7 Times Up, awesome! #Big #Heo #up URL | with screenshot", output);
        Assert.Contains("Analytics: event BigHeroUpShareFB / ShareFB / BigHeroUpShare ShareFB", output);
        Assert.Contains("Share to any app: Caption | Message | with screenshot", output);
    }

    [Fact]
    public void GooglePlayCallsReachTheServiceAndSignInNeedsTheNetwork()
    {
        Play.Reset();
        Application.internetReachability = NetworkReachability.NotReachable;
        TorritiaNativeAndroidPlugin.LoginGooglePlay();
        // With no network, signing in prints nothing.
        Assert.DoesNotContain("connecting", Play.Run());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        TorritiaNativeAndroidPlugin.LoginGooglePlay();
        TorritiaNativeAndroidPlugin.ShowLeaderboard("BOARD");
        TorritiaNativeAndroidPlugin.SubmitScore("BOARD", 12);
        TorritiaNativeAndroidPlugin.ShowAchievements();
        TorritiaNativeAndroidPlugin.UnlockAchievement("FIRST");
        // The calls print in the order made, one line each.
        Assert.Equal("Google Play: connecting\nGoogle Play: leaderboard BOARD\nGoogle Play: score 12 to BOARD\n"
            + "Google Play: achievements\nGoogle Play: achievement FIRST unlocked\n", Play.Run());
    }

    [Fact]
    public void AnalyticsTracksWithTheTrackerIdAndSendsScreens()
    {
        Play.Reset();
        TorritiaNativeAndroidPlugin.StartGoogleAnalytics();
        TorritiaNativeAndroidPlugin.LogSceenToGoogleAnalytics("menu");
        Assert.Equal("Analytics: tracking started\nAnalytics: tracker YOUR_TRACKER_ID\nAnalytics: view menu\n", Play.Run());
    }
}
