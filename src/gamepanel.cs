/*
 * Runs one timed round: a coroutine shows timeclock and counts it down once a second, while Update
 * compares the static Health with powermeter every frame. Dropping below powermeter shows the loss
 * panel pnl; running out the clock with Health still at or above it shows pnl1 and marks the
 * current level completed. Either ending clears the static check flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gamepanel : MonoBehaviour {

	public GameObject pnl;
	public GameObject pnl1;
	public int timeclock;
	public static double Health;
	public static int MaxHealth;
	public Text text;

	public  Slider healthslider;

	public float powermeter;

	public GameObject fmr;
	public  GameObject canvasfm;

	public static bool check;
	bool showAd;
	// Use this for initialization
	void Start () {
		check = true;
		Health = 1;
		MaxHealth = 100;
		StartCoroutine(timer());
		showAd = true;
	}
	
	// Update is called once per frame
	void Update () {

		// Checked every frame; showAd limits the interstitial to one showing, whether the round is
		// lost or won.
		if (Health < powermeter) {
			check = false;
			print ("level1 ty gya");
			canvasfm.SetActive (false);
			fmr.SetActive (true);
			pnl.SetActive (true);
			if (showAd == true) {
				GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
				showAd = false;
			}
		}

		healthslider.value = (float)Health;


		// The win is checked at 1, not 0: starting from 30, timeclock reaches 1 about 28 seconds
		// in, while the text still shows 2.
		if (timeclock <= 1 && Health >= powermeter) {
			check = false;
			fmr.SetActive (true);
			canvasfm.SetActive (false);
			pnl1.SetActive (true);
			MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
			if (showAd == true) {
				GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
				showAd = false;
			}
		}
	}

	IEnumerator timer(){
		do {
			text.text = timeclock.ToString ();
			timeclock--;
			yield return new WaitForSeconds (1);

		} while (timeclock>=0);


	}
}
