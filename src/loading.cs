/*
 * Waits 3 seconds, then loads the "harita1" scene asynchronously and calls LoadLevel for the same
 * scene once the async load has finished.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (3);
		AsyncOperation async = Application.LoadLevelAsync ("harita1");
		yield return async;
		Application.LoadLevel("harita1");
	}
}
