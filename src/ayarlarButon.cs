/*
 * Button handlers that write settings to PlayerPrefs: sound and music toggles, the control scheme,
 * the graphics level and the language. Update caches the current sound and music values each frame
 * for the toggle handlers to read.
 */
using UnityEngine;

public class ayarlarButon : MonoBehaviour {

    int ses, muzik;

    void Update()
    {
        ses = PlayerPrefs.GetInt("ses");
        muzik = PlayerPrefs.GetInt("muzik");
    }

    public void sesBasildi()
    {
        // Both checks test the cached value, not the one just written, so one press flips 1 to 0
        // or 0 to 1 exactly once, and any other value is left unchanged.
        if (ses == 1)
        {
            PlayerPrefs.SetInt("ses", 0);
        }
      

        if (ses == 0)
        {
            PlayerPrefs.SetInt("ses", 1);
        }
    }

    public void muzikBasildi()
    {

        if (muzik == 1)
        {
            PlayerPrefs.SetInt("muzik", 0);
        }
        

        if (muzik == 0)
        {
            PlayerPrefs.SetInt("muzik", 1);
        }



    }

    public void sensorBasildi()
    {
        // kontrol is 0 here, 1 in butonBasildi and 2 in direksiyonBasildi.
        PlayerPrefs.SetInt("kontrol", 0);
    }

    public void butonBasildi()
    {
        PlayerPrefs.SetInt("kontrol", 1);
    }
    public void direksiyonBasildi()
    {
        PlayerPrefs.SetInt("kontrol", 2);
    }
    public void dusukGrafikBasildi()
    {
        // Outside the "ayarlar" scene, the aracKamera on the object tagged Player reapplies its
        // far planes at once; passing true to SetQualityLevel also applies the expensive changes.
        PlayerPrefs.SetInt("grafik", 0);
        QualitySettings.SetQualityLevel(0, true);
        if (Application.loadedLevelName != "ayarlar")
        {
            GameObject.FindWithTag("Player").GetComponent<aracKamera>().CameraFarControl();
        }
        
    }
    public void yuksekGrafikBasildi()
    {
        PlayerPrefs.SetInt("grafik", 1);
        QualitySettings.SetQualityLevel(1, true);
        if (Application.loadedLevelName != "ayarlar")
        {
            GameObject.FindWithTag("Player").GetComponent<aracKamera>().CameraFarControl();
        }
        
    }

    public void turkceBasildi()
    {
        // dil is 1 here and 0 in ingilizceBasildi.
        PlayerPrefs.SetInt("dil", 1);
    }

    public void ingilizceBasildi()
    {
        PlayerPrefs.SetInt("dil", 0);
    }
}
