/*
 * Mirrors the gameplay singleton on screen: each frame it writes score, wind and gravity
 * magnitudes and turns on arrows for their signs. At start it hides the game-over panel and asks
 * the ad plugin for an interstitial, and SwingHGameplay.GameOver later calls GameOver here to fill
 * and show the panel. Its button handlers reload the scene, share the best score or open the store
 * page.
 */
using UnityEngine;
using System;
public class SwingHGameUI : MonoBehaviour
{
	[SerializeField]
	private Transform gameOverPanel;
	// Game over UI
	[SerializeField]
	private TextMesh gameOverScore;
	[SerializeField]
	private TextMesh gameOverbest;

	[SerializeField]
	private TextMesh scoretxt;
	[SerializeField]
	private TextMesh windtxt;
	[SerializeField]
	private TextMesh gravitytxt;
	[SerializeField]
	private Transform windRighDriection;
	[SerializeField]
	private Transform windLeftDriection;
	[SerializeField]
	private Transform gravityupDriection;
	[SerializeField]
	private Transform gravitydownDriection;

	[SerializeField]
	private SwingHAddAnimations Add1Score;

	//Singleton
	public static SwingHGameUI instance;

	public bool isShowTrungGianAds;

	// Use this for initialization
	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		HideGameoverPanel();
		TorritiaNativeAndroidPlugin.instance.RequestInterstitial();
	}


	// Update is called once per frame
	void Update()
	{
		scoretxt.text = SwingHGameplay.instance.score + string.Empty;
		windtxt.text = "Wind: " + Math.Abs(SwingHGameplay.instance.wind) + string.Empty;
		gravitytxt.text = "Gravity: " + Math.Abs(SwingHGameplay.instance.gravity) + string.Empty;

		// Zero counts as non-negative, so a wind of 0 shows the left arrow and a gravity of 0 the
		// down arrow, while the text shows only the magnitude.
		var wind = SwingHGameplay.instance.wind >= 0;
		var gravity = SwingHGameplay.instance.gravity >= 0;

		windRighDriection.gameObject.SetActive(!wind);
		windLeftDriection.gameObject.SetActive(wind);
		gravityupDriection.gameObject.SetActive(!gravity);
		gravitydownDriection.gameObject.SetActive(gravity);

	}

	bool GetTimeShowTrungGian()
	{
		// This only reads the counter, and AddTimeShowTrungGian raises it: at 6 it returns true
		// and stores 0, while at 5 it returns false and leaves the value alone.
		if (PlayerPrefs.GetInt("TimeShowTrungGian") >= 6)
		{
			PlayerPrefs.SetInt("TimeShowTrungGian", 0);
			return true;
		}
		return false;
	}

	void AddTimeShowTrungGian()
	{
		PlayerPrefs.SetInt("TimeShowTrungGian", PlayerPrefs.GetInt("TimeShowTrungGian") + 1);
	}


	public void ShowAdd1()
	{
		Add1Score.ShowAdd1();
	}

	// Game over
	private void HideGameoverPanel()
	{
		if (gameOverPanel != null)
		{
			gameOverPanel.gameObject.SetActive(false);
		}
	}
	private void ShowGameoverPanel()
	{
		gameOverScore.text = SwingHGameplay.instance.score + string.Empty;
		// The saved best already includes this run, because SwingHGameplay.GameOver calls
		// SetHighScore before it calls GameOver here.
		gameOverbest.text = SwingHGameplay.GetHighScore() + string.Empty;

		if (gameOverPanel != null)
		{
			gameOverPanel.gameObject.SetActive(true);
		}
	}

	public void GameOver()
	{
		ShowGameoverPanel();
	}
	// Btn
	private void Leaderbtn()
	{
		Debug.Log("Leaderbtn");
		GooglePlayManager.instance.ShowLeaderBoardById("YOUR_LEADERBOARD_ID");
	}

	private void Replaybtn()
	{
		Debug.Log("Replaybtn");
		// Reloading the scene restarts the round, and hiding the banner also cancels the plugin's
		// pending rectangle-banner timers.
		Application.LoadLevel("gameplay");
		TorritiaNativeAndroidPlugin.HideBanner();
	}

	private  string url = "https://play.google.com/store/apps/details?id=com.swinghero.hd";
	private void Sharebtn()
	{
		Debug.Log("Sharebtn");
		TorritiaNativeAndroidPlugin.instance.Share(
			"Swing Hero",
			"My best is " + SwingHGameplay.GetHighScore() + " ! Can you do it!?! \n" + url
			);
	}
	private void Ratebtn()
	{
		Debug.Log("Ratebtn");
		Application.OpenURL(url);
	}
}
