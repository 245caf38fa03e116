/*
 * Runs the gym room: each time it is enabled it reads saved times from PlayerPrefs to decide
 * whether the gym is open or closed for a cooldown. While it is open, the player taps an exercise
 * button to fill a bar against a 20-second countdown. Taps reach Update, which raycasts the HUD
 * camera and routes by the hit object's name to KlikNa2DObjekat. Filling the bar rewards energy,
 * points and coins, while running out of time gives nothing, and both outcomes close the gym for
 * five hours (one minute in test mode). Leaving, switching rooms or pausing mid-session saves the
 * remaining seconds so the next visit resumes them.
 */
using System;
using UnityEngine;
using System.Collections;

public class TeretanaSoba : MonoBehaviour
{

    public KontrolaEnergija energije;

    public KontrolaAnimacija animacije;

    public ScreenShotKontroler slikaj;

    public EveryPlayKontrola everyPlay;

    public KontrolaZvuka kojiZvuk;

    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;

    public Animator animPanda;

    public LevelKontroler levelKontroler;

    public KontrolaBubbles bubbleKontrola;

    public Transform Panda3DModel;
    public Transform Velicina3DModela;

    public Camera HudCamera;

    public GameObject[] tegovi;

    public GameObject[] loptice;

    public GameObject Ruka;

    public GameObject RukaCloseDugme;

    public GameObject otvorenaTeretanaGafika;
    public GameObject zatvorenaTeretanaGrafika;

    public GameObject Badge;
    public GameObject KazaljkaOtvorena;
    public GameObject KazaljkaZatvorena;

    public TextMesh tajmerOtvorenaTXT;
    public TextMesh tajmerZatvorenaTXT;

    /// <summary>
    /// Seconds until the closed gym reopens. Update lowers it every frame while the gym is closed
    /// and reopens the gym once it reaches zero.
    /// </summary>
    private float razlikaUSekundama;

    /// <summary>
    /// Name of the object under the pointer at press time. A release counts as a click only if it
    /// lands on the same name.
    /// </summary>
    private string rez2dKamera;

    private float trenutnavrednostEnegijeDnevna;

    private int dodajDnevnu;

    /// <summary>
    /// Seconds left in the current session. A positive value means a session is running or still
    /// pending, so exit paths save it. Zero means the session ended or the gym is closed.
    /// </summary>
    private int vrednostTimer = 5;

    /// <summary>
    /// Which exercise the last started session used. OnDisable reads these to flip the saved
    /// weights/balls alternation.
    /// </summary>
    private bool poceoTegove;

    private bool poceoLoptice;

    private bool otvorenaTeretana = true;

    /// <summary>
    /// Set once the session is saved as interrupted. It keeps OnDisable from switching the exercise
    /// type, so a resumed session uses the same one.
    /// </summary>
    private bool prekinuoVezbanje;

    public GameObject vezbanjeDugme;

    public Transform sliderVezbanje;

    /// <summary>
    /// The two slider flags select the bar's motion in Update: forward only grows, backward only
    /// shrinks, and any other combination leaves it still.
    /// </summary>
    private bool ideNapredSlider;

    private bool ideNazadSlider;

    private bool blokirajKLik;

    /// <summary>
    /// Name of the last pressed object, kept so the release animation targets the same button even
    /// if the pointer moved.
    /// </summary>
    private string pom = string.Empty;

	private Komunikacija kom;

    /// <summary>
    /// Guards PocniDaVezbas so the timer and looping sound start once. It is cleared on enable, on
    /// reopening and on resume.
    /// </summary>
    private bool jednom;

	public GameObject novcic;

	public GameObject ZvezdiceNovcic;

    private float vremecekanja;

	/// <summary>
	/// Set in Start, so OnApplicationPause does nothing before the first frame's Start has run.
	/// </summary>
	private bool pauza;

	void OnEnable()
	{
		// The communication object is optional; every later use checks kom for null.
		if(GameObject.Find ("Komunikacija") != null) 
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija>();
		
		if(kom != null){    kom.LogujFlurryDogadjaj("UsaoUTeretanu"); }

        RukaCloseDugme.SetActive(false);

        bubbleKontrola.UgasiSveBubbles();

        jednom = false;

        blokirajKLik = false;

        animacije.UgasiSlushanje();

        animacije.ZaustaviCekanje(1);

        animacije.PKMIdle();

        RenderSettings.ambientLight = Color.white;

        PodesiVelicinuPande();

        // Decides open or closed state and the session timer before the one-time intro dialog
        // below can appear.
        ProveriTeretaneVezbanjeSve();
        // A key that is only ever set makes this dialog show on the first visit alone.
        if (!PlayerPrefs.HasKey("bubbleteranavezba")) {
            PlayerPrefs.SetString("bubbleteranavezba", "sss");
            kontrolaProtokaKrozEkrane.UpaliPreVezbanjaDijalog();
        }
        // Arriving at a closed gym plays a reaction animation and sound, and VratiIdle returns the
        // character to idle 2.5 s later.
        if (!otvorenaTeretana)
        {
          animPanda.SetInteger("BrojAnimacije", 18);

            kojiZvuk.PustiZvuk(23);

            StartCoroutine("VratiIdle");
        }


        LevelUpEkran.posleLevelUp = false;
	}



    /// <summary>
    /// Recomputes the whole open/closed state from PlayerPrefs, prepares the session timer and
    /// empties the bar. It runs on enable and again at the end of DijalogPosleVezbanja after a
    /// session finishes.
    /// </summary>
    public void ProveriTeretaneVezbanjeSve()
    {

        System.DateTime trenutnoVreme = System.DateTime.Now;

        // The key holds the reopen time as DateTime.ToBinary text. If it is missing, the default
        // is now, so the difference is about zero and the gym counts as open.
        long binarnoVreme = Convert.ToInt64(PlayerPrefs.GetString("ZadnjeVremeVezbanja", DateTime.Now.ToBinary().ToString()));

        System.DateTime KadaCeMozeDaSeIgra = DateTime.FromBinary(binarnoVreme);

        TimeSpan razlikaVremeDatuma = KadaCeMozeDaSeIgra.Subtract(trenutnoVreme);

        razlikaUSekundama = (int)razlikaVremeDatuma.TotalSeconds;

        Debug.Log("Razlika vremenska je " + (int)(razlikaVremeDatuma.TotalSeconds));

        // The gym is open when the reopen time has passed, or when no session was ever finished.
        // PrviPutVezba is set only by the two completion paths.
        if (razlikaUSekundama <= 0 || !PlayerPrefs.HasKey("PrviPutVezba"))
        {
            otvorenaTeretana = true;
            otvorenaTeretanaGafika.SetActive(true);
            zatvorenaTeretanaGrafika.SetActive(false);
            Badge.SetActive(true);
            vezbanjeDugme.SetActive(true);
            Ruka.SetActive(true);
        }
        else
        {
            otvorenaTeretana = false;
            otvorenaTeretanaGafika.SetActive(false);
            zatvorenaTeretanaGrafika.SetActive(true);
            Badge.SetActive(false);
            vezbanjeDugme.SetActive(false);
            Ruka.SetActive(false);
            // This hint is shown only the first time the gym is found closed, because the key is
            // never removed.
            if (!PlayerPrefs.HasKey("rukaCloseTeretana")) {
                PlayerPrefs.SetString("rukaCloseTeretana", "sss");
                RukaCloseDugme.SetActive(true);
            }
            KazaljkaOtvorena.GetComponent<Animation>().Stop("Kazaljka");
            KazaljkaZatvorena.GetComponent<Animation>().Play("Kazaljka");
        }

        // Example: daily energy 30 gives 70/20 = 3.5, which RoundToInt makes 4; that is below 10,
        // so dodajDnevnu becomes 1.
        trenutnavrednostEnegijeDnevna = energije.VratiEnergijuDnevna();

        float razlika = 100.0f - trenutnavrednostEnegijeDnevna;

        float podeli = razlika / 20.0f;

        dodajDnevnu = Mathf.RoundToInt(podeli);

        if (dodajDnevnu < 10)
        {
            dodajDnevnu = 1;
        }


        if (otvorenaTeretana)
        {

            // The interruption flag is read once and deleted, so only the next visit resumes the
            // saved seconds.
            if (PlayerPrefs.HasKey("PrekinuoVezbanje"))
            {
                prekinuoVezbanje = true;
                PlayerPrefs.DeleteKey("PrekinuoVezbanje");
            }
            else
            {
                prekinuoVezbanje = false;
            }

            if (prekinuoVezbanje)
            {

                Debug.Log("PrekinuoVezbanje ");

                // Resumes from the seconds saved by PrekinuoVezbanje.
                vrednostTimer = PlayerPrefs.GetInt("tajmerVezbanje");

            }
            else
            {
                Debug.Log(" NIJE prekinuoVezbanje ");

                // A fresh session lasts 20 seconds, and the saved value is reset to match.
                vrednostTimer = 20;

                PlayerPrefs.SetInt("tajmerVezbanje", 20);
            }
            // Values under 10 show as bare digits; 10 and above show with a "0:" prefix, so 20
            // displays as "0:20".
            if (vrednostTimer < 10)
            {
                tajmerOtvorenaTXT.text = vrednostTimer.ToString();
            }
            else
            {
                tajmerOtvorenaTXT.text = String.Format("{0}:{1:00}", 0, vrednostTimer.ToString());
            }

        }
        else
        {
            // A closed gym has no pending session, so exit paths will not record an interruption.
            vrednostTimer = 0;
        }

        sliderVezbanje.localScale = new Vector3(0, 1, 1);
    }

    /// <summary>
    /// Returns the character to idle after a reaction animation. OnDisable stops it by name.
    /// </summary>
    IEnumerator VratiIdle() {
        yield return new WaitForSeconds(2.5f);
        animacije.PKMIdle();
    }

    /// <summary>
    /// Starts a session. Without the "Vezbanje" key it uses weights, otherwise balls; OnDisable
    /// flips that key after an uninterrupted session, so the two alternate. Tajmer then ticks once
    /// a second, starting after one second.
    /// </summary>
    void PocniDaVezbas()
    {

        if (!PlayerPrefs.HasKey("Vezbanje"))
        {
            poceoTegove = true;
            poceoLoptice = false;
            StartCoroutine("UpaliTegove");
        }
        else
        {
            poceoTegove = false;
            poceoLoptice = true;
            StartCoroutine("UpaliLoptice");
        }

        KazaljkaOtvorena.GetComponent<Animation>().Play("Kazaljka");
        KazaljkaZatvorena.GetComponent<Animation>().Stop("Kazaljka");

        InvokeRepeating("Tajmer", 1, 1);

		kojiZvuk.PustiLoop (48);
    }

    /// <summary>
    /// Waits 0.1 s before showing both ball objects, and the weights below behave the same way.
    /// Exit paths stop these by name so props do not appear after leaving.
    /// </summary>
    IEnumerator UpaliLoptice()
    {
        yield return new WaitForSeconds(0.1f);

        loptice[0].SetActive(true);
        loptice[1].SetActive(true);

    }
    /// <summary>
    /// Starts its ball animation, then waits 1.54 s. Stopping it by name only cuts that wait short.
    /// </summary>
    IEnumerator LopticeLoop1()
    {
        animacije.LopticeLoop();
        yield return new WaitForSeconds(1.54f);
    }
    IEnumerator LopticeLoop2()
    {
        animacije.LopticeLoop2();
        yield return new WaitForSeconds(1.54f);
    }
    IEnumerator UpaliTegove()
    {
        yield return new WaitForSeconds(0.1f);

        tegovi[0].SetActive(true);
        tegovi[1].SetActive(true);

    }

    void UgasiTegove()
    {
        tegovi[0].SetActive(false);
        tegovi[1].SetActive(false);
    }

    void UgasiLoptice()
    {
        loptice[0].SetActive(false);
        loptice[1].SetActive(false);
    }

    /// <summary>
    /// Cleanup on leaving the room. The alternation check runs before any interruption is recorded
    /// here, so its prekinuoVezbanje value comes from earlier in the visit. Leaving through
    /// IzlazIzsobe mid-session has already set it, so the type stays the same.
    /// </summary>
    void OnDisable()
    {
        novcic.SetActive(false);

		StopCoroutine ("DijalogPosleVezbanja");

        StopCoroutine("VratiIdle");

        jednom = false;

        if (poceoTegove)
        {
            if (!prekinuoVezbanje)
                PlayerPrefs.SetString("Vezbanje", "sss");
        }
        else if (poceoLoptice)
        {
            if (!prekinuoVezbanje)
                PlayerPrefs.DeleteKey("Vezbanje");
        }

        // Any positive timer is saved, including an untouched 20 on an open gym, so the next visit
        // resumes that value.
        if (vrednostTimer > 0)
        {
            PrekinuoVezbanje();
        }

        Badge.SetActive(false);

        UgasiTegove();

        UgasiLoptice();

        StopCoroutine("LopticeLoop1");
        StopCoroutine("LopticeLoop2");

        StopCoroutine("UpaliLoptice");
        StopCoroutine("UpaliTegove");

        // Stops the countdown so Tajmer cannot fire while the room is inactive.
        CancelInvoke("Tajmer");

    }

	void Start(){

		pauza = true;

	}

    /// <summary>
    /// Ticks once per second during a session. When it reaches zero before the bar fills, the
    /// session ends without rewards.
    /// </summary>
    void Tajmer()
    {
        vrednostTimer--;

        if (vrednostTimer < 10)
        {
            tajmerOtvorenaTXT.text = vrednostTimer.ToString();
        }
        else
        {
            tajmerOtvorenaTXT.text = String.Format("{0}:{1:00}", 0, vrednostTimer.ToString());
        }

        if (vrednostTimer <= 0)
        {
            prekinuoVezbanje = false; //ako nije slucajno prekinuto u prethodnom vezbanju
            CancelInvoke("Tajmer");
            ZavrsioVezbanjeNijeDobioPoene();
        }
    }

    /// <summary>
    /// Pushes the bar forward for at most 0.1 s per press, then lets it drain. A release on the
    /// same button stops this early in KlikNa2DObjekat, so a press moves the bar for whichever is
    /// shorter, the hold or 0.1 s.
    /// </summary>
    IEnumerator KlikNaVezbanje()
    {

        ideNapredSlider = true;
        ideNazadSlider = false;
        yield return new WaitForSeconds(0.1f);
        ideNapredSlider = false;
        ideNazadSlider = true;

    }

    void Update()
    {

        // Escape first dismisses a shown Chartboost ad through Komunikacija. Otherwise it leaves
        // the room unless a dialog is open.
        if (Input.GetKeyUp(KeyCode.Escape))
        {


			if(Komunikacija.Chartboost){
				if(GameObject.Find ("Komunikacija") != null) 
					GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
			}else{
				
				if (!KontrolaDijaloga.aktivanDijalog)
					IzlazIzsobe();
			
			}
        }

        // Press and release are handled separately so the button animates on press, and the action
        // fires only if the release hits the same object.
        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == "VezbanjeDugme")
            {
                StartCoroutine("KlikNaVezbanje");
            }

            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {

            string rez2dKameraPosle = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == rez2dKameraPosle)
            {
                KlikNa2DObjekat(rez2dKameraPosle);
            }

            AnimacijaDugmeta(rez2dKamera, 1);
        }

        if (!otvorenaTeretana)
        {

            // Counts down by real frame time. Example: 3725.3 s rounds up to 3726, giving 1 hour,
            // 62 % 60 = 2 minutes and 6 seconds, shown as "1:02:06".
            razlikaUSekundama = razlikaUSekundama - Time.deltaTime;

            int intSeconds = Mathf.CeilToInt(razlikaUSekundama);

            float seconds = (intSeconds % 60);
            float minutes = ((intSeconds / 60) % 60);
            float hours = (intSeconds / 3600);

            tajmerZatvorenaTXT.text = String.Format("{0:0}:{1:00}:{2:00}", hours, minutes, seconds);

            // Reopens the gym in place while the player is in the room, mirroring the open branch
            // of ProveriTeretaneVezbanjeSve.
            if (razlikaUSekundama <= 0)
            {
                otvorenaTeretana = true;

                otvorenaTeretanaGafika.SetActive(true);

                zatvorenaTeretanaGrafika.SetActive(false);

                Badge.SetActive(true);

                PlayerPrefs.DeleteKey("PrekinuoVezbanje");

                vrednostTimer = 20;

                jednom = false;

                vezbanjeDugme.SetActive(true);

                Ruka.SetActive(true);

                // Reads the saved session length, which both completion paths reset to 20.
                vrednostTimer = PlayerPrefs.GetInt("tajmerVezbanje");
                if (vrednostTimer < 10)
                {
                    tajmerOtvorenaTXT.text = vrednostTimer.ToString();
                }
                else
                {
                    tajmerOtvorenaTXT.text = String.Format("{0}:{1:00}", 0, vrednostTimer.ToString());
                }

                sliderVezbanje.localScale = new Vector3(0, 1, 1);

                KazaljkaOtvorena.GetComponent<Animation>().Play("Kazaljka");
                KazaljkaZatvorena.GetComponent<Animation>().Stop("Kazaljka");


            }
        }

        // The bar grows 0.15 per frame while pushed. Passing 32 takes more than 213 forward frames
        // (32 / 0.15 ≈ 213.3), and that counts as a successful session.
        if (ideNapredSlider && !ideNazadSlider)
        {
            sliderVezbanje.localScale = new Vector3(sliderVezbanje.localScale.x + 0.15f, sliderVezbanje.localScale.y, sliderVezbanje.localScale.z);

            if (sliderVezbanje.localScale.x > 32)
            {
                ideNapredSlider = false;
                ideNazadSlider = false;

                ZavrsioVezbanje();
            }
        }
        else
        if (!ideNapredSlider && ideNazadSlider)
        {
            // The bar drains 0.05 per frame. The check runs before the subtraction, so it stops
            // just below zero.
            if (sliderVezbanje.localScale.x < 0)
            {
                ideNapredSlider = false;
                ideNazadSlider = false;
            }
            sliderVezbanje.localScale = new Vector3(sliderVezbanje.localScale.x - 0.05f, sliderVezbanje.localScale.y, sliderVezbanje.localScale.z);


        }



    }

    /// <summary>
    /// Routes a completed click by object name. Every room change, shop, level or recording action
    /// first saves a running session through ProveriDaLiJeVezbanjePrekinuto.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {

        // Most buttons play the generic click sound, and the screenshot button has its own. The
        // exercise button, the weights button and an empty hit play nothing here.
        if (imeObjekta != "ScreenshotDugme" && imeObjekta != "VezbanjeDugme" && imeObjekta != "TegoviDugme" && imeObjekta != string.Empty)
            kojiZvuk.PustiZvuk(0);
        else if (imeObjekta == "ScreenshotDugme")
        {
            kojiZvuk.PustiZvuk(58);
        }

        if (imeObjekta == "BackDugme")
        {
            IzlazIzsobe();
        }
        else if (imeObjekta == "VezbanjeDugme")
        {
            Ruka.SetActive(false);
            // Only the first tap of a visit, or of a gym reopened in it, starts the session, timer
            // and looping sound. Later taps just push the bar.
            if(!jednom)
            {
                
                jednom = true;
                PocniDaVezbas();
            }
            StopCoroutine("KlikNaVezbanje");
            ideNapredSlider = false;
            ideNazadSlider = true;

            // This limits the exercise animation to one per 1.9 s for weights or 1.7 s for balls,
            // set in OdblokirajKlik. Taps in between still fill the bar.
            if (!blokirajKLik)
            {

                blokirajKLik = true;
                // The animation and sound follow the same key that picked the exercise in
                // PocniDaVezbas, so they match the props shown.
                if (!PlayerPrefs.HasKey("Vezbanje"))
                {
                    kojiZvuk.PustiZvuk(3);
                    animacije.Tegovi();

                    StartCoroutine("OdblokirajKlik", "teg");
                }
                else
                {
                    animacije.ZongliranjeLoptica();

                    StartCoroutine("OdblokirajKlik", "lop");
                }
            }


        }

        else if (imeObjekta == "DnevnaSobaDugme")
        {
            ProveriDaLiJeVezbanjePrekinuto();
            kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();

        }
        else if (imeObjekta == "KuhinjaSobaDugme")
        {
            ProveriDaLiJeVezbanjePrekinuto();
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();

        }
        else if (imeObjekta == "KupatiloSobaDugme")
        {
            ProveriDaLiJeVezbanjePrekinuto();
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();

        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            ProveriDaLiJeVezbanjePrekinuto();
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();

        }
        else if (imeObjekta == "LevelDugme")
        {
            ProveriDaLiJeVezbanjePrekinuto();
            kontrolaProtokaKrozEkrane.UpaliLevelInfo();

        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            ProveriDaLiJeVezbanjePrekinuto();
            TakeScreenshot();


        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            ProveriDaLiJeVezbanjePrekinuto();
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "RecordVideosDugme")
        {

            ProveriDaLiJeVezbanjePrekinuto();

            everyPlay.SnimanjeDugme();
        }
        else if (imeObjekta == "TegoviDugme")
        {
            kojiZvuk.PustiLoop(85);
        }

    }



    void TakeScreenshot()
    {
        slikaj.Slikaj();
    }

    /// <summary>
    /// Saves a running or pending session before leaving. With no seconds left it clears the flag,
    /// so the next visit starts a fresh 20.
    /// </summary>
    void ProveriDaLiJeVezbanjePrekinuto()
    {
        if (vrednostTimer > 0)
        {
            PrekinuoVezbanje();
        }
        else
        {
            PlayerPrefs.DeleteKey("PrekinuoVezbanje");
        }
    }



    /// <summary>
    /// Halts the session and stores its remaining seconds with the flag that
    /// ProveriTeretaneVezbanjeSve reads on the next visit. It is public, so it can be called from
    /// outside the room.
    /// </summary>
    public void PrekinuoVezbanje()
    {

        StopCoroutine("UpaliLoptice");
        StopCoroutine("LopticeLoop1");
        StopCoroutine("LopticeLoop2");
        StopCoroutine("UpaliTegove");

        CancelInvoke("Tajmer");

        kojiZvuk.ZaustaviJedanZvuk(3);
        kojiZvuk.ZaustaviJedanZvuk(56);

        kojiZvuk.ZaustaviJedanZvuk(48);

        prekinuoVezbanje = true;

        PlayerPrefs.SetString("PrekinuoVezbanje", "sss");

        PlayerPrefs.SetInt("tajmerVezbanje", vrednostTimer);

        // zbog vracanja i nastavljanja Vezbanja

        Debug.Log("**** Prekidam Vezbanje " + PlayerPrefs.GetInt("tajmerVezbanje"));

    }

    /// <summary>
    /// Failure path when the countdown runs out: no energy, points or coins, but the gym still
    /// closes until the saved reopen time. Both graphics stay hidden until DijalogPosleVezbanja
    /// refreshes the state 2 s later.
    /// </summary>
    private void ZavrsioVezbanjeNijeDobioPoene()
    {

        prekinuoVezbanje = false;

        vrednostTimer = 0;

        StopCoroutine("UpaliLoptice");
        StopCoroutine("LopticeLoop1");
        StopCoroutine("LopticeLoop2");


        kojiZvuk.ZaustaviJedanZvuk(3);
        kojiZvuk.ZaustaviJedanZvuk(56);

        kojiZvuk.ZaustaviJedanZvuk(48);

        // Marks that a session was finished, which lets the saved reopen time close the gym from
        // now on.
        PlayerPrefs.SetString("PrviPutVezba", "sss");

        PlayerPrefs.DeleteKey("PrekinuoVezbanje");

        PlayerPrefs.SetInt("tajmerVezbanje", 20);

        Debug.Log("**** ZavrsioVezbanjeNijeDobioPoene " + PlayerPrefs.GetInt("tajmerVezbanje"));


        if (Komunikacija.test)
        {
            PlayerPrefs.SetString("ZadnjeVremeVezbanja", DateTime.Now.AddMinutes(1).ToBinary().ToString());
        }
        else
        {
            PlayerPrefs.SetString("ZadnjeVremeVezbanja", DateTime.Now.AddHours(5).ToBinary().ToString());
        }

        otvorenaTeretanaGafika.SetActive(false);

        zatvorenaTeretanaGrafika.SetActive(false);

        Badge.SetActive(false);

        vezbanjeDugme.SetActive(false);
        if (!PlayerPrefs.HasKey("rukaCloseTeretana")) {
            PlayerPrefs.SetString("rukaCloseTeretana", "sss");
            RukaCloseDugme.SetActive(true);
        }
        UgasiTegove();

        UgasiLoptice();

        animPanda.SetInteger("BrojAnimacije", 60);

        kojiZvuk.PustiZvuk(69);

        StartCoroutine("VratiIdle");

        KazaljkaOtvorena.GetComponent<Animation>().Stop("Kazaljka");
        KazaljkaZatvorena.GetComponent<Animation>().Stop("Kazaljka");

        tajmerOtvorenaTXT.text = "0";

		if(kom!= null){ kom.LogujFlurryDogadjaj("ZavrsioVezbanjeNespesno"); }

		StartCoroutine("DijalogPosleVezbanja",false);

    }

    /// <summary>
    /// Starts the coin reward display; UgasiNovcic grants the coins.
    /// </summary>
    private void PrikaziNovcic(){

		StartCoroutine("UgasiNovcic",3f);



	}

	/// <summary>
	/// Shows the coin, then 0.7 s later spawns the star effect, hides the coin, moves its first
	/// child out to x = 100 and adds 10 coins.
	/// </summary>
	IEnumerator UgasiNovcic(float time){

		novcic.SetActive (true);

		kojiZvuk.PustiLoop (24);

		yield return new WaitForSeconds (0.7f);

		Instantiate(ZvezdiceNovcic);

		novcic.SetActive (false);

		novcic.transform.GetChild (0).position = new Vector3 (100, 0, 0);

		CoinsKontroler.brojKoina = CoinsKontroler.brojKoina + 10;


	}

    /// <summary>
    /// Success path, reached when the bar passes its limit: it adds daily energy and 40 level
    /// points, shows the coin reward and closes the gym. It then reports the achievement for the
    /// exercise type that was used.
    /// </summary>
    private void ZavrsioVezbanje()
    {

        prekinuoVezbanje = false;

        vrednostTimer = 0;

        CancelInvoke("Tajmer");
        StopCoroutine("UpaliLoptice");
        StopCoroutine("LopticeLoop1");
        StopCoroutine("LopticeLoop2");

        kojiZvuk.ZaustaviJedanZvuk(3);
        kojiZvuk.ZaustaviJedanZvuk(56);

        kojiZvuk.ZaustaviJedanZvuk(48);

        energije.DodajEnergijuDnevnaIzTeretane(100);

        levelKontroler.PovecajPoene(40);

        PlayerPrefs.SetString("PrviPutVezba", "sss");

        PlayerPrefs.DeleteKey("PrekinuoVezbanje");

        PlayerPrefs.SetInt("tajmerVezbanje", 20);

        Debug.Log("**** ZavrsioVezbanje " + PlayerPrefs.GetInt("tajmerVezbanje"));



        if (Komunikacija.test)
        {
            PlayerPrefs.SetString("ZadnjeVremeVezbanja", DateTime.Now.AddMinutes(1).ToBinary().ToString());
        }
        else
        {
            PlayerPrefs.SetString("ZadnjeVremeVezbanja", DateTime.Now.AddHours(5).ToBinary().ToString());
        }

        otvorenaTeretanaGafika.SetActive(false);

        zatvorenaTeretanaGrafika.SetActive(false);

        Badge.SetActive(false);

        vezbanjeDugme.SetActive(false);
        if (!PlayerPrefs.HasKey("rukaCloseTeretana")) {
            PlayerPrefs.SetString("rukaCloseTeretana", "sss");
            RukaCloseDugme.SetActive(true);
        }

        UgasiTegove();

        UgasiLoptice();

        animPanda.SetInteger("BrojAnimacije", 4);

        kojiZvuk.PustiZvuk(13);

        StartCoroutine("VratiIdle");

		PrikaziNovcic ();

        KazaljkaOtvorena.GetComponent<Animation>().Stop("Kazaljka");
        KazaljkaZatvorena.GetComponent<Animation>().Stop("Kazaljka");

        tajmerOtvorenaTXT.text = "0";

		if(kom!= null){ kom.LogujFlurryDogadjaj("ZavrsioVezbanjeUspesno"); }


        // The "Vezbanje" key still holds this session's type here, because OnDisable only flips it
        // when the room is left.
        if (!PlayerPrefs.HasKey("Vezbanje"))
        {

		if(Komunikacija.ImaNet)
		  if(GameObject.Find ("brojacAchivement") != null) 
            GameObject.Find("brojacAchivement").SendMessage("VezbaoSaTegovima");

        }
        else
        {
		
		if(Komunikacija.ImaNet)
			if(GameObject.Find ("brojacAchivement") != null) 
				GameObject.Find("brojacAchivement").SendMessage("VezbaoSaLopticama");
        }

        StartCoroutine("DijalogPosleVezbanja",true);
    }

    /// <summary>
    /// Waits for the result animation, 2.7 s on success and 2 s on failure, before switching to the
    /// closed state. Only success then opens the post-exercise dialog. OnDisable stops this by
    /// name.
    /// </summary>
    IEnumerator DijalogPosleVezbanja(bool uspesno){
        RukaCloseDugme.SetActive(true);
        float vreme = 2.7f;

        if (uspesno)
        {
            vreme = 2.7f;
        }
        else {
            vreme = 2f;
        }
        
        yield return new WaitForSeconds(vreme);

        ProveriTeretaneVezbanjeSve();
        if (uspesno) kontrolaProtokaKrozEkrane.UpaliPosleVezbanjaDijalog();
	}

    /// <summary>
    /// Releases the tap lock after the animation length of the chosen exercise and stops sound 56.
    /// </summary>
    IEnumerator OdblokirajKlik(string vezba)
    {
        if(vezba == "teg")
        {
            vremecekanja = 1.9f;
        }
        else
        {
            vremecekanja = 1.7f;
        }
        yield return new WaitForSeconds(vremecekanja);
        blokirajKLik = false;
        kojiZvuk.ZaustaviJedanZvuk(56);
        vremecekanja = 0f;

    }

    /// <summary>
    /// Saves a running or pending session, marks the gym as visited and returns to the living room.
    /// </summary>
    private void IzlazIzsobe()
    {

        if (vrednostTimer > 0)
        {
			if(kom!= null){ kom.LogujFlurryDogadjaj("PrekinuoVezbanje"); }
            PrekinuoVezbanje();
        }
        else
        {
            PlayerPrefs.DeleteKey("PrekinuoVezbanje");
        }


        if (!PlayerPrefs.HasKey("ZavrsioTeretanu"))
        {
            PlayerPrefs.SetString("ZavrsioTeretanu", "ss");
        }
        kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();


    }

    /// <summary>
    /// Applies the stored size level 1–6, which defaults to 1, by scale. Other values leave the
    /// scale unchanged, and the rotation is always reset.
    /// </summary>
    private void PodesiVelicinuPande()
    {
        int vel = PlayerPrefs.GetInt("VelicinaPande", 1);

        if (vel == 1)
        {

            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel1;
        }
        else
        {
            if (vel == 2)
            {

                Panda3DModel.position = Vector3.zero;
                Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel2;
            }
            else
            {
                if (vel == 3)
                {

                    Panda3DModel.position = Vector3.zero;
                    Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel3;
                }
                else
                {
                    if (vel == 4)
                    {

                        Panda3DModel.position = Vector3.zero;
                        Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
                    }
                    else
                    {
                        if (vel == 5)
                        {

                            Panda3DModel.position = Vector3.zero;
                            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel5;
                        }
                        else
                        {
                            if (vel == 6)
                            {

                                Panda3DModel.position = Vector3.zero;
                                Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
                            }

                        }

                    }
                }
            }
        }

        Velicina3DModela.eulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Pausing mid-session saves the remaining seconds. Resuming recomputes open or closed state,
    /// because the cooldown may have passed in the background.
    /// </summary>
    void OnApplicationPause(bool pauzirano)
    {

        if(pauza){
		if (pauzirano && vrednostTimer > 0) { PrekinuoVezbanje(); }

        if (!pauzirano)
        {
            jednom = false;
            PodesiVreme();
        }
	}

    }

    /// <summary>
    /// Resume-time version of the open/closed check. It leaves the session timer alone unless a
    /// closed gym has just reopened.
    /// </summary>
    private void PodesiVreme()
    {
        System.DateTime trenutnoVreme = System.DateTime.Now;

        long binarnoVreme = Convert.ToInt64(PlayerPrefs.GetString("ZadnjeVremeVezbanja", DateTime.Now.ToBinary().ToString()));

        System.DateTime KadaCeMozeDaSeIgra = DateTime.FromBinary(binarnoVreme);

        TimeSpan razlikaVremeDatuma = KadaCeMozeDaSeIgra.Subtract(trenutnoVreme);

        razlikaUSekundama = (int)razlikaVremeDatuma.TotalSeconds;

        Debug.Log("Razlika vremenska je " + (int)(razlikaVremeDatuma.TotalSeconds));

        if (razlikaUSekundama <= 0 || !PlayerPrefs.HasKey("PrviPutVezba"))
        {
            // A gym that was closed reopens with a fresh session, as Update reopens it.
            if (!otvorenaTeretana) { vrednostTimer = 20; tajmerOtvorenaTXT.text = String.Format("{0}:{1:00}", 0, vrednostTimer.ToString()); }
            otvorenaTeretana = true;
            otvorenaTeretanaGafika.SetActive(true);
            zatvorenaTeretanaGrafika.SetActive(false);
            Badge.SetActive(true);
            vezbanjeDugme.SetActive(true);
            Ruka.SetActive(true);
        }
        else
        {
            otvorenaTeretana = false;
            otvorenaTeretanaGafika.SetActive(false);
            zatvorenaTeretanaGrafika.SetActive(true);
            Badge.SetActive(false);
            vezbanjeDugme.SetActive(false);
            Ruka.SetActive(false);
            if (!PlayerPrefs.HasKey("rukaCloseTeretana")) {
                PlayerPrefs.SetString("rukaCloseTeretana", "sss");
                RukaCloseDugme.SetActive(true);
            }
            KazaljkaOtvorena.GetComponent<Animation>().Stop("Kazaljka");
            KazaljkaZatvorena.GetComponent<Animation>().Play("Kazaljka");
        }
    }

    /// <summary>
    /// on 0 marks the button pressed and remembers its name, and any other value releases the
    /// remembered one. Objects without an Animator are skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null)

                if (GameObject.Find(pom).GetComponent<Animator>() != null)

                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null)

                if (GameObject.Find(pom).GetComponent<Animator>() != null)

                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }


    }

    /// <summary>
    /// Casts from the HUD camera through the screen point, up to 30 units. It returns the hit
    /// object's name, or an empty string when nothing is hit.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        Ray myRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(myRay, out hit, 30))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

}
