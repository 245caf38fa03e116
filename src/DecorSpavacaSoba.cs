/*
 * Drives the bedroom customisation screen, where the player previews and picks a wall pattern,
 * bedding, lamp and bed. Each category keeps a previewed index and a chosen index. Arrow and
 * category buttons move the previewed index, which swaps a material texture or toggles paired
 * scene objects; ProveriDeo then decides whether the shown item is chosen, owned, buyable or still
 * level-locked. Ownership marks, first-view marks and chosen indices live in PlayerPrefs under
 * per-category keys with the item index appended, and the level and price tables use the same
 * indices. Switching category or disabling the screen reverts every preview back to the chosen
 * items.
 */
using System;

using UnityEngine;




/// <summary>
/// One component holds all four categories; nearly every method branches on TrenutnoSelektovan to
/// pick the category-specific arrays, keys and methods.
/// </summary>
public class DecorSpavacaSoba : MonoBehaviour {



	public Camera HudCamera;

	public CoinsKontroler kontrolaNovcica;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;



	public KontrolaAnimacija animacije;

	public KontrolaZvuka ctrlZvuka;

	/// <summary>
	/// Action buttons, of which PromeniDugme shows exactly one, chosen by the state index that
	/// ProveriDeo computes.
	/// </summary>
	public GameObject[] DugmiciSelect;

	/// <summary>
	/// One highlight per category, ordered like TrenutnoSelektovan. Selektuj shows only the
	/// selected one and uses each one's grandparent name to find the category button whose blinking
	/// it toggles.
	/// </summary>
	public GameObject[] PlaviDugmici;



	/// <summary>
	/// Shared material whose texture and tiling are replaced while previewing walls, so every
	/// renderer using it shows the preview at once.
	/// </summary>
	public Material ZidMat;

	public Material PosteljinaMat;



	/// <summary>
	/// Paired by index with LampePravi. Loops run over LampePravi.Length but also index LampeDress,
	/// so LampeDress must be at least as long.
	/// </summary>
	public GameObject[] LampeDress;

	public GameObject[] LampePravi;



	public GameObject[] KrevetiDress;

	public GameObject[] KrevetiPravi;



	/// <summary>
	/// Any value outside 0 to 3 makes the category-dependent methods do nothing.
	/// </summary>
	private int TrenutnoSelektovan;

	/// <summary>
	/// Each category has a Trenutni (previewed) index and an Izabran (chosen and saved) index;
	/// VratiNaOdabrane makes each pair equal again.
	/// </summary>
	private int BrojTrenutanZid;

	private int BrojIzabranZid;

	private int BrojTrenutnaPosteljina;

	private int BrojIzabranaPosteljina;

	private int BrojTrenutnaLampa;

	private int BrojIzabranaLampa;

	private int BrojTrenutniKrevet;

	private int BrojIzabranKrevet;



	/// <summary>
	/// Minimum player level per wall index. A value of 1 means available from the start, and higher
	/// values unlock with level and are marked owned by Awake. For example, index 18 needs level
	/// 12.
	/// </summary>
	private int[] ZidoviLeveli = new int[26]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,6,12,20,26,35,43,54,60,70};


	private int[] PosteljineLeveli = new int[]{1,1,1,1,1,1,1,1,1,1,1,6,12,20,26,35,43,54,60,70};


	private int[] LampeLeveli = new int[]{1,1,1,4,12,20,26,39,44,55,59,66};

	private int[] KrevetiLeveli = new int[]{1,1,6,9,13,25,33,42,48,59,65};

	public GameObject notEnoughtEkran;

	public GameObject notifZid;

	public GameObject notifPosteljina;

	public GameObject notifLampa;

	public GameObject notifKrevet;

	public GameObject  NewStuff;

	public TextMesh unlocksAtText;

	public TextMesh cenaItemaText;

	/// <summary>
	/// Prices aligned by index with ZidoviLeveli; passed to the coin check when buying and shown in
	/// cenaItemaText.
	/// </summary>
	private int[] ceneZidoviSpavaca = new int[26]{1,20,20,20,20,20,40,40,50,50,50,50,50,50,50,50,50,1,1,100,100,1,1,100,1,100};

	private int[] cenePosteljine = new int[]{1,20,20,20,20,20,40,40,50,50,50,1,1,100,100,1,1,100,1,100} ;

	private int[] ceneLampe = new int[]{1,100,200,50,50,80,1,100,120,1,1,1};

	private int[] ceneKreveti = new int[]{1,300,1,1,150,200,1,300,1,300,1};


	/// <summary>
	/// Name of the object under the pointer at press time, kept until release so the release can be
	/// compared with it.
	/// </summary>
	private string rez = string.Empty;

	/// <summary>
	/// Scratch counters used only inside PodesiNotifikacijeNovihStvari, which zeroes them at both
	/// its start and its end.
	/// </summary>
	private int brojNovihZidova;

	private int brojNovihPosteljina;

	private int brojNovihLampi;

	private int brojNovihKreveta;

	/// <summary>
	/// Written by IspitajSledeciElement when it returns true, and read by the Promeni* methods when
	/// called with 1.
	/// </summary>
	private int noviBroj;

	/// <summary>
	/// Loads the chosen indices (0 when no key exists) and copies them into the previewed ones.
	/// Selektuj(0) then opens the wall category, which also reverts the scene to the chosen items
	/// and refreshes the action button, and finally the badges are recomputed.
	/// </summary>
	void OnEnable () {



		BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidSpavaca",0);

		BrojTrenutanZid =  BrojIzabranZid;

		BrojIzabranaPosteljina = PlayerPrefs.GetInt("SelektovanaPosteljina",0);

		BrojTrenutnaPosteljina = BrojIzabranaPosteljina;

		BrojIzabranaLampa = PlayerPrefs.GetInt("SelektovanaLampa",0);

		BrojTrenutnaLampa = BrojIzabranaLampa;

		BrojIzabranKrevet = PlayerPrefs.GetInt("SelektovanKrevet",0);

		BrojTrenutniKrevet = BrojIzabranKrevet;


		Selektuj(0);

		PodesiNotifikacijeNovihStvari();

	}

		



	void OnDisable () {

		// Previews are reverted only when this flag allows it; otherwise the scene keeps whatever
		// was last previewed.
		if(GPlaySkripta.mozeDisable) {

			VratiNaOdabrane();
		}

	}



	void Awake () {

		// Runs once, because the marker key is written at the end. Index 0 of each category is
		// marked owned, plus every item whose level requirement is above 1, so those cost nothing
		// once the level is reached. Items with requirement 1 beyond index 0 must be bought. For
		// example, wall 17 (level 6) is owned from the first run, while wall 1 (level 1, price 20)
		// has to be purchased.
		if(!PlayerPrefs.HasKey("BesplatnoSpavaca")) {
			int i = 0;
				PlayerPrefs.SetString("ZidoviSpavaca" + i.ToString(),"aaa");
				PlayerPrefs.SetString("PosteljinaSpavaca" + i.ToString(),"aaa");
				PlayerPrefs.SetString("LampeSpavaca" + i.ToString(),"aaa");
				PlayerPrefs.SetString("KrevetSpavaca" + i.ToString(),"aaa");

			// The HasKey check leaves any existing ownership entry untouched.
			for(int j=0;j<ZidoviLeveli.Length;j++) {
				if(ZidoviLeveli[j] > 1 && !PlayerPrefs.HasKey("ZidoviSpavaca" + j.ToString())) {
					PlayerPrefs.SetString("ZidoviSpavaca" + j.ToString(),"aaa");
				}
			}
			for(int j=0;j<PosteljineLeveli.Length;j++) {
				if(PosteljineLeveli[j] > 1 && !PlayerPrefs.HasKey("PosteljinaSpavaca" + j.ToString())) {
					
					
					PlayerPrefs.SetString("PosteljinaSpavaca" + j.ToString(),"aaa");
				}
			}

			for(int j=0;j<LampeLeveli.Length;j++) {
				if(LampeLeveli[j] > 1 && !PlayerPrefs.HasKey("LampeSpavaca" + j.ToString())) {

					PlayerPrefs.SetString("LampeSpavaca" + j.ToString(),"aaa");
				}
			}

			for(int j=0;j<KrevetiLeveli.Length;j++) {
				if(KrevetiLeveli[j] > 1 && !PlayerPrefs.HasKey("KrevetSpavaca" + j.ToString())) {

					PlayerPrefs.SetString("KrevetSpavaca" + j.ToString(),"aaa");

				}
			}
			PlayerPrefs.SetString("BesplatnoSpavaca","sss");
		}
	

	}

	/// <summary>
	/// For each category, counts items that the current level has unlocked, whose requirement is
	/// above 1, and that have no "New" key yet (never shown). For example, at level 12 walls 17 and
	/// 18 qualify, giving a wall badge of 2. The count is written to the TextMesh on child 1 of the
	/// badge, and a zero count hides the badge.
	/// </summary>
	void PodesiNotifikacijeNovihStvari() {

		brojNovihZidova = 0;
		brojNovihLampi = 0;
		brojNovihPosteljina = 0;
		brojNovihKreveta = 0;
		for(int i=0;i<ZidoviLeveli.Length;i++) {
			if(ZidoviLeveli[i] <= LevelKontroler.level && ZidoviLeveli[i] > 1 && !PlayerPrefs.HasKey("ZidoviSpavacaNew" + i.ToString())) {
				brojNovihZidova ++;
			}
		}
		
		for(int i=0;i<LampeLeveli.Length;i++) {
			if(LampeLeveli[i] <= LevelKontroler.level && LampeLeveli[i] > 1 && !PlayerPrefs.HasKey("LampeSpavacaNew" + i.ToString())) {
				brojNovihLampi ++;
			}
		}

		for(int i=0;i<PosteljineLeveli.Length;i++) {
			if(PosteljineLeveli[i] <= LevelKontroler.level && PosteljineLeveli[i] > 1 && !PlayerPrefs.HasKey("PosteljinaSpavacaNew" + i.ToString())) {
				brojNovihPosteljina ++;
			}
		}
		
		for(int i=0;i<KrevetiLeveli.Length;i++) {
			if(KrevetiLeveli[i] <= LevelKontroler.level && KrevetiLeveli[i] > 1 && !PlayerPrefs.HasKey("KrevetSpavacaNew" + i.ToString())) {
				brojNovihKreveta ++;
			}
		}


		if(brojNovihZidova > 0) {
			notifZid.SetActive(true);
			notifZid.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihZidova.ToString();
		}else {
			notifZid.SetActive(false);
		}

		if(brojNovihLampi > 0) {
			notifLampa.SetActive(true);
			notifLampa.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihLampi.ToString();
		}else {
			notifLampa.SetActive(false);
		}
		
		if(brojNovihPosteljina > 0) {
			notifPosteljina.SetActive(true);
			notifPosteljina.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihPosteljina.ToString();
		}else {
			notifPosteljina.SetActive(false);
		}
		
		if(brojNovihKreveta > 0) {
			notifKrevet.SetActive(true);
			notifKrevet.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihKreveta.ToString();
		}else {
			notifKrevet.SetActive(false);
		}

		// Zeroed again so no stale count survives into the next call.
		brojNovihZidova = 0;
		brojNovihLampi = 0;
		brojNovihPosteljina = 0;
		brojNovihKreveta = 0;
		
	}


	/// <summary>
	/// Same condition as the badge counting, but returns at the first matching index in ascending
	/// order and stores it in noviBroj. Because ProveriDeo marks the shown item as seen, repeated
	/// calls walk through the new items one by one: at level 20 the wall calls give 17, then 18,
	/// then 19. Returns false when nothing matches or arg is outside 0 to 3.
	/// </summary>
	private bool IspitajSledeciElement(int arg) {


		if(arg == 0) {
			for(int i=0;i<ZidoviLeveli.Length;i++) {
				if(ZidoviLeveli[i] <= LevelKontroler.level && ZidoviLeveli[i] > 1 && !PlayerPrefs.HasKey("ZidoviSpavacaNew" + i.ToString())) {
					noviBroj = i;
					return true;
				}
			}
		}else if(arg == 1) {
			for(int i=0;i<PosteljineLeveli.Length;i++) {
				if(PosteljineLeveli[i] <= LevelKontroler.level && PosteljineLeveli[i] > 1 && !PlayerPrefs.HasKey("PosteljinaSpavacaNew" + i.ToString())) {
					noviBroj = i;
					return true;
				}
			}
		}else if(arg == 2) {
			for(int i=0;i<LampeLeveli.Length;i++) {
				if(LampeLeveli[i] <= LevelKontroler.level && LampeLeveli[i] > 1 && !PlayerPrefs.HasKey("LampeSpavacaNew" + i.ToString())) {
					noviBroj = i;
					return true;
				}
			}
		}else if(arg == 3) {
			for(int i=0;i<KrevetiLeveli.Length;i++) {
				if(KrevetiLeveli[i] <= LevelKontroler.level && KrevetiLeveli[i] > 1 && !PlayerPrefs.HasKey("KrevetSpavacaNew" + i.ToString())) {
					noviBroj = i;
					return true;
				}
			}
		}

		return false;

	}

	
	// Update is called once per frame
	void Update () {




		// With the Komunikacija flag set, Escape asks the Komunikacija object to close its
		// overlay; otherwise it goes back to the previous room unless the not-enough-coins screen
		// is showing.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost) {
				
				
				if(GameObject.Find("Komunikacija") != null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
				
			} else {
				if(!notEnoughtEkran.activeInHierarchy) {
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
			}
		}


		
		// A click counts only if press and release hit the same object name, so dragging off a
		// button cancels it.
		if(Input.GetMouseButtonDown(0)) {
			
			
			rez = RaycastFunct(Input.mousePosition);
			
			if(rez.Contains("Duggme")) {
				AnimacijaDugmeta(rez,0);
			}
			
		}else if (Input.GetMouseButtonUp (0)) {
			if (rez.Contains ("Duggme")) {
				
				string sada = RaycastFunct (Input.mousePosition);
				
				if(rez == sada) {
					// A category button first switches category if needed; Selektuj reverts the
					// previous category's preview. Either way it then jumps to the first unseen
					// unlocked item, or steps one to the right when there is none.
					if (sada == "ZidDuggme") { 
						
						ctrlZvuka.PustiZvuk(62);
						
						if(TrenutnoSelektovan == 0) {


							if(IspitajSledeciElement(TrenutnoSelektovan)) {
								PromeniZidDesno(1);
							}else {
								PromeniZidDesno(2);
							}
							
							ProveriDeo();
						}else {
							Selektuj(0);

							if(IspitajSledeciElement(TrenutnoSelektovan)) {
								PromeniZidDesno(1);
							}else {
								PromeniZidDesno(2);
							}
							
							ProveriDeo();
						}
						
					}else if(sada == "PosteljinaDuggme") { 

						ctrlZvuka.PustiZvuk(62);
						
						if(TrenutnoSelektovan == 1) {
							if(IspitajSledeciElement(TrenutnoSelektovan)) {
								PromeniPosteljinuDesno(1);
							}else {
								PromeniPosteljinuDesno(2);
							}
							
							ProveriDeo();
						}else {
							Selektuj(1);
							if(IspitajSledeciElement(TrenutnoSelektovan)) {
								PromeniPosteljinuDesno(1);
							}else {
								PromeniPosteljinuDesno(2);
							}
							
							ProveriDeo();
						}
					}else if(sada == "LampaDuggme") {

						ctrlZvuka.PustiZvuk(62);
						
						if(TrenutnoSelektovan == 2) {

							if(IspitajSledeciElement(TrenutnoSelektovan)) {
								PromeniLampuDesno(1);
							}else {
								PromeniLampuDesno(2);
							}
							
							ProveriDeo();
						}else {
							Selektuj(2);

							if(IspitajSledeciElement(TrenutnoSelektovan)) {
								PromeniLampuDesno(1);
							}else {
								PromeniLampuDesno(2);
							}
							
							ProveriDeo();
						}
					}else if(sada == "KrevetDuggme") { 



						ctrlZvuka.PustiZvuk(62);
						if(TrenutnoSelektovan == 3) {

							if(IspitajSledeciElement(TrenutnoSelektovan)) {
								PromeniKrevetDesno(1);
							}else {
								PromeniKrevetDesno(2);
							}
							
							ProveriDeo();
						}else {
							Selektuj(3);


							if(IspitajSledeciElement(TrenutnoSelektovan)) {
								PromeniKrevetDesno(1);
							}else {
								PromeniKrevetDesno(2);
							}
							
							ProveriDeo();
						}
					}else if(sada == "StrelicaLevoDuggme") { 

						ctrlZvuka.PustiZvuk(62);
						PromeniLevo();
						
						ProveriDeo();
						
					}else if(sada == "StrelicaDesnoDuggme") {

						ctrlZvuka.PustiZvuk(62);
						PromeniDesno();
						
						ProveriDeo();
						
					}else if(sada == "ZakljucanoDuggme") { 

						// A locked item only plays a sound; nothing is bought or chosen.
						ctrlZvuka.PustiZvuk(57);
						Debug.Log("zakljucano je kupi ga skuplje");

						// nemas dovoljno sreca za ovo 
					}else if(sada == "OtkljucanoDuggme") {


						ctrlZvuka.PustiZvuk(16);

						// klik na ovaj dugme je otkljucano ali nije kupljeno
						Debug.Log("otkljucano je kupi ga");
						// Owned-by-level-but-unbought item: tries to buy it with coins.
						OtkljucanoJeKupi();

					}else if(sada == "UpaljenoDuggme") { 


						ctrlZvuka.PustiZvuk(63);
						Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
						// An owned item is chosen and saved, and ProveriDeo then shows the chosen
						// state.
						IzaberiDeo();
						ProveriDeo();

						// postaviti radjka da se upali
						KontrolaAnimacija.RadujeSe = true;

					}else if(sada == "CloseDuggme") { 

						ctrlZvuka.PustiZvuk(0);
						kontrolaProtoka.UpaliPrethodnuSobu();
					}else if(sada == "CoinsHolderDuggme") { 
						ctrlZvuka.PustiZvuk(0);

						kontrolaProtoka.UpaliShopZaCoins();

					}

					// Badges are recomputed after every completed click, since ProveriDeo may have
					// just marked an item as seen.
					PodesiNotifikacijeNovihStvari();
				}
			
			}
			// Runs on every release, even when the press missed all buttons; it then acts on pom
			// from the last press.
			AnimacijaDugmeta(rez,1);
		}


	}

	/// <summary>
	/// When the coin check passes, IzaberiDeo saves the choice first, so ProveriDeo sees previewed
	/// equal to chosen and shows state 0; only after that is the ownership key written. When the
	/// check fails, the coin shop opens instead.
	/// </summary>
	private void OtkljucanoJeKupi() {

		if(TrenutnoSelektovan == 0) {
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneZidoviSpavaca[BrojTrenutanZid])) {

				IzaberiDeo();
				ProveriDeo();
				
				PlayerPrefs.SetString("ZidoviSpavaca" + BrojTrenutanZid.ToString(),"aaa");

				// postaviti radjka da se upali
				KontrolaAnimacija.RadujeSe = true;
				
			}else {
				
				PrikaziNemaPare();
			}
			
		}else if(TrenutnoSelektovan == 1) {
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(cenePosteljine[BrojTrenutnaPosteljina])) {

				IzaberiDeo();
				ProveriDeo();
				
				PlayerPrefs.SetString("PosteljinaSpavaca" + BrojTrenutnaPosteljina.ToString(),"aaa");

				// postaviti radjka da se upali
				KontrolaAnimacija.RadujeSe = true;
				
			}else {
				
				PrikaziNemaPare();
			}
		}else if(TrenutnoSelektovan == 2) {
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneLampe[BrojTrenutnaLampa])) {

				IzaberiDeo();
				ProveriDeo();
				
				PlayerPrefs.SetString("LampeSpavaca" + BrojTrenutnaLampa.ToString(),"aaa");

				// postaviti radjka da se upali
				KontrolaAnimacija.RadujeSe = true;
				
			}else {
				
				PrikaziNemaPare();
			}
		}else if(TrenutnoSelektovan == 3) {
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneKreveti[BrojTrenutniKrevet])) {

				IzaberiDeo();
				ProveriDeo();
				
				PlayerPrefs.SetString("KrevetSpavaca" + BrojTrenutniKrevet.ToString(),"aaa");

				// postaviti radjka da se upali
				KontrolaAnimacija.RadujeSe = true;
				
			}else {
				
				PrikaziNemaPare();
			}
		}
	}

	private void PrikaziNemaPare() {
		
		Debug.Log("nema novcice");
		
		kontrolaProtoka.UpaliShopZaCoins();
	}


	/// <summary>
	/// While any unseen unlocked item exists, the left arrow also jumps to it instead of stepping
	/// back one.
	/// </summary>
	public void PromeniLevo() {

		if(TrenutnoSelektovan == 0) {
			if(IspitajSledeciElement(TrenutnoSelektovan)) {
				PromeniZidLevo(1);
			}else {
				PromeniZidLevo(2);
			}
		}else if(TrenutnoSelektovan == 1) {
			if(IspitajSledeciElement(TrenutnoSelektovan)) {
				PromeniPosteljinuLevo(1);
			}else {
				PromeniPosteljinuLevo(2);
			}
		}else if(TrenutnoSelektovan == 2) {
			if(IspitajSledeciElement(TrenutnoSelektovan)) {
				PromeniLampuLevo(1);
			}else {
				PromeniLampuLevo(2);
			}
		}else if(TrenutnoSelektovan == 3) {
			if(IspitajSledeciElement(TrenutnoSelektovan)) {
				PromeniKrevetLevo(1);
			}else {
				PromeniKrevetLevo(2);
			}
		}
	}

	public void PromeniDesno() {

		if(TrenutnoSelektovan == 0) {
			if(IspitajSledeciElement(TrenutnoSelektovan)) {
				PromeniZidDesno(1);
			}else {
				PromeniZidDesno(2);
			}
		}else if(TrenutnoSelektovan == 1) {
			if(IspitajSledeciElement(TrenutnoSelektovan)) {
				PromeniPosteljinuDesno(1);
			}else {
				PromeniPosteljinuDesno(2);
			}
		}else if(TrenutnoSelektovan == 2) {
			if(IspitajSledeciElement(TrenutnoSelektovan)) {
				PromeniLampuDesno(1);
			}else {
				PromeniLampuDesno(2);
			}
		}else if(TrenutnoSelektovan == 3) {
			if(IspitajSledeciElement(TrenutnoSelektovan)) {
				PromeniKrevetDesno(1);
			}else {
				PromeniKrevetDesno(2);
			}
		}

	}

	/// <summary>
	/// Besides moving the highlight and blinking to the chosen category, this reverts all previews
	/// and refreshes the action button for the new category.
	/// </summary>
	public void Selektuj (int deo) {

		TrenutnoSelektovan = deo; // 0 - Zid, 1 - Posteljina, 2 - Lampa, 3 - Krevet

		for(int i=0;i<PlaviDugmici.Length;i++) {
			if(i == deo) {
				// GameObject.Find returns only an active object with this name, so the name must
				// be unique in the scene; the null checks skip the animator call when nothing is
				// found.
				string treperovani = PlaviDugmici[i].transform.parent.parent.gameObject.name;
		
				PlaviDugmici[i].SetActive(true);
				
				if(GameObject.Find(treperovani) != null && GameObject.Find(treperovani).GetComponent<Animator>() != null) {
					
					GameObject.Find(treperovani).GetComponent<Animator>().SetBool("treperiDugme",true);
				}
				
				
				
			}else {
				PlaviDugmici[i].SetActive(false);
				
				string treperovani = PlaviDugmici[i].transform.parent.parent.gameObject.name;
			
				if(GameObject.Find(treperovani) != null && GameObject.Find(treperovani).GetComponent<Animator>() != null) {
					
					GameObject.Find(treperovani).GetComponent<Animator>().SetBool("treperiDugme",false);
				}
				
			}
		}

		// Reverting here keeps at most one category's preview out of step with its chosen item.
		VratiNaOdabrane ();
		ProveriDeo();
	}

	public void IzaberiDeo () {
		if (TrenutnoSelektovan == 0) {
						IzaberiZid ();
				} else if (TrenutnoSelektovan == 1) {
						IzaberiPosteljinu ();
				} else if (TrenutnoSelektovan == 2) {
						IzaberiLampu ();
				} else if (TrenutnoSelektovan == 3) {
						IzaberiKrevet ();
				}
	}

	/// <summary>
	/// With arg 1 the index jumps to noviBroj; any other value steps by one. It wraps by the
	/// LampeDress length, so with 12 lamps, stepping from 11 gives 0.
	/// </summary>
	public void PromeniLampuDesno (int arg) {
			if (arg == 1) {
				BrojTrenutnaLampa = noviBroj;
			} else {			
				BrojTrenutnaLampa++;
			}
			if (BrojTrenutnaLampa > LampeDress.Length - 1) {
					BrojTrenutnaLampa = 0;
			}
			PrebaciSlikuLampa (BrojTrenutnaLampa);


	}

	public void PromeniLampuLevo (int arg) {
			if (arg == 1) {
				BrojTrenutnaLampa = noviBroj;
			} else {			
				BrojTrenutnaLampa--;
			}
			if (BrojTrenutnaLampa < 0) {
					BrojTrenutnaLampa = LampeDress.Length - 1;
			}
			PrebaciSlikuLampa (BrojTrenutnaLampa);


	}

	public void PromeniPosteljinuDesno (int arg) {
		if (arg == 1) {
			BrojTrenutnaPosteljina = noviBroj;
		} else {			
			BrojTrenutnaPosteljina++;
		}
			
		// Bedding wraps at a fixed 19, which matches the 20 entries of PosteljineLeveli; 19 + 1
		// gives 0.
		if (BrojTrenutnaPosteljina > 19) {
					BrojTrenutnaPosteljina = 0;
		}
		PrebaciSlikuPosteljina (BrojTrenutnaPosteljina);

	}

	public void PromeniPosteljinuLevo (int arg) {
		if (arg == 1) {
			BrojTrenutnaPosteljina = noviBroj;
		} else {			
			BrojTrenutnaPosteljina--;
		}
					if (BrojTrenutnaPosteljina < 0) {
							BrojTrenutnaPosteljina = 19;
					}
					PrebaciSlikuPosteljina (BrojTrenutnaPosteljina);
			
		
	}

	public void PromeniZidDesno (int arg) {
			if (arg == 1) {
				BrojTrenutanZid = noviBroj;
			} else {			
				BrojTrenutanZid++;
			}
			
			// Walls wrap at a fixed 25, which matches the 26 entries of ZidoviLeveli and
			// TilingXZid.
			if (BrojTrenutanZid > 25) {
				BrojTrenutanZid = 0;
			}
			PrebaciSlikuZid (BrojTrenutanZid);

	}


	public void PromeniZidLevo (int arg) {

		if (arg == 1) {
			BrojTrenutanZid = noviBroj;
		} else {			
			BrojTrenutanZid--;
		}
		if (BrojTrenutanZid < 0) {
			BrojTrenutanZid = 25;
				}
				PrebaciSlikuZid (BrojTrenutanZid);
		
	}

	public void PromeniKrevetDesno (int arg) {
		if (arg == 1) {
			BrojTrenutniKrevet = noviBroj;
		} else {			
			BrojTrenutniKrevet++;
		}
			if (BrojTrenutniKrevet > KrevetiDress.Length - 1) {
					BrojTrenutniKrevet = 0;
			}
			PrebaciSlikuKrevet (BrojTrenutniKrevet);

	}

	public void PromeniKrevetLevo (int arg) {
		if (arg == 1) {
			BrojTrenutniKrevet = noviBroj;
		} else {			
			BrojTrenutniKrevet--;
		}
			if (BrojTrenutniKrevet < 0) {
					BrojTrenutniKrevet =  KrevetiDress.Length - 1;
			}
			PrebaciSlikuKrevet (BrojTrenutniKrevet);


	}



	/// <summary>
	/// Each Izaberi* method copies the preview into the chosen index and saves it to PlayerPrefs
	/// straight away.
	/// </summary>
	private void IzaberiLampu () {
		BrojIzabranaLampa = BrojTrenutnaLampa;
		PlayerPrefs.SetInt ("SelektovanaLampa", BrojIzabranaLampa);
	}

	private void IzaberiZid () {
		BrojIzabranZid = BrojTrenutanZid;
			PlayerPrefs.SetInt ("SelektovanZidSpavaca", BrojIzabranZid);
	}

	private void IzaberiPosteljinu () {
		BrojIzabranaPosteljina = BrojTrenutnaPosteljina;
			PlayerPrefs.SetInt ("SelektovanaPosteljina", BrojIzabranaPosteljina);
	}

	private void IzaberiKrevet () {
		BrojIzabranKrevet = BrojTrenutniKrevet;
		PlayerPrefs.SetInt ("SelektovanKrevet", BrojIzabranKrevet);

		// Choosing bed 4 notifies the brojacAchivement object only when the network flag is set
		// and that object exists.
		if(BrojIzabranKrevet == 4 && Komunikacija.ImaNet && GameObject.Find("brojacAchivement") != null) {
			GameObject.Find("brojacAchivement").SendMessage("PostaviHalloweenKrevet");
		}

	}

	/// <summary>
	/// Shows only index broj in both arrays; an index outside the range hides every lamp.
	/// </summary>
	private void PrebaciSlikuLampa (int broj) {
			for(int i=0;i<LampePravi.Length;i++) {
					if(i == broj) {
					LampeDress[i].SetActive(true);
					LampePravi[i].SetActive(true);
				}else {
					LampeDress[i].SetActive(false);
					LampePravi[i].SetActive(false);
				}
			}
	}

	private void PrebaciSlikuKrevet (int broj) {
			for(int i=0;i<KrevetiPravi.Length;i++) {
					if(i == broj) {
					KrevetiDress[i].SetActive(true);
					KrevetiPravi[i].SetActive(true);
				}else {
					KrevetiDress[i].SetActive(false);
					KrevetiPravi[i].SetActive(false);
				}
			}
	}

	/// <summary>
	/// Tiling per wall index, applied to both axes.
	/// </summary>
	public static float[] TilingXZid = new float[] {8f,8f,5f,4f,5f,5f,5f,5f,5f,4f,10f,10f,8f,5f,10f,10f,5f,8f,8f,8f,6f,8f,6f,8f,8f,10f};
	private void PrebaciSlikuZid (int broj) {

		// The texture is loaded by index from the Resources folder, and the as cast gives null if
		// the asset is missing or is not a Texture2D. UnloadUnusedAssets then frees the previously
		// shown texture, which nothing references any more.
		ZidMat.mainTexture = (Resources.Load("MenjanjeSoba/Spavaca/PaterniZid/" + broj.ToString()) as Texture2D);
		ZidMat.mainTextureScale = new Vector2 (TilingXZid [broj], TilingXZid [broj]);
		Resources.UnloadUnusedAssets ();
	}

	public static float[] TilingXPosteljine = new float[] {5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f};
	private void PrebaciSlikuPosteljina (int broj) {

		PosteljinaMat.mainTexture = (Resources.Load("MenjanjeSoba/Spavaca/Posteljina/" + broj.ToString()) as Texture2D);
		PosteljinaMat.mainTextureScale = new Vector2 (TilingXPosteljine [broj], TilingXPosteljine [broj]);
		Resources.UnloadUnusedAssets ();

	}

	/// <summary>
	/// Restores all four categories to their chosen items, syncs the previewed indices, and writes
	/// the chosen indices back to PlayerPrefs.
	/// </summary>
	public void VratiNaOdabrane () {
		PrebaciSlikuZid (BrojIzabranZid );
		BrojTrenutanZid = BrojIzabranZid;

		PrebaciSlikuPosteljina (BrojIzabranaPosteljina);
		BrojTrenutnaPosteljina = BrojIzabranaPosteljina;

		for(int i=0;i<LampePravi.Length;i++) {
			if(LampePravi[i] != null) {
				LampePravi[i].SetActive(false);
			}

			if(LampeDress[i] != null) {
				LampeDress[i].SetActive(false);
			}
		}
		// The chosen index must be inside both arrays, or this throws after every lamp has already
		// been hidden.
		LampePravi [BrojIzabranaLampa].SetActive (true);
		LampeDress [BrojIzabranaLampa].SetActive (true);
		BrojTrenutnaLampa = BrojIzabranaLampa;

		for(int i=0;i<KrevetiPravi.Length;i++) {
			if(KrevetiPravi[i] != null) {
				KrevetiPravi[i].SetActive(false);
			}
			
			if(KrevetiDress[i] != null) {
				KrevetiDress[i].SetActive(false);
			}
		}
		KrevetiPravi [BrojIzabranKrevet].SetActive (true);
		KrevetiDress [BrojIzabranKrevet].SetActive (true);
		BrojTrenutniKrevet = BrojIzabranKrevet;

		PlayerPrefs.SetInt ("SelektovanZidSpavaca", BrojIzabranZid);
		PlayerPrefs.SetInt ("SelektovanaPosteljina", BrojIzabranaPosteljina);
		PlayerPrefs.SetInt ("SelektovanaLampa", BrojIzabranaLampa);
		PlayerPrefs.SetInt ("SelektovanKrevet", BrojIzabranKrevet);

	}

	/// <summary>
	/// Maps the previewed item of the current category to an action-button state: 0 when it equals
	/// the chosen item, 1 when the level allows it and it is owned, 2 when the level allows it but
	/// it is not owned, and 3 when the level is too low. The first view of an unlocked item with
	/// requirement above 1 writes its "New" key and shows NewStuff. For example, wall 20 needs
	/// level 26, so at level 25 it gives state 3 with texts "26" and "100".
	/// </summary>
	public void ProveriDeo() {

		bool jelSeNadodaoNov = false;


		if(TrenutnoSelektovan == 0) { // zid

			if(BrojTrenutanZid == BrojIzabranZid) {

				PromeniDugme(0);
				
			}else if(ZidoviLeveli[BrojTrenutanZid] <= LevelKontroler.level) {
				
				if(PlayerPrefs.HasKey("ZidoviSpavaca" + BrojTrenutanZid.ToString())) {
					PromeniDugme(1);
				}else {
					PromeniDugme(2);
				}

				//vidi dal je isk za prvi put
				if(!PlayerPrefs.HasKey("ZidoviSpavacaNew" + BrojTrenutanZid.ToString()) && ZidoviLeveli[BrojTrenutanZid] > 1) {
					// znaci nije
					PlayerPrefs.SetString("ZidoviSpavacaNew" + BrojTrenutanZid.ToString(),"aaa");
					// i znaci da se nadodal novi
					jelSeNadodaoNov = true;
				}
				
			}else {
				PromeniDugme(3);
			}

			// The unlock level and price texts are updated in every state, including the chosen
			// and owned ones.
			unlocksAtText.text = ZidoviLeveli[BrojTrenutanZid].ToString();
			cenaItemaText.text = ceneZidoviSpavaca[BrojTrenutanZid].ToString();

		}else if(TrenutnoSelektovan == 1) { // posteljina

			if(BrojTrenutnaPosteljina == BrojIzabranaPosteljina) {
				
				PromeniDugme(0);
				
			}else if(PosteljineLeveli[BrojTrenutnaPosteljina] <= LevelKontroler.level) {
				
				if(PlayerPrefs.HasKey("PosteljinaSpavaca" + BrojTrenutnaPosteljina.ToString())) {
					PromeniDugme(1);
				}else {
					PromeniDugme(2);
				}
				
				
				//vidi dal je isk za prvi put
				if(!PlayerPrefs.HasKey("PosteljinaSpavacaNew" + BrojTrenutnaPosteljina.ToString()) && PosteljineLeveli[BrojTrenutnaPosteljina] > 1) {
					// znaci nije
					PlayerPrefs.SetString("PosteljinaSpavacaNew" + BrojTrenutnaPosteljina.ToString(),"aaa");
					// i znaci da se nadodal novi
					jelSeNadodaoNov = true;
				}
				
			}else {
				PromeniDugme(3);
			}

			unlocksAtText.text = PosteljineLeveli[BrojTrenutnaPosteljina].ToString();
			cenaItemaText.text = cenePosteljine[BrojTrenutnaPosteljina].ToString();
			
		}else if(TrenutnoSelektovan == 2) { // lampa

			if(BrojTrenutnaLampa == BrojIzabranaLampa) {
				
				PromeniDugme(0);
				
			}else if(LampeLeveli[BrojTrenutnaLampa] <= LevelKontroler.level) {
				
				if(PlayerPrefs.HasKey("LampeSpavaca" + BrojTrenutnaLampa.ToString())) {
					PromeniDugme(1);
				}else {
					PromeniDugme(2);
				}
				
				
				//vidi dal je isk za prvi put
				if(!PlayerPrefs.HasKey("LampeSpavacaNew" + BrojTrenutnaLampa.ToString()) && LampeLeveli[BrojTrenutnaLampa] > 1) {
					// znaci nije
					PlayerPrefs.SetString("LampeSpavacaNew" + BrojTrenutnaLampa.ToString(),"aaa");
					// i znaci da se nadodal novi
					jelSeNadodaoNov = true;
				}
				
			}else {
				PromeniDugme(3);
			}

			unlocksAtText.text = LampeLeveli[BrojTrenutnaLampa].ToString();
			cenaItemaText.text = ceneLampe[BrojTrenutnaLampa].ToString();
			
		}else if(TrenutnoSelektovan == 3) { // krevet

			if(BrojTrenutniKrevet == BrojIzabranKrevet) {
				
				PromeniDugme(0);
				
			}else if(KrevetiLeveli[BrojTrenutniKrevet] <= LevelKontroler.level) {
				
				if(PlayerPrefs.HasKey("KrevetSpavaca" + BrojTrenutniKrevet.ToString())) {
					PromeniDugme(1);
				}else {
					PromeniDugme(2);
				}
				
				
				//vidi dal je isk za prvi put
				if(!PlayerPrefs.HasKey("KrevetSpavacaNew" + BrojTrenutniKrevet.ToString()) && KrevetiLeveli[BrojTrenutniKrevet] > 1) {
					// znaci nije
					PlayerPrefs.SetString("KrevetSpavacaNew" + BrojTrenutniKrevet.ToString(),"aaa");
					// i znaci da se nadodal novi
					jelSeNadodaoNov = true;
				}
				
			}else {
				PromeniDugme(3);
			}

			unlocksAtText.text = KrevetiLeveli[BrojTrenutniKrevet].ToString();
			cenaItemaText.text = ceneKreveti[BrojTrenutniKrevet].ToString();

		}

		// NewStuff stays visible only until the next refresh, because a seen item never sets the
		// flag again.
		if(jelSeNadodaoNov) {
			jelSeNadodaoNov = false;
			NewStuff.SetActive(true);
		}else {
			NewStuff.SetActive(false);
		}
	}
	

	/// <summary>
	/// Resets every button's scale to 1 before showing only index koji; a koji outside the array
	/// hides them all.
	/// </summary>
	public void PromeniDugme(int koji) {

		for(int i=0;i<DugmiciSelect.Length;i++) {

			DugmiciSelect[i].transform.localScale = new Vector3(1,1,1);

			if(i == koji) {
				DugmiciSelect[i].SetActive(true);
			}else {
				DugmiciSelect[i].SetActive(false);
			}
		}

	}

	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the HUD camera ray, or an
	/// empty string. An empty string never contains "Duggme", so clicks on nothing are ignored.
	/// </summary>
	private string RaycastFunct(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}

	private string pom = string.Empty;
	/// <summary>
	/// On press (on == 0) it stores the name in pom, stops blinking on category and coin-holder
	/// buttons, and sets the pressed flag. On release it clears the pressed flag and restarts
	/// blinking on those buttons. GameObject.Find is repeated for each check, so pom must name a
	/// unique active object for the animator calls to take effect.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on) {
		if (on == 0) {
			
			pom = arg;
			
			if(pom == "ZidDuggme"|| pom == "PosteljinaDuggme"|| pom == "LampaDuggme"|| pom == "KrevetDuggme" || pom == "CoinsHolderDuggme") {
				
				if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
					
					GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme",false);
				}
				
			}
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
			
		} else {
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
			if(pom == "ZidDuggme"|| pom == "PosteljinaDuggme"|| pom == "LampaDuggme"|| pom == "KrevetDuggme" || pom == "CoinsHolderDuggme") {
				
				if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
					
					GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme",true);
				}
				
				
			}
		}
	}




}
