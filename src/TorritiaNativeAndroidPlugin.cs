using UnityEngine;
using System;
using System.Collections;


public class TorritiaNativeAndroidPlugin : MonoBehaviour
{

	private bool isRectBanner = false;

	public static TorritiaNativeAndroidPlugin instance;

	private bool showHideAdButton = false;

	// Admod id
	// cannot share -> create id project for game
	private string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

	private string interstitialUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	private string ShareAppEventName = "BigHeroUp";

	#region Google analytic - id - tracking

	private static string trackerID = "YOUR_TRACKER_ID"; 

	#endregion

	#region Admod
	// -----------------Admod method--------------------
	public static void ShowBanner(bool canRect = true)
	{
		// HideBanner takes the banner id as one below the factory's next id, so this destroys the
		// most recently created banner, and stops its timers, before a new one is made.
		HideBanner();

		TextAnchor anchorPositionBanner = TextAnchor.LowerCenter;
		GADBannerSize bannerType = GADBannerSize.SMART_BANNER;
		// Random.Range with ints excludes the upper bound, so it yields 1..9 and values 1..3 pass:
		// about a one in three chance of the rectangle, and only once a best score of at least 1
		// exists.
		if (canRect && UnityEngine.Random.Range(1, 10) < 4 && SwingHGameplay.GetHighScore() >= 1)
		{
			instance.isRectBanner = true;
			// A rectangle banner schedules its own close button and an automatic fallback to the
			// smart banner.
			instance.Invoke("InvokeShow_HideAdmobBtn", instance.showbuttnHideAdmobDelayTime);
			instance.Invoke("AutoHideAdmob", instance.autoHideAdmobTime);
			bannerType = GADBannerSize.MEDIUM_RECTANGLE;
			anchorPositionBanner = TextAnchor.MiddleCenter;
		}
		else
		{
			instance.isRectBanner = false;
			instance.showHideAdButton = false;
		}

		AndroidAdMobController.instance.CreateAdBanner(anchorPositionBanner, bannerType);
	}


	// Buttn hide admob on plugin child
	public GUIStyle admobButtonStyle;


	// This function will active bool -> gui will showed button
	public float showbuttnHideAdmobDelayTime;
	/// <summary>
	/// Called by Invoke using its name as a string, so renaming it breaks the delayed call
	/// silently.
	/// </summary>
	private void InvokeShow_HideAdmobBtn()
	{
		showHideAdButton = true;
	}

	private void InvokeHide_HideAdmobBtn()
	{
		showHideAdButton = false;
	}
	public float autoHideAdmobTime;
	/// <summary>
	/// Showing or hiding a banner cancels this timer, and the flag keeps it from recreating a banner
	/// after the player closed the rectangle.
	/// </summary>
	private void AutoHideAdmob()
	{
		if (isRectBanner)
		{
			// Passing false forces the smart banner, so this cannot loop back into another
			// rectangle.
			ShowBanner(false);
		}
	}
	public static void HideBanner()
	{
		AndroidAdMobController.instance.DestroyBanner(GADBannerIdFactory.nextId - 1);
		instance.CancelInvoke("InvokeShow_HideAdmobBtn");
		instance.CancelInvoke("AutoHideAdmob");
	}

	#endregion

	private void Awake()
	{

		// The first instance persists across scene loads and initialises AdMob once; later copies
		// from reloaded scenes destroy themselves.
		if (instance == null)
		{
			DontDestroyOnLoad(gameObject);
			instance = this;

			AndroidAdMobController.instance.Init(adUnitId);
		}
		else if (instance != this)
		{
			Destroy(this.gameObject);
		}
	}


	/// <summary>
	/// Show GUI of plugin
	/// </summary>
	private void OnGUI()
	{

		if (showHideAdButton)
		{
			// The button side is one fourteenth of the longer screen edge, e.g. 1920x1080 portrait
			// gives 137 pixels.
			var w = Screen.width/14;
			if (Screen.height > Screen.width)
			{
				w = Screen.height/14;
			}
			if (GUI.Button(new Rect(4, 4, w, w), String.Empty, admobButtonStyle))
			{
				Invoke("InvokeHide_HideAdmobBtn", 0.2f);
				isRectBanner = false;
				HideBanner();
			}
		}

	}


	#region Interstitial

	private bool isShowIntertitial = false;
	/// <summary>
	/// Every call counts one request in PlayerPrefs; the ad is loaded only when the count has
	/// reached 5, which also resets it.
	/// </summary>
	public void RequestInterstitial()
	{
		isShowIntertitial = false;
		AddTimeShowInterstitial();
		isShowIntertitial = GetTimeShowInterstitial(5);
		if (isShowIntertitial)
		{
			AndroidAdMobController.instance.StartInterstitialAd();
			AndroidAdMobController.instance.SetInterstisialsUnitID(interstitialUnitId);
			AndroidAdMobController.instance.LoadInterstitialAd();
		}
	}


	/// <summary>
	/// Shows only an ad loaded by the last qualifying request, and only once per load.
	/// </summary>
	public void ShowInterstitial()
	{
		if (isShowIntertitial)
		{
			isShowIntertitial = false;
			AndroidAdMobController.instance.ShowInterstitialAd();
		}
	}

	/// <summary>
	/// Backs the button show interstitial.
	/// </summary>
	public void BackBtnShowInterstitial()
	{
		AndroidAdMobController.instance.ShowInterstitialAd();
	}


	// Check time show interstitial
	public bool GetTimeShowInterstitial(int condistionTime = 5)
	{
		// The counter is reset on a true result, so this check consumes the turn and must not be
		// polled.
		if (PlayerPrefs.GetInt("TimeShowInterstitial00") >= condistionTime)
		{
			PlayerPrefs.SetInt("TimeShowInterstitial00", 0);
			return true;
		}
		return false;
	}

	private void AddTimeShowInterstitial()
	{
		PlayerPrefs.SetInt("TimeShowInterstitial00", PlayerPrefs.GetInt("TimeShowInterstitial00") + 1);
	}

	#endregion


	#region Social method

	/// <summary>
	/// ReadPixels reads the current render target, so this has to run after the frame is drawn to
	/// capture the visible screen.
	/// </summary>
	private Texture2D ScreenShoot()
	{
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		texture.Apply();
		return texture;
	}

	public void TakeScreenShoot()
	{
		if (screenShoot != null)
		{
			Destroy(screenShoot);
		}
		screenShoot = ScreenShoot();
		isTakedScreenShoot = true;
	}

	private Texture2D screenShoot;

	private bool isTakedScreenShoot;


	public void ShareFacebook(string url)
	{
		var caption = "Big Hero Up";
		var message = "Phew! Check out my score! " + GameManager.instance.GetHighScore() + " Times Up, awesome! #Big #Heo #up " + url;
		StartCoroutine(ShareAtEndOfFrame(caption, message, "facebook.katana"));
		AndroidGoogleAnalytics.instance.SendEvent(ShareAppEventName + "ShareFB", "ShareFB", ShareAppEventName + "Share ShareFB");
	}

	public void Share(String caption, String message)
	{
		StartCoroutine(ShareAtEndOfFrame(caption, message, String.Empty));
	}

	// Share buttons run before the frame is drawn, so the shot waits for the end of the frame.
	private IEnumerator ShareAtEndOfFrame(String caption, String message, String packageName)
	{
		yield return new WaitForEndOfFrame();
		TakeScreenShoot();
		if (isTakedScreenShoot)
		{
			AndroidSocialGate.StartShareIntent(caption, message, screenShoot, packageName);
		}
	}

	#endregion

	#region Google play games
	public static void LoginGooglePlay()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			GooglePlayConnection.instance.connect();
		}
	}
	/// <summary>
	/// Shows the leaderboard.
	/// </summary>
	public static void ShowLeaderboard(String leaderboardID)
	{
		GooglePlayManager.instance.ShowLeaderBoardById(leaderboardID);
	}

	public static void SubmitScore(String leaderboardID, int score)
	{
		GooglePlayManager.instance.SubmitScoreById(leaderboardID, score);
	}

	public static void ShowAchievements()
	{
		GooglePlayManager.instance.ShowAchievementsUI();
	}

	public static void UnlockAchievement(String AchievementID)
	{
		GooglePlayManager.instance.UnlockAchievementById(AchievementID);
	}


	#endregion
	#region Others


	// Google analytics
	public static void StartGoogleAnalytics()
	{
		AndroidGoogleAnalytics.instance.StartTracking();
		AndroidGoogleAnalytics.instance.SetTrackerID(trackerID);
	}

	public static void LogSceenToGoogleAnalytics(String sceenName)
	{
		AndroidGoogleAnalytics.instance.SendView(sceenName);
	}

	#endregion
}
