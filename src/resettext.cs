using UnityEngine;
using UnityEngine.UI;
public class resettext : MonoBehaviour {

	public Text text;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the static VehicleDamage.rst into the label every frame.
		text.text=VehicleDamage.rst.ToString();
	}
}
