/*
 * On start, loads the scene named level1 asynchronously and each frame copies its progress, scaled
 * to a whole number from 0 to 100, into the slider sl.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class loadingscript : MonoBehaviour {



	
	int Progress;
	public Slider sl;

	// Use this for initialization
	void Start () {
		StartCoroutine (doLoadLevel ("level1"));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator doLoadLevel(string name) {
		
		
		Progress = 0;
		AsyncOperation async = SceneManager.LoadSceneAsync (name);
		
		while (!async.isDone) {
			// For example, progress 0.45 becomes 45.
			Progress = Mathf.RoundToInt(async.progress * 100);
			sl.value=Progress;
			yield return null;
		}
		
		yield return null;
		
	}




}
