/*
 * Every frame, decides from the stored claim date whether the daily bonus button is shown.
 * butonBasildi adds verilecekXP and stores today's day, month and year along with dunStart = 1.
 */
using UnityEngine;
using System;

public class gunlukBonusKontrol : MonoBehaviour {

	public GameObject gunlukBonusObject;

	private int dun, dunStart, ay, yil, gunlukbonus, dil;

	public int verilecekXP;
	
	void Start () {
		dil = PlayerPrefs.GetInt ("dil");
	}
	
	// Update is called once per frame
	void Update () {

		dun = PlayerPrefs.GetInt ("Dun");
		ay = PlayerPrefs.GetInt ("Ay");
		yil = PlayerPrefs.GetInt ("Yil");
		dunStart = PlayerPrefs.GetInt ("dunStart");

		// A dunStart of 0 means no claim has been stored yet, so the bonus is offered.
		if (dunStart == 1) {

						// Day, month and year are compared one at a time. A claim on 31 January
						// fails the day test on 1 February (1 > 31 is false) but passes the month
						// test (2 > 1). A claim earlier the same day fails all three tests and
						// hides the button.
						if (DateTime.Now.Day > dun) {

								PlayerPrefs.SetInt("gunlukbonus",0);

						} else if (DateTime.Now.Month > ay) {

								PlayerPrefs.SetInt("gunlukbonus",0);
			
						} else if (DateTime.Now.Year > yil) {
			
								PlayerPrefs.SetInt("gunlukbonus",0);
			
						} else {

								PlayerPrefs.SetInt("gunlukbonus",1);

						}

				} else {

						PlayerPrefs.SetInt("gunlukbonus",0);

				}

		gunlukbonus = PlayerPrefs.GetInt ("gunlukbonus");

		if (gunlukbonus == 0) {

						gunlukBonusObject.SetActive (true);

				} else {

						gunlukBonusObject.SetActive (false);

				}
		
	}

	public void butonBasildi(){
		
		SecureInt xp = SecurePrefs.GetInt ("xp");

		SecurePrefs.SetInt("xp",(int)xp + verilecekXP); 

		PlayerPrefs.SetInt ("gunlukbonus", 1);

		PlayerPrefs.SetInt ("Dun", DateTime.Now.Day);
		PlayerPrefs.SetInt ("Ay", DateTime.Now.Month);
		PlayerPrefs.SetInt ("Yil", DateTime.Now.Year);
		PlayerPrefs.SetInt ("dunStart", 1);

	}
}
