using UnityEngine;

public class kontrol : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	}

	public void hizlanBasildi(){
		// Input is passed as PlayerPrefs ints that the driving code reads.
		PlayerPrefs.SetInt ("hizlan", 1);
	}

	public void hizlanBirakildi(){
		PlayerPrefs.SetInt ("hizlan", 0);
	}

	public void durBasildi(){
		PlayerPrefs.SetInt ("dur", 1);
	}

	public void durBirakildi(){
		PlayerPrefs.SetInt ("dur", 0);
	}

}
