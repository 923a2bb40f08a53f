/*
 * Runs once at launch: it activates Google Play Games, starts sign-in, sets full volume,
 * initialises push notifications and applies the stored quality level. On a first launch it also
 * writes default prefs, and after two seconds it loads the "anaMenu" scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;

public class startKontrol : MonoBehaviour
{
	
	 
		int grafikPrefs;
		int ilkGiris;
		int ses;
		int muzik;
	
	static System.Action<bool> girisCallback;
	#region Messages handler
	private static void HandleNotification (string message, Dictionary<string, object> additionalData, bool isActive)
	{
	}
	#endregion
	void Start () {

		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate ((bool success) => {
		});
		
		AudioListener.volume = 1;
		//ses kapatma acma ayari icin
		
		OneSignal.Init ("ONESIGNAL_APP_ID","GOOGLE_PROJECT_NUMBER",HandleNotification);

		ses = PlayerPrefs.GetInt("ses");
		muzik = PlayerPrefs.GetInt ("muzik");

	ilkGiris = PlayerPrefs.GetInt("ilkGiris");
	grafikPrefs = PlayerPrefs.GetInt("grafik");
	// An unset "grafik" key reads as 0, so a first launch uses quality level 0.
	QualitySettings.SetQualityLevel (grafikPrefs, true);
	// ilkGiris is set to 1 at the end of this block, so these defaults are written only once.
	if (ilkGiris == 0) {
		

		if (ses == 0) {
			
			PlayerPrefs.SetInt ("ses",1); // 1 = true
		}

		if (muzik == 0) {

			PlayerPrefs.SetInt ("muzik", 1); // 1 = true
		}

		if (Application.systemLanguage == SystemLanguage.Turkish) {

			PlayerPrefs.SetInt ("dil",1); // 0 = ingilizce,1=turkce
		} else {
			PlayerPrefs.SetInt ("dil",0); // 0 = ingilizce,1=turkce
		}

		PlayerPrefs.SetString ("bodyRenk", "FF0000FF");
		PlayerPrefs.SetString ("kullanilanAraba", "106"); 
		PlayerPrefs.SetInt ("rateAltin",5000); 
		PlayerPrefs.SetInt ("ilkGiris", 1);

	}

	StartCoroutine (oyunGecis ());
		
	
    }

	IEnumerator oyunGecis(){

		yield return new WaitForSeconds (2);
		Application.LoadLevel ("anaMenu");

	}


}
