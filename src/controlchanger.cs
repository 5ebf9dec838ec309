/*
 * Switches steering between tilt and on-screen buttons: each handler shows or hides the first two
 * entries of buts, sets the static MobileInputGet.useacc, and swaps which mode marker is visible,
 * so buts needs at least two elements.
 */
using UnityEngine;

public class controlchanger : MonoBehaviour {


	public GameObject ButtonModeMarker;
	public GameObject TiltModeMarker;
	public GameObject[] buts;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void tilt()
	{
		buts [0].SetActive (false);
		buts [1].SetActive (false);
		if(MobileInputGet.useacc==false)
		{
			MobileInputGet.useacc=true;
		}
		TiltModeMarker.SetActive (true);
		ButtonModeMarker.SetActive (false);
	}

	public void buttonoff()
	{
		buts [0].SetActive (true);
		buts [1].SetActive (true);
		if(MobileInputGet.useacc==true)
		{
			MobileInputGet.useacc=false;
		}
		TiltModeMarker.SetActive (false);
		ButtonModeMarker.SetActive (true);
	}

}
