/*
 * Runs a flappy-style minigame: taps start the bird and push it up, score triggers call
 * PovecajBroj, and impacts call KrajIgre. Ten poles are reused in a ring; once the score passes
 * three, each point moves the next pole 35 units ahead with a new height. On the first crash, a
 * revive screen is offered once if video ads are reported available; otherwise, or when
 * PoginuoSigurno is called, the game ends. Ending saves a higher best score, adds the score to the
 * stored coins and shows the end screen, then freezes the bird and backgrounds a second later.
 */
using UnityEngine;
using System.Collections;

public class Kontrola : MonoBehaviour 
{
    public AudioSource KlikZvuk;
    public AudioSource GameOverZvuk;
    public AudioSource BonusZvuk;
    public AudioSource dugme;

    public Transform KameraSve;

    public Animator Pozadina;
    public Animator Pozadina2;

    /// <summary>
    /// Set on game over; after that taps no longer push the bird up.
    /// </summary>
    private bool Umro = false;
    private string rez;
    public Collider MajmunCol;

    public GameObject KrajEkran;

    /// <summary>
    /// Bandere and Bombone are indexed in step, each with at least 10 entries, because the pole
    /// code walks indices 0 to 9.
    /// </summary>
    public GameObject[] Bandere;
    public GameObject[] Bombone;

    /// <summary>
    /// False before the first tap and again while a revive is pending, so the next tap goes to
    /// Pocni instead of NaGore.
    /// </summary>
    private bool PoceoIgru = false;

    public GameObject Ptica;

    private int Predjeni = 0;
    public TextMesh Broj;
    public TextMesh Broj2;

    /// <summary>
    /// Index of the pole that PomeriBanderu moves next, kept in 0..9.
    /// </summary>
    private int KojaBandera = 0;

    private int High;

    public TextMesh ScoreText;
    public TextMesh HighScoreText;

    public GameObject PauzaMeni;
    public GameObject HUD;
    public GameObject MajmunSlika;

    private bool Kraj = false;
    public GameObject Objashnjenje;

    public TextMesh coinsWon;
    private Komunikacija kom;

    public GameObject revievEkran;
    /// <summary>
    /// Limits the revive offer to one per game.
    /// </summary>
    private bool jednomUpaliReviev = true;
    /// <summary>
    /// Points scored since the start or the last revive; PovecajBroj moves poles only once it
    /// exceeds 3.
    /// </summary>
    private int brojOdOzivljavanje = 0;
    /// <summary>
    /// Blocks repeated KrajIgre calls from further impacts until OdgledaoFlappyVideo clears it.
    /// </summary>
    private bool jednomPozoviKrajIgre = true;

    /// <summary>
    /// Name of the object under the finger at press time, kept so the release can be matched to it.
    /// </summary>
    private string pom = string.Empty;

    void Start()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
        }

        // Gravity is set for the whole scene, so it also affects other scenes that run later.
        Physics.gravity = new Vector3(0, -20, 0);
        High = PlayerPrefs.GetInt("HighScoreFlappy");
        Screen.orientation = ScreenOrientation.Portrait;
        // Gives the first ten poles random heights before play starts.
        PoredjajBandere();
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
    }

    /// <summary>
    /// Upper limit on the bird's upward speed, applied in Update.
    /// </summary>
    private float MaxSpeed = 6.0f;

	
	/// <summary>
	/// Ends the game with no revive offer; also hides the revive screen, so it serves as the answer
	/// when the revive offer is refused.
	/// </summary>
	public void PoginuoSigurno()
    {
        // Kraj keeps the score and coin updates from running twice.
        if (!Kraj)
        {
            revievEkran.SetActive(false);
            HUD.SetActive(false);
            Kraj = true;
            GameOverZvuk.Play();
            MajmunSlika.SetActive(false);
            Umro = true;
            StopCoroutine("PrvoCekanje");
            StopCoroutine("Cekanje");
            MajmunCol.enabled = false;

            if (Predjeni > High)
            {
                High = Predjeni;
                PlayerPrefs.SetInt("HighScoreFlappy", Predjeni);
            }

            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("ScoreZaFlappy", High);
            }

            HighScoreText.text = High.ToString();
            ScoreText.text = Predjeni.ToString();
            coinsWon.text = Predjeni.ToString();
            Debug.Log("dodaj ovde coine: " + Predjeni);
            // Coins accumulate across games: for example, 12 stored plus a score of 5 stores 17.
            int brojKoina = PlayerPrefs.GetInt("brojKoina");
            int sljKoina = brojKoina + Predjeni;
            PlayerPrefs.SetInt("brojKoina", sljKoina);

            HUD.SetActive(false);
            KrajEkran.SetActive(true);
            // The bird and backgrounds keep moving for a second before ZaustaviOstalo stops them.
            StartCoroutine("ZaustaviOstalo");
        }
    }

	/// <summary>
	/// Hands off to the revive screen the first time if ads are available; otherwise runs the same
	/// ending as PoginuoSigurno.
	/// </summary>
	public void KrajIgre() //udario banderu ili pod prvenstveno
    {
        if (jednomPozoviKrajIgre)
        {
            jednomPozoviKrajIgre = false;
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
            }

            if (Komunikacija.imaVideoReklame && jednomUpaliReviev)
            {
                Debug.Log("Palim revivev Ekran");
                jednomUpaliReviev = false;
                PoceoIgru = false;
                HUD.SetActive(false);
                revievEkran.SetActive(true);
                // Holding the bird kinematic at height 1.5 keeps it still until the next tap calls
                // Pocni, which releases it.
                Ptica.GetComponent<Rigidbody>().isKinematic = true;
                Ptica.transform.position = new Vector3(Ptica.transform.position.x, 1.5f, Ptica.transform.position.z);
            }
            else
            {
                Debug.Log("Palim Kraj Ekran");
                if (!Kraj)
                {
                    Kraj = true;
                    GameOverZvuk.Play();
                    MajmunSlika.SetActive(false);
                    Umro = true;
                    StopCoroutine("PrvoCekanje");
                    StopCoroutine("Cekanje");
                    MajmunCol.enabled = false;

                    if (Predjeni > High)
                    {
                        High = Predjeni;
                        PlayerPrefs.SetInt("HighScoreFlappy", Predjeni);
                    }

                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("ScoreZaFlappy", High);
                    }

                    HighScoreText.text = High.ToString();
                    ScoreText.text = Predjeni.ToString();
                    coinsWon.text = Predjeni.ToString();
                    Debug.Log("dodaj ovde coine: " + Predjeni);
                    int brojKoina = PlayerPrefs.GetInt("brojKoina");
                    int sljKoina = brojKoina + Predjeni;
                    PlayerPrefs.SetInt("brojKoina", sljKoina);

                    HUD.SetActive(false);
                    KrajEkran.SetActive(true);
                    StartCoroutine("ZaustaviOstalo");
                }
            }
        }
    }

    /// <summary>
    /// After one second, zeroes the bird's velocity and stops both background animators by setting
    /// their speed to 0.
    /// </summary>
    IEnumerator ZaustaviOstalo()
    {
        yield return new WaitForSeconds(1);
        Ptica.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Pozadina.speed = 0;
        Pozadina2.speed = 0;
    }

    private void PoredjajBandere()
    {
        for (int i = 0; i < 10; i++)
        {
            // Only the height is randomized, between -0.6 and 3; the x spacing set in the scene is
            // kept.
            Bandere[i].transform.position = new Vector3(Bandere[i].transform.position.x, Random.Range(-0.6f, 3), 0);
        }
    }

    /// <summary>
    /// Each point updates both score texts; moving poles waits until more than three points have
    /// been scored overall and since the last revive.
    /// </summary>
    public void PovecajBroj()
    {
        Predjeni++;
        brojOdOzivljavanje++;
        BonusZvuk.Play();
        Broj.text = Predjeni.ToString();
        Broj2.text = Predjeni.ToString();

        if(Predjeni > 3 && brojOdOzivljavanje > 3)
        {
            PomeriBanderu();
        }
    }

    /// <summary>
    /// Called after the revive video: restores the HUD and hint and clears the game-over gate, then
    /// clears poles near the bird.
    /// </summary>
    public void OdgledaoFlappyVideo()
    {
        HUD.SetActive(true);
        Objashnjenje.SetActive(true);
        jednomPozoviKrajIgre = true;

        revievEkran.SetActive(false);
        // Moves min(4, brojOdOzivljavanje + 1) poles ahead: with 1 point since the last revive, 2
        // poles; with 7, 4.
        for (int i = 0; i < 4 && i < brojOdOzivljavanje + 1; i++)
        {
            PomeriBanderu();
        }
        brojOdOzivljavanje = 0;
    }

    private void PomeriBanderu()
    {
        // Sends the pole 35 units ahead of where it was, with a new height, and re-enables its
        // candy so it can be collected again.
        Bandere[KojaBandera].transform.position = new Vector3(Bandere[KojaBandera].transform.position.x + 35, Random.Range(-0.6f, 3), 0);
        Bombone[KojaBandera].SetActive(true);
        KojaBandera++;
        // Wraps the index so the ten poles cycle: after pole 9 comes pole 0.
        if(KojaBandera == 10)
        {
            KojaBandera = 0;
        }
    }

    void OnApplicationPause(bool paused) //pauza kad aplikacija ode u pozadinu
    {
        // Opens the pause menu only when no other overlay is already showing.
        if (paused && !PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy && !revievEkran.activeInHierarchy)
        {
            {
                Time.timeScale = 0;
                HUD.SetActive(false);
                Objashnjenje.SetActive(false);
                PauzaMeni.SetActive(true);
            }
        }

    }

    void Update()
    {
        // While the ad overlay is flagged, all game input is ignored.
        if(Komunikacija.Chartboost)
        {
            return;
        }

        if (Input.GetKeyUp(KeyCode.Escape) && !PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy && !revievEkran.activeInHierarchy)
        {
            if (!Komunikacija.Chartboost)
            {
                Time.timeScale = 0;
                HUD.SetActive(false);
                Objashnjenje.SetActive(false);
                PauzaMeni.SetActive(true);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        if (Ptica.GetComponent<Rigidbody>().velocity.y > MaxSpeed) //ovo stoji da bi se korigovale brzine jer pri sudaru rigid dobiju ogromne brzine pa mu je ptica bacana u vazduh
        {
            Ptica.GetComponent<Rigidbody>().velocity = new Vector3(Ptica.GetComponent<Rigidbody>().velocity.x, MaxSpeed, 0);
        }

        // A tap that does not land on the pause button starts the game or pushes the bird up,
        // unless the revive screen, the pause menu or death blocks it.
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != "PauzaDugme" && !revievEkran.activeInHierarchy)
            {
                if (!PoceoIgru && !PauzaMeni.activeInHierarchy)
                {
                    PoceoIgru = true;
                    Pocni();
                    KlikZvuk.Play();
                }
                else
                {
                    if (!Umro && !PauzaMeni.activeInHierarchy)
                    {
                        NaGore();
                        KlikZvuk.Play();
                    }
                }
                
            }
            else if (rez == "PauzaDugme")
            {
                // A press on the pause button only plays its pressed animation; the pause itself
                // happens on release.
                AnimacijaDugmeta(rez, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezPosle = RaycastFunct(Input.mousePosition);
            // Pauses only if the release lands on the same object as the press and that press was
            // on the pause button.
            if (pom == rezPosle)
            {
                if (rez == "PauzaDugme")
                {
                    dugme.Play();
                    Time.timeScale = 0;
                    HUD.SetActive(false);
                    Objashnjenje.SetActive(false);
                    PauzaMeni.SetActive(true);
                }
            }
            // Releases the pressed look of whatever object was stored at press time.
            AnimacijaDugmeta(pom, 1);

        }
        // The A key starts or flaps like a tap, without the pause, death or revive checks.
        if (Input.GetKeyDown(KeyCode.A))
        {
            if (!PoceoIgru)
            {
                PoceoIgru = true;
                Pocni();
            }
            else
            {
                NaGore();
            }
        }
    }

    /// <summary>
    /// Releases the bird with a forward speed of 2 and an upward impulse of 7.
    /// </summary>
    void Pocni()
    {
        Objashnjenje.SetActive(false);
        Ptica.GetComponent<Rigidbody>().isKinematic = false;
        Ptica.GetComponent<Rigidbody>().velocity = new Vector3(2,0,0);
        Ptica.GetComponent<Rigidbody>().AddForce(0, 7, 0, ForceMode.Impulse);
    }

    /// <summary>
    /// PrvoCekanje and Cekanje are stopped on game over, but nothing starts them.
    /// </summary>
    IEnumerator PrvoCekanje()
    {
        yield return new WaitForSeconds(4.75f);
        PovecajBroj();
        StartCoroutine("Cekanje");
    }

    /// <summary>
    /// Restarting Cekanje from here makes a repeating tick that adds a point every 1.75 seconds;
    /// PrvoCekanje adds the first point after 4.75 seconds.
    /// </summary>
    private void PozoviOpet()
    {
        StopCoroutine("Cekanje");
        StartCoroutine("Cekanje");
    }

    IEnumerator Cekanje()
    {
        yield return new WaitForSeconds(1.75f);
        PovecajBroj();
        PozoviOpet();
    }

    private void NaGore()
    {
        // No impulse at height 5.2 or above, which acts as a ceiling.
        if(Ptica.transform.position.y < 5.2f)
        {
            Ptica.GetComponent<Rigidbody>().AddForce(0, 13, 0, ForceMode.Impulse);
        }
    }

    /// <summary>
    /// on 0 stores the name and sets the Animator flag dugmePritisnuto; any other value clears the
    /// flag on the stored object.
    /// </summary>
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

    /// <summary>
    /// Returns the name of the first object within 30 units along the main camera's ray through the
    /// screen point, or an empty string on a miss.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);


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
