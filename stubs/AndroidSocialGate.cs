// Stand-in for the share service: logs the share sheet it would open.
using UnityEngine;

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D image, string packageName)
	{
		Debug.Log("Share to " + (packageName == string.Empty ? "any app" : packageName) + ": " + caption + " | " + message
			+ (image != null ? " | with screenshot" : string.Empty));
	}
}
