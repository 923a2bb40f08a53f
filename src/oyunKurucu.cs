using UnityEngine;

public class oyunKurucu : MonoBehaviour {

	// Park modundaki level sayisi; collider1 bitirilen leveli bununla karsilastiriyor.
	public static int levelSayisi;

	void Awake () {
		// Her levelin bitis noktasi parkModu/bitisNoktasi altinda bir cocuk.
		levelSayisi = GameObject.Find ("parkModu/bitisNoktasi").transform.childCount;
	}

}
