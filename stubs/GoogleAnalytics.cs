// Stand-in for the analytics service: logs each screen it is told of.
using UnityEngine;

public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics();

	public void LogScreen(string title)
	{
		Debug.Log("Analytics: screen " + title);
	}
}
