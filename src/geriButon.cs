/*
 * Raises a static request flag that menuKontrol's Update handles on its next frame. menuNo 0 asks
 * for the main menu and 1 for the play panel.
 */
using UnityEngine;

public class geriButon : MonoBehaviour {

	public int menuNo;
	menuKontrol menucontrol = new menuKontrol ();
	
	public void Basildi()
	{
		if (menuNo == 0) {
						menuKontrol.anaMenuCalis = true;
				}
		if(menuNo==1){
			menuKontrol.oynaCalis = true;
		}
	}

}
