using UnityEngine;

/// <summary>
/// Revive dialog: No ends the round at once; Yes asks Komunikacija to play a video, after which the
/// revive itself comes from OdgledaoFlappyVideo.
/// </summary>
public class ReviveEkranFlappy : MonoBehaviour 
{
    public Camera HudCamera; //referenca za HUD kameru da bi se pozvao raycast
    public Kontrola kontrola;

    private string rez2dKamera = string.Empty;
    private string pom = string.Empty;
    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void Update()
    {
        // Back counts as No, ending the round, unless a Chartboost ad is showing.
        if (Input.GetKeyUp(KeyCode.Escape)) //ovo mu je kao back dugme, ako je prikazan ChartBoost sklanja ga, ako ne zavrsava igru
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                kontrola.PoginuoSigurno();
            }
        }

        if (Input.GetMouseButtonDown(0)) //tacka koja je pritisnuta, detektuje na sta je dodirnuo u 2d
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // Only objects whose names contain "Dugme" get the pressed look.
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }

        }
        if (Input.GetMouseButtonUp(0))
        {
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 1);
            }
            string rez2dKameraPosle = RaycastFunct2DCamera(Input.mousePosition);
            // A click counts only if the press and the release land on the same object.
            if (rez2dKamera == rez2dKameraPosle)
            {
                KlikNa2DObjekat(rez2dKameraPosle);
            }


        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "NoDugme")
        {
            kontrola.PoginuoSigurno();
        }
        else if (imeObjekta == "YesDugme" && GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
        }
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0) // ovde je podesavanje da dugme kod kog je pritisnuto baci senku da je malo nize
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    string RaycastFunct2DCamera(Vector3 tach) //ovo mu je sada raycast za HUD kameru nista ostalo ga nema
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);


        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        else
        {
            return "";
        }
    }
}
