using UnityEngine;

public class MobileInputGet : MonoBehaviour {

	/// <summary>
	/// True for tilt steering; static, so it keeps its value across scene loads.
	/// </summary>
	public static bool useacc;
}
