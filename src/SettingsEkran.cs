/*
 * Runs a settings screen. Each time it is enabled it loads the music, widget and notification
 * choices from PlayerPrefs into static flags, shows the matching check marks and the flag and name
 * of the stored language, and asks a "GooglePlay" object for its sign-in state. Update turns mouse
 * input into raycasts through the HUD camera: a press animates the button under the pointer and
 * records where a drag starts, holding moves the slider vertically, and a release counts as a
 * click only on the same object within 0.2 seconds. Clicks toggle and save settings or send
 * messages by name to "Komunikacija" or "GooglePlay". The public methods ProverioGoogle and
 * ImaSaveove take in the sign-in answer and whether cloud saves exist.
 */
using UnityEngine;
using System;

public class SettingsEkran : MonoBehaviour
{
	public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public Camera HudCamera;
	string rez2dKamera;
	
	/// <summary>
	/// Static, so the value outlives this instance; OnEnable reloads it from PlayerPrefs each time
	/// the screen opens.
	/// </summary>
	public static bool muzika = true;
	public static bool widget = true;
	public GameObject checkMuzika,checkWidget,checkNotif;
	
	public GameObject[] zastaveDrzava;
	public TextMesh imeJezika;

	public Transform sliderHolder;
	Vector3 pocetnaSlider;
	float granicaDole,granicaGore;
	Vector3 pocetnaMis;
	float vremeKlika;
	
	public GameObject SignInDugme,SignOutDugme,loadDugme,loadDugmeIco;
	bool prijavljen=false;

	/// <summary>
	/// These are the keys compared with the stored "jezik" string, and an index here lines up with
	/// Imena and zastaveDrzava. Both loops in SrediJezik run to zastaveDrzava.Length, so that array
	/// must not be longer than these 20 entries.
	/// </summary>
	string[] ImenaLok = new string[] {"Engleski",
"Francuski",
"Spanski",
"Ruski",
"Portugalski",
"Nemacki",
"Arapski",
"Holandski",
"Turski",
"Danski",
"Italijanski",
"Vijetnamski",
"Malezijski",
"Indonezanski",
"Tajlandski",
"Poljski",
"Srpski",
"Hrvatski",
"Kineski",
"Norveski"};
	string[] Imena = new string[]{"English",
"FRANÇAIS",
"ESPAÑOL",
"PУССКИЙ",
"PORTUGUÊS",
"DEUTSCH",
"العربية",
"NEDERLANDS",
"TÜRK",
"DANSKE",
"ITALIANO",
"VIỆT",
"MELAYU",
"INDONESIA",
"ภาษาไทย",
"POLISH",
"SRPSKI",
"HRVATSKI",
"CHINA",
"NORWEGIAN"};
	
	void Start () {

	}
	
    public void OsveziPosleLoad()
    {
        SrediChecks();
        SrediJezik();
    }

	void OnEnable () {

        ProveriGoogle();

        // A missing key defaults to 1, so music starts on. Any other stored value means off, and
        // ToggleSound writes 2 for off.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
            muzika = true;
        else
            muzika = false;
        
        // Here the default is 2, so the widget stays off until the player turns it on.
        if (PlayerPrefs.GetInt("WidgetOn", 2) == 1)
            widget = true;
        else
            widget = false;
        
        if (PlayerPrefs.GetInt("NotificationOn", 1) == 1)
            Komunikacija.notifDozvojene = true;
        else {
			// Turning notifications off also clears old scheduled ones, but only when the
			// communication object exists.
			if (GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("ObrishiStareNotifikacije", "sss");
            Komunikacija.notifDozvojene = false;
		}

        for (int i = 0; i < zastaveDrzava.Length; i++) {
            if (JezikEkran.brojJezika == i)
                zastaveDrzava[i].SetActive(true);
            else
                zastaveDrzava[i].SetActive(false);
        }
        imeJezika.text = Imena[JezikEkran.brojJezika];

        // SrediJezik runs after the index-based flag setup above, so the stored language string
        // decides what is finally shown.
        SrediChecks();
        SrediJezik();
	}

    private void SrediJezik()
    {
        string loc = PlayerPrefs.GetString("jezik", "Engleski");

        // If the stored name matches no entry, brojLok stays -1. Every flag is then hidden and the
        // label keeps its earlier text.
        int brojLok = -1;

        for (int i = 0; i < zastaveDrzava.Length; i++) {
            if (ImenaLok[i] == loc)
                brojLok = i;
        }

        for (int i = 0; i < zastaveDrzava.Length; i++) {

            if (i == brojLok) {
                zastaveDrzava[i].SetActive(true);
                imeJezika.text = Imena[i];
            }
            else
                zastaveDrzava[i].SetActive(false);
        }
    }

	private void SrediChecks(){
		if (muzika)
			checkMuzika.SetActive(true);
		else
			checkMuzika.SetActive(false);
		
		if (widget)
			checkWidget.SetActive(true);
		else
			checkWidget.SetActive(false);
		
		if (Komunikacija.notifDozvojene)
			checkNotif.SetActive(true);
		else
			checkNotif.SetActive(false);
	}
	
	private void ToggleSound(){
		if (muzika){
			muzika = false;
			PlayerPrefs.SetInt("MuzikaOn",2);
			// AudioListener.volume mutes all game audio at once, not just the music.
			AudioListener.volume = 0;
		}
		else{
			muzika = true;
			PlayerPrefs.SetInt("MuzikaOn",1);
			AudioListener.volume = 1;
		}
		
		SrediChecks();
	}
	
	private void ToggleWidget(){
		if (widget) {
			widget = false;
			PlayerPrefs.SetInt ("WidgetOn", 2);
			if (GameObject.Find ("Komunikacija") != null)
				GameObject.Find ("Komunikacija").SendMessage ("PodesiChatHead", "UgasiHead");
			
		} else {
			widget = true;
			PlayerPrefs.SetInt ("WidgetOn", 1);
			if (GameObject.Find ("Komunikacija") != null)
				GameObject.Find ("Komunikacija").SendMessage ("PodesiChatHead", "UpaliHead");
		}
		
		SrediChecks();
	}
	
	private void ToggleNotif(){
		if (Komunikacija.notifDozvojene){
			Komunikacija.notifDozvojene = false;
			PlayerPrefs.SetInt("NotificationOn",2);
		}
		else{
			Komunikacija.notifDozvojene = true;
			PlayerPrefs.SetInt("NotificationOn",1);
		}

		SrediChecks();
	}
	
	void Update () {

        // Escape first closes the Chartboost overlay if one is up; only otherwise does it go back
        // to the previous room.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Komunikacija.Chartboost) {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            } else {
                kontrolaProtoka.UpaliPrethodnuSobu();
            }
        }

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			
			// The slider's start position and the pointer's world position are saved so that the
			// drag moves by an offset instead of jumping to the pointer.
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
		}
		else if (Input.GetMouseButton (0)) {
			float razlika = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
			// Example: the slider starts at y 1.0 and the pointer rises by 0.5, so the slider
			// moves to 1.5 unless that is beyond the limits.
			float novaPoz = Mathf.Clamp(pocetnaSlider.y + razlika,granicaDole,granicaGore);
			sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x,novaPoz,sliderHolder.localPosition.z);
		}
		else if (Input.GetMouseButtonUp (0)) {
			string opet = RaycastFunct2DCamera(Input.mousePosition);
			// A press at 1.00 s and a release at 1.15 s on the same object is a click. A release
			// at 1.25 s only drags. An empty hit never clicks.
			if (rez2dKamera != String.Empty && rez2dKamera == opet && (Time.time-vremeKlika) < .2f)
				KlikNa2DObjekat(opet);

			// The release animation uses the name saved on press, so the pressed button is reset
			// even if the pointer moved away.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "xSettingsDugme") {
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliPrethodnuSobu();
		} else if (imeObjekta == "ZvuciDugme") {
			kojiZvuk.PustiZvuk(0);
			ToggleSound();
		} else if (imeObjekta == "WidgetDugme") {
			kojiZvuk.PustiZvuk(0);
			ToggleWidget();
		} else if (imeObjekta == "NotifikacijeDugme") {
			kojiZvuk.PustiZvuk(0);
			ToggleNotif();
		} else if (imeObjekta == "JezikDugme") {
			kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliOdabirJezika();
		} else if (imeObjekta == "LegalAndSupportDugme") {
			kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliLeagalandSupport();
		} else if (imeObjekta == "HowToDugme") {
			kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliHowToPlay();
		} else if (imeObjekta == "MoreGamesDugme") {
			kojiZvuk.PustiZvuk(0);
			if (GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","MoreGames");
		}else if (imeObjekta == "SavePandsDugme") {
			kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliSavePandsEkran();
		}
		else if (imeObjekta == "SignInDugme") {
			kojiZvuk.PustiZvuk(0);
			Debug.Log("SignInDugme");
			if (GameObject.Find("GooglePlay") != null)
				GameObject.Find("GooglePlay").SendMessage("LogujSe",false);
		}else if (imeObjekta == "SignOutDugme") {
			kojiZvuk.PustiZvuk(0);
			Debug.Log("SignOutDugme");
			if (GameObject.Find("GooglePlay") != null)
				GameObject.Find("GooglePlay").SendMessage("IzlogujSe");

			// Signing out resets the buttons at once, without waiting for any reply from
			// GooglePlay.
			SignInDugme.SetActive(true);
			SignOutDugme.SetActive(false);
			loadDugme.SetActive(false);
			loadDugmeIco.SetActive(false);
			prijavljen = false;
		}else if (imeObjekta == "SaveDugme") {

			// Saving to the cloud needs a sign-in first. If the player is not signed in, LogujSe
			// is sent with true instead of false.
			if (prijavljen){
				kojiZvuk.PustiZvuk(0);
				if (GameObject.Find("GooglePlay") != null)
				GameObject.Find("GooglePlay").SendMessage("_SaveToCloud");
			}
			else{
				kojiZvuk.PustiZvuk(0);
				if (GameObject.Find("GooglePlay") != null)
				GameObject.Find("GooglePlay").SendMessage("LogujSe",true);
			}


		}else if (imeObjekta == "LoadDugme") {
			kojiZvuk.PustiZvuk(0);
			if (GameObject.Find("GooglePlay") != null)
				GameObject.Find("GooglePlay").SendMessage("_LoadFromCloud");
		}
	}

	string pom = string.Empty;
	/// <summary>
	/// pom holds the name of the pressed object between the press call (on == 0) and the release
	/// call.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
	
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// The screen point is shifted 4.71 along z before the ray is cast. The ray is checked up
		// to distance 30, and the name of the hit transform is returned, or an empty string if
		// nothing is hit.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30)) {
			return hit.transform.name;
		}
		return String.Empty;
	}

	/// <summary>
	/// The load button and its icon are always shown or hidden together.
	/// </summary>
	public void ImaSaveove(bool ima){
		loadDugme.SetActive(ima);
		loadDugmeIco.SetActive(ima);
	}

	private void ProveriGoogle(){
		if (GameObject.Find("GooglePlay") != null)
			GameObject.Find("GooglePlay").SendMessage("ProveriSignIn");
	}

	/// <summary>
	/// Only the exact answer "logovan" counts as signed in; any other text clears the flag.
	/// </summary>
	public void ProverioGoogle(string odgovor){
		Debug.Log("proverio google: " + odgovor);
		if (odgovor == "logovan")
			prijavljen = true;
		else
			prijavljen = false;
	}
}
