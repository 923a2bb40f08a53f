/*
 * Switches among three cameras (rear, front and interior) with the C key or the static
 * kameraButonBasildi flag. On Start it applies the body colour and wheel texture stored in
 * PlayerPrefs and reads the selected mode and level. In "serbest" and "drift" modes it hides the
 * arrow under the rear and interior cameras. In "park" mode, each frame it turns the active
 * camera's arrow toward the current level's finish point. Exhaust particles show while PlayerPrefs
 * "patla" is 1, and ayarlarButon calls CameraFarControl to reapply the draw distance.
 */
using UnityEngine;

public class aracKamera : MonoBehaviour {
    public static bool kameraButonBasildi = false;
    public int kameraSira;
	public GameObject arkaKamera, onKamera, icKamera;

    public GameObject bitisNok;
    public Transform okObjesi, levelObjesi;
    private oyunKurucu gameManager;
    public GameObject[] egsozParticle;
    int patla;
    float timer;
    bool bittiSerbest, bittiDrift;
   
    public Material bodyMaterial;
    public Material tekerlekMaterial;
    public Texture[] tekerlekTexture;
    string mod;
    int level;
    int grafik;

    /// <summary>
    /// Reads six hex digits as RRGGBB into an opaque colour; for example, "FF8000" gives 255, 128,
    /// 0. Short or non-hex strings throw.
    /// </summary>
    Color HexToColor(string hex)
    {
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(r, g, b, 255);
    }

    // Use this for initialization
    void Start () {
        bittiSerbest = false;
        bittiDrift = false;
        kameraSira = 0;
        // Clears the exhaust flag each time this component starts.
        PlayerPrefs.SetInt("patla", 0);
        kameraButonBasildi = false;
        string renk = PlayerPrefs.GetString("bodyRenk");
        bodyMaterial.SetColor("_Color",HexToColor(renk));

        int tekerlek = PlayerPrefs.GetInt("tekerlek");
        // The stored index is used directly, so it must be below the length of tekerlekTexture.
        tekerlekMaterial.SetTexture("_MainTex", tekerlekTexture[tekerlek]);
        mod = PlayerPrefs.GetString("secilenMod");
        level = PlayerPrefs.GetInt("secilenLevel");
        // The children of this object are finish points, picked by level index in okKontrol.
        bitisNok = GameObject.Find("parkModu/bitisNoktasi");
        if (mod == "serbest")
        {
            okObjesi = arkaKamera.transform.GetChild(0);
            okObjesi.gameObject.SetActive(false);
            okObjesi = icKamera.transform.GetChild(0);
            okObjesi.gameObject.SetActive(false);
        }
        if (mod == "drift")
        {
            okObjesi = arkaKamera.transform.GetChild(0);
            okObjesi.gameObject.SetActive(false);
            okObjesi = icKamera.transform.GetChild(0);
            okObjesi.gameObject.SetActive(false);
        }

        // Sets the far planes first, then activates camera 0.
        CameraFarControl();
        
        kameraKontrol();
    }
	
	// Update is called once per frame
	void Update () {
        kameraSiralama();
        okKontrol();
        egsozPatlama();
    }

    public void CameraFarControl()
    {
        // grafik 0 gives a far plane of 170; any other value gives 250.
        grafik = PlayerPrefs.GetInt("grafik");

        if (grafik == 0)
        {
            arkaKamera.GetComponent<Camera>().farClipPlane = 170;
            onKamera.GetComponent<Camera>().farClipPlane = 170;
            icKamera.GetComponent<Camera>().farClipPlane = 170;
        }
        else
        {
            arkaKamera.GetComponent<Camera>().farClipPlane = 250;
            onKamera.GetComponent<Camera>().farClipPlane = 250;
            icKamera.GetComponent<Camera>().farClipPlane = 250;
        }

    }

    void kameraSiralama()
    {
		if(Input.GetKeyDown("c") || kameraButonBasildi)
        {
            // Cycles 0, 1, 2, 0; clearing the flag makes one button press advance exactly once.
            if (kameraSira == 2)
            {
                kameraSira = 0;
				
            }
            else
            {
                kameraSira++;
				
            }

            kameraButonBasildi = false;

            kameraKontrol();
        }
    }
    /// <summary>
    /// Only the camera matching kameraSira is left active; a value outside 0 to 2 changes nothing.
    /// </summary>
    void kameraKontrol()
    {
         if (kameraSira == 0)
        {
            arkaKamera.SetActive(true);
			onKamera.SetActive(false);
			icKamera.SetActive(false);
		
        }
         if (kameraSira == 1)
        {
           
			arkaKamera.SetActive(false);
			onKamera.SetActive(true);
			icKamera.SetActive(false);
        }

        if (kameraSira == 2)
        {
           
			arkaKamera.SetActive(false);
			onKamera.SetActive(false);
			icKamera.SetActive(true);
        }
    }

    void okKontrol()
    {
        if (mod == "park")
        {
            // level must be a valid child index of bitisNok; the front camera (1) gets no arrow
            // update.
            levelObjesi = bitisNok.transform.GetChild(level);

            if (kameraSira == 0)
            {
                okObjesi = arkaKamera.transform.GetChild(0);
                okObjesi.LookAt(levelObjesi);
                Vector3 donusDeger = okObjesi.eulerAngles;
                // x and z are overwritten with fixed values, so only the yaw from LookAt remains.
                donusDeger.x = 360.672f;
                donusDeger.z = 0.51619f;
                okObjesi.eulerAngles = donusDeger;


            }
            if (kameraSira == 2)
            {
                okObjesi = icKamera.transform.GetChild(0);
                okObjesi.LookAt(levelObjesi);
                Vector3 donusDeger = okObjesi.eulerAngles;
                donusDeger.x = 360.672f;
                donusDeger.z = 0.51619f;
                okObjesi.eulerAngles = donusDeger;

            }
        }
    }



    /// <summary>
    /// While patla is 1, every exhaust object is shown; if any of them reports not playing, patla
    /// is reset to 0 and the next frame hides them all.
    /// </summary>
    void egsozPatlama()
    {
        patla = PlayerPrefs.GetInt("patla");
        if (patla == 1)
        {
            for (int i = 0; i < egsozParticle.Length; i++)
            {
                egsozParticle[i].GetComponent<ParticleSystem>().playbackSpeed = .9f;
                egsozParticle[i].SetActive(true);
                if (egsozParticle[i].GetComponent<ParticleSystem>().isPlaying == false) PlayerPrefs.SetInt("patla", 0);
            }
        }
        else
        {
            for (int i = 0; i < egsozParticle.Length; i++)
            {
                egsozParticle[i].SetActive(false);
                
            }
        }

    }

    
}
