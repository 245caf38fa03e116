using UnityEngine;
using System.Collections;

/// <summary>
/// Bedroom step of the tutorial: tapping the lamp switches the light off and starts a timed sleep
/// that refills energy, tapping it again switches the light back on and shows the name-your-pet
/// screen one second later.
/// </summary>
public class SpavacaSobaTut : MonoBehaviour 
{
	public KontrolaAnimacijaTut animacije;
    
	public Transform Panda3DModel; //referenca za panda 3d model
	public Transform Velicina3DModela; //referenca za velicinu odelenju da se sprece ljuljanje
    public Camera HudCamera; //referenca za HUD kameru da bi se pozvao raycast
    public Camera MainCamera; //referenca za Main camera u te spavace sobe da bi se pozvao raycast na 3d
    public KontrolaEnergijaTut energije;
	public KontrolaZvuka zvuci; //poziv da se pusti zvuk energije
    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	
    public GameObject AktivnoDugmeZaSobu; //objekat sa kog raycast detektuje lampu 3d
    public GameObject zvezdiceSpavanje; //referenca za zevceice pored glave koje se ukljcue pri spavanju
    public GameObject[] UgasitiSenkeKadaSpava; //senke koje se gase kada panda ide da spava

    private string rez2dKamera;
    private string rez3dKamera;

    /// <summary>
    /// True from the start of Zaspi until the pet wakes 8.1 seconds in; while set, lamp taps and 3D
    /// taps are ignored.
    /// </summary>
    private bool OnemoguciKlik; //varijable koja sprecava klik dok spava
    /// <summary>
    /// Chooses which branch KlikNaLampu takes; it is reset on every enable, so the room always
    /// opens lit.
    /// </summary>
    private bool UgasenoSvetlo; //da li ja svetlo ugaseno

    private float Sirina;

    public GameObject[] bubbles;
    public GameObject upaliNameYourPat;
    
    private string pom = string.Empty; //ime dugmeta koje je pritisnuto

    

    /// <summary>
    /// Fixed position, scale and zero rotation for this room, reapplied on each enable so values
    /// left by another room do not carry over.
    /// </summary>
    private void PodesiVelicinuPande()
    {
        //kada se aktivira scena ovde se pozicionira panda 3d model i razmeri se odelenu u kojem je panda da se sprece deformacije
        Panda3DModel.position = PozicijePandePoSobama.PozSpavacaSobaVel5;
		Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel5;
		Velicina3DModela.eulerAngles = Vector3.zero;
    }
	
    private void OnEnable()
    {
		OnemoguciKlik = false;
		UgasenoSvetlo = false;
		
		PodesiVelicinuPande();
        AktivnoDugmeZaSobu.SetActive(true);
    }

    private void OnDisable()
    {
        // Restores full ambient light and stops both coroutines so that leaving the room mid-sleep
        // does not leave the scene gray or let the sleep timeline run on.
        RenderSettings.ambientLight = Color.white;
        // StopCoroutine by name only stops coroutines started by name, which is why every
        // StartCoroutine here passes a string.
        StopCoroutine("Zaspi");
        StopCoroutine("ZaspiSam");
		
		if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy) //paziti dali je dugme aktivno i kako gi sve resugje
        {										  
            AktivnoDugmeZaSobu.SetActive(false);
        }
    }

    private void Awake()
    {
	}

    private void Start()
    {
        Sirina = Screen.width;
    }

	private void Update()
	{
        if (Input.GetKeyUp(KeyCode.Escape)) //ovo mu je kao back dugme, ako je prikazan ChartBoost sklanja ga, ako ne preskace tutorijal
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
                Debug.Log("ugasi igricu iz Kuhinje");
                kontrolaProtokaKrozEkrane.PreskociTutorijal();
            }
        }
        if (Input.GetMouseButtonDown(0)) //tacka koja je pritisnuta, detektuje na sta je dodirnuo u 2d i na sta je dodirnuo u 3d
		{
            // Any new touch cancels ZaspiSam.
            StopCoroutine("ZaspiSam");
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            // An empty 2D hit means the touch goes to the 3D scene; the release branch then checks
            // the 3D result instead.
            if (rez2dKamera == string.Empty)
            {

            }
            else
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }

		}
		else if (Input.GetMouseButtonUp(0)) //kada se podigne s prsta onda se ispituje da li je kliknuo na rez2dKamera i da li je iznad i shodno tome poziva funkcije komunikacije
		{
			string rez2dKameraPosle = RaycastFunct2DCamera(Input.mousePosition);//rez2dKameraPosle sluzi da se proveri da je prst podignut na istom objektu na koji je pritisnut
                                                                          //ako je kliknuo usao na 2d onda mu se izvrsava kod iza if-a
            string rez3dKameraPosle = RaycastFunct3DCamera(Input.mousePosition);

            // A click counts only if the finger is lifted over the same object it pressed, so
            // dragging off a button cancels it.
            if (rez2dKamera == string.Empty && OnemoguciKlik == false)
            {
                if (rez3dKamera == rez3dKameraPosle)
                    KlikNa3DObjekat(rez3dKameraPosle);
            }
            else
            {
                if (rez2dKamera == rez2dKameraPosle)
                {
                    KlikNa2DObjekat(rez2dKameraPosle);
                }
                // Always releases the pressed look, even when the finger was lifted somewhere
                // else.
                AnimacijaDugmeta(rez2dKamera, 1);
			}


		}

	}

    private void KlikNa3DObjekat(string imeObjekta)
    {

    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "LampaCol" && OnemoguciKlik == false)// ako je kliknuo na lampu i klik nije onemogucen dok panda spava
        {
            zvuci.PustiZvuk(62); //da se pusti zvuk
            // The sound plays before this check, so a blocked tap is still heard.
            if (KontrolaAnimacija.zabranaKlika == false) //da ne mogu da bombarduju
            {
                Debug.Log("Kliknuo na lampu");
                KlikNaLampu();
            }
        }
        else if (imeObjekta == "SkipDugme")
        {
            zvuci.PustiZvuk(62); //da se pusti zvuk
            kontrolaProtokaKrozEkrane.PreskociTutorijal();
        }
    }

    void KlikNaLampu()
    {
        // Waking up early stops Zaspi at once; ambient light and the flag are set twice, which is
        // harmless.
        if (UgasenoSvetlo)
        {
			animacije.PustiIdle("sadsa");
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;
			StopCoroutine("Zaspi");
			zvezdiceSpavanje.SetActive(false);
			for(int i = 0; i < UgasitiSenkeKadaSpava.Length; i++)
			{
				UgasitiSenkeKadaSpava[i].SetActive(true);
			}
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;
            bubbles[0].SetActive(false);
            bubbles[1].SetActive(false);

            StartCoroutine("NameYourPet");
        }
        else
        {
			StartCoroutine("Zaspi");
            bubbles[0].SetActive(false);
            bubbles[1].SetActive(false);
        }
    }

    IEnumerator NameYourPet() {
        yield return new WaitForSeconds(1f);
        upaliNameYourPat.SetActive(true);
    }

    /// <summary>
    /// Timeline: light off and input locked, sleep loop and energy refill after 3.1 s, waking and
    /// lamp unlocked at 8.1 s, idle at 10.2 s.
    /// </summary>
    IEnumerator Zaspi() //ovde se pusti animacija spvanja, stavi pandu da bude u tacki, zovne odgovarajucu zvezdicu da se pojavi i upali zvuk energije
	{                                //takodje energiju da bi napunio
        RenderSettings.ambientLight = Color.gray;
        zvezdiceSpavanje.SetActive(true);
        for (int i = 0; i < UgasitiSenkeKadaSpava.Length; i++)
        {
            UgasitiSenkeKadaSpava[i].SetActive(false);
        }
        UgasenoSvetlo = true;
		OnemoguciKlik = true;
		
		animacije.PripremaSpavanja();
		
		yield return new WaitForSeconds(3.1f);
		zvuci.PustiLoop(35); //pusti zvuk za tu akciju;
		animacije.SpavaLoop(); //panda spava
		energije.SpavaTut();
		
		yield return new WaitForSeconds(5f); //posle 5 sec
		animacije.NaspavaoSe();// panda se naspavala
        bubbles[0].SetActive(false);
        bubbles[1].SetActive(true);
        // From here the lamp may be tapped again, which runs the wake branch of KlikNaLampu.
        OnemoguciKlik = false; //omoguci da se klikne na lampu
		yield return new WaitForSeconds(2.1f); //posle 2.1 sec
		animacije.PustiIdle("sadsa"); //pusti animaciju idle dapovrati pandu
    }

    /// <summary>
    /// on 0 remembers the pressed object in pom and sets its pressed state; any other value clears
    /// the state on the remembered object, not on arg.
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
    /// Returns the name of the first collider hit within 30 units of the HUD camera, or an empty
    /// string if nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Only x and y of the screen point matter here, so the added forward offset has no effect
        // on the ray.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
       
        if (Physics.Raycast(ray, out hit, 30.0f))
		{
            return hit.transform.name;
        }
        return string.Empty;
    }

    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
