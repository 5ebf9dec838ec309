/*
 * Runs a timed loading bar for six one-second steps, shows an interstitial ad midway, then loads
 * the scene named in levels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class AdLevelLoader : MonoBehaviour
{
	
	private int Progress;
	public string levels;
	public Image ProgressBar;
	bool ads;
	// Use this for initialization
	void Start ()
	{
		ads = true;
		Progress = 0;
		StartCoroutine (doLoadLevel(levels));
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	IEnumerator doLoadLevel (string name) {
		
		float i=0.0f;
		while (i < 6) {
			
			// An exact float comparison works here because i only grows in whole 1.0 steps; the
			// loaded ad is shown first, then the next one is requested.
			if (i == 3.0f) {
				GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial ();
				GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
			}


			ProgressBar.fillAmount = i * 2.0f/ 5.0f;
			yield return new WaitForSeconds(1f);
			i = i  +1.0f;
			
		}


		SceneManager.LoadScene (levels);
		yield return null;
	}
}
