/*
 * Covers the launch components: first-launch defaults and the delayed load of the main menu,
 * stored values kept on later launches, a menu music object that persists across level loads, and
 * the loading screen timer. Each delay is checked by running the engine just short of it and then
 * just past it.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Theory]
	[InlineData (SystemLanguage.Turkish, 1)]
	[InlineData (SystemLanguage.English, 0)]
	public void FirstLaunchStoresDefaultsSignsInAndLoadsMainMenuAfterTwoSeconds (SystemLanguage language, int dil)
	{
		// A Turkish system language gives dil 1 and English gives 0.
		Application.systemLanguage = language;
		PlayerPrefs.SetInt ("grafik", 1);
		Obj ("start", null, true, typeof(startKontrol));
		// By 1.9 seconds the defaults are stored, quality follows the grafik pref of 1 and
		// PlayGamesPlatform is active, but no level is loaded. The main menu loads by 2.1 seconds.
		Engine.Run (1.9f);
		Assert.Equal ("", Application.loadedLevelName);
		Assert.Equal (new[] { 1, 1, dil, 5000, 1 }, new[] { "ses", "muzik", "dil", "rateAltin", "ilkGiris" }.Select (PlayerPrefs.GetInt));
		Assert.Equal ("FF0000FF", PlayerPrefs.GetString ("bodyRenk"));
		Assert.Equal ("106", PlayerPrefs.GetString ("kullanilanAraba"));
		Assert.Equal (1, QualitySettings.GetQualityLevel ());
		Assert.IsType<PlayGamesPlatform> (Social.Active);
		Engine.Run (0.2f);
		Assert.Equal ("anaMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LaterLaunchKeepsStoredChoices ()
	{
		// With ilkGiris already set, no defaults are written: ses stays 0, and dil and the stored
		// car keep their values.
		PlayerPrefs.SetInt ("ilkGiris", 1);
		PlayerPrefs.SetInt ("dil", 1);
		PlayerPrefs.SetString ("kullanilanAraba", "3");
		Obj ("start", null, true, typeof(startKontrol));
		Engine.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("ses"));
		Assert.Equal (1, PlayerPrefs.GetInt ("dil"));
		Assert.Equal ("3", PlayerPrefs.GetString ("kullanilanAraba"));
	}

	[Fact]
	public void FirstMenuMusicLivesOnMutesByPrefsAndIsDisabledInSceneTen ()
	{
		// The static created flag is cleared so that this object counts as the first music object.
		menuMuzik.created = false;
		PlayerPrefs.SetInt ("muzik", 1);
		var first = Obj ("muzik", null, true, typeof(AudioSource), typeof(menuMuzik)).GetComponent<AudioSource> ();
		Application.LoadLevel ("anaMenu");
		Engine.Frame ();
		// The first music keeps playing across the level load, while a second music object added
		// afterwards is stopped.
		var second = Obj ("muzik", null, true, typeof(AudioSource)).GetComponent<AudioSource> ();
		second.Play ();
		second.gameObject.AddComponent<menuMuzik> ();
		Engine.Frame ();
		Assert.True (first.isPlaying);
		Assert.False (first.mute);
		Assert.False (second.isPlaying);
		// Setting muzik to 0 mutes the first object on the next frame.
		PlayerPrefs.SetInt ("muzik", 0);
		Engine.Frame ();
		Assert.True (first.mute);
		// Ten levels are registered so that sahne10 exists. There the first object survives but
		// its AudioSource is disabled.
		Engine.levels.AddRange (Enumerable.Range (1, 10).Select (i => "sahne" + i));
		Application.LoadLevel ("sahne10");
		Engine.Frame ();
		Assert.True (first && !first.enabled);
	}

	[Fact]
	public void LoadingScreenLoadsTheCityAfterThreeSeconds ()
	{
		Obj ("loading", null, true, typeof(loading));
		// harita1 is not loaded at 2.9 seconds and is loaded by 3.1 seconds.
		Engine.Run (2.9f);
		Assert.Equal ("", Application.loadedLevelName);
		Engine.Run (0.2f);
		Assert.Equal ("harita1", Application.loadedLevelName);
	}
}
