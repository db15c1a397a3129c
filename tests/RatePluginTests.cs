/*
 * Checks that the rate prompt becomes due on the fifth counted menu load, opens the store page
 * when shown, and is not due again afterwards.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RatePluginTests
{
    [Fact]
    public void PromptsOnceAfterFiveMenuLoads()
    {
        Play.Reset();
        for (int i = 0; i < 4; i++)
        {
            RatePlugin.AddCountTime();
        }
        Assert.False(RatePlugin.IsShowRate());
        RatePlugin.AddCountTime();
        Assert.True(RatePlugin.IsShowRate());
        RatePlugin.ShowRate();
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=YOUR_APP_ID", Play.Run());
        RatePlugin.AddCountTime();
        Assert.False(RatePlugin.IsShowRate());
    }
}
