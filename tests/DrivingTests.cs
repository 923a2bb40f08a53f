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
}
