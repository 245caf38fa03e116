/*
 * Runs the dress-up screen, where the panda's hat, eyes, glasses, outfit and skin are previewed,
 * bought and equipped. Each of the five categories keeps a previewed index and an equipped index.
 * Arrow and tab presses move the preview, and ProveriDeo picks which of four action buttons to
 * show, along with the item's name, unlock level and price. Buying or confirming copies the
 * preview into the equipped index. Ownership, the equipped choices and which unlocked items have
 * already been looked at all live in PlayerPrefs, and those "seen" keys drive the tab badges and
 * the arrows' jump to new items.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Category numbers used throughout: 0 hats, 1 eyes, 2 glasses, 3 outfits, 4 skins. They are held
/// in TrenutnoSelektovan and passed as deo.
/// </summary>
public class DressUpSoba : MonoBehaviour {

    /// <summary>
    /// Panda animation controller; OnEnable, PustiAnimMenjaStajling and SacekajZaPonovo move it
    /// between idle and the styling animation.
    /// </summary>
    public KontrolaAnimacija animacije;
    /// <summary>
    /// Only its price check is used here, in OtkljucanoJeKupi; a purchase goes ahead only when that
    /// check returns true.
    /// </summary>
    public CoinsKontroler kontrolaNovcica;
    /// <summary>
    /// Plays sound effects by number; OnDisable stops all of them when the screen closes.
    /// </summary>
    public KontrolaZvuka kojiZvuk;
    /// <summary>
    /// Switches screens: back to the room that opened dress-up, to the coin shop, or to the
    /// not-enough-coins dialog.
    /// </summary>
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// Supplies item names by number: ProveriDeo passes the values from the brojkeZa tables, and
    /// 157 for the none entry.
    /// </summary>
    public xmlParser xml;

    /// <summary>
    /// Both transforms are reset to zero position and rotation by PodesiVelicinuPande every time
    /// the screen is enabled.
    /// </summary>
    public Transform PandaModel;
    public Transform Velicina3DModela;

    /// <summary>
    /// Item objects indexed by item number; the Postavi methods activate only the entry whose index
    /// matches, so index -1 leaves every one hidden.
    /// </summary>
    public GameObject[] naocareObjekti;
    public GameObject[] kapeObjekti;
    public GameObject[] odelaObjekti;
    /// <summary>
    /// Shared materials; PostaviSkin and PostaviOci replace their mainTexture with a texture loaded
    /// from Resources by item number.
    /// </summary>
    public Material skinMaterijal;
    public Material okoMaterijal;

    /// <summary>
    /// Used by RaycastFunct to turn the pointer position into a ray against the HUD buttons.
    /// </summary>
    public Camera HudCamera;

    /// <summary>
    /// Name of the object under the pointer at press time; the release handler acts only if a
    /// second raycast on release hits the same name.
    /// </summary>
    private string rez;

    /// <summary>
    /// Turned on by ProveriDeo only in the call that first marks an unlocked item as seen, and
    /// turned off on every other call, so it appears once per item.
    /// </summary>
    public GameObject NewStuff;

    /// <summary>
    /// Action buttons for the previewed item; PromeniDugme shows exactly one of the first four,
    /// using the state numbers ProveriDeo chooses.
    /// </summary>
    public GameObject[] DugmiciSelect;
    public GameObject[] PlaviDugmici; //plavo uvezeno dugme selektovanog ili labela na objektu
    
    /// <summary>
    /// Trenutne fields hold the previewed item of each category and Izabrane fields the equipped
    /// one. Hats, glasses and outfits use -1 for none, while eyes and skins wrap within 0 to 14 and
    /// 0 to 12. Each index also addresses the level, price and text-number tables below, so those
    /// tables need an entry for every index the object arrays and the wrap-around in the Promeni
    /// methods can reach.
    /// </summary>
    private int
        TrenutnoSelektovan,

        BrTrenutnekojeNaocare,
        BrTrenutnekojeKape,
        BrTrenutnekojeOdelo,
        BrTrenutnekojiSkin,
        BrTrenutnekojeOko,

        BrIzabranekojeNaocare,
        BrIzabranekojeKape,
        BrIzabranekojeOdelo,
        BrIzabranekojiSkin,
        BrIzabranekojeOko;

    //                                 0   1   2  3  4   5   6   7  8 9   10  11  12 13
    //                                 1   2   3  4  5   6   7   8  9 10  11  12  13 14
    private int[] KapeLeveli = new int[] { 1,  1,  1, 2, 11, 18, 25, 37, 41,
                                           44, 50, 58, 66, 72 };

    //                                0   1 2  3  4   5  6  7   8  9 10  11 12 13 14
    //                                1   2 3  4  5   6  7  8   9 10 11  12 13 14 15   
    private int[] OciLeveli = new int[] { 1,  1, 1, 1, 1, 7, 14, 21, 27, 31,
                                          40, 46, 52, 64, 70 };
    
    // 0  1  2   3  4 5   6   7 8 9 10
    // 1  2  3   4  5 6   7   8 9 10 11
    private int[] NaocareLeveli = new int[] { 1, 1, 3, 10, 23, 32, 36, 47, 58, 64, 71};
    
    //                                 0  1  2  3  4  5  6  7  8  9  10 11 12 13 14 15
    //                                 1  2  3  4  5  6  7  8  9 10  11 12 13 14 15 16 
    private int[] OdelaLeveli = new int[] { 1, 1, 1, 1, 2, 18, 19, 29, 32, 38, 45, 49, 53, 56, 68, 72 };
   
    // 0  1  2  3  4  5  6   7  8  9 10 11 12
    // 1  2  3  4  5  6  7   8  9 10 11 12 13
    private int[] SkinLeveli = new int[] { 1, 1, 1, 4, 10, 19, 31, 40, 46, 50, 57, 63, 69 };

    //                             0    1    2   3   4   5   6  7  8   9    10   11 12   13
    private int[] ceneKape = new int[] {50, 100, 200,  50,  50, 100, 100,  1,  1,  150,  150,  1,  250, 1 };

    //                         0   1   2   3   4  5   6   7   8  9   10 11  12  13 14
    //                         1, 20, 50, 50, 70, 20, 30, 40,  1,  1,  70, 80,  1, 100, 150
    private int[] ceneOci = new int[] { 1, 20, 50, 50, 70, 20, 30, 40,  1,  1,  70, 80,  1, 100, 150 };

    //                                0  1  2  3   4   5   6   7   8   9  10
    //                                100, 100, 50, 100,  1,  50, 80,  1,  1,  70, 200
    private int[] ceneNaocare = new int[] { 100, 100, 50, 100, 1, 50, 80, 1, 1, 70, 200 };

    //                                 0   1    2   3  4  5  6  7  8   9 10 11 12  13  14    15         
    //                                100, 100, 150, 150, 50, 50, 50, 50, 50, 80, 1, 1 ,100, 100, 1,  300 
    private int[] ceneOdela = new int[] {100, 100, 150, 150, 50, 50, 50, 50, 50, 80, 1, 1, 100, 100, 1, 300 };

    //                                0  1   2   3  4  5  6  7   8   9   10, 11, 12
    //                                1, 100, 100, 20, 20, 20, 1, 50, 50, 1,  1,  1, 200
    private int[] ceneSkinova = new int[] { 1, 100, 100, 20, 20, 20, 1, 50, 50, 1,  1,  1, 200 };
    
    //                                   11, 12,17, 32, 57, 76, 83,105,127,140,153
    private int[] brojkeZaNaocare = new int[] {11, 12, 17, 32, 57, 76, 83, 105, 127, 140, 153 };

    //                                 83, 13, 14, 16, 33, 48, 61, 85, 93, 99, 112, 128, 143, 156
    private int[] brojkeZaKape = new int[] { 83, 13, 14, 16, 33, 48, 61, 85, 93, 99, 112, 128, 143, 156 };
    //                                0   1   2    3  4   5   6  7  8   9  10 11  12  13 14
    //                                6,  7,  8,   9, 10, 25, 39, 53, 65, 74, 92, 104, 115, 139, 151
    private int[] brojkeZaOci = new int[] { 6, 7, 8, 9, 10, 25, 39, 53, 65, 74, 92, 104, 115, 139, 151 };

    //                                 0   1  2  3  4  5  6  7  8   9  10
    //                                 83, 3, 4, 5, 15, 47, 50, 69, 75, 87, 101,
    private int[] brojkeZaOdela = new int[] { 83, 3, 4, 5, 15, 47, 50, 69, 75, 87, 101,
    //                                 11   12  13    14  15
    //                                 109, 117, 123, 147, 155
                                                                109, 117, 123, 147, 155 };
    //                                    0   1  2   3   4   5   6   7    8   9   10  11  12
    //                                    0,  1, 2,  19, 31, 49, 73, 91, 103, 111, 125, 137, 149
    private int[] brojkeZaSkin = new int[] { 0, 1, 2,  19, 31, 49, 73, 91, 103, 111, 125, 137, 149 };


    /// <summary>
    /// ProveriDeo fills these with the previewed item's name, unlock level and price, and empties
    /// the last two for the none entry.
    /// </summary>
    public TextMesh imeDelaText;
    public TextMesh unlocksAtText;
    public TextMesh cenaItemaText;
    /// <summary>
    /// While this object is active in the hierarchy, Escape does not leave the dress-up screen.
    /// </summary>
    public GameObject notEnoughtEkran;

    /// <summary>
    /// Tab badges; PodesiNotifikacijeNovihStvari shows one only when its category has unseen
    /// unlocked items, writing the count into the TextMesh on the badge's second child.
    /// </summary>
    public GameObject notifKape,notifOci,notifNaocare,notifOdela,notifSkin;
    /// <summary>
    /// The five counters only hold values during PodesiNotifikacijeNovihStvari. noviBroj carries
    /// the index found by IspitajSledeciElement to the Promeni methods called with argument 1.
    /// </summary>
    private int brojNovihKapa,brojNovihOci,brojNovihNaocare,brojNovihOdela,brojNovihSkinova,noviBroj;

    /// <summary>
    /// Gate for the styling animation: true lets the next outfit change start it. PustiAnimaciju
    /// clears it, and SacekajZaPonovo sets it again four seconds after the animation starts.
    /// </summary>
    private bool animMenjaStajling = true;
    /// <summary>
    /// Button name remembered at press, so the release call of AnimacijaDugmeta resets the same
    /// button.
    /// </summary>
    private string pom = string.Empty;

    /// <summary>
    /// Runs only while the BesplatnoDressUp key is missing, and that key is written at the end.
    /// Apart from the defaults, it marks as owned every item whose unlock level is above 1, so
    /// reaching the level alone makes those items usable; level-1 items stay unowned and cost
    /// coins. Example: KapeLeveli[3] is 2, so hat 3 is owned at once and ProveriDeo shows it locked
    /// until level 2. Hats 0 to 2 have level 1 and are offered for 50, 100 and 200 coins.
    /// </summary>
    void Awake(){                                          //prvi put da se pokrene
        if(!PlayerPrefs.HasKey("BesplatnoDressUp")){
            // Eye 0 and skin 0 are the defaults loaded when nothing is saved, so they are marked
            // owned.
            PlayerPrefs.SetString("OciNove0","aaa");
            PlayerPrefs.SetString("SkinNovi0","aaa");

            // HasKey leaves existing keys untouched; this file only ever tests whether these keys
            // exist, never what they contain.
            for(int i=0;i<KapeLeveli.Length;i++){
                if(KapeLeveli[i] > 1 && !PlayerPrefs.HasKey("KapeNove" + i.ToString())){
                    PlayerPrefs.SetString("KapeNove" + i.ToString(), "aaa");
                }
            }
            
            for(int i=0;i<OciLeveli.Length;i++){
                if(OciLeveli[i] > 1 && !PlayerPrefs.HasKey("OciNove" + i.ToString())){
                    PlayerPrefs.SetString("OciNove" + i.ToString(), "aaa");
                }
            }
            
            for(int i=0;i<NaocareLeveli.Length;i++){
                if(NaocareLeveli[i] > 1 && !PlayerPrefs.HasKey("NaocareNove" + i.ToString())){
                    PlayerPrefs.SetString("NaocareNove" + i.ToString(), "aaa");
                }
            }

            // Outfits and skins use the spelling Novi rather than Nove in their keys, and
            // ProveriDeo and OtkljucanoJeKupi must use the same spelling.
            for(int i=0;i<OdelaLeveli.Length;i++){
                if(OdelaLeveli[i] > 1 && !PlayerPrefs.HasKey("OdelaNovi" + i.ToString())){
                    PlayerPrefs.SetString("OdelaNovi" + i.ToString(), "aaa");
                }
            }
            
            for(int i=0;i<SkinLeveli.Length;i++){
                if(SkinLeveli[i] > 1 && !PlayerPrefs.HasKey("SkinNovi" + i.ToString())){
                    PlayerPrefs.SetString("SkinNovi" + i.ToString(), "aaa");
                }
            }
            
            PlayerPrefs.SetString("BesplatnoDressUp","sss");

        }
    }
    
	/// <summary>
	/// Puts the panda at the world origin and clears the model's rotation, so each visit starts
	/// from the same pose.
	/// </summary>
	private void PodesiVelicinuPande(){
		PandaModel.position = Vector3.zero;
		Velicina3DModela.eulerAngles = Vector3.zero;
	}
    /// <summary>
    /// Order matters: the equipped choices are read from PlayerPrefs before Selektuj(0) because
    /// Selektuj calls VratiNaOdabrane, which copies them over the previews, applies them and writes
    /// them back. Missing keys give -1 (none) for glasses, hats and outfits and 0 for eyes and
    /// skin. animMenjaStajling is set first so that applying the outfit on opening starts one
    /// styling animation.
    /// </summary>
    void OnEnable(){
		PodesiVelicinuPande();
        RenderSettings.ambientLight = Color.white;
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        animacije.PKMIdle();
        animMenjaStajling=true;
        
        BrIzabranekojeNaocare = PlayerPrefs.GetInt("KojeNaocare", -1);
        BrIzabranekojeKape = PlayerPrefs.GetInt("kojeKape", -1);
        BrIzabranekojeOdelo = PlayerPrefs.GetInt("kojeOdelo", -1);
        BrIzabranekojiSkin = PlayerPrefs.GetInt("kojiSkin", 0);
        BrIzabranekojeOko = PlayerPrefs.GetInt("kojeOko", 0);
        
        BrTrenutnekojeNaocare = BrIzabranekojeNaocare;
        BrTrenutnekojeKape = BrIzabranekojeKape;
        BrTrenutnekojeOdelo = BrIzabranekojeOdelo;
        BrTrenutnekojiSkin = BrIzabranekojiSkin;
        BrTrenutnekojeOko = BrIzabranekojeOko;

        // Always opens on the hats tab; this also refreshes the action button and the texts
        // through ProveriDeo.
        Selektuj(0);

        PodesiNotifikacijeNovihStvari();
    }
    /// <summary>
    /// animMenjaStajling is cleared before VratiNaOdabrane so the restore does not start a styling
    /// animation, and cancelling SacekajZaPonovo keeps the flag false until OnEnable sets it again.
    /// When GPlaySkripta.mozeDisable is false, the previews are not reset and any choice confirmed
    /// since the last VratiNaOdabrane is not written to PlayerPrefs.
    /// </summary>
    void OnDisable(){
        animMenjaStajling = false;
        CancelInvoke("SacekajZaPonovo");
        // Stopping by name works because PustiAnimMenjaStajling starts this coroutine by name.
        StopCoroutine("ZvukZaStajling");
        if (GPlaySkripta.mozeDisable) {
            VratiNaOdabrane ();
        }
        kojiZvuk.ZaustaviSveZvuke();
    }


    /// <summary>
    /// Makes deo the active category and shows its highlight in PlaviDugmici. It sets treperiDugme
    /// on the tab object found by the name of the highlight's grandparent, and clears it on the
    /// other tabs. VratiNaOdabrane then discards any unconfirmed preview in every category, so a
    /// tab switch always starts from the equipped set, and ProveriDeo refreshes the panel for the
    /// new category.
    /// </summary>
    public void Selektuj(int deo){
        TrenutnoSelektovan=deo;
        
        for(int i=0;i<PlaviDugmici.Length;i++){
            if(i == deo){
                // The tab's Animator is looked up by name; GameObject.Find returns only active
                // objects, so an inactive tab is passed over by the null checks.
                string imeObjekta=PlaviDugmici[i].transform.parent.parent.gameObject.name;
                PlaviDugmici[i].SetActive(true);
                if(GameObject.Find(imeObjekta)!=null)
                    if(GameObject.Find(imeObjekta).GetComponent<Animator>()!=null)
                        GameObject.Find(imeObjekta).GetComponent<Animator>().SetBool("treperiDugme",true);
            }
            else{
                PlaviDugmici[i].SetActive(false);
                string imeObjekta=PlaviDugmici[i].transform.parent.parent.gameObject.name;
                if(GameObject.Find(imeObjekta)!=null)
                    if(GameObject.Find(imeObjekta).GetComponent<Animator>()!=null)
                        GameObject.Find(imeObjekta).GetComponent<Animator>().SetBool("treperiDugme",false);
            }
        }
        VratiNaOdabrane();
        ProveriDeo();
    }

    /// <summary>
    /// Chooses the action-button state for the previewed item of the selected category. State 0
    /// means it is already equipped. State 1 means it is none (-1), or it is owned and its unlock
    /// level is reached. State 2 means the level is reached but the item is not owned, and state 3
    /// means the level is not reached. The equipped check comes first, so an equipped item shows 0
    /// even above the current level.
    /// </summary>
    public void ProveriDeo(){
        bool nasao=false;
        if(TrenutnoSelektovan==0) // Glave
        {
            if(BrTrenutnekojeKape==BrIzabranekojeKape)
            {
                PromeniDugme(0);
            }
            else if(BrTrenutnekojeKape==-1)
            {
                PromeniDugme(1);
            }
            else if(KapeLeveli[BrTrenutnekojeKape]<=LevelKontroler.level)
            {
                if(PlayerPrefs.HasKey("KapeNove"+BrTrenutnekojeKape.ToString()))
                    PromeniDugme(1);
                else 
                    PromeniDugme(2);
                // Writing the seen key here removes the item from the badge count and from
                // IspitajSledeciElement's search. Level-1 items never get one and are never
                // counted as new.
                if(!PlayerPrefs.HasKey("KapeNoveNew"+BrTrenutnekojeKape.ToString()) && KapeLeveli[BrTrenutnekojeKape] > 1){
                    PlayerPrefs.SetString("KapeNoveNew"+BrTrenutnekojeKape.ToString(),"aaa");
                    nasao = true;
                }
                    
            }
            else
            {
                PromeniDugme(3);
            }
            // -2 is treated like none here; only PromeniKapeLevo produces it, and it wraps the
            // value at once.
            if(BrTrenutnekojeKape!=-1 && BrTrenutnekojeKape!=-2)
            {
                // Hat 0 and outfit 0 take their name through VratiMiTekst2 instead of
                // VratiMiTekst; both use text number 83.
                if(BrTrenutnekojeKape==0){

                    imeDelaText.text=xml.VratiMiTekst2(brojkeZaKape[BrTrenutnekojeKape]);
                }
                else{
                    imeDelaText.text=xml.VratiMiTekst(brojkeZaKape[BrTrenutnekojeKape]);
                }
                unlocksAtText.text=KapeLeveli[BrTrenutnekojeKape].ToString();
                cenaItemaText.text=ceneKape[BrTrenutnekojeKape].ToString();
            }
            else
            {
                // The none entry shows text 157 and leaves the level and price empty.
                imeDelaText.text=xml.VratiMiTekst(157);
                unlocksAtText.text=string.Empty;
                cenaItemaText.text=string.Empty;
            }
        }
        else if(TrenutnoSelektovan==1) //Oci
        {
            // Eyes and skins have no none entry, so there is no -1 branch and the three texts are
            // always filled from the tables.
            if(BrTrenutnekojeOko==BrIzabranekojeOko)
            {
                PromeniDugme(0);
            }
            else if(OciLeveli[BrTrenutnekojeOko]<=LevelKontroler.level)
            {

                if(PlayerPrefs.HasKey("OciNove"+BrTrenutnekojeOko.ToString()))
                    PromeniDugme(1);
                else 
                    PromeniDugme(2);
                if(!PlayerPrefs.HasKey("OciNoveNew"+BrTrenutnekojeOko.ToString()) && OciLeveli[BrTrenutnekojeOko] > 1){
                    PlayerPrefs.SetString("OciNoveNew"+BrTrenutnekojeOko.ToString(),"aaa");
                    nasao=true;
                }
            }
            else
            {
                PromeniDugme(3);
            }
            imeDelaText.text=xml.VratiMiTekst(brojkeZaOci[BrTrenutnekojeOko]);
            unlocksAtText.text=OciLeveli[BrTrenutnekojeOko].ToString();
            cenaItemaText.text=ceneOci[BrTrenutnekojeOko].ToString();
        }
        else if(TrenutnoSelektovan==2) //Naocare
        {
            // Glasses follow the hat logic exactly, including -1 for none and the seen-key
            // marking.
            if(BrTrenutnekojeNaocare==BrIzabranekojeNaocare)
            {
                PromeniDugme(0);
            }
            else if(BrTrenutnekojeNaocare==-1)
            {
                PromeniDugme(1);
            }
            else if(NaocareLeveli[BrTrenutnekojeNaocare]<=LevelKontroler.level)
            {
                if(PlayerPrefs.HasKey("NaocareNove"+BrTrenutnekojeNaocare.ToString()))
                    PromeniDugme(1);
                else 
                    PromeniDugme(2);
                if(!PlayerPrefs.HasKey("NaocareNoveNew"+BrTrenutnekojeNaocare.ToString()) && NaocareLeveli[BrTrenutnekojeNaocare] > 1){
                    PlayerPrefs.SetString("NaocareNoveNew"+BrTrenutnekojeNaocare.ToString(),"aaa");
                    nasao = true;
                }
            }
            else
            {
                PromeniDugme(3);
            }
            Debug.Log("Provera " + BrTrenutnekojeNaocare);
            if(BrTrenutnekojeNaocare!=-1 && BrTrenutnekojeNaocare!=-2)
            {
                imeDelaText.text=xml.VratiMiTekst(brojkeZaNaocare[BrTrenutnekojeNaocare]);
                unlocksAtText.text=NaocareLeveli[BrTrenutnekojeNaocare].ToString();
                cenaItemaText.text=ceneNaocare[BrTrenutnekojeNaocare].ToString();
            }
            else
            {
                imeDelaText.text=xml.VratiMiTekst(157);
                unlocksAtText.text=string.Empty;
                cenaItemaText.text=string.Empty;
            }
        }
        else if(TrenutnoSelektovan==3) // Odela
        {
            // Outfits follow the hat logic too, with the Novi key spelling.
            if(BrTrenutnekojeOdelo==BrIzabranekojeOdelo)
            {
                PromeniDugme(0);
            }
            else if(BrTrenutnekojeOdelo==-1)
            {
                PromeniDugme(1);
            }
            else if(OdelaLeveli[BrTrenutnekojeOdelo]<=LevelKontroler.level)
            {
                if(PlayerPrefs.HasKey("OdelaNovi"+BrTrenutnekojeOdelo.ToString()))
                    PromeniDugme(1);
                else 
                    PromeniDugme(2);
                if(!PlayerPrefs.HasKey("OdelaNoviNew"+BrTrenutnekojeOdelo.ToString()) && OdelaLeveli[BrTrenutnekojeOdelo] > 1){
                    PlayerPrefs.SetString("OdelaNoviNew"+BrTrenutnekojeOdelo.ToString(),"aaa");
                    nasao = true;
                }
            }
            else
            {
                PromeniDugme(3);
            }
            if(BrTrenutnekojeOdelo!=-1 && BrTrenutnekojeOdelo!=-2)
            {
                if(BrTrenutnekojeOdelo==0){
                    imeDelaText.text = xml.VratiMiTekst2(brojkeZaOdela[BrTrenutnekojeOdelo]);
                }
                else{
                    imeDelaText.text = xml.VratiMiTekst(brojkeZaOdela[BrTrenutnekojeOdelo]);
                }

                unlocksAtText.text=OdelaLeveli[BrTrenutnekojeOdelo].ToString();
                cenaItemaText.text=ceneOdela[BrTrenutnekojeOdelo].ToString();
            }
            else
            {
                imeDelaText.text=xml.VratiMiTekst(157);
                unlocksAtText.text=string.Empty;
                cenaItemaText.text=string.Empty;
            }
        }
        else if(TrenutnoSelektovan==4) //Skinovi
        {
            // Skins follow the eye logic, with indices 0 to 12.
            if(BrTrenutnekojiSkin==BrIzabranekojiSkin)
            {
                PromeniDugme(0);
            }
            else if(SkinLeveli[BrTrenutnekojiSkin]<=LevelKontroler.level)
            {
                if(PlayerPrefs.HasKey("SkinNovi"+BrTrenutnekojiSkin.ToString()))
                    PromeniDugme(1);
                else 
                    PromeniDugme(2);
                if(!PlayerPrefs.HasKey("SkinNoviNew"+BrTrenutnekojiSkin.ToString()) && SkinLeveli[BrTrenutnekojiSkin] > 1){
                    PlayerPrefs.SetString("SkinNoviNew"+BrTrenutnekojiSkin.ToString(),"aaa");
                    nasao=true;
                }
            }
            else
            {
                PromeniDugme(3);
            }
            imeDelaText.text=xml.VratiMiTekst(brojkeZaSkin[BrTrenutnekojiSkin]);
            unlocksAtText.text=SkinLeveli[BrTrenutnekojiSkin].ToString();
            cenaItemaText.text=ceneSkinova[BrTrenutnekojiSkin].ToString();
        }

        // NewStuff is hidden on every call that marks nothing new, so it stays visible only until
        // the next refresh.
        if (nasao) {
            nasao = false;
            NewStuff.SetActive (true);
        } else {
            NewStuff.SetActive (false);
        }
    }

    /// <summary>
    /// For each category, counts the items whose unlock level is above 1 and at most the current
    /// level and whose seen key is missing. Each tab's badge then shows that count, or is hidden at
    /// zero. Example: at level 11 the hats with levels 2 and 11 (indices 3 and 4) qualify; if only
    /// hat 3 has been viewed, the hats badge shows 1.
    /// </summary>
    private void PodesiNotifikacijeNovihStvari(){
        brojNovihKapa=0;
        brojNovihOci=0;
        brojNovihNaocare=0;
        brojNovihOdela=0;
        brojNovihSkinova=0;
        
        for(int i=0;i<KapeLeveli.Length;i++){
            if(KapeLeveli[i] <= LevelKontroler.level && KapeLeveli[i] > 1 && !PlayerPrefs.HasKey("KapeNoveNew" + i.ToString())){
                brojNovihKapa++;
            }
        }
        
        for(int i=0;i<OciLeveli.Length;i++){
            if(OciLeveli[i] <= LevelKontroler.level && OciLeveli[i] > 1 && !PlayerPrefs.HasKey("OciNoveNew" + i.ToString())){
                brojNovihOci++;
            }
        }
        
        for(int i=0;i<NaocareLeveli.Length;i++){
            if(NaocareLeveli[i] <= LevelKontroler.level && NaocareLeveli[i] > 1  &&!PlayerPrefs.HasKey("NaocareNoveNew" + i.ToString())){
                brojNovihNaocare++;
            }
        }
        
        for(int i=0;i<OdelaLeveli.Length;i++){
            if(OdelaLeveli[i] <= LevelKontroler.level){
                if(OdelaLeveli[i] > 1 && !PlayerPrefs.HasKey("OdelaNoviNew" + i.ToString())){
                    brojNovihOdela++;
                }
            }
        }
        
        for(int i=0;i<SkinLeveli.Length;i++){
            if(SkinLeveli[i] <= LevelKontroler.level){
                if(SkinLeveli[i] > 1 && !PlayerPrefs.HasKey("SkinNoviNew" + i.ToString())){
                    brojNovihSkinova++;
                }
            }
        }
        
        if(brojNovihKapa>0){
            notifKape.SetActive(true);
            // The count text is expected on the badge's second child (GetChild(1)).
            notifKape.transform.GetChild(1).GetComponent<TextMesh>().text=brojNovihKapa.ToString();
        }else{
            notifKape.SetActive(false);
        }
        
        if(brojNovihOci>0){
            notifOci.SetActive(true);
            notifOci.transform.GetChild(1).GetComponent<TextMesh>().text=brojNovihOci.ToString();
        }else{
            notifOci.SetActive(false);
        }
        
        if(brojNovihNaocare>0){
            notifNaocare.SetActive(true);
            notifNaocare.transform.GetChild(1).GetComponent<TextMesh>().text=brojNovihNaocare.ToString();
        }else{
            notifNaocare.SetActive(false);
        }
        
        if(brojNovihOdela>0){
            notifOdela.SetActive(true);
            notifOdela.transform.GetChild(1).GetComponent<TextMesh>().text=brojNovihOdela.ToString();
        }else{
            notifOdela.SetActive(false);
        }
        
        if(brojNovihSkinova>0){
            notifSkin.SetActive(true);
            notifSkin.transform.GetChild(1).GetComponent<TextMesh>().text=brojNovihSkinova.ToString();
        }else{
            notifSkin.SetActive(false);
        }

        // Zeroed again so the fields hold no stale counts between calls.
        brojNovihKapa=0;
        brojNovihOci=0;
        brojNovihNaocare=0;
        brojNovihOdela=0;
        brojNovihSkinova=0;
    }

    /// <summary>
    /// deo is the category index, as in TrenutnoSelektovan. It returns the lowest-index unseen
    /// unlocked item through noviBroj. The arrows and tab buttons use it to jump straight to new
    /// items before stepping normally. Once every new item has been viewed (and so marked seen by
    /// ProveriDeo), it returns false.
    /// </summary>
    private bool IspitajSledeciElement(int deo){
        // The search always starts from index 0, so while an unseen item remains, PromeniLevo and
        // PromeniDesno land on the same item whatever the direction.
        if(deo == 0){
            for(int i=0;i<KapeLeveli.Length;i++){

                if(KapeLeveli[i] <= LevelKontroler.level && KapeLeveli[i] > 1 && !PlayerPrefs.HasKey("KapeNoveNew" + i.ToString())){
                    noviBroj = i;
                    return true;
                }
            }
        }else if(deo == 1){
            for(int i=0;i<OciLeveli.Length;i++){

                if(OciLeveli[i] <= LevelKontroler.level && OciLeveli[i] > 1 && !PlayerPrefs.HasKey("OciNoveNew" + i.ToString())){
                    noviBroj = i;
                    return true;
                }
            }
        }else if(deo == 2){
            for(int i=0; i<NaocareLeveli.Length;i++){

                if(NaocareLeveli[i] <= LevelKontroler.level && NaocareLeveli[i] > 1 && !PlayerPrefs.HasKey("NaocareNoveNew" + i.ToString())){
                    noviBroj = i;
                    return true;
                }   
            }
        }else if(deo == 3){
            for(int i=0;i<OdelaLeveli.Length;i++){

                if(OdelaLeveli[i] <= LevelKontroler.level && OdelaLeveli[i] > 1 && !PlayerPrefs.HasKey("OdelaNoviNew" + i.ToString())){
                    noviBroj = i;
                    return true;
                }
            }
        }else if(deo == 4){
            for(int i=0;i<SkinLeveli.Length;i++){

                if(SkinLeveli[i] <= LevelKontroler.level && SkinLeveli[i] > 1 && !PlayerPrefs.HasKey("SkinNoviNew" + i.ToString())){
                    noviBroj = i;
                    return true;
                }
            }
        }
        // Also reached for any deo outside 0 to 4, leaving noviBroj unchanged.
        return false;
    }


    /// <summary>
    /// Undoes every unconfirmed preview: copies each equipped index into its preview, reapplies the
    /// models and textures, and writes the five equipped values to PlayerPrefs. This is the only
    /// place in this class where those values are saved, so choices confirmed through IzaberiDeo
    /// persist only once it runs.
    /// </summary>
    private void VratiNaOdabrane(){
       

        BrTrenutnekojeKape = BrIzabranekojeKape;
        BrTrenutnekojeOko = BrIzabranekojeOko;
        BrTrenutnekojeNaocare = BrIzabranekojeNaocare;
        BrTrenutnekojeOdelo = BrIzabranekojeOdelo;
        BrTrenutnekojiSkin = BrIzabranekojiSkin;

        // Every Postavi call except PostaviOci may request the styling animation, but the
        // animMenjaStajling gate in PustiAnimaciju lets only the first through.
        PostaviKapu(BrIzabranekojeKape);
        PostaviOci(BrIzabranekojeOko);
        PostaviNaocare(BrIzabranekojeNaocare);
        PostaviOdelo(BrIzabranekojeOdelo);
        PostaviSkin(BrIzabranekojiSkin);

        PlayerPrefs.SetInt("KojeNaocare", BrIzabranekojeNaocare);
        PlayerPrefs.SetInt("kojeKape", BrIzabranekojeKape);
        PlayerPrefs.SetInt("kojeOdelo",BrIzabranekojeOdelo);
        PlayerPrefs.SetInt("kojiSkin", BrIzabranekojiSkin);
        PlayerPrefs.SetInt("kojeOko",BrIzabranekojeOko);
    }

    /// <summary>
    /// Shows only hat koja; -1 or any value outside the array hides every hat. Null entries in
    /// kapeObjekti are skipped, but the glasses and outfit arrays have no such check and need every
    /// entry assigned.
    /// </summary>
    private void PostaviKapu(int koja){
        // Asks Unity to unload assets that nothing references any more; this runs on every hat,
        // eye and skin change.
        Resources.UnloadUnusedAssets ();
        for(int i=0;i<kapeObjekti.Length;i++){
            if(i==koja){
                if(kapeObjekti[i] != null)
                    kapeObjekti[i].SetActive(true); 
                    
            }
            else{
                if(kapeObjekti[i] != null)
                    kapeObjekti[i].SetActive(false);		                                
            }
        }
        PustiAnimaciju();
    }
    
    /// <summary>
    /// Same pattern as PostaviKapu; koje -1 deactivates every pair of glasses.
    /// </summary>
    private void PostaviNaocare(int koje){
        for(int i=0;i<naocareObjekti.Length;i++){
            if(i==koje){
                naocareObjekti[i].SetActive(true);
                
            }else{
                naocareObjekti[i].SetActive(false);
            }
        }

        PustiAnimaciju();
    }
    
    /// <summary>
    /// Same pattern for outfits; -1 deactivates every outfit object.
    /// </summary>
    private void PostaviOdelo(int koje){
        for(int i=0;i<odelaObjekti.Length;i++){
            if(i==koje){
                odelaObjekti[i].SetActive(true);
                
            }
            else{
                odelaObjekti[i].SetActive(false);
            }
        }

        PustiAnimaciju();
    }

    /// <summary>
    /// Loads the eye texture named by the number from Skins/OciTeksture in Resources. If nothing is
    /// found, the material is left with a null texture. Unlike the other Postavi methods, it does
    /// not request the styling animation.
    /// </summary>
    private void PostaviOci(int koja){
        Resources.UnloadUnusedAssets ();
        okoMaterijal.mainTexture =  Resources.Load("Skins/OciTeksture/"+koja) as Texture2D;
    }

	/// <summary>
	/// Same as PostaviOci but from Skins/TextureSkin, and it does request the styling animation.
	/// </summary>
	private void PostaviSkin(int koja){
        Resources.UnloadUnusedAssets ();
		skinMaterijal.mainTexture =  Resources.Load("Skins/TextureSkin/"+koja) as Texture2D;

		PustiAnimaciju();
	}
  
    /// <summary>
    /// Escape first sends SkloniChartboost to the object named Komunikacija if
    /// Komunikacija.Chartboost is set. Otherwise, unless the not-enough-coins screen is up, it
    /// returns to the room whose flag is set and clears that flag, checking in a fixed order:
    /// DnevnaSoba, KuhinjaSoba, KupatiloSoba, SpavacaSoba, PranjeZubaSoba, then the previous room.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if(Komunikacija.Chartboost){
                if(GameObject.Find("Komunikacija")!=null){
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (!notEnoughtEkran.activeInHierarchy)
            {
                if (DnevnaSoba.DressUpIzDnevne)
                {
                    DnevnaSoba.DressUpIzDnevne = false;
                    kontrolaProtoka.UpaliSobuDnevnu();
                }
                else if (KuhinjaSoba.DressUpIzKuhinje)
                {
                    KuhinjaSoba.DressUpIzKuhinje = false;
                    kontrolaProtoka.UpaliSobuKuhinju();
                }
                else if (KupatiloSoba.DressUpIzKupatilo)
                {
                    KupatiloSoba.DressUpIzKupatilo = false;
                    kontrolaProtoka.UpaliSobuKupatilo();
                }
                else if (SpavacaSoba.DressUpIzSpavace)
                {
                    SpavacaSoba.DressUpIzSpavace = false;
                    kontrolaProtoka.UpaliSobuSpavacu();
                }
                else if(PranjeZubaSoba.DressUpIzPranjaZuba){
                    PranjeZubaSoba.DressUpIzPranjaZuba = false;
                    kontrolaProtoka.PranjeZubaSoba();
                }
                else
                {
                    kontrolaProtoka.UpaliPrethodnuSobu();
                }
            }
        }

        // A button acts only when it is released over the same object it was pressed on. The name
        // hit at press is kept in rez and compared with a second raycast at release, and only
        // names containing Duggme count as buttons.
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
                string rezPosle=RaycastFunct(Input.mousePosition);
                if (rez == rezPosle )
                {
                    // The close button leaves through the same room order as Escape, but without
                    // the Chartboost and dialog checks.
                    if(rezPosle=="CloseDuggme"){
                        kojiZvuk.PustiZvuk(0);
                        if (DnevnaSoba.DressUpIzDnevne)
                        {
                            DnevnaSoba.DressUpIzDnevne = false;
                            kontrolaProtoka.UpaliSobuDnevnu();
                        }
                        else if (KuhinjaSoba.DressUpIzKuhinje)
                        {
                            KuhinjaSoba.DressUpIzKuhinje = false;
                            kontrolaProtoka.UpaliSobuKuhinju();
                        }
                        else if (KupatiloSoba.DressUpIzKupatilo)
                        {
                            KupatiloSoba.DressUpIzKupatilo = false;
                            kontrolaProtoka.UpaliSobuKupatilo();
                        }
                        else if (SpavacaSoba.DressUpIzSpavace)
                        {
                            SpavacaSoba.DressUpIzSpavace = false;
                            kontrolaProtoka.UpaliSobuSpavacu();
                        }
                        else if(PranjeZubaSoba.DressUpIzPranjaZuba){
                            PranjeZubaSoba.DressUpIzPranjaZuba = false;
                            kontrolaProtoka.PranjeZubaSoba();
                        }
                        else
                        {
                            kontrolaProtoka.UpaliPrethodnuSobu();   
                        }

                    }
                    else if(rezPosle=="KapeDuggme"){
                        kojiZvuk.PustiZvuk(62);
                        if(TrenutnoSelektovan==0)
                        {
                            if(IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniKapeDesno(1);
                            else 
                                PromeniKapeDesno(2);
                            // ProveriDeo must follow the move: it writes the seen key for a
                            // jumped-to item, and without it the next press would jump to the same
                            // item again.
                            ProveriDeo();
                        }
                        else
                        {
                            Selektuj(0);
                            if(IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniKapeDesno(1);
                            else 
                                PromeniKapeDesno(2);
                            ProveriDeo();
                        }
                        
                    }else if(rezPosle=="OciDuggme"){
                        kojiZvuk.PustiZvuk(62);
                        if(TrenutnoSelektovan==1)
                        {
                            if(IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniOciDesno(1);
                            else 
                                PromeniOciDesno(2);
                            ProveriDeo();                        
                        }
                        else
                        {
                            Selektuj(1);
                            if(IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniOciDesno(1);
                            else 
                                PromeniOciDesno(2);
                            ProveriDeo();                        
                        }
                    }else if(rezPosle=="NaocareDuggme"){
                        kojiZvuk.PustiZvuk(62);
                        if(TrenutnoSelektovan==2)
                        {
                            if(IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniNaocareDesno(1);
                            else 
                                PromeniNaocareDesno(2);
                            ProveriDeo();                        
                        }
                        else
                        {
                            Selektuj(2);
                            if(IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniNaocareDesno(1);
                            else 
                                PromeniNaocareDesno(2);
                            ProveriDeo();                        
                        }
                    }else if(rezPosle=="OdelaDuggme"){
                        kojiZvuk.PustiZvuk(62);
                        if(TrenutnoSelektovan==3)
                        {
                            if(IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniOdelaDesno(1);
                            else 
                                PromeniOdelaDesno(2);
                            ProveriDeo();
                        }
                        else
                        {
                            Selektuj(3);
                            if(IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniOdelaDesno(1);
                            else 
                                PromeniOdelaDesno(2);
                            ProveriDeo();
                        }
                    }else if(rezPosle=="SkinDuggme"){
                        kojiZvuk.PustiZvuk(62);
                        if(TrenutnoSelektovan==4)
                        {
                            if(IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniSkinDesno(1);
                            else 
                                PromeniSkinDesno(2);
                            ProveriDeo();
                        }
                        else
                        {
                            Selektuj(4);
                            if(IspitajSledeciElement(TrenutnoSelektovan))
                                PromeniSkinDesno(1);
                            else 
                                PromeniSkinDesno(2);
                            ProveriDeo();
                        }
                    }else if(rezPosle=="StrelicaLevoDuggme"){
                        kojiZvuk.PustiZvuk(62);
                        PromeniLevo();
                        ProveriDeo();
                    }
                    else if(rezPosle=="StrelicaDesnoDuggme"){
                        kojiZvuk.PustiZvuk(62);
                        PromeniDesno();
                        ProveriDeo();
                    }
                    else if(rezPosle=="ZakljucanoDuggme"){
                        kojiZvuk.PustiZvuk(57);
                        Debug.Log("zakljucano je kupi ga skuplje");
                    }
                    else if(rezPosle=="OtkljucanoDuggme"){
                        kojiZvuk.PustiZvuk(16);
                        Debug.Log("otkljucano je kupi ga");
                        OtkljucanoJeKupi();
                    }
                    else if(rezPosle=="UpaljenoDuggme"){
                        kojiZvuk.PustiZvuk(63);
                        Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
                        IzaberiDeo();
                        ProveriDeo();
                        KontrolaAnimacija.RadujeSe=true;
                    }else if(rezPosle=="CoinsHolderDuggme"){
                        kojiZvuk.PustiZvuk(0);
                        kontrolaProtoka.UpaliShopZaCoins();
                    }
                }
                
                // Badges are recounted after every release that began on a button, whether or not
                // the release hit the same one, because ProveriDeo may just have written seen
                // keys.
                PodesiNotifikacijeNovihStvari();
                
            }
            // The release animation runs on every mouse-up, using the name stored at press.
            AnimacijaDugmeta(rez, 1);
        }
    }

    /// <summary>
    /// Copies the preview of the selected category into its equipped index without touching
    /// PlayerPrefs or the models, which already show the preview.
    /// </summary>
    public void IzaberiDeo(){
        if(TrenutnoSelektovan==0){
            BrIzabranekojeKape=BrTrenutnekojeKape;
        }
        else if(TrenutnoSelektovan==1){
            BrIzabranekojeOko=BrTrenutnekojeOko;
        }
        else if(TrenutnoSelektovan==2)
        {
            BrIzabranekojeNaocare=BrTrenutnekojeNaocare;
        }
        else if(TrenutnoSelektovan==3)
        {
            BrIzabranekojeOdelo=BrTrenutnekojeOdelo;
        }
        else if(TrenutnoSelektovan==4)
        {
            BrIzabranekojiSkin=BrTrenutnekojiSkin;
        }
    }
    
    /// <summary>
    /// For the selected category, passes the previewed item's price to kontrolaNovcica's check. On
    /// success it equips the item, refreshes the panel and writes the ownership key. ProveriDeo
    /// runs before the key is written, but since the preview now equals the equipped item it shows
    /// state 0 anyway. Example: glasses 1 have level 1 and cost 100 (ceneNaocare[1]); on success
    /// NaocareNove1 is set, and later visits show state 1 whenever they are not equipped.
    /// </summary>
    private void OtkljucanoJeKupi(){
        if(TrenutnoSelektovan==0)
        {
            if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneKape[BrTrenutnekojeKape])){
                IzaberiDeo();
                ProveriDeo();
                PlayerPrefs.SetString("KapeNove" + BrTrenutnekojeKape.ToString(), "aaa");
                    KontrolaAnimacija.RadujeSe=true;
            }
            else
            {
                PrikaziNemaPare();
            }
        }
        else if(TrenutnoSelektovan==1)
        {
            if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneOci[BrTrenutnekojeOko])){
                IzaberiDeo();
                ProveriDeo();
                PlayerPrefs.SetString("OciNove" + BrTrenutnekojeOko.ToString(), "aaa");
                    KontrolaAnimacija.RadujeSe=true;
            }
            else
            {
                PrikaziNemaPare();
            }
        }
        else if(TrenutnoSelektovan==2)
        {
            if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneNaocare[BrTrenutnekojeNaocare])){
                IzaberiDeo();
                ProveriDeo();
                PlayerPrefs.SetString("NaocareNove" + BrTrenutnekojeNaocare.ToString(), "aaa");
                    KontrolaAnimacija.RadujeSe=true;
            }
            else
            {
                PrikaziNemaPare();
            }
        }
        else if(TrenutnoSelektovan==3)
        {
            if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneOdela[BrTrenutnekojeOdelo])){
                IzaberiDeo();
                ProveriDeo();
                PlayerPrefs.SetString("OdelaNovi" + BrTrenutnekojeOdelo.ToString(), "aaa");
                    KontrolaAnimacija.RadujeSe=true;
            }
            else
            {
                PrikaziNemaPare();
            }
        }
        else if(TrenutnoSelektovan==4)
        {
            if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneSkinova[BrTrenutnekojiSkin])){
                IzaberiDeo();
                ProveriDeo();
                PlayerPrefs.SetString("SkinNovi" + BrTrenutnekojiSkin.ToString(), "aaa");
                    KontrolaAnimacija.RadujeSe=true;
            }
            else
            {
                PrikaziNemaPare();
            }
        }

    }

    /// <summary>
    /// Logs and opens the not-enough-coins dialog through kontrolaProtoka; the previewed item stays
    /// unequipped and unowned.
    /// </summary>
    private void PrikaziNemaPare(){
         Debug.Log("nema novcice");
         kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
    }
    /// <summary>
    /// Moves the preview of the selected category one step left. If IspitajSledeciElement finds an
    /// unseen unlocked item, it jumps there instead (argument 1 uses noviBroj; argument 2 steps).
    /// The caller must run ProveriDeo afterwards so the jump target is marked seen.
    /// </summary>
    public void PromeniLevo()
    {
        if(TrenutnoSelektovan==0)
        {
            if(IspitajSledeciElement(TrenutnoSelektovan))
                PromeniKapeLevo(1);
            else
                PromeniKapeLevo(2);
        }
        else if(TrenutnoSelektovan==1)
        {
            if(IspitajSledeciElement(TrenutnoSelektovan))
                PromeniOciLevo(1);
            else
                PromeniOciLevo(2);
        }
        else if(TrenutnoSelektovan==2)
        {
            if(IspitajSledeciElement(TrenutnoSelektovan))
                PromeniNaocareLevo(1);
            else
                PromeniNaocareLevo(2);
        }
        else if(TrenutnoSelektovan==3)
        {
            if(IspitajSledeciElement(TrenutnoSelektovan))
                PromeniOdelaLevo(1);
            else
                PromeniOdelaLevo(2);
        }
        else if(TrenutnoSelektovan==4)
        {
            if(IspitajSledeciElement(TrenutnoSelektovan))
                PromeniSkinLevo(1);
            else
                PromeniSkinLevo(2);
        }

    }

    /// <summary>
    /// Mirror of PromeniLevo that steps right; while an unseen item remains, the jump goes to the
    /// same item as a left press would.
    /// </summary>
    public void PromeniDesno()
    {
        if(TrenutnoSelektovan==0)
        {
            if(IspitajSledeciElement(TrenutnoSelektovan))
                PromeniKapeDesno(1);
            else
                PromeniKapeDesno(2);
        }
        else if(TrenutnoSelektovan==1)
        {
            if(IspitajSledeciElement(TrenutnoSelektovan))
                PromeniOciDesno(1);
            else
                PromeniOciDesno(2);
        }
        else if(TrenutnoSelektovan==2)
        {
            if(IspitajSledeciElement(TrenutnoSelektovan))
                PromeniNaocareDesno(1);
            else
                PromeniNaocareDesno(2);
        }
        else if(TrenutnoSelektovan==3)
        {
            if(IspitajSledeciElement(TrenutnoSelektovan))
                PromeniOdelaDesno(1);
            else
                PromeniOdelaDesno(2);
        }
        else if(TrenutnoSelektovan==4)
        {
            if(IspitajSledeciElement(TrenutnoSelektovan))
                PromeniSkinDesno(1);
            else
                PromeniSkinDesno(2);
        }
    }

    /// <summary>
    /// Hat indices cycle through -1 (none) and 0 to kapeObjekti.Length-1. Stepping left from -1
    /// gives -2, which wraps to the last hat. Example with 14 hats: -1 goes to 13, and 0 goes to
    /// -1.
    /// </summary>
    private void PromeniKapeLevo(int arg){
        if(arg == 1){
            BrTrenutnekojeKape = noviBroj;
        }else{
            BrTrenutnekojeKape--;
        }
        if(BrTrenutnekojeKape==-2)
        {
            BrTrenutnekojeKape=kapeObjekti.Length-1;
        }
        PostaviKapu(BrTrenutnekojeKape);
    }
    
   /// <summary>
   /// Stepping right past the last hat gives Length, which wraps to -1, so none sits between the
   /// last and the first hat. Example with 14 hats: 13 goes to -1, then to 0.
   /// </summary>
   private void PromeniKapeDesno(int arg){
        if(arg == 1){
            BrTrenutnekojeKape = noviBroj;
        }else{
            BrTrenutnekojeKape++;
        }
        if(BrTrenutnekojeKape==kapeObjekti.Length)
        {
            BrTrenutnekojeKape=-1;
        }
 
        PostaviKapu(BrTrenutnekojeKape);
    }


    /// <summary>
    /// Eye indices cycle from 0 to 14 with fixed bounds, matching the 15 entries in OciLeveli,
    /// ceneOci and brojkeZaOci. Adding eyes means changing 14 here and 15 in PromeniOciDesno,
    /// together with those tables.
    /// </summary>
    private void PromeniOciLevo(int arg){
        if(arg == 1){
            BrTrenutnekojeOko = noviBroj;
        }else{
            BrTrenutnekojeOko--;
        }
        if(BrTrenutnekojeOko==-1)
        {
            BrTrenutnekojeOko=14;
        }

        PostaviOci(BrTrenutnekojeOko);
    }


    /// <summary>
    /// Stepping right from 14 gives 15, which wraps to 0.
    /// </summary>
    private void PromeniOciDesno(int arg){
        if(arg == 1){
            BrTrenutnekojeOko = noviBroj;
        }else{
            BrTrenutnekojeOko++;
        }
        if(BrTrenutnekojeOko==15)
        {
            BrTrenutnekojeOko=0;
        }

        PostaviOci(BrTrenutnekojeOko);
    }

    /// <summary>
    /// Glasses cycle like hats, through -1 and 0 to naocareObjekti.Length-1.
    /// </summary>
    private void PromeniNaocareLevo(int arg){
        if(arg == 1){
            BrTrenutnekojeNaocare = noviBroj;
        }else{
            BrTrenutnekojeNaocare--;
        }
        if(BrTrenutnekojeNaocare==-2)
        {
            BrTrenutnekojeNaocare=naocareObjekti.Length-1;
        }
        PostaviNaocare(BrTrenutnekojeNaocare);
    }
    
   private void PromeniNaocareDesno(int arg){
        if(arg == 1){
            BrTrenutnekojeNaocare = noviBroj;
        }else{
            BrTrenutnekojeNaocare++;
        }
        if(BrTrenutnekojeNaocare==naocareObjekti.Length)
        {
            BrTrenutnekojeNaocare=-1;
        }
        PostaviNaocare(BrTrenutnekojeNaocare);
    }

    /// <summary>
    /// Outfits cycle like hats, through -1 and 0 to odelaObjekti.Length-1; for example, with 16
    /// outfits, 0 goes to -1 and -1 goes to 15.
    /// </summary>
    private void PromeniOdelaLevo(int arg){
        if(arg == 1){
            BrTrenutnekojeOdelo = noviBroj;
        }else{
            BrTrenutnekojeOdelo--;
        }

        if(BrTrenutnekojeOdelo==-2)
        {
            BrTrenutnekojeOdelo=odelaObjekti.Length-1;
        }
        PostaviOdelo(BrTrenutnekojeOdelo);
    }
    
   private void PromeniOdelaDesno(int arg){
        if(arg == 1){
            BrTrenutnekojeOdelo = noviBroj;
        }else{
            BrTrenutnekojeOdelo++;
        }        
        if(BrTrenutnekojeOdelo==odelaObjekti.Length)
        {
            BrTrenutnekojeOdelo=-1;
        }
        
        PostaviOdelo(BrTrenutnekojeOdelo);
    }

    /// <summary>
    /// Skin indices cycle from 0 to 12 with fixed bounds, matching the 13 entries in SkinLeveli,
    /// ceneSkinova and brojkeZaSkin.
    /// </summary>
    private void PromeniSkinLevo(int arg){
        if(arg == 1){
            BrTrenutnekojiSkin = noviBroj;
        }else{
            BrTrenutnekojiSkin--;
        }
        if(BrTrenutnekojiSkin==-1)
        {
            BrTrenutnekojiSkin=12;
        }
        PostaviSkin(BrTrenutnekojiSkin);
    }
    
   private void PromeniSkinDesno(int arg){
        if(arg == 1){
            BrTrenutnekojiSkin = noviBroj;
        }else{
            BrTrenutnekojiSkin++;
        }
        if(BrTrenutnekojiSkin==13)
        {
            BrTrenutnekojiSkin=0;
        }
        PostaviSkin(BrTrenutnekojiSkin);
    }

    /// <summary>
    /// Public entry that equips the current preview and refreshes the panel: the same steps
    /// OtkljucanoJeKupi takes after a successful purchase, but without writing an ownership key.
    /// </summary>
    public void PodesiPosleSkupljeKupovine(){
        IzaberiDeo();
        ProveriDeo();
    }

    /// <summary>
    /// Shows only button koji among the first four and resets each one's scale to one; any koji
    /// outside 0 to 3 hides all four. DugmiciSelect needs at least four entries.
    /// </summary>
    public void PromeniDugme(int koji){
        for(int i=0;i<4;i++){
            DugmiciSelect[i].transform.localScale=Vector3.one;
            if(i==koji)
                DugmiciSelect[i].SetActive(true);
            else
                DugmiciSelect[i].SetActive(false);
        }
    }

    /// <summary>
    /// Starts the styling animation at most once per cycle: the gate is cleared at once, so further
    /// changes before SacekajZaPonovo runs are ignored, and the animation starts after a short
    /// Invoke delay.
    /// </summary>
    private void PustiAnimaciju(){
        if(animMenjaStajling)
        {
            animMenjaStajling = false;
            Invoke("PustiAnimMenjaStajling", 0.001f);
        }
    }
    
    /// <summary>
    /// Plays the styling animation and starts its sound coroutine only while the object is active,
    /// since Unity cannot start a coroutine on an inactive object. It then schedules the return to
    /// idle four seconds later.
    /// </summary>
    private void PustiAnimMenjaStajling(){
        animacije.MenjaStajling();

        if(gameObject.activeInHierarchy){
            StartCoroutine("ZvukZaStajling");
        }

        Invoke("SacekajZaPonovo", 4f);
    }
    
    /// <summary>
    /// Returns the panda to idle and reopens the gate, so the next outfit change can animate again.
    /// </summary>
    private void SacekajZaPonovo(){
        animacije.PKMIdle();
        animMenjaStajling = true;
    }
    
    /// <summary>
    /// Sound 64 plays 0.8 seconds after the styling animation starts; OnDisable stops it by name if
    /// the screen closes first.
    /// </summary>
    IEnumerator ZvukZaStajling(){
        yield return new WaitForSeconds(0.8f);
        kojiZvuk.PustiZvuk(64);
    }
    
    /// <summary>
    /// Casts from HudCamera through the pointer position, up to 30 units, and returns the name of
    /// the transform that was hit. When nothing is hit it returns an empty string, which never
    /// contains Duggme, so the press is ignored.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);

        if (Physics.Raycast(ray, out hit,30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
  
    /// <summary>
    /// With on 0, it records the pressed name, clears treperiDugme on tab and coin buttons, and
    /// sets dugmePritisnuto. With any other value, it clears dugmePritisnuto on the recorded button
    /// and sets treperiDugme to true on those same buttons. Release always works on pom, not on the
    /// name under the pointer, so a button dragged off still returns to its unpressed state.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on==0)
        {
            pom = arg;
            if (pom == "NaocareDuggme" || pom == "KapeDuggme" || pom == "SkinDuggme" || pom == "OdelaDuggme" || pom == "OciDuggme" || pom == "CoinsHolderDuggme")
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

            if (pom == "NaocareDuggme" || pom == "KapeDuggme" || pom == "SkinDuggme" || pom == "OdelaDuggme" || pom == "OciDuggme" || pom == "CoinsHolderDuggme")
            {
                if (GameObject.Find(pom) != null)
                    if (GameObject.Find(pom).GetComponent<Animator>() != null)
                        GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme",true);                 
            }
        }
    }
}
