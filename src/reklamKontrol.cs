/*
 * Starts Unity Ads in Awake, or logs that the platform is unsupported. Each unityAdsCalis call
 * shows the "baslangic" placement only when it is ready and otherwise does nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class reklamKontrol : MonoBehaviour {

	// garajKontrol her onayda artiriyor; 2 oldugunda reklam gosterilip sifirlaniyor.
	public int toplamReklamGaraj;

	void Awake(){
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID",false);
		} else {
			Debug.Log("Platform not supported");
		}
	}

	public void unityAdsCalis(){
		if (Advertisement.IsReady ("baslangic")) {
			Advertisement.Show ("baslangic", new ShowOptions ());
		}
	}

}
