using UnityEngine;

/// <summary>
/// Each scene can have its own back button; it always returns to build index 1.
/// </summary>
public class backmeon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void back()
	{
		Application.LoadLevel (1);
	}

}
