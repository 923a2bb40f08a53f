/*
 * Every 0.3 seconds this reads "xp" through SecurePrefs into the object's Text, adding an " XP"
 * suffix only in the "harita1" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class xpText : MonoBehaviour {

	SecureInt sayi;

	void Start(){

		InvokeRepeating ("xpYazdirma", 0.3f, 0.3f);
	}

	void xpYazdirma(){

		if (Application.loadedLevelName == "harita1") {
			sayi = SecurePrefs.GetInt("xp");
			GetComponent<Text>().text = sayi.ToString () + "  XP";
		} else{
			sayi = SecurePrefs.GetInt("xp");
			GetComponent<Text>().text = sayi.ToString ();
		}

	}

}
