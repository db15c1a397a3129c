// Stand-in for the analytics service's native tracker: logs what it tracks and sends.
using UnityEngine;

public class AndroidGoogleAnalytics
{
	public static AndroidGoogleAnalytics instance = new AndroidGoogleAnalytics();

	public void StartTracking()
	{
		Debug.Log("Analytics: tracking started");
	}

	public void SetTrackerID(string id)
	{
		Debug.Log("Analytics: tracker " + id);
	}

	public void SendView(string screenName)
	{
		Debug.Log("Analytics: view " + screenName);
	}

	public void SendEvent(string category, string action, string label)
	{
		Debug.Log("Analytics: event " + category + " / " + action + " / " + label);
	}
}
