/*
 * Every frame, reads the "dil" key. A value of 0 shows each EN object and hides its TR partner;
 * any other value does the reverse.
 */
using UnityEngine;

public class dilKontrol : MonoBehaviour {

	public GameObject []TR;

	public GameObject []EN;

	private int dil;

	void Update () {

		dil = PlayerPrefs.GetInt ("dil");
	
		if (dil == 0) {

		
						// Objects are paired by index, so TR and EN need the same length.
						for(int i=0; i<EN.Length; i++){

								EN[i].SetActive(true);
								TR[i].SetActive(false);

						}

		} else {

						for(int i=0; i<TR.Length; i++){
							
							TR[i].SetActive(true);
							EN[i].SetActive(false);
							
						}

				}

	}

}
