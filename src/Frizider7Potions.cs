/*
 * Runs a shop screen of four potions. Tapping an object whose name contains "Hrana" buys the
 * potion at the index that follows in the name, if KontrolerNovcica confirms enough coins. A
 * purchase spawns a copy of hraneKojePadaju at that index under holderZaKupljenuHranu and bumps a
 * per-index count that is loaded from PlayerPrefsX in OnEnable and saved in OnDisable. xDugme and
 * Escape return to the previous room only while notCoinsDijalog is hidden.
 */
using UnityEngine;

public class Frizider7Potions : MonoBehaviour {

	public KontrolaProtokaKrozEkrane kontrolaSvihEkrana;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	string rez2dKamera;
	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;
	/// <summary>
	/// Prices by potion index 0 to 3. Start copies them into both TextMesh arrays, which therefore
	/// need at least four entries each.
	/// </summary>
	int[] ceneHranePotions = {100, 200, 100, 3000};
	int[] kolicinaNamirnicaPotions = new int[4];
	public CoinsKontroler KontrolerNovcica;
	public KontrolaZvuka kojiZvuk;
	public static bool shopIzFrizidera = false;
	public GameObject notCoinsDijalog;
	public TextMesh[] ceneProizvoda;
	public TextMesh[] ceneProizvodaIza;

	Komunikacija kom;
	Transform prosli = null;
	int pomCount = 0;

	// Use this for initialization
	void Start () {
		for(int i=0; i < ceneHranePotions.Length; i++){
			ceneProizvoda[i].text = ceneHranePotions[i].ToString();
			ceneProizvodaIza[i].text = ceneHranePotions[i].ToString();
		}
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find("Komunikacija").GetComponent("Komunikacija") as Komunikacija;
		}
	}

	void OnEnable(){
		// Counts are read here and written back only in OnDisable, so purchases made while the
		// screen is open are saved when it is disabled.
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);
	}

	void OnDisable() {
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}

	void KupioHranu(int kojaHrana){
		kolicinaNamirnicaPotions [kojaHrana] += 1;
		switch (kojaHrana) {
		case 0:
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Kupio HealthPotion");
			}
			break;
		case 1:
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Kupio HungryPotion");
			}
			break;
		case 2:
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Kupio EnergyPotion");
			}
			break;
		case 3:
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Kupio SizePotion");
			}
			break;
		default:
			Debug.Log ("Greska ");
			break;
		}
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}	
			} else {
				// If SpavacaSoba.FriziderIzSpavaceSobe is set, it is cleared first; otherwise both
				// branches make the same UpaliPrethodnuSobu call.
				if (SpavacaSoba.FriziderIzSpavaceSobe && !notCoinsDijalog.activeInHierarchy) {
					SpavacaSoba.FriziderIzSpavaceSobe = false;
					kontrolaSvihEkrana.UpaliPrethodnuSobu (); 	
				} else if(!notCoinsDijalog.activeInHierarchy){
					kontrolaSvihEkrana.UpaliPrethodnuSobu (); 
				}
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rezLok = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == rezLok) {
				KlikNa2DObjekat (rezLok);
			} 
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta.Equals ("xDugme")) {
			kojiZvuk.PustiZvuk(0);
			if (SpavacaSoba.FriziderIzSpavaceSobe && !notCoinsDijalog.activeInHierarchy) {
				SpavacaSoba.FriziderIzSpavaceSobe = false;
				kontrolaSvihEkrana.UpaliPrethodnuSobu ();	
			}else if(!notCoinsDijalog.activeInHierarchy){
				kontrolaSvihEkrana.UpaliPrethodnuSobu(); 
			}
		}

		else if (imeObjekta.Contains ("Hrana")) {
			// The index is the text after the first five characters, so "Hrana2" buys index 2;
			// int.Parse needs a number there.
			int kojaHrana = int.Parse (imeObjekta.Substring (5));
			KupiHranu(kojaHrana);
		}

		else if(imeObjekta.Equals("CoinsHolderDugme")){
			kojiZvuk.PustiZvuk(0);
			shopIzFrizidera = true;
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();	 
		}
	}

	void KupiHranu(int kojaHrana){
		// Without enough coins for the price (3000 at index 3), sound 57 plays and the
		// not-enough-coins dialog opens with shopIzFrizidera set.
		if (KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHranePotions[kojaHrana])) {
			kojiZvuk.ZaustaviSveZvuke();
			kojiZvuk.PustiZvuk(16);
			InstancirajHranu (kojaHrana);
			KupioHranu(kojaHrana);
		} else {
			kojiZvuk.PustiZvuk (57);
			Debug.Log("prikazi not enought coins");
			shopIzFrizidera = true;
			kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog ();
		}
	}

	void InstancirajHranu(int kojaHrana){
		GameObject hrana = (GameObject)Instantiate (hraneKojePadaju[kojaHrana], hraneZaPozicije[kojaHrana].position, Quaternion.identity);
		hrana.transform.parent = holderZaKupljenuHranu;
		// The newest item becomes the first child. SendMessage then calls DodataHrana on the
		// holder's components; HolderKorpa's version trims past 50 children and restacks depth by
		// child order.
		hrana.transform.SetAsFirstSibling();
		prosli = hrana.transform;
		Debug.Log("bacena");
		holderZaKupljenuHranu.SendMessage("DodataHrana");
	}
		
	///Animacija dugmeta
	string pom = string.Empty;
	void AnimacijaDugmeta(string arg, int on){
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

	string RaycastFunct2DCamera(Vector3 tach2D){
		RaycastHit objekat;
		Ray zrak = HudCamera.ScreenPointToRay(tach2D+Vector3.forward*4.71f); //4.71
		if (Physics.Raycast (zrak, out objekat, 30f)) {
			return objekat.transform.name;
		}
		return string.Empty;
	}
}
