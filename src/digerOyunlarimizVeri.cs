/*
 * Starts two requests at the same time. One sets internetDurumu according to whether a test
 * request reports an error. The other posts a form field and splits the reply on "</NEXT>" into
 * gelenDizi. When the split is done, the coroutine raises calis, and the next Update copies the
 * pieces into the static gitDizi list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class digerOyunlarimizVeri : MonoBehaviour {

	public static bool internetDurumu = false;
	
	public static string [] gelenDizi;

	bool calis;

	public static ArrayList gitDizi = new ArrayList();

	// Use this for initialization
	void Start () {

		StartCoroutine (internetKontrol ());
		bilgileriCek ();
		calis = false;

	}

	public IEnumerator internetKontrol()
	{

		WWW internet = new WWW ("http://www.bing.com");
		yield return internet;

		if (internet.error != null) {
			internetDurumu=false;		
		} else {
			internetDurumu=true;
		}



	}

	public IEnumerator veriCekme()
	{
				WWWForm veritabaniWWW = new WWWForm ();
				veritabaniWWW.AddField ("komutDigerOyunlarim", "veriCekme1");

				string phpUrl = "http://games.example/bedavaAltinModifiedSimulator2_Android.php";

				WWW gonder = new WWW (phpUrl, veritabaniWWW);
				yield return gonder;

				gelenDizi = System.Text.RegularExpressions.Regex.Split (gonder.text, "</NEXT>");

				calis = true; 
	}

	public void bilgileriCek()
	{
				StartCoroutine (veriCekme ());
	}

	/// <summary>
	/// Copy runs on the main thread once per download and replaces what the static list held.
	/// </summary>
	void Update(){

		if (calis) {

						gitDizi.Clear ();
						// Stops one short of the end, so the last split piece is dropped. For
						// example, "a</NEXT>b</NEXT>" splits into "a", "b" and "" and only "a" and
						// "b" are copied.
						for (int i = 0; i < gelenDizi.Length-1; i++) {

								gitDizi.Add (gelenDizi [i]);

						}
						
						calis = false; 
				}

	}

}
