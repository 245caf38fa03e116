/*
 * Drives one room of a scene: on enable it places the 3D model by a saved size and picks a
 * starting animation from static energy flags, then Update turns mouse presses and releases into
 * actions. Each press is raycast through the HUD camera first and the main camera second. HUD hits
 * become button presses handled on release, while 3D hits start a curtain drag, a sponge drag that
 * spawns foam, a shower drag, or timed coroutines that tell a tap, hold or swipe apart. Shared
 * boolean flags carry state from press to per-frame dragging to release, and the timed sequences
 * use them to lock out input while they run. OnDisable stops those sequences, clears spawned foam
 * and returns the curtain, sponge and shower to the positions captured in Awake and OnEnable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KupatiloSoba : MonoBehaviour {

	public KontrolaAnimacija animacije;

	public Transform Panda3DModel;
	public Transform Velicina3DModela;
	public Camera HudCamera;
	public Camera MainCamera;

	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;
	public DugmiciSredina pozDugmica;

	private Komunikacija kom;

	/// <summary>
	/// Unused.
	/// </summary>
	private float granica = 0.5f;

	/// <summary>
	/// Object names hit on the last press. They stay set until the next press, so the release
	/// branch in Update can tell a HUD press from a 3D press and compare press and release targets.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;
	private bool PoceoSwipePrazno = false;
	private bool OnemoguciKlik = false;
	private bool drziPristisnuto = false;

	private bool PoceoStomak = false;

	/// <summary>
	/// True while the Pisanje sequence runs; kakiTrenutno is the same for Kaki. Most input handlers
	/// check these two flags and ignore the curtain, sponge, shower and several buttons while
	/// either is set.
	/// </summary>
	private bool pisaTrenutno = false;
	private bool kakiTrenutno = false;
	public GameObject AktivnoDugmeZaSobu;

	public GameObject Tus;
    public  GameObject LavaboAnim;
    public GameObject PolicaAnim;
    public GameObject SapunAnim;
    public Transform zavesa;
    public Transform SapunCeoTransform;
    public Transform drzacPene;
    public GameObject[] penaPrefab;
    public GameObject vodaTus;
    public Transform TusCeoTransform;

	private bool uhvacenaZavesa;
    private bool PoceoSapun;
    private bool PoceoTus;
    private bool SundjerVan;
    /// <summary>
    /// Curtain motion requests read by Update. Only one of the two should be true for the curtain
    /// to move; when both are true, or neither, Update leaves it where it is.
    /// </summary>
    private bool spustiZavesu;
    private bool podigniZavesu;

    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    private Vector3 PozicijaKlika;
    private Vector3 pocPozZavesa;
    /// <summary>
    /// World position of the lowered curtain, set in OnEnable. pocPozZavesa is the raised position
    /// and is captured once in Awake.
    /// </summary>
    private Vector3 krajnjaPozZavesa;

    private Vector3 pocetnaPozSapun;
    private Vector3 pocetnaPozTus;
    /// <summary>
    /// Set when a sponge drag ends with foam present and cleared when a shower ends with no foam
    /// left. While it is set, the curtain, empty-area swipes and the teeth button are blocked.
    /// </summary>
    private bool nasapunjan;
    /// <summary>
    /// Screen width in pixels, read once in Awake. One fifth of it is the swipe threshold on both
    /// axes.
    /// </summary>
    private float Sirina;
    private Quaternion pocetRot;

    public GameObject notifDresUp;
    public GameObject notifDecor;
    /// <summary>
    /// Sponge speed from the last frame, in scaled world units per second; foam only spawns while
    /// it is above zero.
    /// </summary>
    private float brzinaKretanja;
    private bool prekoGranice;
    public GameObject Muve;

	/// <summary>
	/// Counts only the frames the sponge spends inside the foam area, so foam appears on every
	/// tenth such frame.
	/// </summary>
	private int brojac;

	/// <summary>
	/// Set when a hold on empty space turns into head-follow mode; the next release clears it and
	/// plays an idle animation.
	/// </summary>
	private bool pratiGlavom;

	public Animator avatarAnim;
	public Transform pozicijaUsta;
	public PozicijePandePoSobama pozPandePoSobama;

	/// <summary>
	/// Name of the HUD button that was pressed, kept so the release can reset that same button's
	/// animator even if the pointer has moved.
	/// </summary>
	private string pom = string.Empty;
	/// <summary>
	/// Static flag set just before the dress-up screen is opened from this room's button; OnEnable
	/// clears it again.
	/// </summary>
	public static bool DressUpIzKupatilo = false;

	void PodesiVelicinuPande ()
	{
		// Saved size step, defaulting to 1. Values 1 to 6 pick a matching position, rotation and
		// scale from PozicijePandePoSobama; any other value leaves the transforms unchanged.
		int velicina = PlayerPrefs.GetInt ("VelicinaPande",1);
		if (velicina == 1) {
			Panda3DModel.position = PozicijePandePoSobama.PozKupatiloVel1;
			Velicina3DModela.eulerAngles = PozicijePandePoSobama.RotKupatiloVel1;
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel1;
		} else if (velicina == 2) {
			Panda3DModel.position = PozicijePandePoSobama.PozKupatiloVel2;
			Velicina3DModela.eulerAngles = PozicijePandePoSobama.RotKupatiloVel2;
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel2;
		} else if (velicina == 3) {
			Panda3DModel.position = PozicijePandePoSobama.PozKupatiloVel3;
			Velicina3DModela.eulerAngles = PozicijePandePoSobama.RotKupatiloVel3;
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel3;
		} else if (velicina == 4) {
			Panda3DModel.position = PozicijePandePoSobama.PozKupatiloVel4;
			Velicina3DModela.eulerAngles = PozicijePandePoSobama.RotKupatiloVel4;
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
		} else if (velicina == 5) {
			Panda3DModel.position = PozicijePandePoSobama.PozKupatiloVel5;
			Velicina3DModela.eulerAngles = PozicijePandePoSobama.RotKupatiloVel5;
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel5;
		} else if (velicina == 6) {
			Panda3DModel.position = PozicijePandePoSobama.PozKupatiloVel6;
			Velicina3DModela.eulerAngles = PozicijePandePoSobama.RotKupatiloVel6;
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
		}
	}

    void OnEnable()
    {
		// Every per-visit flag is cleared first, because the object may be disabled and re-enabled
		// many times and the fields keep their values in between.
		DressUpIzKupatilo = false;
		pisaTrenutno = false;
        kakiTrenutno = false;
        spustiZavesu = false;
        podigniZavesu = false;
        PoceoSapun = false;
        PoceoTus = false;
        Tus.SetActive(false);
        vodaTus.SetActive(false);
        nasapunjan = false;
        SundjerVan = false;
        RenderSettings.ambientLight = Color.white;
	
		PodesiVelicinuPande ();
		// pocPozZavesa is captured in Awake, before the first OnEnable, so this moves the curtain
		// back to the raised position.
		zavesa.position = pocPozZavesa;

		// Lowered curtain target in world space; Update moves toward it and also drags the curtain
		// with x and z fixed at 0.
		krajnjaPozZavesa = new Vector3 (0f, -0.9f, 0f);
        
        // The sponge and shower rest poses are captured here on each enable. OnDisable and the end
        // of each drag move them back to these positions.
        pocetnaPozSapun = SapunCeoTransform.position; 
		pocetRot = SapunCeoTransform.rotation; 
		pocetnaPozTus = TusCeoTransform.position;
		AktivnoDugmeZaSobu.SetActive(true);
        
        // A pending level-up takes priority over the normal start animation; the static flag is
        // consumed here so it only plays once.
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
        PodesiNotifikacijeNovihStvariDecorKupatilo();

        // First-visit hint shown once, and the key is saved as a marker. Kaki runs up to its first
        // yield inside StartCoroutine, so kakiTrenutno is already true here when that sequence
        // started. Pisanje waits 0.05 s before setting pisaTrenutno, so its flag is still false at
        // this point.
        if (!PlayerPrefs.HasKey("prviputkupatilo") && !pisaTrenutno && !kakiTrenutno)
        {
            PlayerPrefs.SetString("prviputkupatilo", "ss");
            LavaboAnim.SetActive(true);
            PolicaAnim.SetActive(true);
        }

		// Started by name, with a 0.05 s delay before the buttons are positioned.
		StartCoroutine ("PodesiDugmice");
    }

	private IEnumerator PodesiDugmice ()
	{
		yield return new WaitForSeconds (0.05f);
		pozDugmica.PodesiDugmice ();
	}

    void OnDisable()
    {
        pisaTrenutno = false;
        kakiTrenutno = false;
        drziPristisnuto = false;



        // Both sequences are started by string name, which is what lets them be stopped by name
        // here. A sequence cut short this way never reaches its end steps, so OnEnable's flag
        // resets and PodesiVelicinuPande handle the next visit.
        StopCoroutine("Kaki");
        StopCoroutine("Pisanje");

        PlayerPrefs.Save();

		if (AktivnoDugmeZaSobu != null)
        {
			if (AktivnoDugmeZaSobu.activeInHierarchy) {
				AktivnoDugmeZaSobu.SetActive (false);
			}           
        }

		if (drzacPene != null){
            if (drzacPene.childCount > 0)
            {
                // Destroy takes effect at the end of the frame, so childCount does not shrink
                // while this loop runs and every foam child is visited.
                for (int i = 0; i < drzacPene.childCount; i++)
                {
                    if (drzacPene.GetChild(i) != null)
                    {
                        Destroy(drzacPene.GetChild(i).gameObject);
                    }
                }
            }
        }
        else
        {
            nasapunjan = false;
        }

		if (LavaboAnim != null){
			LavaboAnim.SetActive (false);
        }

        if (PolicaAnim != null)
        {
			PolicaAnim.SetActive(false);
        }

		if (SapunAnim != null) {
			SapunAnim.SetActive(false);
		}

		// Puts the sponge, curtain and shower back to the poses captured in OnEnable and Awake, in
		// case the room was left in the middle of a drag.
		SapunCeoTransform.position = pocetnaPozSapun;
		SapunCeoTransform.rotation = pocetRot;
		zavesa.position = pocPozZavesa;
	
		TusCeoTransform.position = pocetnaPozTus;
	}
   
	void Awake ()
	{
		Sirina = Screen.width;	
		// Raised curtain position, captured once before any OnEnable; OnEnable, OnDisable and
		// Update all return the curtain to it.
		pocPozZavesa = zavesa.position;
      
		// kom stays null when no object of that name exists; the NoAds button checks for this.
		if (GameObject.Find("Komunikacija") != null){
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija>();	
		}    
	}
     
    
	void PustiAnimacijuAkojeEnergijaSobePuna ()
    {
		// Kaki is checked before Pisanje, so when both flags are set only Kaki starts. PisaIliKaki
		// repeats the same order.
		if (KontrolaEnergija.mozeDaKaki)
        {
            PisaIliKaki();
        }
        else if (KontrolaEnergija.mozeDaPiski)
        {
            PisaIliKaki();
        }
		else
		{
			ProveriPrljaveZube();
			if (KontrolaAnimacija.RadujeSe){
				KontrolaAnimacija.RadujeSe = false;
				animacije.RadujeSeAnim();
			}
			else if (energije.VratiEnergijuKupatilo() == 100)
            {
                animacije.PustiIdle("promenaSobe");
            }
            else
            {
                animacije.PustiIdle("KupatiloSoba - Idle");
            }
		}    
	}

    void ProveriPrljaveZube ()
    {
        // Three-way hint choice. Dirty teeth show the sink and shelf hints. Otherwise being dirty
        // shows the soap hint. In every other case the sink and shelf hints are hidden. The soap
        // hint is not hidden by this method.
        if (KontrolaEnergija.prljaviZubi && !KontrolaEnergija.pishkiMuSe)
        {
            LavaboAnim.SetActive (true);
            PolicaAnim.SetActive(true);
        }
        else if (KontrolaEnergija.prljavJe && !KontrolaEnergija.pishkiMuSe && !KontrolaEnergija.prljaviZubi)
        {
            SapunAnim.SetActive(true);
        }
        else
        {
            LavaboAnim.SetActive(false);
            PolicaAnim.SetActive(false);
        }
    }

    void PisaIliKaki ()
    {
        if (KontrolaEnergija.mozeDaKaki)
        {
            Muve.SetActive(false);
            StartCoroutine("Kaki");
            // The "Pisa" key records which sequence last ran: it is deleted for Kaki and set for
            // Pisanje.
            PlayerPrefs.DeleteKey("Pisa");
        }
        else if (KontrolaEnergija.mozeDaPiski)
        {
            Muve.SetActive(false);
            StartCoroutine("Pisanje");
            PlayerPrefs.SetString("Pisa", "aaa");
        }
        else
        {
            // Also reached when the curtain is released after a drag with nothing pending, so the
            // curtain goes back up on its own.
            podigniZavesu = true;
        }
    }

	IEnumerator Kaki ()
	{
		Debug.Log ("********** Poceo KAKI ************* ");

		// Sizes 1 to 3 use the SkaleVel4 scale at y -0.07, and sizes 4 to 6 use SkaleVel6 at y
		// -0.09. Any other size keeps the current pose.
		int velPande = PlayerPrefs.GetInt("VelicinaPande", 1);
		if (velPande == 1){
			Panda3DModel.position = new Vector3 (0.504f, -0.07f, 1.2f);
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
		}
		else if (velPande == 2){
			Panda3DModel.position = new Vector3 (0.504f, -0.07f, 1.2f);
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
		}
		else if (velPande == 3){
			Panda3DModel.position = new Vector3 (0.504f, -0.07f, 1.2f);
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
		}
		else if (velPande == 4){
			Panda3DModel.position = new Vector3 (0.504f, -0.09f, 1.2f);
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
		}
		else if (velPande == 5){
			Panda3DModel.position = new Vector3 (0.504f, -0.09f, 1.2f);
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
		}
		else if (velPande == 6){
			Panda3DModel.position = new Vector3 (0.504f, -0.09f, 1.2f);
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
		}

		// Lowers the curtain and marks the sequence as running before the animation starts, so
		// input handlers see kakiTrenutno right away.
		spustiZavesu = true;
        podigniZavesu = false;

        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);

        animacije.Kaki ();
        pisaTrenutno = false;
        kakiTrenutno = true;
        energije.Pishkio(false);
		// Fixed 8 s length. After it the room size pose is restored, the curtain is raised, the
		// flags are cleared and the hints are rechecked.
		yield return new WaitForSeconds (8f);

		PodesiVelicinuPande ();
        
		if (KontrolaEnergija.prljavJe){
            Muve.SetActive(true);
		}

		spustiZavesu = false;
        podigniZavesu = true;

        pisaTrenutno = false;
        kakiTrenutno = false;
        animacije.OlaksaoSe();
        ProveriPrljaveZube();
	}

	IEnumerator Pisanje ()
	{
		Debug.Log ("********** Poceo PISANJE ************* ");
		// Waits one short delay before moving the model, unlike Kaki. During that time
		// pisaTrenutno is still false.
		yield return new WaitForSeconds (0.05f);

		// Every size uses the same position; only the scale changes, SkaleVel4 for sizes 1 to 3
		// and SkaleVel6 for sizes 4 to 6.
		int velPande = PlayerPrefs.GetInt("VelicinaPande", 1);
		if (velPande == 1){
			Panda3DModel.position = new Vector3 (0.504f, -0.24f, 1.2f);	
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
		}
		else if (velPande == 2){
			Panda3DModel.position = new Vector3 (0.504f, -0.24f, 1.2f);	
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
		}
		else if (velPande == 3){
			Panda3DModel.position = new Vector3 (0.504f, -0.24f, 1.2f);	
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
		}
		else if (velPande == 4){
			Panda3DModel.position = new Vector3 (0.504f, -0.24f, 1.2f);	
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
		}
		else if (velPande == 5){
			Panda3DModel.position = new Vector3 (0.504f, -0.24f, 1.2f);	
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
		}
		else if (velPande == 6){
			Panda3DModel.position = new Vector3 (0.504f, -0.24f, 1.2f);	
			Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
		}

        spustiZavesu = true;
        podigniZavesu = false;

        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);

        animacije.Pisanje ();
        pisaTrenutno = true;
        kakiTrenutno = false;
        energije.Pishkio(true);
		// Fixed 5.04 s length; the steps after it mirror the end of Kaki.
		yield return new WaitForSeconds (5.04f);

		PodesiVelicinuPande ();
        
		if (KontrolaEnergija.prljavJe){
            Muve.SetActive(true);
		}

        spustiZavesu = false;
        podigniZavesu = true;

        pisaTrenutno = false;
        kakiTrenutno = false;
        animacije.OlaksaoSe();
        ProveriPrljaveZube();
	}

	void Update ()
    {
        if (spustiZavesu && !podigniZavesu)
        {
            // Moves at 1 world unit per second; the sound call repeats every frame while the
            // curtain moves.
            zavesa.position = Vector3.MoveTowards(zavesa.position, krajnjaPozZavesa, Time.deltaTime * 1f);
            zvuci.PustiLoop(15);
        }
        else if (!spustiZavesu && podigniZavesu)
        {
            zavesa.position = Vector3.MoveTowards(zavesa.position, pocPozZavesa, Time.deltaTime * 1f);
            zvuci.PustiLoop(15);
        }
        
        // The lowering flag is cleared when the curtain is within 0.01 of the target, and the
        // raising flag when it is within 0.01 of the start. This stops the motion after arrival.
        if (Vector3.Distance(zavesa.position, krajnjaPozZavesa) < 0.01f)
        {
            spustiZavesu = false;
        }
        else if (Vector3.Distance(zavesa.position, pocPozZavesa) < 0.01f)
        {
            podigniZavesu = false;
        }

        if (uhvacenaZavesa)
        {

			// Depth 2 in front of the main camera. Only the mouse y is used, clamped to [-1, 0],
			// so the curtain can be dragged vertically only.
			Vector3 posMisa = MainCamera.ScreenToWorldPoint (new Vector3 (0, Input.mousePosition.y, 2f));
			float yMisa = posMisa.y;
			yMisa = Mathf.Clamp (yMisa, -1f, 0f);

				zavesa.position = new Vector3 (0f, yMisa, 0f);
        }
        else if (PoceoSapun)
        {
            Vector3 poz = SapunCeoTransform.position;
			// The sponge follows the mouse at depth 1.7 from the camera. It is clamped to x in
			// [-0.35, 0.35] and y in [-0.9, 0], and z is fixed at -0.45.
			Vector3 posMisa = MainCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 1.7f));
            float x = posMisa.x;
			x = Mathf.Clamp(x, -0.35f, 0.35f);
			float y = posMisa.y;
			y = Mathf.Clamp (y, -0.9f, 0f);
            SapunCeoTransform.position = new Vector3(x, y, -0.45f);

            Quaternion rot;
            if (SundjerVan){

				rot = Quaternion.Euler(80.89288f, 226.5908f, 232.5563f);	
			}else if (SapunCeoTransform.localPosition.x < -0.2f){
				rot = Quaternion.Euler(60f, 170f, 215f);	
			}else{				
				rot = Quaternion.Euler (90f, 45f, 0f);
			}
            
            // Eases 10% of the way toward the target rotation each frame, so the tilt turns
            // gradually instead of snapping.
            SapunCeoTransform.rotation = Quaternion.Lerp(SapunCeoTransform.rotation, rot, 0.1f);

			// Scaled speed over the last frame. For example, a move of 0.02 units in a 0.02 s
			// frame gives 0.05 × 1 = 0.05.
			brzinaKretanja = 0.05f * Vector3.Distance (SapunCeoTransform.position, poz) / Time.deltaTime;

            // Foam area in local coordinates: x between -0.32 and -0.09, and y between -0.1 and
            // 0.41. Leaving it on any side marks the sponge as out, which changes its tilt, and
            // stops the scrubbing loop.
            if (SapunCeoTransform.localPosition.x > -0.32f)
            {
                if (SapunCeoTransform.localPosition.x < -0.09f)
                {
                    if (SapunCeoTransform.localPosition.y > -0.1f)
                    {
                        if (SapunCeoTransform.localPosition.y < 0.41f)
                        {
                            brojac++;
						// Spawns foam on every tenth frame inside the area, only while the sponge
						// is moving, and stops at 100 pieces.
						if (brojac % 10 == 0 && brzinaKretanja > 0f && drzacPene.childCount < 100)
                            {
                                SundjerVan = false;
                                // instanciramo pena                        
                                GameObject instPena;
                                // The integer Range excludes the upper bound, so the index is 0 to
                                // 3 and penaPrefab needs at least four entries.
                                int rnd = UnityEngine.Random.Range(0, 4);
                                instPena = Instantiate(penaPrefab[rnd], new Vector3(SapunCeoTransform.position.x, SapunCeoTransform.position.y, SapunCeoTransform.position.z), rot) as GameObject;
                                instPena.transform.parent = drzacPene;
                                // The foam is placed 0.2 units lower in world z than the holder,
                                // whatever depth the sponge had.
                                instPena.transform.position = new Vector3(instPena.transform.position.x, instPena.transform.position.y, drzacPene.transform.position.z - 0.2f);

                                // random generisanje skejla velicine pene
                                float rndSkale = UnityEngine.Random.Range(3.5f, 4.5f);
                                instPena.transform.GetChild(0).localScale = new Vector3(rndSkale, rndSkale, rndSkale);

                                zvuci.PustiLoop(33);
                            }
                           
                        }
                        else
                        {
                            SundjerVan = true;
                            zvuci.ZaustaviJedanZvuk(33);
                        }                       
                    }
                    else
                    {
                        SundjerVan = true;
                        zvuci.ZaustaviJedanZvuk(33);
                    }
                }
                else
                {
                    SundjerVan = true;
                    zvuci.ZaustaviJedanZvuk(33);
                }            
            }
            else
            {
                SundjerVan = true;
                zvuci.ZaustaviJedanZvuk(33);
            }

        }
        else if (PoceoTus)
        {
			// The shower follows the mouse at depth 2, clamped to x in [-0.3, 0.3] and y in [0.15,
			// 0.4], and is written as a local position.
			Vector3 posMisa = MainCamera.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y, 2f));
			float x = posMisa.x;
			x = Mathf.Clamp (x, -0.3f, 0.3f);
			float y = posMisa.y;
			y = Mathf.Clamp (y, 0.15f, 0.4f);
            TusCeoTransform.localPosition = new Vector3(x, y, 0f);
        }
       
        if (Input.GetKeyUp(KeyCode.Escape))
        {
			// Back key: if the Chartboost flag is set, a message is sent to close it; otherwise,
			// if no dialog is open, the state saved on leaving the game is stored.
			if (Komunikacija.Chartboost){
				if (GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
            else if (!KontrolaDijaloga.aktivanDijalog)
            {
				Debug.Log("ugasi igricu iz Kuhinje");
				energije.ZapamtiNaIzlazuIzIgre();
            }
        }


        if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
        {
            animacije.UgasiSlushanje();
            PozicijaMisPocetna = Input.mousePosition;
            // Both cameras are raycast on every press. A HUD hit wins, and 3D handling runs only
            // when the HUD ray found nothing.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            if (rez2dKamera == string.Empty)
            {
				

				// The stomach, head and empty-space presses do not act at once. They start a timed
				// check that later decides between swipe and hold, and set drziPristisnuto so the
				// head starts following the pointer.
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
                else if (rez3dKamera == "Zavesa" && !pisaTrenutno && !kakiTrenutno && !nasapunjan)
                {
                     uhvacenaZavesa = true;
                }
                else if (rez3dKamera == "Sapunce" && !pisaTrenutno && !kakiTrenutno)
                {
                    zvuci.ZaustaviSveZvuke();
                    SapunAnim.SetActive(false);     
                    PoceoSapun = true;
                    animacije.TrljaSapunom();
                }
                else if (rez3dKamera == "TUSSS" && !pisaTrenutno && !kakiTrenutno)
                {
                    zvuci.ZaustaviSveZvuke();
                    kontrolaProtokaKrozEkrane.UgasiSveBubblove();       
                    SapunAnim.SetActive(false);
                    PoceoTus = true;
                    animacije.TusiraSe();
                    energije.KrecePranje();  
                    vodaTus.SetActive(true);
                    zvuci.PustiLoop(61);
                }
				else if (rez3dKamera == string.Empty || rez3dKamera == "Tepih")
                {
                    if (!pisaTrenutno && !kakiTrenutno && !nasapunjan && !KontrolaEnergija.bolestanJe)
                    {
						StartCoroutine("ProveriSwipePrazno");
						drziPristisnuto = true;
                    }
                }

            }
            else
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }

        else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
        {
            PozicijaMisKrajnja = Input.mousePosition;
            
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;

            // Branches on the press result held in the field. Release checks run in a fixed order:
            // stomach, curtain, empty swipe, sponge, shower, head follow, and then a plain click.
            // Only the first match runs.
            if (rez2dKamera == string.Empty) //ako je kliknuo na 3d objekat iz main kamere
            {
				if (PoceoStomak && !KontrolaEnergija.bolestanJe)
                {
                    ZavrsiStomakGolicanje();
                }
                else if (uhvacenaZavesa)
                {
                    uhvacenaZavesa = false;
                    PisaIliKaki();
                }
                else if (PoceoSwipePrazno)
                {
                    ZavrshiSwipePrazno();
                }
                else if (PoceoSapun)
                {
                    PoceoSapun = false;
                    SapunCeoTransform.position = pocetnaPozSapun;
                    SapunCeoTransform.rotation = pocetRot;
                    // Any foam left after the sponge drag counts as soaped and enables the shower.
                    if (drzacPene.childCount > 0)
                    {
                        nasapunjan = true;
                        Tus.SetActive(true);
                        animacije.UgasiSlushanje();
                        animacije.ZaustaviCekanje(1);
                        animacije.PKMIdle();

                    }

                    zvuci.ZaustaviJedanZvuk(33);
                    animacije.PustiIdle("Zavrsio Sapun");
                }
                else if (PoceoTus)
                {
                    PoceoTus = false;
                    TusCeoTransform.position = pocetnaPozTus;
                    vodaTus.SetActive(false);
                    zvuci.ZaustaviJedanZvuk(61);

                    // Releasing the shower with no foam left finishes washing. If foam remains,
                    // washing is paused instead.
                    if (drzacPene.childCount <= 0)
                    {
                        Tus.SetActive(false);
                        nasapunjan = false;
                        animacije.KadSeOkupa();
                        energije.Opran();
                    }
                    else
                    {
                        energije.StaoPranje();
                        animacije.PustiIdle("PrekinuoTus");
                    }
                }
				else if (pratiGlavom && !KontrolaEnergija.bolestanJe)
				{
					pratiGlavom = false;
					animacije.PustiIdle("PratioGlavom");
				}
                else if (rez3dKamera == rez3dKamera2)
                {
                    KlikNa3DObjekat(rez3dKamera);
                }
            }
            else
            {
                // HUD buttons fire only when released on the same button they were pressed on and
                // no sequence is running. The pressed look is always cleared.
                if (rez2dKamera == rez2dKamera2 && !pisaTrenutno && !kakiTrenutno)
                {
                    KlikNa2DObjekat(rez2dKamera);
                }
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }

        if (drziPristisnuto && !KontrolaEnergija.bolestanJe)
        {
            // While held, the head follows the pointer. The offset from the mouth, in HUD-camera
            // world units, is divided by -1.5 horizontally and 1.5 vertically. For example, 0.3 to
            // the right gives -0.2.
            Vector2 pozUsta = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 pozMisa = HudCamera.ScreenToWorldPoint(Input.mousePosition);
           
            Vector2 pozMisaXY = new Vector2(pozMisa.x, pozMisa.y);

            float xRazlika = pozMisaXY.x - pozUsta.x;
            float yRazlika = pozMisaXY.y - pozUsta.y;

			avatarAnim.SetFloat ("PozicijaGlaveVodoravno", xRazlika/-1.5f);
			avatarAnim.SetFloat ("PozicijaGlaveUspravno", yRazlika/1.5f);

        }
    }

    IEnumerator ProveriSwipePrazno()
    {
        // After 0.3 s, a swipe is handled as a room change. If the pointer is still held without a
        // swipe, head-follow mode starts. If it was already released, nothing happens here.
        yield return new WaitForSeconds(0.3f);
        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
			ZavrshiSwipePrazno();
        }
		else if (drziPristisnuto)
		{
			pratiGlavom = true;
			animacije.ZaustaviCekanje (0);
			avatarAnim.SetInteger ("BrojAnimacije", 71);
			Debug.Log ("Drzi Pritisnuto na Prazno");
		}

        Debug.Log("ProveriSwipePrazno");
    }

	void ZavrshiSwipePrazno ()
	{
		PoceoSwipePrazno = false;
		PozicijaMisKrajnja = Input.mousePosition;       
		if (IspitivanjeSvajpa()){
			// A horizontal move of more than a fifth of the screen width changes the room. For
			// example, on a 1080 px screen the threshold is 216, so going from x 800 to x 500
			// gives 300 and counts as a left swipe. Vertical swipes pass IspitivanjeSvajpa but
			// match neither branch here.
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina/5))
			{
				Debug.Log("Swipe Prazno LEVO");
                zvuci.PustiLoop(86);
				kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
			}
			else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina/5))
			{
				Debug.Log("Swipe Prazno DESNO");
                zvuci.PustiLoop(86);
                kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
			}
		}
	}

    IEnumerator ProveriSwipeStomaka()
    {
        // After 0.3 s, a swipe is ignored and a continued hold calls PoceoStomakGolicanje. A quick
        // tap is handled instead as a 3D click on release.
        yield return new WaitForSeconds(0.3f);
        PozicijaMisKrajnja = Input.mousePosition;      
		if (IspitivanjeSvajpa())
		{

		}
		else if (drziPristisnuto) 
		{
			PoceoStomakGolicanje();
		}
    }

	IEnumerator ProveriSwipeGlave()
	{
		// Uses a shorter 0.2 s wait. A horizontal swipe and a quick tap both play the head click,
		// while a hold calls the same method as the stomach hold.
		yield return new WaitForSeconds(0.2f);
		PozicijaMisKrajnja = Input.mousePosition;      
		if (IspitivanjeSvajpa())
		{
			
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina/5))
			{
				Debug.Log("Swipe SAMAR LEVO");
				animacije.KlikNaGlavu();
				
			}
			else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina/5))
			{
				Debug.Log("Swipe SAMAR DESNO");
				animacije.KlikNaGlavu();
			}
		}
		else if (!drziPristisnuto) 
		{
			animacije.KlikNaGlavu();
		}
		else if (drziPristisnuto) 
		{
			PoceoStomakGolicanje();
		}
	}

    void PoceoStomakGolicanje()
    {
    }

    void ZavrsiStomakGolicanje()
    {
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
		// Every 3D click is ignored while the animation block is set or while sick. Object names
		// are matched exactly.
		if (!KontrolaAnimacija.zabranaKlika && !KontrolaEnergija.bolestanJe)
        {
			
            if (imeObjekta == "StomakKol")
            {
				// A stomach press that is still held is left to the timed stomach check.
				if (!drziPristisnuto)
				{
					animacije.KlikNaStomak();	
				}               
            }
            else if (imeObjekta == "RukaLevaKol")
            {
                animacije.KlikNaLevuRuku();
            }
            else if (imeObjekta == "RukaDesnaKol")
            {
                animacije.KlikNaDesnuRuku();
            }
            else if (imeObjekta == "NogaDesnaKol")
            {
                if (!pisaTrenutno && !kakiTrenutno)
                {
                    animacije.KlikNaDesnuNogu();
                }
                else if (kakiTrenutno && !pisaTrenutno)
                {
                    // A leg click during Kaki plays the leg reaction and then, after 0.3 s, plays
                    // the Kaki animation again. During Pisanje, leg clicks do nothing.
                    StartCoroutine(DesnaNogaDokKaki());
                }
                
            }
            else if (imeObjekta == "NogaLevaKol")
            {
                if (!pisaTrenutno && !kakiTrenutno)
                {
                    animacije.KlikNaLevuNogu();
                }
                else if (kakiTrenutno && !pisaTrenutno)
                {
                    StartCoroutine(LevaNogaDokKaki());
                }
                
            }

            
            else if (imeObjekta == "Kapa_5_Propeler"){
                if (!pisaTrenutno && !kakiTrenutno)
                {
                    animacije.PropelerKapaAnimacija();
                }
            }
            else if (imeObjekta == "XMasSolja" && !pisaTrenutno && !kakiTrenutno)
            {
                zvuci.PustiLoop(87);
            }
            
        }
        
    }

    IEnumerator DesnaNogaDokKaki()
    {
        animacije.KlikNaDesnuNoguDokKaki();
        yield return new WaitForSeconds(0.3f);
        animacije.Kaki();
    }
    IEnumerator LevaNogaDokKaki()
    {
        animacije.KlikNaLevuNoguDokKaki();
        yield return new WaitForSeconds(0.3f);
        animacije.Kaki();
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta != "ScreenshotDugme")
        {
            // One sound plays for every button before dispatch: the screenshot button has its own
            // sound, and all other names, including unmatched ones, get the default.
            zvuci.PustiZvuk(0);
        }
        else{
            zvuci.PustiZvuk(58);
        }

        if (imeObjekta == "DnevnaSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
        }
        else if (imeObjekta == "KuhinjaSobaDugme"){
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "SpavacaSobaDugme"){
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
		else if (imeObjekta == "LevelDugme"){
            kontrolaProtokaKrozEkrane.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            Debug.Log("klik na hud: ScreenshotDugme ");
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
		else if (imeObjekta == "SettingsDugme"){
			kontrolaProtokaKrozEkrane.UpaliSettings();
		}
		else if (imeObjekta == "MiniGamesDugme"){
			kontrolaProtokaKrozEkrane.UpaliMiniGames();
		}
		else if (imeObjekta == "DressUpDugme")
		{
			// The static flag is set before switching screens, so the dress-up screen can read
			// where it was opened from.
			DressUpIzKupatilo = true;
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
		}       
        else if (imeObjekta == "DecorDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliDecorSobuKupatilo();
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
		else if (imeObjekta == "ZubiCol" && !pisaTrenutno && !kakiTrenutno && !nasapunjan)
		{
			kontrolaProtokaKrozEkrane.PranjeZubaSoba();
		}
		else if (imeObjekta == "NoAdsDugme"){
			if (kom != null){
				kom.KupiInApp("RemoveAds");
			}
		}
    }



		
	void TakeScreenshot ()
	{
		slikaj.Slikaj();
	}

	void PodesiNotifikacijeNovihStvariDressUp ()
	{
		// The count from PozicijePandePoSobama is shown in the badge's second child text. A count
		// of zero or less hides the badge.
		int kolikoImaNovihStvari = pozPandePoSobama.VratiNoveStvariDressUp();
		
		
		if (kolikoImaNovihStvari > 0){
			notifDresUp.SetActive(true);
			notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text = kolikoImaNovihStvari.ToString();
		}else{
			notifDresUp.SetActive(false);
		}
	}


	void PodesiNotifikacijeNovihStvariDecorKupatilo ()
	{
		int kolikoImaNovihStvari = pozPandePoSobama.VratiNoveStvariDecorKupatilo();
		
		
		if (kolikoImaNovihStvari > 0){
			notifDecor.SetActive(true);
			notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = kolikoImaNovihStvari.ToString();
		}else{
			notifDecor.SetActive(false);
		}
	}

	bool IspitivanjeSvajpa ()
	{
		// Returns true when either axis moved more than a fifth of the screen width in either
		// direction. For example, with Sirina 1000 the threshold is 200, and a vertical drag of
		// 250 px qualifies.
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina / 5))
		{
			return true;
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina / 5))
		{
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > (Sirina / 5))
		{
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -(Sirina / 5))
		{
			return true;
		}
		
		return false;
	}


	/// <summary>
	/// on 0 presses the named button and remembers it. Any other value releases the remembered
	/// button and ignores arg. A missing object or animator is skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}	
			}
		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}	
			}
		}
	}

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        Vector3 fwd = tach + Vector3.forward * 4.71f;

        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(fwd);
        // Returns the name of the first collider hit within 30 units, or an empty string; callers
        // dispatch on that name.
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

    private string RaycastFunct3DCamera(Vector3 tach)
    {
		Vector3 fwd = tach + Vector3.forward * 4.71f;
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(fwd);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

}
