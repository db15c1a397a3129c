// Stand-in for the ad service's controller: keeps the banners and the interstitial it was asked for and logs each call.
using System.Collections.Generic;
using UnityEngine;

public class AndroidAdMobController
{
	public static AndroidAdMobController instance = new AndroidAdMobController();

	private readonly HashSet<int> banners = new HashSet<int>();
	private string interstitialUnitId;
	private bool isStarted;
	private bool isLoaded;

	public void Init(string adUnitId)
	{
		Debug.Log("AdMob: init " + adUnitId);
	}

	public void CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		var id = GADBannerIdFactory.nextId++;
		banners.Add(id);
		Debug.Log("AdMob: banner " + id + " " + size + " at " + anchor);
	}

	public void DestroyBanner(int id)
	{
		Debug.Log(banners.Remove(id) ? "AdMob: banner " + id + " destroyed" : "AdMob: no banner " + id);
	}

	public void StartInterstitialAd()
	{
		isStarted = true;
		Debug.Log("AdMob: interstitial started");
	}

	public void SetInterstisialsUnitID(string id)
	{
		interstitialUnitId = id;
		Debug.Log("AdMob: interstitial unit " + id);
	}

	public void LoadInterstitialAd()
	{
		isLoaded = isStarted && interstitialUnitId != null;
		Debug.Log(isLoaded ? "AdMob: interstitial loaded " + interstitialUnitId : "AdMob: interstitial not set up");
	}

	/// <summary>
	/// Shows only a loaded ad, once.
	/// </summary>
	public void ShowInterstitialAd()
	{
		Debug.Log(isLoaded ? "AdMob: interstitial shown " + interstitialUnitId : "AdMob: no interstitial loaded");
		isLoaded = false;
	}
}
