/*
 * Holds rst, a static count that the reset text displays each frame.
 */
using UnityEngine;

public class VehicleDamage : MonoBehaviour {

	public static int rst;
}
