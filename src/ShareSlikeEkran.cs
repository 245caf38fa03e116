/*
 * Shows the saved photos one at a time and lets the user step through, delete and share them. On
 * enable it reads the highest photo index from the "brojka" PlayerPrefs key, and trenutnoPrikazan
 * holds the index on screen. Two quads, each with its own material and animator, take turns: the
 * next photo is loaded into the hidden one, prikazanPrimarni flips, and both animators get the
 * same trigger. Taps are raycast on press and on release and acted on only when both hit the same
 * object. Share actions pass the current photo's path to the object named Komunikacija by
 * SendMessage.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class ShareSlikeEkran : MonoBehaviour
{

    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit on press; a release counts as a click only if it hits the same name.
    /// </summary>
    private string rez2dKamera;

    /// <summary>
    /// Highest photo index, read in OnEnable; the searches in PomeriLevo and PomeriDesno stay
    /// within 0 to this value.
    /// </summary>
    private int brojka;
    public Material matGlavni;
    public Material matGlavni2;
    public Animator anim1Slika;
    public Animator anim2Slika;
    public GameObject slika;
    public GameObject slika2;
    /// <summary>
    /// True while slika and matGlavni are the visible pair; each step loads into the other pair and
    /// then flips this.
    /// </summary>
    private bool prikazanPrimarni = true;
    /// <summary>
    /// Index of the photo treated as on screen; delete and every share action build their path from
    /// it.
    /// </summary>
    private int trenutnoPrikazan;
    public GameObject StrelicaLevo;
    public GameObject StrelicaDesno;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    private Komunikacija kom;
    private string putanjaZaSerovanje = string.Empty;



    void Start()
    {

        // The message goes out only when Komunikacija.ImaNet is true and an active object named
        // brojacAchivement exists.
        if (Komunikacija.ImaNet)
        {
            if (GameObject.Find("brojacAchivement") != null)
            {
                GameObject.Find("brojacAchivement").SendMessage("SlikaoSeSaPandom");
            }
        }

    }

    private void OnEnable()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        if (kom != null)
        {
            kom.LogujFlurryDogadjaj("ScreenShotEkran");
        }

        // Each time the screen opens, the primary pair is taken as visible and the current index
        // starts at the stored number of the latest capture.
        prikazanPrimarni = true;
        brojka = PlayerPrefs.GetInt("brojka");
        trenutnoPrikazan = brojka;

        int brojkaPom = brojka;
        string putanjaZaSliku = string.Empty;
        // Walks down from the index below the stored one to find the next older photo and preloads
        // it into the secondary pair. With brojka 5 and Photo04 missing, Photo03 is loaded. The
        // arrows show only when such a photo exists.
        int i = brojka - 1;
        bool nadjenaSlika = false;
        while (i > -1 && !nadjenaSlika)
        {
            string putanjaPom = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + i + ".png";
            if (File.Exists(putanjaPom))
            {
                nadjenaSlika = true;
                brojkaPom = i;
                putanjaZaSliku = putanjaPom;
            }
            i--;
        }

        if (nadjenaSlika)
        {
            PromeniMaterijal(putanjaZaSliku, false);
            StrelicaLevo.SetActive(true);
            StrelicaDesno.SetActive(true);
        }
        else
        {
            StrelicaLevo.SetActive(false);
            StrelicaDesno.SetActive(false);
        }
    }

    /// <summary>
    /// Counts existing files from index 0 up to the stored number, which is read again from
    /// PlayerPrefs rather than taken from the field.
    /// </summary>
    private void ProveriKolikoSlikaIma()
    {
        int brojka = PlayerPrefs.GetInt("brojka");
        int brojac = 0;
        int i = brojka;
        while (i > -1)
        {
            string putanjaPom = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + i + ".png";
            if (File.Exists(putanjaPom))
            {
                brojac++;
            }
            i--;
        }
        // With fewer than two photos there is nothing to step to, so the arrows are hidden. With
        // none, the screen returns to the previous room, which is where deleting the last photo
        // leads.
        if (brojac < 2)
        {
            StrelicaLevo.SetActive(false);
            StrelicaDesno.SetActive(false);
        }

        if(brojac == 0)
        {
            kontrolaProtoka.UpaliPrethodnuSobu();
        }
    }

    /// <summary>
    /// Callers pass only paths they have just checked with File.Exists, since ReadAllBytes throws
    /// on a missing file.
    /// </summary>
    private void PromeniMaterijal(string putanjaNew, bool primarni)
    {
        Texture2D slikica = null;

        byte[] fileData = File.ReadAllBytes(putanjaNew);
        slikica = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        slikica.LoadImage(fileData);
        int sirinaSlike = slikica.width;
        int visinaSlike = slikica.height;
        float odnos = (float)sirinaSlike / (float)visinaSlike;

        if (primarni)
        {
            // The scale uses odnos, the loaded photo's own ratio; the texture it replaces is freed.
            slika.transform.localScale = new Vector3(6f * odnos, 6f, 0.1f);
            Destroy(matGlavni.mainTexture);
            matGlavni.mainTexture = slikica;
        }
        else
        {
            // Same scaling and texture freeing as the primary branch, applied to the secondary
            // quad and material.
            slika2.transform.localScale = new Vector3(6f * odnos, 6f, 0.1f); 
            Destroy(matGlavni2.mainTexture);
            matGlavni2.mainTexture = slikica;
        }
    }

    /// <summary>
    /// Looks for the nearest existing photo below the current index and loads it into the hidden
    /// pair.
    /// </summary>
    private void PomeriLevo()
    {
        int brojkaPom = trenutnoPrikazan;
        string putanjaZaSliku = string.Empty;
        int i = trenutnoPrikazan - 1;
        bool nadjenaSlika = false;
        while (i > -1 && !nadjenaSlika)
        {
            string putanjaPom = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + i + ".png";
            if (File.Exists(putanjaPom))
            {
                nadjenaSlika = true;
                brojkaPom = i;
                putanjaZaSliku = putanjaPom;
            }
            i--;
        }

        if (nadjenaSlika)
        {
            trenutnoPrikazan = brojkaPom;
            PromeniMaterijal(putanjaZaSliku, !prikazanPrimarni);
        }
        else
        {
            // When nothing exists below, the search wraps: it goes down from the highest index for
            // any existing photo other than the current one. With photos 1, 3 and 5 and photo 1 on
            // screen, index 0 is missing, so the wrap loads 5.
            int brojkaPomTrenutna = brojka;
            string putanjaZaSlikuTrenutna = string.Empty;
            int iTrenutno = brojka;
            bool nadjenaSlikaTrenutna = false;
            while (iTrenutno > -1 && !nadjenaSlikaTrenutna)
            {
                string putanjaPom = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + iTrenutno + ".png";
                if (File.Exists(putanjaPom) && iTrenutno != trenutnoPrikazan)
                {
                    nadjenaSlikaTrenutna = true;
                    brojkaPomTrenutna = iTrenutno;
                    putanjaZaSlikuTrenutna = putanjaPom;
                }
                iTrenutno--;
            }

            if (nadjenaSlikaTrenutna)
            {
                nadjenaSlika = true;
                trenutnoPrikazan = brojkaPomTrenutna;
                PromeniMaterijal(putanjaZaSlikuTrenutna, !prikazanPrimarni);
            }
            else
            {
                // No other photo exists, so the arrows are hidden and no animation plays.
                StrelicaLevo.SetActive(false);
                StrelicaDesno.SetActive(false);
            }
        }

        // Only a successful load flips the visible pair and slides both quads; the recount after
        // it hides the arrows or leaves the screen as needed.
        if (nadjenaSlika)
        {
            prikazanPrimarni = !prikazanPrimarni;
            anim1Slika.SetTrigger("idiLevo");
            anim2Slika.SetTrigger("idiLevo");
        }
        ProveriKolikoSlikaIma();
    }

    /// <summary>
    /// Mirror of PomeriLevo: it searches upward to the highest index and, on wrap, searches up from
    /// 0 while skipping the current index. With photos 1, 3 and 5 and photo 5 shown, the wrap loads
    /// 1.
    /// </summary>
    private void PomeriDesno()
    {
        int brojkaPom = trenutnoPrikazan;
        string putanjaZaSliku = string.Empty;
        int i = trenutnoPrikazan + 1;
        bool nadjenaSlika = false;
        while (i < brojka + 1 && !nadjenaSlika)
        {
            string putanjaPom = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + i + ".png";
            if (File.Exists(putanjaPom))
            {
                nadjenaSlika = true;
                brojkaPom = i;
                putanjaZaSliku = putanjaPom;
            }
            i++;
        }

        if (nadjenaSlika)
        {
            trenutnoPrikazan = brojkaPom;
            PromeniMaterijal(putanjaZaSliku, !prikazanPrimarni);
        }
        else
        {
            int brojkaPomTrenutna = 0;
            string putanjaZaSlikuTrenutna = string.Empty;
            int iTrenutno = 0;
            bool nadjenaSlikaTrenutna = false;
            while (iTrenutno < brojka + 1 && !nadjenaSlikaTrenutna)
            {
                string putanjaPom = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + iTrenutno + ".png";
                if (File.Exists(putanjaPom) && iTrenutno != trenutnoPrikazan)
                {
                    nadjenaSlikaTrenutna = true;
                    brojkaPomTrenutna = iTrenutno;
                    putanjaZaSlikuTrenutna = putanjaPom;
                }
                iTrenutno++;
            }

            if (nadjenaSlikaTrenutna)
            {
                nadjenaSlika = true;
                trenutnoPrikazan = brojkaPomTrenutna;
                PromeniMaterijal(putanjaZaSlikuTrenutna, !prikazanPrimarni);
            }
            else
            {
                StrelicaLevo.SetActive(false);
                StrelicaDesno.SetActive(false);
            }
        }

        if (nadjenaSlika)
        {
            prikazanPrimarni = !prikazanPrimarni;
            anim1Slika.SetTrigger("idiDesno");
            anim2Slika.SetTrigger("idiDesno");
        }
        ProveriKolikoSlikaIma();
    }

    void Update()
    {

        // Escape sends SkloniChartboost to the Komunikacija object when Komunikacija.Chartboost is
        // set; otherwise it goes back to the previous room.
        if (Input.GetKeyUp(KeyCode.Escape))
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
                kontrolaProtoka.UpaliPrethodnuSobu();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // A press stores the hit name and sets that object's pressed animation state.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if(Input.GetMouseButtonUp(0))
        {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez2dKameraUp)
            {
                KlikNa2DObjekat(rez2dKameraUp);
            }
            // The release animation uses the name stored on press, so the pressed object is
            // released even if the pointer has left it.
            AnimacijaDugmeta(rez2dKamera, 1);
           
        }

    }

    /// <summary>
    /// Dispatches on the hit object's name, and every handled button plays sound 0 first. Unknown
    /// names, including the empty string from a miss, do nothing.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "StrelicaLevoDugme")
        {
            kojiZvuk.PustiZvuk(0);
            PomeriLevo();
        }
        else if (imeObjekta == "StrelicaDesnoDugme")
        {
            kojiZvuk.PustiZvuk(0);
            PomeriDesno();
        }
        else if (imeObjekta == "xDugme")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliPrethodnuSobu();
        }
        else if (imeObjekta == "DeleteDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // Deletes the photo on screen, then PomeriLevo shows another one. The deleted index
            // can't be found again, because the downward search starts below it and the wrap skips
            // it. Deleting the last photo sends the screen back through ProveriKolikoSlikaIma.
            string putanja = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + trenutnoPrikazan + ".png";
            File.Delete(putanja);
            PomeriLevo();
        }
        else if (imeObjekta == "InstagramDugme")
        {
            kojiZvuk.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroInstagram");
        }
        else if (imeObjekta == "TwitterDugme")
        {
            kojiZvuk.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroTwitter");
        }
        else if (imeObjekta == "FaceDugme")
        {
            kojiZvuk.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroFace");
        }
        else if (imeObjekta == "TumblrDugme")
        {
            kojiZvuk.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroTumbrl");
        }
        else if (imeObjekta == "DefaultDugme")
        {
            kojiZvuk.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroDefault");
        }
        
    }

    private IEnumerator ShareSlikeStaroInstagram()
    {
        string putanjaPrikazane;
        putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + trenutnoPrikazan + ".png";
        // Makes a copy of the current photo with the same name and a .igo extension, only if that
        // copy doesn't exist yet; the message still carries the .png path.
        string konacna = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + trenutnoPrikazan + ".igo";
        if (!File.Exists(konacna))
            File.Copy(putanjaPrikazane, konacna);
        putanjaZaSerovanje = putanjaPrikazane;
        // The path is kept in putanjaZaSerovanje, and the half-second wait runs before the message
        // is sent.
        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike", putanjaZaSerovanje);
        }
    }

    /// <summary>
    /// Same flow as the coroutine above without the copy; the three after it differ only in the
    /// message name.
    /// </summary>
    private IEnumerator ShareSlikeStaroTwitter()
    {
        string putanjaPrikazane;
        putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + trenutnoPrikazan + ".png";
        putanjaZaSerovanje = putanjaPrikazane;
        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike", putanjaZaSerovanje);
        }
    }

    private IEnumerator ShareSlikeStaroFace()
    {
        string putanjaPrikazane;
        putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + trenutnoPrikazan + ".png";
        putanjaZaSerovanje = putanjaPrikazane;
        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("FaceShareSlike", putanjaZaSerovanje);
        }
    }

    private IEnumerator ShareSlikeStaroTumbrl()
    {
        string putanjaPrikazane;
        putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + trenutnoPrikazan + ".png";
        putanjaZaSerovanje = putanjaPrikazane;
        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("TumbrlShareSlike", putanjaZaSerovanje);
        }
    }

    private IEnumerator ShareSlikeStaroDefault()
    {
        string putanjaPrikazane;
        putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/" + "Photo0" + trenutnoPrikazan + ".png";
        putanjaZaSerovanje = putanjaPrikazane;
        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike", putanjaZaSerovanje);
        }
    }

    private string pom = string.Empty;

    //postavlja animaciju dugmeta u stanje u kome je pritisnuto ili ne vodeci racuna koje dugme se pritiska
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0) //animacija pritisnutog dugmeta
        {
            // pom keeps the pressed name until the next press, so the release branch can use it.
            pom = arg;
            // GameObject.Find runs on every lookup and finds only active objects; nothing happens
            // if the object or its Animator is absent.
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true); 
                }

            }
        }
        else //pusten objekat
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }

            }
        }

    }

  

    /// <summary>
    /// Vraca ime objekta ciji collider pogađa zraka kroz zadatu tacku ekrana
    /// </summary>
    /// <param name='tach'>
    /// Tacka na ekranu.
    /// </param>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Only hits within 30 units count; the hit transform's name is returned, or an empty
        // string on a miss.
        if (Physics.Raycast(ray, out hit, 30))
            return hit.transform.name;
        else return string.Empty;
    }
}
