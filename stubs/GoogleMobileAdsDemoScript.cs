// Stand-in for the AdMob script on the "admob" object: no ad service here, so each call logs what
// it would show or request and counts it.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public bool banner;
	public int interstitialsShown;
	public int interstitialsRequested;

	public void showbanner () {
		banner = true;
		Debug.Log ("AdMob: showing the banner");
	}

	public void hidebanner () {
		banner = false;
		Debug.Log ("AdMob: hiding the banner");
	}

	public void ShowInterstitial () {
		interstitialsShown++;
		Debug.Log ("AdMob: showing an interstitial");
	}

	public void RequestInterstitial () {
		interstitialsRequested++;
		Debug.Log ("AdMob: requesting an interstitial");
	}
}
