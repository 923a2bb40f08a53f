/*
 * Checks the two settings components. ayarlarButon flips the sound and music prefs, stores
 * control, graphics and language choices, and sets the quality level and the rear camera's far
 * plane. ayarlarKontrol colours the chosen options and toggles the sound objects from prefs. Each
 * press is followed directly by reading PlayerPrefs, QualitySettings or the camera.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : SceneTest
{
	[Fact]
	public void SettingsButtonsFlipSoundStoreChoicesAndSetCameraFarPlanes ()
	{
		// The rear camera comes from the player built by DrivingTests.Player, so the graphics
		// buttons have a camera to change.
		var far = DrivingTests.Player ().arkaKamera.GetComponent<Camera> ();
		var ayarlar = Obj ("ayarlar", null, true, typeof(ayarlarButon)).GetComponent<ayarlarButon> ();
		PlayerPrefs.SetInt ("ses", 1);
		Engine.Frame ();
		// With ses at 1 the sound press gives 0, and muzik, unset and so 0, gives 1. A second
		// sound press gives 1 again.
		ayarlar.sesBasildi ();
		ayarlar.muzikBasildi ();
		Assert.Equal (0, PlayerPrefs.GetInt ("ses"));
		Assert.Equal (1, PlayerPrefs.GetInt ("muzik"));
		Engine.Frame ();
		ayarlar.sesBasildi ();
		Assert.Equal (1, PlayerPrefs.GetInt ("ses"));
		// The buton, direksiyon and sensor presses store kontrol values 1, 2 and 0.
		foreach (var (press, kontrol) in new (System.Action, int)[] { (ayarlar.butonBasildi, 1), (ayarlar.direksiyonBasildi, 2), (ayarlar.sensorBasildi, 0) }) {
			press ();
			Assert.Equal (kontrol, PlayerPrefs.GetInt ("kontrol"));
		}
		ayarlar.yuksekGrafikBasildi ();
		// High graphics gives quality level 1 and a far plane of 250. Low graphics gives level 0
		// and 170.
		Assert.Equal (new[] { 1, 1, 250 }, new[] { PlayerPrefs.GetInt ("grafik"), QualitySettings.GetQualityLevel (), (int)far.farClipPlane });
		ayarlar.dusukGrafikBasildi ();
		Assert.Equal (new[] { 0, 0, 170 }, new[] { PlayerPrefs.GetInt ("grafik"), QualitySettings.GetQualityLevel (), (int)far.farClipPlane });
		ayarlar.turkceBasildi ();
		Assert.Equal (1, PlayerPrefs.GetInt ("dil"));
		ayarlar.ingilizceBasildi ();
		Assert.Equal (0, PlayerPrefs.GetInt ("dil"));
		// The settings scene has no Player.
		Application.LoadLevel ("ayarlar");
		Engine.Frame ();
		// Without a player, the high graphics press still stores grafik 1.
		ayarlar.yuksekGrafikBasildi ();
		Assert.Equal (1, PlayerPrefs.GetInt ("grafik"));
	}

	[Fact]
	public void SettingsDisplayColoursTheChosenOptionsAndShowsSoundState ()
	{
		var kontrol = Obj ("ayarlar", null, true, typeof(ayarlarKontrol)).GetComponent<ayarlarKontrol> ();
		kontrol.normal = Color.white;
		kontrol.secili = Color.green;
		// Every option is an object with an Image, so its colour can be compared with secili.
		System.Func<int, GameObject[]> images = n => Enumerable.Range (0, n).Select (i => Obj ("secenek", null, true, typeof(Image))).ToArray ();
		kontrol.kontroller = images (3);
		kontrol.grafikler = images (2);
		kontrol.diller = images (2);
		kontrol.sesler = images (2);
		kontrol.muzikler = images (2);
		PlayerPrefs.SetInt ("kontrol", 2);
		PlayerPrefs.SetInt ("grafik", 1);
		PlayerPrefs.SetInt ("ses", 1);
		Engine.Frame ();
		System.Func<GameObject[], bool[]> chosen = g => g.Select (o => o.GetComponent<Image> ().color.Equals (Color.green)).ToArray ();
		// kontrol 2 colours the third option, grafik 1 the second, and dil left at 0 the first.
		Assert.Equal (new[] { false, false, true }, chosen (kontrol.kontroller));
		Assert.Equal (new[] { false, true }, chosen (kontrol.grafikler));
		Assert.Equal (new[] { true, false }, chosen (kontrol.diller));
		// ses 1 activates the second sound object, while unset muzik activates the first music
		// object.
		Assert.Equal (new[] { false, true }, kontrol.sesler.Select (o => o.activeSelf));
		Assert.Equal (new[] { true, false }, kontrol.muzikler.Select (o => o.activeSelf));
	}
}
