/*
 * In Awake, reports the stored XP as a score through Unity's Social API; the completion callback
 * is empty. The button handler opens the leaderboard UI.
 */
using UnityEngine;

public class googleplayservicesKontrol : MonoBehaviour {
	
	private SecureInt xp;

	void Awake(){
		xp = SecurePrefs.GetInt ("xp");
		Social.ReportScore((int)xp, "YOUR_LEADERBOARD_ID", (bool success) => {
		});
	}
	// Use this for initialization
	void Start () {

	}

	public void leaderboardBasildi(){
		Social.Active.ShowLeaderboardUI ();
	}

}
