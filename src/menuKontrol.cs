/*
 * Switches the main menu between panels, where each handler shows its own panel and hides the
 * others. Other scripts ask for a change by setting a static flag, and Update handles each raised
 * flag once and clears it. Static fields outlive a scene load, so Start clears all three flags to
 * drop requests left over from an earlier scene.
 */
using UnityEngine;

public class menuKontrol : MonoBehaviour {

	public GameObject oyna;
	public GameObject garaj;
	public GameObject ayarlar;
	public GameObject hakkinda;
	public GameObject market;
	public GameObject bedavaXP;
	public GameObject parkModu;
	public GameObject anaMenu;
	public GameObject loading;
	public static bool anaMenuCalis;
	public static bool oynaCalis;
	public static bool loadingCalis;

	// Use this for initialization
	void Start () {
		anaMenuCalis = false;
		oynaCalis = false;
		loadingCalis = false;
	}
	
	// Update is called once per frame
	void Update () {

		// If several flags are raised in the same frame, they run in this order and the last one
		// decides which panel stays visible, with loading winning.
		if (anaMenuCalis) {
						anaMenuBasildi ();
						anaMenuCalis = false;
				}
		if(oynaCalis){
			oynaBasildi();
			oynaCalis=false;
		}
		if (loadingCalis) {
			loadingBasildi();
			loadingCalis=false;
		}

		
	}

	public void anaMenuBasildi()
	{
		anaMenu.SetActive (true);
		oyna.SetActive (false);
		garaj.SetActive (false);
		ayarlar.SetActive (false);
		hakkinda.SetActive (false);
		market.SetActive (false);
		bedavaXP.SetActive (false);
		parkModu.SetActive (false);
	}
	
	/// <summary>
	/// This is the only handler that turns the loading panel on; none of the other handlers turn it
	/// off.
	/// </summary>
	public void loadingBasildi()
	{
		anaMenu.SetActive (false);
		oyna.SetActive (false);
		garaj.SetActive (false);
		ayarlar.SetActive (false);
		hakkinda.SetActive (false);
		market.SetActive (false);
		bedavaXP.SetActive (false);
		parkModu.SetActive (false);
		this.loading.SetActive (true);
	}

	public void oynaBasildi()
	{
		oyna.SetActive (true);
		garaj.SetActive (false);
		ayarlar.SetActive (false);
		hakkinda.SetActive (false);
		market.SetActive (false);
		bedavaXP.SetActive (false);
		parkModu.SetActive (false);
		anaMenu.SetActive (false);
	}

	public void garajBasildi()
	{
		oyna.SetActive (false);
		garaj.SetActive (true);
		ayarlar.SetActive (false);
		hakkinda.SetActive (false);
		market.SetActive (false);
		bedavaXP.SetActive (false);
		parkModu.SetActive (false);
		anaMenu.SetActive (false);
	}
	
	public void ayarlarBasildi()
	{
		oyna.SetActive (false);
		garaj.SetActive (false);
		ayarlar.SetActive (true);
		hakkinda.SetActive (false);
		market.SetActive (false);
		bedavaXP.SetActive (false);
		parkModu.SetActive (false);
		anaMenu.SetActive (false);
	}
	
	public void hakkindaBasildi()
	{
		oyna.SetActive (false);
		garaj.SetActive (false);
		ayarlar.SetActive (false);
		hakkinda.SetActive (true);
		market.SetActive (false);
		bedavaXP.SetActive (false);
		parkModu.SetActive (false);
		anaMenu.SetActive (false);
	}

	public void marketBasildi()
	{
		oyna.SetActive (false);
		garaj.SetActive (false);
		ayarlar.SetActive (false);
		hakkinda.SetActive (false);
		market.SetActive (true);
		bedavaXP.SetActive (false);
		parkModu.SetActive (false);
		anaMenu.SetActive (false);
	}

	public void bedavaXPBasildi()
	{
		oyna.SetActive (false);
		garaj.SetActive (false);
		ayarlar.SetActive (false);
		hakkinda.SetActive (false);
		market.SetActive (false);
		bedavaXP.SetActive (true);
		parkModu.SetActive (false);
		anaMenu.SetActive (false);
	}

	public void parkModuBasildi()
	{
		oyna.SetActive (false);
		garaj.SetActive (false);
		ayarlar.SetActive (false);
		hakkinda.SetActive (false);
		market.SetActive (false);
		bedavaXP.SetActive (false);
		parkModu.SetActive (true);
		anaMenu.SetActive (false);
		// Entering park mode also stores "park" under "secilenMod".
		PlayerPrefs.SetString ("secilenMod", "park");
	}

}
