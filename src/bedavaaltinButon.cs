/*
 * Handles a press on one free-gold button, telling the reward apart by the GameObject's name.
 * Every 0.1 seconds calis caches the claimed flags from PlayerPrefs, the xp total from SecurePrefs
 * and the ad readiness; Basildi then uses those cached values. A first press adds the amount
 * bedavaAltinKontrol parsed for that button to xp, opens the link and sets the flag to 1; later
 * presses only open the link. The video button instead shows a rewarded ad and adds 100 only when
 * it finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class bedavaaltinButon : MonoBehaviour {
	
	private string objeIsmi;
	private int video, faceLike, youtube, website, twitter, secenek3, secenek4, secenek5, secenek6, secenek7, secenek8, secenek9, secenek10, secenek11, secenek12, secenek13, secenek14, secenek15, secenek16, secenek17, secenek18, videoprefs;

	void Awake(){
		// Ads are initialised only where the platform supports them. Elsewhere the ad never
		// reports ready, so the video reward never pays.
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID",false);
		} else {
			Debug.Log("Platform not supported");
		}
		// The parent must carry bedavaAltinKontrol, whose adresler and verilecekAltin lists
		// Basildi indexes.
		this.kontrol = transform.parent.GetComponent<bedavaAltinKontrol> ();
	}

	void Start(){
		// Runs first after 0.1 seconds and then every 0.1 seconds, so the values Basildi reads can
		// be up to one interval old.
		InvokeRepeating ("calis", 0.1f,0.1f);
	}

	void calis(){
		faceLike = PlayerPrefs.GetInt ("faceLike");
		youtube = PlayerPrefs.GetInt ("youtube");
		website = PlayerPrefs.GetInt ("website");
		twitter = PlayerPrefs.GetInt ("twitter");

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

		xp = SecurePrefs.GetInt ("xp");

		// videoprefs is read before the key is rewritten below, so it reflects ad readiness from
		// the previous tick.
		videoprefs = PlayerPrefs.GetInt ("video");

		// Stores 1 while the "baslangic" placement has an ad ready and 0 otherwise.
		if (Advertisement.IsReady ("baslangic")) {
			PlayerPrefs.SetInt("video",1);
		} else {
			PlayerPrefs.SetInt("video",0);
		}
	}

	//Reklam oynatıldığında oyunu durdurma ve sonra çalıştırma işlemi
	void OnHideUnity(bool isGameShown){
		// Game time stops while the game is hidden behind an ad and resumes at normal speed once
		// it is shown again.
		if (!isGameShown) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}
	
	/// <summary>
	/// Cached from SecurePrefs by calis; rewards are added to this value and the sum is cast to int
	/// before storing.
	/// </summary>
	private SecureInt xp;
	private bedavaAltinKontrol kontrol;


	//Verileri çektiğim MYSQL üzerinden altın kazanmak için gerekli bilgileri burada kontrol ediyorum.
	public void Basildi(){

		// List index per name: faceLike 1, youtube 2, website 3, twitter 4, and secenekN uses N+2,
		// so secenek3 reads index 5. Example: with xp 200 and verilecekAltin[1] of 50, a first
		// faceLike press stores 250 and sets faceLike to 1, so later presses pay nothing.
		if (this.gameObject.name == "faceLike") {
			if (faceLike == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [1]));
				Application.OpenURL (kontrol.adresler [1]);
				PlayerPrefs.SetInt ("faceLike", 1);
			} else {
				Application.OpenURL (kontrol.adresler [1]);
			}
		}

		if (this.gameObject.name == "youtube") {
			// youtube and website open a fixed address rather than one from adresler, but still
			// pay once from their list index.
			Application.OpenURL ("https://www.youtube.com/user/evnerel");
			if (youtube == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [2]));
				PlayerPrefs.SetInt ("youtube", 1);
			}
		}

		if (this.gameObject.name == "website") {
			Application.OpenURL ("http://www.evnerel.example");
			if (website == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [3]));
				PlayerPrefs.SetInt ("website", 1);
			}
		}

		if (this.gameObject.name == "twitter") {
			if (twitter == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [4]));
				Application.OpenURL (kontrol.adresler [4]);
				PlayerPrefs.SetInt ("twitter", 1);
			} else {
				Application.OpenURL (kontrol.adresler [4]);
			}
		}

		if (this.gameObject.name == "video") {
			// Needs both the cached readiness flag from the previous tick and readiness at the
			// moment of the press.
			if (videoprefs == 1) {
				if (Advertisement.IsReady ("baslangic")) {
					// The callback re-reads xp from SecurePrefs because the total may have changed
					// while the ad was running. Skipped or failed ads add nothing.
					var options = new ShowOptions { resultCallback = result => {
						if(result == ShowResult.Finished){
							xp = SecurePrefs.GetInt ("xp");
							SecurePrefs.SetInt ("xp", (int)(xp + 100));
						}
						
					}};
					Advertisement.Show ("baslangic",options);
				}
			}
		}

		// secenek3 to secenek18 repeat the same one-time pattern, each reading list index N+2 and
		// setting its own PlayerPrefs flag.
		if (this.gameObject.name == "secenek3") {
			if (secenek3 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [5]));
				Application.OpenURL (kontrol.adresler [5]);
				PlayerPrefs.SetInt ("secenek3", 1);
			} else {
				Application.OpenURL (kontrol.adresler [5]);
			}
		}

		if (this.gameObject.name == "secenek4") {
			if (secenek4 == 0) {
				Debug.Log(this.gameObject.name);
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [6]));
				Application.OpenURL (kontrol.adresler [6]);
				PlayerPrefs.SetInt ("secenek4", 1);
			} else {
				Application.OpenURL (kontrol.adresler [6]);
			}
		}

		if (this.gameObject.name == "secenek5") {
			if (secenek5 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [7]));
				Application.OpenURL (kontrol.adresler [7]);
				PlayerPrefs.SetInt ("secenek5", 1);
			} else {
				Application.OpenURL (kontrol.adresler [7]);
			}
		}

		if (this.gameObject.name == "secenek6") {
			if (secenek6 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [8]));
				Application.OpenURL (kontrol.adresler [8]);
				PlayerPrefs.SetInt ("secenek6", 1);
			} else {
				Application.OpenURL (kontrol.adresler [8]);
			}
		}

		if (this.gameObject.name == "secenek7") {
			if (secenek7 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [9]));
				Application.OpenURL (kontrol.adresler [9]);
				PlayerPrefs.SetInt ("secenek7", 1);
			} else {
				Application.OpenURL (kontrol.adresler [9]);
			}
		}

		if (this.gameObject.name == "secenek8") {
			if (secenek8 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [10]));
				Application.OpenURL (kontrol.adresler [10]);
				PlayerPrefs.SetInt ("secenek8", 1);
			} else {
				Application.OpenURL (kontrol.adresler [10]);
			}
		}

		if (this.gameObject.name == "secenek9") {
			if (secenek9 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [11]));
				Application.OpenURL (kontrol.adresler [11]);
				PlayerPrefs.SetInt ("secenek9", 1);
			} else {
				Application.OpenURL (kontrol.adresler [11]);
			}
		}

		if (this.gameObject.name == "secenek10") {
			if (secenek10 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [12]));
				Application.OpenURL (kontrol.adresler [12]);
				PlayerPrefs.SetInt ("secenek10", 1);
			} else {
				Application.OpenURL (kontrol.adresler [12]);
			}
		}

		if (this.gameObject.name == "secenek11") {
			if (secenek11 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [13]));
				Application.OpenURL (kontrol.adresler [13]);
				PlayerPrefs.SetInt ("secenek11", 1);
			} else {
				Application.OpenURL (kontrol.adresler [13]);
			}
		}

		if (this.gameObject.name == "secenek12") {
			if (secenek12 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [14]));
				Application.OpenURL (kontrol.adresler [14]);
				PlayerPrefs.SetInt ("secenek12", 1);
			} else {
				Application.OpenURL (kontrol.adresler [14]);
			}
		}

		if (this.gameObject.name == "secenek13") {
			if (secenek13 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [15]));
				Application.OpenURL (kontrol.adresler [15]);
				PlayerPrefs.SetInt ("secenek13", 1);
			} else {
				Application.OpenURL (kontrol.adresler [15]);
			}
		}

		if (this.gameObject.name == "secenek14") {
			if (secenek14 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [16]));
				Application.OpenURL (kontrol.adresler [16]);
				PlayerPrefs.SetInt ("secenek14", 1);
			} else {
				Application.OpenURL (kontrol.adresler [16]);
			}
		}

		if (this.gameObject.name == "secenek15") {
			if (secenek15 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [17]));
				Application.OpenURL (kontrol.adresler [17]);
				PlayerPrefs.SetInt ("secenek15", 1);
			} else {
				Application.OpenURL (kontrol.adresler [17]);
			}
		}

		if (this.gameObject.name == "secenek16") {
			if (secenek16 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [18]));
				Application.OpenURL (kontrol.adresler [18]);
				PlayerPrefs.SetInt ("secenek16", 1);
			} else {
				Application.OpenURL (kontrol.adresler [18]);
			}
		}

		if (this.gameObject.name == "secenek17") {
			if (secenek17 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [19]));
				Application.OpenURL (kontrol.adresler [19]);
				PlayerPrefs.SetInt ("secenek17", 1);
			} else {
				Application.OpenURL (kontrol.adresler [19]);
			}
		}

		if (this.gameObject.name == "secenek18") {
			if (secenek18 == 0) {
				SecurePrefs.SetInt ("xp", (int)(xp + kontrol.verilecekAltin [20]));
				Application.OpenURL (kontrol.adresler [20]);
				PlayerPrefs.SetInt ("secenek18", 1);
			} else {
				Application.OpenURL (kontrol.adresler [20]);
			}
		}
	}
	
}
