/*
 * Runs the free xp page and the other-games button against a local HTTP server started once for
 * the test run. Pages reach the server through the http_proxy variable. For the offline case the
 * proxy points at port 1 on loopback, so the page cannot connect. Static flags and lists on the
 * data components are reset before each page is built. Tests wait with RunUntil for the
 * asynchronous results, then assert button state, xp, texts and opened addresses.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class WebTests : SceneTest
{
	/// <summary>
	/// The static initialiser starts the server once, the first time WebTests is used.
	/// </summary>
	static readonly string backEnd = StartBackEnd ();

	/// <summary>The back-end stand-in on a free loopback port, for the whole test run.</summary>
	static string StartBackEnd ()
	{
		// Binding port 0 lets the system pick a free port, which is read and then released for the
		// server. The loop then tries a connection every 50 ms, up to 100 times (about five
		// seconds), before returning the address.
		var probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		// The thread is a background thread, so the running server does not keep the process
		// alive.
		new Thread (() => server.Program.Main (new[] { port.ToString () })) { IsBackground = true }.Start ();
		for (int i = 0; i < 100; i++, Thread.Sleep (50))
			try { new TcpClient ("127.0.0.1", port).Dispose (); break; } catch (SocketException) { }
		return "http://127.0.0.1:" + port;
	}

	static Button[] FreeXpPage (bool online, out Text durum)
	{
		Environment.SetEnvironmentVariable ("http_proxy", online ? backEnd : "http://127.0.0.1:1");
		bedavaAltinVeri.internetDurumu = false;
		var page = Obj ("bedavaXP", null, true, typeof(bedavaAltinVeri), typeof(bedavaAltinKontrol), typeof(bedavaAltinButonAnim));
		durum = page.GetComponent<bedavaAltinVeri> ().durumText = Obj ("durum", null, true, typeof(Text)).GetComponent<Text> ();
		// The five named buttons plus secenek3 to secenek18 make 21 buttons, all children of the
		// page and shared by the controller and the animator.
		var names = new[] { "video", "faceLike", "youtube", "website", "twitter" }.Concat (Enumerable.Range (3, 16).Select (i => "secenek" + i));
		var buttons = names.Select (n => Obj (n, page, true, typeof(Button), typeof(EventTrigger), typeof(bedavaaltinButon)).GetComponent<Button> ()).ToArray ();
		page.GetComponent<bedavaAltinKontrol> ().butonDizi = page.GetComponent<bedavaAltinButonAnim> ().butonlar = buttons;
		return buttons;
	}

	[Fact]
	public void FreeXpOffersEnableTheirButtonsAndAFirstPressAddsXpAndOpensTheAddress ()
	{
		var buttons = FreeXpPage (true, out Text durum);
		// The test waits until the sixth button has a sprite. At that point the first six buttons
		// are interactable with enabled triggers and the other fifteen are not.
		RunUntil (() => buttons [5].image.sprite != null);
		Assert.Equal ("", durum.text);
		Assert.Equal (Enumerable.Range (0, 21).Select (i => i < 6), buttons.Select (b => b.interactable && b.GetComponent<EventTrigger> ().enabled));
		Assert.Equal (64, buttons [1].image.sprite.texture.width);
		var faceLike = buttons [1].GetComponent<bedavaaltinButon> ();
		// Two presses 0.2 seconds apart open the address twice but add xp only once, 250 from 0,
		// and leave the button at alpha 0.68.
		faceLike.Basildi ();
		Engine.Run (0.2f);
		faceLike.Basildi ();
		Assert.Equal (250, (int)SecurePrefs.GetInt ("xp"));
		Assert.Equal (new[] { "http://evnerel.example/facebook", "http://evnerel.example/facebook" }, Engine.openedUrls);
		Assert.Equal (0.68f, buttons [1].image.color.a);
		Assert.True (buttons [0].image.color.a < 1);
		// The video button adds a further 100, giving 350.
		buttons [0].GetComponent<bedavaaltinButon> ().Basildi ();
		Assert.Equal (350, (int)SecurePrefs.GetInt ("xp"));
	}

	[Fact]
	public void OtherGamesButtonShowsOneGameAndOpensItsAddress ()
	{
		Environment.SetEnvironmentVariable ("http_proxy", backEnd);
		// These statics persist between tests, so they are cleared before the component is
		// created.
		digerOyunlarimizVeri.internetDurumu = digerOyunlarimizButon.calis = false;
		digerOyunlarimizVeri.gitDizi.Clear ();
		Obj ("veri", null, true, typeof(digerOyunlarimizVeri));
		var kontrol = Obj ("kontrol", null, true, typeof(DigerOyunlarimizKontrol)).GetComponent<DigerOyunlarimizKontrol> ();
		var buton = Obj ("buton", null, true, typeof(Button), typeof(EventTrigger), typeof(digerOyunlarimizButon));
		kontrol.buton = buton.GetComponent<Button> ();
		RunUntil (() => digerOyunlarimizButon.calis);
		Assert.True (kontrol.buton.interactable);
		Assert.NotNull (kontrol.buton.image.sprite);
		buton.GetComponent<digerOyunlarimizButon> ().Basildi ();
		// The expected address is found by looking up the image URL of the game at rndSayi in
		// oyunlar.tsv and taking the second column of that row.
		string shownImage = (string)DigerOyunlarimizKontrol.resimURL [DigerOyunlarimizKontrol.rndSayi];
		string[] game = File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "oyunlar.tsv")).Single (l => l.StartsWith (shownImage + "\t")).Split ('\t');
		Assert.Equal (new[] { game [1] }, Engine.openedUrls);
	}

	[Fact]
	public void OfflinePagesSayTheyCouldNotConnectAndDisableTheirButtons ()
	{
		var buttons = FreeXpPage (false, out Text durum);
		digerOyunlarimizVeri.internetDurumu = false;
		digerOyunlarimizVeri.gitDizi.Clear ();
		Obj ("veri", null, true, typeof(digerOyunlarimizVeri));
		var kontrol = Obj ("kontrol", null, true, typeof(DigerOyunlarimizKontrol)).GetComponent<DigerOyunlarimizKontrol> ();
		kontrol.buton = Obj ("buton", null, true, typeof(Button), typeof(EventTrigger)).GetComponent<Button> ();
		// Offline, the status text reports the failure and no button on either page becomes
		// interactable.
		RunUntil (() => !buttons [0].interactable);
		Assert.Equal ("COULDN'T CONNECT !", durum.text);
		Assert.DoesNotContain (buttons, b => b.interactable);
		Assert.False (kontrol.buton.interactable);
	}
}
