/*
 * Tracks the avatar's needs: play (living room), hunger (kitchen), toilet (bathroom) and sleep
 * (bedroom), plus body cleanliness, teeth cleanliness and health, all saved in PlayerPrefs. Awake
 * loads the saved values. Start begins a one-second Tajmer that raises or lowers each value at its
 * configured interval, and ProveriPosleVremenskePauze applies the change for the time spent away,
 * measured from the stored exit time. Each change goes through a ProveriEnergiju method that
 * recomputes the public static flags and, for cleanliness, the flies and dirt tint, while Update
 * only animates the heart and the room buttons. On pause, exit or disable the exit state is saved
 * and, when allowed, Android notifications are scheduled for the need that runs out first plus
 * several fixed reminders, shifted out of night hours.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml;
using ArabicSupport;

public class KontrolaEnergija : MonoBehaviour {	
	/// <summary>
	/// The _TintColor alpha of these materials shows how dirty the avatar is.
	/// ProveriEnergijuCistoce sets it and Update fades it during washing, and both materials take
	/// their RGB from the body material.
	/// </summary>
	public Material strokaMat;
	public Material strokaMatZubi;
	public LevelKontroler levelKontroler;
	public GameObject srce;
	/// <summary>
	/// The need flags are static so other scripts can read them without a reference. The
	/// ProveriEnergiju methods recompute them from the current values rather than keeping them as
	/// separate state.
	/// </summary>
	public static bool prljavJe = false;
	public static bool pishkiMuSe = false;
	public static bool mozeDaPiski = false;
	public static bool mozeDaKaki = false;
	public static bool gladanJe = false;
	public static bool smorenJe = false;
	public static bool bolestanJe = false;	
	public static bool umoranJe = false;
	public static bool prljaviZubi = false;
	/// <summary>
	/// Set by mini games. ProveriDnevnuSobu reads them together with brojacPartijaMiniGames on the
	/// next return from pause and then clears all three.
	/// </summary>
	public static bool poceoMiniIgricu = false;
	public static bool odigraoMiniIgricu = false;
	public static int brojacPartijaMiniGames = 0;
	/// <summary>
	/// Per-room second counters. Tajmer advances them once a second and resets each to 0 whenever
	/// its interval is reached.
	/// </summary>
	private int brojacSekundiDnevna = 0;
	private int brojacSekundiKuhinja = 0;
	private int brojacSekundiKupatilo = 0;
	private int brojacSekundiSpavaca = 0;
	/// <summary>
	/// While true, bathroom energy and cleanliness stop decaying and the tint is no longer set from
	/// cleanliness; Update fades it toward transparent instead.
	/// </summary>
	private bool pranjeAktivno = false;	
	public GameObject healthEfekat;
	public GameObject sizeEfekat;
	public GameObject sleepEfekat;
	public GameObject hungryEfekat;
	public DugmeSoba dnevnaDugme;
	public DugmeSoba kuhinjaDugme;
	public DugmeSoba kupatiloDugme;
	public DugmeSoba spavacaDugme;
	public GameObject Muve;
	/// <summary>
	/// Heart animation state. skale is the target uniform scale (living-room energy / 100), and
	/// Update lerps toward it while lerpujSrce is on.
	/// </summary>
	private bool lerpujSrce = false;
	private float skale = 0;
	private float brzinaLerpa = 0.1f;	
	/// <summary>
	/// Displayed bar values start at -1, so in the first frames of Update each button animates up
	/// from below zero even though Awake already set the real value. brzinaLerpa covers 10% of the
	/// remaining gap per frame: for a target of 25, -1 becomes 1.6, then 4.04.
	/// </summary>
	private float trenutnaVrednostDnevna = -1;
	private float trenutnaVrednostKuhinja = -1;
	private float trenutnaVrednostKupatilo =-1;
	private float trenutnaVrednostSpavaca = -1;
	/// <summary>
	/// Awake overwrites these initializers using different defaults. The 25 and 24 here are the
	/// full values that Opran, OpraniZubi and PopioPotionHealth reset to.
	/// </summary>
	private int trenutnaVrednostCistoce = 25;
	private int trenutnaVrednostCistoceZuba = 25;
	private int trenutnaVrednostZdravlja = 24;
	public PozicijePandePoSobama pandaStvariKontrola;

	/// <summary>
	/// Stays true until Start, so OnApplicationPause does nothing before the first decay pass has
	/// run.
	/// </summary>
	private bool palimIgru = true;

	
	/// <summary>
	/// Room energies use a 0–100 scale, and Awake replaces these initializers. Nuzda refills
	/// bathroom energy to 50, not 100.
	/// </summary>
	private int energijaDnevnaSoba = 100;
	private int energijaKuhinjaSoba= 100;
	private int energijaKupatiloSoba = 50;
	private int energijaSpavacaSoba = 100;
	
	/// <summary>
	/// Each interval is the number of seconds per one point of change. Tajmer uses it while
	/// running, the return-from-pause pass uses it to turn elapsed time into points, and the
	/// notification delays use it too. For example, 20 means 1000 s away costs 50 points.
	/// </summary>
	[Range (1, 500)]
	public int sekundeZaSmanjenjeDnevna = 20;
	
	[Range (1, 500)]
	public int sekundeZaPovecanjeDnevna = 20;
	
	[Range (1, 500)]
	public int sekundeZaSmanjenjeKuhinja = 20;
	
	[Range (1, 500)]
	public int sekundeZaSmanjenjeKupatilo = 20;
	
	[Range (1, 500)]
	public int sekundeZaSmanjenjeSpavaca = 20;
	
	[Range (1, 500)]
	public int sekundeZaPovecanjeSpavaca = 20;

#region Cuvanje Vremena pri izlazu Iz Igre
	/// <summary>
	/// Stores the current time as DateTime.ToBinary text. Every elapsed-time check in
	/// ProveriPosleVremenskePauze parses this key, so it has to be written before the next start or
	/// resume.
	/// </summary>
	private void SacuvajVremenaIzlaz() {
		PlayerPrefs.SetString ("StaroVremeIzlaz", DateTime.Now.ToBinary ().ToString());							
		SacuvajEnergije ();
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Writes the current values under the keys Awake reads back. It does not call
	/// PlayerPrefs.Save, so each caller flushes for itself.
	/// </summary>
	public void SacuvajEnergije() {
		Debug.Log ("sacuvao energije ");
		PlayerPrefs.SetInt ("EnergijaSobaIgra", energijaDnevnaSoba);
		PlayerPrefs.SetInt ("EnergijaKuhinja", energijaKuhinjaSoba);
		PlayerPrefs.SetInt ("EnergijaKupatilo", energijaKupatiloSoba);
		PlayerPrefs.SetInt ("EnergijaSpavacaSoba", energijaSpavacaSoba);
		PlayerPrefs.SetInt ("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
		PlayerPrefs.SetInt ("trenutnaVrednostZdravlja", trenutnaVrednostZdravlja);
		PlayerPrefs.SetInt ("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
	}

	/// <summary>
	/// Quit path: saves the exit time and values, and records whether the avatar was left sleeping,
	/// which decides whether bedroom energy rises or falls while away. It then adds this session's
	/// time to the running total, schedules notifications, flushes and quits.
	/// </summary>
	public void ZapamtiNaIzlazuIzIgre(){
		SacuvajVremenaIzlaz ();
		Debug.Log (" *************************   Izlazim iz Igre ************************* "+SpavacaSoba.spavaAvatar+Komunikacija.moguNotifikacije+Komunikacija.notifDozvojene);
		if (SpavacaSoba.spavaAvatar) {
						PlayerPrefs.SetString ("OstavljenDaSpava", "da");
				} else {
						PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
				}

		// realtimeSinceStartup counts from launch, so each call adds the whole session length to
		// the stored total.
		float vremeUAppPrethodno = PlayerPrefs.GetFloat ("ukupnoVremeUApplikaciji",0f);
		vremeUAppPrethodno = vremeUAppPrethodno + Time.realtimeSinceStartup;
		PlayerPrefs.SetFloat ("ukupnoVremeUApplikaciji", vremeUAppPrethodno);

		ZakaziSveNotifikacije ();
		PlayerPrefs.Save ();
		Application.Quit ();		
	}

	/// <summary>
	/// Saves the exit state only when GPlaySkripta.mozeDisable is set; PlayerPrefs.Save runs either
	/// way.
	/// </summary>
	void OnDisable(){
		if (GPlaySkripta.mozeDisable) {
						SacuvajVremenaIzlaz ();
						if (SpavacaSoba.spavaAvatar) {
								PlayerPrefs.SetString ("OstavljenDaSpava", "da");
						} else {
								PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
						}
				}

		PlayerPrefs.Save ();
	}

#endregion	

	/// <summary>
	/// These defaults apply only when nothing has been saved yet.
	/// </summary>
	void Awake () {		
		energijaDnevnaSoba = PlayerPrefs.GetInt ("EnergijaSobaIgra", 25);

		energijaKuhinjaSoba = PlayerPrefs.GetInt ("EnergijaKuhinja", 55);
		
		energijaKupatiloSoba = PlayerPrefs.GetInt ("EnergijaKupatilo", 25);
		
		energijaSpavacaSoba = PlayerPrefs.GetInt ("EnergijaSpavacaSoba", 85);
		
		trenutnaVrednostCistoce = PlayerPrefs.GetInt ("trenutnaVrednostCistoce", 20);
		
		trenutnaVrednostZdravlja = PlayerPrefs.GetInt ("trenutnaVrednostZdravlja", 24);
		
		trenutnaVrednostCistoceZuba = PlayerPrefs.GetInt ("trenutnaVrednostCistoceZuba", 20);

		dnevnaDugme.PodesiProgress (energijaDnevnaSoba);
		kuhinjaDugme.PodesiProgress (energijaKuhinjaSoba);
		// The bathroom button shows bathroom energy plus body cleanliness plus teeth cleanliness.
		// With first-run defaults that is 25 + 20 + 20 = 65.
		kupatiloDugme.PodesiProgress (energijaKupatiloSoba+trenutnaVrednostCistoce+trenutnaVrednostCistoceZuba);
		spavacaDugme.PodesiProgress (energijaSpavacaSoba);

	}
	
	// Use this for initialization
	void Start ()
	{
		// Cleared before the decay pass so that later pauses are handled by OnApplicationPause.
		palimIgru = false;		
		// Tajmer first runs one second after Start, then once a second.
		InvokeRepeating ("Tajmer", 1.0F, 1.0F);		
		// Applies the change for the time since StaroVremeIzlaz was saved.
		ProveriPosleVremenskePauze ();
		poceoMiniIgricu = false;
		odigraoMiniIgricu = false;
		pranjeAktivno = false;
	}

	#region Proveri Posle Vremenske Pauze
	/// <summary>
	/// Shared by Start and resume. It first stamps the entry time that VratiVremeNotifikacije
	/// compares against. It then applies the elapsed-time changes to every value and recomputes all
	/// flags and visuals once more from the final values.
	/// </summary>
	private void ProveriPosleVremenskePauze ()
	{
		PlayerPrefs.SetString ("VremeUlazaNotifikacije", DateTime.Now.ToBinary ().ToString());
		ProveriDnevnuSobu ();
		ProveriKuhinju ();
		ProveriKupatilo ();
		ProveriSpavacu();
		ProveriZdravlje ();
		ProveriCistocu ();
		ProveriCistocuZuba ();

		ProveriEnergijuDnevna ();
		ProveriEnergijuKuhinja ();
		ProveriEnergijuKupatilo ();				
		ProveriEnergijuCistoce ();
		ProveriEnergijuSpavanje ();
		ProveriEnergijuCistoceZuba ();
		ProveriEnergijuZdravlja ();

		poceoMiniIgricu = false;
		odigraoMiniIgricu = false;		
	}
	#endregion

	#region Proveri Energije Funkcije
	private void ProveriEnergijuDnevna ()
	{
		// Below 10 counts as bored. Hunger, toilet and sleep also use 10, cleanliness uses 5,
		// teeth 10 and health 3.
		if (energijaDnevnaSoba < 10)
			smorenJe = true;
		else
			smorenJe = false;
	}
	
	private void ProveriEnergijuKuhinja ()
	{
		if (energijaKuhinjaSoba < 10)
			gladanJe = true;
		else
			gladanJe = false;
	}
	
	private void ProveriEnergijuKupatilo ()
	{
		if (energijaKupatiloSoba < 10)
			pishkiMuSe = true;
		else
			pishkiMuSe = false;
		
		// Below 30 the avatar may use the toilet: pee if the Pisa key has never been saved,
		// otherwise poop. At 30 or above, neither.
		if (energijaKupatiloSoba < 30) {			
			if (!PlayerPrefs.HasKey ("Pisa")) {
				mozeDaPiski = true;
				mozeDaKaki = false;
			} else {
				mozeDaPiski = false;
				mozeDaKaki = true;
			}			
		} else {
			mozeDaPiski = false;
			mozeDaKaki = false;
		}
			
	}
	
	private void ProveriEnergijuSpavanje ()
	{
		if (energijaSpavacaSoba < 10)
			umoranJe = true;
		else
			umoranJe = false;


		//ukoliko je spavao
		if (energijaSpavacaSoba >= 100 && SpavacaSoba.spavaAvatar == true) {
			Debug.Log("Probudi Pandu");
			// Reached only with full energy while sleeping. Each call in that state sends the wake
			// message again, provided the bedroom object exists.
			if(GameObject.Find("3SobaSpavaca2d") != null)
				GameObject.Find("3SobaSpavaca2d").SendMessage("ProbudiAvataraKadaSeNaspava");
		}

	}
	
	private void ProveriEnergijuCistoce ()
	{
		// Below 5 the avatar counts as dirty, which turns the flies on.
		if (trenutnaVrednostCistoce < 5)
			prljavJe = true;
		else
			prljavJe = false;

		if (prljavJe) {
			Muve.SetActive(true);
		}else{
			Muve.SetActive(false);
		}

		// While dirty and not washing, the tint alpha is 1 − cleanliness × 0.02, so cleanliness 4
		// gives 0.92 and 0 gives 1. When clean and not washing, alpha is 0; during washing,
		// Update's fade handles the tint.
		if (prljavJe && !pranjeAktivno) {
			
			Color tmpCol = strokaMat.GetColor("_TintColor");
			strokaMat.SetColor("_TintColor",new Color(tmpCol.r,tmpCol.g,tmpCol.b,1-trenutnaVrednostCistoce*0.02f ));	
			strokaMatZubi.SetColor("_TintColor",new Color(tmpCol.r,tmpCol.g,tmpCol.b,1-trenutnaVrednostCistoce*0.02f ));	
		} else if(!pranjeAktivno){
			Color tmpCol = strokaMat.GetColor("_TintColor");
			strokaMat.SetColor("_TintColor",new Color(tmpCol.r,tmpCol.g,tmpCol.b,0 ));
			strokaMatZubi.SetColor("_TintColor",new Color(tmpCol.r,tmpCol.g,tmpCol.b,0 ));	
		}
	}
	
	private void ProveriEnergijuCistoceZuba ()
	{
		if (trenutnaVrednostCistoceZuba < 10)
			prljaviZubi = true;
		else
			prljaviZubi = false;
		
		// Saved on every check, so teeth cleanliness persists even without a call to
		// SacuvajEnergije.
		PlayerPrefs.SetInt ("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
	}
	
	private void ProveriEnergijuZdravlja ()
	{
		if (trenutnaVrednostZdravlja < 3)
			bolestanJe = true;
		else
			bolestanJe = false;

		// The first time health drops below 3, one potion is added at index 0 of the four-slot
		// kolicinaNamirnicaPotions array. The prviputbolestan key stops this from happening again
		// while that key exists.
		if (!PlayerPrefs.HasKey ("prviputbolestan") && bolestanJe == true) {
			PlayerPrefs.SetString ("prviputbolestan","sss");
			int[] kolicinaPotiona = new int[4];
			
			kolicinaPotiona = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);						
			kolicinaPotiona [0] = kolicinaPotiona [0] +  1;			

			PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaPotiona);		
		}	
		
		Debug.Log ("Trenutna Vrednost Zdravlja "+trenutnaVrednostZdravlja);
	}
	#endregion

	#region Proveri Energije Po Vremenskoj Pauzi

	/// <summary>
	/// On return, playing mini games replaces the time decay for the living room. Each round adds
	/// 10 living-room points and takes 5 from kitchen and bedroom, so 3 rounds give +30 and −15
	/// each. Having only started a game changes nothing; otherwise elapsed seconds are divided by
	/// the decrease interval.
	/// </summary>
	private void ProveriDnevnuSobu ()
	{
		if (poceoMiniIgricu && !odigraoMiniIgricu) {
			Debug.Log("samo poceo mini");
		} else if (odigraoMiniIgricu) {
			int dobijeniPoeni = brojacPartijaMiniGames * 10;
			DodajEnergijuDnevna (dobijeniPoeni);
			int smanjenje = brojacPartijaMiniGames * 5;
			SmanjiEnergijuKuhinja (smanjenje);
			SmanjiEnergijuSpavanje (smanjenje);
		} else {
			DateTime tr = DateTime.Now;
			DateTime staroVremeIzlaz = DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlaz")));
			TimeSpan razlikaVremena = tr.Subtract (staroVremeIzlaz);
			// The cast applies to TotalSeconds before the integer division, so partial intervals
			// are dropped: 1039 s at 20 s per point gives 51.
			int smanjenaEnergija = (int)razlikaVremena.TotalSeconds / sekundeZaSmanjenjeDnevna;				
			SmanjiEnergijuDnevna (smanjenaEnergija);
		}
		poceoMiniIgricu = false;
		odigraoMiniIgricu = false;
		brojacPartijaMiniGames = 0;
	}
	
	private void ProveriKuhinju ()
	{
		DateTime tr = DateTime.Now;
		DateTime staroVremeIzlaz = DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlaz")));
		TimeSpan razlikaVremena = tr.Subtract (staroVremeIzlaz);
		int smanjenaEnergija = (int)razlikaVremena.TotalSeconds / sekundeZaSmanjenjeKuhinja;				
		SmanjiEnergijuKuhinja (smanjenaEnergija);
	}
	
	private void ProveriKupatilo ()
	{
		DateTime tr = DateTime.Now;
		DateTime staroVremeIzlaz = DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlaz")));
		TimeSpan razlikaVremena = tr.Subtract (staroVremeIzlaz);
		int smanjenaEnergija = (int)razlikaVremena.TotalSeconds / sekundeZaSmanjenjeKupatilo;				
		SmanjiEnergijuKupatilo (smanjenaEnergija);
	}
	
	private void ProveriSpavacu ()
	{
		DateTime tr = DateTime.Now;
		DateTime staroVremeIzlaz = DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlaz")));
		TimeSpan razlikaVremena = tr.Subtract (staroVremeIzlaz);
		// Chooses the direction. Left sleeping ("da"), bedroom energy rises by elapsed /
		// sekundeZaPovecanjeSpavaca; otherwise it falls by elapsed / sekundeZaSmanjenjeSpavaca. A
		// missing key counts as not sleeping.
		string realnoSpava = PlayerPrefs.GetString ("OstavljenDaSpava","ne");

		if(realnoSpava == "ne"){
			int smanjenaEnergija = (int)razlikaVremena.TotalSeconds / sekundeZaSmanjenjeSpavaca;				
			SmanjiEnergijuSpavanje (smanjenaEnergija);
		}
		else{
			int povecanaEnergija = (int)razlikaVremena.TotalSeconds / sekundeZaPovecanjeSpavaca;	
			DodajEnergijuSpavanje(povecanaEnergija);
		}
	}
	
	private void ProveriCistocu ()
	{
		DateTime tr = DateTime.Now;
		DateTime staroVremeIzlaz = DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlaz")));
		TimeSpan razlikaVremena = tr.Subtract (staroVremeIzlaz);
		// Cleanliness uses the bathroom interval but is halved while away: 800 s at 20 s gives 40,
		// so cleanliness drops by 20.
		int smanjenaCistoca = (int)razlikaVremena.TotalSeconds / sekundeZaSmanjenjeKupatilo;				
		SmanjiEnergijuCistoce (smanjenaCistoca/2);
	}
	
	private void ProveriZdravlje ()
	{
		int smanjenoZdravlje = 0;
		DateTime tr = DateTime.Now;
		DateTime staroVremeIzlaz = DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlaz")));
		TimeSpan razlikaVremena = tr.Subtract (staroVremeIzlaz);
		// Health drops one point per whole hour away, or per whole minute when
		// Komunikacija.notifTest is set.
		if (!Komunikacija.notifTest) {
			smanjenoZdravlje = (int)razlikaVremena.TotalHours;						
		} else {
			smanjenoZdravlje = (int)razlikaVremena.TotalMinutes;			
		}
		SmanjiEnergijuZdravlja (smanjenoZdravlje);
	}

	private void ProveriCistocuZuba ()
	{
		DateTime tr = DateTime.Now;
		DateTime staroVremeIzlaz = DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlaz")));
		TimeSpan razlikaVremena = tr.Subtract (staroVremeIzlaz);
		// Teeth cleanliness drops one point per whole hour away.
		int smanjenaCistoca = (int)razlikaVremena.TotalHours;						
		SmanjiEnergijuCistoceZuba (smanjenaCistoca);
	}
	#endregion

	#region Tajmer Update Vrednosti

	/// <summary>
	/// Each counter counts up on its own; when it reaches its interval it resets and its value
	/// changes by one step. The living room and bedroom switch direction with DnevnaSoba.mazisGa
	/// and SpavacaSoba.spavaAvatar.
	/// </summary>
	private void Tajmer() {
		
		brojacSekundiDnevna ++;
		brojacSekundiKuhinja ++;
		brojacSekundiKupatilo ++;
		brojacSekundiSpavaca ++;
				
		if (DnevnaSoba.mazisGa == true) {
			// While petted, the living room gains 3 per interval. Level points are awarded only
			// while the result is still below 100, so the step that reaches 100 earns none.
			if (brojacSekundiDnevna >= sekundeZaPovecanjeDnevna) {
				brojacSekundiDnevna = 0;
				PovecajDnevnuZa1();
				if(energijaDnevnaSoba < 100){
					levelKontroler.PovecajPoene(3);	
				}
				
			}
		} else {
			if (brojacSekundiDnevna >= sekundeZaSmanjenjeDnevna) {
				brojacSekundiDnevna = 0;
				SmanjiDnevnuZa1();			
			}
		}
		
		if (brojacSekundiKuhinja >= sekundeZaSmanjenjeKuhinja) {
			brojacSekundiKuhinja = 0;
			SmanjiKuhinjuZa1();			
		}
		
		if (brojacSekundiKupatilo >= sekundeZaSmanjenjeKupatilo) {
			brojacSekundiKupatilo = 0;
			SmanjiKupatiloZa1();
		}
		
		if(SpavacaSoba.spavaAvatar == true){
			if (brojacSekundiSpavaca >= sekundeZaPovecanjeSpavaca) {						
				brojacSekundiSpavaca = 0;
				PovecajSpavacuZa1 ();
			}
		}
		else{
			if (brojacSekundiSpavaca >= sekundeZaSmanjenjeSpavaca) {						
				brojacSekundiSpavaca = 0;
				SmanjiSpavacuZa1 ();
			}	
		}		
	}

	#endregion	

	#region Smanji Povecaj Vrednosti Za 1
	/// <summary>
	/// Decrease steps stop at 0, then recompute the matching flag.
	/// </summary>
	private void SmanjiDnevnuZa1 ()
	{
		if (energijaDnevnaSoba > 0)
			energijaDnevnaSoba = energijaDnevnaSoba - 1;
		
		ProveriEnergijuDnevna ();		
	}
	public void PrestaniSrce(){
		lerpujSrce = false;
	}
	/// <summary>
	/// Adds 3 and clamps, so 98 becomes 100. skale is at most 1 after the clamp, so every call
	/// starts the heart lerp toward the new scale.
	/// </summary>
	private void PovecajDnevnuZa1 ()
	{		
		if (energijaDnevnaSoba < 100) {
			energijaDnevnaSoba = energijaDnevnaSoba + 3;
		}

		if (energijaDnevnaSoba >= 100) {
			energijaDnevnaSoba = 100;			
		}

		skale = energijaDnevnaSoba / 100.0f;
		if (skale <= 1) {
			lerpujSrce = true;		
		}

		ProveriEnergijuDnevna ();
	}
	
	private void SmanjiKuhinjuZa1 ()
	{
		if (energijaKuhinjaSoba > 0 )
			energijaKuhinjaSoba = energijaKuhinjaSoba - 1;
		
		ProveriEnergijuKuhinja ();		
	}
	
	private void SmanjiKupatiloZa1 ()
	{
		// Bathroom energy and cleanliness both pause while washing is active. The clamps below
		// keep bathroom energy within 0–100.
		if (energijaKupatiloSoba > 0 && !pranjeAktivno)
			energijaKupatiloSoba = energijaKupatiloSoba - 1;
		if(trenutnaVrednostCistoce > 0 && !pranjeAktivno)
			trenutnaVrednostCistoce = trenutnaVrednostCistoce -1;
		if (energijaKupatiloSoba < 0)
			energijaKupatiloSoba = 0;
		if (energijaKupatiloSoba >= 100) {
			energijaKupatiloSoba = 100;			
		}
		
		ProveriEnergijuKupatilo ();		
		ProveriEnergijuCistoce ();
	}
	
	private void SmanjiSpavacuZa1 ()
	{
		if (energijaSpavacaSoba > 0)
			energijaSpavacaSoba = energijaSpavacaSoba - 1;
		
		ProveriEnergijuSpavanje ();		
	}
	
	private void PovecajSpavacuZa1 ()
	{
		// While sleeping, each step adds 1 energy point and 1 level point until the value reaches
		// 100.
		if (energijaSpavacaSoba < 100) {
			energijaSpavacaSoba = energijaSpavacaSoba + 1;
			levelKontroler.PovecajPoene(1);
		}
		
		ProveriEnergijuSpavanje ();
	}

	#endregion

	#region Update

	/// <summary>
	/// Per-frame presentation only; the underlying values change elsewhere.
	/// </summary>
	void Update(){
		if (lerpujSrce) {
			// Time.deltaTime serves as the lerp fraction, so each frame the heart covers about
			// that share of the remaining gap toward skale.
			srce.transform.localScale = Vector3.Lerp(srce.transform.localScale,new Vector3(skale,skale,skale),Time.deltaTime);
		}

		// During washing, both tints fade 2% of the remaining alpha per frame. The teeth material
		// is lerped from the body material's current colour, so it follows the body tint.
		if(pranjeAktivno){
			Color tmpCol = strokaMat.GetColor("_TintColor");
			strokaMat.SetColor("_TintColor",Color.Lerp(strokaMat.GetColor ("_TintColor"),new Color(tmpCol.r,tmpCol.g,tmpCol.b,0),0.02f));	
			strokaMatZubi.SetColor("_TintColor",Color.Lerp(strokaMat.GetColor ("_TintColor"),new Color(tmpCol.r,tmpCol.g,tmpCol.b,0),0.02f));	
		}

		// A bar updates only while its displayed value is more than 0.01 from the target, moving
		// 10% of the gap each frame.
		if (Mathf.Abs (trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f) {
			trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna,energijaDnevnaSoba,brzinaLerpa);
			dnevnaDugme.PodesiProgress (trenutnaVrednostDnevna);
		}

		if (Mathf.Abs (trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f)  {
			trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja ,energijaKuhinjaSoba,brzinaLerpa);
			kuhinjaDugme.PodesiProgress (trenutnaVrednostKuhinja);
		}

		// The bathroom target is the same three-value sum that Awake uses.
		if (Mathf.Abs (trenutnaVrednostKupatilo - (energijaKupatiloSoba+trenutnaVrednostCistoce+trenutnaVrednostCistoceZuba)) > 0.01f) {
			trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo ,(energijaKupatiloSoba+trenutnaVrednostCistoce+trenutnaVrednostCistoceZuba),brzinaLerpa);
			kupatiloDugme.PodesiProgress (trenutnaVrednostKupatilo );
		}

		if (Mathf.Abs (trenutnaVrednostSpavaca -energijaSpavacaSoba) > 0.01f) {
			trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca ,energijaSpavacaSoba,brzinaLerpa);
			spavacaDugme.PodesiProgress (trenutnaVrednostSpavaca);
		}
	}

	#endregion

	#region Smanji Povecaj Vrednosti

	//cistoca
	public int VratiEnergijuCistoceZuba() {
		return trenutnaVrednostCistoceZuba;
	}
	
	public int VratiEnergijuCistoce() {
		return trenutnaVrednostCistoce;
	}
	
	//dugme dnevna soba
	public int VratiEnergijuDnevna ()
	{
		return this.energijaDnevnaSoba;
	}
	
	//kuhinja
	public int VratiEnergijuKuhinja ()
	{
		return this.energijaKuhinjaSoba;
	}
	
	//kupatilo
	public int VratiEnergijuKupatilo ()
	{
		return this.energijaKupatiloSoba;
	}

	//spavaca soba
	public int VratiEnergijuSpavaca ()
	{
		return this.energijaSpavacaSoba;
	}
	
	//dnevna soba
	public void DodajEnergijuDnevna (int en)
	{
		// Clamped at 100. After the clamp the value is at most 100, so every call awards en points
		// (clamped to 0–101), even when the room was already full.
		this.energijaDnevnaSoba = this.energijaDnevnaSoba + en;
		if (energijaDnevnaSoba > 100)
			energijaDnevnaSoba = 100;
		if (energijaDnevnaSoba <= 100) {
			levelKontroler.PovecajPoene (Mathf.Clamp(en,0,101));	
		}
		ProveriEnergijuDnevna ();
	}

	/// <summary>
	/// Same as DodajEnergijuDnevna but awards no points.
	/// </summary>
	public void DodajEnergijuDnevnaIzTeretane (int en)
	{
		this.energijaDnevnaSoba = this.energijaDnevnaSoba + en;
		if (energijaDnevnaSoba > 100)
			energijaDnevnaSoba = 100;
		ProveriEnergijuDnevna ();
	}
	
	public void SmanjiEnergijuDnevna (int en)
	{
		// Subtracts en, floors the result at 0, then refreshes the flag.
		this.energijaDnevnaSoba = this.energijaDnevnaSoba - en;
		if (this.energijaDnevnaSoba < 0)
			this.energijaDnevnaSoba = 0;
		ProveriEnergijuDnevna ();
	}
	
	//kuhinja
	public void DodajEnergijuKuhinja (int en)
	{
		this.energijaKuhinjaSoba = this.energijaKuhinjaSoba + en;
		if (energijaKuhinjaSoba > 100)
			energijaKuhinjaSoba = 100;
		if (energijaKuhinjaSoba <= 100) {
			levelKontroler.PovecajPoene (Mathf.Clamp(en,0,101));	
		}
		ProveriEnergijuKuhinja ();
	}
	
	public void SmanjiEnergijuKuhinja (int en)
	{
		this.energijaKuhinjaSoba -= en;
		if (this.energijaKuhinjaSoba < 0) {
			this.energijaKuhinjaSoba= 0;
		}
		ProveriEnergijuKuhinja ();
	}
	
	//Pustanje pisi
	public void Pishkio (bool malaNuzda)
	{
		// Started by name so that PrekiniNuzdu can stop it with StopCoroutine(string).
		StartCoroutine ("Nuzda", malaNuzda);	
	}
	
	public void PrekiniNuzdu ()
	{
		// Stopping midway keeps the partly refilled value and skips the final set to 50 and the
		// points.
		StopCoroutine ("Nuzda");
	}
	
	IEnumerator Nuzda (bool mala)
	{
		
		// Refills the bathroom to 50 in steps every 0.5 s: 10 steps (5 s) for small, 14 steps (7
		// s) for large. Integer division drops the remainder, and the final assignment makes it
		// up. From 8, razlika is 42; small steps add 4 each to reach 48, then the value is set to
		// 50 and 42 points are awarded.
		int razlika = 50 - energijaKupatiloSoba;
		if (mala) {
			for (int i = 0; i<10; i++) {
				yield return new WaitForSeconds (0.5f);
				energijaKupatiloSoba = energijaKupatiloSoba + (razlika / 10);
				ProveriEnergijuKupatilo ();
			}
		} else {
			for (int i = 0; i<14; i++) {
				yield return new WaitForSeconds (0.5f);
				energijaKupatiloSoba = energijaKupatiloSoba + (razlika / 14);
				ProveriEnergijuKupatilo ();
			}
		}
		energijaKupatiloSoba = 50;	
		levelKontroler.PovecajPoene (razlika);
		ProveriEnergijuKupatilo ();		
	}
	
	//Pustanje pranja i pranje
	public void KrecePranje ()
	{
		// Starting and stopping a wash only toggle the pause on bathroom decay and the tint fade;
		// cleanliness itself changes only in Opran.
		pranjeAktivno = true;
	}
	
	public void StaoPranje ()
	{
		pranjeAktivno = false;
	}
	
	/// <summary>
	/// A finished bath restores cleanliness to 25, awarding 25 points only if it was below 25, then
	/// refreshes the flies and tint. The achievement counter is messaged only when
	/// Komunikacija.ImaNet is set and brojacAchivement exists; the potions follow the same pattern.
	/// </summary>
	public void Opran ()
	{
		pranjeAktivno = false;
		if(trenutnaVrednostCistoce < 25)
			levelKontroler.PovecajPoene (25);
		trenutnaVrednostCistoce = 25;
		ProveriEnergijuCistoce();		
		
		if (Komunikacija.ImaNet) {
			if (GameObject.Find ("brojacAchivement") != null)
				GameObject.Find ("brojacAchivement").SendMessage ("OkupanPanda");
		}
	}
	
	public void OpraniZubi ()
	{
		// Brushing counts only below 22: cleanliness then becomes 25 and 25 points are awarded.
		// From 22 to 25 nothing changes, but the value is still saved.
		if (trenutnaVrednostCistoceZuba < 22) {
			levelKontroler.PovecajPoene (25);
			trenutnaVrednostCistoceZuba = 25;

			if (Komunikacija.ImaNet) {
				if (GameObject.Find ("brojacAchivement") != null)
					GameObject.Find ("brojacAchivement").SendMessage ("OpraniZubiPuta");
			}
		}



		PlayerPrefs.SetInt ("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
		ProveriEnergijuCistoceZuba ();
	}	
	
	public void SmanjiEnergijuKupatilo (int en)
	{
		// Bathroom decreases also refresh the cleanliness flies and tint.
		this.energijaKupatiloSoba = this.energijaKupatiloSoba - en;
		if (this.energijaKupatiloSoba < 0)
			this.energijaKupatiloSoba = 0;
		ProveriEnergijuKupatilo ();
		ProveriEnergijuCistoce ();
	}
	
	public void SmanjiEnergijuCistoce (int en)
	{
		trenutnaVrednostCistoce = trenutnaVrednostCistoce - en;
		if (trenutnaVrednostCistoce < 0)
			trenutnaVrednostCistoce = 0;
		ProveriEnergijuCistoce ();
	}

	public void SmanjiEnergijuCistoceZuba (int en)
	{
		trenutnaVrednostCistoceZuba = trenutnaVrednostCistoceZuba - en;
		if (trenutnaVrednostCistoceZuba < 0)
			trenutnaVrednostCistoceZuba = 0;
		ProveriEnergijuCistoceZuba ();
	}
		
	public void DodajEnergijuSpavanje (int en)
	{
		// Clamps bedroom energy to 100 and, like the other Dodaj methods, awards en points clamped
		// to 0–101.
		Debug.Log ("dodaje "+en);
		this.energijaSpavacaSoba = this.energijaSpavacaSoba + en;
		if (energijaSpavacaSoba > 100)
			energijaSpavacaSoba = 100;
		if (energijaSpavacaSoba <= 100) {
			levelKontroler.PovecajPoene (Mathf.Clamp(en,0,101));	
		}
		ProveriEnergijuSpavanje ();
	}
	
	public void SmanjiEnergijuSpavanje (int en)
	{
		this.energijaSpavacaSoba -= en;
		if (this.energijaSpavacaSoba < 0)
			this.energijaSpavacaSoba = 0;
		ProveriEnergijuSpavanje ();
	}
	
	private void SmanjiEnergijuZdravlja (int en)
	{
		// Called only from ProveriZdravlje; health is restored by PopioPotionHealth.
		trenutnaVrednostZdravlja = trenutnaVrednostZdravlja - en;
		if (trenutnaVrednostZdravlja < 0)
			trenutnaVrednostZdravlja = 0;
		ProveriEnergijuZdravlja ();
	}
	#endregion

	#region Poeni i Potioni
	
	//energy potion
	public void PopioPotionEnergijaSpavanje ()
	{
		// The energy potion fills the bedroom, awards 20 points and saves the new value at once.
		sleepEfekat.SetActive(true);
		energijaSpavacaSoba = 100;
		levelKontroler.PovecajPoene(20);		
		umoranJe = false;	
		PlayerPrefs.SetInt("EnergijaSpavacaSoba",energijaSpavacaSoba);
		ProveriEnergijuSpavanje();

		if (Komunikacija.ImaNet) {
			if (GameObject.Find ("brojacAchivement") != null)
				GameObject.Find ("brojacAchivement").SendMessage ("PopioEnergyPotion");
		}
	}
		
	//hungry potion
	public void PopioPotionHungry ()
	{
		// The hungry potion empties the kitchen, which makes the avatar hungry, and awards 20
		// points.
		hungryEfekat.SetActive (true);
		gladanJe = true;
		energijaKuhinjaSoba = 0;
		levelKontroler.PovecajPoene(20);
		ProveriEnergijuKuhinja ();

		if (Komunikacija.ImaNet) {
			if (GameObject.Find ("brojacAchivement") != null)
				GameObject.Find ("brojacAchivement").SendMessage ("PopioHungryPotion");
		}
	}
	
	//health potion
	public void PopioPotionHealth ()
	{
		// The health potion restores health to 24, which clears sickness, and awards 20 points.
		healthEfekat.SetActive (true);
		bolestanJe = false;
		trenutnaVrednostZdravlja = 24;
		
		levelKontroler.PovecajPoene (20);
		ProveriEnergijuZdravlja ();

		if (Komunikacija.ImaNet) {
			if (GameObject.Find ("brojacAchivement") != null)
				GameObject.Find ("brojacAchivement").SendMessage ("PopioHealthPotion");
		}
	}
	
	//size potion
	public void PopioPotionSize ()
	{
		// Shows the effect and sends the achievement message only; no values change.
		sizeEfekat.SetActive (true);

		if (Komunikacija.ImaNet) {
			if (GameObject.Find ("brojacAchivement") != null)
				GameObject.Find ("brojacAchivement").SendMessage ("BabyPotion");
		}
	}
	#endregion

	#region StartujNotifikacije
	/// <summary>
	/// Pausing saves the exit state the way ZapamtiNaIzlazuIzIgre does, but without quitting, then
	/// schedules notifications. Resuming applies the change for the pause, clears scheduled
	/// notifications and re-enables scheduling.
	/// </summary>
	void OnApplicationPause(bool paused) {
		if (palimIgru == false) {

			if (paused) {
				SacuvajVremenaIzlaz ();
				if (SpavacaSoba.spavaAvatar) {
					PlayerPrefs.SetString ("OstavljenDaSpava", "da");
				} else {
					PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
				}
				
				PlayerPrefs.Save ();
				
				ZakaziSveNotifikacije ();
			} else {
				ProveriPosleVremenskePauze ();
				
				poceoMiniIgricu = false;
				odigraoMiniIgricu = false;
				
				ObrishiStareNotifikacije ();
				Komunikacija.moguNotifikacije = true;			
			}					
		}
	}

	private void ZakaziSveNotifikacije(){
		// Schedules nothing unless both Komunikacija flags allow it. The need-based schedulers use
		// id 100; the fixed reminders use 101–105.
		if (Komunikacija.moguNotifikacije && Komunikacija.notifDozvojene) {
				ZakaziNotifikacije ();
				ZakaziNotifikacijuTrening ();
				ZakaziNotifikacijuBolestan ();	
				ZakaziNotifikacijuZaSedamDana();
				ZakaziNotifikacijuZaDesetDana();	
				ZakaziNotifikacijuStvari();
		}
	}

	/// <summary>
	/// Skips the spacing rules of VratiVremeNotifikacije: the delay is used as given, raised to at
	/// least 60 s.
	/// </summary>
	private void ZakaziFinalnuNotifikacijuBezUslova(int brojPoruke, int zaKojeVreme, int idNotifikacije){
		
		if(zaKojeVreme<60)
		{
			zaKojeVreme=60;
		}
		
		string porukaNotifikacija;
		
		// The message language comes from the jezik preference, defaulting to Engleski. Arabic
		// text is reshaped with ArabicFixer before sending.
		string tempJezik = PlayerPrefs.GetString("jezik","Engleski");
		TextAsset aset =(TextAsset)Resources.Load("Lokalizacija/Notifikacije/"+tempJezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		// The message is picked by child index under the first node of the localized XML, so
		// brojPoruke must stay within that file's list.
		XmlNode koren = xmlDoc.FirstChild;
		porukaNotifikacija = koren.ChildNodes[brojPoruke].InnerText;
		
		if (tempJezik == "Arapski") {
						porukaNotifikacija = ArabicFixer.Fix (porukaNotifikacija);
		}

		Debug.Log ("ZakazujeBezUslova: " + porukaNotifikacija + " sa id:" + idNotifikacije+" za: " + zaKojeVreme);
		// Passes the text, id and delay in seconds to the NotifikacijaStandardna method of the
		// current Android activity.
		using (AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject aktivnost = up.GetStatic<AndroidJavaObject> ("currentActivity")) {
				aktivnost.Call ("NotifikacijaStandardna", porukaNotifikacija, idNotifikacije, zaKojeVreme);
			}
		}
	}

	/// <summary>
	/// Like ZakaziFinalnuNotifikacijuBezUslova, but the fire time comes from
	/// VratiVremeNotifikacije, is moved out of night hours, and is converted back to seconds from
	/// now.
	/// </summary>
	private void ZakaziFinalnuNotifikaciju(int brojPoruke, int zaKojeVreme, int idNotifikacije)
	{
		
		if(zaKojeVreme<60)
		{
			zaKojeVreme=60;						
		}

		string porukaNotifikacija;
		
		string tempJezik = PlayerPrefs.GetString("jezik","Engleski");
		TextAsset aset =(TextAsset)Resources.Load("Lokalizacija/Notifikacije/"+tempJezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode koren = xmlDoc.FirstChild;
		porukaNotifikacija = koren.ChildNodes[brojPoruke].InnerText;

		if (tempJezik == "Arapski") {
						porukaNotifikacija = ArabicFixer.Fix (porukaNotifikacija);
		}

		DateTime customTime = VratiVremeNotifikacije (zaKojeVreme);				

		// A fire time at night moves to the 9 o'clock hour, minutes kept: from 22:00 past midnight
		// first, so 22:30 becomes 09:30 the next morning; before 09:00 on, so 07:40 becomes 09:40.
		if(customTime.Hour > 21){
			customTime = customTime.AddHours (24 - customTime.Hour);
			customTime = customTime.AddHours (9.0f);
		}
		else if(customTime.Hour < 9){
			customTime = customTime.AddHours (9 - customTime.Hour);
		}

		// The delay passed to Android is recomputed from the adjusted time; the earlier 60 s
		// minimum is not applied again here.
		int razlikaVremena = (int)customTime.Subtract (DateTime.Now).TotalSeconds;
		
		Debug.Log ("ZakazujeSaUslovom: " + porukaNotifikacija + " sa id:" + idNotifikacije+" za: " + razlikaVremena);
		using (AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject aktivnost = up.GetStatic<AndroidJavaObject> ("currentActivity")) {
				aktivnost.Call ("NotifikacijaStandardna", porukaNotifikacija, idNotifikacije, razlikaVremena);
			}
		}
	}

	/// <summary>
	/// Keeps a block time, stored as ZabranaNotifikacije, one hour after the last conditional
	/// notification. A new notification lands at now + delay unless that falls before the block;
	/// then it takes the block time and the block moves an hour later. First call at 10:00 with
	/// 7200 s fires at 12:00 with the block at 13:00. A later call at 12:30 with 600 s would land
	/// at 12:40, so it fires at 13:00 and the block becomes 14:00.
	/// </summary>
	private DateTime VratiVremeNotifikacije(int zaKojeVreme){
		DateTime zakaziZaKojeVreme = new DateTime();
						
		// No block stored yet: schedule at now + delay and set the block one hour after it.
		if (!PlayerPrefs.HasKey ("ZabranaNotifikacije")) {
				Debug.Log ("nema zabranu (prvi put)");
				DateTime zaZabrana = DateTime.Now.AddSeconds (zaKojeVreme+3600);	
				DateTime zaNotifikaciju = DateTime.Now.AddSeconds (zaKojeVreme);
				Debug.Log ("Vreme Ulaza je "+zaNotifikaciju);
				zakaziZaKojeVreme = zaNotifikaciju;				
				PlayerPrefs.SetString ("ZabranaNotifikacije", zaZabrana.ToBinary ().ToString ());														
				PlayerPrefs.SetString ("VremeNotifikacije", zaNotifikaciju.ToBinary ().ToString ());				
		} else {
				Debug.Log ("ima zabranu ");
				long zabranaBinarno = Convert.ToInt64 (PlayerPrefs.GetString ("ZabranaNotifikacije", DateTime.Now.ToBinary ().ToString ()));
				DateTime zabranaNotifikacije = DateTime.FromBinary (zabranaBinarno);
				TimeSpan nulaVremena = new TimeSpan(0,0,0);

				long ulazBinarno = Convert.ToInt64 (PlayerPrefs.GetString ("VremeUlazaNotifikacije", DateTime.Now.ToBinary ().ToString ()));
				DateTime ulazUIgru = DateTime.FromBinary (ulazBinarno);
		
				//vreme slanja Notifikacije
				long notifikacijaBinarno = Convert.ToInt64 (PlayerPrefs.GetString ("VremeNotifikacije", DateTime.Now.ToBinary ().ToString ()));
				DateTime notifikacija = DateTime.FromBinary (notifikacijaBinarno);
		
				// Compares the stored binary values directly. When the entry value saved by
				// ProveriPosleVremenskePauze is below the stored notification value, the block is
				// ignored and the notification goes at now + delay.
				if (ulazBinarno < notifikacijaBinarno) {
						Debug.Log ("ima zabranu  zakazivanje pre notifikacije");

						DateTime zaZabrana = DateTime.Now.AddSeconds (zaKojeVreme+3600);
						PlayerPrefs.SetString ("ZabranaNotifikacije", zaZabrana.ToBinary ().ToString ());
				
						DateTime zaNotifikaciju = DateTime.Now.AddSeconds (zaKojeVreme);
						zakaziZaKojeVreme = zaNotifikaciju;
						PlayerPrefs.SetString ("VremeNotifikacije", zaNotifikaciju.ToBinary ().ToString ());
						} else {
								Debug.Log ("ima zabranu  zakazivanje posle notifikacije");
								// The delay reaches past the block, so schedule normally and move
								// the block to an hour after it.
								if (zabranaNotifikacije.Subtract (DateTime.Now.AddSeconds (zaKojeVreme)) < nulaVremena) {
										Debug.Log ("ima zabranu  zakazivanje posle zabrane");

										DateTime zaZabrana = DateTime.Now.AddSeconds (zaKojeVreme+3600);
										PlayerPrefs.SetString ("ZabranaNotifikacije", zaZabrana.ToBinary ().ToString ());

										DateTime zaNotifikaciju = DateTime.Now.AddSeconds (zaKojeVreme);
										zakaziZaKojeVreme = zaNotifikaciju;
										PlayerPrefs.SetString ("VremeNotifikacije", zaNotifikaciju.ToBinary ().ToString ());
								} else {
										// The delay falls before the block, so fire at the block
										// time itself.
										Debug.Log ("ima zabranu  zakazivanje pre zabrane");

										DateTime zaZabrana = zabranaNotifikacije.AddSeconds (3600);
										PlayerPrefs.SetString ("ZabranaNotifikacije", zaZabrana.ToBinary ().ToString ());

										DateTime zaNotifikaciju = zabranaNotifikacije;
										zakaziZaKojeVreme = zaNotifikaciju;
										PlayerPrefs.SetString ("VremeNotifikacije", zaNotifikaciju.ToBinary ().ToString ());
								}
						}
		}

		return zakaziZaKojeVreme;
	}

	/// <summary>
	/// Clears old notifications, then picks one need-based message. While sleeping it is the
	/// wake-up message. Otherwise each value times its seconds per point estimates when it reaches
	/// zero: cleanliness is doubled to match its halved offline rate, teeth use 3600 s per point.
	/// The smallest wins, with ties going in the order sleep, kitchen, bathroom, living room, body,
	/// teeth. With first-run defaults and 20 s intervals, sleep 1700, living 500, kitchen 1100,
	/// bathroom 500, body 800 and teeth 72000 give the bathroom.
	/// </summary>
	private void ZakaziNotifikacije () {

		ObrishiStareNotifikacije ();

		if(SpavacaSoba.spavaAvatar == true){
			ZakaziNotifikacijuSpavacaSobaSpava();
		}
		else{								
			
			int spavac = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;
			int dnevna = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
			int kuhinja = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
			int kupatilo = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;			
			int cistoca = trenutnaVrednostCistoce *sekundeZaSmanjenjeKupatilo * 2;
			int cistocaZuba = trenutnaVrednostCistoceZuba * 3600; //cistoca Zubi svakih sat
						
			if (spavac < 0) {
				spavac = 0;
			}
			if (dnevna < 0) {
				dnevna = 0;
			}
			if (kuhinja < 0) {
				kuhinja = 0;
			}
			if (kupatilo < 0) {
				kupatilo = 0;
			}
			if (cistoca < 0) {
				cistoca = 0;
			}
			if (cistocaZuba < 0) {
				cistocaZuba = 0;
			}
			
			
			if (spavac <= dnevna && spavac <= kuhinja && 
			    spavac <= kupatilo && spavac <= cistoca && spavac <= cistocaZuba) {

				ZakaziNotifikacijuSpavacaSobaNeSpava();
				
			} else if (kuhinja <= spavac && kuhinja <= dnevna && 
			           kuhinja <= cistocaZuba && kuhinja <= kupatilo && kuhinja <= cistoca) {

				ZakaziNotifikacijuKuhinja ();				
				
			} else if (kupatilo <= spavac && kupatilo <= dnevna && 
			           kupatilo <= cistocaZuba && kupatilo <= kuhinja && kupatilo <= cistoca) {

				ZakaziNotifikacijuKupatilo ();
				
			} else if (dnevna <= spavac && dnevna <= kupatilo && 
			           dnevna <= cistocaZuba && dnevna <= kuhinja && dnevna <= cistoca) {

				ZakaziNotifikacijuDnevnaSoba();
								
			} else if (cistoca <= spavac && cistoca <= kupatilo && 
				           cistoca <= cistocaZuba && cistoca <= kuhinja && cistoca <= dnevna) {

				ZakaziNotifikacijuKadJePrljav();			
				
			} else if (cistocaZuba <= spavac && cistocaZuba <= dnevna && 
				           cistocaZuba <= kuhinja && cistocaZuba <= kupatilo && cistocaZuba <= cistoca) {

				ZakaziNotifikacijuKadSuPrljaviZubi();	

			}
		}
	}

	/// <summary>
	/// Health × 3600 s (× 60 in test mode) is when health, losing one point per hour, would reach
	/// 0. One of two messages is picked at random.
	/// </summary>
	private void ZakaziNotifikacijuBolestan () {
				int razlikaVremena = 0;
		
		if (!Komunikacija.notifTest) {
						razlikaVremena = trenutnaVrednostZdravlja * 3600;			
				} else {
						razlikaVremena = trenutnaVrednostZdravlja * 60;
				}
						
		int rTemp = UnityEngine.Random.Range (0, 2);
		if (rTemp == 0) {
			ZakaziFinalnuNotifikacijuBezUslova (21, razlikaVremena, 105);	
		} else if (rTemp == 1) {
			ZakaziFinalnuNotifikacijuBezUslova (22, razlikaVremena, 105);	
		}
					
	}
	private void ZakaziNotifikacijuKadSuPrljaviZubi () {
		// Teeth lose one point per hour, so the delay is the number of hours until zero.
		int razlikaVremena = trenutnaVrednostCistoceZuba*3600;	
		
		if(razlikaVremena < 0){
			razlikaVremena = 0;
		}

		int trenutnoVreme = DateTime.Now.Hour;
		
		// The delay is counted in whole hours and added to the current hour. If the result lands
		// from 22 to 32 (08 the next morning), or at 8 or earlier, the delay becomes the seconds
		// until the 09:00 that follows it; a later result is kept.
		// For example, at 20:15 with a 3 h delay, 23 ≥ 22, so the delay becomes 32400 + (86400 −
		// 72900) = 45900 s, which is 09:00 the next day.
		if((trenutnoVreme + razlikaVremena/60/60 >= 22 && trenutnoVreme + razlikaVremena/60/60 <= 32) || trenutnoVreme + razlikaVremena/60/60 <= 8){
			if(trenutnoVreme + razlikaVremena/60/60 <= 8){
				// A result at 8 or earlier targets 09:00 the same day. For example, at 07:30:00 the
				// delay is 32400 − 27000 = 5400 s.
				razlikaVremena = (9 * 3600) - (((trenutnoVreme) * 3600) + (DateTime.Now.Minute *60) + (DateTime.Now.Second));
			}
			else{
				razlikaVremena = (9 * 3600) + (24*3600-((trenutnoVreme) * 3600 + (DateTime.Now.Minute *60) + (DateTime.Now.Second)));
			}
		}

		int rTemp = UnityEngine.Random.Range (0, 2);
		if (rTemp == 0) {
			ZakaziFinalnuNotifikaciju (16, razlikaVremena, 100);
		} else if (rTemp == 1) {
			ZakaziFinalnuNotifikaciju (17, razlikaVremena, 100);
		} 

	}
	
	/// <summary>
	/// The body cleanliness delay uses the same doubled bathroom interval as ZakaziNotifikacije.
	/// </summary>
	private void ZakaziNotifikacijuKadJePrljav () {
		int razlikaVremena = trenutnaVrednostCistoce*sekundeZaSmanjenjeKupatilo * 2;	
		
		if(razlikaVremena < 0){
			razlikaVremena = 0;
		}

		int trenutnoVreme = DateTime.Now.Hour;
		
		// Whole hours of delay are added to the current hour. A result of 22 or more, or of 8 or
		// less, moves the delay to 09:00: today if the current hour is before 9, otherwise
		// tomorrow. At 21:10 with 3600 s, 21 + 1 = 22, so the delay becomes 32400 + (86400 −
		// 76200) = 42600 s. A long delay such as 40 h at 10:00 (50 ≥ 22) also moves to the next
		// morning. The same rule repeats in the schedulers below.
		if(trenutnoVreme + razlikaVremena/60/60 >= 22 || trenutnoVreme + razlikaVremena/60/60 <= 8){
			if(trenutnoVreme< 9){
				razlikaVremena = (9 * 3600) - (((trenutnoVreme) * 3600) + (DateTime.Now.Minute *60) + (DateTime.Now.Second));
			}
			else{
				razlikaVremena = (9 * 3600) + (24*3600-((trenutnoVreme) * 3600 + (DateTime.Now.Minute *60) + (DateTime.Now.Second)));
			}
		}

		ZakaziFinalnuNotifikaciju (5, razlikaVremena, 100);
	}
	
	private void ZakaziNotifikacijuSpavacaSobaSpava () {
		// While sleeping, the delay is the time to refill from the current energy to 100: 60
		// energy at 20 s per point gives 800 s.
		int razlikaVremena = (100-energijaSpavacaSoba) * sekundeZaPovecanjeSpavaca;
		int trenutnoVreme = DateTime.Now.Hour;
		
		if(trenutnoVreme + razlikaVremena/60/60 >= 22 || trenutnoVreme + razlikaVremena/60/60 <= 8){
			if(trenutnoVreme< 9){
				razlikaVremena = (9 * 3600) - (((trenutnoVreme) * 3600) + (DateTime.Now.Minute *60) + (DateTime.Now.Second));
			}
			else{
				razlikaVremena = (9 * 3600) + (24*3600-((trenutnoVreme) * 3600 + (DateTime.Now.Minute *60) + (DateTime.Now.Second)));
			}
		}
		ZakaziFinalnuNotifikaciju (3, razlikaVremena, 100);
	}
	
	private void ZakaziNotifikacijuSpavacaSobaNeSpava ()
	{
		// The delay is the time until bedroom energy reaches 0 while awake.
		int razlikaVremena = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;	
		if(razlikaVremena < 0){
			razlikaVremena = 0;
		}	

		int trenutnoVreme = DateTime.Now.Hour;
		
		if(trenutnoVreme + razlikaVremena/60/60 >= 22 || trenutnoVreme + razlikaVremena/60/60 <= 8){
			if(trenutnoVreme< 9){
				razlikaVremena = (9 * 3600) - (((trenutnoVreme) * 3600) + (DateTime.Now.Minute *60) + (DateTime.Now.Second));
			}
			else{
				razlikaVremena = (9 * 3600) + (24*3600-((trenutnoVreme) * 3600 + (DateTime.Now.Minute *60) + (DateTime.Now.Second)));
			}
		}

		ZakaziFinalnuNotifikaciju (4, razlikaVremena, 100);	
	}
	
	private void ZakaziNotifikacijuKuhinja () {
		// The delay is the time until the kitchen empties; one of two messages is picked at
		// random.
		int razlikaVremena = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;						
		if(razlikaVremena < 0){
			razlikaVremena = 0;
		}
				
		int trenutnoVreme = DateTime.Now.Hour;
		
		if(trenutnoVreme + razlikaVremena/60/60 >= 22 || trenutnoVreme + razlikaVremena/60/60 <= 8){
			if(trenutnoVreme< 9){
				razlikaVremena = (9 * 3600) - (((trenutnoVreme) * 3600) + (DateTime.Now.Minute *60) + (DateTime.Now.Second));
			}
			else{
				razlikaVremena = (9 * 3600) + (24*3600-((trenutnoVreme) * 3600 + (DateTime.Now.Minute *60) + (DateTime.Now.Second)));
			}
		}

		int rTemp = UnityEngine.Random.Range (0, 2);
		if (rTemp == 0) {

			ZakaziFinalnuNotifikaciju (2,razlikaVremena,100);
		}
		else 
		if(rTemp == 1)
		{

			ZakaziFinalnuNotifikaciju (10,razlikaVremena,100);

		}

	}
	
	private void ZakaziNotifikacijuKupatilo () {
		// The delay is the time until bathroom energy reaches 0.
		int razlikaVremena = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;	
		if(razlikaVremena < 0){
			razlikaVremena = 0;
		}	
		int trenutnoVreme = DateTime.Now.Hour;
		
		if(trenutnoVreme + razlikaVremena/60/60 >= 22 || trenutnoVreme + razlikaVremena/60/60 <= 8){
			if(trenutnoVreme< 9){
				razlikaVremena = (9 * 3600) - (((trenutnoVreme) * 3600) + (DateTime.Now.Minute *60) + (DateTime.Now.Second));
			}
			else{
				razlikaVremena = (9 * 3600) + (24*3600-((trenutnoVreme) * 3600 + (DateTime.Now.Minute *60) + (DateTime.Now.Second)));
			}
		}

		ZakaziFinalnuNotifikaciju (15, razlikaVremena, 100);
	}
	
	private void ZakaziNotifikacijuDnevnaSoba () {
		// The delay is the time until living-room energy reaches 0; one of four messages is picked
		// at random.
		int razlikaVremena = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;	
		if(razlikaVremena < 0){
			razlikaVremena = 0;
		}
		int trenutnoVreme = DateTime.Now.Hour;
		
		if(trenutnoVreme + razlikaVremena/60/60 >= 22 || trenutnoVreme + razlikaVremena/60/60 <= 8){
			if(trenutnoVreme< 9){
				razlikaVremena = (9 * 3600) - (((trenutnoVreme) * 3600) + (DateTime.Now.Minute *60) + (DateTime.Now.Second));
			}
			else{
				razlikaVremena = (9 * 3600) + (24*3600-((trenutnoVreme) * 3600 + (DateTime.Now.Minute *60) + (DateTime.Now.Second)));
			}
		}

		int rTemp = UnityEngine.Random.Range (0, 4);
		if (rTemp == 0) {

			ZakaziFinalnuNotifikaciju (0,razlikaVremena,100);		
		
		}			
		else if(rTemp == 1)
		{

			ZakaziFinalnuNotifikaciju (1,razlikaVremena,100);

		
		}
		else if(rTemp == 2)
		{

			ZakaziFinalnuNotifikaciju (12,razlikaVremena,100);

		
		}
		else if(rTemp == 3)
		{

			ZakaziFinalnuNotifikaciju (13,razlikaVremena,100);

		}
	
	}
	
	private void ZakaziNotifikacijuStvari ()
	{
		// Runs only when a room or dress-up list reports new items. It is then a fixed two-hour
		// reminder under id 104, with the night rule applied.
		if (pandaStvariKontrola.VratiNoveStvariDecorDnevna () > 0 || pandaStvariKontrola.VratiNoveStvariDecorKuhinja () > 0 || pandaStvariKontrola.VratiNoveStvariDecorKupatilo () > 0 || pandaStvariKontrola.VratiNoveStvariDecorSpavaca() > 0 || pandaStvariKontrola.VratiNoveStvariDressUp() > 0) {
			int razlikaVremena = 2 * 3600;
			int trenutnoVreme = DateTime.Now.Hour;
			
			if(trenutnoVreme + razlikaVremena/60/60 >= 22 || trenutnoVreme + razlikaVremena/60/60 <= 8){
				if(trenutnoVreme< 9){
					razlikaVremena = (9 * 3600) - (((trenutnoVreme) * 3600) + (DateTime.Now.Minute *60) + (DateTime.Now.Second));
				}
				else{
					razlikaVremena = (9 * 3600) + (24*3600-((trenutnoVreme) * 3600 + (DateTime.Now.Minute *60) + (DateTime.Now.Second)));
				}
			}

			ZakaziFinalnuNotifikacijuBezUslova (20, razlikaVremena, 104);	
		}
	}
	
	private void ZakaziNotifikacijuTrening ()
	{
		DateTime tr = DateTime.Now;
		long zadnjeVremeBinarno = Convert.ToInt64 (PlayerPrefs.GetString ("ZadnjeVremeVezbanja", DateTime.Now.ToBinary ().ToString ()));
		DateTime zadnjeVreme = DateTime.FromBinary (zadnjeVremeBinarno);
		// The stored last-exercise time minus now, so it is positive only while that time is still
		// ahead. With no key it defaults to now, which gives 0.
		TimeSpan razlikaVremena = zadnjeVreme.Subtract (tr);
		int razlikaVremenaSekunde = (int)razlikaVremena.TotalSeconds;
				
		int trenutnoVreme = DateTime.Now.Hour;
		
		if(trenutnoVreme + razlikaVremenaSekunde/60/60 >= 22 || trenutnoVreme + razlikaVremenaSekunde/60/60 <= 8){
			if(trenutnoVreme< 9){
				razlikaVremenaSekunde = (9 * 3600) - (((trenutnoVreme) * 3600) + (DateTime.Now.Minute *60) + (DateTime.Now.Second));
			}
			else{
				razlikaVremenaSekunde = (9 * 3600) + (24*3600-((trenutnoVreme) * 3600 + (DateTime.Now.Minute *60) + (DateTime.Now.Second)));
			}
		}

		// Only a positive delay is scheduled, with 60 s added. During night hours the night rule
		// can turn a zero delay into a positive one. The log shows the delay from before that
		// rule.
		if(razlikaVremenaSekunde>0)
		{
				Debug.Log ("Razlika vremenska Trening za Notifikaciju je " + (int)razlikaVremena.TotalSeconds);

				int rTemp = UnityEngine.Random.Range (0, 2);
				if (rTemp == 0) {

						ZakaziFinalnuNotifikacijuBezUslova (18, razlikaVremenaSekunde + 60, 103);	
				} else if (rTemp == 1) {

						ZakaziFinalnuNotifikacijuBezUslova (19, razlikaVremenaSekunde + 60, 103);	
				}		
		}
	}
	
	private void ZakaziNotifikacijuZaSedamDana () {
		
		// A reminder one week out, one of three messages, under id 101; it is not moved out of
		// night hours.
		int razlikaVremena = 60*60*24*7;					
		int rTemp = UnityEngine.Random.Range (0, 3);
		if (rTemp == 0) {
			ZakaziFinalnuNotifikacijuBezUslova (1,razlikaVremena, 101);
		} else if (rTemp == 1) {
			ZakaziFinalnuNotifikacijuBezUslova (9,razlikaVremena, 101);
		}
		else
		if (rTemp == 2) {
			ZakaziFinalnuNotifikacijuBezUslova (11,razlikaVremena, 101);

		}
		
	}

	private void ZakaziNotifikacijuZaDesetDana () {
		// A ten-day reminder, one of two messages, under id 102, also left unshifted.
		int razlikaVremena = 60*60*24*10;					
		int rTemp = UnityEngine.Random.Range (0, 2);
		if (rTemp == 0) {
						ZakaziFinalnuNotifikacijuBezUslova (6, razlikaVremena,102);
		} else if (rTemp == 1) {
						ZakaziFinalnuNotifikacijuBezUslova (14, razlikaVremena,102);
		} 
		
	}
		
	/// <summary>
	/// Clearing is sent by message to the Komunikacija object and skipped when that object is
	/// absent.
	/// </summary>
	private void ObrishiStareNotifikacije () {
		if (GameObject.Find ("Komunikacija") != null)
			GameObject.Find ("Komunikacija").SendMessage ("ObrishiStareNotifikacije");
	}

	#endregion
}
