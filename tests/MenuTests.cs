/*
 * Exercises the main menu components: panel switching and back buttons, the daily bonus, the xp
 * label, leaderboard reporting, language switching, and a screen of secured values kept through
 * the prefs file. Each test builds objects with Obj, sets fields or prefs, advances time, and
 * checks active objects, texts or stored prefs. A small local class implements the social platform
 * interfaces so that score reports and leaderboard display can be observed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void MenuButtonsShowTheirPanelAndBackButtonsReturnOnTheNextFrame ()
	{
		var menu = Obj ("menu", null, true, typeof(menuKontrol)).GetComponent<menuKontrol> ();
		string[] names = { "oyna", "garaj", "ayarlar", "hakkinda", "market", "bedavaXP", "parkModu", "anaMenu", "loading" };
		// All panels start inactive. Each is assigned by reflection to the menuKontrol field with
		// the same name.
		var panels = names.Select (n => Obj (n, null, false)).ToArray ();
		for (int i = 0; i < names.Length; i++) typeof(menuKontrol).GetField (names [i]).SetValue (menu, panels [i]);
		Func<string> shown = () => string.Join (",", panels.Where (p => p.activeSelf).Select (p => p.name));
		Engine.Frame ();
		// Each nameBasildi method must leave exactly its own panel active. The parkModu press also
		// stores park as secilenMod.
		foreach (string name in names) {
			typeof(menuKontrol).GetMethod (name + "Basildi").Invoke (menu, null);
			Assert.Equal (name, shown ());
		}
		Assert.Equal ("park", PlayerPrefs.GetString ("secilenMod"));
		var geri = Obj ("geri", null, true, typeof(geriButon)).GetComponent<geriButon> ();
		geri.menuNo = 1;
		// With menuNo 1, the back press first leaves only loading active. The oyna panel appears
		// one frame later while loading stays on.
		geri.Basildi ();
		Assert.Equal ("loading", shown ());
		Engine.Frame ();
		Assert.Equal ("oyna,loading", shown ());
		geri.menuNo = 0;
		geri.Basildi ();
		Engine.Frame ();
		Assert.Equal ("anaMenu,loading", shown ());
	}

	[Fact]
	public void DailyBonusShowsUntilClaimedTodayAndAgainOnALaterDay ()
	{
		SecurePrefs.SetInt ("xp", 100);
		var bonus = Obj ("bonus", null, false);
		// The bonus object starts inactive and is shown on the first frame because Dun does not
		// hold today's day.
		var kontrol = Obj ("gunlukBonus", null, true, typeof(gunlukBonusKontrol)).GetComponent<gunlukBonusKontrol> ();
		kontrol.gunlukBonusObject = bonus;
		kontrol.verilecekXP = 250;
		Engine.Frame ();
		Assert.True (bonus.activeSelf);
		kontrol.butonBasildi ();
		Engine.Frame ();
		Assert.False (bonus.activeSelf);
		// The starting 100 xp plus verilecekXP of 250 gives 350, and today's day of the month is
		// stored in Dun.
		Assert.Equal (350, (int)SecurePrefs.GetInt ("xp"));
		Assert.Equal (DateTime.Now.Day, PlayerPrefs.GetInt ("Dun"));
		// Storing the previous day number makes the bonus show again on the next frame.
		PlayerPrefs.SetInt ("Dun", DateTime.Now.Day - 1);
		Engine.Frame ();
		Assert.True (bonus.activeSelf);
	}

	[Fact]
	public void XpLabelShowsXpEveryThirdOfASecondWithSuffixInTheCity ()
	{
		Application.LoadLevel ("harita1");
		Engine.Frame ();
		SecurePrefs.SetInt ("xp", 1234);
		var text = Obj ("xp", null, true, typeof(Text), typeof(xpText)).GetComponent<Text> ();
		// Nothing is written by 0.25 seconds, the text appears by 0.35, and a new value shows 0.3
		// seconds later, so the label refreshes about every third of a second.
		Engine.Run (0.25f);
		Assert.Null (text.text);
		Engine.Run (0.1f);
		Assert.Equal ("1234  XP", text.text);
		SecurePrefs.SetInt ("xp", 1300);
		Engine.Run (0.3f);
		Assert.Equal ("1300  XP", text.text);
	}

	/// <summary>
	/// Records the reported score and whether the leaderboard UI was opened. Authenticate ignores
	/// its callback.
	/// </summary>
	class Leaderboard : ISocialPlatform, ILocalUser
	{
		public long score = -1;
		public bool shown;
		public ILocalUser localUser { get { return this; } }
		public void Authenticate (Action<bool> callback) { }
		public void ReportScore (long score, string board, Action<bool> callback) { this.score = score; }
		public void ShowLeaderboardUI () { shown = true; }
	}

	[Fact]
	public void LeaderboardGetsXpOnWakeAndOpensOnPress ()
	{
		var platform = new Leaderboard ();
		Social.Active = platform;
		SecurePrefs.SetInt ("xp", 700);
		// Adding the component already reports the stored 700 xp, so the report happens on wake,
		// before any frame runs.
		var kontrol = Obj ("gps", null, true, typeof(googleplayservicesKontrol)).GetComponent<googleplayservicesKontrol> ();
		Assert.Equal (700, platform.score);
		kontrol.leaderboardBasildi ();
		Assert.True (platform.shown);
	}

	[Fact]
	public void LanguageShowsEnglishObjectsWhileDilIsZero ()
	{
		GameObject tr = Obj ("tr"), en = Obj ("en", null, false);
		var dil = Obj ("dil", null, true, typeof(dilKontrol)).GetComponent<dilKontrol> ();
		dil.TR = new[] { tr };
		dil.EN = new[] { en };
		Engine.Frame ();
		// With dil unset, which reads as 0, the EN objects are active and the TR objects hidden.
		// Setting dil to 1 swaps them on the next frame.
		Assert.True (en.activeSelf && !tr.activeSelf);
		PlayerPrefs.SetInt ("dil", 1);
		Engine.Frame ();
		Assert.True (tr.activeSelf && !en.activeSelf);
	}

	[Fact]
	public void SecureValuesScreenAddsOnPressAndKeepsThePrefsStringAcrossRuns ()
	{
		Obj ("test", null, true, typeof(Test));
		Engine.Frame ();
		Assert.Contains ("securedInteger: 600", Engine.drawn);
		// Each button is clicked once. securedPrefsString++ is clicked again after a frame, and
		// the screen then shows ++ for that value.
		foreach (string button in new[] { "securedInteger++", "unSecuredInteger++", "securedString++", "securedPrefsString++" }) Engine.Click (button);
		Engine.Frame ();
		Engine.Click ("securedPrefsString++");
		Engine.Frame ();
		Engine.Frame ();
		Assert.Equal (new[] { "unSecuredInteger: 501", "securedInteger: 601", "securedString: secureString1", "securedPrefsString: ++" },
			Engine.drawn.Where (d => d.Contains ("Integer:") || d.StartsWith ("securedString") || d.StartsWith ("securedPrefs")));
		Engine.Quit ();
		// A second run reads the prefs that the first one saved.
		string saved = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE");
		// The saved prefs file is copied and the copy made current, so the second run starts from
		// the first run's values without writing over the original.
		File.Copy (saved, saved + "-2");
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", saved + "-2");
		Engine.Reset ();
		Obj ("test", null, true, typeof(Test));
		Engine.Frame ();
		Assert.Contains ("securedPrefsString: ++", Engine.drawn);
		// securedInteger shows 600 again, while securedPrefsString keeps ++ across the restart.
		Assert.Contains ("securedInteger: 600", Engine.drawn);
	}
}
