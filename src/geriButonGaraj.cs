/*
 * Start saves the body material's current colour. Leaving the garage puts that colour back unless
 * garajKontrol has set onay after a confirm, then loads "anaMenu". The same exit path runs for the
 * Android back key and on quit.
 */
using UnityEngine;

public class geriButonGaraj : MonoBehaviour {

	public Material bodyMaterial;

	public Color renk;

	public GameObject picker;

	public static bool onay;
	
	private HSVPicker renkSecici = new HSVPicker();


	// Use this for initialization
	void Start () {
		onay = false;
		renk = bodyMaterial.GetColor ("_Color");
		picker.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {

		if (Application.platform == RuntimePlatform.Android)
		{
			// GetKey stays true while the key is held, so Basildi can run on several frames.
			if (Input.GetKey(KeyCode.Escape))
			{
				Basildi();
				return;
			}
		}
	}

	void OnApplicationQuit(){
		Basildi ();
	}

	public void Basildi()
	{
		if (!onay) {
			picker.SetActive (false);
			bodyMaterial.SetColor ("_Color", renk);
			Application.LoadLevel ("anaMenu");
				} else {
			Application.LoadLevel ("anaMenu");
				}

	}

	public void bedavaAltinBasildi()
	{
		// Stores the current scene index under "oncekiScene" before leaving for the XP or market
		// scene.
		PlayerPrefs.SetInt ("oncekiScene", Application.loadedLevel);
		Basildi ();
		Application.LoadLevel ("bedavaXP");
	}
	
	public void marketBasildi()
	{
		PlayerPrefs.SetInt ("oncekiScene", Application.loadedLevel);
		Basildi ();
		Application.LoadLevel ("market");
	}
}
