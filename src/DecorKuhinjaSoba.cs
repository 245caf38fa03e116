/*
 * Runs a decor screen where the player previews, buys and picks items in four categories (Zid,
 * Sto, Frizider, Prozor, numbered 0–3), and sees badges counting items newly reached by level.
 * Ownership, the chosen index per category and "seen" markers are all stored in PlayerPrefs under
 * keys made of a category prefix plus the item index. For that reason the level, price and tiling
 * arrays, the texture resources and the GameObject arrays must stay aligned by index. Update turns
 * a press and release on the same HUD collider into an action. Category and arrow buttons move the
 * "current" preview index, then ProveriDeo shows one of four action buttons and marks the item
 * seen; buying or selecting copies current into "chosen". VratiNaOdabrane rolls the preview back
 * to the chosen items when the category changes or the screen is disabled.
 */
using UnityEngine;

public class DecorKuhinjaSoba : MonoBehaviour
{
    /// <summary>
    /// Camera whose screen rays find the HUD button under the pointer in RaycastFunct.
    /// </summary>
    public Camera HudCamera;

    public CoinsKontroler kontrolaNovcica;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public KontrolaAnimacija animacije;

    public KontrolaZvuka ctrlZvuka;


    /// <summary>
    /// Shared materials whose texture and tiling are swapped, so every renderer using them shows
    /// the previewed Sto or Zid at once.
    /// </summary>
    public Material StoMat, ZidMat;

    /// <summary>
    /// Four action buttons, of which PromeniDugme keeps exactly one active. Index 0 means current
    /// equals chosen, 1 means owned, 2 means level reached but not owned, 3 means level too low. At
    /// least four entries are required.
    /// </summary>
    public GameObject[] DugmiciSelect;

    /// <summary>
    /// One highlight per category, indexed by category number. Each entry's grandparent name is
    /// looked up to drive its blinking animator.
    /// </summary>
    public GameObject[] PlaviDugmici;

    /// <summary>
    /// Paired arrays toggled together by index. PrebaciSlikuFrizider loops over FrizideriPravi but
    /// also indexes FrizideriDress, and wrapping uses the FrizideriDress length, so both arrays
    /// need the same length.
    /// </summary>
    public GameObject[] FrizideriDress;
    public GameObject[] FrizideriPravi;

    /// <summary>
    /// Same pairing as the Frizider arrays: looping uses ProzoriPravi and wrapping uses the
    /// ProzoriDress length.
    /// </summary>
    public GameObject[] ProzoriDress;
    public GameObject[] ProzoriPravi;



    /// <summary>
    /// Shown only right after ProveriDeo marks the viewed item as seen for the first time.
    /// </summary>
    public GameObject NewStuff;




    /// <summary>
    /// Active category, 0–3, set only through Selektuj.
    /// </summary>
    private int TrenutnoSelektovan = 0;



    /// <summary>
    /// Level threshold per item index. An item is reached when its value is at most
    /// LevelKontroler.level. Items with value 1 are never counted as new, and Awake pre-marks every
    /// item above 1 as owned. Example: wall index 18 needs level 14.
    /// </summary>
    private int [] ZidoviLeveli = new int []{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,11,14,24,30,37,45,55,63,69};
    private int [] StoloviLeveli = new int []{1,1,1,1,1,1,1,1,1,1,1,11,14,24,30,37,45,55,63,69};
    private int [] FrizideriLeveli = new int []{1,7,15,21,28,36,42,51,57,67};
    private int [] ProzoriLeveli = new int []{1,8,15,28,38,61,68};

    /// <summary>
    /// Price per wall index, 26 entries to match ZidoviLeveli. It is shown in cenaItemaText and
    /// passed to the coin check when buying.
    /// </summary>
    private int [] ceneZidoviKuhinja = new int []{  1,
													20,20,20,20,20,40,40,
													50,50,50,50,50,50,50,50,50,
													1,1,100,100,1,1,100,1,100};
		

    /// <summary>
    /// Price per Sto index, 20 entries to match StoloviLeveli.
    /// </summary>
    private int [] ceneStolovi = new int []{1,
											20,20,20,20,20,40,40,
											50,50,50,
											1,1,100,100,1,1,100,1,100};

    /// <summary>
    /// Prices for the 10 Frizider and 7 Prozor items, aligned with their level arrays.
    /// </summary>
    private int [] ceneFrizideriKuhinja = new int []{1,50,50,1,100,150,1,200,1,1};
    private int [] ceneProzoriKuhinja = new int []{1,1,50,100,1,1,1};

    /// <summary>
    /// Texture repeat counts per wall index, 26 entries. The wall arrows wrap at this length, so it
    /// also defines the wall count. Example: index 9 tiles 3×3.
    /// </summary>
    public static int [] TilingXZid = new int []{8,8,5,5,5,5,5,5,5,3,12,8,8,5,8,15,10,12,8,8,8,8,10,8,8,10};
    public static int [] TilingYZid = new int []{8,8,5,5,5,5,5,5,5,3,12,8,8,5,8,15,10,12,8,8,8,8,10,8,8,10};

    /// <summary>
    /// Sto tiling, 20 entries. The Sto arrows wrap at this length.
    /// </summary>
    public static float [] TilingXSto = new float []{6f,7f,8f,7f,6f,7f,8f,8f,7f,5f,5f,6f,7f,5f,6f,4f,7f,6f,8f,5f};
    public static float [] TilingYSto = new float []{6f,7f,8f,7f,6f,7f,8f,8f,7f,5f,5f,6f,7f,5f,6f,4f,7f,6f,8f,5f};

    /// <summary>
    /// Show the level requirement and price of the current item in every button state.
    /// </summary>
    public TextMesh unlocksAtText,cenaItemaText;
    /// <summary>
    /// While this dialog is active, Escape does not leave the room.
    /// </summary>
    public GameObject notEnoughtEkran;

    /// <summary>
    /// Per-category badges. Child 1 of each must carry the TextMesh that displays the count.
    /// </summary>
    public GameObject notifZid,notifStoljnak,notifFrizider,notifProzor;


    /// <summary>
    /// Seeds ownership once per saved data. The BesplatnoKuhinja key is written at the end, so this
    /// block never runs again.
    /// </summary>
    private void Awake()
    {
        if (!PlayerPrefs.HasKey("BesplatnoKuhinja"))
        {
            // Index 0 of every category becomes owned, so there is always a free default.
            int prvaOpcija = 0;

            PlayerPrefs.SetString("ZidoviKuhinja" + prvaOpcija.ToString(), "aaa");
            PlayerPrefs.SetString("StoloviKuhinja" + prvaOpcija.ToString(), "aaa");
            PlayerPrefs.SetString("FrizideriKuhinja" + prvaOpcija.ToString(), "aaa");
            PlayerPrefs.SetString("ProzoriKuhinja" + prvaOpcija.ToString(), "aaa");

            // Any item with a threshold above 1 is marked owned, so reaching the level is enough
            // to use it. Existing keys are left untouched.
            for (int i = 0; i < ZidoviLeveli.Length; i++)
            {
                if (ZidoviLeveli[i] > 1)
                    if (!PlayerPrefs.HasKey("ZidoviKuhinja" + i.ToString()))
                    {
                        PlayerPrefs.SetString("ZidoviKuhinja" + i.ToString(), "aaa");
                    }
            }

            for (int i = 0; i < StoloviLeveli.Length; i++)
            {
                if (StoloviLeveli[i] > 1)
                    if (!PlayerPrefs.HasKey("StoloviKuhinja" + i.ToString()))
                    {
                        PlayerPrefs.SetString("StoloviKuhinja" + i.ToString(), "aaa");
                    }
            }

            for (int i = 0; i < FrizideriLeveli.Length; i++)
            {
                if (FrizideriLeveli[i] > 1)
                    if (!PlayerPrefs.HasKey("FrizideriKuhinja" + i.ToString()))
                    {
                        PlayerPrefs.SetString("FrizideriKuhinja" + i.ToString(), "aaa");
                    }
            }

            for (int i = 0; i < ProzoriLeveli.Length; i++)
            {
                if (ProzoriLeveli[i] > 1)
                    if (!PlayerPrefs.HasKey("ProzoriKuhinja" + i.ToString()))
                    {
                        PlayerPrefs.SetString("ProzoriKuhinja" + i.ToString(), "aaa");
                    }
            }
            PlayerPrefs.SetString("BesplatnoKuhinja", "sss");
        }
    }

    /// <summary>
    /// "Trenutan" is the index being previewed; "Izabran" is the confirmed, saved choice. They
    /// differ only while the player browses.
    /// </summary>
    private int BrojTrenutanZid = 0;
    private int BrojIzabranZid = 0;

    private int BrojTrenutanSto = 0;
    private int BrojIzabranSto = 0;

    private int BrojTrenutanFrizider = 0;
    private int BrojIzabranFrizider = 0;

    private int BrojTrenutanProzor = 0;
    private int BrojIzabranProzor = 0;

    /// <summary>
    /// Unconfirmed browsing does not survive reopening, because current is reset from the saved
    /// choice each time.
    /// </summary>
    private void OnEnable()
    {
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        

        // Missing keys default to index 0. The current index is synced to the chosen one so
        // browsing starts from the saved item.
        BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidKuhinja", 0);
        BrojTrenutanZid = BrojIzabranZid;

        BrojIzabranSto = PlayerPrefs.GetInt("SelektovanStoKuhinja", 0);
        BrojTrenutanSto = BrojIzabranSto;

        BrojIzabranFrizider = PlayerPrefs.GetInt("SelektovanFriziderKuhinja", 0);
        BrojTrenutanFrizider = BrojIzabranFrizider;

        BrojIzabranProzor = PlayerPrefs.GetInt("SelektovanProzorKuhinja", 0);
        BrojTrenutanProzor = BrojIzabranProzor;

        // Must follow the loads. Selektuj calls VratiNaOdabrane, which applies the loaded choices
        // to the materials and objects, then opens the Zid category.
        Selektuj(0);
        PodesiNotifikacijeNovihStvari();

        
       
    }

    /// <summary>
    /// When GPlaySkripta.mozeDisable is set, an unconfirmed preview is reverted so the room keeps
    /// the chosen items.
    /// </summary>
    private void OnDisable()
    {
        if(GPlaySkripta.mozeDisable)
            VratiNaOdabrane();
    }

    /// <summary>
    /// Scratch counters, used only inside PodesiNotifikacijeNovihStvari.
    /// </summary>
    private int brojNovihZidova = 0;
    private int brojNovihFrizidera = 0;
    private int brojNovihStoljnaka = 0;
    private int brojNovihProzora = 0;

    /// <summary>
    /// For each category, counts items with 1 &lt; threshold &lt;= current level that lack their
    /// "New" key. Example: at level 15, walls 17 (11) and 18 (14) qualify; if only 17 was viewed,
    /// the wall badge shows 1.
    /// </summary>
    private void PodesiNotifikacijeNovihStvari()
    {
        brojNovihZidova = 0;
        brojNovihFrizidera = 0;
        brojNovihStoljnaka = 0;
        brojNovihProzora = 0;


        for(int i = 0; i < ZidoviLeveli.Length;i++)
        {
            if(ZidoviLeveli[i] <= LevelKontroler.level && ZidoviLeveli[i] > 1)
               if(!PlayerPrefs.HasKey("ZidoviKuhinjaNew" + i.ToString()))
                {
                    brojNovihZidova++;
                }
        }
        for (int i = 0; i < StoloviLeveli.Length; i++)
        {
            if (StoloviLeveli[i] <= LevelKontroler.level && StoloviLeveli[i] > 1)
                if (!PlayerPrefs.HasKey("StoloviKuhinjaNew" + i.ToString()))
                {
                    brojNovihStoljnaka++;
                }
        }
        for (int i = 0; i < FrizideriLeveli.Length; i++)
        {
            if (FrizideriLeveli[i] <= LevelKontroler.level && FrizideriLeveli[i] > 1)
                if (!PlayerPrefs.HasKey("FrizideriKuhinjaNew" + i.ToString()))
                {
                    brojNovihFrizidera++;
                }
        }
        for (int i = 0; i < ProzoriLeveli.Length; i++)
        {
            if (ProzoriLeveli[i] <= LevelKontroler.level && ProzoriLeveli[i] > 1)
                if (!PlayerPrefs.HasKey("ProzoriKuhinjaNew" + i.ToString()))
                {
                    brojNovihProzora++;
                }
        }

        // A badge is hidden when its count is zero, otherwise its child text shows the count.
        if(brojNovihZidova > 0)
        {
            notifZid.SetActive(true);
            notifZid.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihZidova.ToString();
        }
        else
        notifZid.SetActive(false);
        if (brojNovihStoljnaka > 0)
        {
            notifStoljnak.SetActive(true);
            notifStoljnak.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihStoljnaka.ToString();
        }
        else
            notifStoljnak.SetActive(false);
        if (brojNovihFrizidera > 0)
        {
            notifFrizider.SetActive(true);
            notifFrizider.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihFrizidera.ToString();
        }
        else
        notifFrizider.SetActive(false);
        if (brojNovihProzora > 0)
        {
            notifProzor.SetActive(true);
            notifProzor.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihProzora.ToString();
        }
        else
            notifProzor.SetActive(false);

        // Reset so the fields start and end at zero.
        brojNovihZidova = 0;
        brojNovihFrizidera = 0;
        brojNovihStoljnaka = 0;
        brojNovihProzora = 0;
    }



    /// <summary>
    /// Meaningful only right after IspitajSledeciElement returns true; the Promeni* methods read it
    /// when called with 1.
    /// </summary>
    private int noviBroj = 0;

    /// <summary>
    /// Finds the lowest-indexed reached, unseen item in category arg and stores it in noviBroj. Any
    /// arg outside 0–3 returns false. Because ProveriDeo marks the viewed item seen, repeated
    /// presses visit new items in ascending order before normal stepping resumes.
    /// </summary>
    private bool IspitajSledeciElement(int arg) 
    {
        if(arg == 0) 
        {
            for (int i = 0; i < ZidoviLeveli.Length; i++)
            {
                if (ZidoviLeveli[i] <= LevelKontroler.level && ZidoviLeveli[i] > 1)
                    if (!PlayerPrefs.HasKey("ZidoviKuhinjaNew" + i.ToString()))
                    {
                        noviBroj = i;

                        Debug.Log("Broj sledeceg zida je  " + noviBroj);

                        return true;
                    }
            }
        }else if(arg == 1)
        {
            for (int i = 0; i < StoloviLeveli.Length; i++)
            {
                if (StoloviLeveli[i] <= LevelKontroler.level && StoloviLeveli[i] > 1)
                    if (!PlayerPrefs.HasKey("StoloviKuhinjaNew" + i.ToString()))
                    {
                        noviBroj = i;

                        return true;
                    }
            }
        }
        else if(arg == 2)
        {
            for (int i = 0; i < FrizideriLeveli.Length; i++)
            {
                if (FrizideriLeveli[i] <= LevelKontroler.level && FrizideriLeveli[i] > 1)
                    if (!PlayerPrefs.HasKey("FrizideriKuhinjaNew" + i.ToString()))
                    {
                        noviBroj = i;
                        return true;
                    }
            }
        }
        else if(arg == 3)
        {
            for (int i = 0; i < ProzoriLeveli.Length; i++)
            {
                if (ProzoriLeveli[i] <= LevelKontroler.level && ProzoriLeveli[i] > 1)
                    if (!PlayerPrefs.HasKey("ProzoriKuhinjaNew" + i.ToString()))
                    {
                        noviBroj = i;

                        return true;
                    }
            }
        }

        return false;
    }

    


    void Update()
    {
        
        // When the static Komunikacija flag is set, Escape is forwarded as a message to the object
        // named Komunikacija instead of leaving the room.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
                if (!notEnoughtEkran.activeInHierarchy)
                    kontrolaProtoka.UpaliPrethodnuSobu();

        }
       
      
        
        // The press records the hit name in rez. The release compares against it, so both halves
        // of a click refer to the same button.
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            
           

            if (rez.Contains("Duggme"))
                AnimacijaDugmeta(rez, 0);
        }
        else
            
            if(Input.GetMouseButtonUp(0))
            {
            
                if (rez.Contains("Duggme"))
                {
                    
                    // A second ray at release: the action runs only if the same object is still
                    // under the pointer, so sliding off a button cancels it.
                    string rezUp = RaycastFunct(Input.mousePosition);

                    if (rez == rezUp)
                    {
                        
                        if (rezUp == "ZidDuggme")
                        {
                            ctrlZvuka.PustiZvuk((int)KontrolaZvukaScript.Zivotinje.AVIJAN);
                            // If the category is already active, the press just advances.
                            // Otherwise Selektuj first resets the preview to the chosen item, then
                            // advances, so the first press already shows the next or first unseen
                            // item.
                            if (TrenutnoSelektovan == 0)
                            {
                                if (IspitajSledeciElement(TrenutnoSelektovan))
                                    PromeniZidDesno(1);
                                else
                                    PromeniZidDesno(2);

                                ProveriDeo();
                            }
                            else
                            {
                                Selektuj(0);
                                if (IspitajSledeciElement(TrenutnoSelektovan))
                                    PromeniZidDesno(1);
                                else
                                    PromeniZidDesno(2);
                                ProveriDeo();
                            }
                    }
                        else if (rezUp == "StoDuggme")
                        {
                            ctrlZvuka.PustiZvuk((int)KontrolaZvukaScript.Zivotinje.AVIJAN);
                            if (TrenutnoSelektovan == 1)
                            {
                            if (IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniStoDesno(1);
                            else
                                PromeniStoDesno(2);
                            ProveriDeo();
                            }
                            else
                            {
                                Selektuj(1);
                            if (IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniStoDesno(1);
                            else
                                PromeniStoDesno(2);
                            ProveriDeo();
                            }
                        }
                        else if (rezUp == "FriziderDuggme")
                        {
                            ctrlZvuka.PustiZvuk((int)KontrolaZvukaScript.Zivotinje.AVIJAN);
                            if (TrenutnoSelektovan == 2)
                            {
                            if (IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniFriziderDesno(1);
                            else
                                PromeniFriziderDesno(2);
                            ProveriDeo();
                            }
                            else
                            {
                                Selektuj(2);
                            if (IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniFriziderDesno(1);
                            else
                                PromeniFriziderDesno(2);
                            ProveriDeo();
                            }
                    
                        }
                        else if (rezUp == "ProzorDuggme")
                        {
                            ctrlZvuka.PustiZvuk((int)KontrolaZvukaScript.Zivotinje.AVIJAN);
                            if (TrenutnoSelektovan == 3)
                            {
                            if (IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniProzorDesno(1);
                            else
                                PromeniProzorDesno(2);
                            ProveriDeo();
                            }
                            else
                            {
                                Selektuj(3);
                            if (IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniProzorDesno(1);
                            else
                                PromeniProzorDesno(2);
                            ProveriDeo();
                            }
                        }
                        else if (rezUp == "StrelicaLevoDuggme")
                        {
                            ctrlZvuka.PustiZvuk((int)KontrolaZvukaScript.Zivotinje.AVIJAN);
                            // Arrows follow the same rule as category buttons: jump to the first
                            // unseen item if one exists, else step by one.
                            PromeniLevo();
                            ProveriDeo();
                        }
                        else if (rezUp == "StrelicaDesnoDuggme")
                        {
                            ctrlZvuka.PustiZvuk((int)KontrolaZvukaScript.Zivotinje.AVIJAN);
                            PromeniDesno();
                            ProveriDeo();
                        }
                        else if (rezUp == "ZakljucanoDuggme")
                        {
                            // Level too low: only a sound plays and nothing changes.
                            ctrlZvuka.PustiZvuk((int)KontrolaZvukaScript.Zivotinje.NENA);
                            Debug.Log("zakljucano je kupi ga skuplje");
                        }
                        else if (rezUp == "OtkljucanoDuggme")
                        {
                            ctrlZvuka.PustiZvuk((int)KontrolaZvukaScript.Zivotinje.VRABAC);
                            Debug.Log("otkljucano je kupi ga");
                            // Reached but not owned: attempts a purchase at the current item's
                            // price.
                            OtkljucanoJeKupi();
                        }
                        else if (rezUp == "UpaljenoDuggme")
                        {
                            ctrlZvuka.PustiZvuk((int)KontrolaZvukaScript.Zivotinje.AVIJANPLUS);
                            Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
                            // Owned: confirms and saves the current item without any coin check.
                            IzaberiDeo();
                            ProveriDeo();
                            KontrolaAnimacija.RadujeSe = true;
                        
                    }
                        else if(rezUp == "CloseDuggme")
                        {
                            ctrlZvuka.PustiZvuk((int)KontrolaZvukaScript.Zivotinje.MILLER);
                            kontrolaProtoka.UpaliPrethodnuSobu();
                        }
                    else if(rezUp == "CoinsHolderDuggme")
                    {
                            ctrlZvuka.PustiZvuk((int)KontrolaZvukaScript.Zivotinje.MILLER);
                            kontrolaProtoka.UpaliShopZaCoins();
                    }
                        
                        // Refreshed after every action, because ProveriDeo may have just written a
                        // "New" key that lowers a badge count.
                        PodesiNotifikacijeNovihStvari();
                    }
                }
                // Runs on every release that began on a button, even when the action was
                // cancelled, so the pressed state never sticks.
                AnimacijaDugmeta(rez, 1);


            }
    }


    /// <summary>
    /// Uses the price at the current index of the active category. On success, current becomes
    /// chosen and is saved, then the owned key is written. ProveriDeo runs before that key exists
    /// but still shows button 0, because current now equals chosen.
    /// </summary>
    private void OtkljucanoJeKupi()
    {
        if (TrenutnoSelektovan == 0)
        {
            if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneZidoviKuhinja[BrojTrenutanZid]))
            {
                IzaberiDeo();
                ProveriDeo();

                Debug.Log("Broj trenutni zid je  " + BrojTrenutanZid);

                PlayerPrefs.SetString("ZidoviKuhinja" + BrojTrenutanZid.ToString(), "aaa");

                KontrolaAnimacija.RadujeSe = true;
            }
            else
                PrikaziNemaPare();
        }
        else
            if (TrenutnoSelektovan == 1)
            {
                if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneStolovi[BrojTrenutanSto]))
                {
                    IzaberiDeo();
                    ProveriDeo();

                    PlayerPrefs.SetString("StoloviKuhinja" + BrojTrenutanSto.ToString(), "aaa");

                    KontrolaAnimacija.RadujeSe = true;
                }
                else
                    PrikaziNemaPare();
            }
            else
                if (TrenutnoSelektovan == 2)
                {
                    if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneFrizideriKuhinja[BrojTrenutanFrizider]))
                    {
                        IzaberiDeo();
                        ProveriDeo();

                        PlayerPrefs.SetString("FrizideriKuhinja" + BrojTrenutanFrizider.ToString(), "aaa");

                        KontrolaAnimacija.RadujeSe = true;
                    }
                    else
                        PrikaziNemaPare();
                }
                else if (TrenutnoSelektovan == 3)
                {
                    if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneProzoriKuhinja[BrojTrenutanProzor]))
                    {
                        IzaberiDeo();
                        ProveriDeo();

                        PlayerPrefs.SetString("ProzoriKuhinja" + BrojTrenutanProzor.ToString(), "aaa");

                        KontrolaAnimacija.RadujeSe = true;
                    }
                    else
                        PrikaziNemaPare();
                }
    }


    /// <summary>
    /// Opens the not-enough-coins dialog, which also blocks Escape while it is shown.
    /// </summary>
    private void PrikaziNemaPare()
    {
        Debug.Log("nema novcice");
        kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
    }



    /// <summary>
    /// A true result makes the call jump to noviBroj regardless of direction, so the left arrow
    /// also lands on the first unseen item.
    /// </summary>
    public void PromeniLevo()
    {
        if (TrenutnoSelektovan == 0)
        {
            if (IspitajSledeciElement(TrenutnoSelektovan))
                PromeniZidLevo(1);
            else
                PromeniZidLevo(2);
        }
        else if (TrenutnoSelektovan == 1)
        {
            if (IspitajSledeciElement(TrenutnoSelektovan))
                PromeniStoLevo(1);
            else
                PromeniStoLevo(2);
        }
        else if (TrenutnoSelektovan == 2)
        {
            if (IspitajSledeciElement(TrenutnoSelektovan))
                PromeniFriziderLevo(1);
            else
                PromeniFriziderLevo(2);
        }
        else if (TrenutnoSelektovan == 3)
        {
            if (IspitajSledeciElement(TrenutnoSelektovan))
                PromeniProzorLevo(1);
            else
                PromeniProzorLevo(2);
        }
    }

    /// <summary>
    /// Mirror of PromeniLevo, stepping forward when no unseen item exists.
    /// </summary>
    public void PromeniDesno()
    {
        if (TrenutnoSelektovan == 0)
        {
            if (IspitajSledeciElement(TrenutnoSelektovan))
                PromeniZidDesno(1);
            else
                PromeniZidDesno(2);
        }
        else if (TrenutnoSelektovan == 1)
        {
            if (IspitajSledeciElement(TrenutnoSelektovan))
                PromeniStoDesno(1);
            else
                PromeniStoDesno(2);
        }
        else if (TrenutnoSelektovan == 2)
        {
            if (IspitajSledeciElement(TrenutnoSelektovan))
                PromeniFriziderDesno(1);
            else
                PromeniFriziderDesno(2);
        }
        else if (TrenutnoSelektovan == 3)
        {
            if (IspitajSledeciElement(TrenutnoSelektovan))
                PromeniProzorDesno(1);
            else
                PromeniProzorDesno(2);
        }
    }


    /// <summary>
    /// Switches category, lights its highlight and sets its blinking flag, and clears the flag on
    /// the other categories.
    /// </summary>
    public void Selektuj(int deo)
    {
        TrenutnoSelektovan = deo;

        for(int i = 0; i < PlaviDugmici.Length;i++)
        {
            if(i == deo)
            {
                string objName = PlaviDugmici[i].transform.parent.parent.gameObject.name;
                PlaviDugmici[i].SetActive(true);

                // GameObject.Find returns only active objects, so an inactive grandparent is
                // silently skipped.
                if (GameObject.Find(objName) != null)
                    if (GameObject.Find(objName).GetComponent<Animator>() != null)
                GameObject.Find(objName).GetComponent<Animator>().SetBool("treperiDugme", true);



            }
            else
            {
                PlaviDugmici[i].SetActive(false);


                string objName = PlaviDugmici[i].transform.parent.parent.gameObject.name;

                if (GameObject.Find(objName) != null)
                    if (GameObject.Find(objName).GetComponent<Animator>() != null)
                        GameObject.Find(objName).GetComponent<Animator>().SetBool("treperiDugme", false);

            }
        }
        // Discards the preview from the previous category before ProveriDeo shows button 0 for the
        // newly active one.
        VratiNaOdabrane();
        ProveriDeo();
    }

    /// <summary>
    /// Confirms the current item of the active category only; the other categories keep their
    /// chosen index.
    /// </summary>
    public void IzaberiDeo()
    {
        if (TrenutnoSelektovan == 0)
        {
            IzaberiZid();
        }
        else if (TrenutnoSelektovan == 1)
        {
            IzaberiSto();
        }
        else if (TrenutnoSelektovan == 2)
        {
            IzaberiFrizider();
        }
        else if (TrenutnoSelektovan == 3)
        {
            IzaberiProzor();
        }
    }


    /// <summary>
    /// An arg of 1 jumps to noviBroj; any other value steps by one. Moving past the last index
    /// wraps to 0.
    /// </summary>
    public void PromeniProzorDesno(int arg)
    {
        if (arg == 1)
            BrojTrenutanProzor = noviBroj;
        else
            BrojTrenutanProzor++;

        if (BrojTrenutanProzor > ProzoriDress.Length - 1)
            BrojTrenutanProzor = 0;

        PrebaciSlikuProzor(BrojTrenutanProzor);
    }
    /// <summary>
    /// Stepping below 0 wraps to the last index of ProzoriDress.
    /// </summary>
    public void PromeniProzorLevo(int arg)
    {
        if (arg == 1)
            BrojTrenutanProzor = noviBroj;
        else
            BrojTrenutanProzor--;

        if (BrojTrenutanProzor < 0)
            BrojTrenutanProzor = ProzoriDress.Length - 1;

        PrebaciSlikuProzor(BrojTrenutanProzor);
    }

    public void PromeniFriziderDesno(int arg)
    {
        if (arg == 1)
            BrojTrenutanFrizider = noviBroj;
        else
            BrojTrenutanFrizider++;

        if (BrojTrenutanFrizider > FrizideriDress.Length - 1)
            BrojTrenutanFrizider = 0;

        PrebaciSlikuFrizider(BrojTrenutanFrizider);
    }
    public void PromeniFriziderLevo(int arg)
    {
        if (arg == 1)
            BrojTrenutanFrizider = noviBroj;
        else
            BrojTrenutanFrizider--;

        if (BrojTrenutanFrizider < 0)
            BrojTrenutanFrizider = FrizideriDress.Length - 1;

        PrebaciSlikuFrizider(BrojTrenutanFrizider);
    }

    /// <summary>
    /// Wraps at TilingXSto.Length (20), which must match StoloviLeveli and ceneStolovi.
    /// </summary>
    public void PromeniStoDesno(int arg)
    {
        if(arg == 1)
        BrojTrenutanSto = noviBroj;
        else
            BrojTrenutanSto++;

        if (BrojTrenutanSto > TilingXSto.Length - 1)
            BrojTrenutanSto = 0;

        PrebaciSlikuSto(BrojTrenutanSto);
    }
    public void PromeniStoLevo(int arg)
    {
        if (arg == 1)
            BrojTrenutanSto = noviBroj;
        else
            BrojTrenutanSto--;

        if (BrojTrenutanSto < 0)
            BrojTrenutanSto = TilingXSto.Length - 1;

        PrebaciSlikuSto(BrojTrenutanSto);
    }

    /// <summary>
    /// Example: from 25, stepping gives 26, which exceeds 25 and wraps to 0.
    /// </summary>
    public void PromeniZidDesno(int arg)
    {
        if (arg == 1)
            BrojTrenutanZid = noviBroj;
        else
            BrojTrenutanZid++;

        if (BrojTrenutanZid > TilingXZid.Length - 1)
            BrojTrenutanZid = 0;

        PrebaciSlikuZid(BrojTrenutanZid);
    }
    /// <summary>
    /// Example: from 0, stepping gives -1, which wraps to 25.
    /// </summary>
    public void PromeniZidLevo(int arg)
    {
        if (arg == 1)
            BrojTrenutanZid = noviBroj;
        else
            BrojTrenutanZid--;

        if (BrojTrenutanZid < 0)
            BrojTrenutanZid = TilingXZid.Length - 1;

        PrebaciSlikuZid(BrojTrenutanZid);
    }



    /// <summary>
    /// Saves the choice immediately, so it persists even if the screen closes without
    /// VratiNaOdabrane.
    /// </summary>
    private void IzaberiProzor()
    {
        BrojIzabranProzor = BrojTrenutanProzor;
        PlayerPrefs.SetInt("SelektovanProzorKuhinja", BrojIzabranProzor);
    }

    private void IzaberiFrizider()
    {
        BrojIzabranFrizider = BrojTrenutanFrizider;
        PlayerPrefs.SetInt("SelektovanFriziderKuhinja", BrojIzabranFrizider);
    }


    private void IzaberiZid()
    {
        BrojIzabranZid = BrojTrenutanZid;
        PlayerPrefs.SetInt("SelektovanZidKuhinja", BrojIzabranZid);
    }

    private void IzaberiSto()
    {
        BrojIzabranSto = BrojTrenutanSto;
        PlayerPrefs.SetInt("SelektovanStoKuhinja", BrojIzabranSto);
    }

    /// <summary>
    /// Leaves exactly one pair active. An index out of range deactivates every pair.
    /// </summary>
    private void PrebaciSlikuFrizider(int broj)
    {
        for(int i = 0; i < FrizideriPravi.Length;i++)
        {
            if(i == broj)
            {
                FrizideriDress[i].SetActive(true);
                FrizideriPravi[i].SetActive(true);
            }else
            {
                FrizideriDress[i].SetActive(false);
                FrizideriPravi[i].SetActive(false);
            }
        }
    }

    private void PrebaciSlikuProzor(int broj)
    {
        for (int i = 0; i < ProzoriPravi.Length; i++)
        {
            if (i == broj)
            {
                ProzoriPravi[i].SetActive(true);
                ProzoriDress[i].SetActive(true);
            }
            else
            {
                ProzoriDress[i].SetActive(false);
                ProzoriPravi[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Loads the texture named by the index from Resources. A missing file yields a null texture.
    /// Unloading unused assets afterwards frees the previously shown texture once nothing
    /// references it.
    /// </summary>
    private void PrebaciSlikuZid(int broj)
    {
        ZidMat.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/"+broj.ToString()) as Texture2D;
        // The index must be below 26, or the tiling lookup throws.
        ZidMat.mainTextureScale = new Vector2(TilingXZid[broj], TilingYZid[broj]);

         Resources.UnloadUnusedAssets();
    }

    private void PrebaciSlikuSto(int broj)
    {
        StoMat.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/Stoljanjaci/" + broj.ToString()) as Texture2D;
        StoMat.mainTextureScale = new Vector2(TilingXSto[broj], TilingYSto[broj]);

        Resources.UnloadUnusedAssets();
    }


    /// <summary>
    /// Restores all four categories to their chosen items and syncs current to them, whatever
    /// category is active.
    /// </summary>
    public void VratiNaOdabrane()
    {
        

        PrebaciSlikuZid(BrojIzabranZid);
        BrojTrenutanZid = BrojIzabranZid;

        PrebaciSlikuSto(BrojIzabranSto);
        BrojTrenutanSto = BrojIzabranSto;


        // Null entries are skipped, but the chosen index must still fall inside both arrays.
        for (int i = 0; i < FrizideriPravi.Length; i++)
        {
            if(FrizideriPravi[i] != null)
            FrizideriPravi[i].SetActive(false);

            if(FrizideriDress[i] != null)
            FrizideriDress[i].SetActive(false);
        }
        if(FrizideriPravi[BrojIzabranFrizider] != null)
        FrizideriPravi[BrojIzabranFrizider].SetActive(true);

        if(FrizideriDress[BrojIzabranFrizider] != null)
        FrizideriDress[BrojIzabranFrizider].SetActive(true);

        BrojTrenutanFrizider = BrojIzabranFrizider;



        for (int i = 0; i < ProzoriPravi.Length; i++)
        {
            if (ProzoriPravi[i] != null)
                ProzoriPravi[i].SetActive(false);

            if (ProzoriDress[i] != null)
                ProzoriDress[i].SetActive(false);
        }
        if (ProzoriPravi[BrojIzabranProzor] != null)
            ProzoriPravi[BrojIzabranProzor].SetActive(true);

        if (ProzoriDress[BrojIzabranProzor] != null)
            ProzoriDress[BrojIzabranProzor].SetActive(true);

        BrojTrenutanProzor = BrojIzabranProzor;

        // Re-saves all four choices, so values read in OnEnable are written back even if
        // unchanged.
        PlayerPrefs.SetInt("SelektovanZidKuhinja", BrojIzabranZid);
        PlayerPrefs.SetInt("SelektovanStoKuhinja", BrojIzabranSto);

        PlayerPrefs.SetInt("SelektovanFriziderKuhinja", BrojIzabranFrizider);
        PlayerPrefs.SetInt("SelektovanProzorKuhinja", BrojIzabranProzor);
    }

    /// <summary>
    /// Picks the action button for the current item. It equals chosen (0), else level reached and
    /// owned (1) or not owned (2), else too low (3).
    /// </summary>
    public void ProveriDeo()
    {
        bool ImaNovihStvari = false;
		
        if (TrenutnoSelektovan == 0)
        {
            if (BrojTrenutanZid == BrojIzabranZid)
            {
                PromeniDugme(0);
            }
            else if (ZidoviLeveli[BrojTrenutanZid] <= LevelKontroler.level)
            {
                if (PlayerPrefs.HasKey("ZidoviKuhinja" + BrojTrenutanZid.ToString()))
                {
                    PromeniDugme(1);
                }
                else
                {
                    PromeniDugme(2);
                    
                }
                // An item is marked seen only in the reached-but-not-chosen branch and only when
                // its threshold is above 1. Example: at level 15, first viewing wall 18 writes
                // ZidoviKuhinjaNew18 and shows NewStuff; the next view hides it.
                if (!PlayerPrefs.HasKey("ZidoviKuhinjaNew" + BrojTrenutanZid.ToString()))
                    if (ZidoviLeveli[BrojTrenutanZid] > 1)
                {
                        PlayerPrefs.SetString("ZidoviKuhinjaNew" + BrojTrenutanZid.ToString(), "aaa");

                        
                        ImaNovihStvari = true;
                }
            }
            else
            {
                PromeniDugme(3);
                
            }

            // Requirement and price are shown in every state, including for already owned or
            // chosen items.
            unlocksAtText.text = ZidoviLeveli[BrojTrenutanZid].ToString();
            cenaItemaText.text = ceneZidoviKuhinja[BrojTrenutanZid].ToString();
            
        }
        else if (TrenutnoSelektovan == 1)
        {
            if (BrojTrenutanSto == BrojIzabranSto)
            {
                PromeniDugme(0);
            }
            else if (StoloviLeveli[BrojTrenutanSto] <= LevelKontroler.level)
            {
                if (PlayerPrefs.HasKey("StoloviKuhinja" + BrojTrenutanSto.ToString()))
                {
                    PromeniDugme(1);
                }
                else
                {
                    PromeniDugme(2);
                   
                }

                if (!PlayerPrefs.HasKey("StoloviKuhinjaNew" + BrojTrenutanSto.ToString()))
                    if (StoloviLeveli[BrojTrenutanSto] > 1)
                {
                        PlayerPrefs.SetString("StoloviKuhinjaNew" + BrojTrenutanSto.ToString(), "aaa");
                        ImaNovihStvari = true;
                }
            }
            else
            {
                PromeniDugme(3);
            }

            unlocksAtText.text = StoloviLeveli[BrojTrenutanSto].ToString();
            cenaItemaText.text = ceneStolovi[BrojTrenutanSto].ToString();
        }
        else if (TrenutnoSelektovan == 2)
        {
            if (BrojTrenutanFrizider == BrojIzabranFrizider)
            {
                PromeniDugme(0);
            }
            else if (FrizideriLeveli[BrojTrenutanFrizider] <= LevelKontroler.level)
            {
                if (PlayerPrefs.HasKey("FrizideriKuhinja" + BrojTrenutanFrizider.ToString()))
                {
                    PromeniDugme(1);
                }
                else
                {
                    PromeniDugme(2);
                   
                }

                if (!PlayerPrefs.HasKey("FrizideriKuhinjaNew" + BrojTrenutanFrizider.ToString()))
                     if (FrizideriLeveli[BrojTrenutanFrizider] > 1)
                {
                        PlayerPrefs.SetString("FrizideriKuhinjaNew" + BrojTrenutanFrizider.ToString(), "aaa");

                        ImaNovihStvari = true;
                }
            }
            else
            {
                PromeniDugme(3);
            }

            unlocksAtText.text = FrizideriLeveli[BrojTrenutanFrizider].ToString();
            cenaItemaText.text = ceneFrizideriKuhinja[BrojTrenutanFrizider].ToString();
        }
        else if (TrenutnoSelektovan == 3)
        {
            if (BrojTrenutanProzor == BrojIzabranProzor)
            {
                PromeniDugme(0);
            }
            else if (ProzoriLeveli[BrojTrenutanProzor] <= LevelKontroler.level)
            {
                if (PlayerPrefs.HasKey("ProzoriKuhinja" + BrojTrenutanProzor.ToString()))
                {
                    PromeniDugme(1);
                }
                else
                {
                    PromeniDugme(2);
                    
                }


                if (!PlayerPrefs.HasKey("ProzoriKuhinjaNew" + BrojTrenutanProzor.ToString()))
                    if (ProzoriLeveli[BrojTrenutanProzor] > 1)
                {
                    PlayerPrefs.SetString("ProzoriKuhinjaNew" + BrojTrenutanProzor.ToString(), "aaa");

                        ImaNovihStvari = true;
                }
            }
            else
            {
                PromeniDugme(3);
            }

            unlocksAtText.text = ProzoriLeveli[BrojTrenutanProzor].ToString();
            cenaItemaText.text = ceneProzoriKuhinja[BrojTrenutanProzor].ToString();
        }
       
        // NewStuff is visible only for the view that first marked an item seen.
        if (ImaNovihStvari)
        {
            ImaNovihStvari = false;

            NewStuff.SetActive(true);
        }
        else
            NewStuff.SetActive(false);
    }


       /// <summary>
       /// The loop is fixed at four, matching the four states ProveriDeo uses. Each button's scale
       /// is reset to 1 before the active one is chosen.
       /// </summary>
       public void PromeniDugme(int koji)
       {
            for(int i = 0; i < 4;i++)
            {
               
                DugmiciSelect[i].transform.localScale = new Vector3(1, 1, 1);
                if (i == koji)
                {
                    DugmiciSelect[i].SetActive(true);
                }
                else
                {
                    DugmiciSelect[i].SetActive(false);
                }
            }
       }


    /// <summary>
    /// Casts up to 30 units and returns the hit object's name. A miss returns an empty string,
    /// which never contains "Duggme", so it triggers nothing.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;


        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);


        if (Physics.Raycast(ray, out hit, 30f))
        {

            return hit.transform.name;
        }

        return string.Empty;
    }

    /// <summary>
    /// Name hit at the last press. It persists until the next press and is compared on release.
    /// </summary>
    private string rez = string.Empty;

    /// <summary>
    /// An on value of 0 is a press; any other value is a release. Category and coin buttons stop
    /// blinking during the press and resume at release. The release acts on pom, the name saved at
    /// press time. A missing object or Animator is skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg,int on)
    {
        if (on == 0)
        {
            pom = arg;

            if (pom == "ZidDuggme" || pom == "StoDuggme" || pom == "FriziderDuggme" || pom == "ProzorDuggme" || pom == "CoinsHolderDuggme")
            {

                if (GameObject.Find(pom) != null)
                    if (GameObject.Find(pom).GetComponent<Animator>() != null)
                        GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);

            }

            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);

            if(pom == "ZidDuggme" ||pom == "StoDuggme"||pom == "FriziderDuggme"||pom == "ProzorDuggme" || pom == "CoinsHolderDuggme")
            {
                    

                if (GameObject.Find(pom) != null)
                    if (GameObject.Find(pom).GetComponent<Animator>() != null)
                        GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", true);

            }
        }
    }
     /// <summary>
     /// Button name captured at press so the release animation targets the same object.
     /// </summary>
     private string pom = string.Empty;
}
