// Stand-in for the analytics service's native tracker: logs what it tracks and sends.
using UnityEngine;

public class AndroidGoogleAnalytics
{
	public static AndroidGoogleAnalytics instance = new AndroidGoogleAnalytics();

	private bool isTracking;
	private string trackerId;

	public void StartTracking()
	{
		isTracking = true;
		Debug.Log("Analytics: tracking started");
	}

	public void SetTrackerID(string id)
	{
		trackerId = id;
		Debug.Log("Analytics: tracker " + id);
	}

	public void SendView(string screenName)
	{
		Debug.Log("Analytics: view " + screenName + (isTracking ? " to " + trackerId : " not sent, tracking not started"));
	}

	public void SendEvent(string category, string action, string label)
	{
		Debug.Log("Analytics: event " + category + " / " + action + " / " + label + (isTracking ? " to " + trackerId : " not sent, tracking not started"));
	}
}
