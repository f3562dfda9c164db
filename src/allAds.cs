using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ad for a place in the game ("loading", "success", "fail") through the ad service.
/// </summary>
public class allAds : MonoBehaviour {
	// store ids, read after "market://details?id="; placeholders until the game is published
	public static string PACKAGE_NAME = "com.example.game";
	public static string MORE_APPS_URL = "com.example.moreapps";

	public void showAllAds(string place){
		Advertisement.Show (place);
	}
}
