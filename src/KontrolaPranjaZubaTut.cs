/*
 * Runs the tutorial tooth-brushing step. After a press on the object named Cetkica, Update moves
 * the brush with the cursor, tilts it, spawns foam where the tip's forward ray hits a collider
 * named with UstaKol, and feeds the tip-to-mouth offset to two animators. Release puts brush, foam
 * and food pieces back, then asks DaLiJeZavrsioPranjeZuba whether every komadiciHrane object is
 * inactive. On success it shows the close button and effect, credits energije and starts
 * PustiIdlePranjeZuba; otherwise the repeating reminder sound is rescheduled.
 */
using UnityEngine;
using System.Collections;

public class KontrolaPranjaZubaTut : MonoBehaviour {


    public Camera HudCamera;

    public KontrolaEnergijaTut energije;

    public Animator avatarPanda;

    public KontrolaZvuka kojiZvuk;

   public GameObject penaPasta;
   public GameObject efekatZubi;

   public Animator avatarKomadiciDole;
   public GameObject[] komadiciHrane;

    string rez2dKamera;

    #region Cetkica
    /*-------------------------------------CETKICA---*/
    private bool UzeoCetkicu = false;
    public Transform CetkicaCelaTransform;
    public Transform drzacPene;
    public Transform pozicijaUsta;
    public Transform vrhCetkice;
    Vector3 pocetnaPozCetkica;
    Quaternion pocetRot;

    public Transform komadiciHraneDole;
    public Transform komadiciHraneGore;
    Vector3 pocetnaPozKomDole;
    Vector3 pocetnaPozKomGore;

    float scaleSredine;
    float pomVrednost;
    /*-------------------------------------CETKICA---*/
    #endregion

   public GameObject closeDugme;
    /// <summary>
    /// Speed threshold for brzinaKretanja: crossing it upward starts loop sound 30 once, and the
    /// sound can only be triggered again after speed drops back below it.
    /// </summary>
    float granica = 0.5f;

    /// <summary>
    /// brojac counts frames in which the tip ray hits a mouth collider, and every fifth such frame
    /// makes one foam; brojacPena counts foams. For example, hits on frames 5, 10, 15 and 20 make
    /// foams 1 to 4, and foams 2 and 4 get their capsule collider enabled.
    /// </summary>
    int brojac = 0;
    int brojacPena = 0;

     private RaycastHit hit;

    private float brzinaKretanja;
    private bool prekoGranice = false;

    public GameObject RukaTut;
        public GameObject RukaTut2;

    /// <summary>
    /// Food piece positions are cached once per scene start, so every release returns them to these
    /// original spots, even after the object is disabled and enabled again.
    /// </summary>
    private void Start () {	
        pocetnaPozKomDole = komadiciHraneDole.position;
        pocetnaPozKomGore = komadiciHraneGore.position;



	}

    private void OnEnable()
    {
        closeDugme.SetActive(false);
        avatarPanda.SetBool("PoceoPranje", false);

        avatarPanda.SetBool("OpraoZube", false);

        // The reminder first plays after 4.2 seconds and then every 6.3 seconds until the brush is
        // grabbed.
        InvokeRepeating("ZvukKadNijeOpraoZube", 4.2f, 6.3f);

        // The brush pose is captured on each enable, and both OnDisable and a mouse release return
        // the brush to it.
        pocetnaPozCetkica = CetkicaCelaTransform.position;
        pocetRot = CetkicaCelaTransform.rotation;

        avatarKomadiciDole.SetFloat("komadiciHranaVodo", (0));
        avatarKomadiciDole.SetFloat("komadiciHranaUspra", 2);
    }

    private void OnDisable()
    {
        CancelInvoke("ZvukKadNijeOpraoZube");
        // Clearing the foam and dropping the brush here means a later enable starts with an empty
        // drzacPene and no brush in hand.
        UnistiPenu();
        UzeoCetkicu = false;
        CetkicaCelaTransform.position = pocetnaPozCetkica;
        CetkicaCelaTransform.rotation = pocetRot;
    }


    void Update()
    {

        ////Uzimanje cetke u ruku kad je uzeo cetkicu

        if (UzeoCetkicu)
        {
            Vector3 pomPoz = CetkicaCelaTransform.position;

            // The cursor is projected 17 units in front of HudCamera, and then z is pinned to -8
            // so the brush stays in one fixed plane.
            Vector3 posZadnja = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, (19 - 2)));

            float pomX = posZadnja.x;
            float pomY = posZadnja.y;

            CetkicaCelaTransform.position = (new Vector3(pomX, pomY, -8));
		
			// Speed is scaled distance per second. For example, moving 0.3 units in a 0.02 second
			// frame gives 0.05 * 0.3 / 0.02 = 0.75, which is above granica 0.5.
			brzinaKretanja = 0.05f * Vector3.Distance(CetkicaCelaTransform.position,pomPoz) / Time.deltaTime;

            // This is a hysteresis pair: the sound starts only on the transition above granica,
            // not on every fast frame.
            if (!prekoGranice)
            {
                if (brzinaKretanja > granica)
                {
                    prekoGranice = true;
					kojiZvuk.PustiLoop(30);
                }
            }
            else
            {
                if (brzinaKretanja < granica)
                {
                    prekoGranice = false;
                }
            }

            Quaternion rotacijaCetke;

            // The target tilt depends on which localPosition.y band the brush is in, and in the
            // first band x below 101 picks a different yaw. Lerp with deltaTime * 10 eases toward
            // the target instead of snapping.
            if (CetkicaCelaTransform.localPosition.y > 0.18f && CetkicaCelaTransform.localPosition.y < 0.22f)
            {
                if (CetkicaCelaTransform.position.x < 101)
                {
                    rotacijaCetke = Quaternion.Euler(380, 20, 90);
                }
                else {
                    rotacijaCetke = Quaternion.Euler(380, 0, 90);
                }
            }
            else if (CetkicaCelaTransform.localPosition.y > 0.23f && CetkicaCelaTransform.localPosition.y < 0.26f)
            {
                rotacijaCetke = Quaternion.Euler(330, 8, 88);
            }
            else {
                rotacijaCetke = Quaternion.Euler(355, 8, 88);
            }
            CetkicaCelaTransform.rotation = Quaternion.Lerp(CetkicaCelaTransform.rotation, rotacijaCetke, Time.deltaTime * 10);
           // Only colliders straight ahead of the tip along world +Z, with names containing
           // UstaKol, produce foam.
           if (Physics.Raycast(vrhCetkice.position, Vector3.forward, out hit))
            {
                if (hit.collider.name.Contains("UstaKol"))
                {
                    brojac++;

                    if (brojac % 5 == 0)
                    {
                        brojacPena++;
                        // Foam is parented under drzacPene so that UnistiPenu can find and destroy
                        // all of it.
                        var pena = Instantiate(penaPasta, new Vector3(vrhCetkice.position.x, vrhCetkice.position.y, vrhCetkice.position.z), rotacijaCetke) as GameObject;
                        pena.transform.parent = drzacPene;

                        if (brojacPena % 2 == 0)
                        {
                            pena.GetComponent<CapsuleCollider>().enabled = true;
                        }

                        // Each mouth zone sets foam depth relative to drzacPene, and the two lower
                        // side zones also lift it 0.1. Names not listed keep the spawn position.
                        switch (hit.collider.gameObject.name)
                        {

                            case "UstaKolDoleDesno":
                                pena.transform.position = new Vector3(pena.transform.position.x, pena.transform.position.y + 0.1f, drzacPene.transform.position.z + 0.7f);

                                break;

                            case "UstaKolDoleLevo":
                                pena.transform.position = new Vector3(pena.transform.position.x, pena.transform.position.y + 0.1f, drzacPene.transform.position.z + 0.7f);

                                break;

                            case "UstaKolDoleSredina":
                                pena.transform.position = new Vector3(pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z + 0.1f);

                                break;

                            case "UstaKolGoreLevo":
                                pena.transform.position = new Vector3(pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z + 0.3f);

                                break;

                            case "UstaKolGoreDesno":
                                pena.transform.position = new Vector3(pena.transform.position.x, pena.transform.

                        position.y, drzacPene.transform.position.z + 0.3f);

                                break;

                            case "UstaKolGoreSredina":
                                pena.transform.position = new Vector3(pena.transform.position.x, pena.transform.

                        position.y, drzacPene.transform.position.z);

                                break;


                            default:
                                break;

                        }



                        // A uniform random scale between 0.02 and 0.03 varies the foam size.
                        float val = Random.Range(0.02f, 0.03f);
                        pena.transform.localScale = new Vector3(val, val, val);
                    }
                }
            }
            
            // The offset uses x and y only. For example, a tip 0.3 right of and 0.6 above the
            // mouth gives 0.2 for both animator values after dividing by 1.5 and 3.
            Vector2 pozUsta = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);        
            Vector2 pozVrha = new Vector2(vrhCetkice.position.x,vrhCetkice.position.y);
            
            float xRazlika = pozVrha.x - pozUsta.x;
            float yRazlika = pozVrha.y - pozUsta.y;
            
			
			// These flags are set on every frame the brush is held, which keeps the brushing state
			// even if something else changed it.
			avatarPanda.SetBool("OpraoZube", false);
			avatarPanda.SetBool("PoceoPranje", true);
			
            avatarPanda.SetFloat("PomeranjeUstaVodoravno", (xRazlika / 1.5f));
			avatarPanda.SetFloat("PomeranjeUstaUspravno", (yRazlika / 3.0f));

            avatarKomadiciDole.SetFloat("komadiciHranaVodo", (xRazlika / 1.5f));
            avatarKomadiciDole.SetFloat("komadiciHranaUspra", (yRazlika / 3.0f));
            
            



        }

        if (Input.GetMouseButtonDown(0))
        {
            efekatZubi.SetActive(false);

            // Any press hides the effect, but only a HudCamera hit on an object named exactly
            // Cetkica picks up the brush.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == "Cetkica")
            {
				// The string form stops the run started with the same string on a successful
				// release, so an earlier idle reset cannot fire mid-brushing.
				StopCoroutine("PustiIdlePranjeZuba");
				CancelInvoke("ZvukKadNijeOpraoZube");
				UzeoCetkicu = true;
				RukaTut.SetActive(false);

                avatarPanda.SetBool("OpraoZube", false);
                avatarPanda.SetBool("PoceoPranje", true);
                kojiZvuk.PustiZvuk(54);

                //Vracanje komadica nazad kad podje da pere zube
                komadiciHraneDole.position = new Vector3(pocetnaPozKomDole.x, pocetnaPozKomDole.y, pocetnaPozKomDole.z);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {



            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);

            if (UzeoCetkicu)
            {
                // Every release resets the brush, foam, food pieces and food animator to rest
                // values, whether or not brushing is finished.
                UnistiPenu();
                UzeoCetkicu = false;
                CetkicaCelaTransform.position = pocetnaPozCetkica;
                CetkicaCelaTransform.rotation = pocetRot;
                komadiciHraneDole.position = pocetnaPozKomDole;
                komadiciHraneGore.position = pocetnaPozKomGore;

                avatarKomadiciDole.SetFloat("komadiciHranaVodo", 0);
                avatarKomadiciDole.SetFloat("komadiciHranaUspra", 2);

                if (DaLiJeZavrsioPranjeZuba())
                {
                    closeDugme.SetActive(true);
                    

                    avatarPanda.SetBool("PoceoPranje", false);
                    avatarPanda.SetBool("OpraoZube", true);

                    efekatZubi.SetActive(true);

                    energije.OpraniZubi();

                    StartCoroutine("PustiIdlePranjeZuba");
                    kojiZvuk.PustiZvuk(26);
                    RukaTut2.SetActive(true);
                }
                else
                {
                    avatarPanda.SetBool("OpraoZube", false);
                    avatarPanda.SetBool("PoceoPranje", false);

                    efekatZubi.SetActive(false);
                    Debug.Log("NIJe");
                    // Cancelling first keeps exactly one reminder schedule alive.
                    CancelInvoke("ZvukKadNijeOpraoZube");
                    InvokeRepeating("ZvukKadNijeOpraoZube", 4.2f, 6.3f);
                   
                }
            }
        }
    }

    void ZvukKadNijeOpraoZube()
    {
        // The reminder plays sound 26 once brushing is done and sound 83 before that.
        if (DaLiJeZavrsioPranjeZuba())
        {
            kojiZvuk.PustiZvuk(26);
        }
        else
        {
            kojiZvuk.PustiZvuk(83);
        }
    }

	 IEnumerator PustiIdlePranjeZuba()
	{
		// After 2.04 seconds the panda returns to neither brushing nor finished, and the reminder
		// schedule restarts.
		yield return new WaitForSeconds(2.04f);
		avatarPanda.SetBool("OpraoZube", false);
        avatarPanda.SetBool("PoceoPranje", false);
		CancelInvoke("ZvukKadNijeOpraoZube");
        InvokeRepeating("ZvukKadNijeOpraoZube", 4.2f, 6.3f);
	}

    /// <summary>
    /// The loop returns false at the first active piece. An empty array also returns false because
    /// vrati stays false.
    /// </summary>
    bool DaLiJeZavrsioPranjeZuba()
    {
        bool vrati = false;

        for (int i = 0; i < komadiciHrane.Length; i++)
        {
            if (komadiciHrane[i].activeInHierarchy == false)
            {
                vrati = true;
            }
            else
            {
                return false;
            }
        }

        if (vrati)
        {
            return true;
        }

        return vrati;
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so childCount stays constant during the loop
    /// and each child is visited once.
    /// </summary>
    void UnistiPenu()
    {
        if (drzacPene.childCount > 0)
        {
            for (int i = 0; i < drzacPene.childCount; i++)
            {
                Destroy(drzacPene.GetChild(i).gameObject);
            }
        }
    }

    #region RayCastStvariRAzno

    /// <summary>
    /// Casts up to 30 units from HudCamera through the screen point and returns the hit transform's
    /// name, or an empty string on a miss.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = HudCamera.GetComponent<Camera>().ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

    #endregion




}
