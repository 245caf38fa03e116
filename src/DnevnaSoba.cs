/*
 * Runs the living-room screen. Each time it is enabled it resets the panda's scale and rotation,
 * picks an entry animation, refreshes the badges, the mini-game icon, the workout props and the
 * reward chest, and lays out the buttons a moment later. Each press makes two raycasts: one
 * through the HUD camera for buttons and one through the main camera for body parts and room
 * props. A HUD hit always takes priority. Coroutines started on press look at the pointer again
 * after a short delay. Together with the release branch in Update, they share the start and end
 * positions, drziPristisnuto and the Poceo flags to choose between a tap, a room-changing swipe,
 * petting and head tracking.
 */
using UnityEngine;
using System;
using System.Collections;

public class DnevnaSoba : MonoBehaviour
{
    public Transform Panda3DModel;
    public Transform Velicina3DModela;
    public Transform pozicijaUsta;
    public Animator avatarAnim;
    public Camera HudCamera, MainCamera;
    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
    public KontrolaEnergija energije;
    public KontrolaAnimacija animacije;
    public KontrolaZvuka zvuci;
    public ScreenShotKontroler slikaj;
    public EveryPlayKontrola everyPlay;
    public DugmiciSredina pozDugmica;
    public GameObject AktivnoDugmeZaSobu;
    /// <summary>
    /// Name of the HUD object under the last press. AnimacijaDugmeta stores it on press and uses it
    /// on release, so the same button is reset even if the release lands elsewhere.
    /// </summary>
    string pom = string.Empty;

    /// <summary>
    /// While true, Update ignores both presses and releases. The piano button sets it, and only
    /// OnEnable clears it.
    /// </summary>
    private bool OnemoguciKlik;
    /// <summary>
    /// True from a press that started a gesture coroutine until the release. The coroutines read it
    /// after their delay to tell a hold from a tap, and the head-tracking block at the end of
    /// Update runs while it is set.
    /// </summary>
    private bool drziPristisnuto;
    /// <summary>
    /// Set when petting starts, so the release handler finishes the petting instead of treating the
    /// release as a click.
    /// </summary>
    private bool PoceoStomak;
    private bool PoceoSwipePrazno;
    /// <summary>
    /// Set when an empty-space hold turns into head tracking, so the release plays the matching
    /// idle.
    /// </summary>
    private bool pratiGlavom;
    /// <summary>
    /// Both positions are in screen pixels. The end position is overwritten by each coroutine and
    /// by the release.
    /// </summary>
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    /// <summary>
    /// Object names under the press, kept until the release so they can be compared with what lies
    /// under the release point.
    /// </summary>
    private string rez2dKamera;
    private string rez3dKamera;
    /// <summary>
    /// Screen width captured in Start. A fifth of it is the swipe threshold on both axes, for
    /// example 1080 px gives 216 px.
    /// </summary>
    private float Sirina;

    /// <summary>
    /// Static, so other code can tell that petting is in progress. It is cleared in Start and
    /// whenever petting ends.
    /// </summary>
    static public bool mazisGa = false;
    static public bool DressUpIzDnevne = false;

    public GameObject klavir;
    public GameObject srce;
    public GameObject srcePartikle;
    public GameObject kovceg;
    public GameObject notifDresUp;
    public GameObject notifDecor;
    private Komunikacija kom;

    public GameObject[] animacijeKonzola;
    /// <summary>
    /// Both are realtimeSinceStartup values in seconds. Their difference decides whether petting
    /// earns the heart reward.
    /// </summary>
    float poceoGolicanje;
    float zavrsioGolicanje;
    /// <summary>
    /// Set in Start, so the resume handling in OnApplicationPause only works once Start has run.
    /// </summary>
    private bool pauza;
    public GameObject kovceg1,kovceg2;
    public PozicijePandePoSobama pozPandePoSobama;
    public GameObject[] tegoviAnim,loptioceAnim;
    public GameObject[] ikoniceMiniGamesDugme;


    /// <summary>
    /// Start runs after the first OnEnable. kom stays null when no object named Komunikacija
    /// exists, and every later use checks for that.
    /// </summary>
    void Start()
    {
        Sirina = Screen.width;
        mazisGa = false;
        pauza = true;

        animacije.PustiIdle("DnevnaSoba");

        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
    }
    /// <summary>
    /// Reads the stored size index, defaulting to 1. Indices 1 to 6 pick SkaleVel1 to SkaleVel6 and
    /// move the model to the origin. Any other value leaves the position and scale unchanged, but
    /// the rotation is still zeroed.
    /// </summary>
    void PodesiVelicinuPande() {
        int idx = PlayerPrefs.GetInt("VelicinaPande", 1);

        if (idx == 1)
        {
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel1;
        }
        else if (idx == 2)
        {
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel2;
        }
        else if (idx == 3)
        {
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel3;
        }
        else if (idx == 4)
        {
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
        }
        else if (idx == 5)
        {
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel5;
        }
        else if (idx == 6)
        {
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
        }
        Velicina3DModela.eulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Order matters here. The heart and the click lock are reset before the entry animation is
    /// chosen, and the level-up flag is consumed, so its animation plays only once instead of the
    /// normal entry.
    /// </summary>
    void OnEnable()
    {
        srce.SetActive(false);
        DressUpIzDnevne = false;
        OnemoguciKlik = false;
        RenderSettings.ambientLight = Color.white;
        PodesiVelicinuPande();
        AktivnoDugmeZaSobu.SetActive(true);

        if (!LevelUpEkran.posleLevelUp)
        {
            PustiAnimacijuAkojeEnergijaSobePuna();
        }
        else
        {
            LevelUpEkran.posleLevelUp = false;
            animacije.LevelUpAnim();
        }

        PodesiNotifikacijeNovihStvariDressUp();
        PodesiNotifikacijeNovihStvariDecorDnevna();
        PodesiIkoniceZaMiniGamesDugme();
        ProveriTrening();
        // Started by name with a 0.05 s delay, so the buttons are positioned after this enable
        // frame.
        StartCoroutine("PodesiDugmice");

        // Shows tutorial bubble 10 and the console animation after the gym is finished, for as
        // long as the minigamesposletut key is missing. This method never sets that key.
        if (!PlayerPrefs.HasKey("minigamesposletut") && PlayerPrefs.HasKey("ZavrsioTeretanu"))
        {
            animacije.UgasiSlushanje();
            kontrolaProtokaKrozEkrane.UpaliBubble(10);
            UkljuciAnimacijuKonzolaGames();
        }

        // The chest is only considered after the gym is finished. A purchased in-app hides it
        // outright, and otherwise the timed availability check decides.
        if (PlayerPrefs.HasKey("ZavrsioTeretanu"))
        {
            if (!Komunikacija.kupioInapp)
            {
                ProveriVideoZaKovceg();
            }
            else {
                kovceg.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Turned on by the tutorial path in OnEnable and turned off when the mini-games button is
    /// clicked.
    /// </summary>
    void UkljuciAnimacijuKonzolaGames()
    {
        for (int i = 0; i < animacijeKonzola.Length; i++)
        {
            animacijeKonzola[i].SetActive(true);
        }
    }

    void IskljuciAnimacijuKonzolaGames()
    {
        for (int i = 0; i < animacijeKonzola.Length; i++)
        {
            animacijeKonzola[i].SetActive(false);
        }
    }

    /// <summary>
    /// Delays the button layout by 0.05 s. pozDugmica does the actual positioning.
    /// </summary>
    IEnumerator PodesiDugmice()
    {
        yield return new WaitForSeconds(0.05f);
        pozDugmica.PodesiDugmice();
    }

    /// <summary>
    /// Hides the heart and particles and the room's active-button marker when the screen is left.
    /// </summary>
    void OnDisable()
    {
        UgasiSrce();
        if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
        {
            AktivnoDugmeZaSobu.SetActive(false);
        }
    }

    /// <summary>
    /// The static RadujeSe flag is consumed once. Otherwise the idle depends on the living-room
    /// energy being exactly 100.
    /// </summary>
    void PustiAnimacijuAkojeEnergijaSobePuna()
    {
        if (KontrolaAnimacija.RadujeSe)
        {
            KontrolaAnimacija.RadujeSe = false;
            animacije.RadujeSeAnim();
        }
        else
        {
            if (energije.VratiEnergijuDnevna() == 100)
            {
                animacije.PustiIdle("promenaSobe");
            }
            else
            {
                animacije.PustiIdle("DnevnaSoba - Idle");
            }
        }
    }

    void Update()
    {
        // When Komunikacija's static flag is set, Escape only forwards a message to the
        // Komunikacija object. Otherwise it saves energy state for exit, unless a dialog is open.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (!KontrolaDijaloga.aktivanDijalog)
            {
                energije.ZapamtiNaIzlazuIzIgre();    
            }
        }

        // On press, listening and any pending piano start are stopped first. The 3D result is only
        // used when the HUD ray hit nothing. While the panda is sick no gesture coroutine starts,
        // so drziPristisnuto stays false.
        if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)        // ovde se desava dodir na Panda 3D
        {
            animacije.UgasiSlushanje();
            StopCoroutine("PokreniSviranje");
            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            if (rez2dKamera == string.Empty)
            {
                if (rez3dKamera == "StomakKol" && !KontrolaEnergija.bolestanJe)
                {
                    StartCoroutine("ProveriSwipeStomaka");
                    drziPristisnuto = true;
                }
                else if (rez3dKamera == "GlavaKol" && !KontrolaEnergija.bolestanJe)
                {
                    StartCoroutine("ProveriSwipeGlave");
                    drziPristisnuto = true;
                }
                else if (rez3dKamera == string.Empty && !KontrolaEnergija.bolestanJe)  // swipe po praznom prostoru
                {
                    StartCoroutine("ProveriSwipePrazno");
                    drziPristisnuto = true;
                }
            }
            else
            {
                AnimacijaDugmeta(rez2dKamera,0);
            }
        }
        else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
        {
            PozicijaMisKrajnja = Input.mousePosition;

            string rez2dPusteno = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dPusteno = RaycastFunct3DCamera(Input.mousePosition);

            // Cleared before the checks, so a gesture coroutine still waiting for its delay sees
            // the pointer as released.
            drziPristisnuto = false;

            if (rez2dKamera == string.Empty)
            {
                if (PoceoStomak)
                {
                    ZavrsiStomakGolicanje();
                }
                else if (PoceoSwipePrazno)
                {
                    ZavrsiSwipePrazno();
                }
                else if (pratiGlavom && !KontrolaEnergija.bolestanJe)
                {
                    pratiGlavom = false;
                    animacije.PustiIdle("PratioGlavom");
                }
                else if (rez3dKamera == rez3dPusteno)
                {
                    KlikNa3DObjekat(rez3dPusteno);    
                }
            }
            else
            {
                // A button click needs the release on the same button. The pressed look is reset
                // in either case.
                if (rez2dKamera == rez2dPusteno)
                {
                    KlikNa2DObjekat(rez2dPusteno);    
                }

                AnimacijaDugmeta(rez2dKamera,1);
            }
        }
        // Head tracking uses the pointer's HUD-world offset from the mouth, divided by 1.5, with
        // the horizontal sign flipped. For example, a pointer 3 units right and 1.5 units above
        // the mouth gives -2 and 1.
        if (drziPristisnuto && !KontrolaEnergija.bolestanJe)
        {
            Vector2 pocUsta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);                    // pozicija Usta
            Vector3 pozicijaPrsta = HudCamera.ScreenToWorldPoint(Input.mousePosition);                   // pozicija mouse-a pretvorena u Vector3 i translirana u Hud kameru
            Vector2 prstUsta = new Vector2(pozicijaPrsta.x, pozicijaPrsta.y);                           // translirana krajnja tacka u 2D Vector
            float skrenuoVodoravno = prstUsta.x - pocUsta.x;
            float skrenuoUspravno = prstUsta.y - pocUsta.y;
            avatarAnim.SetFloat("PozicijaGlaveVodoravno", skrenuoVodoravno / -1.5f);
            avatarAnim.SetFloat("PozicijaGlaveUspravno", skrenuoUspravno / 1.5f);
        }
    }

    /// <summary>
    /// Re-reads the pointer and acts only on horizontal distance. A leftward swipe larger than a
    /// fifth of the width opens the kitchen and a rightward one opens the bedroom. Vertical swipes
    /// pass IspitivanjeSvajpa but change nothing.
    /// </summary>
    void ZavrsiSwipePrazno()
    {

        PoceoSwipePrazno = false;
        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
            if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
            {
                zvuci.PustiLoop(86);
                kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
            }
            else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
            {
                zvuci.PustiLoop(86);
                kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
            }
        }
    }

    /// <summary>
    /// After 0.3 s there are three cases. A swipe already made changes the room, even while still
    /// pressed. A hold without a swipe starts head tracking with animation 71. A release without a
    /// swipe counts as a tap on empty space and plays the wall sound.
    /// </summary>
    IEnumerator ProveriSwipePrazno()
    {
        yield return new WaitForSeconds(0.3f);
        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
            ZavrsiSwipePrazno();
        }
        else if (drziPristisnuto)
        {
            pratiGlavom = true;
            animacije.ZaustaviCekanje(0);
            avatarAnim.SetInteger("BrojAnimacije", 71);
            Debug.Log("Drzi Pritisnuto na Prazno");
        }
        else
        {
            UpaliZvuk();
        }
        Debug.Log("ProveriSwipePrazno");
    }

    /// <summary>
    /// After 0.3 s, a swipe does nothing. A hold without a swipe starts petting, unless the panda
    /// is tired. A quick tap is handled on release by KlikNa3DObjekat.
    /// </summary>
    IEnumerator ProveriSwipeStomaka()
    {
        yield return new WaitForSeconds(0.3f);
        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
        }
        else if (drziPristisnuto && !KontrolaEnergija.umoranJe)
        {
            PoceoStomakGolicanje();
        }
    }

    /// <summary>
    /// Checks after only 0.1 s. A horizontal swipe or an early release both call KlikNaGlavu, and a
    /// hold starts the same petting as the stomach. KlikNa3DObjekat has no GlavaKol branch, so head
    /// taps are handled only here.
    /// </summary>
    IEnumerator ProveriSwipeGlave()
    {
        yield return new WaitForSeconds(0.1f);
        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
            if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
            {
                Debug.Log("Swipe SAMAR LEVO");
                animacije.KlikNaGlavu();
            }
            else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
            {
                Debug.Log("Swipe SAMAR DESNO");
                animacije.KlikNaGlavu();
            }
        }
        else if (!drziPristisnuto)
        {
            Debug.Log("Udarac u Glavu");
            animacije.KlikNaGlavu();
            StopCoroutine("ProveriSwipeGlave");
        }
            // ovo dole je za golicanje glave posle x sekundi
        else if (drziPristisnuto && !KontrolaEnergija.umoranJe)
        {
            PoceoStomakGolicanje();
        }
    }

    /// <summary>
    /// Records the start time, shows the pulsing heart and sets PoceoStomak, so the next release
    /// ends the petting through ZavrsiStomakGolicanje.
    /// </summary>
    void PoceoStomakGolicanje()
    {
        poceoGolicanje = Time.realtimeSinceStartup;
        srce.SetActive(true);
        srce.GetComponent<Animation>().Play("SrcePulse");
        mazisGa = true;
        Debug.Log("Poceo stomak ili glava mazenje");
        PoceoStomak = true;
        animacije.PoceoGolicanje();
    }

    /// <summary>
    /// Petting that lasts strictly more than 3 s earns the reward. For example, starting at 10.0
    /// and ending at 13.5 gives 3.5, so the reward plays; exactly 3.0 does not.
    /// </summary>
    void ZavrsiStomakGolicanje()
    {
        zavrsioGolicanje = Time.realtimeSinceStartup;
        energije.PrestaniSrce();
        if (zavrsioGolicanje - poceoGolicanje > 3)
        {
            AnimacijaPosleGolicanja(true);
        }
        else
        {
            AnimacijaPosleGolicanja(false);
        }
        mazisGa = false;
        Debug.Log("Zavrshio stomak ili glava mazenje");
        PoceoStomak = false;
        animacije.ZavrshioGolicanje();
    }

    /// <summary>
    /// With the reward, the heart plays its Srce animation, the particles and sound 19 play, and
    /// the heart is hidden 0.25 s later. Without it, the heart is hidden at once and scaled to
    /// zero.
    /// </summary>
    void AnimacijaPosleGolicanja(bool moze)
    {
        srce.GetComponent<Animation>().Stop("SrcePulse");
        if (moze)
        {
            srce.GetComponent<Animation>().Play("Srce");
            StartCoroutine(UgasiSrcePosleAnimacije());
            srcePartikle.SetActive(true);
            zvuci.PustiZvuk(19);
        }
        else
        {
            srce.SetActive(false);
            srce.transform.localScale = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Restores the child sprite's scale and colour before hiding, so the next pulse starts from
    /// its normal look.
    /// </summary>
    IEnumerator UgasiSrcePosleAnimacije()
    {
        yield return new WaitForSeconds(0.25f);
        srce.transform.GetChild(0).transform.localScale = new Vector3(0.4159284f, 0.4159284f, 0.4159284f);
        srce.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 255);
        srce.SetActive(false);
    }

    /// <summary>
    /// Ends petting at once without a reward. Unlike the normal finish, it does not call
    /// PrestaniSrce.
    /// </summary>
    public void PrekiniMazenjeZbogLevelUp()
    {
        UgasiSrce();
        mazisGa = false;
        Debug.Log("Zavrshio stomak PREDE zbog level up");
        PoceoStomak = false;
        animacije.ZavrshioGolicanje();
    }

    /// <summary>
    /// The heart is scaled to zero as well as hidden; UgasiSrcePosleAnimacije later restores the
    /// scale of its child. Both references are null-checked because this also runs from OnDisable.
    /// </summary>
    void UgasiSrce()
    {
        if (srce != null)
        {
            srce.SetActive(false);
            srce.transform.localScale = new Vector3(0, 0, 0);
        }
        if (srcePartikle != null)
        {
            srcePartikle.SetActive(false);
        }
    }

    /// <summary>
    /// Does nothing while KontrolaAnimacija.zabranaKlika is set. Body parts are ignored while sick,
    /// but the consoles still respond. Matching uses Contains, and the Konzole test comes before
    /// KonzolaVezbanje.
    /// </summary>
    void KlikNa3DObjekat(string imeObjekta)
    {
        if (!KontrolaAnimacija.zabranaKlika)
        {

            if (imeObjekta == "StomakKol" && !KontrolaEnergija.bolestanJe)
            {
                if (!drziPristisnuto)
                {
                    animacije.KlikNaStomak();
                }
            }
            else if (imeObjekta == "RukaLevaKol" && !KontrolaEnergija.bolestanJe)
            {
                animacije.KlikNaLevuRuku();
            }
            else if (imeObjekta == "RukaDesnaKol" && !KontrolaEnergija.bolestanJe)
            {
                animacije.KlikNaDesnuRuku();
            }
            else if (imeObjekta == "NogaDesnaKol" && !KontrolaEnergija.bolestanJe)
            {
                animacije.KlikNaDesnuNogu();
            }
            else if (imeObjekta == "NogaLevaKol" && !KontrolaEnergija.bolestanJe)
            {
                animacije.KlikNaLevuNogu();
            }
            else if (imeObjekta == "Kapa_5_Propeler" && !KontrolaEnergija.bolestanJe)
            {
                animacije.PropelerKapaAnimacija();
            }
            else if (imeObjekta.Contains("Konzole"))
            {
                zvuci.PustiZvuk(0);
                kontrolaProtokaKrozEkrane.UpaliMiniGames();    
            }
            else if (imeObjekta.Contains("KonzolaVezbanje"))
            {
                // The gym console is blocked by sickness first, then by tiredness, before the gym
                // opens.
                zvuci.PustiZvuk(0);
                if (KontrolaEnergija.bolestanJe)
                {
                    kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
                }
                else if (KontrolaEnergija.umoranJe)
                {
                    kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
                }
                else {
                    kontrolaProtokaKrozEkrane.TeretanaSoba();    
                }
            }
        }
    }

    /// <summary>
    /// The piano is hidden on every button click. Every button except the screenshot button also
    /// clears the heart and plays sound 0, while the screenshot button plays sound 58.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        klavir.SetActive(false);
        if (imeObjekta != "ScreenshotDugme")
        {
            UgasiSrce();
            zvuci.PustiZvuk(0);
        }
        else
        {
            zvuci.PustiZvuk(58);
        }

        if (imeObjekta == "KuhinjaSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "KupatiloSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "LevelDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            TakeScreenshot();
        }
        else if (imeObjekta == "SlikajSeDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "SettingsDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSettings();
        }
        else if (imeObjekta == "MiniGamesDugme")
        {
            IskljuciAnimacijuKonzolaGames();
            kontrolaProtokaKrozEkrane.UpaliMiniGames();
        }
        else if (imeObjekta == "DressUpDugme")
        {
            DressUpIzDnevne = true;
            kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
        }
        else if (imeObjekta == "DecorDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();
        }
        else if (imeObjekta == "WatchVideosDugme")
        {
            animacije.UgasiSlushanje();
        }
        else if (imeObjekta == "RecordVideosDugme")
        {
            animacije.UgasiSlushanje();
            animacije.PustiIdle("everyPlayRecord");
            everyPlay.SnimanjeDugme();
        }
        else if (imeObjekta == "BuyShopDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
        }
        else if (imeObjekta == "FreeShopDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "TeretanaDugme")
        {
        }
        else if (imeObjekta == "KlavirDugme")
        {
            // The piano locks clicks, shows the piano and plays the arrival animation, then opens
            // the piano screen 3.1 s later. The lock remains until the next OnEnable.
            if (!KontrolaEnergija.bolestanJe)
            {
                OnemoguciKlik = true;
                klavir.SetActive(true);
                animacije.SviranjeDolazak();
                StartCoroutine("PokreniSviranje");
            }
            else
            {
                kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
            }
        }
        else if (imeObjekta == "SlusanjeMuzDugme")
        {
            if (!KontrolaEnergija.bolestanJe)
            {
                kontrolaProtokaKrozEkrane.UpaliSlushanjeMuzikeSobu();
            }
            else
            {
                kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
            }
        }
        else if (imeObjekta == "KovcegCeoDugme")
        {
            // Logs which chest variant was clicked, then opens the video dialog when
            // Komunikacija's static video flag is set. Otherwise it asks the Komunikacija object,
            // if present, to play a video.
            animacije.PustiIdle("everyPlayRecord");
            if (kovceg1.activeInHierarchy)
            {
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("KlikNaKovceg");
                }
            }
            else if (kovceg2.activeInHierarchy)
            {
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("KlikNaPoklon");
                }
            }
            if (Komunikacija.imaAdMobVideo) {
                kontrolaProtokaKrozEkrane.UpaliWatchVideoDijalog();
            }
            else if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "ostalo");
            }
        }
        else if (imeObjekta == "NoAdsDugme")
        {
            if (kom != null)
            {
                kom.KupiInApp("RemoveAds");
            }
        }
    }

    /// <summary>
    /// The looped sound index is offset by the selected wall. For example, wall 2 plays loop 75.
    /// </summary>
    void UpaliZvuk()
    {
        int idx = PlayerPrefs.GetInt("SelektovanZidDnevna", 0);
        zvuci.PustiLoop(73 + idx);
        animacije.BlokirajSlusanjeZbogZvuka();
        animacije.UgasiSlushanje();
    }

    /// <summary>
    /// The 3.1 s wait gives the arrival animation started by the piano button time to play.
    /// </summary>
    IEnumerator PokreniSviranje()
    {
        yield return new WaitForSeconds(3.1f);
        kontrolaProtokaKrozEkrane.UpaliSviranjeKlaviraSobu();
    }

    void TakeScreenshot()
    {
        slikaj.Slikaj();
    }

    /// <summary>
    /// Only the resume direction (arg false) is handled. It repeats the chest check from OnEnable,
    /// so the chest can change after returning to the app.
    /// </summary>
    void OnApplicationPause(bool arg)
    {
        if (pauza)
        {
            if (arg)
            {
                
            }
            else
            {
                if (PlayerPrefs.HasKey("ZavrsioTeretanu"))
                {
                    if (!Komunikacija.kupioInapp)
                    {
                        ProveriVideoZaKovceg();
                    }
                    else {
                        kovceg.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Public hook that hides the chest once Komunikacija reports the in-app purchase.
    /// </summary>
    public void UgasiKovcegKadKupisIgru()
    {
        if (Komunikacija.kupioInapp)
        {
            kovceg.SetActive(false);
        }
    }

    /// <summary>
    /// Logs the name of the last pressed button held in pom, then starts the timed chest check by
    /// name.
    /// </summary>
    private void ProveriVideoZaKovceg()
    {
        Debug.Log("******** Broj odgledanih videa po sesiji: "+pom);
        StartCoroutine("ProveriZaKovceg");
    }

    /// <summary>
    /// Runs three rounds, 8 s in total: ask the Komunikacija object to check for videos, wait 1 s,
    /// then read its static flag. A later round can still show or hide the chest after an earlier
    /// result. The IzborKovcega key picks which of the two chest variants is shown.
    /// </summary>
    IEnumerator ProveriZaKovceg()
    {
        yield return new WaitForSeconds(1f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
        }
        yield return new WaitForSeconds(1f);
        if (Komunikacija.imaVideoReklame)
        {
            kovceg.SetActive(true);
            if (PlayerPrefs.HasKey("IzborKovcega"))
            {
                kovceg1.SetActive(true);
                kovceg2.SetActive(false);
            }
            else {
                kovceg1.SetActive(false);
                kovceg2.SetActive(true);
            }
        }
        else
        {
            kovceg.SetActive(false);
        }


        yield return new WaitForSeconds(2f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
        }
        yield return new WaitForSeconds(1f);
        if (Komunikacija.imaVideoReklame)
        {
            kovceg.SetActive(true);
            if (PlayerPrefs.HasKey("IzborKovcega"))
            {
                kovceg1.SetActive(true);
                kovceg2.SetActive(false);
            }
            else
            {
                kovceg1.SetActive(false);
                kovceg2.SetActive(true);
            }
        }
        else
        {
            kovceg.SetActive(false);
        }

        yield return new WaitForSeconds(2f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
        }
        yield return new WaitForSeconds(1f);
        if (Komunikacija.imaVideoReklame)
        {
            kovceg.SetActive(true);
            if (PlayerPrefs.HasKey("IzborKovcega"))
            {
                kovceg1.SetActive(true);
                kovceg2.SetActive(false);
            }
            else
            {
                kovceg1.SetActive(false);
                kovceg2.SetActive(true);
            }
        }
        else
        {
            kovceg.SetActive(false);
        }
    }


    /// <summary>
    /// Shows a badge only for a positive count. Child index 1 of the badge holds the TextMesh, and
    /// the count is queried a second time to fill it in.
    /// </summary>
    private void PodesiNotifikacijeNovihStvariDressUp()
    {
        if (pozPandePoSobama.VratiNoveStvariDressUp() > 0)
        {
            notifDresUp.SetActive(true);
            notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDressUp().ToString();
        }
        else
        {
            notifDresUp.SetActive(false);
        }
    }

    /// <summary>
    /// Same badge logic as the dress-up badge, driven by the count of new living-room decor items.
    /// </summary>
    private void PodesiNotifikacijeNovihStvariDecorDnevna()
    {
        if (pozPandePoSobama.VratiNoveStvariDecorDnevna() > 0)
        {
            notifDecor.SetActive(true);
            notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDecorDnevna().ToString();
        }
        else
            notifDecor.SetActive(false);
    }

    /// <summary>
    /// The stored string is a DateTime.ToBinary value for when the workout is next available. When
    /// the key is missing, it defaults to now, which counts as available. A stored value that isn't
    /// numeric makes Convert.ToInt64 throw.
    /// </summary>
    private void ProveriTrening()
    {
        DateTime tren = DateTime.Now;
        long timeL = Convert.ToInt64(PlayerPrefs.GetString("ZadnjeVremeVezbanja", DateTime.Now.ToBinary().ToString()));
        DateTime ponovoDostupno = DateTime.FromBinary(timeL);
        TimeSpan razlika = ponovoDostupno.Subtract(tren);
        int preostaloSekundi = (int)razlika.TotalSeconds;

        // When the workout is available, the dumbbell props show until the Vezbanje key exists and
        // the ball props show after that. For example, a stored time 90 s ahead gives 90, so both
        // sets stay hidden.
        if (preostaloSekundi <= 0)
        {
            if (!PlayerPrefs.HasKey("Vezbanje"))
            {
                for (int i = 0; i < tegoviAnim.Length; i++)
                {
                    tegoviAnim[i].SetActive(true);
                }
                for (int i = 0; i < loptioceAnim.Length; i++)
                {
                    loptioceAnim[i].SetActive(false);
                }
            }
            else {
                for (int i = 0; i < loptioceAnim.Length; i++)
                {
                    loptioceAnim[i].SetActive(true);
                }
                for (int i = 0; i < tegoviAnim.Length; i++)
                {
                    tegoviAnim[i].SetActive(false);
                }
            }
            // Bubble 11 is shown only once, because the marker key is written before it opens.
            if (!PlayerPrefs.HasKey("bubleteretana"))
            {
                    PlayerPrefs.SetString("bubleteretana", "sss");
                    kontrolaProtokaKrozEkrane.UpaliBubble(11);
            }
        }
        else
        {
            for (int i = 0; i < tegoviAnim.Length; i++)
            {
                tegoviAnim[i].SetActive(false);
            }
            for (int i = 0; i < loptioceAnim.Length; i++)
            {
                loptioceAnim[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only the icon whose index equals the stored selection is active. A stored index outside the
    /// array hides every icon.
    /// </summary>
    void PodesiIkoniceZaMiniGamesDugme()
    {
        int brojIkonice = PlayerPrefs.GetInt("SelektovanKonzolaGames", 0);
        for (int i = 0; i < ikoniceMiniGamesDugme.Length; i++)
        {
            if (i == brojIkonice)
            {
                ikoniceMiniGamesDugme[i].SetActive(true);
            }
            else {
                ikoniceMiniGamesDugme[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns true when the pointer moved strictly more than a fifth of the screen width on either
    /// axis, with both axes measured against the width. For example, at 1000 px a move of 150 right
    /// and 250 down passes through the y test.
    /// </summary>
    private bool IspitivanjeSvajpa()
    {
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Finds the button by name with GameObject.Find, so a button that isn't active is skipped
    /// silently. The release case ignores arg and uses the name stored at press time.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)   ///// on == 0 pritisnuto, promeni boju ,na kliknuto 
    {
        if (on == 0)                                    ////// on == 1, vrati boju na normalno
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
    /// Returns the name of the first collider hit within 30 units along the HUD camera's ray, or an
    /// empty string on a miss. Update treats the empty string as "nothing under the pointer".
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit = new RaycastHit();
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);	                    // da bi lasser isao od ruke tj tacno do objekta

        if (Physics.Raycast(ray, out hit, 30f) == true)
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

    /// <summary>
    /// Same contract as the HUD raycast but through the main camera. It yields collider names such
    /// as StomakKol that the gesture and click handlers match on.
    /// </summary>
    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit = new RaycastHit();
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);	                    // da bi lasser isao od ruke tj tacno do objekta

        if (Physics.Raycast(ray, out hit, 30f) == true)
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
