/*
 * Loads the "level3" scene asynchronously on start and shows its progress on a slider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Level3Loader : MonoBehaviour {

	private int Progress;
	public Slider ProgressSlider;

	// Use this for initialization
	void Start ()
	{
		Progress = 0;
		StartCoroutine (doLoadLevel("level3"));
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	IEnumerator doLoadLevel (string name) {

		AsyncOperation async = SceneManager.LoadSceneAsync(name);
		while(!async.isDone )
		{
			Progress = Mathf.RoundToInt(async.progress*100);
			
			ProgressSlider.value = Progress;

			// Waits one frame per check; the loop ends once isDone is true and the new scene
			// replaces this one.
			yield return null;
		}
	}
}
