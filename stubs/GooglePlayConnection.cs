// Stand-in for the game service's sign-in: logs the connection it would make.
using UnityEngine;

public class GooglePlayConnection
{
	public static GooglePlayConnection instance = new GooglePlayConnection();

	public void connect()
	{
		Debug.Log("Google Play: connecting");
	}
}
