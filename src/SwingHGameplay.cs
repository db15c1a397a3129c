/*
 * Holds the shared round state as a singleton: score, wind, gravity, state and the two platforms.
 * A touch applies wind and gravity to the current hanger's body and drops it, and the hanger
 * reports landings and red-target hits back here. A landing on the low platform scores, sends it
 * to a random high slot and slides the high one away; ExchangeHightAndLowFlashFrom then swaps
 * their roles, destroys the hanger and starts the next.
 */
using UnityEngine;

public class SwingHGameplay : MonoBehaviour
{
	#region LineRender
	public SwingHLineRender SwingHLineRender;
	#endregion

	public GameState state;
	public SwingHHanger swingHHanger;
	public static SwingHGameplay instance;

	//Score
	private static string HighScoreKey = "HIGHSCORE_001";
	public int score;
	public int gravity;
	public int wind;

	public SwingHPlashFrom highPlashFrom;
	public SwingHPlashFrom lowPlashFrom;

	/// <summary>
	/// MovePlashFrom picks indexTrap from this array's length and StartNewLowPosition uses that
	/// index into ListPositionLowPlastfrom, so that array must be at least as long.
	/// </summary>
	public Transform[] ListPositionHighPlastfrom;

	public Transform[] ListPositionLowPlastfrom;

	public int indexTrap;

	/// <summary>
	/// Allows one red-target point per round, and HideHightFlashFrom clears it.
	/// </summary>
	private bool hitedTarget;

	void Awake()
	{
		instance = this;
	}

	// Use this for initialization 
	void Start()
	{
		GoogleAnalytics.instance.LogScreen("Swing Hero Android");
		TorritiaNativeAndroidPlugin.ShowBanner(false);

	}

	// Update is called once per frame
	void Update()
	{
	}

	#region Score

	public static int GetHighScore()
	{
		return PlayerPrefs.GetInt(HighScoreKey, 0);
	}

	public static void SetHighScore(int newScore)
	{
		if (newScore > GetHighScore())
		{
			PlayerPrefs.SetInt(HighScoreKey, newScore);
		}
	}

	#endregion

	#region Input

	public void TouchOnScreen()
	{
		if (state == GameState.inRound && swingHHanger != null)
		{
			UpdateWindAndGravity();
			swingHHanger.Drop();
		}
	}

	#endregion

	public void HitTarget()
	{
		if (!hitedTarget)
		{
			hitedTarget = true;
			AddScore(1);
			SwingHGameUI.instance.ShowAdd1();
			SwingHSoundsController.instance.add1.Play();
		}
	}
	public bool HitPlashFrom(SwingHPlashFrom.NameToLayers layer, Vector3 hitPositon)
	{
		if (layer == lowPlashFrom.myLayer)
		{
			lowPlashFrom.PlayerTouchGround(hitPositon);
			return true;
		}
		return false;
	}

	public void AddScore(int add)
	{
		// The check uses the score before adding, so 6, 11 and 16 roll new values but 1 does not.
		// Int Random.Range excludes its upper bound, giving wind -5..4 and gravity -3..2.
		if (score % 5 == 1 && score > 5)
		{
			wind = Random.Range(-5,5);
			gravity = Random.Range(-3, 3);
		}
		score += add;
		Debug.Log(score);
	}

	public void HideHightFlashFrom(float delay = 2)
	{
		var time = 0.75f;
		var destinationPosition = highPlashFrom.transform.localPosition + Vector3.right * 3;
		sTween.moveTo(highPlashFrom.gameObject, time, delay, destinationPosition);
		hitedTarget = false;
		// The tween waits delay seconds and runs 0.75, so with the default 2 the swap runs at 2.95
		// s, 0.2 s after the platform stops.
		Invoke("ExchangeHightAndLowFlashFrom", delay + time + 0.2f);
	}

	public void ExchangeHightAndLowFlashFrom()
	{
		var item = highPlashFrom;
		highPlashFrom = lowPlashFrom;
		lowPlashFrom = item;
		lowPlashFrom.isHight = false;
		highPlashFrom.isHight = true;
		Destroy(swingHHanger.gameObject);
		lowPlashFrom.StartNewLowPosition();
		highPlashFrom.StartNewHighPosition();
	}




	private void UpdateWindAndGravity()
	{
		// A gravity of 2 adds 0.3 to gravityScale, and a wind of 4 takes 0.6 off the x velocity,
		// pushing left to match the UI's left arrow for non-negative wind.
		swingHHanger.gameObject.GetComponentInChildren<Rigidbody2D>().gravityScale += gravity * 0.15f;
		swingHHanger.gameObject.GetComponentInChildren<Rigidbody2D>().velocity -= Vector2.right * wind * 0.15f;
	}

	public void GameOver()
	{
		Debug.Log("GameOver");
		state = GameState.gameover;
		SetHighScore(score);
		SwingHGameUI.instance.GameOver();
		GooglePlayManager.instance.SubmitScoreById("YOUR_LEADERBOARD_ID", score);

		TorritiaNativeAndroidPlugin.instance.ShowInterstitial();
		TorritiaNativeAndroidPlugin.ShowBanner(true);
	}

	private void ResetNewTrap()
	{
	}
}
