/*
 * Fills the free-gold screen from the list that bedavaAltinVeri downloads. Start waits until
 * Update sees entries in that list, then reads them as triples of image address, link address and
 * gold amount. It enables one button per triple, disables the rest, and downloads each image into
 * its button. Update also dims buttons whose reward flag in PlayerPrefs is 1. bedavaaltinButon
 * reads adresler and verilecekAltin by button index, so list order must match button order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System;

public class bedavaAltinKontrol : MonoBehaviour {
	
	public Button[] butonDizi;

	/// <summary>
	/// Number of triples read, which is also the number of buttons enabled and images loaded.
	/// </summary>
	private int sayac;
	
	public List<string> adresler = new List<string>();
	public List<SecureInt> verilecekAltin = new List<SecureInt>();
	public List<string> url = new List<string>();

	private int sayi;
	private Rect spriteRect;
	private bedavaAltinVeri veri;

	private int video, faceLike, youtube, website, twitter, secenek3, secenek4, secenek5, secenek6, secenek7, secenek8, secenek9, secenek10, secenek11, secenek12, secenek13, secenek14, secenek15, secenek16, secenek17, secenek18;

	void Awake () {
		sayi = 0;
		veri = GetComponent<bedavaAltinVeri> ();
	}
	
	//Bedava altın sayfasındaki görseller ve link bilgilerinin  weblerden MYSQL verisi çekilerek sahneye yükleme işlemi
	IEnumerator Start () {
		// sayi stays 0 until Update copies a non-zero gelenDizi.Count, that is, until the download
		// has added its pieces.
		while (sayi == 0) {
			yield return null;
		}

		this.sayac = 0;

		try{
		// Each pass reads three pieces and advances i by 3 in total. Example: four pieces [img,
		// link, "50", ""] give Count 4; at i=0 one triple is read, i becomes 3, 3 < 3 fails, and
		// sayac ends at 1. Any exception, such as a non-numeric amount, ends the loop and keeps
		// the entries read so far.
		for (int i = 0; i < veri.gelenDizi.Count - 1; i++) {

			url.Add(veri.gelenDizi[i]);
			adresler.Add (veri.gelenDizi[i+1]);
			verilecekAltin.Add (int.Parse(veri.gelenDizi[i+2]));
			
			butonDizi [this.sayac].interactable = true;
			this.sayac++;
			
			i = i + 2;

		}
		}catch{
		}

		// Buttons without data are made inert, both as Buttons and through their EventTrigger.
		for(int i = this.sayac; i < butonDizi.Length;i++){
			butonDizi[i].interactable = false;
			butonDizi[i].GetComponent<EventTrigger>().enabled = false;
		}
		
		for (int i = 0; i < this.sayac; i++) {
			
			string gurl = url [i].Trim ();
			
			if (gurl != null) {
				WWW www = new WWW (gurl);
				yield return www;
				
				// The sprite covers the whole downloaded texture, with its pivot at the centre.
				spriteRect = new Rect (0, 0, www.texture.width, www.texture.height);

				butonDizi [i].image.sprite = Sprite.Create (www.texture, spriteRect, new Vector2 (0.5f, 0.5f));
			}
			
		}

	}

	void Update(){
		faceLike = PlayerPrefs.GetInt ("faceLike");
		youtube = PlayerPrefs.GetInt ("youtube");
		website = PlayerPrefs.GetInt ("website");
		twitter = PlayerPrefs.GetInt ("twitter");
		video = PlayerPrefs.GetInt ("video");

		secenek3 = PlayerPrefs.GetInt ("secenek3");
		secenek4 = PlayerPrefs.GetInt ("secenek4");
		secenek5 = PlayerPrefs.GetInt ("secenek5");
		secenek6 = PlayerPrefs.GetInt ("secenek6");
		secenek7 = PlayerPrefs.GetInt ("secenek7");
		secenek8 = PlayerPrefs.GetInt ("secenek8");
		secenek9 = PlayerPrefs.GetInt ("secenek9");
		secenek10 = PlayerPrefs.GetInt ("secenek10");
		secenek11 = PlayerPrefs.GetInt ("secenek11");
		secenek12 = PlayerPrefs.GetInt ("secenek12");
		secenek13 = PlayerPrefs.GetInt ("secenek13");
		secenek14 = PlayerPrefs.GetInt ("secenek14");
		secenek15 = PlayerPrefs.GetInt ("secenek15");
		secenek16 = PlayerPrefs.GetInt ("secenek16");
		secenek17 = PlayerPrefs.GetInt ("secenek17");
		secenek18 = PlayerPrefs.GetInt ("secenek18");

		try{
			sayi = veri.gelenDizi.Count;
		}catch{
		}
		
		// Alpha 0.68 marks a reward already claimed and 1 marks one still open. faceLike, youtube,
		// website and twitter map to buttons 1 to 4.
		if (faceLike == 1) {
			Color cL = butonDizi [1].image.color;
			cL.a = 0.68f;
			butonDizi [1].image.color = cL;
		}else{
			Color cL = butonDizi [1].image.color;
			cL.a = 1;
			butonDizi [1].image.color = cL;
		}
		
		if (youtube == 1) {
			Color cL = butonDizi [2].image.color;
			cL.a = 0.68f;
			butonDizi [2].image.color = cL;
		}else{
			Color cL = butonDizi [2].image.color;
			cL.a = 1;
			butonDizi [2].image.color = cL;
		}
		
		if (website == 1) {
			Color cL = butonDizi [3].image.color;
			cL.a = 0.68f;
			butonDizi [3].image.color = cL;
		}else{
			Color cL = butonDizi [3].image.color;
			cL.a = 1;
			butonDizi [3].image.color = cL;
		}
		
		if (twitter == 1) {
			Color cL = butonDizi [4].image.color;
			cL.a = 0.68f;
			butonDizi [4].image.color = cL;
		}else{
			Color cL = butonDizi [4].image.color;
			cL.a = 1;
			butonDizi [4].image.color = cL;
		}

		// Maps secenek3 to secenek18 onto buttons 5 to 20. At i 4 the key is secenek3 and the
		// button is 5; at i 19 the key is secenek18 and the button is 20. These match the indexes
		// bedavaaltinButon uses.
		for (int i = 4; i < 20; i++) {
			if(PlayerPrefs.GetInt ("secenek"+(i-1)) == 1){
				Color cL = butonDizi[i+1].image.color;
				cL.a = 0.68f;
				butonDizi[i+1].image.color = cL;
			}else{
				Color cL = butonDizi[i+1].image.color;
				cL.a = 1;
				butonDizi[i+1].image.color = cL;
			}
		}

	}
	
}
