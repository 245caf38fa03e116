/*
 * Lets the player browse, unlock with coins and apply items in five categories, indexed 0 to 4 in
 * TrenutnoSelektovan: the Zid, Pod and Tepih texture sets and the KonzoleGames and KonzoleVezbanje
 * object sets. Update raycasts from HudCamera on press and release and dispatches on the hit
 * object's name. Category and arrow buttons move a per-category browsed index (BrojTrenutan*), and
 * ProveriDeo then picks one of four action buttons from the unlock level, an ownership key and
 * whether the item is already chosen. Choosing copies the browsed index into BrojIzabran* and
 * PlayerPrefs, and VratiNaOdabrane puts every category back on its chosen item. Per-index "New"
 * keys in PlayerPrefs mark unlocked items as seen; IspitajSledeciElement and
 * PodesiNotifikacijeNovihStvari read them to jump to unseen items and to size the badge counts.
 */
using UnityEngine;

public class DecorDnevnaSoba : MonoBehaviour
{
    /// <summary>
    /// Camera from which RaycastFunct casts pointer rays, so the button colliders must lie along
    /// its view for taps to register.
    /// </summary>
    public Camera HudCamera;
    /// <summary>
    /// Tiling for each Pod index, applied as mainTextureScale in PrebaciSlikuPod; the X and Y
    /// tables are read with the same index, e.g. index 7 gives (3, 3) and index 6 gives (2, 1).
    /// </summary>
    public static float[] TilingXPodovi = {1f,2f,2f,1f,2f,2f,2f,3f,1.5f,1f,2f};
    public static float[] TilingYPodovi = {1f,2f,2f,1f,2f,2f,1f,3f,1.5f,1f,2f};
    
    /// <summary>
    /// Tiling for each Tepih index, used like the Pod tables: index 3 gives (3, 2) and index 4
    /// gives (1, 1).
    /// </summary>
    public static float[] TilingXTepisi = { 4f,4f,4f,3f,1f,5f,3f,3f,4f,5f,2f};
    public static float[] TilingYTepisi = { 4f,4f,4f,2f,1f,5f,3f,3f,4f,5f,2f};
    
    /// <summary>
    /// Unlock level for each Zid index; an index is usable once LevelKontroler.level reaches its
    /// entry. Entries above 1 are also the ones Awake pre-marks as owned and the ones counted for
    /// the badge. At level 20, indices 2 and 3 (levels 3 and 16) qualify, while index 4 (level 22)
    /// still shows the locked state.
    /// </summary>
    private int[] DnevnaZidoviLeveli = { 1 , 1 , 3 , 16 ,22 ,30 ,47,53 ,65,71 };
    /// <summary>
    /// Every entry is 1, so every Tepih index is open from the start, never gets a New key, never
    /// counts toward the badge, and only index 0 is pre-owned by Awake.
    /// </summary>
    private int[] TepisiLeveli = { 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1  };
    /// <summary>
    /// Same shape as the Tepih table: all Pod indices open at level 1, none ever counted as new,
    /// only index 0 pre-owned.
    /// </summary>
    private int[] PodoviLeveli = { 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1 , 1  };
    /// <summary>
    /// Unlock level for each KonzoleGames index; every index after 0 is above 1, so Awake writes an
    /// ownership key for all of them and ProveriDeo shows them as owned (state 1) once the level is
    /// reached.
    /// </summary>
    private int[] KonzoleGamesLeveli = { 1 , 5 , 16 , 22 , 33 , 49 , 62 };
    /// <summary>
    /// Works like the KonzoleGames table, with all indices after 0 above level 1 and therefore
    /// pre-owned by Awake.
    /// </summary>
    private int[] KonzoleVezbanjeLeveli = { 1 , 5 , 17 , 23 , 34 , 51 , 61 };

    /// <summary>
    /// Coin amount OtkljucanoJeKupi checks for each Zid index, also shown in
    /// cenaItemaOtkljucanoText. Index 1 is the only Zid entry at level 1 that Awake leaves without
    /// an ownership key, so after the first run it is the only Zid index ProveriDeo shows as
    /// unlocked-but-unowned; its 500 is the amount checked.
    /// </summary>
    private int[] ceneZidoviDnevna = { 1 , 500 , 100, 100 , 1 , 150 , 1 , 200 , 1 , 1 };
    /// <summary>
    /// Prices per Tepih index, and per Pod index in the next table; since all their levels are 1
    /// and only index 0 is pre-owned, indices 1 to 9 go through the coin check, e.g. index 4 asks
    /// for 40.
    /// </summary>
    private int[] ceneTepisiDnevna = { 1 , 20 , 30 , 30 , 40 , 50 , 50 , 50 , 50 , 50 };
    private int[] cenePodoviDnevna = { 1, 20 , 30 , 30 , 40 , 50 , 50 , 50 , 50 , 50 };
    /// <summary>
    /// Read with BrojTrenutanKonzolaGames, whose range is set by KonzoleGamesPrave.Length, not by
    /// this table's seven entries.
    /// </summary>
    private int[] ceneKonzoleGames = { 1 , 100 , 150 , 1 , 200 , 1 , 1 };
    private int[] ceneKonzoleVezbanje = { 1 , 100 , 150 , 1 , 200 , 1 , 1 };

    /// <summary>
    /// Collaborators reached only through the calls shown here: sounds played by number, the
    /// coin-sufficiency check, animation flags and screen switching.
    /// </summary>
    public KontrolaZvuka ctrlZvuka;
    public CoinsKontroler kontrolaNovcica;
    public KontrolaAnimacija animacije;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    /// <summary>
    /// Activated by ProveriDeo only in a call that has just written a New key for the browsed item,
    /// and deactivated by every other ProveriDeo call.
    /// </summary>
    public GameObject NewStuff;

    /// <summary>
    /// One object per Zid index; PrebaciSlikuZid activates only the entry at the applied index, so
    /// ten entries are needed to cover the 0 to 9 browse range.
    /// </summary>
    public GameObject[] dodaciZaZidove;

    /// <summary>
    /// The action-button objects PromeniDugme switches between; it indexes 0 to 3, so at least four
    /// entries are required.
    /// </summary>
    public GameObject[] DugmiciSelect;
    /// <summary>
    /// One entry per category 0 to 4, matched by index to the selected category in Selektuj; each
    /// entry's grandparent object carries the Animator driven there.
    /// </summary>
    public GameObject[] PlaviDugmici;
    /// <summary>
    /// Parallel arrays switched together by PrebaciSlikuKonzolaGames. The Prave length sets the
    /// browse wrap range, and the Dress array is read at the same indices, so it must be at least
    /// as long.
    /// </summary>
    public GameObject[] KonzoleGamesPrave;
    public GameObject[] KonzoleGamesDress;
    /// <summary>
    /// Parallel arrays for KonzoleVezbanje, with the same length rules as the KonzoleGames pair.
    /// </summary>
    public GameObject[] KonzoleVezbanjePrave;
    public GameObject[] KonzoleVezbanjeDress;

    /// <summary>
    /// Materials whose mainTexture and tiling are replaced while browsing, so every renderer
    /// sharing them shows the preview; VratiNaOdabrane puts the chosen textures back, including on
    /// disable.
    /// </summary>
    public Material ZidMat;
    public Material PodoviMat;
    public Material TepihMat;

    /// <summary>
    /// Filled by ProveriDeo with the browsed item's unlock level and price in every state,
    /// including the chosen and locked ones.
    /// </summary>
    public TextMesh unlocksAtLevelText;
    public TextMesh cenaItemaOtkljucanoText;

    /// <summary>
    /// Name of the object hit on press. A release acts only when this contains "Duggme" and equals
    /// the release hit, so sliding off a button before lifting does nothing.
    /// </summary>
    private string rez;

    /// <summary>
    /// Active category: 0 Zid, 1 Pod, 2 Tepih, 3 KonzoleGames, 4 KonzoleVezbanje. Every dispatcher
    /// branches on it, and any other value falls through all branches with no effect.
    /// </summary>
    private int TrenutnoSelektovan;
    /// <summary>
    /// Each category keeps a browsed index (Trenutan), which arrows and category buttons move and
    /// which drives the preview, and a chosen index (Izabran), persisted under the Selektovan*
    /// keys. ProveriDeo compares the two to detect the already-chosen item.
    /// </summary>
    private int BrojTrenutanZid;
    private int BrojIzabranZid;
    private int BrojTrenutanPod;
    private int BrojIzabranPod;
    private int BrojTrenutanTepih;
    private int BrojIzabranTepih;
    private int BrojTrenutanKonzolaGames;
    private int BrojIzabranKonzolaGames;
    private int BrojTrenutanKonzolaVezbanje;
    private int BrojIzabranKonzolaVezbanje;

    
    private bool prviUlaz = true;
    /// <summary>
    /// Name stored by AnimacijaDugmeta on press, so the release call clears the animation on that
    /// same object whatever argument it receives.
    /// </summary>
    private string pom = string.Empty;
    /// <summary>
    /// While this is active in the hierarchy, Escape does not leave the screen.
    /// </summary>
    public GameObject notEnoughtEkran;

    /// <summary>
    /// Show the per-category count of unseen unlocked items; written only when the count is above
    /// zero.
    /// </summary>
    public TextMesh brojNotifTXTZid;
    public TextMesh brojNotifTXTTepih;
    public TextMesh brojNotifTXTPod;
    public TextMesh brojNotifTXTKonzolaGames;
    public TextMesh brojNotifTXTKonzolaVezbanje;

    /// <summary>
    /// Activated with the count while the category has at least one unseen unlocked item,
    /// deactivated when it has none.
    /// </summary>
    public GameObject notifZid;
    public GameObject notifPod;
    public GameObject notifTepih;
    public GameObject notifKonzolaGames;
    public GameObject notifKonzolaVezbanje;

    /// <summary>
    /// True only after an action in category 0. When true, PrebaciSlikuZid also starts a looping
    /// sound; the other category buttons and arrow branches set it false, and so does OnDisable.
    /// </summary>
    private bool zvukPozadina;

    /// <summary>
    /// The body runs only while the BesplatnoDnevna key is absent and then writes that key, so it
    /// runs once per PlayerPrefs store. Only the presence of the keys written here is ever tested,
    /// never their values.
    /// </summary>
    void Awake()
    {
        if (!PlayerPrefs.HasKey("BesplatnoDnevna"))
        {
            // i is 0 here, so these five writes give index 0 of each category its ownership key,
            // making the default items show as owned.
            int i = 0;
            PlayerPrefs.SetString("ZidoviDnevna" + i.ToString(), "aaa");
            PlayerPrefs.SetString("KonzoleGames" + i.ToString(), "aaa");
            PlayerPrefs.SetString("KonzoleVezbanje" + i.ToString(), "aaa");
            PlayerPrefs.SetString("TepisiDnevna" + i.ToString(), "aaa");
            PlayerPrefs.SetString("PodoviDnevna" + i.ToString(), "aaa");

            // Pre-owning every index whose unlock level is above 1 means ProveriDeo shows it as
            // owned (state 1) once the level is reached. Level-1 indices other than 0, such as Zid
            // index 1, stay unowned and go through the coin check. The Tepih and Pod tables are
            // not scanned, so only their index 0 is pre-owned.
            for (i = 0; i < DnevnaZidoviLeveli.Length; i++)
            {
                if (DnevnaZidoviLeveli[i] > 1)
                {
                    // The HasKey guard leaves an existing ownership key as it is instead of
                    // rewriting it.
                    if (!PlayerPrefs.HasKey("ZidoviDnevna" + i.ToString()))
                    {
                        PlayerPrefs.SetString("ZidoviDnevna" + i.ToString(), "aaa");
                    }
                }
            }
            for (i = 0; i < KonzoleGamesLeveli.Length; i++)
            {
                if (KonzoleGamesLeveli[i] > 1)
                {
                    if (!PlayerPrefs.HasKey("KonzoleGames" + i.ToString()))
                    {
                        PlayerPrefs.SetString("KonzoleGames" + i.ToString(), "aaa");
                    }
                }
            }
            for (i = 0; i < KonzoleVezbanjeLeveli.Length; i++)
            {
                if (KonzoleVezbanjeLeveli[i] > 1)
                {
                    if (!PlayerPrefs.HasKey("KonzoleVezbanje" + i.ToString()))
                    {
                        PlayerPrefs.SetString("KonzoleVezbanje" + i.ToString(), "aaa");
                    }
                }
            }

            // Written last, so the pre-ownership above is not repeated on later Awake calls.
            PlayerPrefs.SetString("BesplatnoDnevna", "sss");
        }

    }
    /// <summary>
    /// Reloads each chosen index from PlayerPrefs, defaulting to 0 when absent, and sets the
    /// browsed index equal to it, so every visit starts on the saved choices. Selektuj(0) then
    /// opens category 0, applies every chosen visual through VratiNaOdabrane and sets the action
    /// button. Badges are recounted last.
    /// </summary>
    void OnEnable()
    {
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);

        BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidDnevna", 0);
        BrojTrenutanZid = BrojIzabranZid;

        BrojIzabranPod = PlayerPrefs.GetInt("SelektovanPodDnevna", 0);
        BrojTrenutanPod = BrojIzabranPod;

        BrojIzabranTepih = PlayerPrefs.GetInt("SelektovanTepihDnevna", 0);
        BrojTrenutanTepih = BrojIzabranTepih;
        
        BrojIzabranKonzolaGames = PlayerPrefs.GetInt("SelektovanKonzolaGames", 0);
        BrojTrenutanKonzolaGames = BrojIzabranKonzolaGames;
        
        BrojIzabranKonzolaVezbanje = PlayerPrefs.GetInt("SelektovanKonzolaVezbanje", 0);
        BrojTrenutanKonzolaVezbanje = BrojIzabranKonzolaVezbanje;
        
        Selektuj(0);

        PodesiNotifikacijeNovihStvari();

        
    }
    /// <summary>
    /// zvukPozadina is cleared first, so the Zid reapply in VratiNaOdabrane starts no loop. When
    /// GPlaySkripta.mozeDisable is true, previews are reset to the chosen items, so no
    /// browsed-but-unchosen texture stays on the shared materials.
    /// </summary>
    void OnDisable()
    {
        zvukPozadina = false;
        if (GPlaySkripta.mozeDisable)
        {
            VratiNaOdabrane();
        }
        
    }
    
    /// <summary>
    /// Handles Escape and one press/release pair per frame. A press records the hit name and starts
    /// the button's press animation. A release repeats the raycast and acts only if it hits the
    /// same button, then recounts badges and ends the press animation.
    /// </summary>
    void Update()
    {
        // When Komunikacija.Chartboost is true, Escape only sends SkloniChartboost to the object
        // named Komunikacija, if one is found. Otherwise it returns to the previous screen, unless
        // the not-enough-coins screen is showing.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                if (!notEnoughtEkran.activeInHierarchy)
                {
                    kontrolaProtoka.UpaliPrethodnuSobu();
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // An empty name from a miss never contains "Duggme", so taps on empty space start no
            // animation and are ignored on release.
            rez = RaycastFunct(Input.mousePosition);
            if (rez.Contains("Duggme"))
            {
                AnimacijaDugmeta(rez, 0);
            }
        }
        else
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (rez.Contains("Duggme"))
                {
                    // The second raycast makes press-then-release on the same object the only case
                    // that triggers an action.
                    string rezUp = RaycastFunct(Input.mousePosition);
                    if (rez == rezUp)
                    {
                        // A category button either advances within its own category or, if another
                        // category is active, first calls Selektuj, which resets all previews to
                        // the chosen items, and then advances. Either way one tap moves one step,
                        // or jumps to the first unseen unlocked item, and ProveriDeo then updates
                        // the button and marks that item seen.
                        if (rezUp == "ZidDuggme")
                        {
                            // Set before Selektuj(0), so the VratiNaOdabrane inside Selektuj
                            // already runs the Zid apply with the loop sound enabled.
                            zvukPozadina = true;
                            if (TrenutnoSelektovan == 0)
                            {
                                // A true result leaves the unseen index in noviBroj, which mode 1
                                // copies. On false, mode 2 steps one index right with wraparound.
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
                        else
                        {
                            if (rezUp == "PodDuggme")
                            {
                                // Non-Zid branches play sound 62 themselves; the Zid branch does
                                // not, because PrebaciSlikuZid plays the same number on every
                                // apply.
                                zvukPozadina = false;
                                ctrlZvuka.PustiZvuk(62);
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
                            else
                            {
                                if (rezUp == "TepihDuggme")
                                {
                                    zvukPozadina = false;
                                    ctrlZvuka.PustiZvuk(62);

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
                                else
                                {
                                    if (rezUp == "KonzolaGamesDuggme")
                                    {
                                        zvukPozadina = false;
                                        ctrlZvuka.PustiZvuk(62);
                                        if (TrenutnoSelektovan == 3)
                                        {
                                            if (IspitajSledeciElement(TrenutnoSelektovan))
                                            {
                                                PromeniKonzolaGamesDesno(1);
                                            }
                                            else
                                            {
                                                PromeniKonzolaGamesDesno(2);
                                            }
                                            
                                            ProveriDeo();
                                        }
                                        else
                                        {
                                            Selektuj(3);
                                            if (IspitajSledeciElement(TrenutnoSelektovan))
                                            {
                                                PromeniKonzolaGamesDesno(1);
                                            }
                                            else
                                            {
                                                PromeniKonzolaGamesDesno(2);
                                            }
                                            ProveriDeo();
                                        }
                                    }
                                    else
                                    {
                                        if (rezUp == "KonzolaVezbanjeDuggme")
                                        {
                                            zvukPozadina = false;
                                            ctrlZvuka.PustiZvuk(62);
                                            if (TrenutnoSelektovan == 4)
                                            {
                                                if (IspitajSledeciElement(TrenutnoSelektovan))
                                                {
                                                    PromeniKonzolaVezbanjeDesno(1);
                                                }
                                                else
                                                {
                                                    PromeniKonzolaVezbanjeDesno(2);
                                                }
                                                ProveriDeo();
                                            }
                                            else
                                            {
                                                Selektuj(4);
                                                if (IspitajSledeciElement(TrenutnoSelektovan))
                                                {
                                                    PromeniKonzolaVezbanjeDesno(1);
                                                }
                                                else
                                                {
                                                    PromeniKonzolaVezbanjeDesno(2);
                                                }
                                                ProveriDeo();
                                            }
                                        }
                                        else
                                        {
                                            // Arrows act on the active category. Like the category
                                            // buttons, they jump to an unseen unlocked item first
                                            // when one exists, so left and right reach the same
                                            // index in that case.
                                            if (rezUp == "StrelicaLevoDuggme")
                                            {
                                                ctrlZvuka.PustiZvuk(62);
                                                PromeniLevo();
                                                ProveriDeo();
                                            }
                                            else
                                            {
                                                if (rezUp == "StrelicaDesnoDuggme")
                                                {
                                                    ctrlZvuka.PustiZvuk(62);
                                                    PromeniDesno();
                                                    ProveriDeo();
                                                }
                                                else
                                                {
                                                    // Plays a sound and logs only; no state changes for
                                                    // this button.
                                                    if (rezUp == "ZakljucanoDuggme")
                                                    {
                                                        ctrlZvuka.PustiZvuk(57);
                                                        Debug.Log("zakljucano je kupi ga skuplje");
                                                    }
                                                    else
                                                    {
                                                        // The coin check, and choosing the item if it
                                                        // passes, happen in OtkljucanoJeKupi.
                                                        if (rezUp == "OtkljucanoDuggme")
                                                        {
                                                            Debug.Log("otkljucano je kupi ga");
                                                            OtkljucanoJeKupi();
                                                        }
                                                        else
                                                        {
                                                            // Chooses the browsed item with no coin check.
                                                            // ProveriDeo then finds browsed equal to chosen and
                                                            // shows state 0, and the static RadujeSe flag is
                                                            // raised for the animation side.
                                                            if (rezUp == "UpaljenoDuggme")
                                                            {
                                                              
                                                                ctrlZvuka.PustiZvuk(63);
                                                                Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
                                                                IzaberiDeo();
                                                                ProveriDeo();
                                                                KontrolaAnimacija.RadujeSe = true;
                                                            }
                                                            else
                                                            {
                                                                // Close and the coins holder switch screens through
                                                                // kontrolaProtoka. Because they do not go through
                                                                // VratiNaOdabrane here, previews are reset only if
                                                                // OnDisable runs with mozeDisable true.
                                                                if (rezUp == "CloseDuggme")
                                                                {
                                                                    ctrlZvuka.PustiZvuk(0);
                                                                    kontrolaProtoka.UpaliPrethodnuSobu();
                                                                }
                                                                else
                                                                {
                                                                    if (rezUp == "CoinsHolderDuggme")
                                                                    {
                                                                        ctrlZvuka.PustiZvuk(0);
                                                                        kontrolaProtoka.UpaliShopZaCoins();
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Runs after any matching release, even one that changed nothing, so badge
                        // counts follow any New keys ProveriDeo just wrote.
                        PodesiNotifikacijeNovihStvari();
                    }
                }
                // Placed outside the same-button check, so the press animation is cleared even
                // when the release lands elsewhere.
                AnimacijaDugmeta(rez, 1);
            }
        }
    }

    /// <summary>
    /// Counts, per category, the indices that are unlocked at the current level, have an unlock
    /// level above 1 and have no New key, then shows each badge with its count or hides it.
    /// Example: at level 20 with no New keys, Zid counts 2 (levels 3 and 16), KonzoleGames counts 2
    /// (5 and 16), KonzoleVezbanje counts 2 (5 and 17), and Pod and Tepih count 0 because all their
    /// levels are 1.
    /// </summary>
    void PodesiNotifikacijeNovihStvari()
    {
        // The counters are fields, so they are zeroed at the start and again at the end; their
        // values matter only inside this call.
        brojNovihZidova = 0;
        brojNovihPodova = 0;
        brojNovihTepiha = 0;
        brojNovihKonzolaGames = 0;
        brojNovihKonzolaVezbanje = 0;
        
        for (int i = 0; i < DnevnaZidoviLeveli.Length; i++)
        {
            // The "> 1" test excludes items open from the start, matching IspitajSledeciElement
            // and the New-key writes in ProveriDeo, so all three agree on what "new" means.
            if (DnevnaZidoviLeveli[i] <= LevelKontroler.level && DnevnaZidoviLeveli[i] > 1)
            {
                if (!PlayerPrefs.HasKey("ZidoviDnevnaNew" + i.ToString()))
                {
                    brojNovihZidova++;
                }
            }
        }

        for (int i = 0; i < PodoviLeveli.Length; i++)
        {
            if (PodoviLeveli[i] <= LevelKontroler.level)
            {
                if (PodoviLeveli[i] > 1)
                {
                    if (!PlayerPrefs.HasKey("PodoviDnevnaNew" + i.ToString()))
                    {
                        brojNovihPodova++;
                    }
                }
            }
        }

        for (int i = 0; i < TepisiLeveli.Length; i++)
        {
            if (TepisiLeveli[i] <= LevelKontroler.level)
            {
                if (TepisiLeveli[i] > 1)
                {
                    if (!PlayerPrefs.HasKey("TepisiDnevnaNew" + i.ToString()))
                    {
                        brojNovihTepiha++;
                    }
                }
            }
        }

        for (int i = 0; i < KonzoleGamesLeveli.Length; i++)
        {
            if (KonzoleGamesLeveli[i] <= LevelKontroler.level)
            {
                if (KonzoleGamesLeveli[i] > 1)
                {
                    if (!PlayerPrefs.HasKey("KonzolaGamesNew" + i.ToString()))
                    {
                        brojNovihKonzolaGames++;
                    }
                }
            }
        }

        for (int i = 0; i < KonzoleVezbanjeLeveli.Length; i++)
        {
            if (KonzoleVezbanjeLeveli[i] <= LevelKontroler.level)
            {
                if (KonzoleVezbanjeLeveli[i] > 1)
                {
                    if (!PlayerPrefs.HasKey("KonzolaVezbanjeNew" + i.ToString()))
                    {
                        brojNovihKonzolaVezbanje++;
                    }
                }
            }
        }

        // A zero count hides the badge without touching its text, so an old number may remain on
        // the hidden object.
        if (brojNovihZidova > 0)
        {
            notifZid.SetActive(true);
            brojNotifTXTZid.text = brojNovihZidova.ToString();
        }
        else
        {
            notifZid.SetActive(false);
        }

        if (brojNovihPodova > 0)
        {
            notifPod.SetActive(true);
            brojNotifTXTPod.text = brojNovihPodova.ToString();
        }
        else
        {
            notifPod.SetActive(false);
        }

        if (brojNovihTepiha > 0)
        {
            notifTepih.SetActive(true);
            brojNotifTXTTepih.text = brojNovihTepiha.ToString();
        }
        else
        {
            notifTepih.SetActive(false);
        }

        if (brojNovihKonzolaGames > 0)
        {
            notifKonzolaGames.SetActive(true);
            brojNotifTXTKonzolaGames.text = brojNovihKonzolaGames.ToString();
        }
        else
        {
            notifKonzolaGames.SetActive(false);
        }

        if (brojNovihKonzolaVezbanje > 0)
        {
            notifKonzolaVezbanje.SetActive(true);
            brojNotifTXTKonzolaVezbanje.text = brojNovihKonzolaVezbanje.ToString();
        }
        else
        {
            notifKonzolaVezbanje.SetActive(false);
        }


        brojNovihZidova = 0;
        brojNovihPodova = 0;
        brojNovihTepiha = 0;
        brojNovihKonzolaGames = 0;
        brojNovihKonzolaVezbanje = 0;
    }

    /// <summary>
    /// Written only when IspitajSledeciElement returns true and read by the Promeni* methods in
    /// mode 1. Those calls must therefore directly follow a true result; otherwise the field holds
    /// an index from an earlier search, possibly of another category.
    /// </summary>
    int noviBroj;
    int brojNovihZidova = 0;
    int brojNovihPodova = 0;
    int brojNovihTepiha = 0;
    int brojNovihKonzolaGames = 0;
    int brojNovihKonzolaVezbanje = 0;
    /// <summary>
    /// Scans category arg in index order and returns true at the first index that is unlocked at
    /// the current level, has an unlock level above 1 and has no New key, storing it in noviBroj.
    /// Repeated taps therefore visit unseen items from the lowest index: at level 20 with no New
    /// keys, Zid finds index 2, and once ProveriDeo marks it seen, index 3. An arg outside 0 to 4,
    /// or no match, returns false and leaves noviBroj unchanged.
    /// </summary>
    bool IspitajSledeciElement(int arg)
    {
        if (arg == 0)
        {
            //provera za zidovi
            for (int i = 0; i < DnevnaZidoviLeveli.Length; i++)
            {
                if (DnevnaZidoviLeveli[i] <= LevelKontroler.level)
                {
                    if (DnevnaZidoviLeveli[i] > 1)
                    {
                        if (!PlayerPrefs.HasKey("ZidoviDnevnaNew" + i.ToString()))
                        {
                            noviBroj = i;
                            return true;
                        }
                    }
                }
            }
        }
        else if (arg == 1)
        {
            //provera za podove
            for (int i = 0; i < PodoviLeveli.Length; i++)
            {
                if (PodoviLeveli[i] <= LevelKontroler.level)
                {
                    if (PodoviLeveli[i] > 1)
                    {
                        if (!PlayerPrefs.HasKey("PodoviDnevnaNew" + i.ToString()))
                        {
                            noviBroj = i;
                            return true;
                        }
                    }
                }
            }
        }
        else if (arg == 2)
        {
            //provera za tepihe
            for (int i = 0; i < TepisiLeveli.Length; i++)
            {
                if (TepisiLeveli[i] <= LevelKontroler.level)
                {
                    if (TepisiLeveli[i] > 1)
                    {
                        if (!PlayerPrefs.HasKey("TepisiDnevnaNew" + i.ToString()))
                        {
                            noviBroj = i;
                            return true;
                        }
                    }
                }
            }
        }
        else if (arg == 3)
        {
            //provera za konzole za igre
            for (int i = 0; i < KonzoleGamesLeveli.Length; i++)
            {
                if (KonzoleGamesLeveli[i] <= LevelKontroler.level)
                {
                    if (KonzoleGamesLeveli[i] > 1)
                    {
                        if (!PlayerPrefs.HasKey("KonzolaGamesNew" + i.ToString()))
                        {
                            noviBroj = i;
                            return true;
                        }
                    }
                }
            }
        }
        else if (arg == 4)
        {
            //provera za konzole za vezbanje
            for (int i = 0; i < KonzoleVezbanjeLeveli.Length; i++)
            {
                if (KonzoleVezbanjeLeveli[i] <= LevelKontroler.level)
                {
                    if (KonzoleVezbanjeLeveli[i] > 1)
                    {
                        if (!PlayerPrefs.HasKey("KonzolaVezbanjeNew" + i.ToString()))
                        {
                            noviBroj = i;
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Checks the browsed item's price for the active category with kontrolaNovcica. On success it
    /// plays a sound, chooses the item, and refreshes the button, which now shows state 0 because
    /// browsed equals chosen. It then writes the ownership key, so later visits show the item as
    /// owned. On failure PrikaziNemaPare opens the dialog and nothing is stored. Example: browsing
    /// Zid index 1 checks 500.
    /// </summary>
    void OtkljucanoJeKupi()
    {
        if (TrenutnoSelektovan == 0)
        {
            if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneZidoviDnevna[BrojTrenutanZid]))
            {
                ctrlZvuka.PustiZvuk(16);
                IzaberiDeo();
                ProveriDeo();


                // The ownership key is written after ProveriDeo, but the button is already correct
                // because the chosen-state test runs before any ownership test.
                PlayerPrefs.SetString("ZidoviDnevna" + BrojTrenutanZid.ToString(), "aaa");
                KontrolaAnimacija.RadujeSe = true;
            }
            else
            {
                PrikaziNemaPare();
            }
        }
        else if (TrenutnoSelektovan == 1)
        {
            if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(cenePodoviDnevna[BrojTrenutanPod]))
            {
                ctrlZvuka.PustiZvuk(16);
                IzaberiDeo();
                ProveriDeo();


                PlayerPrefs.SetString("PodoviDnevna" + BrojTrenutanPod.ToString(), "aaa");
                KontrolaAnimacija.RadujeSe = true;
            }
            else
            {
                PrikaziNemaPare();
            }
        }
        else if (TrenutnoSelektovan == 2)
        {
            if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneTepisiDnevna[BrojTrenutanTepih]))
            {
                ctrlZvuka.PustiZvuk(16);
                IzaberiDeo();
                ProveriDeo();


                PlayerPrefs.SetString("TepisiDnevna" + BrojTrenutanTepih.ToString(), "aaa");
                KontrolaAnimacija.RadujeSe = true;
            }
            else
            {
                PrikaziNemaPare();
            }
        }
        else if (TrenutnoSelektovan == 3)
        {
            if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneKonzoleGames[BrojTrenutanKonzolaGames]))
            {
                ctrlZvuka.PustiZvuk(16);
                IzaberiDeo();
                ProveriDeo();


                PlayerPrefs.SetString("KonzoleGames" + BrojTrenutanKonzolaGames.ToString(), "aaa");
                KontrolaAnimacija.RadujeSe = true;
            }
            else
            {
                PrikaziNemaPare();
            }
        }
        else if (TrenutnoSelektovan == 4)
        {
            if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneKonzoleVezbanje[BrojTrenutanKonzolaVezbanje]))
            {
                ctrlZvuka.PustiZvuk(16);
                IzaberiDeo();
                ProveriDeo();

                PlayerPrefs.SetString("KonzoleVezbanje" + BrojTrenutanKonzolaVezbanje.ToString(), "aaa");
                KontrolaAnimacija.RadujeSe = true;
            }
            else
            {
                PrikaziNemaPare();
            }
        }
    }


    /// <summary>
    /// Picks one of four button states for the browsed item of the active category: 0 if it equals
    /// the chosen item, else 1 if unlocked and owned, 2 if unlocked but unowned, and 3 if its level
    /// is above the player's. Viewing an unlocked item with level above 1 writes its New key, which
    /// removes it from the badge counts and from IspitajSledeciElement. The chosen item never gets
    /// a New key here.
    /// </summary>
    public void ProveriDeo()
    {
        // Set only when this call wrote a New key; it alone decides whether NewStuff is shown.
        bool zaNotifikaciju = false;

        if (TrenutnoSelektovan == 0)
        {
            if (BrojTrenutanZid == BrojIzabranZid)
            {
                PromeniDugme(0); // selektovano
            }
            else
            {
                // Example: at level 15, Zid index 3 (level 16) shows state 3, while index 2 (level
                // 3) shows state 1 because Awake pre-owned it.
                if (DnevnaZidoviLeveli[BrojTrenutanZid] <= LevelKontroler.level)
                {
                    if (PlayerPrefs.HasKey("ZidoviDnevna" + BrojTrenutanZid.ToString()))
                    {
                        PromeniDugme(1); // upali
                    }
                    else
                    {
                        PromeniDugme(2); // otkljucano
                    }

                    // The key is written on first view, even for a locked-looking item, only once
                    // the level is reached; locked items are never marked, so they still count as
                    // new after the player levels up.
                    if (!PlayerPrefs.HasKey("ZidoviDnevnaNew" + BrojTrenutanZid.ToString()))
                    {
                        if (DnevnaZidoviLeveli[BrojTrenutanZid] > 1)
                        {
                            PlayerPrefs.SetString("ZidoviDnevnaNew" + BrojTrenutanZid.ToString(), "aaa");
                            zaNotifikaciju = true;
                        }
                    }
                }
                else
                {
                    PromeniDugme(3); // zakljucano
                }
            }

            // Both texts are written whatever the state, so they always describe the browsed
            // index.
            unlocksAtLevelText.text = DnevnaZidoviLeveli[BrojTrenutanZid].ToString();
            cenaItemaOtkljucanoText.text = ceneZidoviDnevna[BrojTrenutanZid].ToString();
        }
        else
        {
            if (TrenutnoSelektovan == 1)
            {
                if (BrojTrenutanPod == BrojIzabranPod)
                {
                    PromeniDugme(0); // selektovano
                }
                else
                {
                    if (PodoviLeveli[BrojTrenutanPod] <= LevelKontroler.level)
                    {
                        if (PlayerPrefs.HasKey("PodoviDnevna" + BrojTrenutanPod.ToString()))
                        {
                            PromeniDugme(1); // upali
                        }
                        else
                        {
                            PromeniDugme(2); // otkljucano
                        }


                        if (!PlayerPrefs.HasKey("PodoviDnevnaNew" + BrojTrenutanPod.ToString()))
                        {
                            if (PodoviLeveli[BrojTrenutanPod] > 1)
                            {
                                PlayerPrefs.SetString("PodoviDnevnaNew" + BrojTrenutanPod.ToString(), "aaa");
                                zaNotifikaciju = true;
                            }
                        }
                    }
                    else
                    {
                        PromeniDugme(3); // zakljucano
                    }
                }

                unlocksAtLevelText.text = PodoviLeveli[BrojTrenutanPod].ToString();
                cenaItemaOtkljucanoText.text = cenePodoviDnevna[BrojTrenutanPod].ToString();
            }
            else
            {
                if (TrenutnoSelektovan == 2)
                {
                    if (BrojTrenutanTepih == BrojIzabranTepih)
                    {
                        PromeniDugme(0); // selektovano
                    }
                    else
                    {
                        if (TepisiLeveli[BrojTrenutanTepih] <= LevelKontroler.level)
                        {
                            if (PlayerPrefs.HasKey("TepisiDnevna" + BrojTrenutanTepih.ToString()))
                            {
                                PromeniDugme(1); // upali
                            }
                            else
                            {
                                PromeniDugme(2); // otkljucano
                            }
                            if (!PlayerPrefs.HasKey("TepisiDnevnaNew" + BrojTrenutanTepih.ToString()))
                            {
                                if (TepisiLeveli[BrojTrenutanTepih] > 1)
                                {
                                    PlayerPrefs.SetString("TepisiDnevnaNew" + BrojTrenutanTepih.ToString(), "aaa");
                                    zaNotifikaciju = true;
                                }
                            }
                        }
                        else
                        {
                            PromeniDugme(3); // zakljucano
                        }
                    }

                    unlocksAtLevelText.text = TepisiLeveli[BrojTrenutanTepih].ToString();
                    cenaItemaOtkljucanoText.text = ceneTepisiDnevna[BrojTrenutanTepih].ToString();
                }
                else
                {
                    if (TrenutnoSelektovan == 3)
                    {
                        if (BrojTrenutanKonzolaGames == BrojIzabranKonzolaGames)
                        {
                            PromeniDugme(0); // selektovano
                        }
                        else
                        {
                            if (KonzoleGamesLeveli[BrojTrenutanKonzolaGames] <= LevelKontroler.level)
                            {
                                if (PlayerPrefs.HasKey("KonzoleGames" + BrojTrenutanKonzolaGames.ToString()))
                                {
                                    PromeniDugme(1); // upali
                                }
                                else
                                {
                                    PromeniDugme(2); // otkljucano
                                }

                                if (!PlayerPrefs.HasKey("KonzolaGamesNew" + BrojTrenutanKonzolaGames.ToString()))
                                {
                                    if (KonzoleGamesLeveli[BrojTrenutanKonzolaGames] > 1)
                                    {
                                        PlayerPrefs.SetString("KonzolaGamesNew" + BrojTrenutanKonzolaGames.ToString(), "aaa");
                                        zaNotifikaciju = true;
                                    }
                                }
                            }
                            else
                            {
                                PromeniDugme(3); // zakljucano
                            }
                        }

                        unlocksAtLevelText.text = KonzoleGamesLeveli[BrojTrenutanKonzolaGames].ToString();
                        cenaItemaOtkljucanoText.text = ceneKonzoleGames[BrojTrenutanKonzolaGames].ToString();
                    }
                    else
                    {
                        if (TrenutnoSelektovan == 4)
                        {
                            if (BrojTrenutanKonzolaVezbanje == BrojIzabranKonzolaVezbanje)
                            {
                                PromeniDugme(0); // selektovano
                            }
                            else
                            {
                                if (KonzoleVezbanjeLeveli[BrojTrenutanKonzolaVezbanje] <= LevelKontroler.level)
                                {
                                    if (PlayerPrefs.HasKey("KonzoleVezbanje" + BrojTrenutanKonzolaVezbanje.ToString()))
                                    {
                                        PromeniDugme(1); // upali
                                    }
                                    else
                                    {
                                        PromeniDugme(2); // otkljucano
                                    }


                                    if (!PlayerPrefs.HasKey("KonzolaVezbanjeNew" + BrojTrenutanKonzolaVezbanje.ToString()))
                                    {
                                        if (KonzoleVezbanjeLeveli[BrojTrenutanKonzolaVezbanje] > 1)
                                        {
                                            PlayerPrefs.SetString("KonzolaVezbanjeNew" + BrojTrenutanKonzolaVezbanje.ToString(), "aaa");
                                            zaNotifikaciju = true;
                                        }
                                    }
                                }
                                else
                                {
                                    PromeniDugme(3); // zakljucano
                                }
                            }

                            unlocksAtLevelText.text = KonzoleVezbanjeLeveli[BrojTrenutanKonzolaVezbanje].ToString();
                            cenaItemaOtkljucanoText.text = ceneKonzoleVezbanje[BrojTrenutanKonzolaVezbanje].ToString();
                        }
                    }
                }
            }
        }

        // Resetting the local before returning has no effect outside this call; NewStuff is turned
        // off on every call that marked nothing.
        if (zaNotifikaciju)
        {
            zaNotifikaciju = false;
            NewStuff.SetActive(true);
        }
        else
        {
            NewStuff.SetActive(false);
        }
    }
    /// <summary>
    /// Moves the active category's browsed index one step left with wraparound, unless an unseen
    /// unlocked item exists, in which case it jumps to that item. Only category 0 sets zvukPozadina
    /// true; the other categories set it false before applying.
    /// </summary>
    public void PromeniLevo()
    {
        if (TrenutnoSelektovan == 0)
        {
            zvukPozadina = true;
            if (IspitajSledeciElement(TrenutnoSelektovan))
            {
                PromeniZidLevo(1);
            }
            else
            {
                PromeniZidLevo(2);
            }
        }
        else
        {
            if (TrenutnoSelektovan == 1)
            {
                zvukPozadina = false;
                if (IspitajSledeciElement(TrenutnoSelektovan))
                {
                    PromeniPodLevo(1);
                }
                else
                {
                    PromeniPodLevo(2);
                }
            }
            else
            {
                if (TrenutnoSelektovan == 2)
                {
                    zvukPozadina = false;
                    if (IspitajSledeciElement(TrenutnoSelektovan))
                    {
                        PromeniTepihLevo(1);
                    }
                    else
                    {
                        PromeniTepihLevo(2);
                    }
                }
                else
                {
                    if (TrenutnoSelektovan == 3)
                    {
                        zvukPozadina = false;
                        if (IspitajSledeciElement(TrenutnoSelektovan))
                        {
                            PromeniKonzolaGamesLevo(1);
                        }
                        else
                        {
                            PromeniKonzolaGamesLevo(2);
                        }
                    }
                    else
                    {
                        if (TrenutnoSelektovan == 4)
                        {
                            zvukPozadina = false;
                            if (IspitajSledeciElement(TrenutnoSelektovan))
                            {
                                PromeniKonzolaVezbanjeLevo(1);
                            }
                            else
                            {
                                PromeniKonzolaVezbanjeLevo(2);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mirror of PromeniLevo stepping right; the jump target is the same lowest-index unseen item
    /// in both directions.
    /// </summary>
    public void PromeniDesno()
    {
        if (TrenutnoSelektovan == 0)
        {
            zvukPozadina = true;
            if (IspitajSledeciElement(TrenutnoSelektovan))
            {
                PromeniZidDesno(1);
            }
            else
            {
                PromeniZidDesno(2);
            }
        }
        else
        {
            if (TrenutnoSelektovan == 1)
            {
                zvukPozadina = false;
                if (IspitajSledeciElement(TrenutnoSelektovan))
                {
                    PromeniPodDesno(1);
                }
                else
                {
                    PromeniPodDesno(2);
                }
            }
            else
            {
                if (TrenutnoSelektovan == 2)
                {
                    zvukPozadina = false;
                    if (IspitajSledeciElement(TrenutnoSelektovan))
                    {
                        PromeniTepihDesno(1);
                    }
                    else
                    {
                        PromeniTepihDesno(2);
                    }
                }
                else
                {
                    if (TrenutnoSelektovan == 3)
                    {
                        zvukPozadina = false;
                        if (IspitajSledeciElement(TrenutnoSelektovan))
                        {
                            PromeniKonzolaGamesDesno(1);
                        }
                        else
                        {
                            PromeniKonzolaGamesDesno(2);
                        }
                    }
                    else
                    {
                        if (TrenutnoSelektovan == 4)
                        {
                            zvukPozadina = false;
                            if (IspitajSledeciElement(TrenutnoSelektovan))
                            {
                                PromeniKonzolaVezbanjeDesno(1);
                            }
                            else
                            {
                                PromeniKonzolaVezbanjeDesno(2);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Makes deo the active category and turns on only its entry in PlaviDugmici, setting the
    /// treperiDugme flag on that entry's grandparent Animator and clearing it on the others. It
    /// then resets every category to its chosen item and refreshes the button.
    /// </summary>
    public void Selektuj(int deo)
    {
        TrenutnoSelektovan = deo;
        for (int i = 0; i < PlaviDugmici.Length; i++)
        {
            if (i == deo)
            {
                // The grandparent is found again by name through GameObject.Find, which returns
                // only active objects, so an inactive button gets no Animator change.
                string objName = PlaviDugmici[i].transform.parent.parent.gameObject.name;
                PlaviDugmici[i].SetActive(true);
                if (GameObject.Find(objName) != null)
                {
                    if (GameObject.Find(objName).GetComponent<Animator>() != null)
                    {
                        GameObject.Find(objName).GetComponent<Animator>().SetBool("treperiDugme", true);
                    }
                }
            }
            else
            {
                PlaviDugmici[i].SetActive(false);
                string objName = PlaviDugmici[i].transform.parent.parent.gameObject.name;
                if (GameObject.Find(objName) != null)
                {
                    if (GameObject.Find(objName).GetComponent<Animator>() != null)
                    {
                        GameObject.Find(objName).GetComponent<Animator>().SetBool("treperiDugme", false);
                    }
                }
            }
        }
        // Because VratiNaOdabrane makes browsed equal chosen, the following ProveriDeo always
        // shows state 0 for the newly selected category, and any unchosen previews in every
        // category are dropped.
        VratiNaOdabrane();
        ProveriDeo();
    }
    /// <summary>
    /// Stores the browsed index as chosen for the active category only; any value outside 0 to 4
    /// stores nothing.
    /// </summary>
    public void IzaberiDeo()
    {
        if (TrenutnoSelektovan == 0)
        {
            IzaberiZid();
        }
        else
        {
            if (TrenutnoSelektovan == 1)
            {
                IzaberiPod();

            }
            else
            {
                if (TrenutnoSelektovan == 2)
                {
                    IzaberiTepih();
                }
                else
                {
                    if (TrenutnoSelektovan == 3)
                    {
                        IzaberiKonzolaGames();
                    }
                    else
                    {
                        if (TrenutnoSelektovan == 4)
                        {
                            IzaberiKonzolaVezbanje();
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mode 1 takes noviBroj; any other arg steps by one. An index above 9 wraps to 0 (9 → 10 → 0),
    /// matching the ten-entry level and price tables, before the texture is applied.
    /// </summary>
    public void PromeniTepihDesno(int arg)
    {
        if (arg == 1)
        {
            BrojTrenutanTepih = noviBroj;
        }
        else
        {
            BrojTrenutanTepih++;
        }

        if (BrojTrenutanTepih > 9)
        {
            BrojTrenutanTepih = 0;
        }
        PrebaciSlikuTepih(BrojTrenutanTepih);
    }
    /// <summary>
    /// Stepping below 0 wraps to 9, so left from index 0 lands on the last of the ten entries.
    /// </summary>
    public void PromeniTepihLevo(int arg)
    {
        if (arg == 1)
        {
            BrojTrenutanTepih = noviBroj;
        }
        else
        {
            BrojTrenutanTepih--;
        }
        
        if (BrojTrenutanTepih < 0)
        {
            BrojTrenutanTepih = 9;
        }
        PrebaciSlikuTepih(BrojTrenutanTepih);
    }

    /// <summary>
    /// Same stepping and 9-to-0 wrap as the Tepih methods, for the Pod index.
    /// </summary>
    public void PromeniPodDesno(int arg)
    {
        if (arg == 1)
        {
            BrojTrenutanPod = noviBroj;
        }
        else
        {
            BrojTrenutanPod++;
        }

        if (BrojTrenutanPod > 9)
        {
            BrojTrenutanPod = 0;
        }
        PrebaciSlikuPod(BrojTrenutanPod);
    }
    /// <summary>
    /// Index −1 wraps to 9, as for Tepih.
    /// </summary>
    public void PromeniPodLevo(int arg)
    {
        if (arg == 1)
        {
            BrojTrenutanPod = noviBroj;
        }
        else
        {
            BrojTrenutanPod--;
        }
        if (BrojTrenutanPod < 0)
        {
            BrojTrenutanPod = 9;
        }
        PrebaciSlikuPod(BrojTrenutanPod);
    }
    

    /// <summary>
    /// Same rules for the Zid index; the field is set before PrebaciSlikuZid, which reads it for
    /// the loop sound.
    /// </summary>
    public void PromeniZidDesno(int arg)
    {
        if (arg == 1)
        {
            BrojTrenutanZid = noviBroj;
        }
        else
        {
            BrojTrenutanZid++;
        }
        if (BrojTrenutanZid > 9)
        {
            BrojTrenutanZid = 0;
        }
        PrebaciSlikuZid(BrojTrenutanZid);
    }
    /// <summary>
    /// Index −1 wraps to 9 before the Zid apply.
    /// </summary>
    public void PromeniZidLevo(int arg)
    {
        if (arg == 1)
        {
            BrojTrenutanZid = noviBroj;
        }
        else
        {
            BrojTrenutanZid--;
        }
        if (BrojTrenutanZid < 0)
        {
            BrojTrenutanZid = 9;
        }
        PrebaciSlikuZid(BrojTrenutanZid);
    }

    /// <summary>
    /// The wrap limit comes from KonzoleGamesPrave.Length: with seven objects, index 6 steps to 0.
    /// </summary>
    public void PromeniKonzolaGamesDesno(int arg)
    {
        if (arg == 1)
        {
            BrojTrenutanKonzolaGames = noviBroj;
        }
        else
        {
            BrojTrenutanKonzolaGames++;
        }

        if (BrojTrenutanKonzolaGames > KonzoleGamesPrave.Length - 1)
        {
            BrojTrenutanKonzolaGames = 0;
        }
        PrebaciSlikuKonzolaGames(BrojTrenutanKonzolaGames);
    }
    /// <summary>
    /// Stepping below 0 wraps to the last Prave index, Length − 1.
    /// </summary>
    public void PromeniKonzolaGamesLevo(int arg)
    {
        if (arg == 1)
        {
            BrojTrenutanKonzolaGames = noviBroj;
        }
        else
        {
            BrojTrenutanKonzolaGames--;
        }

        if (BrojTrenutanKonzolaGames < 0)
        {
            BrojTrenutanKonzolaGames = KonzoleGamesPrave.Length - 1;
        }
        PrebaciSlikuKonzolaGames(BrojTrenutanKonzolaGames);
    }

    /// <summary>
    /// Same stepping as KonzoleGames, bounded by KonzoleVezbanjePrave.Length.
    /// </summary>
    public void PromeniKonzolaVezbanjeDesno(int arg)
    {
        if (arg == 1)
        {
            BrojTrenutanKonzolaVezbanje = noviBroj;
        }
        else
        {
            BrojTrenutanKonzolaVezbanje++;
        }

        if (BrojTrenutanKonzolaVezbanje > KonzoleVezbanjePrave.Length - 1)
        {
            BrojTrenutanKonzolaVezbanje = 0;
        }
        PrebaciSlikuKonzolaVezbanje(BrojTrenutanKonzolaVezbanje);
    }
    /// <summary>
    /// Index −1 wraps to KonzoleVezbanjePrave.Length − 1.
    /// </summary>
    public void PromeniKonzolaVezbanjeLevo(int arg)
    {
        if (arg == 1)
        {
            BrojTrenutanKonzolaVezbanje = noviBroj;
        }
        else
        {
            BrojTrenutanKonzolaVezbanje--;
        }

        if (BrojTrenutanKonzolaVezbanje < 0)
        {
            BrojTrenutanKonzolaVezbanje = KonzoleVezbanjePrave.Length - 1;
        }
        PrebaciSlikuKonzolaVezbanje(BrojTrenutanKonzolaVezbanje);
    }

    /// <summary>
    /// Persists the choice at once, so it survives even without a later VratiNaOdabrane.
    /// </summary>
    void IzaberiTepih()
    {
        BrojIzabranTepih = BrojTrenutanTepih;
        PlayerPrefs.SetInt("SelektovanTepihDnevna", BrojIzabranTepih);

    }
    /// <summary>
    /// Persists the choice. For chosen index 1 or 8, when Komunikacija.ImaNet is true and an object
    /// named brojacAchivement exists, it also sends that object a named message through
    /// SendMessage.
    /// </summary>
    void IzaberiZid()
    {
        BrojIzabranZid = BrojTrenutanZid;
        PlayerPrefs.SetInt("SelektovanZidDnevna", BrojIzabranZid);
        if (BrojIzabranZid == 1)
        {
            if (Komunikacija.ImaNet)
            {
                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").SendMessage("PostaviVodopadeUDnevnu");
                }
            }
        }
        else if (BrojIzabranZid == 8)
        {
            if (Komunikacija.ImaNet)
            {
                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").SendMessage("PostaviZirafeUDnevnu");
                }
                    
            }
        }
    }
    /// <summary>
    /// Copies and persists the Pod choice in the same way as the Tepih one.
    /// </summary>
    void IzaberiPod()
    {
        BrojIzabranPod = BrojTrenutanPod;
        PlayerPrefs.SetInt("SelektovanPodDnevna", BrojIzabranPod);
    }

    void IzaberiKonzolaGames()
    {
        BrojIzabranKonzolaGames = BrojTrenutanKonzolaGames;
        PlayerPrefs.SetInt("SelektovanKonzolaGames", BrojIzabranKonzolaGames);
    }

    void IzaberiKonzolaVezbanje()
    {
        BrojIzabranKonzolaVezbanje = BrojTrenutanKonzolaVezbanje;
        PlayerPrefs.SetInt("SelektovanKonzolaVezbanje", BrojIzabranKonzolaVezbanje);
    }


    /// <summary>
    /// Loads the texture named by the index from the Resources folder path; a missing asset makes
    /// Resources.Load return null, and the as-cast yields null too. Tiling uses the same index, so
    /// broj must stay within the tiling tables. UnloadUnusedAssets then frees the texture that is
    /// no longer referenced.
    /// </summary>
    void PrebaciSlikuTepih(int broj)
    {
        TepihMat.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniTepihDnevna/" + broj.ToString()) as Texture2D;
        TepihMat.mainTextureScale = new Vector2(TilingXTepisi[broj], TilingYTepisi[broj]);
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Swaps the Zid texture, shows only the matching dodaciZaZidove object, stops all sounds and
    /// plays sound 62. When zvukPozadina is true, it also starts a loop tied to the browsed index.
    /// </summary>
    void PrebaciSlikuZid(int broj)
    {
        ZidMat.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniZid/" + broj.ToString()) as Texture2D;
        
        for (int i = 0; i < dodaciZaZidove.Length; i++)
        {
            dodaciZaZidove[i].SetActive(false);
        }
        
        // All entries are turned off first, so exactly one stays active afterward; broj must index
        // within dodaciZaZidove.
        dodaciZaZidove[broj].SetActive(true);

        if (zvukPozadina)
        {
            ctrlZvuka.ZaustaviSveZvuke();
            ctrlZvuka.PustiZvuk(62);
            // The loop number is 73 plus the BrojTrenutanZid field, not broj, so it follows
            // whatever that field holds at call time. Example: a field value of 4 plays loop 77.
            ctrlZvuka.PustiLoop(73 + BrojTrenutanZid);
        }
        else
        {
            ctrlZvuka.ZaustaviSveZvuke();
            ctrlZvuka.PustiZvuk(62);
        }
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Same load, tiling and unload steps as the Tepih apply, using the Pod folder and the Pod
    /// tiling tables.
    /// </summary>
    void PrebaciSlikuPod(int broj)
    {
        PodoviMat.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniPodDnevna/" + broj.ToString()) as Texture2D;
        PodoviMat.mainTextureScale = new Vector2(TilingXPodovi[broj], TilingYPodovi[broj]);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Shows the Prave and Dress objects at broj and hides every other pair; a broj outside the
    /// Prave range hides them all.
    /// </summary>
    void PrebaciSlikuKonzolaGames(int broj)
    {
        for (int i = 0; i < KonzoleGamesPrave.Length; i++)
        {
            if (i == broj)
            {
                KonzoleGamesPrave[i].SetActive(true);
                KonzoleGamesDress[i].SetActive(true);
            }
            else
            {
                KonzoleGamesDress[i].SetActive(false);
                KonzoleGamesPrave[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same pairwise show and hide for the KonzoleVezbanje arrays.
    /// </summary>
    void PrebaciSlikuKonzolaVezbanje(int broj)
    {
        for (int i = 0; i < KonzoleVezbanjePrave.Length; i++)
        {
            if (i == broj)
            {
                KonzoleVezbanjePrave[i].SetActive(true);
                KonzoleVezbanjeDress[i].SetActive(true);
            }
            else
            {
                KonzoleVezbanjeDress[i].SetActive(false);
                KonzoleVezbanjePrave[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Applies every category's chosen index and resets its browsed index to it, regardless of
    /// which category is active, then writes all five chosen indices back to PlayerPrefs.
    /// </summary>
    public void VratiNaOdabrane()
    {
        PrebaciSlikuZid(BrojIzabranZid);
        BrojTrenutanZid = BrojIzabranZid;

        PrebaciSlikuPod(BrojIzabranPod);
        BrojTrenutanPod = BrojIzabranPod;

        PrebaciSlikuTepih(BrojIzabranTepih);
        BrojTrenutanTepih = BrojIzabranTepih;

        PrebaciSlikuKonzolaGames(BrojIzabranKonzolaGames);
        BrojTrenutanKonzolaGames = BrojIzabranKonzolaGames;

        PrebaciSlikuKonzolaVezbanje(BrojIzabranKonzolaVezbanje);
        BrojTrenutanKonzolaVezbanje = BrojIzabranKonzolaVezbanje;


        
        PlayerPrefs.SetInt("SelektovanZidDnevna", BrojIzabranZid);
        PlayerPrefs.SetInt("SelektovanPodDnevna", BrojIzabranPod);
        PlayerPrefs.SetInt("SelektovanTepihDnevna", BrojIzabranTepih);
        PlayerPrefs.SetInt("SelektovanKonzolaGames", BrojIzabranKonzolaGames);
        PlayerPrefs.SetInt("SelektovanKonzolaVezbanje", BrojIzabranKonzolaVezbanje);

    }

    /// <summary>
    /// Resets the first four DugmiciSelect entries to unit scale and activates only
    /// DugmiciSelect[koji]; a koji outside 0 to 3 leaves all four hidden.
    /// </summary>
    public void PromeniDugme(int koji)
    {
        for (int i = 0; i < 4; i++)
        {
            DugmiciSelect[i].transform.localScale = new Vector3(1f, 1f, 1f);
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
    /// Plays a sound and opens the not-enough-coins dialog; Escape is then blocked while
    /// notEnoughtEkran is active.
    /// </summary>
    void PrikaziNemaPare()
    {
        Debug.Log("nema novcice");
        ctrlZvuka.PustiZvuk(57);
        kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
    }

    /// <summary>
    /// With on 0 (press), it stores the name in pom and sets dugmePritisnuto on that object's
    /// Animator. With any other value (release), it clears dugmePritisnuto on the stored object.
    /// For the six category and coin buttons, the treperiDugme flag is cleared on press and set
    /// again on release.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            // Only these six names have the treperiDugme flag turned off on press and back on on
            // release; other buttons get only the pressed flag.
            if (pom == "ZidDuggme" || pom == "PodDuggme" || pom == "TepihDuggme" || pom == "KonzolaGamesDuggme" || pom == "KonzolaVezbanjeDuggme" || pom == "CoinsHolderDuggme")
            {
                if (GameObject.Find(pom) != null)
                {
                    if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    {
                        GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);
                    }
                }
            }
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
            // Release uses pom, not arg, so it always addresses the object saved at press time.
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
            if (pom == "ZidDuggme" || pom == "PodDuggme" || pom == "TepihDuggme" || pom == "KonzolaGamesDuggme" || pom == "KonzolaVezbanjeDuggme" || pom == "CoinsHolderDuggme")
            {
                if (GameObject.Find(pom) != null)
                {
                    if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    {
                        GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Casts from HudCamera through the screen point, up to 30 units, and returns the name of the
    /// closest hit's transform, or an empty string on a miss. Matching in Update is by object name,
    /// so any collider with a matching name triggers the same action.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray;
        ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
