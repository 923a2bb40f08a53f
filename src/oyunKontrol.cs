using UnityEngine;

public class oyunKontrol : MonoBehaviour {

	// Park bitis menusu; Inspector'dan atanir.
	public GameObject parkModuBitis;

	// collider1 park leveli bittiginde true yapiyor; Update bunu gorunce bitis menusunu aciyor.
	public static bool parkBitisCalis;

	void Start () {
		// Static deger sahne yuklemesinden sonra da kaliyor.
		parkBitisCalis = false;
	}

	void Update () {
		if (parkBitisCalis) {
			parkModuBitis.SetActive (true);
		}
	}

}
