/*
 * Ends a park-mode level once the player has stayed inside this trigger for 0.8 seconds while
 * collider2 also reports the player inside its own trigger. OnTriggerStay starts the static
 * countdown on first contact. Once Update has run the countdown down to zero, the next stay sets
 * bitti. Update calls bittiCalisma every frame; it pays or withholds 500 XP for the level, fills
 * the finish panel and clears bitti. Leaving either trigger clears timerCalisti, so coming back
 * restarts the full 0.8 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class collider1 : MonoBehaviour {

	int c2;

	public static float timer;

	public static bool timerCalisti;

	bool bitti;

	oyunKurucu kurucu = new oyunKurucu ();

	void OnTriggerStay(Collider collision){
		
		if (collision.gameObject.tag == "Player") { 
			c2 = PlayerPrefs.GetInt ("collider2");
			// Counts only while the "collider2" key holds 1, which collider2 writes while the
			// player is inside its trigger.
			if (c2 == 1) {
				bitisCalisma ();
			}
		}
	}
	
	void bitisCalisma(){
		if (!timerCalisti) {
			timer = 0.8f;
			timerCalisti = true;
		} else {
			// The exact comparison with 0 can succeed because Update clamps a negative timer back
			// to 0.
			if (timer == 0 && !bitti) {
								bitti = true;
						}
		}
	}

	void bittiCalisma(){

		try {
				
						while (bitti) {
								oyunKontrol.parkBitisCalis = true;
								// The parent object's name must be a level number. A parent named
								// "3" gives level 4, key "parkLevel4" and levelPrefs 3. If the
								// name is not numeric, the parse throws and the empty catch
								// swallows it, so bitti stays set and the attempt repeats every
								// frame.
								int level = int.Parse (transform.parent.name) + 1;
								string parkLevel = "parkLevel" + level;
								// A stored 0 means this key has not been paid yet. This branch
								// adds 500 XP once and stores 1, so a later finish of the same
								// level shows +0 XP in white.
								if (PlayerPrefs.GetInt (parkLevel) == 0) {

			
			
										// When level - 1 equals oyunKurucu.levelSayisi,
										// parkBitisButon.sonLevel is also set; otherwise this
										// branch does the same work.
										if (level - 1 == oyunKurucu.levelSayisi) {

												GameObject.FindWithTag ("basarisiz").SetActive (false);
												GameObject.Find ("parkModuBitis/durdurmaMenu/Butonlar/xpDurumText").GetComponent<Text> ().text = "+500 XP";
												GameObject.Find ("parkModuBitis/durdurmaMenu/Butonlar/xpDurumText").GetComponent<Text> ().color = Color.green;
												SecureInt xp = SecurePrefs.GetInt ("xp");
												SecurePrefs.SetInt ("xp", (int)xp + 500);
				
												parkBitisButon.levelPrefs = level - 1;
				
												PlayerPrefs.SetInt (parkLevel, 1);
				
												parkBitisButon.sonLevel = true;
				
												bitti = false;
				
										} else {
				
												GameObject.FindWithTag ("basarisiz").SetActive (false);
												GameObject.Find ("parkModuBitis/durdurmaMenu/Butonlar/xpDurumText").GetComponent<Text> ().text = "+500 XP";
												GameObject.Find ("parkModuBitis/durdurmaMenu/Butonlar/xpDurumText").GetComponent<Text> ().color = Color.green;
												SecureInt xp = SecurePrefs.GetInt ("xp");
												SecurePrefs.SetInt ("xp", (int)xp + 500);
				
												parkBitisButon.levelPrefs = level - 1;
				
												PlayerPrefs.SetInt (parkLevel, 1);
				
												bitti = false;
				
										}
			
								} else {
									if (level - 1 == oyunKurucu.levelSayisi) {
											
											GameObject.FindWithTag ("basarisiz").SetActive (false);
											GameObject.Find ("parkModuBitis/durdurmaMenu/Butonlar/xpDurumText").GetComponent<Text> ().text = "+0 XP";
											GameObject.Find ("parkModuBitis/durdurmaMenu/Butonlar/xpDurumText").GetComponent<Text> ().color = Color.white;
											
											parkBitisButon.levelPrefs = level - 1;
											
											parkBitisButon.sonLevel = true;
											
											bitti = false;
											
									} else {
											
											GameObject.FindWithTag ("basarisiz").SetActive (false);
											GameObject.Find ("parkModuBitis/durdurmaMenu/Butonlar/xpDurumText").GetComponent<Text> ().text = "+0 XP";
											GameObject.Find ("parkModuBitis/durdurmaMenu/Butonlar/xpDurumText").GetComponent<Text> ().color = Color.white;
											
											parkBitisButon.levelPrefs = level - 1;
											
											bitti = false;
											
									}
							}

				}
		} catch{
		}

	}

	// Use this for initialization
	void Start () {
		timerCalisti = false;
		bitti = false;	
	}
	
	// Update is called once per frame
	void Update () {
		if (timer > 0) {
			timer = timer-Time.deltaTime;
		}

		// deltaTime can overshoot. For example, 0.01 left minus a 0.016 frame gives -0.006, which
		// is reset to exactly 0 so that bitisCalisma's equality check can fire.
		if (timer < 0) {
			timer=0;
		}

		bittiCalisma ();

	}

	void OnTriggerExit(Collider other){
		timerCalisti=false;
	}

}
