/*
 * Shows the saved options on the settings screen. Each frame it reads five integer settings from
 * PlayerPrefs and turns each one into a visual state. For sound and music it toggles one of two
 * objects; for control, graphics and language it tints one of several Images with the selected
 * colour. Nothing is written back, so whatever code stores these keys is what drives this screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ayarlarKontrol : MonoBehaviour {

	/// <summary>
	/// Each value is an option index read from PlayerPrefs. Only 0 and 1 (and 2 for kontrol) change
	/// the display; any other value leaves the last shown state in place.
	/// </summary>
	private int ses, muzik, kontrol, grafik, dil;

	/// <summary>
	/// Filled in the inspector and indexed by the stored value. sesler, muzikler, grafikler and
	/// diller need two entries each, and kontroller needs three.
	/// </summary>
	public GameObject[] kontroller, grafikler, diller, sesler, muzikler;

	public Color normal, secili;

	//Kayıtlı ayarları her karede PlayerPrefs'ten okuyup seçili görünümleri güncelliyoruz. Daha önce ayar değiştirilmediyse değer 0 geliyor.
	void Update () {
		this.kontrol = PlayerPrefs.GetInt("kontrol");
		grafik = PlayerPrefs.GetInt("grafik");
		dil = PlayerPrefs.GetInt("dil");
		ses = PlayerPrefs.GetInt("ses");
		muzik = PlayerPrefs.GetInt("muzik");

		seslerKontrol ();
		muziklerKontrol ();
		kontrollerKontrol ();
		grafikKontrol ();
		dillerKontrol ();
	}

	//Sesin açık olup olmaması
	void seslerKontrol(){
		
		// For 0 or 1 exactly one of the two objects is active. For example, ses 1 hides sesler[0]
		// and shows sesler[1].
		if (ses == 0) {
			sesler [0].SetActive (true);
			sesler [1].SetActive (false);
		}

		if (ses == 1) {
			sesler [0].SetActive (false);
			sesler [1].SetActive (true);
		}
		
	}

	//Müziğin açık olup olmaması
	void muziklerKontrol(){
		
		if (muzik == 0) {
			muzikler [0].SetActive (true);
			muzikler [1].SetActive (false);
		}

		if (muzik == 1) {
			muzikler [0].SetActive (false);
			muzikler [1].SetActive (true);
		}
		
	}

	//Kontrollerin seçili olmasına göre gerekli işlemleri yapıyor
	void kontrollerKontrol(){
		
		// The stored index picks which of the three images gets secili. For kontrol 2, images 0
		// and 1 get normal and image 2 gets secili.
		if (this.kontrol == 0) {
			this.kontroller [0].GetComponent<Image> ().color = secili;
			this.kontroller [1].GetComponent<Image> ().color = normal;
			this.kontroller [2].GetComponent<Image> ().color = normal;
		}

		if (this.kontrol == 1) {
			this.kontroller [0].GetComponent<Image> ().color = normal;
			this.kontroller [1].GetComponent<Image> ().color = secili;
			this.kontroller [2].GetComponent<Image> ().color = normal;
		}

		if (this.kontrol == 2) {
			this.kontroller [0].GetComponent<Image> ().color = normal;
			this.kontroller [1].GetComponent<Image> ().color = normal;
			this.kontroller [2].GetComponent<Image> ().color = secili;
		}

	}

	//Grafiklerin seçili olmasına göre gerekli işlemleri yapıyor
	void grafikKontrol(){

		if (grafik == 0) {
			grafikler [0].GetComponent<Image> ().color = secili;
			grafikler [1].GetComponent<Image> ().color = normal;
		}
		
		if (grafik == 1) {
			grafikler [0].GetComponent<Image> ().color = normal;
			grafikler [1].GetComponent<Image> ().color = secili;
		}
		
	}

	//Dillerin seçili olmasına göre gerekli işlemleri yapıyor
	void dillerKontrol(){
		
		if (dil == 0) {
			diller [0].GetComponent<Image> ().color = secili;
			diller [1].GetComponent<Image> ().color = normal;
		}
		
		if (dil == 1) {
			diller [0].GetComponent<Image> ().color = normal;
			diller [1].GetComponent<Image> ().color = secili;
		}
		
	}
	
}
