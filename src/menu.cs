/*
 * Button handlers for the menus and the in-game pause and quit dialogs. Pausing and quitting
 * freeze play with a time scale of 0 and show the gmp overlay, while unpausing and every level
 * handler set it back to 1. Scenes load by build index, and ads come from the component on the
 * object named admob.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class menu : MonoBehaviour {

	public bool  ismenu;
	public GameObject pp;
	public GameObject panel1;
	public GameObject gmp;
	public bool mainemenu;
	public bool restartme;
	int kl;

	// Use this for initialization
	void Start () {
		// The banner is shown only when ismenu is true; play hides it again.
		if (ismenu) {
			GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().showbanner ();
	
		}
		// Resets the static flag that gamepanel clears when a round ends.
		gamepanel.check = true;
		kl=0;
		gmp.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void pauseme()
	{
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();
		// A scale of 0 also stalls WaitForSeconds, so gamepanel's countdown stops until the scale
		// returns to 1.
		Time.timeScale = 0;
		pp.SetActive (true);
		gmp.SetActive (true);
		AudioListener.pause = true;
		PlayerPrefs.SetString ("audio1", "off");
	}
	public void unpauseme()
	{
		Time.timeScale=1;
		pp.SetActive (false);
		gmp.SetActive (false);
		AudioListener.pause = false;
		PlayerPrefs.SetString ("audio1", "on");
	}

	public void home()
	{
		Application.LoadLevel (1);
	}
	/// <summary>
	/// level1 to level6 load build indices 9 to 14; each resets the time scale, which may still be
	/// 0 from a pause.
	/// </summary>
	public void level1()
	{
		Time.timeScale = 1;
		Application.LoadLevel (9);
		gmp.SetActive (false);
		gamepanel.check = true;
	}

	public void level2()
	{
		Time.timeScale = 1;
		gmp.SetActive (false);
		Application.LoadLevel (10);
		gamepanel.check = true;
	}

	public void level3()
	{
		Time.timeScale = 1;
		Application.LoadLevel (11);
		gmp.SetActive (false);
		gamepanel.check = true;
	}

	public void level4()
	{
		gmp.SetActive (false);
		Application.LoadLevel (12);
		Time.timeScale = 1;
		gamepanel.check = true;
	}

	public void level5()
	{
		gmp.SetActive (false);
		Application.LoadLevel (13);
		Time.timeScale = 1;
		gamepanel.check = true;
	}
	public void level6()
	{
		gmp.SetActive (false);
		Time.timeScale = 1;
		Application.LoadLevel (14);
		gamepanel.check = true;
	}

	public void play()
	{
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().hidebanner();
		Application.LoadLevel (2);
	}

	public void quit()
	{

		// An ad is shown only if one is ready; the dialog opens either way.
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		Time.timeScale = 0;
		gmp.SetActive (true);
		panel1.SetActive (true);
	}

	public void noquit()
	{
		// Time resumes on the main menu, or elsewhere when startup.kl is positive; otherwise play
		// stays frozen, though audio is unpaused in every case.
		if (startup.kl > 0 && mainemenu==false) {
			Time.timeScale = 1;
		} else if (mainemenu==true) {
			Time.timeScale = 1;
		}
		gmp.SetActive (false);
		panel1.SetActive (false);
		AudioListener.pause = false;
		PlayerPrefs.SetString ("audio1", "on");
	}
	public void exitapp()
	{
		Application.Quit ();
	}

	public void More()
	{
	}
	public void rate_ME()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.crashed.carwar");
	}
	public void Share()
	{
		StartCoroutine (ShareAndroidText ());
	}

	IEnumerator ShareAndroidText()
	{
		// After the frame ends, builds a plain-text send intent with a subject and the store link
		// and opens the system share chooser from the current activity; this works only on
		// Android.
		yield return new WaitForEndOfFrame ();
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "crashed car war 3d");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),"https://play.google.com/store/apps/details?id=com.example.crashed.carwar");
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", jChooser);
	}
}
