/*
 * Holds one public target speed, which defaults to 50.
 */
using UnityEngine;

public class GALBERABrakeZone : MonoBehaviour {

	public float targetSpeed = 50f;
}
