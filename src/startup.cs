using UnityEngine;

public class startup : MonoBehaviour {

	public static int kl;

	// Use this for initialization
	void Start () {
		kl = 1;
	}
}
