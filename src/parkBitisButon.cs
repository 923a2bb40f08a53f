using UnityEngine;

public class parkBitisButon : MonoBehaviour {

	// Biten levelin numarasi; son level bittiyse sonLevel true.
	public static int levelPrefs;
	public static bool sonLevel;

}
