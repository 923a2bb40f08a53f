/*
 * Start resets the "gaz", "elFreni" and "yonOK" keys to 0 and restores the volume. It then waits 1
 * second of scaled time before Update starts switching control schemes by the "kontrol" key: 0
 * shows the sensor, 1 the buttons, 2 the steering wheel. The button handlers write throttle as 1
 * for gas, -1 for brake and 0 for neither, direction as 1 or -1, and the handbrake as 1 or 0, for
 * other scripts to read.
 */
using UnityEngine;
using System.Collections;

public class kontroller : MonoBehaviour {

	public GameObject sensor;
	public GameObject butonlar;
	public GameObject direksiyon;
	public GameObject direksiyonButon;
	public GameObject pauseMenu;

	private int kontrolP;

	private RCCCarControllerV2 car = new RCCCarControllerV2();

	bool calis;

	IEnumerator Start () {

		calis = false;

		PlayerPrefs.SetInt ("gaz", 0);
		PlayerPrefs.SetInt ("elFreni", 0);
		PlayerPrefs.SetInt ("yonOK", 0);
		AudioListener.volume = 1;
		yield return new WaitForSeconds (1);
		calis = true;


	}

	void Update () {
	
		if (calis) {
			kontrolP = PlayerPrefs.GetInt ("kontrol");
		
			if (kontrolP == 0) {
			
				sensor.SetActive (true);
				butonlar.SetActive (false);
				this.direksiyon.SetActive (false);
				direksiyonButon.SetActive (false);
			}
			if (kontrolP == 1) {
				
				sensor.SetActive (false);
				butonlar.SetActive (true);
				this.direksiyon.SetActive (false);
				direksiyonButon.SetActive (false);
			}
			if (kontrolP == 2) {
			
				sensor.SetActive (false);
				butonlar.SetActive (false);
				this.direksiyon.SetActive (true);
				// The steering wheel's button is hidden while the game is paused at timeScale 0.
				if (Time.timeScale == 0) {
					direksiyonButon.SetActive (false);
				} else {
					direksiyonButon.SetActive (true);
				}
			}
				}
	}

	public void gazBasildi(){
		PlayerPrefs.SetInt ("gaz", 1);
	}
	
	/// <summary>
	/// Clears only a positive value, so releasing gas while the brake is held keeps -1 stored; the
	/// brake and arrow releases work the same way.
	/// </summary>
	public void gazBirakildi(){
		int gaz = PlayerPrefs.GetInt ("gaz");
		if (gaz > 0) {
			PlayerPrefs.SetInt ("gaz", 0);
		} else {
		}
	}

	public void frenBasildi(){
		PlayerPrefs.SetInt ("gaz", -1);
	}
	
	public void frenBirakildi(){
		int gaz = PlayerPrefs.GetInt ("gaz");
		if (gaz < 0) {
			PlayerPrefs.SetInt ("gaz", 0);
		} else {
		}
	}

	public void elFreniBasildi(){
		PlayerPrefs.SetInt ("elFreni", 1);
	}
	
	public void elFreniBirakildi(){
		PlayerPrefs.SetInt ("elFreni", 0);
	}

	public void sagOKBasildi(){
		PlayerPrefs.SetInt ("yonOK", 1);
	}
	
	public void sagOKBirakildi(){
		int yonOK = PlayerPrefs.GetInt ("yonOK");
		if (yonOK > 0) {
			PlayerPrefs.SetInt ("yonOK", 0);
		} else {

				}
	}

	public void solOKBasildi(){
		PlayerPrefs.SetInt ("yonOK", -1);
	}
	
	public void solOKBirakildi(){
		int yonOK = PlayerPrefs.GetInt ("yonOK");
		if (yonOK < 0) {
			PlayerPrefs.SetInt ("yonOK", 0);
		} else {
				}
	}

	/// <summary>
	/// Pausing mutes all audio and stops scaled time; Start of this script sets the volume back to
	/// 1.
	/// </summary>
	public void durdurmaBasildi(){
		pauseMenu.SetActive(true);
		AudioListener.volume = 0;
		Time.timeScale = 0;
	}

	public void kameraBasildi(){
		aracKamera.kameraButonBasildi = true; 
	}
}
