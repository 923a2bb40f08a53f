/*
 * Opens the address at DigerOyunlarimizKontrol.rndSayi, but only while the static calis flag is
 * true; Start clears that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class digerOyunlarimizButon : MonoBehaviour {

	public static bool calis;
	
	void Start () {

		calis = false;

	}

	public void Basildi()
	{

		if (calis) {
						Application.OpenURL (DigerOyunlarimizKontrol.adresler [DigerOyunlarimizKontrol.rndSayi]);
				}

	}
}
