/*
 * Drives the garage scene components through the test engine. A helper builds car prefabs that are
 * tagged and posed the way the garage expects. Each test then sets prefs and fields, advances time
 * with Engine.Frame or Engine.Run, and checks what is shown or stored. The tests cover car
 * selection and confirmation against stored xp, whether the exit component restores the body
 * colour, and the wheel texture buttons. Components read prefs written by earlier steps in later
 * frames, so the order of set, frame and assert matters.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : SceneTest
{
	/// <summary>
	/// Every car gets the garage tag and a fixed local pose. The shown check later asserts that the
	/// car under araclar still has this position (1, 0.5, 2) and a yaw of 90, rounded because Euler
	/// angles read back as floats.
	/// </summary>
	static GameObject Car (string name)
	{
		var car = Engine.Prefab (name);
		car.tag = "playerGaraj";
		car.transform.localPosition = new Vector3 (1, 0.5f, 2);
		car.transform.localEulerAngles = new Vector3 (0, 90, 0);
		return car;
	}

	[Fact]
	public void GarageShowsTheStoredCarStepsThroughCarsAndConfirmsWithEnoughXp ()
	{
		PlayerPrefs.SetString ("kullanilanAraba", "106");
		SecurePrefs.SetInt ("xp", 1000);
		var araclar = Obj ("araclar");
		araclar.transform.position = new Vector3 (10, 0, 0);
		var reklam = Obj ("reklam", null, true, typeof(reklamKontrol)).GetComponent<reklamKontrol> ();
		var picker = Obj ("picker", null, true, typeof(HSVPicker));
		picker.GetComponent<HSVPicker> ().currentColor = new Color32 (255, 128, 0, 255);
		var garaj = Obj ("garaj", null, true, typeof(garajKontrol)).GetComponent<garajKontrol> ();
		// There are three cars priced 0, 500 and 5000. The stored choice "106" is the second
		// entry, so the garage opens on index 1 with a price of 500.
		garaj.arabalar = new[] { Car ("100"), Car ("106"), Car ("200") };
		garaj.fiyatlar = new[] { 0, 500, 5000 };
		garaj.fiyatText = Obj ("fiyat", null, true, typeof(Text)).GetComponent<Text> ();
		garaj.kilitResim = Obj ("kilit");
		garaj.onayButonu = Obj ("onay", null, true, typeof(Button)).GetComponent<Button> ();
		garaj.onayButonuEN = Obj ("onayEN", null, true, typeof(Button)).GetComponent<Button> ();
		garaj.butonRenk = Color.white;
		garaj.renkSeciciObje = picker;
		garaj.SpawnPos = Obj ("SpawnPos").transform;
		// Returns the name, price text and lock state of the only car under araclar. Single fails
		// if the previous car was not removed when stepping.
		Func<string> shown = () => {
			var car = araclar.transform.Cast<Transform> ().Single ();
			Assert.Equal ((new Vector3 (1, 0.5f, 2), 90f), (car.localPosition, (float)Math.Round (car.localEulerAngles.y)));
			return car.name + " " + garaj.fiyatText.text + " " + garaj.kilitResim.activeSelf;
		};
		Engine.Frame ();
		Assert.Equal ("106 500XP False", shown ());
		// Stepping right twice stays on the last car, so the index stops at the end instead of
		// wrapping. Its price of 5000 is above the 1000 xp, so the lock shows.
		foreach (string expected in new[] { "200 5000XP True", "200 5000XP True" }) {
			garaj.sagOK ();
			Engine.Frame ();
			Assert.Equal (expected, shown ());
		}
		// Confirming a car priced above the xp turns the button red and keeps "106" stored. After
		// 1.6 seconds the button is white again.
		garaj.onayBasildi ();
		Assert.Equal (Color.red, garaj.onayButonuEN.image.color);
		Assert.Equal ("106", PlayerPrefs.GetString ("kullanilanAraba"));
		Engine.Run (1.6f);
		Assert.Equal (Color.white, garaj.onayButonuEN.image.color);
		// Stepping left reaches index 0 and stays there. Its price of 0 shows as an empty price
		// text.
		foreach (string expected in new[] { "106 500XP False", "100  False", "100  False" }) {
			garaj.solOK ();
			Engine.Frame ();
			Assert.Equal (expected, shown ());
		}
		// Console output is captured so the test can check that the first successful confirmation
		// writes nothing and the next one reaches Advertisement.Show.
		var log = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (log);
		garaj.onayBasildi ();
		Assert.Equal ("", log.ToString ());
		// The picker colour 255,128,0 is stored as hex FF8000 along with the car name. The button
		// turns green, and the static onay flag read by geriButonGaraj is set.
		Assert.Equal (new[] { "100", "FF8000" }, new[] { PlayerPrefs.GetString ("kullanilanAraba"), PlayerPrefs.GetString ("bodyRenk") });
		Assert.Equal (Color.green, garaj.onayButonuEN.image.color);
		Assert.True (geriButonGaraj.onay);
		garaj.onayBasildi ();
		Console.SetOut (console);
		Assert.Contains ("Advertisement.Show", log.ToString ());
		Assert.Equal (0, reklam.toplamReklamGaraj);
	}

	/// <summary>
	/// The body is red during the component's first frame and green afterwards. A later red
	/// therefore shows that leaving put back the colour seen at start. The first frame also
	/// activates the inactive picker.
	/// </summary>
	static geriButonGaraj GarageExit (Material body)
	{
		body.color = Color.red;
		var geri = Obj ("geri", null, true, typeof(geriButonGaraj)).GetComponent<geriButonGaraj> ();
		geri.bodyMaterial = body;
		geri.picker = Obj ("picker", null, false);
		Engine.Frame ();
		Assert.True (geri.picker.activeSelf);
		body.color = Color.green;
		return geri;
	}

	[Fact]
	public void LeavingTheGarageUnconfirmedPutsTheColourBackOnBackEscapeAndQuit ()
	{
		var body = new Material ();
		GarageExit (body).Basildi ();
		Engine.Frame ();
		Assert.Equal ((Color.red, "anaMenu"), (body.color, Application.loadedLevelName));
		// Engine.Reset clears the scene, so each exit route starts with a fresh component.
		Engine.Reset ();
		GarageExit (body);
		// The escape key route is checked with the platform set to Android.
		Application.platform = RuntimePlatform.Android;
		Engine.KeyDown ("escape");
		Engine.Frame ();
		Assert.Equal ((Color.red, "anaMenu"), (body.color, Application.loadedLevelName));
		Engine.Reset ();
		GarageExit (body);
		// Quitting also puts red back, without any level load.
		Engine.Quit ();
		Assert.Equal (Color.red, body.color);
	}

	[Fact]
	public void ConfirmedGarageKeepsTheColourAndOpensFreeXpOrMarket ()
	{
		var body = new Material ();
		// Both levels are registered so that garaj has build index 1, which bedavaAltinBasildi
		// stores as oncekiScene.
		Engine.levels.AddRange (new[] { "anaMenu", "garaj" });
		Application.LoadLevel ("garaj");
		Engine.Frame ();
		var geri = GarageExit (body);
		// With onay set, leaving keeps the green colour.
		geriButonGaraj.onay = true;
		geri.bedavaAltinBasildi ();
		Engine.Frame ();
		Assert.Equal ((Color.green, "bedavaXP", 1), (body.color, Application.loadedLevelName, PlayerPrefs.GetInt ("oncekiScene")));
		geri.marketBasildi ();
		Engine.Frame ();
		Assert.Equal ("market", Application.loadedLevelName);
	}

	[Fact]
	public void WheelButtonsPutTheirTextureOnAndStartRestoresTheStoredOne ()
	{
		PlayerPrefs.SetInt ("tekerlek", 2);
		var degisim = Obj ("tekerlek", null, true, typeof(tekerlekDegisim)).GetComponent<tekerlekDegisim> ();
		degisim.tekerlekMaterial = new Material ();
		// The five textures have distinct sizes, so Assert.Same can tell which one was applied.
		degisim.tekerlekTexture = Enumerable.Range (1, 5).Select (i => new Texture2D (i, i)).ToArray ();
		Engine.Frame ();
		Assert.Same (degisim.tekerlekTexture [2], degisim.tekerlekMaterial.GetTexture ("_MainTex"));
		// The buttons tekerlek1 to tekerlek5 are invoked by reflection. Button n stores n-1 and
		// applies texture n-1.
		for (int i = 0; i < 5; i++) {
			typeof(tekerlekDegisim).GetMethod ("tekerlek" + (i + 1)).Invoke (degisim, null);
			Assert.Equal (i, PlayerPrefs.GetInt ("tekerlek"));
			Assert.Same (degisim.tekerlekTexture [i], degisim.tekerlekMaterial.GetTexture ("_MainTex"));
		}
	}
}
