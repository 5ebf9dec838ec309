// The host's part of the first scene: the "admob" object and the splash LevelLoader with its bar.
// Frames play until a scene is asked for.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

new GameObject ("admob").AddComponent<GoogleMobileAdsDemoScript> ();
Image bar = new Image ();
new GameObject ("splash").AddComponent<LevelLoader> ().LoadingBar = bar;
int shown = -1;
while (SceneManager.asked == null) {
	Engine.Frames ();
	if (Mathf.RoundToInt (bar.fillAmount * 100) != shown) {
		shown = Mathf.RoundToInt (bar.fillAmount * 100);
		Console.WriteLine ("loading bar: " + shown + "%");
	}
}
Console.WriteLine ("build index asked for: " + SceneManager.asked);
