/*
 * Shows one car at a time in the garage, starting with the car saved under "kullanilanAraba"
 * (index 0 if no name matches). Each switch destroys the previous instance, spawns the prefab at
 * sira and reparents it under "araclar" with the prefab's own local transform. Each frame, the
 * price and the lock image are refreshed against the stored XP. Confirming with enough XP saves
 * the car name and the body colour as hex, and flags geriButonGaraj so that leaving keeps the new
 * colour.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class garajKontrol : MonoBehaviour {
	
	public GameObject[] arabalar;
	public int[] fiyatlar;

	public Text fiyatText;

	public Button onayButonu;
	public Button onayButonuEN;

	public Button kameraObje;

	public GameObject kilitResim;
	public GameObject renkSeciciObje;
	public GameObject normalObje;
	public GameObject ortak;
	public GameObject fotografObje;

	public Transform SpawnPos;

	private Transform garajObj;
	private Transform aracTransform;

	public int sira;

	private Vector3 arabaPosition;
	private Vector3 arabaRotation;
	private Vector3 arabaScale;

	private string objeIsim;
	private string aracIsim;

	bool isProcessing;

	private GameObject aracObje;

	private int dil;

	public Color butonRenk;

	public string get_data;
	public string kullaniciIsim;
	
	private HSVPicker renkSecici;
	

	void Start () {

		dil = PlayerPrefs.GetInt ("dil");
		renkSecici = renkSeciciObje.GetComponent<HSVPicker> ();
		
		garajObj = GameObject.Find ("araclar").transform;
		
		aracIsim = PlayerPrefs.GetString ("kullanilanAraba");
		
		for (int i=0; i<arabalar.Length; i++) {
			
			if(arabalar[i].transform.name == aracIsim){
				
				sira=i;
				// Setting i to the length ends the loop at the first match.
				i=arabalar.Length;
			}
		}
		
		aracKontrol ();
		
	}

	void Update () {

		fiyatKontrol ();

	}

	void aracKontrol(){

		// The previous garage car is found by the "playerGaraj" tag, so every prefab in arabalar
		// needs that tag.
		Destroy (GameObject.FindWithTag ("playerGaraj"));

		// The prefab's local position, rotation and scale are kept so they can be reapplied after
		// the instance is parented under "araclar".
		arabaPosition = arabalar [sira].transform.localPosition;
		arabaRotation = arabalar [sira].transform.localEulerAngles;
		arabaScale = arabalar [sira].transform.localScale;
		aracObje = Instantiate (arabalar [sira], SpawnPos.position, Quaternion.identity) as GameObject;
		aracTransform = null;
		parentYapma ();

	}

	void parentYapma(){
		
		// Renaming the instance to the prefab's name lets the Find below locate it by that name.
		aracObje.name = arabalar [sira].transform.name;
		objeIsim = arabalar [sira].transform.name;
		aracTransform = GameObject.Find (objeIsim).transform;
		aracTransform.SetParent (garajObj);
		aracTransform.localPosition = arabaPosition;
		aracTransform.localEulerAngles = arabaRotation;
		aracTransform.localScale = arabaScale;

	}
	
	void fiyatKontrol(){
		
		// Index 0 is treated as free: no price text and no lock.
		if (sira != 0) {
			fiyatText.text = fiyatlar[sira] + "XP";
			SecureInt xp = SecurePrefs.GetInt ("xp");
			if((int)xp < fiyatlar[sira]){
				kilitResim.SetActive(true);
			}else {
				kilitResim.SetActive(false);
			}
		} else {
			fiyatText.text = null;
			kilitResim.SetActive(false);
		}
	}

	public void onayBasildi(){

		SecureInt xp = SecurePrefs.GetInt ("xp");
		if ((int)xp >= fiyatlar [sira]) {
			try{
				reklamKontrol reklam = GameObject.Find ("reklam").GetComponent<reklamKontrol> ();
				// Counts confirms. The first confirm makes 1; the second makes 2, plays an ad and
				// resets to 0. A missing "reklam" object throws here, the catch swallows it, and
				// the confirm still goes on.
				if (reklam.toplamReklamGaraj < 2) {
					reklam.toplamReklamGaraj++;
				}
				if (reklam.toplamReklamGaraj == 2) {
					reklam.unityAdsCalis ();
					reklam.toplamReklamGaraj=0;
				}
			}
			catch{
			}
			PlayerPrefs.SetString ("kullanilanAraba", arabalar [sira].transform.name);
			if (dil == 0) {
				StartCoroutine (butonuRenklendir (onayButonuEN, "yesil"));
			} else {
				StartCoroutine (butonuRenklendir (onayButonu, "yesil"));
			}
			renkSecici.lastColor = renkSecici.currentColor;
			string renk = ColorToHex (renkSecici.currentColor);
			PlayerPrefs.SetString ("bodyRenk", renk);
			// Tells geriButonGaraj not to restore the original body colour on exit.
			geriButonGaraj.onay = true;
		} else {
			if(dil == 0){
				StartCoroutine(butonuRenklendir(onayButonuEN,"kirmizi"));
			}else {
				StartCoroutine(butonuRenklendir(onayButonu,"kirmizi"));
			}
		}	

	}
	
	private string ColorToHex(Color32 color)
	{
		// Alpha is dropped. Pure red gives "FF0000".
		return color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
	}
	
	public void sagOK(){
		sira++;
		// With 5 cars, pressing right at index 4 makes 5, which is clamped back to 4 without
		// respawning.
		if (sira > (arabalar.Length-1)) {
						sira = arabalar.Length-1;
				} else {
						aracKontrol ();
				}

	}

	public void solOK(){
		
		sira--;
		if (sira <= -1) {
						sira = 0;
				} else {
						aracKontrol ();
				}

	}

	/// <summary>
	/// Shows red or green for 1.5 seconds of scaled time, then restores butonRenk.
	/// </summary>
	IEnumerator butonuRenklendir(Button buton, string gelenRenk){

				if(gelenRenk == "kirmizi"){
						buton.image.color = Color.red;
				}else{
						buton.image.color = Color.green;
				}

				yield return new WaitForSeconds(1.5f);
				buton.image.color = butonRenk;

	}

	void OnHideUnity(bool isGameShown) {

		if (!isGameShown)
		{
			
			Time.timeScale = 0;
		}
		else
		{
			
			Time.timeScale = 1;
		}
	}
	
}
