using UnityEngine;

public class oyunKontrol : MonoBehaviour {

	// collider1 park leveli bittiginde true yapiyor.
	public static bool parkBitisCalis;

}
