using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : SceneTest
{
	/// <summary>The Player car with aracKamera, its three cameras (each with an arrow child) and an exhaust.</summary>
	public static aracKamera Player ()
	{
		if (PlayerPrefs.GetString ("bodyRenk") == "") PlayerPrefs.SetString ("bodyRenk", "FF0000FF");
		var player = Obj ("Player", null, false, typeof(Rigidbody), typeof(BoxCollider));
		player.tag = "Player";
		var kamera = player.AddComponent<aracKamera> ();
		kamera.bodyMaterial = new Material ();
		kamera.tekerlekMaterial = new Material ();
		kamera.tekerlekTexture = new Texture[] { new Texture2D (1, 1), new Texture2D (2, 2) };
		Func<string, GameObject> camera = name => Obj ("ok", Obj (name, player, true, typeof(Camera))).transform.parent.gameObject;
		kamera.arkaKamera = camera ("arka");
		kamera.onKamera = camera ("on");
		kamera.icKamera = camera ("ic");
		kamera.egsozParticle = new[] { Obj ("egsoz", player, false, typeof(ParticleSystem)) };
		player.SetActive (true);
		return kamera;
	}

	[Fact]
	public void ControlsShowTheChosenPanelAfterASecondWriteInputsAndPause ()
	{
		PlayerPrefs.SetInt ("kontrol", 2);
		PlayerPrefs.SetInt ("gaz", 1);
		var k = Obj ("kontroller", null, true, typeof(kontroller)).GetComponent<kontroller> ();
		var panels = new[] { k.sensor = Obj ("sensor"), k.butonlar = Obj ("butonlar"), k.direksiyon = Obj ("direksiyon", null, false), k.direksiyonButon = Obj ("direksiyonButon", null, false) };
		k.pauseMenu = Obj ("pause", null, false);
		Func<string> shown = () => string.Join (",", panels.Where (p => p.activeSelf).Select (p => p.name));
		Engine.Run (0.9f);
		Assert.Equal ((0, "sensor,butonlar"), (PlayerPrefs.GetInt ("gaz"), shown ()));
		Engine.Run (0.2f);
		Assert.Equal ("direksiyon,direksiyonButon", shown ());
		foreach (var (press, key, value) in new (Action, string, int)[] { (k.gazBasildi, "gaz", 1), (k.frenBasildi, "gaz", -1), (k.gazBirakildi, "gaz", -1),
			(k.frenBirakildi, "gaz", 0), (k.sagOKBasildi, "yonOK", 1), (k.solOKBasildi, "yonOK", -1), (k.sagOKBirakildi, "yonOK", -1),
			(k.solOKBirakildi, "yonOK", 0), (k.elFreniBasildi, "elFreni", 1), (k.elFreniBirakildi, "elFreni", 0) }) {
			press ();
			Assert.Equal (value, PlayerPrefs.GetInt (key));
		}
		k.kameraBasildi ();
		Assert.True (aracKamera.kameraButonBasildi);
		k.durdurmaBasildi ();
		Engine.Frame ();
		Assert.Equal ((true, 0f, 0f, "direksiyon"), (k.pauseMenu.activeSelf, AudioListener.volume, Time.timeScale, shown ()));
		PlayerPrefs.SetInt ("kontrol", 1);
		Engine.Frame ();
		Assert.Equal ("butonlar", shown ());
		var kontrol = Obj ("kontrol", null, true, typeof(kontrol)).GetComponent<kontrol> ();
		kontrol.hizlanBasildi ();
		kontrol.durBasildi ();
		kontrol.hizlanBirakildi ();
		Assert.Equal ((0, 1), (PlayerPrefs.GetInt ("hizlan"), PlayerPrefs.GetInt ("dur")));
	}

	[Fact]
	public void TouchWheelTurnsWithinItsLimitAndReturnsWhenLetGo ()
	{
		Obj ("wheel", null, true, typeof(SteeringWheelControl));
		Engine.Frame ();
		// The wheel's centre is at (141.5, 130) on an 800 x 640 screen; the touch begins above it and goes round clockwise.
		foreach (var (x, y, phase) in new[] { (141.5f, 230f, TouchPhase.Began), (241.5f, 130f, TouchPhase.Moved), (151.5f, 30f, TouchPhase.Moved), (41.5f, 130f, TouchPhase.Ended) }) {
			Input.touches = new[] { new Touch { fingerId = 3, position = new Vector2 (x, y), phase = phase } };
			Engine.Frame ();
			if (x == 241.5f) Assert.Equal (-90, PlayerPrefs.GetFloat ("direksiyondeger"), 2);
		}
		Assert.Equal (-200, PlayerPrefs.GetFloat ("direksiyondeger"));
		Input.touches = new Touch[0];
		Engine.Run (0.5f);
		Assert.InRange (PlayerPrefs.GetFloat ("direksiyondeger"), -104, -96);
		Engine.Run (0.6f);
		Assert.Equal (0, PlayerPrefs.GetFloat ("direksiyondeger"));
	}

	[Fact]
	public void CockpitWheelFollowsSteeringAndLeverFollowsHandbrakeAndRevs ()
	{
		var d = Obj ("kokpit", null, true, typeof(direksiyon)).GetComponent<direksiyon> ();
		d.direksiyonTransform = Obj ("direksiyon").transform;
		d.sagKol = Obj ("kol").transform;
		d.devirLimit = 6000;
		PlayerPrefs.SetFloat ("tekerlekRotation", 1);
		var kontroller = Obj ("kontroller", null, true, typeof(kontroller)).GetComponent<kontroller> ();
		kontroller.sensor = kontroller.butonlar = kontroller.direksiyon = kontroller.direksiyonButon = Obj ("panel");
		Engine.Frame ();
		kontroller.elFreniBasildi ();
		Engine.Run (1);
		Assert.Equal (300, d.direksiyonTransform.localEulerAngles.y, 2);
		Assert.InRange (d.sagKol.localPosition.z, -0.8f, -0.79f);
		PlayerPrefs.SetInt ("elFreni", 0);
		Engine.Run (1);
		Assert.InRange (d.sagKol.localPosition.z, -0.01f, 0);
		PlayerPrefs.SetInt ("devir", 7000);
		Engine.Run (1);
		Assert.InRange (d.sagKol.localPosition.z, -0.8f, -0.79f);
	}

	[Fact]
	public void CarCamerasTakeColoursCycleAimTheArrowAndPlayTheExhaust ()
	{
		PlayerPrefs.SetString ("bodyRenk", "00FF80");
		PlayerPrefs.SetInt ("tekerlek", 1);
		PlayerPrefs.SetInt ("grafik", 1);
		PlayerPrefs.SetString ("secilenMod", "park");
		PlayerPrefs.SetInt ("secilenLevel", 1);
		var bitis = Obj ("bitisNoktasi", Obj ("parkModu"));
		Obj ("0", bitis);
		Obj ("1", bitis).transform.position = new Vector3 (-10, 0, 0);
		var k = Player ();
		var cameras = new[] { k.arkaKamera, k.onKamera, k.icKamera };
		Func<string> active = () => string.Join (",", cameras.Where (c => c.activeSelf).Select (c => c.name));
		Engine.Frame ();
		Assert.Equal ((Color)new Color32 (0, 255, 128, 255), k.bodyMaterial.color);
		Assert.Same (k.tekerlekTexture [1], k.tekerlekMaterial.GetTexture ("_MainTex"));
		Assert.Equal ((250f, "arka"), (k.icKamera.GetComponent<Camera> ().farClipPlane, active ()));
		Assert.Equal (270, k.arkaKamera.transform.GetChild (0).eulerAngles.y, 2);
		Engine.KeyDown ("c");
		Engine.Frame ();
		Assert.Equal ("on", active ());
		foreach (string expected in new[] { "ic", "arka" }) {
			aracKamera.kameraButonBasildi = true;
			Engine.Frame ();
			Assert.Equal (expected, active ());
		}
		PlayerPrefs.SetInt ("patla", 1);
		Engine.Frame ();
		Assert.True (k.egsozParticle [0].GetComponent<ParticleSystem> ().isPlaying);
		Engine.Run (4.9f);
		Assert.Equal (1, PlayerPrefs.GetInt ("patla"));
		Engine.Run (0.2f);
		Assert.Equal ((0, false), (PlayerPrefs.GetInt ("patla"), k.egsozParticle [0].activeSelf));
		PlayerPrefs.SetString ("secilenMod", "drift");
		Engine.Reset ();
		k = Player ();
		Engine.Frame ();
		Assert.False (k.arkaKamera.transform.GetChild (0).gameObject.activeSelf || k.icKamera.transform.GetChild (0).gameObject.activeSelf);
	}

	[Fact]
	public void ChaseCameraStaysBehindAndEasesItsDistanceByThrottle ()
	{
		var car = Obj ("car", null, true, typeof(RCCCarControllerV2));
		car.transform.eulerAngles = new Vector3 (0, 90, 0);
		var follow = Obj ("camera", null, true, typeof(SmoothFollow)).GetComponent<SmoothFollow> ();
		follow.target = car.transform;
		follow.rotationDamping = 1000;
		Engine.Run (1.9f);
		Assert.Equal (10, follow.distance);
		Assert.Equal (-10, follow.transform.position.x, 2);
		Assert.InRange (follow.transform.position.y, 2.2f, 2.3f);
		Assert.InRange (Vector3.Distance (follow.transform.forward, (car.transform.position - follow.transform.position).normalized), 0, 1e-3f);
		foreach (var (throttle, distance) in new[] { (0f, 6.8f), (1f, 9.5f), (-1f, 4.6f) }) {
			car.GetComponent<RCCCarControllerV2> ().motorInput = throttle;
			Engine.Run (60);
			Assert.Equal (distance, follow.distance, 2);
		}
	}

	[Fact]
	public void StayingInsideBothParkTriggersForAShortWhileFinishesTheLevel ()
	{
		var bitis = Obj ("bitisNoktasi", Obj ("parkModu"));
		Obj ("1", bitis);
		Obj ("2", bitis);
		Obj ("kurucu", null, true, typeof(oyunKurucu));
		var menu = Obj ("parkModuBitis", null, false);
		var xp = Obj ("xpDurumText", Obj ("Butonlar", Obj ("durdurmaMenu", menu)), true, typeof(Text)).GetComponent<Text> ();
		var basarisiz = Obj ("basarisiz", menu);
		basarisiz.tag = "basarisiz";
		Obj ("oyunKontrol", null, true, typeof(oyunKontrol)).GetComponent<oyunKontrol> ().parkModuBitis = menu;
		Func<string, bool, GameObject> level = (number, active) => {
			var l = Obj (number, null, active);
			foreach (var type in new[] { typeof(collider1), typeof(collider2) })
				Obj (type.Name, l, true, typeof(BoxCollider), type).GetComponent<BoxCollider> ().isTrigger = true;
			return l;
		};
		GameObject level1 = level ("1", true), level2 = level ("2", false);
		var player = Obj ("Player", null, true, typeof(BoxCollider));
		player.tag = "Player";
		Engine.Frame ();
		Engine.Run (0.7f);
		player.transform.position = new Vector3 (0, 0, 5);
		Engine.Frame ();
		player.transform.position = Vector3.zero;
		Engine.Run (0.75f);
		Assert.False (menu.activeSelf);
		RunUntil (() => !basarisiz.activeSelf);
		Assert.Equal ((true, "+500 XP", Color.green, 500, 1, 1, false), (menu.activeSelf, xp.text, xp.color, (int)SecurePrefs.GetInt ("xp"), PlayerPrefs.GetInt ("parkLevel2"), parkBitisButon.levelPrefs, parkBitisButon.sonLevel));
		basarisiz.SetActive (true);
		Engine.Frame ();
		Assert.Equal (("+0 XP", Color.white, 500, false), (xp.text, xp.color, (int)SecurePrefs.GetInt ("xp"), basarisiz.activeSelf));
		level1.SetActive (false);
		level2.SetActive (true);
		basarisiz.SetActive (true);
		RunUntil (() => !basarisiz.activeSelf);
		Assert.Equal ((1000, 1, 2, true), ((int)SecurePrefs.GetInt ("xp"), PlayerPrefs.GetInt ("parkLevel3"), parkBitisButon.levelPrefs, parkBitisButon.sonLevel));
	}
}
