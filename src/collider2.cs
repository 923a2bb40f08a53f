/*
 * Writes 1 to the "collider2" key while the player stays inside this trigger and 0 on exit;
 * collider1 reads that key. On exit it also makes collider1 restart its countdown.
 */
using UnityEngine;

public class collider2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("collider2", 0);
	}

	void OnTriggerStay(Collider collision){
		
		if (collision.gameObject.tag == "Player") { 
			PlayerPrefs.SetInt ("collider2", 1);
		}
	}

	void OnTriggerExit(Collider other){
		PlayerPrefs.SetInt ("collider2", 0);
		collider1.timerCalisti = false;
	}
}
