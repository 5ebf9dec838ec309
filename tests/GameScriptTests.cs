using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, like Unity's.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each script runs from its start: the test holds what the scene would, plays frames of a quarter
/// second and presses buttons by calling their handlers.
/// </summary>
public class GameScriptTests {

	/// <summary>
	/// Debug.Log writes to Console, so redirecting Console here lets the tests read every logged
	/// line.
	/// </summary>
	StringWriter output = new StringWriter ();
	/// <summary>
	/// The ad stub counts its calls, so the tests can compare how many interstitials were shown and
	/// requested.
	/// </summary>
	GoogleMobileAdsDemoScript admob;

	public GameScriptTests () {
		// Clears the objects, loads, waits, time scale, audio pause, PlayerPrefs and scene
		// requests left by the previous test.
		Engine.Reset ();
		Console.SetOut (output);
		admob = new GameObject ("admob").AddComponent<GoogleMobileAdsDemoScript> ();
	}

	static GameObject Hidden (string name) {
		GameObject hidden = new GameObject (name);
		// Parts that a script should show start hidden, so a true activeSelf proves the script
		// turned them on.
		hidden.SetActive (false);
		return hidden;
	}

	[Fact]
	public void SplashFillsTheBarWithOneAdAtFortyPercentThenAsksForTheMenu () {
		Image bar = new Image ();
		new GameObject ("splash").AddComponent<LevelLoader> ().LoadingBar = bar;
		// Sixteen frames are four seconds of game time: the bar is at 0.3 and no ad has shown yet.
		Engine.Frames (16);
		Assert.Equal (0.3f, bar.fillAmount);
		Assert.Equal (0, admob.interstitialsShown);
		// The seventeenth frame lifts the bar to 0.4, where one interstitial is shown and one is
		// requested.
		Engine.Frames (1);
		Assert.Equal (0.4f, bar.fillAmount);
		Assert.Equal ((1, 1), (admob.interstitialsShown, admob.interstitialsRequested));
		// After 45 frames in all, the bar is full and build index 1 is asked for, still with a
		// single ad.
		Engine.Frames (28);
		Assert.Equal (1f, bar.fillAmount);
		Assert.Equal (1, SceneManager.asked);
		Assert.Equal (1, admob.interstitialsShown);
	}

	[Fact]
	public void AdLevelLoaderFillsInStepsShowsOneAdThenLoadsItsLevel () {
		AdLevelLoader loader = new GameObject ("loader").AddComponent<AdLevelLoader> ();
		loader.levels = "level3";
		loader.ProgressBar = new Image ();
		List<float> fills = new List<float> ();
		// Samples the bar after frames 1, 5, 9 and 13, one second of game time apart, giving 0,
		// 0.4, 0.8, then 1.
		for (int step = 0; step < 4; step++) {
			Engine.Frames (step == 0 ? 1 : 4);
			fills.Add (loader.ProgressBar.fillAmount);
		}
		Assert.Equal (new[] { 0, 0.4f, 0.8f, 1 }, fills);
		Assert.Equal ((1, 1), (admob.interstitialsShown, admob.interstitialsRequested));
		// Frames 14 to 24 ask for no scene, and frame 25 asks for level3.
		Engine.Frames (11);
		Assert.Null (SceneManager.asked);
		Engine.Frames (1);
		Assert.Equal ("level3", SceneManager.asked);
		Assert.Equal (1, admob.interstitialsShown);
	}

	[Fact]
	public void LevelLoadingScreensFollowTheirAsyncLoadUntilDone () {
		Action<Slider>[] loaders = {
			slider => new GameObject ("loader").AddComponent<loadingscript> ().sl = slider,
			slider => new GameObject ("loader").AddComponent<Level2Loader> ().ProgressSlider = slider,
			slider => new GameObject ("loader").AddComponent<Level3Loader> ().ProgressSlider = slider,
			slider => new GameObject ("loader").AddComponent<Level4Loader> ().ProgressSlider = slider,
			slider => new GameObject ("loader").AddComponent<Level5Loader> ().ProgressSlider = slider,
			slider => new GameObject ("loader").AddComponent<Level6Loader> ().ProgressSlider = slider,
		};
		for (int n = 0; n < loaders.Length; n++) {
			// Each loader runs alone, because the previous loader and its load are cleared.
			Engine.Reset ();
			Slider slider = new Slider { maxValue = 100 };
			loaders [n] (slider);
			List<float> values = new List<float> ();
			for (int frame = 0; frame < 5; frame++) {
				Engine.Frames ();
				values.Add (slider.value);
			}
			Assert.Equal ("level" + (n + 1), SceneManager.asked);
			// The load's progress climbs 0.3 a frame to 0.9, which reads as 30, 60, 90 on a 0 to
			// 100 slider. The first frame reads 0, and the fifth frame finishes the load but still
			// reads 90.
			Assert.Equal (new float[] { 0, 30, 60, 90, 90 }, values);
		}
	}

	[Fact]
	public void LoadingAddsLevelSelectAndPrintsProgressUntilDone () {
		new GameObject ("loading").AddComponent<loading> ();
		Engine.Frames (5);
		Assert.Equal ("levelselect", SceneManager.asked);
		// Trim drops the trailing newline, so no empty last line is counted.
		string[] lines = output.ToString ().Trim ().Split (Environment.NewLine);
		Assert.Equal (5, lines.Length);
		Assert.All (lines [..4], line => Assert.StartsWith ("loading progress: ", line));
		Assert.Equal ("load done", lines [4]);
	}

	[Fact]
	public void BackReturnsToBuildIndexOne () {
		new GameObject ("back").AddComponent<backmeon> ().back ();
		Assert.Equal (1, SceneManager.asked);
	}

	[Fact]
	public void ControlChangerSwitchesBetweenTiltAndButtons () {
		controlchanger changer = new GameObject ("controls").AddComponent<controlchanger> ();
		changer.buts = new[] { new GameObject ("left"), new GameObject ("right") };
		changer.TiltModeMarker = Hidden ("tilt marker");
		changer.ButtonModeMarker = new GameObject ("button marker");
		changer.tilt ();
		Assert.False (changer.buts [0].activeSelf || changer.buts [1].activeSelf || changer.ButtonModeMarker.activeSelf);
		// The tilt marker started hidden, so its being active shows that tilt turned it on.
		Assert.True (MobileInputGet.useacc && changer.TiltModeMarker.activeSelf);
		changer.buttonoff ();
		Assert.True (changer.buts [0].activeSelf && changer.buts [1].activeSelf && changer.ButtonModeMarker.activeSelf);
		Assert.False (MobileInputGet.useacc || changer.TiltModeMarker.activeSelf);
	}

	static gamepanel Panel (int timeclock) {
		gamepanel panel = new GameObject ("game panel").AddComponent<gamepanel> ();
		panel.timeclock = timeclock;
		panel.powermeter = 0.5f;
		panel.text = new Text ();
		panel.healthslider = new Slider ();
		panel.pnl = Hidden ("lose panel");
		panel.pnl1 = Hidden ("win panel");
		panel.fmr = Hidden ("result");
		panel.canvasfm = new GameObject ("controls canvas");
		// Sets SceneManager.lastName, which MadLevel.currentLevelName returns, so a win is stored
		// under "completed level2".
		SceneManager.LoadScene ("level2");
		return panel;
	}

	[Fact]
	public void GamePanelCountsDownEachSecondAndPauseHoldsIt () {
		gamepanel panel = Panel (30);
		Engine.Frames (1);
		Assert.Equal ("30", panel.text.text);
		Engine.Frames (4);
		Assert.Equal ("29", panel.text.text);
		// With timeScale at 0 a frame adds no game time, so eight frames leave the clock at 29.
		Time.timeScale = 0;
		Engine.Frames (8);
		Assert.Equal ("29", panel.text.text);
		Time.timeScale = 1;
		Engine.Frames (4);
		Assert.Equal ("28", panel.text.text);
	}

	[Fact]
	public void GamePanelWinRecordsTheLevelWithOneAd () {
		gamepanel panel = Panel (3);
		// After five frames the win panel is still hidden; by 25 frames, which is 6.25 seconds,
		// the win has been shown.
		Engine.Frames (5);
		Assert.False (panel.pnl1.activeSelf);
		Engine.Frames (20);
		Assert.True (panel.fmr.activeSelf && panel.pnl1.activeSelf);
		Assert.False (panel.canvasfm.activeSelf || panel.pnl.activeSelf || gamepanel.check);
		Assert.Equal ("True", PlayerPrefs.GetString ("completed level2"));
		Assert.Equal (1, admob.interstitialsShown);
	}

	[Fact]
	public void GamePanelLoseShowsTheLosePanelWithOneAd () {
		gamepanel panel = Panel (30);
		Engine.Frames (1);
		// Health is static on gamepanel; once it drops to 0.2, eight frames bring up the lose
		// panel with the slider at 0.2.
		gamepanel.Health = 0.2;
		Engine.Frames (8);
		Assert.True (panel.fmr.activeSelf && panel.pnl.activeSelf);
		Assert.False (panel.canvasfm.activeSelf || panel.pnl1.activeSelf);
		Assert.Equal (0.2f, panel.healthslider.value);
		// A loss stores no completion, so GetString falls back to its empty default.
		Assert.Equal ("", PlayerPrefs.GetString ("completed level2"));
		Assert.Equal (1, admob.interstitialsShown);
	}

	[Fact]
	public void ResetTextFollowsVehicleDamage () {
		resettext reset = new GameObject ("reset").AddComponent<resettext> ();
		reset.text = new Text ();
		// rst is static, and each frame the text is expected to show its current value.
		VehicleDamage.rst = 3;
		Engine.Frames ();
		Assert.Equal ("3", reset.text.text);
		VehicleDamage.rst = 5;
		Engine.Frames ();
		Assert.Equal ("5", reset.text.text);
	}

	static menu Menu (bool mainemenu) {
		menu m = new GameObject ("menu").AddComponent<menu> ();
		m.ismenu = m.mainemenu = mainemenu;
		m.pp = Hidden ("pause panel");
		m.panel1 = Hidden ("quit panel");
		m.gmp = new GameObject ("gmp");
		// One frame runs the menu's Start before the test presses any button.
		Engine.Frames ();
		return m;
	}

	[Fact]
	public void MenuStartShowsTheBannerAndHidesGmp () {
		// check is static and may be left true by another test, so it is cleared first to see
		// Start set it.
		gamepanel.check = false;
		menu m = Menu (true);
		Assert.True (admob.banner && gamepanel.check);
		Assert.False (m.gmp.activeSelf);
	}

	[Fact]
	public void PauseFreezesWithAnAdAndResumeUndoesIt () {
		menu m = Menu (false);
		m.pauseme ();
		Assert.Equal ((1, 1), (admob.interstitialsShown, admob.interstitialsRequested));
		Assert.Equal (0, Time.timeScale);
		Assert.True (m.pp.activeSelf && m.gmp.activeSelf && AudioListener.pause);
		Assert.Equal ("off", PlayerPrefs.GetString ("audio1"));
		m.unpauseme ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (m.pp.activeSelf || m.gmp.activeSelf || AudioListener.pause);
		Assert.Equal ("on", PlayerPrefs.GetString ("audio1"));
	}

	[Fact]
	public void MenuButtonsAskForTheirScenes () {
		menu m = Menu (true);
		m.home ();
		Assert.Equal (1, SceneManager.asked);
		m.play ();
		Assert.False (admob.banner);
		Assert.Equal (2, SceneManager.asked);
		Action[] levels = { m.level1, m.level2, m.level3, m.level4, m.level5, m.level6 };
		for (int n = 0; n < levels.Length; n++) {
			// Each level button starts from a paused state with gmp shown and check cleared, so
			// every assert shows that button's own effect. level1 to level6 ask for build indices
			// 9 to 14.
			Time.timeScale = 0;
			m.gmp.SetActive (true);
			gamepanel.check = false;
			levels [n] ();
			Assert.Equal (9 + n, SceneManager.asked);
			Assert.Equal (1, Time.timeScale);
			Assert.False (m.gmp.activeSelf);
			Assert.True (gamepanel.check);
		}
	}

	[Fact]
	public void QuitPanelShowsAReadyAdAndNoQuitResumesInAStartedLevel () {
		// With no Unity ad ready, quit must log nothing from the Ads stub.
		Advertisement.loaded = false;
		// Its Start runs in Menu's frame and sets startup.kl to 1.
		new GameObject ("startup").AddComponent<startup> ();
		menu m = Menu (false);
		m.quit ();
		Assert.DoesNotContain ("Unity Ads", output.ToString ());
		Assert.Equal (0, Time.timeScale);
		Assert.True (m.gmp.activeSelf && m.panel1.activeSelf);
		Advertisement.loaded = true;
		m.quit ();
		Assert.Contains ("Unity Ads: showing an ad", output.ToString ());
		AudioListener.pause = true;
		m.noquit ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (m.gmp.activeSelf || m.panel1.activeSelf || AudioListener.pause);
		Assert.Equal ("on", PlayerPrefs.GetString ("audio1"));
		m.exitapp ();
		Assert.Contains ("Application.Quit", output.ToString ());
	}

	[Fact]
	public void NoQuitKeepsTimeFrozenInALevelBeforeStartupAndResumesOnTheMainMenu () {
		// kl is static and no startup object runs here, so it stays 0 for this test.
		startup.kl = 0;
		menu level = Menu (false);
		level.quit ();
		level.noquit ();
		// In a level with kl at 0, noquit leaves time frozen, while on the main menu it restores
		// it.
		Assert.Equal (0, Time.timeScale);
		Assert.False (level.panel1.activeSelf);
		menu main = Menu (true);
		main.quit ();
		main.noquit ();
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void RateOpensTheStoreAndShareSendsItThroughTheChooser () {
		menu m = Menu (false);
		m.rate_ME ();
		// The text after the OpenURL log is the store address that Share must send.
		string store = output.ToString ().Split ("Application.OpenURL ") [1].Trim ();
		m.Share ();
		// Share starts nothing at once; the activity starts only after a frame.
		Assert.DoesNotContain ("startActivity", output.ToString ());
		Engine.Frames ();
		string log = output.ToString ();
		// The Android stub logs calls as object.method(args) and hands back static fields as their
		// own names, hence ACTION_SEND and a chooser object named
		// android.content.Intent.createChooser.
		Assert.Contains ("android.content.Intent.setAction(android.content.Intent.ACTION_SEND)", log);
		Assert.Contains ("android.content.Intent.setType(text/plain)", log);
		Assert.Contains ("android.content.Intent.putExtra(android.content.Intent.EXTRA_SUBJECT, ", log);
		Assert.Contains ("android.content.Intent.putExtra(android.content.Intent.EXTRA_TEXT, " + store + ")", log);
		Assert.Contains ("android.content.Intent.createChooser(android.content.Intent, Share Via)", log);
		Assert.Contains ("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent.createChooser)", log);
	}
}
