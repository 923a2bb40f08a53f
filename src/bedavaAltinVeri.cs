/*
 * Downloads the free-gold data and tracks connectivity. Start shows a connecting message in the
 * stored language, then starts a reachability request alongside a POST to a PHP endpoint. The
 * response is split on the </NEXT> marker into gelenDizi, which bedavaAltinKontrol polls and
 * parses. Meanwhile Update shows a failure message until the reachability request succeeds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

public class bedavaAltinVeri : MonoBehaviour {

	private int dil;
	public Text durumText;
	public List<string> gelenDizi = new List<string>();

	//Bedava altındaki verileri çekmek için gerekli fonksyiyon burada

	//İnternet var mı yok mu kontrol
	public static bool internetDurumu = false;

	void Start () {

		//Dil kontrolü
		dil = PlayerPrefs.GetInt ("dil");

		// Language values other than 0 and 1 leave durumText unchanged, both here and in Update.
		if(dil == 0){
			durumText.text = "CONNECTING !";
		}
		if(dil == 1){
			durumText.text = "BAĞLANILIYOR !";
		}
		StartCoroutine (internetKontrol ());
		bilgileriCek ();
	}
	
	public IEnumerator internetKontrol(){
		WWW internet = new WWW ("http://www.bing.com");
		yield return internet;
		
		if (internet.error != null) {
			internetDurumu = false;
		} else {
			internetDurumu = true;
		}
	}

	//Bedava Altın ekranındaki gerekli bilgileri çekiyor.
	public IEnumerator veriCekme(){
		WWWForm veritabaniWWW = new WWWForm ();
		veritabaniWWW.AddField ("komut","veriCekme");
		
		string phpUrl = "http://evnerel.example/bedavaAltinModifiedSimulator2_Android.php";
		
		WWW gonder = new WWW (phpUrl, veritabaniWWW);
		yield return gonder;
		
		// Every piece is appended in order, including an empty one after a trailing marker.
		string[] gDizi = Regex.Split(gonder.text, "</NEXT>");
		for(int i=0 ; i < gDizi.Length ; i++)
		{
			gelenDizi.Add(gDizi[i]);
		}
		
	}
	
	public void bilgileriCek(){
		StartCoroutine (veriCekme());
	}

	void Update(){

		if (!internetDurumu) {
			if(dil == 1){
				durumText.text = "INTERNET YOK !";
			}
			
			if(dil == 0){
				durumText.text = "COULDN'T CONNECT !";
			}
		} else {
			durumText.text = string.Empty;
		}
	}
	
}
