using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (loadAsync (string.Empty));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Adds the levelselect scene on top of the current one, logging progress each frame until it
	/// finishes.
	/// </summary>
	IEnumerator loadAsync(string levelName)
	{
		AsyncOperation operation = Application.LoadLevelAdditiveAsync ("levelselect");
		while (!operation.isDone) {
			yield return operation.isDone;
			print("loading progress: " + operation.progress);
		}
		Debug.Log ("load done");
	}
}
