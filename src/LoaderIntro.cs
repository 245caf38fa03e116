/*
 * Shows the logo for the saved language, then plays a loading bar over a fixed run of timed steps,
 * without tracking a real scene load. After that, kom shows a continue button. Update turns
 * pointer presses on HudCamera into button animations. A matching release on ContinueDugme asks
 * kom for an interstitial and, half a second later, calls kom.PodesiPosleLoadera. blokirajKlik
 * lets that happen only once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LoaderIntro : MonoBehaviour
{

    public Transform loader_bar;
    public Komunikacija kom;
    public GameObject Ugasi;
    private bool blokirajKlik;
    public bool Unity_pro = true;
    public GameObject[] logoi;
    public AudioSource zvukDugme;
    string rez2dKamera;
    public Camera HudCamera;
    private string pom = "";

    void OnEnable()
    {

        string nazivXML = PlayerPrefs.GetString("jezik", "Engleski");
        if (nazivXML == "Arapski")
        {
            UpaliLogo(0);
        }
        else if (nazivXML == "Francuski")
        {
            UpaliLogo(1);
        }
        else if (nazivXML == "Portugalski")
        {
            UpaliLogo(2);
        }
        else if (nazivXML == "Ruski")
        {
            UpaliLogo(3);
        }
        else
        {
            UpaliLogo(4);
        }

        StartCoroutine(Loaduj_Scenu_Free());
    }
    void UpaliLogo(int arg)
    {
        for (int j = 0; j < logoi.Length; j++)
        {

            logoi[j].SetActive(false);
        }

        logoi[arg].SetActive(true);
    }
    IEnumerator Loaduj_Scenu_Free()
    {

        // WaitForSeconds counts scaled time, so timeScale is forced to 1 first; at 0 the loop
        // would never advance.
        Time.timeScale = 1;
        // 272 steps of at least 0.01 s each take at least 2.72 s. The last step, i = 271, sets the
        // x scale to 0.015 × 271 ≈ 4.07.
        for (int i = 0; i < 272; i++)
        {

            yield return new WaitForSeconds(0.01f);
            loader_bar.transform.localScale = new Vector3(0.015f * i, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
        }

        kom.UpaliContinueDugmePosleLoadera();

    }

    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2d = RaycastFunct2DCamera(Input.mousePosition);
            // A click counts only when press and release hit objects with the same name. Two
            // misses both give an empty string and also match, which plays the sound.
            if (rez2dKamera == rez2d)
            {
                zvukDugme.Play();
                if (rez2d == "ContinueDugme" && !blokirajKlik)
                {
                    blokirajKlik = true;
                    kom.InterstitialReklame("ulaz");
                    Invoke("UpaliDrugiLoader", 0.5f);


                }

            }
            // Release clears the Animator of the object saved at press time in pom, even if the
            // pointer has moved off it.
            AnimacijaDugmeta(rez2dKamera, 1);
        }

    }
    void UpaliDrugiLoader()
    {
        kom.PodesiPosleLoadera();
    }
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {

            return hit.transform.name;

            // your mouse is over an object with a collider attached!
        }
        else
        {
            return string.Empty;
            // no collider has been selected!
        }
    }
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }

        }

    }

}
