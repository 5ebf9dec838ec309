// Replacement for the level-manager asset, which cannot be had: the two members gamepanel calls.
// The current level is the one last loaded by name; completion is kept per level in PlayerPrefs.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MadLevelManager {

	public static class MadLevel {
		public static string currentLevelName {
			get { return SceneManager.lastName; }
		}
	}

	public static class MadLevelProfile {
		public static void SetCompleted (string levelName, bool completed) {
			PlayerPrefs.SetString ("completed " + levelName, completed.ToString ());
		}
	}
}
