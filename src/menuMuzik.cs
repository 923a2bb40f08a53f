/*
 * Keeps one music player alive across scene loads. The first instance survives loads and starts
 * playing; copies created later only stop their own source. Every frame, the source is muted
 * unless the "muzik" key is 1.
 */
using UnityEngine;

public class menuMuzik : MonoBehaviour {

	public static bool created = false;

	private int muzikPrefs;

	void Awake ()
	{
		if (!created) {
						DontDestroyOnLoad (gameObject);
						GetComponent<AudioSource> ().Play ();
						created = true;
				} else {

						GetComponent<AudioSource> ().Stop ();

				}

	}

	void OnLevelWasLoaded(int level)
	{

		// The source is disabled while scene index 10 is loaded and enabled in any other scene.
		if (level == 10) {

						GetComponent<AudioSource> ().enabled = false;

				} else {

						GetComponent<AudioSource> ().enabled = true;

				}

	}

	void Update(){

		muzikPrefs = PlayerPrefs.GetInt ("muzik");

		if (muzikPrefs == 1) {

						GetComponent<AudioSource> ().mute = false;

				} else {

						GetComponent<AudioSource> ().mute = true;

				}

		// Calling this from Update applies the scene rule every frame, not only when a level
		// loads.
		OnLevelWasLoaded (Application.loadedLevel);

	}

}
