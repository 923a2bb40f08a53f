/*
 * Holds RPM, speed and gear values that the dashboard display reads.
 */
using UnityEngine;

public class RCCDashboardInputs : MonoBehaviour {



	public float RPM;
	public float KMH;
	public float Gear;
	
	


}
