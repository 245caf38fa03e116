/*
 * Runs the bathroom decoration screen, where the player cycles through wall, floor, carpet,
 * curtain and mirror options, previews them on shared materials, and buys or selects them. Each
 * category keeps two indices: the one being previewed and the one chosen and saved in PlayerPrefs.
 * Taps are resolved in Update by raycasting the HUD camera on press and on release; they then move
 * the preview through the Promeni*Levo/Desno methods. ProveriDeo compares the previewed item with
 * level, ownership and chosen state to pick which action button shows. Category numbers 0 wall, 1
 * floor, 2 carpet, 3 curtain and 4 mirror are shared by TrenutnoSelektovan, IspitajSledeciElement,
 * IzaberiDeo and ProveriDeo.
 */
using UnityEngine;

public class DecorKupatiloSoba : MonoBehaviour {

	/// <summary>
	/// Camera used by RaycastFunct to turn touch positions into rays against the on-screen buttons.
	/// </summary>
	public Camera HudCamera;
	public CoinsKontroler kontrolaNovcica;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaAnimacija animacije;
	public KontrolaZvuka ctrlZvuka;
	public GameObject NewStuff;


	/// <summary>
	/// Action buttons, of which PromeniDugme keeps only one active: index 0 when the preview is the
	/// chosen item, 1 when it is reachable and its ownership key exists, 2 when it is reachable
	/// without that key, and 3 when its unlock level is above the player's level.
	/// </summary>
	public GameObject[] DugmiciSelect;

	/// <summary>
	/// One highlight per category, in category order 0 to 4; Selektuj activates only the entry
	/// matching the selected category.
	/// </summary>
	public GameObject[] PlaviDugmici;
	public Material ZidMat;
	public Material PodoviMat;
	public Material ZidPlociceMat;
	public Material TepihMat;
	public Material ZavesaMat;
	public Material OgledaloMat;
	public Material StakloZidMat;
	public Material StakloPlociceMat;

	/// <summary>
	/// Mirror options are colours, not textures; the length of this array sets the mirror wrap
	/// range, so it must not exceed the 12 entries of OgledalaLeveli and ceneOgledalaKupatilo,
	/// which are indexed with the same number.
	/// </summary>
	public Color[] bojeOgledala;

	public TextMesh unlocksAtText, cenaItemaText;

	/// <summary>
	/// Currently open category, 0 to 4, as listed in the overview.
	/// </summary>
	private int TrenutnoSelektovan = 0;

	/// <summary>
	/// Index of the wall being previewed. It can differ from BrojIzabranZid until the player picks
	/// or buys the item, or until VratiNaOdabrane resets it.
	/// </summary>
	private int BrojTrenutanZid;
	/// <summary>
	/// Index of the wall chosen and saved under SelektovanZidKupatilo; the other Izabran fields
	/// follow the same pattern for their categories.
	/// </summary>
	private int BrojIzabranZid;

	private int BrojTrenutnoOgledalo;
	private int BrojIzabranOgledalo;

	private int BrojTrenutanPod;
	private int BrojIzabranPod;

	private int BrojTrenutanTepih;
	private int BrojIzabranTepih;

	private int BrojTrenutnaZavesa;
	private int BrojIzabranaZavesa;

	public GameObject notEnoughtEkran;

	public GameObject notifZid,notifOgledalo,notifTepih,notifPod,notifZavesa;

	/// <summary>
	/// Object name hit on mouse-down; it is kept so mouse-up can require the same button and so
	/// AnimacijaDugmeta can release it.
	/// </summary>
	private string rez = string.Empty;
	/// <summary>
	/// Per-category counts of newly reached, unseen items, recomputed on each call to
	/// PodesiNotifikacijeNovihStvari.
	/// </summary>
	private int brojNovihZidova;
	private int brojNovihOgledala;
	private int brojNovihTepih;
	private int brojNovihPod;
	private int brojNovihZavesa;
	private int brojNovihZidPlocice;
	/// <summary>
	/// Index of the first unseen reachable item found by IspitajSledeciElement; the Promeni methods
	/// read it when called with argument 1.
	/// </summary>
	private int noviBroj;

	
	// i ovde menjaj
	// menjaj velicinu niza, tj. broj stvari
	int[]ZidoviLeveli = {1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,8,13,27,35,43,48,54,62,67};
	/// <summary>
	/// Unlock levels per item, indexed the same way as the price and tiling tables. An entry of 1
	/// counts as a starter item, and only items above level 1 can be flagged as new.
	/// </summary>
	int[]OgledalaLeveli = {1,1,9,17,24,29,34,39,41,52,56,60};
	int[]PodoviLeveli = {1,1,1,1,1,1,1,1,1,1,1,8,13,27,35,43,48,54,62,67};
	int[]TepisiLeveli = {1,1,1,1,1,1,1,1,1,1,1,8,13,27,35,43,48,54,62,67};
	int[]ZavesaLeveli = {1,1,1,1,1,1,1,1,1,1,1,8,13,27,35,43,48,54,62,67};

	/// <summary>
	/// Prices per item, passed to the coin controller on purchase and shown in cenaItemaText; each
	/// array has the same length as its level array, 26 for walls and 20 for floors, carpets and
	/// curtains.
	/// </summary>
	int[]ceneZidoviKupatilo = {1,20,20,20,20,20,40,40,50,50,50,50,50,50,50,50,50,1,1,100,100,1,1,100,1,100};
	int[]ceneOgledalaKupatilo = {1,20,40,50,1,1,1,80,100,150,1,1};
	int[]cenePodoviKupatilo = {1,20,20,20,20,20,40,40,50,50,50,1,1,100,100,1,1,100,1,100};
	int[]ceneTepisiKupatilo = {1,20,20,20,20,20,40,40,50,50,50,1,1,100,100,1,1,100,1,100};
	int[]ceneZaveseKupatilo = {1,20,20,20,20,20,40,40,50,50,50,1,1,100,100,1,1,100,1,100};

	/// <summary>
	/// Texture scale per item, used for both axes; these are static, so every instance shares them.
	/// The wall table has 26 entries, matching the wall wrap at 25.
	/// </summary>
	public static float[] TilingXZid = {35,35,20,20,20,20,20,20,20,25,50,35,35,25,35,50,30,35,35,35,50,35,30,35,35,40};
	public static float[] TilingXPodovi = {25,25,25,20,20,20,20,20,20,20,20,25,20,20,20,20,20,20,10,20};
	public static float[] TilingXTepisi = {2,2,3,2,1,2,2,2,2,3,3,1.5f,3,3,3,3,3,3,1,3};
	public static float[] TilingXZavese = {8,6,1,5,5,3,3,7,10,6,12,12,12,8,8,8,6,5,5,8};
	public static float[] TilingXZidPlocice = {55,55,55,55,55,55,55,50,55,55,55,55,55,55,55,55,50,50,30,55};

	// Use this for initialization
	void Awake()
	{
		// Runs only once per saved profile, because the BesplatnoKupatilo marker is written at the
		// end. It writes the ownership key for item 0 of each category and for every item whose
		// unlock level is above 1. Those items then show button 1 once their level is reached,
		// while level-1 items other than index 0 keep no key and show button 2.
		if(!PlayerPrefs.HasKey("BesplatnoKupatilo")){
			// inicijalizacija prve opcije
			int init = 0;
			PlayerPrefs.SetString("ZidoviKupatilo" + init.ToString(), "aaa");
			PlayerPrefs.SetString("OgledaloKupatilo" + init.ToString(), "aaa");
			PlayerPrefs.SetString("PodoviKupatilo" + init.ToString(), "aaa");
			PlayerPrefs.SetString("TepisiKupatilo" + init.ToString(), "aaa");
			PlayerPrefs.SetString("ZavesaKupatilo" + init.ToString(), "aaa");			// end


			// sredi sve u listi da bude zakljucano
			for (int i = 0; i < ZidoviLeveli.Length; i++) {
				if (ZidoviLeveli[i] > 1 && !PlayerPrefs.HasKey("ZidoviKupatilo" + i.ToString()))
				{
					PlayerPrefs.SetString("ZidoviKupatilo" + i.ToString(), "aaa");
				}
			}
			for (int i = 0; i < OgledalaLeveli.Length; i++) {
				if (OgledalaLeveli[i] > 1 && !PlayerPrefs.HasKey("OgledaloKupatilo" + i.ToString()))
				{
					PlayerPrefs.SetString("OgledaloKupatilo" + i.ToString(), "aaa");
				}
			}
			for (int i = 0; i < PodoviLeveli.Length; i++) {
				if (PodoviLeveli[i] > 1 && !PlayerPrefs.HasKey("PodoviKupatilo" + i.ToString()))
				{
					PlayerPrefs.SetString("PodoviKupatilo" + i.ToString(), "aaa");
				}
			}
			for (int i = 0; i < TepisiLeveli.Length; i++) {
				if (TepisiLeveli[i] > 1 && !PlayerPrefs.HasKey("TepisiKupatilo" + i.ToString()))
				{
					PlayerPrefs.SetString("TepisiKupatilo" + i.ToString(), "aaa");
				}
			}
			for (int i = 0; i < ZavesaLeveli.Length; i++) {
				if (ZavesaLeveli[i] > 1 && !PlayerPrefs.HasKey("ZavesaKupatilo" + i.ToString()))
				{
					PlayerPrefs.SetString("ZavesaKupatilo" + i.ToString(), "aaa");
				}
			}					
			PlayerPrefs.SetString("BesplatnoKupatilo", "sss");
		}
	}
	
	/// <summary>
	/// Reloads the chosen indices from PlayerPrefs, defaulting to 0, and starts the preview equal
	/// to them. Selektuj(0) opens the wall category and, through VratiNaOdabrane, applies every
	/// chosen texture and colour to the materials.
	/// </summary>
	void OnEnable()
	{
		// Two calls on the animation controller are made before the screen state is rebuilt; they
		// are passed no arguments here except the value 1.
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidKupatilo", 0);
		BrojTrenutanZid = BrojIzabranZid;

		BrojIzabranOgledalo = PlayerPrefs.GetInt("SelektovanOgledaloKupatilo", 0);
		BrojTrenutnoOgledalo = BrojIzabranOgledalo;

		BrojIzabranPod = PlayerPrefs.GetInt("SelektovanPodKupatilo", 0);
		BrojTrenutanPod = BrojIzabranPod;
		
		BrojIzabranTepih = PlayerPrefs.GetInt("SelektovanTepihKupatilo", 0);
		BrojTrenutanTepih = BrojIzabranTepih;

		BrojIzabranaZavesa = PlayerPrefs.GetInt("SelektovanaZavesaKupatilo", 0);
		BrojTrenutnaZavesa = BrojIzabranaZavesa;
		Selektuj(0);		
		PodesiNotifikacijeNovihStvari();
	}

	 /// <summary>
	 /// Leaving the screen with an unsaved preview puts the materials back on the chosen items, but
	 /// only when the GPlaySkripta.mozeDisable flag allows it.
	 /// </summary>
	 void OnDisable()
    {
        
        if (GPlaySkripta.mozeDisable){
			VratiNaOdabrane();
		}
    }

	/// <summary>
	/// Counts, per category, the items whose unlock level is reached and above 1 and whose New key
	/// is not yet stored. Each badge is shown with its count in the TextMesh on child 1, or hidden
	/// at 0. Example: at level 30 with no New keys stored, walls at levels 8, 13 and 27 give a wall
	/// badge showing 3.
	/// </summary>
	private void PodesiNotifikacijeNovihStvari()
	{
		brojNovihZidova = 0;		
		for (int i = 0; i < ZidoviLeveli.Length; i++)
		{
			if (ZidoviLeveli[i] <= LevelKontroler.level && ZidoviLeveli[i] > 1 && !PlayerPrefs.HasKey("ZidoviKupatiloNew" + i.ToString())){
				brojNovihZidova += 1;				
			}
		}

		brojNovihOgledala = 0;		
		for (int i = 0; i < OgledalaLeveli.Length; i++)
		{
			if (OgledalaLeveli[i] <= LevelKontroler.level && OgledalaLeveli[i] > 1 && !PlayerPrefs.HasKey("OgledalaKupatiloNew" + i.ToString())){
				brojNovihOgledala += 1;				
			}
		}

		brojNovihTepih = 0;		
		for (int i = 0; i < TepisiLeveli.Length; i++)
		{
			if (TepisiLeveli[i] <= LevelKontroler.level && TepisiLeveli[i] > 1 && !PlayerPrefs.HasKey("TepisiKupatiloNew" + i.ToString())){
				brojNovihTepih += 1;				
			}
		}

		brojNovihPod = 0;		
		for (int i = 0; i < PodoviLeveli.Length; i++)
		{
			if (PodoviLeveli[i] <= LevelKontroler.level && PodoviLeveli[i] > 1 && !PlayerPrefs.HasKey("PodoviKupatiloNew" + i.ToString())){
				brojNovihPod += 1;				
			}
		}

		brojNovihZavesa = 0;				
		for (int i = 0; i < ZavesaLeveli.Length; i++)
		{
			if (ZavesaLeveli[i] <= LevelKontroler.level && ZavesaLeveli[i] > 1 && !PlayerPrefs.HasKey("ZavesaKupatiloNew" + i.ToString())){
				brojNovihZavesa += 1;				
			}
		}		
		// Child index 1 of each badge must hold a TextMesh, or GetComponent returns null and
		// setting text throws.
		if (brojNovihZidova > 0)
		{
			notifZid.SetActive(true);
			notifZid.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihZidova.ToString();
		}
		else
		{
			notifZid.SetActive(false);
		}
		if (brojNovihOgledala > 0)
		{
			notifOgledalo.SetActive(true);
			notifOgledalo.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihOgledala.ToString();
		}
		else
		{
			notifOgledalo.SetActive(false);
		}
		if (brojNovihTepih > 0)
		{
			notifTepih.SetActive(true);
			notifTepih.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihTepih.ToString();
		}
		else
		{
			notifTepih.SetActive(false);
		}
		if (brojNovihPod > 0)
		{
			notifPod.SetActive(true);
			notifPod.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihPod.ToString();
		}
		else
		{
			notifPod.SetActive(false);
		}
		if (brojNovihZavesa > 0)
		{
			notifZavesa.SetActive(true);
			notifZavesa.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihZavesa.ToString();
		}
		else
		{
			notifZavesa.SetActive(false);
		}

		brojNovihZidova = 0;
		brojNovihOgledala = 0;
		brojNovihTepih = 0;
		brojNovihPod = 0;
		brojNovihZidova = 0;
		brojNovihZidPlocice = 0;
	}

	/// <summary>
	/// Finds the lowest-index unseen item that is reachable and above level 1 in the given
	/// category, stores its index in noviBroj and returns true. If none is found it returns false
	/// and noviBroj keeps its previous value. The arg numbering follows TrenutnoSelektovan, so
	/// callers pass that field directly.
	/// </summary>
	private bool IspitajSledeciElement(int arg)
	{
		if (arg == 0)
		{
			for (int i = 0; i < ZidoviLeveli.Length; i++)
			{
				if (ZidoviLeveli[i] <= LevelKontroler.level && ZidoviLeveli[i] > 1 && !PlayerPrefs.HasKey("ZidoviKupatiloNew" + i.ToString()))
				{
					noviBroj = i;
					return true;
				}
			}
			Debug.Log("********* Novi Zid Kupatilo JE *********** " + noviBroj);
		}
		else if (arg == 1)
		{
			for (int i = 0; i < PodoviLeveli.Length; i++)
			{
				if (PodoviLeveli[i] <= LevelKontroler.level && PodoviLeveli[i] > 1 && !PlayerPrefs.HasKey("PodoviKupatiloNew" + i.ToString()))
				{
					noviBroj = i;
					return true;
				}
			}
			Debug.Log("********* Novi POD Kupatilo JE *********** " + noviBroj);
		}
		else if (arg == 2)
		{
			for (int i = 0; i < TepisiLeveli.Length; i++)
			{
				if (TepisiLeveli[i] <= LevelKontroler.level && TepisiLeveli[i] > 1 && !PlayerPrefs.HasKey("TepisiKupatiloNew" + i.ToString()))
				{
					noviBroj = i;
					return true;
				}
			}
			Debug.Log("********* Novi TEPIH JE *********** " + noviBroj);
		}
		else if (arg == 3)
		{
			for (int i = 0; i < ZavesaLeveli.Length; i++)
			{
				if (ZavesaLeveli[i] <= LevelKontroler.level && ZavesaLeveli[i] > 1 && !PlayerPrefs.HasKey("ZavesaKupatiloNew" + i.ToString()))
				{
					noviBroj = i;
					return true;
				}
			}
			Debug.Log("********* Nova Zavesa Kupatilo *********** " + noviBroj);
		}
		else if (arg == 4)
		{
			for (int i = 0; i < OgledalaLeveli.Length; i++)
			{
				if (OgledalaLeveli[i] <= LevelKontroler.level && OgledalaLeveli[i] > 1 && !PlayerPrefs.HasKey("OgledalaKupatiloNew" + i.ToString()))
				{
					noviBroj = i;
					return true;
				}
			}
			Debug.Log("********* Nova Ogledala Kupatilo *********** " + noviBroj);
		}		
		return false;
	}
	/// <summary>
	/// Escape first dismisses an open ad overlay through the Komunikacija object, and otherwise
	/// returns to the previous room unless the not-enough-coins screen is showing.
	/// </summary>
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// sklanjanje chartboosta
			if (Komunikacija.Chartboost){
				if (GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else if (!notEnoughtEkran.activeInHierarchy){
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		// A press only records and animates the hit button. The action runs on release, and only
		// if the same object is hit again, so dragging off a button cancels it.
		if (Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if (rez.Contains("Duggme"))
			{
				AnimacijaDugmeta(rez, 0);
			}						
		}
		else if (Input.GetMouseButtonUp(0))
		{
			if (rez.Contains("Duggme"))
			{
				string rezUp = RaycastFunct(Input.mousePosition);
				if (rez == rezUp)
				{				
					// Pressing a category button opens it, through Selektuj, if it is not already
					// open. It then jumps to the first unseen reachable item when one exists, or
					// else steps one item forward, and refreshes the button state.
					if (rezUp == "ZidDuggme")
					{
                        ctrlZvuka.PustiZvuk(62);          ////62
						if (TrenutnoSelektovan == 0)
						{
							// ProveriDeo, called after the jump, stores the New key for the shown
							// item, so repeated presses walk through the unseen items in index
							// order. Example at level 20: walls 17 and 18 are unseen, so the first
							// press shows 17, the second shows 18, and after that presses step by
							// one.
							if (IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniZidDesno(1);
							}
							else
							{
								PromeniZidDesno(2);
							}
							
							ProveriDeo();
						}
						else
						{
							Selektuj(0);
							if (IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniZidDesno(1);
							}
							else
							{
								PromeniZidDesno(2);
							}							
							ProveriDeo();
						}
						                        
					}                    
					else if (rezUp == "PodDuggme")
					{
                        ctrlZvuka.PustiZvuk(62);       //               62
						if (TrenutnoSelektovan == 1)
						{
							if (IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniPodDesno(1);
							}
							else
							{
								PromeniPodDesno(2);
							}
							
							ProveriDeo();
						}
						else
						{
							Selektuj(1);
							if (IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniPodDesno(1);
							}
							else
							{
								PromeniPodDesno(2);
							}							
							ProveriDeo();
						}
                        
					}                    
					else if (rezUp == "TepihDuggme")
					{
                        ctrlZvuka.PustiZvuk(62);       //                62
						if (TrenutnoSelektovan == 2)
						{
							if (IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniTepihDesno(1);
							}
							else
							{
								PromeniTepihDesno(2);
							}
							
							ProveriDeo();
						}
						else
						{
							Selektuj(2);
							if (IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniTepihDesno(1);
							}
							else
							{
								PromeniTepihDesno(2);
							}
							
							ProveriDeo();
						}
                        
					}                    
					else if (rezUp == "ZavesaDuggme")
					{
                        ctrlZvuka.PustiZvuk(62);         //             62
						if (TrenutnoSelektovan == 3)
						{
							if (IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniZavesuDesno(1);
							}
							else
							{
								PromeniZavesuDesno(2);
							}
							
							ProveriDeo();
						}
						else
						{
							Selektuj(3);
							if (IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniZavesuDesno(1);
							}
							else
							{
								PromeniZavesuDesno(2);
							}
							ProveriDeo();
						}
					}
					else if (rezUp == "OgledaloDuggme")
					{
                        ctrlZvuka.PustiZvuk(62);                    //62
						if (TrenutnoSelektovan == 4)
						{
							if (IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniOgledaloDesno(1);
							}
							else
							{
								PromeniOgledaloDesno(2);
							}
							
							ProveriDeo();
						}
						else
						{
							Selektuj(4);
							if (IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniOgledaloDesno(1);
							}
							else
							{
								PromeniOgledaloDesno(2);
							}
							ProveriDeo();
						}                        
					}                    
					else if (rezUp == "StrelicaLevoDuggme")
					{
                        ctrlZvuka.PustiZvuk(62);                      //        62
						PromeniLevo();
						ProveriDeo();
					}					
					else if (rezUp == "StrelicaDesnoDuggme")
					{
                        ctrlZvuka.PustiZvuk(62);                       //        62
						PromeniDesno();
						ProveriDeo();
					}
					else if (rezUp == "ZakljucanoDuggme")
					{
						ctrlZvuka.PustiZvuk(57);                  //      57
						Debug.Log("zakljucano je kupi ga skuplje");
						
					}
					else if (rezUp == "OtkljucanoDuggme")
					{
						ctrlZvuka.PustiZvuk(16);              //        16
						Debug.Log("otkljucano je kupi ga");
						OtkljucanoJeKupi();						
					}
					else if (rezUp == "UpaljenoDuggme")
					{
						ctrlZvuka.PustiZvuk(63);               //        63
						Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
						IzaberiDeo();
						ProveriDeo();
						KontrolaAnimacija.RadujeSe = true;
					}                    
					else if (rezUp == "CloseDuggme")
					{
						ctrlZvuka.PustiZvuk(0);
						kontrolaProtoka.UpaliPrethodnuSobu();						
					}                    
					else if (rezUp == "CoinsHolderDuggme")
					{
						ctrlZvuka.PustiZvuk(0);
						kontrolaProtoka.UpaliShopZaCoins();						
					}
					// Badges are recounted after every handled release, because ProveriDeo may
					// have just stored New keys.
					PodesiNotifikacijeNovihStvari();                    
				}
				
			}
			// Release animation runs for any mouse-up, including a cancelled tap, so the pressed
			// look recorded in pom is always cleared.
			AnimacijaDugmeta(rez, 1);
		}
		
	}

	/// <summary>
	/// Buys the previewed item of the open category if the coin controller accepts its price;
	/// otherwise it opens the not-enough-coins dialog. IzaberiDeo makes the preview equal the
	/// chosen index before ProveriDeo runs, so the button shows state 0 regardless of the ownership
	/// key written just after.
	/// </summary>
	private void OtkljucanoJeKupi()
	{
		if (TrenutnoSelektovan == 0)
		{
			if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneZidoviKupatilo[BrojTrenutanZid]))
			{
				// Prvo setuj da je selektovan, pa onda da je to kupljeno
				IzaberiDeo();

				ProveriDeo();
				PlayerPrefs.SetString("ZidoviKupatilo" + BrojTrenutanZid.ToString(), "aaa");
				KontrolaAnimacija.RadujeSe = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}
		else if (TrenutnoSelektovan == 1)
		{
			if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(cenePodoviKupatilo[BrojTrenutanPod]))
			{
				// Prvo setuj da je selektovan, pa onda da je to kupljeno
				IzaberiDeo();

				ProveriDeo();
				PlayerPrefs.SetString("PodoviKupatilo" + BrojTrenutanPod.ToString(), "aaa");
				KontrolaAnimacija.RadujeSe = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}				
		else if (TrenutnoSelektovan == 2)
		{
			if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneTepisiKupatilo[BrojTrenutanTepih]))
			{
				// Prvo setuj da je selektovan, pa onda da je to kupljeno
				IzaberiDeo();

				ProveriDeo();
				PlayerPrefs.SetString("TepisiKupatilo" + BrojTrenutanTepih.ToString(), "aaa");
				KontrolaAnimacija.RadujeSe = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}								
		else if (TrenutnoSelektovan == 3)
		{
			if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneZaveseKupatilo[BrojTrenutnaZavesa]))
			{
				// Prvo setuj da je selektovan, pa onda da je to kupljeno
				IzaberiDeo();

				ProveriDeo();
				PlayerPrefs.SetString("ZavesaKupatilo" + BrojTrenutnaZavesa.ToString(), "aaa");
				KontrolaAnimacija.RadujeSe = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}		
		else if (TrenutnoSelektovan == 4)
		{
			if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneOgledalaKupatilo[BrojTrenutnoOgledalo]))
			{
				// Prvo setuj da je selektovan, pa onda da je to kupljeno
				IzaberiDeo();

				ProveriDeo();
				PlayerPrefs.SetString("OgledaloKupatilo" + BrojTrenutnoOgledalo.ToString(), "aaa");
				KontrolaAnimacija.RadujeSe = true;
			}
			else
			{
				PrikaziNemaPare();
			}
		}				
	}
	/// <summary>
	/// Only logs and asks the flow controller to open the not-enough-coins dialog; nothing is
	/// saved.
	/// </summary>
	private void PrikaziNemaPare()
	{
		Debug.Log("nema novcice");
		kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
	}

	// Strelice na levo i desno koje operisu promenama
	public void PromeniLevo()
	{
		// Both arrows first look for an unseen reachable item and jump straight to it. Only when
		// none remains do they step by one, so an arrow can move the preview forward even when
		// pressed left.
		if (TrenutnoSelektovan == 0)
		{
			if (IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniZidLevo(1);
			}
			else
			{
				PromeniZidLevo(2);
			}
		}	
				
		else if (TrenutnoSelektovan == 1)
		{
			if (IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniPodLevo(1);
			}
			else
			{
				PromeniPodLevo(2);
			}
		}			
		
		else if (TrenutnoSelektovan == 2)
		{
			if (IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniTepihLevo(1);
			}
			else
			{
				PromeniTepihLevo(2);
			}
		}					

		else if (TrenutnoSelektovan == 3)
		{
			if (IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniZavesuLevo(1);
			}
			else
			{
				PromeniZavesuLevo(2);
			}
		}					
		
		else if (TrenutnoSelektovan == 4)
		{
			if (IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniOgledaloLevo(1);
			}
			else
			{
				PromeniOgledaloLevo(2);
			}
		}
	}
	public void PromeniDesno()
	{
		// Mirrors PromeniLevo but steps forward when no unseen item remains.
		if (TrenutnoSelektovan == 0)
		{
			if (IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniZidDesno(1);
			}
			else
			{
				PromeniZidDesno(2);
			}
		}			
		else if (TrenutnoSelektovan == 1)
		{
			if (IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniPodDesno(1);
			}
			else
			{
				PromeniPodDesno(2);
			}		
		}				
		else if (TrenutnoSelektovan == 2)
		{
			if (IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniTepihDesno(1);
			}
			else
			{
				PromeniTepihDesno(2);
			}	
		}							
		else if (TrenutnoSelektovan == 3)
		{
			if (IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniZavesuDesno(1);
			}
			else
			{
				PromeniZavesuDesno(2);
			}			
		}						
		else if (TrenutnoSelektovan == 4)
		{
			if (IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniOgledaloDesno(1);
			}
			else
			{
				PromeniOgledaloDesno(2);
			}			
		}	
	}
	// END Strelice na levo i desno koje operisu promenama

	public void Selektuj(int deo)
	{
		// Switching category resets every preview to the chosen items through VratiNaOdabrane, so
		// an unconfirmed preview in the previous category is discarded. The blinking animator is
		// looked up by the name of each highlight's grandparent object, so those names must be
		// unique in the scene.
		TrenutnoSelektovan = deo;

		for (int i = 0; i < PlaviDugmici.Length; i++) {

			if (i == deo) {
				string nameObjekta = PlaviDugmici[i].transform.parent.parent.gameObject.name;
				PlaviDugmici[i].SetActive(true);
				if (GameObject.Find(nameObjekta) != null && GameObject.Find(nameObjekta).GetComponent<Animator>() != null) {
					GameObject.Find(nameObjekta).GetComponent<Animator>().SetBool("treperiDugme", true);
				}
			} else {				
				PlaviDugmici[i].SetActive(false);		
				string nameObjekta = PlaviDugmici[i].transform.parent.parent.gameObject.name;
				if (GameObject.Find(nameObjekta) != null && GameObject.Find(nameObjekta).GetComponent<Animator>() != null) {
					GameObject.Find(nameObjekta).GetComponent<Animator>().SetBool("treperiDugme", false);
				}
			}
		}
		VratiNaOdabrane();
		ProveriDeo();
	}
	
	/// <summary>
	/// Commits the previewed item of the open category as chosen and saves it; values outside 0 to
	/// 4 do nothing.
	/// </summary>
	public void IzaberiDeo()
	{
		if (TrenutnoSelektovan == 0)
		{			
			IzaberiZid();
		}        
		else if (TrenutnoSelektovan == 1)
		{			
			IzaberiPod();
		}        
		else if (TrenutnoSelektovan == 2)
		{			
			IzaberiTepih();
		}        
		else if (TrenutnoSelektovan == 3)
		{			
			IzaberiZavesu();
		}        
		else if (TrenutnoSelektovan == 4)
		{			
			IzaberiOgledalo();
		}        
	}

	/// <summary>
	/// Argument 1 takes noviBroj, and any other value steps by one. Curtains wrap in 0 to 19,
	/// matching the 20 entries of their tables; for example, index 19 plus 1 becomes 0.
	/// </summary>
	public void PromeniZavesuDesno(int arg)
	{		
		if (arg == 1)
		{
			BrojTrenutnaZavesa = noviBroj;
		}
		else
		{
			BrojTrenutnaZavesa += 1;
		}
		
		if (BrojTrenutnaZavesa > 19)
		{
			BrojTrenutnaZavesa = 0;
		}
		PrebaciSlikuZavesa(BrojTrenutnaZavesa);
	}
	/// <summary>
	/// Stepping below 0 wraps to 19, the last curtain, so from index 0 the left arrow shows item
	/// 19.
	/// </summary>
	public void PromeniZavesuLevo(int arg)
	{
		if (arg == 1)
		{
			BrojTrenutnaZavesa = noviBroj;
		}
		else
		{
			BrojTrenutnaZavesa -= 1;
		}
		
		if (BrojTrenutnaZavesa < 0)
		{
			BrojTrenutnaZavesa = 19;
		}
		PrebaciSlikuZavesa(BrojTrenutnaZavesa);
	}	

	/// <summary>
	/// Same scheme as curtains, using the carpet tables, which also have 20 entries.
	/// </summary>
	public void PromeniTepihDesno(int arg)
	{
		if (arg == 1)
		{
			BrojTrenutanTepih = noviBroj;
		}
		else
		{
			BrojTrenutanTepih += 1;
		}
		
		if (BrojTrenutanTepih > 19)
		{
			BrojTrenutanTepih = 0;
		}
		PrebaciSlikuTepih(BrojTrenutanTepih);
	}
	public void PromeniTepihLevo(int arg)
	{
		if (arg == 1)
		{
			BrojTrenutanTepih = noviBroj;
		}
		else
		{
			BrojTrenutanTepih -= 1;
		}
		
		if (BrojTrenutanTepih < 0)
		{
			BrojTrenutanTepih = 19;
		}
		PrebaciSlikuTepih(BrojTrenutanTepih);
	}	

	/// <summary>
	/// Same scheme for floors; the floor index also drives the wall-tile and glass-tile materials
	/// in PrebaciSlikuPod.
	/// </summary>
	public void PromeniPodDesno(int arg)
	{
		if (arg == 1)
		{
			BrojTrenutanPod = noviBroj;
		}
		else
		{
			BrojTrenutanPod += 1;
		}
		
		if (BrojTrenutanPod > 19)
		{
			BrojTrenutanPod = 0;
		}
		PrebaciSlikuPod(BrojTrenutanPod);
	}
	public void PromeniPodLevo(int arg)
	{
		if (arg == 1)
		{
			BrojTrenutanPod = noviBroj;
		}
		else
		{
			BrojTrenutanPod -= 1;
		}
		
		if (BrojTrenutanPod < 0)
		{
			BrojTrenutanPod = 19;
		}
		PrebaciSlikuPod(BrojTrenutanPod);
	}	

	/// <summary>
	/// Walls wrap at 25 because their tables have 26 entries, one more than the other texture
	/// categories; for example, 25 plus 1 becomes 0.
	/// </summary>
	public void PromeniZidDesno(int arg)
	{
		if (arg == 1)
		{
			BrojTrenutanZid = noviBroj;
		}
		else
		{
			BrojTrenutanZid += 1;
		}
		
		if (BrojTrenutanZid > 25)
		{
			BrojTrenutanZid = 0;
		}
		PrebaciSlikuZid(BrojTrenutanZid);
	}
	public void PromeniZidLevo(int arg)
	{
		if (arg == 1)
		{
			BrojTrenutanZid = noviBroj;
		}
		else
		{
			BrojTrenutanZid -= 1;
		}
		
		if (BrojTrenutanZid < 0)
		{
			BrojTrenutanZid = 25;
		}
		PrebaciSlikuZid(BrojTrenutanZid);
	}	

	/// <summary>
	/// Mirror bounds come from bojeOgledala.Length instead of a fixed number. With 12 colours,
	/// index 11 plus 1 wraps to 0, and 0 minus 1 wraps to 11.
	/// </summary>
	public void PromeniOgledaloDesno(int arg)
	{
		if (arg == 1)
		{
			BrojTrenutnoOgledalo = noviBroj;
		}
		else
		{
			BrojTrenutnoOgledalo += 1;
		}
		if (BrojTrenutnoOgledalo > bojeOgledala.Length - 1)
		{
			BrojTrenutnoOgledalo = 0;
		}
		
		PrebaciSlikuOgledalo(BrojTrenutnoOgledalo);
	}	
	public void PromeniOgledaloLevo(int arg)
	{
		if (arg == 1)
		{
			BrojTrenutnoOgledalo = noviBroj;
		}
		else
		{
			BrojTrenutnoOgledalo -= 1;
		}
		if (BrojTrenutnoOgledalo < 0)
		{
			BrojTrenutnoOgledalo = bojeOgledala.Length - 1;
		}
		
		PrebaciSlikuOgledalo(BrojTrenutnoOgledalo);
	}
	// END Strelice na levo i desno koje operisu promenama

	// Izbor skina
	private void IzaberiTepih()
	{
		// Saves only the carpet; the other categories keep their previous chosen values.
		BrojIzabranTepih = BrojTrenutanTepih;		
		PlayerPrefs.SetInt("SelektovanTepihKupatilo", BrojIzabranTepih);
	}	
	private void IzaberiZid()
	{
		BrojIzabranZid = BrojTrenutanZid;		
		PlayerPrefs.SetInt("SelektovanZidKupatilo", BrojIzabranZid);
	}	
	private void IzaberiPod()
	{
		BrojIzabranPod = BrojTrenutanPod;		
		PlayerPrefs.SetInt("SelektovanPodKupatilo", BrojIzabranPod);
	}
	private void IzaberiZavesu()
	{
		BrojIzabranaZavesa = BrojTrenutnaZavesa;
		// Saves BrojTrenutnaZavesa, which equals BrojIzabranaZavesa after the line above, so the
		// stored value matches the field.
		PlayerPrefs.SetInt("SelektovanaZavesaKupatilo", BrojTrenutnaZavesa);
	}
	private void IzaberiOgledalo()
	{
		BrojIzabranOgledalo = BrojTrenutnoOgledalo;
		PlayerPrefs.SetInt("SelektovanOgledaloKupatilo", BrojTrenutnoOgledalo);
	}
	// END Izbor skina

	// Promene skina
	private void PrebaciSlikuTepih(int broj)
	{
		// Loads the texture named by the index from Resources and scales it by the tiling table.
		// UnloadUnusedAssets then frees assets no longer referenced, such as a texture that was
		// replaced.
		TepihMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniTepisi/" + broj.ToString()) as Texture2D;
		TepihMat.mainTextureScale = new Vector2(TilingXTepisi[broj],TilingXTepisi[broj]);
		Resources.UnloadUnusedAssets();
	}	
	private void PrebaciSlikuZid(int broj)
	{
		// Walls 20 and 21 load from the bathroom folder, and every other wall index loads from the
		// kitchen folder's wall patterns. The same texture and scale are set on the wall and
		// glass-wall materials.
		if (broj == 20 || broj == 21)
		{
			ZidMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniZid/" + broj.ToString()) as Texture2D;
			ZidMat.mainTextureScale = new Vector2(TilingXZid[broj],TilingXZid[broj]);
			StakloZidMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniZid/" + broj.ToString()) as Texture2D;
			StakloZidMat.mainTextureScale = new Vector2(TilingXZid[broj],TilingXZid[broj]);
		}
		else
		{
			ZidMat.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + broj.ToString()) as Texture2D;
			ZidMat.mainTextureScale = new Vector2(TilingXZid[broj],TilingXZid[broj]);
			StakloZidMat.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + broj.ToString()) as Texture2D;
			StakloZidMat.mainTextureScale = new Vector2(TilingXZid[broj],TilingXZid[broj]);
		}
		
		Resources.UnloadUnusedAssets();
	}	
	private void PrebaciSlikuPod(int broj)
	{
		// One floor index sets three materials from the same texture: the floor uses
		// TilingXPodovi, while the wall tiles and glass tiles share TilingXZidPlocice.
		PodoviMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + broj.ToString()) as Texture2D;
		PodoviMat.mainTextureScale = new Vector2(TilingXPodovi[broj],TilingXPodovi[broj]);

		ZidPlociceMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + broj.ToString()) as Texture2D;
		ZidPlociceMat.mainTextureScale = new Vector2(TilingXZidPlocice[broj],TilingXZidPlocice[broj]);

		StakloPlociceMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + broj.ToString()) as Texture2D;
		StakloPlociceMat.mainTextureScale = new Vector2(TilingXZidPlocice[broj],TilingXZidPlocice[broj]);
		
		
		Resources.UnloadUnusedAssets();
	}	
	private void PrebaciSlikuZavesa(int broj)
	{
		ZavesaMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniZavesa/" + broj.ToString()) as Texture2D;
		ZavesaMat.mainTextureScale = new Vector2(TilingXZavese[broj],TilingXZavese[broj]);
		Resources.UnloadUnusedAssets();
	}

	private void PrebaciSlikuZidPlocice(int broj)
	{
		
	}		
	
	/// <summary>
	/// Mirrors change only the material colour, so nothing is loaded or unloaded here.
	/// </summary>
	private void PrebaciSlikuOgledalo(int broj)
	{
		OgledaloMat.color = bojeOgledala[broj];
	}

	/// <summary>
	/// Applies every chosen item to the materials, resets each preview index to its chosen value,
	/// and writes all five chosen indices back to PlayerPrefs. It is called from Selektuj, and from
	/// OnDisable when allowed.
	/// </summary>
	public void VratiNaOdabrane(){
		PrebaciSlikuZid(BrojIzabranZid);
		BrojTrenutanZid = BrojIzabranZid;

		PrebaciSlikuPod(BrojIzabranPod);
		BrojTrenutanPod = BrojIzabranPod;

		PrebaciSlikuTepih(BrojIzabranTepih);
		BrojTrenutanTepih = BrojIzabranTepih;

		PrebaciSlikuZavesa(BrojIzabranaZavesa);
		BrojTrenutnaZavesa = BrojIzabranaZavesa;
		
		PrebaciSlikuOgledalo(BrojIzabranOgledalo);
		BrojTrenutnoOgledalo = BrojIzabranOgledalo;

		PlayerPrefs.SetInt("SelektovanZidKupatilo", BrojIzabranZid);
		PlayerPrefs.SetInt("SelektovanPodKupatilo", BrojIzabranPod);
		PlayerPrefs.SetInt("SelektovanTepihKupatilo", BrojIzabranTepih);
		PlayerPrefs.SetInt("SelektovanaZavesaKupatilo", BrojIzabranaZavesa);
		PlayerPrefs.SetInt("SelektovanOgledaloKupatilo", BrojIzabranOgledalo);

	}

	/// <summary>
	/// Chooses the action button for the previewed item of the open category and shows its unlock
	/// level and price. Seeing a reachable item above level 1 for the first time stores its New key
	/// and shows NewStuff for that view only. A chosen item shows button 0 even when its level is
	/// too high. The preview index must lie within the category tables, which the wrap limits in
	/// the Promeni methods keep.
	/// </summary>
	public void ProveriDeo()
	{
		bool uslo = false;
		if (TrenutnoSelektovan == 0)
		{
			if (BrojTrenutanZid == BrojIzabranZid)
			{
				PromeniDugme(0);
			}
			else if (ZidoviLeveli[BrojTrenutanZid] <= LevelKontroler.level)
			{
				if (PlayerPrefs.HasKey("ZidoviKupatilo" + BrojTrenutanZid.ToString())) {
					PromeniDugme(1);
				}
				else
				{
					PromeniDugme(2);
				}
				// Only reachable items are marked as seen, so locked items still count toward the
				// badge once their level is reached.
				if (!PlayerPrefs.HasKey("ZidoviKupatiloNew" + BrojTrenutanZid.ToString()) && ZidoviLeveli[BrojTrenutanZid] > 1)
				{
					PlayerPrefs.SetString("ZidoviKupatiloNew" + BrojTrenutanZid.ToString(), "aaa");										
					uslo = true;
				}
			}
			else
			{
				PromeniDugme(3);
			}			
			unlocksAtText.text = ZidoviLeveli[BrojTrenutanZid].ToString();
			cenaItemaText.text = ceneZidoviKupatilo[BrojTrenutanZid].ToString();
		}
		else if (TrenutnoSelektovan == 1)
		{
			if (BrojTrenutanPod == BrojIzabranPod)
			{
				PromeniDugme(0);
			}
			else if (PodoviLeveli[BrojTrenutanPod] <= LevelKontroler.level)
			{
				if (PlayerPrefs.HasKey("PodoviKupatilo" + BrojTrenutanPod.ToString())) {
					PromeniDugme(1);
				}
				else
				{
					PromeniDugme(2);
				}
				if (!PlayerPrefs.HasKey("PodoviKupatiloNew" + BrojTrenutanPod.ToString()) && PodoviLeveli[BrojTrenutanPod] > 1)
				{
					PlayerPrefs.SetString("PodoviKupatiloNew" + BrojTrenutanPod.ToString(), "aaa");										
					uslo = true;
				}
			}
			else
			{
				PromeniDugme(3);
			}			
			unlocksAtText.text = PodoviLeveli[BrojTrenutanPod].ToString();
			cenaItemaText.text = cenePodoviKupatilo[BrojTrenutanPod].ToString();
		}
		else if (TrenutnoSelektovan == 2)
		{
			if (BrojTrenutanTepih == BrojIzabranTepih)
			{
				PromeniDugme(0);
			}
			else if (TepisiLeveli[BrojTrenutanTepih] <= LevelKontroler.level)
			{
				if (PlayerPrefs.HasKey("TepisiKupatilo" + BrojTrenutanTepih.ToString())) {
					PromeniDugme(1);
				}
				else
				{
					PromeniDugme(2);
				}				
				if (!PlayerPrefs.HasKey("TepisiKupatiloNew" + BrojTrenutanTepih.ToString()) && TepisiLeveli[BrojTrenutanTepih] > 1)
				{
					PlayerPrefs.SetString("TepisiKupatiloNew" + BrojTrenutanTepih.ToString(), "aaa");										
					uslo = true;
				}
			}
			else
			{
				PromeniDugme(3);
			}			
			unlocksAtText.text = TepisiLeveli[BrojTrenutanTepih].ToString();
			cenaItemaText.text = ceneTepisiKupatilo[BrojTrenutanTepih].ToString();
		}		
		else if (TrenutnoSelektovan == 3)
		{
			if (BrojTrenutnaZavesa == BrojIzabranaZavesa)
			{
				PromeniDugme(0);
			}
			else if (ZavesaLeveli[BrojTrenutnaZavesa] <= LevelKontroler.level)
			{
				if (PlayerPrefs.HasKey("ZavesaKupatilo" + BrojTrenutnaZavesa.ToString())) {
					PromeniDugme(1);
				}
				else
				{
					PromeniDugme(2);
				}
				if (!PlayerPrefs.HasKey("ZavesaKupatiloNew" + BrojTrenutnaZavesa.ToString()) && ZavesaLeveli[BrojTrenutnaZavesa] > 1)
				{
					PlayerPrefs.SetString("ZavesaKupatiloNew" + BrojTrenutnaZavesa.ToString(), "aaa");										
					uslo = true;
				}
			}
			else
			{
				PromeniDugme(3);
			}			
			unlocksAtText.text = ZavesaLeveli[BrojTrenutnaZavesa].ToString();
			cenaItemaText.text = ceneZaveseKupatilo[BrojTrenutnaZavesa].ToString();
		}		
		else if (TrenutnoSelektovan == 4)
		{
			if (BrojTrenutnoOgledalo == BrojIzabranOgledalo)
			{
				PromeniDugme(0);
			}
			else if (OgledalaLeveli[BrojTrenutnoOgledalo] <= LevelKontroler.level)
			{
				if (PlayerPrefs.HasKey("OgledaloKupatilo" + BrojTrenutnoOgledalo.ToString())) {
					PromeniDugme(1);
				}
				else
				{
					PromeniDugme(2);
				}
				// The mirror New key uses the OgledalaKupatiloNew prefix, while ownership uses
				// OgledaloKupatilo; IspitajSledeciElement and the badge count read the same New
				// prefix as this line.
				if (!PlayerPrefs.HasKey("OgledalaKupatiloNew" + BrojTrenutnoOgledalo.ToString()) && OgledalaLeveli[BrojTrenutnoOgledalo] > 1)
				{
					PlayerPrefs.SetString("OgledalaKupatiloNew" + BrojTrenutnoOgledalo.ToString(), "aaa");
					uslo = true;
				}
			}
			else
			{
				PromeniDugme(3);
			}			
			unlocksAtText.text = OgledalaLeveli[BrojTrenutnoOgledalo].ToString();
			cenaItemaText.text = ceneOgledalaKupatilo[BrojTrenutnoOgledalo].ToString();
		}
		// NewStuff ends up shown only when this call stored a New key; in every other case it is
		// hidden.
		if (uslo)
		{
			uslo = false;
			NewStuff.SetActive(true);
		}
		else
		{
			NewStuff.SetActive(false);
		}
	}

	/// <summary>
	/// Activates only DugmiciSelect[koji] and sets every button's scale to 1. A value outside the
	/// array hides them all.
	/// </summary>
	public void PromeniDugme(int koji)
	{
		for (int i = 0; i < DugmiciSelect.Length; i++) {
			DugmiciSelect[i].transform.localScale = new Vector3(1,1,1);
			if (i == koji) {
				DugmiciSelect[i].SetActive(true);
			} else {
				DugmiciSelect[i].SetActive(false);
			}
		}
	}

	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;

		// Casts up to 30 units from the HUD camera and returns the name of the hit object's
		// transform, or an empty string on a miss. Update matches buttons by these names, so an
		// empty result never contains Duggme and is ignored.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30.0f))
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}


	// Animacija Dugmeta
	string pom = string.Empty;
	/// <summary>
	/// On press (on = 0), stores the hit name in pom, stops the blink on category and coin buttons,
	/// and sets the pressed flag. On release, clears the pressed flag on the object named in pom
	/// and turns the blink back on for those buttons. Objects without an Animator, or not found by
	/// name, are skipped.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;			
			if (pom == "ZidDuggme" || pom == "PodDuggme" || pom == "TepihDuggme" || pom == "ZavesaDuggme" || pom == "OgledaloDuggme"|| pom == "ZidPlociceDuggme" || pom == "CoinsHolderDuggme"){
				if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);
				}
			}
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
			if (pom == "ZidDuggme" || pom == "PodDuggme" || pom == "TepihDuggme" || pom == "ZavesaDuggme" || pom == "OgledaloDuggme"|| pom == "ZidPlociceDuggme" || pom == "CoinsHolderDuggme"){
				if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", true);
				}
			}
		}
	}
	// END Animacija Dugmeta
}
