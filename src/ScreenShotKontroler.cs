/*
 * Takes a screenshot into a numbered PNG in a folder under persistentDataPath, then loads it back
 * as a texture for a preview quad. Slikaj runs the ScreenShot coroutine one at a time: it picks a
 * free file number and stores it under the "brojka" PlayerPrefs key, hides scene objects for the
 * capture, waits for the file, restores the objects, shows the image and then calls
 * kontrolaProtoka.UpaliShare.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class ScreenShotKontroler : MonoBehaviour
{

    public GameObject xDugmePranjeZuba;
    public GameObject zajednickoZaSobe;
    public GameObject PranjeZubaSoba;
    public GameObject slika;
    public Material SlikanaSlika1;
    public GameObject Kamera;
    private string putanja;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// Slikaj clears this and only the end of ScreenShot sets it again, so taps during a capture
    /// start nothing.
    /// </summary>
    private bool mozeSlika=true;
    public static float odnosShareSlika; 

    void Start () {

        MelvoNorCall.GetInstance().logi("ScreenShotKontroler Start");
        // Created up front so the capture has a folder to write into.
        if (!Directory.Exists(Application.persistentDataPath+"/MyTalkingPanda"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/MyTalkingPanda");
        }

    }
	

	public void Slikaj () {

        MelvoNorCall.GetInstance().logi("ScreenShotKontroler Slikaj");
        if (mozeSlika)
        {
            mozeSlika = false;
            StartCoroutine("ScreenShot");
        }

    }


    IEnumerator ScreenShot()
    {
        // Waits until the frame has finished rendering before objects are switched and the shot is
        // taken.
        yield return new WaitForEndOfFrame();

        
        int brojka;

        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");
        }
        else
        {
            brojka = 0;
        }

        // Starts one past the stored number and skips files that already exist. Stored 3 with
        // Photo04.png present gives 5, which is saved and written as Photo05.png.
        brojka++;
        // In this room the shared room objects and the x button are hidden so they stay out of the
        // picture; otherwise Kamera is switched off.
        if (PranjeZubaSoba.activeInHierarchy)
        {
            Kamera.SetActive(true);
            zajednickoZaSobe.SetActive(false);
            xDugmePranjeZuba.SetActive(false);
        }
        else
        {
            Kamera.SetActive(false);
        }
        
        

        while (File.Exists(Application.persistentDataPath+"/MyTalkingPanda/" + "Photo0" + brojka + ".png"))
        {
            brojka++;
        }

        PlayerPrefs.SetInt("brojka", brojka);

        putanja = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + brojka + ".png";
        Debug.Log(putanja);

        yield return new WaitForFixedUpdate();

        Resources.UnloadUnusedAssets();
       
        if (Screen.width < 800)
        {
            Application.CaptureScreenshot("/MyTalkingPanda/" + "Photo0" + brojka + ".png", 1);
        }
        else
        {
            Application.CaptureScreenshot("/MyTalkingPanda/" + "Photo0" + brojka + ".png", 1);
        }

        // Polls the full path, checking again every two frames, until the written file appears.
        while (!File.Exists(putanja))
        {
            yield return null;
            yield return null;
        }
        yield return new WaitForSeconds(0.3f);
        
        string putanjaDoSlike = string.Empty;

        putanjaDoSlike = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + brojka + ".png";
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", putanjaDoSlike);
        }

        MelvoNorCall.GetInstance().logi("ScreenShotKontroler ScreenShot 3422");
        Kamera.SetActive(true);
        zajednickoZaSobe.SetActive(true);
        xDugmePranjeZuba.SetActive(true);

        Texture2D slikica = null;

        if (File.Exists(putanjaDoSlike))
        {
            byte[] fileData = File.ReadAllBytes(putanjaDoSlike);
        

        // The 2x2 size is a placeholder that LoadImage replaces with the image's own size. A
        // 1920x1080 shot gives a ratio of 1.78 and a quad about 10.67 by 6.
        slikica=new Texture2D(2, 2, TextureFormat.ARGB32, false);
        slikica.LoadImage(fileData);
        int sirinaSlike = slikica.width;
        int visinaSlike = slikica.height;
        float odnos = (float)sirinaSlike / (float)visinaSlike;

            // The latest capture's ratio; the gallery scales each photo by its own.
            ScreenShotKontroler.odnosShareSlika = odnos;

            Debug.Log("odnos : " + odnos);

        slika.transform.localScale = new Vector3(6f * odnos, 6f, 0.1f);
            SlikanaSlika1.mainTexture= slikica;
        
    }

        // Allows the next capture only after the preview is set.
        mozeSlika = true;
        kontrolaProtoka.UpaliShare();
    }


}
