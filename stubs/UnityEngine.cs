// Stand-in for the Unity engine, which is not on this machine: the members the scripts call, and
// a frame loop (Engine) that plays the engine's part. Scenes are not built; loads are recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<MonoBehaviour> components = new List<MonoBehaviour> ();
		public string name;
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
		}

		public static GameObject Find (string name) {
			return all.Find (g => g.activeSelf && g.name == name);
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : MonoBehaviour, new() {
			T component = new T ();
			components.Add (component);
			return component;
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}
	}

	public class MonoBehaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (routine);
		}

		public static void print (object message) {
			Debug.Log (message);
		}

		internal void Send (string message) {
			GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}
	}

	/// <summary>
	/// The engine's part: each frame advances time by its seconds times Time.timeScale, steps the
	/// async loads, calls Start once then Update on behaviours of active objects, then resumes
	/// the coroutines whose wait is over.
	/// </summary>
	public static class Engine {
		static int frame;
		static List<(IEnumerator routine, Func<bool> ready)> waiting = new List<(IEnumerator, Func<bool>)> ();
		internal static List<AsyncOperation> loads = new List<AsyncOperation> ();

		public static void Frames (int count = 1, float seconds = 0.25f) {
			for (int n = 0; n < count; n++) {
				frame++;
				Time.time += seconds * Time.timeScale;
				foreach (AsyncOperation load in loads.ToArray ())
					load.Step ();
				List<MonoBehaviour> live = GameObject.all.Where (g => g.activeSelf).SelectMany (g => g.components).ToList ();
				foreach (MonoBehaviour behaviour in live.Where (b => !b.started)) {
					behaviour.started = true;
					behaviour.Send ("Start");
				}
				foreach (MonoBehaviour behaviour in live)
					behaviour.Send ("Update");
				foreach (var wait in waiting.ToArray ()) {
					if (wait.ready ()) {
						waiting.Remove (wait);
						Resume (wait.routine);
					}
				}
			}
		}

		internal static void Resume (IEnumerator routine) {
			if (!routine.MoveNext ())
				return;
			object current = routine.Current;
			int yielded = frame;
			float until = Time.time + (current is WaitForSeconds wait ? wait.seconds : 0);
			if (current is AsyncOperation load)
				waiting.Add ((routine, () => load.isDone));
			else if (current is WaitForSeconds)
				waiting.Add ((routine, () => Time.time >= until));
			else if (current is WaitForEndOfFrame)
				waiting.Add ((routine, () => true));
			else
				waiting.Add ((routine, () => frame > yielded));
		}

		/// <summary>
		/// Empties the engine's static state, as a fresh start of the game would.
		/// </summary>
		public static void Reset () {
			GameObject.all.Clear ();
			waiting.Clear ();
			loads.Clear ();
			Time.timeScale = 1;
			AudioListener.pause = false;
			PlayerPrefs.values.Clear ();
			SceneManagement.SceneManager.asked = SceneManagement.SceneManager.lastName = null;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float time;
	}

	public static class Mathf {
		public static int RoundToInt (float f) {
			return (int)Math.Round (f);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, string> values = new Dictionary<string, string> ();

		public static void SetString (string key, string value) {
			values [key] = value;
		}

		public static string GetString (string key) {
			return values.GetValueOrDefault (key, "");
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}

	/// <summary>
	/// An async scene load: its progress climbs a step a frame to 0.9, then it is done.
	/// </summary>
	public class AsyncOperation {
		public float progress;
		public bool isDone;

		internal AsyncOperation () {
			Engine.loads.Add (this);
		}

		internal void Step () {
			if (progress < 0.9f) {
				progress = Math.Min (0.9f, progress + 0.3f);
			} else {
				progress = 1;
				isDone = true;
				Engine.loads.Remove (this);
			}
		}
	}

	public static class Application {
		public static void LoadLevel (int index) {
			SceneManagement.SceneManager.asked = index;
		}

		public static AsyncOperation LoadLevelAdditiveAsync (string name) {
			return SceneManagement.SceneManager.LoadSceneAsync (name);
		}

		public static void Quit () {
			Debug.Log ("Application.Quit");
		}

		public static void OpenURL (string url) {
			Debug.Log ("Application.OpenURL " + url);
		}
	}
}

namespace UnityEngine.SceneManagement {

	/// <summary>
	/// Records the build index or scene name last asked for, and the name last loaded.
	/// </summary>
	public static class SceneManager {
		public static object asked;
		public static string lastName;

		public static void LoadScene (string name) {
			asked = lastName = name;
		}

		public static AsyncOperation LoadSceneAsync (string name) {
			LoadScene (name);
			return new AsyncOperation ();
		}
	}
}

namespace UnityEngine.UI {

	public class Image {
		float fill;
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0, 1); }
		}
	}

	public class Slider {
		public float minValue;
		public float maxValue = 1;
		float current;
		public float value {
			get { return current; }
			set { current = Math.Clamp (value, minValue, maxValue); }
		}
	}

	public class Text {
		public string text;
	}
}
