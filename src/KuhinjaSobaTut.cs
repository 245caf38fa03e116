/*
 * Runs the tutorial kitchen. A press on a HUD object whose name contains Hrana starts a drag in
 * which the food follows the cursor and the panda's head tracks it. On release the food is eaten
 * if it is within 0.85 units of pozicijaUsta, otherwise it goes back to its pickup point. Other
 * presses count as clicks only when press and release hit the same name. Escape closes a flagged
 * Chartboost ad or skips the tutorial.
 */
using UnityEngine;
using System;
public class KuhinjaSobaTut : MonoBehaviour {

	string rez2dKamera;
	string rez3dKamera;

    public KontrolaAnimacijaTut animacije;

    public Transform Velicina3DModela;
    public Camera HudCamera;

    public Camera MainCamera;

    public GameObject efekatHrana;
    public KontrolaEnergijaTut energije;

    public KontrolaZvuka zvuci;

    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

    public GameObject AktivnoDugmeZaSobu;

    public GameObject buubleKuhinja;

    float Sirina;

    /// <summary>
    /// poceoHrana is true from a press on food until release, and while it is set Update moves
    /// hranaJedna every frame.
    /// </summary>
    bool poceoHrana = false;

    Vector3 pocetnaPozHrana;

    float razdaljinaOdUsta;
    Transform hranaJedna;

    public Transform pozicijaUsta;
    public Animator avatarAnim;

    bool neceDaJede = false;
	
	bool prekoGranice = false;
	
	float brzinaKretanja;
	float granica = 1f;
    /// <summary>
    /// The pressed object's name is kept so the release animation targets the same button even if
    /// the pointer moved away.
    /// </summary>
    string pom = string.Empty;
	
	void OnEnable()
	{
        RenderSettings.ambientLight = Color.white;

        AktivnoDugmeZaSobu.SetActive(true);

        Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4; 


    }

    void OnDisable()
    {
        // If the object is disabled mid-drag, the food is returned so it is not left at the
        // cursor.
        Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel1;

        if (poceoHrana)
        {
            poceoHrana = false;
            hranaJedna.position = pocetnaPozHrana;
        }
        StopCoroutine("ZvukNaHranu");
        StopCoroutine("IspitajDaLiJeKlik");

        if (AktivnoDugmeZaSobu != null)
        {
            if (AktivnoDugmeZaSobu.activeInHierarchy)
            {
                AktivnoDugmeZaSobu.SetActive(false);
            }
        }
    }

	// Use this for initialization
	void Start () {
        
        Sirina = Screen.width;

	}
  
	
	// Update is called once per frame

	void Update()
	{
        ////Skloni chartboost i preskoci tutorijal
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // A flagged Chartboost ad takes priority, and the tutorial is skipped only when no
            // dialog is active.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                if (!KontrolaDijaloga.aktivanDijalog)
                {
					kontrolaProtokaKrozEkrane.PreskociTutorijal();
                }
            }
        }
        
		
		if (Input.GetMouseButtonDown(0))
		{
			// The 2D result is kept in rez2dKamera so the release can compare it with what is
			// under the pointer then.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
            
			if (rez2dKamera == string.Empty && !KontrolaEnergija.bolestanJe)
			{
			}
            else if (rez2dKamera.Contains("Hrana"))
            {
                buubleKuhinja.SetActive(false);
                hranaJedna = GameObject.Find(rez2dKamera).transform;
                pocetnaPozHrana = hranaJedna.position;
                poceoHrana = true;
                PoceoJeHranu();
            }
              
           
		}
        if (poceoHrana)
        {
            // The food sits 10 units in front of HudCamera, while mouth distance and head offsets
            // use x and y only.
            hranaJedna.position = (HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)));

            Vector2 pozUsta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector3 pomHranaPoz = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 pozHrana = new Vector2(pomHranaPoz.x, pomHranaPoz.y);
            float xRazlika = pozHrana.x - pozUsta.x;
            float yRazlika = pozHrana.y - pozUsta.y;

            razdaljinaOdUsta = Vector2.Distance(pozUsta, pozHrana);

            // The horizontal offset is negated. For example, food 0.75 right of and 0.3 above the
            // mouth gives -0.5 and 0.2.
            avatarAnim.SetFloat("PozicijaGlaveVodoravno", (xRazlika / -1.5f));
            avatarAnim.SetFloat("PozicijaGlaveUspravno", (yRazlika / 1.5f));
        }
		
		if(Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			
			// Releasing a drag ends the food handling, and no click is processed for that release.
			if (poceoHrana)
			{
                ZavrshioJeHranu();
                poceoHrana = false;
			}
			else if (rez2dKamera == string.Empty && !KontrolaEnergija.bolestanJe)
			{
			
			}
			else if(rez2dKamera == rez2dKamera2)
			{
				KlikNa2DObjekat(rez2dKamera);
			}

            // The release always clears the press animation on the object remembered in pom.
            AnimacijaDugmeta(rez2dKamera, 1);
		}
       
	}

    void PoceoJeHranu()
    {
        animacije.ZaustaviCekanja();
        avatarAnim.SetInteger("BrojAnimacije", 37);

        Debug.Log("PoceoJeHranu " + GameObject.Find(rez2dKamera).gameObject.name);
        hranaJedna = GameObject.Find(rez2dKamera).transform;
        pocetnaPozHrana = hranaJedna.position;
    }

    void ZavrshioJeHranu()
    {
        Debug.Log("razdaljina je: " + razdaljinaOdUsta);

            // Dropping the food 0.5 away eats it, while 1.2 away returns it to pocetnaPozHrana and
            // replays the hungry idle.
            if (razdaljinaOdUsta < 0.85f)
            {

                if (hranaJedna.name.Contains("Hrana"))
                {

                    animacije.JedeKrace();

                    Debug.Log("PojeoJeHranu generishi drugu ako ima");
                    // Eaten food is deactivated rather than destroyed, then the eating sound plays
                    // and energije is credited.
                    hranaJedna.gameObject.SetActive(false);
                    zvuci.PustiZvuk(9);
                    energije.PojeoHranuTut();

                }
            }
            else
            {
                animacije.PustiIdle("GladanPanda");
                hranaJedna.position = pocetnaPozHrana;
                Debug.Log("NijePojeoHranu");

            }

        neceDaJede = false;
		
    }

	void KlikNa3DObjekat(string imeObjekta)
	{
		Debug.Log("Kuhinja Soba klika na : " + imeObjekta);
		
	}
		
	void KlikNa2DObjekat(string imeObjekta)
	{
		// Every click plays sound 62, even for names that match neither branch.
		zvuci.PustiZvuk(62);
		
		if (imeObjekta == "KupatiloSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		}
		else if( imeObjekta == "SkipDugme")
		{
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		}
		
	}

    void AnimacijaDugmeta(string arg, int on)
    {
        // on equal to 0 marks a press and stores the name; any other value releases the button
        // stored by the last press.
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }

        }
        else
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

    #region RayCastStvariRAzno

    /// <summary>
    /// Casts up to 30 units from HudCamera and returns the hit transform's name, or an empty string
    /// on a miss.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.GetComponent<Camera>().ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray, out hit,30.0f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// This is the same test through MainCamera, so it reports objects in the 3D scene.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = MainCamera.GetComponent<Camera>().ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray, out hit,30.0f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

    #endregion

}
