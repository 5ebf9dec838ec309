/*
 * Fills a loading image over eleven one-second steps, shows an interstitial ad at step four, then
 * loads build index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour {
	public Image LoadingBar;

	// Use this for initialization
	public void Start () {
		
		StartCoroutine (LevelCoroutine ());
		
	}


	public void LoadLevel () {

	}

	IEnumerator LevelCoroutine () {
		float i=0.0f;
		while (i <= 10) {
			// i runs from 0 to 10, giving fill amounts from 0.0 to 1.0; for example, i=4 gives
			// 0.4.
			LoadingBar.fillAmount = i / 10.0f;
			if (i == 4.0f) {
				GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial ();
				GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
			}
			yield return new WaitForSeconds (1f);
			i = i+ 1.0f;
		}
		
		Application.LoadLevel (1);
	}

}
