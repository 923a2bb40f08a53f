/*
 * Makes the buttons blink by moving each image's alpha 0.02 per physics step between 0 and 1, so
 * one full fade takes 50 steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class bedavaAltinButonAnim : MonoBehaviour {
	
	public Button[] butonlar;

	private bool art;

	//Butonların animasyonlarını yaptım
	void Start () {
		art = false;
	}
	

	void FixedUpdate () {
		
		// One art flag steers every button, so it flips whenever any button reaches alpha 1 or 0.
		for (int i = 0; i < butonlar.Length; i++) {
			if(butonlar[i].image.color.a>=1){
				art=false;
			}
			if(butonlar[i].image.color.a<=0){
				art=true;
			}
			
			Color cL = butonlar[i].image.color;
			
			if(art){
				cL.a+=0.02f;
			}else{
				cL.a-=0.02f;
			}
			butonlar[i].image.color = cL;
		}
	}
}
