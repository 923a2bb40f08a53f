// The Unity player's part for the game's first scene: the scene objects carry startKontrol and
// menuMuzik with its AudioSource, frames play until "anaMenu" has loaded, then the settings that
// the first launch stored are printed and the player quits (saving PlayerPrefs).
using System;
using UnityEngine;

class Program
{
	static void Main ()
	{
		new GameObject ("startKontrol").AddComponent<startKontrol> ();
		var muzik = new GameObject ("menuMuzik");
		muzik.AddComponent<AudioSource> ();
		muzik.AddComponent<menuMuzik> ();

		while (Application.loadedLevelName != "anaMenu") Engine.Frame ();

		Console.WriteLine ("scene: " + Application.loadedLevelName + " after " + Time.time.ToString ("0.00") + " s");
		Console.WriteLine ("music playing: " + (muzik && muzik.GetComponent<AudioSource> ().isPlaying));
		foreach (string key in new[] { "ses", "muzik", "dil", "rateAltin", "ilkGiris" })
			Console.WriteLine (key + ": " + PlayerPrefs.GetInt (key));
		foreach (string key in new[] { "bodyRenk", "kullanilanAraba" })
			Console.WriteLine (key + ": " + PlayerPrefs.GetString (key));
		Engine.Quit ();
	}
}
