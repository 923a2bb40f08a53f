/*
 * Waits until the shared list digerOyunlarimizVeri.gitDizi has entries, then copies alternate
 * entries into two static lists: even positions go to resimURL and odd positions to adresler. It
 * then downloads the image at one random URL, shows it on the button in colour renk and sets
 * digerOyunlarimizButon.calis. Update keeps the button usable only while
 * digerOyunlarimizVeri.internetDurumu is true, and copies the list count into sayi for Start to
 * poll.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class DigerOyunlarimizKontrol :MonoBehaviour {
	public static List<string> adresler = new List<string>();
	public static ArrayList resimURL = new ArrayList();
	public Color renk;
	private int digeroyun, sayac, l, sayi;
	public static int rndSayi;
	public Button buton;
	Rect spriteRect;
	
	void Awake() {
		sayi = 0;
	}
	
	void Update() {
		if (!digerOyunlarimizVeri.internetDurumu) {
			buton.interactable = false;
			buton.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = false;
		} else {
			buton.interactable = true;
			buton.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = true;
		}
		
		sayi = digerOyunlarimizVeri.gitDizi.Count;
		
	}
	
	IEnumerator Start () {
		sayac = 0;
		// Start polls each frame, and sayi is refreshed by Update, so the loop ends once the
		// shared list has entries.
		while (sayi == 0) {
			yield return null;
		}
		
		
		l = digerOyunlarimizVeri.gitDizi.Count;
		resimURL.Clear ();
		adresler.Clear ();
		
		try {
			// With an odd count, the last read at i + 1 throws and the empty catch ends the loop,
			// which leaves resimURL one entry longer than adresler.
			for (int i = 0; i < l;) {
				resimURL.Add(digerOyunlarimizVeri.gitDizi[i]);
				adresler.Add(System.Convert.ToString(digerOyunlarimizVeri.gitDizi[i + 1]));
				buton.interactable = true;
				sayac++;
				i += 2;
			}
		} catch {
			
		}
		
		// The same index rndSayi also picks the matching entry in adresler.
		rndSayi = Random.Range (0, resimURL.Count);
		string gurl = resimURL[rndSayi].ToString().Trim();
		WWW www = new WWW(gurl);
		yield return www;
		
		// A failed download restarts Start, which clears the lists and picks a new random entry.
		if (!string.IsNullOrEmpty(www.error)) {
			this.StartCoroutine(Start());
			
		} else {
			spriteRect = new Rect(0,0,www.texture.width, www.texture.height);
			buton.image.sprite = Sprite.Create(www.texture, spriteRect, new Vector2(0.5f, 0.5f));
			buton.image.color = renk;
			
			digerOyunlarimizButon.calis=true;
		}
		
		
		
		
	}
}
