using UnityEngine;

/// <summary>
/// Asks for a store rating once, after the menu has been loaded five times. The counts are kept in
/// PlayerPrefs.
/// </summary>
public static class RatePlugin
{
    private static string url = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";

    public static void AddCountTime()
    {
        PlayerPrefs.SetInt("RateCountTime", PlayerPrefs.GetInt("RateCountTime") + 1);
    }

    public static bool IsShowRate()
    {
        return PlayerPrefs.GetInt("RateCountTime") >= 5 && PlayerPrefs.GetInt("RateShowed") == 0;
    }

    public static void ShowRate()
    {
        Application.OpenURL(url);
        PlayerPrefs.SetInt("RateShowed", 1);
    }
}
