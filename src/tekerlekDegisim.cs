/*
 * Applies the stored wheel texture choice to a shared material at start, and each of the five
 * public methods swaps in one texture and saves its index under "tekerlek".
 */
using UnityEngine;

public class tekerlekDegisim : MonoBehaviour {

	public Material tekerlekMaterial;
	public Texture[] tekerlekTexture;

	int tekerlekPrefs;

	void Start () {
	
		tekerlekPrefs = PlayerPrefs.GetInt ("tekerlek");

		// An unset key reads as 0, which selects the first texture, and the stored index must stay
		// below the array length.
		tekerlekMaterial.SetTexture ("_MainTex", tekerlekTexture [tekerlekPrefs]);

	}
	public void tekerlek1(){
		
		tekerlekMaterial.SetTexture ("_MainTex", tekerlekTexture [0]);
		PlayerPrefs.SetInt ("tekerlek", 0);
	}
	public void tekerlek2(){
		
		tekerlekMaterial.SetTexture ("_MainTex", tekerlekTexture [1]);
		PlayerPrefs.SetInt ("tekerlek", 1);
	}
	public void tekerlek3(){
		
		tekerlekMaterial.SetTexture ("_MainTex", tekerlekTexture [2]);
		PlayerPrefs.SetInt ("tekerlek", 2);
	}
	public void tekerlek4(){
		
		tekerlekMaterial.SetTexture ("_MainTex", tekerlekTexture [3]);
		PlayerPrefs.SetInt ("tekerlek", 3);
	}
	public void tekerlek5(){
		
		tekerlekMaterial.SetTexture ("_MainTex", tekerlekTexture [4]);
		PlayerPrefs.SetInt ("tekerlek", 4);
	}
}
