/*
 * Cycles two sets of traffic light materials in opposition, without end. While a set shows red,
 * the BoxCollider on the first child of each child of its group object is enabled, and while it
 * shows green, those colliders are disabled. A full cycle lasts 12 seconds: 5 seconds in one
 * state, 1 second with both sets yellow, 5 seconds in the swapped state, then 1 more second of
 * yellow.
 */
using UnityEngine;
using System.Collections;


public class trafikIsigiKontrol : MonoBehaviour {

	//kırmızı
	public Material kirmizi;
	public Material kirmizi1;
	//sarı
	public Material sari;
	public Material sari1;
	//yeşil
	public Material yesil;
	public Material yesil1;

	public Color acikKirmizi;
	public Color acikSari;
	public Color acikYesil;
	public Color kapaliKirmizi;
	public Color kapaliSari;
	public Color kapaliYesil;


	public GameObject childObje;
	public GameObject childObje2;




	/// <summary>
	/// Starts with the first set red and the second set green, then launches the cycle.
	/// </summary>
	void Start () {


	
			kirmiziBaslicakKontrol ();
			yesilBaslicakKontrol ();
			isikRenkKontrolCalisma ();
	}

	void kirmiziBaslicakKontrol(){

		kirmizi.color = acikKirmizi;
		sari.color = kapaliSari;
		yesil.color = kapaliYesil;


		for (int a = 0; a < childObje.transform.childCount; a++) {

			childObje.transform.GetChild (a).GetChild (0).GetComponent<BoxCollider> ().enabled = true;


		}
	
	}

	void yesilBaslicakKontrol(){

		kirmizi1.color = kapaliKirmizi;
		sari1.color = kapaliSari;
		yesil1.color = acikYesil;

		for (int a = 0; a < childObje2.transform.childCount; a++) {

			childObje2.transform.GetChild (a).GetChild (0).GetComponent<BoxCollider> ().enabled = false;


		}


	}





	void Update () {




	}

	//isik renk kontrol
	void isikRenkKontrolCalisma(){
		StartCoroutine (isikRenkKontrol());


	}
	/// <summary>
	/// Colours are set on the material assets, so every renderer sharing a material changes with
	/// it.
	/// </summary>
	IEnumerator isikRenkKontrol(){
		
	
		yield return new WaitForSeconds (5);


		// Both sets show yellow for one second before each swap, and neither group's colliders
		// change during it.
		kirmizi.color = kapaliKirmizi;
		sari.color = acikSari;
		yesil.color = kapaliYesil;

		kirmizi1.color = kapaliKirmizi;
		sari1.color = acikSari;
		yesil1.color = kapaliYesil;

		yield return new WaitForSeconds (1);

		kirmizi.color = kapaliKirmizi;
		sari.color = kapaliSari;
		yesil.color = acikYesil;

		kirmizi1.color = acikKirmizi;
		sari1.color = kapaliSari;
		yesil1.color = kapaliYesil;


		// The first group's colliders switch off as its lights turn green, and the second group's
		// switch on as its lights turn red.
		for (int a = 0; a < childObje.transform.childCount; a++) {

			childObje.transform.GetChild (a).GetChild (0).GetComponent<BoxCollider> ().enabled = false;


		}

		for (int a = 0; a < childObje2.transform.childCount; a++) {

			childObje2.transform.GetChild (a).GetChild (0).GetComponent<BoxCollider> ().enabled = true;


		}





		yield return new WaitForSeconds (5);


		kirmizi.color = kapaliKirmizi;
		sari.color = acikSari;
		yesil.color = kapaliYesil;

		kirmizi1.color = kapaliKirmizi;
		sari1.color = acikSari;
		yesil1.color = kapaliYesil;

		yield return new WaitForSeconds (1);

		kirmizi.color = acikKirmizi;
		sari.color = kapaliSari;
		yesil.color = kapaliYesil;

		kirmizi1.color = kapaliKirmizi;
		sari1.color = kapaliSari;
		yesil1.color = acikYesil;

		for (int a = 0; a < childObje.transform.childCount; a++) {

			childObje.transform.GetChild (a).GetChild (0).GetComponent<BoxCollider> ().enabled = true;


		}

		for (int a = 0; a < childObje2.transform.childCount; a++) {

			childObje2.transform.GetChild (a).GetChild (0).GetComponent<BoxCollider> ().enabled = false;


		}

		// Starts a fresh coroutine for the next cycle instead of looping, and this one then ends.
		isikRenkKontrolCalisma ();



	}


}
