/*
 * Tracks the player's points and level, stores both in PlayerPrefs, and drives the progress bar,
 * the level-up screens and the size steps of a scaled avatar transform. Points arrive through
 * PovecajPoene. Each frame, Update eases a displayed ratio of points to the current level's
 * threshold, paints it into a material cutoff and a rotating marker, and calls ProveriPoene once
 * the eased ratio passes 1; ProveriPoene then schedules PovecajLevel after an optional delay.
 * PovecajLevel resets points, advances and saves the level, applies a size step on every fifth
 * level, asks KontrolaProtokaKrozEkrane to show a screen, and fills that screen from nizItema
 * through the xml text lookup. A flag closed by ProveriPoene blocks further level-ups until
 * OmoguciPovecanjeLevela is called.
 */
using UnityEngine;
using System.Collections;
 
public class LevelKontroler : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance and scene shares one value. Awake overwrites it from PlayerPrefs,
    /// with 1 as the default.
    /// </summary>
    public static int  level = 1; 
    /// <summary>
    /// Must match the length of MaxPoeniLevel, and nizItema must hold at least this many entries.
    /// Past this level the point threshold is fixed at 1200.
    /// </summary>
    public static int maksimalniLevel=72; 
    
    public xmlParser xml;
     
    /// <summary>
    /// Describes one level's entry. Its level field must equal its 1-based position in nizItema, or
    /// PodesiLevelUpInfoEkrane skips that level entirely.
    /// </summary>
    [System.Serializable]
    public class LevelItem : System.Object
    {
        public string imeItema;
        public int level;
        /// <summary>
        /// Coin reward: it is shown as "+N" and added to CoinsKontroler.brojKoina when the level is
        /// actually reached.
        /// </summary>
        public int brNovcica;
        /// <summary>
        /// rbTekst1 and rbTekst2 are indices passed to xml.VratiMiTekst for the two text lines of
        /// this level's screens.
        /// </summary>
        public int rbTekst1;
        public int rbTekst2;

        /// <summary>
        /// Selects which slot in the icon arrays is activated. The mapping is done by the if-chains
        /// in PodesiLevelUpInfoEkrane.
        /// </summary>
        public LevelKontroler.Ikonica icon1 = LevelKontroler.Ikonica.Kape;
        public LevelKontroler.Ikonica icon2 = LevelKontroler.Ikonica.Kape;
    }
    
    [System.Serializable]
    public class FreeItems : System.Object
    {
        public string imeItema;
        public int [] RedBrojElemnta;
        public KljuceviBesplatneStvari kljuc = KljuceviBesplatneStvari.FrizideriKuhinja;
    }
    
    /// <summary>
    /// The declaration order here is not the slot order used by the icon arrays, because
    /// PodesiLevelUpInfoEkrane maps each value explicitly.
    /// </summary>
    public enum Ikonica { ZidDnevna, KonzolaGames, KonzolaVezbanje, Prozor, Frizider, KuhinjaSet, KupatiloSet, Ogledalo,
    SpavacaSet, Krevet ,Lampe ,Kape ,Naocare , Skinovi, Odela, Oci }
    
    public enum KljuceviBesplatneStvari { ZidoviDnevna, KonzoleGames, KonzoleVezbanje, ZidoviKuhinja, StoloviKuhinja, FrizideriKuhinja, ProzoriKuhinja,
    ZidoviKupatilo, OgledaloKupatilo, TepisiKupatilo, PodoviKupatilo, ZavesaKupatilo, ZidoviSpavaca, PosteljinaSpavaca, LampeSpavaca, KrevetSpavaca,
    KapeNove, OciNove, NaocareNove, OdelaNovi, SkinNovi }
    
    /// <summary>
    /// Indexed by level-1 for the screen of the level just reached, and by level for the info
    /// screen of the next one.
    /// </summary>
    public LevelItem[] nizItema;
    public FreeItems[] FreeItem;
    
    /// <summary>
    /// Each icon array needs at least 16 entries, because the mapping in PodesiLevelUpInfoEkrane
    /// can pass any slot from 0 to 15.
    /// </summary>
    public GameObject [] IkoniceLevelUp1;
    public GameObject [] IkoniceLevelUp2;
    public GameObject [] IkoniceInfo1;
    public GameObject [] IkoniceInfo2;
    
    public TextMesh LevelUpEkranTekst1;
    public TextMesh LevelUpEkranTekst2;
    public TextMesh NovacTekst;
    public TextMesh NovacTekstSenka;
    public TextMesh LevelNumberLevelUpDesnoTxt;
    public TextMesh LevelNumberGlavaScenaTXT;
    
    /// <summary>
    /// Points earned toward the current level. PovecajLevel resets it to 0, and it is persisted
    /// under "TrenutniPoeni".
    /// </summary>
    private int Poeni;
    /// <summary>
    /// Point threshold per level, indexed by level-1, so level 1 needs 20 and level 12 needs 200.
    /// The final entry, 1200, equals the constant used once level reaches maksimalniLevel.
    /// </summary>
    private float[] MaxPoeniLevel = { 20f,    //1
                                      50f,    //2
                                      80f,    //3
                                      100f,   //4
                                      100f,   //5
                                      100f,   //6
                                      100f,   //7
                                      150f,   //8
                                      150f,   //9
                                      150f,   //10
                                      150f,   //11
                                      200f,   //12
                                      200f,   //13
                                      200f,   //14
                                      200f,   //15
                                      200f,   //16
                                      200f,   //17
                                      200f,   //18
                                      200f,   //19
                                      250f,   //20
                                      250f,   //21
                                      250f,   //22
                                      300f,    //23
                                      300f,    //24
                                      300f,    //25
                                      350f,    //26
                                      400f,    //27
                                      400f,    //28
                                      400f,    //29
                                      400f,    //30
                                      400f,    //31
                                      450f,    //32
                                      450f,    //33
                                      500f,    //34
                                      500f,    //35
                                      500f,    //36
                                      550f,    //37
                                      550f,    //38
                                      600f,    //39
                                      600f,    //40
                                      600f,    //41
                                      650f,    //42
                                      650f,    //43
                                      650f,    //44
                                      650f,    //45
                                      700f,    //46
                                      700f,    //47
                                      700f,    //48
                                      700f,    //49
                                      700f,    //50
                                      750f,    //51
                                      750f,    //52
                                      750f,    //53
                                      750f,    //54
                                      800f,    //55
                                      800f,    //56
                                      800f,    //57
                                      800f,    //58
                                      850f,    //59
                                      850f,    //60
                                      800f,    //61
                                      800f,    //62
                                      800f,    //63
                                      900f,    //64
                                      900f,    //65
                                      900f,    //66
                                      1000f,   //67
                                      1000f,   //68
                                      1000f,   //69
                                      1100f,   //70
                                      1100f,   //71
                                      1200f    //72
                                    };
                                              
	
    /// <summary>
    /// Rotates centarKocke around z by the raw point ratio times 360 degrees, and shows or hides it
    /// with arg. It reads Poeni directly, not the eased value used for the bar.
    /// </summary>
    private void PodesiKocku(bool arg)
    {
    	float odnosPoena = 0f;
		centarKocke.gameObject.SetActive(arg);
		if (level<maksimalniLevel){
			
    	// Example: at level 3 (threshold 80) with 40 points the ratio is 0.5, so z is 180 and the
    	// angles become (0, 0, -180).
    	odnosPoena = ((float)Poeni / MaxPoeniLevel[level-1]);
		}
		else {
			// At or beyond maksimalniLevel, the divisor is the fixed 1200 rather than a table
			// entry.
			odnosPoena = (float)Poeni / 1200f;
		}
    	float z = 360f * (odnosPoena);
    	if (!blokirajZvezdice){
    		centarKocke.eulerAngles = new Vector3(0f, 0f, -z);
    	}
    	// Once the ratio exceeds 1, the marker is pinned at 360 and blokirajZvezdice freezes it.
    	// Only OmoguciPovecanjeLevela clears that flag again.
    	if (z>360f && !blokirajZvezdice){
    		blokirajZvezdice = true;
    		centarKocke.eulerAngles= new Vector3(0f,0f,360f);
    	}
    }
    
    
    
    /// <summary>
    /// Refreshes the level-up and info screen texts and icons for the current level without
    /// crediting coins.
    /// </summary>
    public void PodesiJezikLevelUpInfoEkrana()
    {
    	if (level<maksimalniLevel){
    		PodesiLevelUpInfoEkrane(level, false);}
    }
    
    
    
    /// <summary>
    /// Runs before Start, so level and Poeni are loaded before Start writes the level texts.
    /// </summary>
    void Awake() {
    	
        Poeni = PlayerPrefs.GetInt("TrenutniPoeni");
        level = PlayerPrefs.GetInt("TrenutniLevel", 1);
        
    }
    
    public Transform PandaSkaleRaste;
    
    /// <summary>
    /// Zeroes the duration and stops the growth animation by name. A disable during the 8 second
    /// wait therefore stops the animator parameter from ever being set.
    /// </summary>
    void OnDisable() {
    	
        vremetrajanja = 0;
        StopCoroutine("PustiAnimacijuRaste");
    }
    
    
    public TextMesh LevelUpNumberPosleNekogNiovaTXT;
    public TextMesh sledeciNivoInfoEkran;
    public TextMesh trenutniNivoInfoEkran;
    public TextMesh sledeciNivoInfoEkranIza;
    public TextMesh trenutniNivoInfoEkranIza;
    
    public TextMesh InfoEkranTekst1;
    public TextMesh InfoEkranTekst2;
    
    public GameObject [] IkoniceLevelUpRaste1;
    public GameObject [] IkoniceLevelUpRaste2;
    
    public TextMesh LevelUpEkranRasteTekst1;
    public TextMesh LevelUpEkranRasteTekst2;
    public TextMesh NovacTekstRaste;
    public TextMesh NovacTekstRasteSenka;
    public TextMesh LevelNumberLevelUpRasteDesnoTxt;
    
    
    
    public GameObject pranjeZubSoba;
    public GameObject kuhinjaSoba;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public PozicijePandePoSobama pozicijePande;
    
    public Material LevelCuttOfMatZeleno;
    public Transform centarKocke;
    Komunikacija kom;
    bool zaTestiranje;
    
    bool blokirajZvezdice;
    bool RasteSad;
    
    // Use this for initialization
    void Start ()
    {
    
    	// Komunikacija may be absent; kom stays null in that case, and PovecajLevel skips event
    	// logging.
    	if (GameObject.Find("Komunikacija")!= null){
    		kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
    	}
    	
    	
    	// A cutoff of 1 shows an empty bar until Update eases it toward the loaded ratio.
    	LevelCuttOfMatZeleno.SetFloat("_Cutoff", 1f);
      dozvoljenoPovecanjeLevela = true;
         // At or past maksimalniLevel there is no next nizItema entry to show, so the screens keep
         // their previous content.
         if (level<maksimalniLevel){ 
        PodesiLevelUpInfoEkrane(level, false);
         }
    	
    	
    	LevelNumberGlavaScenaTXT.text = (level).ToString();
    	LevelUpNumberPosleNekogNiovaTXT.text = level.ToString();
        trenutniNivoInfoEkran.text = level.ToString();
        trenutniNivoInfoEkranIza.text = level.ToString();
        sledeciNivoInfoEkran.text = (level+1).ToString();
        sledeciNivoInfoEkranIza.text = (level + 1).ToString();
    	
    	
    	// Hides the marker at start. Update turns it on only while the eased fill is still
    	// catching up.
    	PodesiKocku(false);
    }
    
    /// <summary>
    /// Only adds and saves the points. The level-up check happens later, through Update's eased
    /// ratio and ProveriPoene.
    /// </summary>
    public void PovecajPoene(int broj)
    {
        Poeni += broj;
        PlayerPrefs.SetInt("TrenutniPoeni", Poeni);
    }
    /// <summary>
    /// Gate for ProveriPoene: it is closed at the first check and reopened only by
    /// OmoguciPovecanjeLevela (and by Start).
    /// </summary>
    bool dozvoljenoPovecanjeLevela = true;
    
    /// <summary>
    /// Called from Update each frame while the eased ratio is above 1. The gate makes only the
    /// first such call take effect.
    /// </summary>
    void ProveriPoene()
    {
    	
    	 if (dozvoljenoPovecanjeLevela){
    	dozvoljenoPovecanjeLevela=false;
    	float kasnjenje = 0f;
    	// With either of these room objects active, the level-up is delayed by 1.5 seconds.
    	if (kuhinjaSoba.activeInHierarchy || pranjeZubSoba.activeInHierarchy){
    		kasnjenje = 1.5f;
    	}
    	else {
    		kasnjenje = 0f;
    	}
        // For levels up to maksimalniLevel the table threshold applies. At or beyond it, 1200
        // applies. Short-circuiting keeps the array from being indexed once level exceeds
        // maksimalniLevel.
        if ( (level<=maksimalniLevel && (Poeni >= MaxPoeniLevel[level-1])) || (level>=maksimalniLevel && Poeni>=1200)  )
        {
        	StartCoroutine("PovecaLevelZa",kasnjenje);
        }
        // Resets the bar to empty even when no level-up was scheduled. The gate stays closed in
        // that case too.
        LevelCuttOfMatZeleno.SetFloat("_Cutoff", 1f);
    	}
    }
    
    /// <summary>
    /// Started by name so that the delay from ProveriPoene runs before PovecajLevel.
    /// </summary>
    IEnumerator PovecaLevelZa(float kasnjenje){
    	yield return new WaitForSeconds(kasnjenje);
    	PovecajLevel();
    }
    
    /// <summary>
    /// Reopens the level-up gate and unfreezes the rotating marker. Without this call, no further
    /// level can be gained.
    /// </summary>
    public void OmoguciPovecanjeLevela(){
    	dozvoljenoPovecanjeLevela=true;
    	blokirajZvezdice=false;
    }
    
    void PovecajLevel()
    {
        // Points reset before the level increments, so the next level starts from zero against its
        // own threshold.
        Poeni = 0;
        level++;

    	if (kom!=null){
    	kom.LogujFlurryDogadjaj("Dosao Na Nivo "+level.ToString());
    	}
    	
    	LevelNumberGlavaScenaTXT.text = level.ToString();
        LevelNumberLevelUpDesnoTxt.text = level.ToString();
        LevelUpNumberPosleNekogNiovaTXT.text = level.ToString();
        LevelNumberLevelUpRasteDesnoTxt.text = level.ToString();
        trenutniNivoInfoEkran.text = level.ToString();
        trenutniNivoInfoEkranIza.text = level.ToString();
        sledeciNivoInfoEkran.text = (level+1).ToString();
        sledeciNivoInfoEkranIza.text = (level + 1).ToString();

        PlayerPrefs.SetInt("TrenutniLevel", level);
        PlayerPrefs.SetInt("TrenutniPoeni", 0);
        // Clearing the eased ratio stops Update from seeing a value above 1 from the old level.
        // The bar restarts at empty.
        OdnosTemp = 0f;
        OdnosTempZeleno = 0f;
        
        
        
        
        // Size step stored separately in PlayerPrefs, starting at 1 and never exceeding 6.
        int VelicinaPande = PlayerPrefs.GetInt("VelicinaPande",1);
        
        // Levels 6, 11, 16, 21, 26 and every fifth level after that grow the size by one. Starting
        // from 1, level 6 gives size 2 and level 26 reaches the cap of 6.
        if (level%5 == 1){
        	VelicinaPande+=1;
        	if (VelicinaPande>6){
	        	VelicinaPande = 6;
        	}
        	
        	if (VelicinaPande==1){
	        	PandaSkaleRaste.localScale = new Vector3(1f,1f,1f);
        	}
        	else if (VelicinaPande==2){
	        	// Each branch sets a scale, an animation index and a hold time for
	        	// PustiAnimacijuRaste. When online and a "brojacAchivement" object exists, it also
	        	// sends that object a named message.
	        	PandaSkaleRaste.localScale = new Vector3(1f,1f,1f);
	      		vremetrajanja = 2;
        		StartCoroutine("PustiAnimacijuRaste", 1);
        		
        		if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
      				GameObject.Find("brojacAchivement").SendMessage("TODDLER");
        		}
	        	
        	}
        	else if (VelicinaPande==3){
	        	PandaSkaleRaste.localScale = new Vector3(1.1f,1.1f,1.1f);
	        	vremetrajanja = 2;
        		StartCoroutine("PustiAnimacijuRaste", 2);
	        	
        		if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
      				GameObject.Find("brojacAchivement").SendMessage("KID");
        		}
	        	
        	}
        	else if (VelicinaPande==4){
	        	PandaSkaleRaste.localScale = new Vector3(1.25f,1.25f,1.25f);
	        	vremetrajanja = 2.2f;
        		StartCoroutine("PustiAnimacijuRaste", 3);
        		
        		if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
      				GameObject.Find("brojacAchivement").SendMessage("TEEN");
        		}
	        	
        	}
        	else if (VelicinaPande==5){
	        	PandaSkaleRaste.localScale = new Vector3(1.4f,1.4f,1.4f);
	        	vremetrajanja = 2f;
        		StartCoroutine("PustiAnimacijuRaste", 4);
        		
        		if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
      				GameObject.Find("brojacAchivement").SendMessage("STUDENT");
        		}
	        	
        	}
        	else if (VelicinaPande==6){
	        	PandaSkaleRaste.localScale = new Vector3(1.6f,1.6f,1.6f);
	        	vremetrajanja = 7f;
        		StartCoroutine("PustiAnimacijuRaste", 5);
	        	
        		if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
      				GameObject.Find("brojacAchivement").SendMessage("ADULT");
        		}
        	}
        	
        	
        	
        	// The saved size is read back by pozicijePande.PodesiVelicinuPande. It must be stored
        	// before that call.
        	PlayerPrefs.SetInt("VelicinaPande", VelicinaPande);
        	pozicijePande.PodesiVelicinuPande();
        	RasteSad = true;
        	
        	// Once the cap is reached, later size steps still run the branch above. The
        	// PlayerPrefs key makes only the first one choose the growth screen.
        	if (VelicinaPande==6){
        		//pustam jos jednu animaciju, i sacuvam je u trajno u poslendji odljuk na teji k se vise nece pustiti
        		
        		if (!PlayerPrefs.HasKey("RasteNaNajvecuVelicunu")){
        			PlayerPrefs.SetString("RasteNaNajvecuVelicunu","sss");
        			RasteSad = true;
        		}
        		else {
        			RasteSad = false;
        		}
        			
        	}
        	
        	
        }
        else {
        	RasteSad = false;
        }
        
        
        // Up to maksimalniLevel, a normal or growth level-up screen is shown and the new level's
        // coins are credited. Past it, a fixed reward is given instead.
        if (level<=maksimalniLevel){
        	if (!zaTestiranje){
        	if (!RasteSad){
        	kontrolaProtoka.UpaliLevelUp();}
        	else {
        	kontrolaProtoka.UpaliLevelUpRaste();
        	}}
        	
        	PodesiLevelUpInfoEkrane(level, true);
        }
        else {
        	// Beyond maksimalniLevel: 250 coins, and the count at index 2 of a 4-entry int array
        	// in PlayerPrefsX is incremented. That array defaults to zeros.
        	kontrolaProtoka.UpaliLevelUpNovi();
        	CoinsKontroler.brojKoina=CoinsKontroler.brojKoina+250;
			int[] nizKolN = PlayerPrefsX.GetIntArray( "kolicinaNamirnicaPotions", 0, 4 );
				nizKolN[2]++;
			PlayerPrefsX.SetIntArray( "kolicinaNamirnicaPotions",  nizKolN);
        }
        
        //pustiti AUTOSAJVER
        if (GameObject.Find("GooglePlay")!=null){
        	// Sends the message "AutoSave" to the object named "GooglePlay", if one exists in the
        	// scene.
        	GameObject.Find("GooglePlay").SendMessage("AutoSave");
        }
    }
    
    
     /// <summary>
     /// Hold time for the growth animation. PovecajLevel sets it and OnDisable resets it.
     /// </summary>
     float vremetrajanja;
    /// <summary>
    /// Waits 8 seconds, then sets AnimaRaste to arg for vremetrajanja seconds and then back to 0.
    /// The duration is read after the first wait, so a later PovecajLevel can change it.
    /// </summary>
    IEnumerator PustiAnimacijuRaste(int arg){
    	yield return new WaitForSeconds(8);
    	avatarAnimatorRaste.SetInteger("AnimaRaste", arg);
    	
    	yield return new WaitForSeconds(vremetrajanja);
    	vremetrajanja = 0;
		avatarAnimatorRaste.SetInteger("AnimaRaste", 0);
    	
    	
    }
    
    
    /// <summary>
    /// Fills the screens for kojiLevel from nizItema[kojiLevel-1], and the info screen for the next
    /// level from nizItema[kojiLevel]. PovecajCoine chooses whether the coins are actually awarded.
    /// </summary>
    void PodesiLevelUpInfoEkrane(int kojiLevel, bool PovecajCoine)
    {
    	// Acts only when the entry's level field matches its position. A mismatched entry leaves
    	// every text and icon as it was.
    	if (nizItema[kojiLevel-1].level == kojiLevel)
     	{
     		
     		LevelUpEkranTekst1.text = xml.VratiMiTekst(nizItema[kojiLevel-1].rbTekst1);
			LevelUpEkranTekst2.text = xml.VratiMiTekst(nizItema[kojiLevel-1].rbTekst2);
			LevelUpEkranRasteTekst1.text = xml.VratiMiTekst(nizItema[kojiLevel-1].rbTekst1);
			LevelUpEkranRasteTekst2.text = xml.VratiMiTekst(nizItema[kojiLevel-1].rbTekst2);
			
			
			// The next-level entry is read only below maksimalniLevel, which keeps
			// nizItema[kojiLevel] within 72 entries.
			if (kojiLevel<maksimalniLevel){
			InfoEkranTekst1.text = xml.VratiMiTekst(nizItema[kojiLevel].rbTekst1);
			InfoEkranTekst2.text = xml.VratiMiTekst(nizItema[kojiLevel].rbTekst2);}
			
     		NovacTekst.text = "+"+nizItema[kojiLevel-1].brNovcica.ToString();
        	NovacTekstSenka.text = "+"+nizItema[kojiLevel-1].brNovcica.ToString();
        	NovacTekstRaste.text = "+"+nizItema[kojiLevel-1].brNovcica.ToString();
        	NovacTekstRasteSenka.text = "+"+nizItema[kojiLevel-1].brNovcica.ToString();
        	
        	// Only PovecajLevel passes true. Start and PodesiJezikLevelUpInfoEkrana only redraw,
        	// so coins are not granted twice.
        	if (PovecajCoine){
            CoinsKontroler.brojKoina+=nizItema[kojiLevel-1].brNovcica;
     		}

     		//level up gore ikona
     		if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.ZidDnevna  )
     		{
     			// The slots follow this chain, not the enum's declared order. KuhinjaSet, Prozor
     			// and Frizider map to 3, 4, 5, while the enum declares them as 5, 3, 4, so a plain
     			// cast would pick different icons.
     			PodesiIkonicuLevelUpGore(0);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.KonzolaGames)
     		{
     			PodesiIkonicuLevelUpGore(1);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.KonzolaVezbanje)
     		{
     			PodesiIkonicuLevelUpGore(2);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.KuhinjaSet  )
     		{
     			PodesiIkonicuLevelUpGore(3);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.Prozor)
     		{
     			PodesiIkonicuLevelUpGore(4);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.Frizider)
     		{
     			PodesiIkonicuLevelUpGore(5);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.KupatiloSet)
     		{
     			PodesiIkonicuLevelUpGore(6);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.Ogledalo)
     		{
     			PodesiIkonicuLevelUpGore(7);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.SpavacaSet)
     		{
     			PodesiIkonicuLevelUpGore(8);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.Krevet)
     		{
     			PodesiIkonicuLevelUpGore(9);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.Lampe)
     		{
     			PodesiIkonicuLevelUpGore(10);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.Kape)
     		{
     			PodesiIkonicuLevelUpGore(11);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.Naocare)
     		{
     			PodesiIkonicuLevelUpGore(12);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.Skinovi)
     		{
     			PodesiIkonicuLevelUpGore(13);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.Odela)
     		{
     			PodesiIkonicuLevelUpGore(14);
     		}
     		else if (nizItema[kojiLevel-1].icon1 == LevelKontroler.Ikonica.Oci)
     		{
     			PodesiIkonicuLevelUpGore(15);
     		}
     		
     		
     		
     		
     		
     		//level up dole ikona
     		if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.ZidDnevna  )
     		{
     			PodesiIkonicuLevelUpDole(0);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.KonzolaGames)
     		{
     			PodesiIkonicuLevelUpDole(1);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.KonzolaVezbanje)
     		{
     			PodesiIkonicuLevelUpDole(2);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.KuhinjaSet  )
     		{
     			PodesiIkonicuLevelUpDole(3);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.Prozor)
     		{
     			PodesiIkonicuLevelUpDole(4);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.Frizider)
     		{
     			PodesiIkonicuLevelUpDole(5);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.KupatiloSet)
     		{
     			PodesiIkonicuLevelUpDole(6);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.Ogledalo)
     		{
     			PodesiIkonicuLevelUpDole(7);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.SpavacaSet)
     		{
     			PodesiIkonicuLevelUpDole(8);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.Krevet)
     		{
     			PodesiIkonicuLevelUpDole(9);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.Lampe)
     		{
     			PodesiIkonicuLevelUpDole(10);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.Kape)
     		{
     			PodesiIkonicuLevelUpDole(11);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.Naocare)
     		{
     			PodesiIkonicuLevelUpDole(12);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.Skinovi)
     		{
     			PodesiIkonicuLevelUpDole(13);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.Odela)
     		{
     			PodesiIkonicuLevelUpDole(14);
     		}
     		else if (nizItema[kojiLevel-1].icon2 == LevelKontroler.Ikonica.Oci)
     		{
     			PodesiIkonicuLevelUpDole(15);
     		}
     		
     		
     		// The info icons show the following level's item, so they need the same bound as the
     		// info texts.
     		if (kojiLevel<maksimalniLevel){
     	//level info gore ikona
     		if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.ZidDnevna  )
     		{
     			PodesiIkonicuLevelInfoGore(0);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.KonzolaGames)
     		{
     			PodesiIkonicuLevelInfoGore(1);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.KonzolaVezbanje)
     		{
     			PodesiIkonicuLevelInfoGore(2);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.KuhinjaSet  )
     		{
     			PodesiIkonicuLevelInfoGore(3);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.Prozor)
     		{
     			PodesiIkonicuLevelInfoGore(4);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.Frizider)
     		{
     			PodesiIkonicuLevelInfoGore(5);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.KupatiloSet)
     		{
     			PodesiIkonicuLevelInfoGore(6);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.Ogledalo)
     		{
     			PodesiIkonicuLevelInfoGore(7);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.SpavacaSet)
     		{
     			PodesiIkonicuLevelInfoGore(8);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.Krevet)
     		{
     			PodesiIkonicuLevelInfoGore(9);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.Lampe)
     		{
     			PodesiIkonicuLevelInfoGore(10);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.Kape)
     		{
     			PodesiIkonicuLevelInfoGore(11);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.Naocare)
     		{
     			PodesiIkonicuLevelInfoGore(12);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.Skinovi)
     		{
     			PodesiIkonicuLevelInfoGore(13);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.Odela)
     		{
     			PodesiIkonicuLevelInfoGore(14);
     		}
     		else if (nizItema[kojiLevel].icon1 == LevelKontroler.Ikonica.Oci)
     		{
     			PodesiIkonicuLevelInfoGore(15);
     			}
     		
     		
     		//level info dole ikona
     		if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.ZidDnevna  )
     		{
     			PodesiIkonicuLevelInfoDole(0);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.KonzolaGames)
     		{
     			PodesiIkonicuLevelInfoDole(1);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.KonzolaVezbanje)
     		{
     			PodesiIkonicuLevelInfoDole(2);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.KuhinjaSet  )
     		{
     			PodesiIkonicuLevelInfoDole(3);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.Prozor)
     		{
     			PodesiIkonicuLevelInfoDole(4);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.Frizider)
     		{
     			PodesiIkonicuLevelInfoDole(5);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.KupatiloSet)
     		{
     			PodesiIkonicuLevelInfoDole(6);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.Ogledalo)
     		{
     			PodesiIkonicuLevelInfoDole(7);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.SpavacaSet)
     		{
     			PodesiIkonicuLevelInfoDole(8);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.Krevet)
     		{
     			PodesiIkonicuLevelInfoDole(9);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.Lampe)
     		{
     			PodesiIkonicuLevelInfoDole(10);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.Kape)
     		{
     			PodesiIkonicuLevelInfoDole(11);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.Naocare)
     		{
     			PodesiIkonicuLevelInfoDole(12);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.Skinovi)
     		{
     			PodesiIkonicuLevelInfoDole(13);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.Odela)
     		{
     			PodesiIkonicuLevelInfoDole(14);
     		}
     		else if (nizItema[kojiLevel].icon2 == LevelKontroler.Ikonica.Oci)
     		{
     			PodesiIkonicuLevelInfoDole(15);
     			}
     			}
     	}
     	 
    }
    
	float pomlevel;
	public Animator avatarAnimatorRaste;
	public Animator levelAnim;
	
    float OdnosTemp;
	float OdnosTempZeleno;
	
    /// <summary>
    /// Each frame, eases the shown fill toward the points ratio, then draws it. Passing 1 triggers
    /// the level-up check.
    /// </summary>
    void Update ()
    {
    	if (level<maksimalniLevel){
	     pomlevel = ((float)Poeni / MaxPoeniLevel[level-1]);
	    }
	    else {
			pomlevel = (float)Poeni / 1200f;
		}
	    // The clamp allows up to 1.03. Only a ratio above 1 lets the eased value pass 1, because a
	    // lerp toward exactly 1 never exceeds it.
	    pomlevel = Mathf.Clamp(pomlevel, 0f, 1.03f);
	    // Moves 5% of the remaining gap per frame. From 0 toward 0.5, the first frames give 0.025,
	    // then about 0.049.
	    OdnosTemp = Mathf.Lerp(OdnosTemp, pomlevel, 0.05f);
	    // The check fires from the eased value, so the bar visibly fills before the level-up
	    // starts.
	    if (OdnosTemp > 1f)
	    {
	    ProveriPoene();
	    }
	    // A gap above 0.001 means the bar is still rising, so the marker is shown and the pulse
	    // animation may start.
	    if (pomlevel - OdnosTemp > 0.001f){
	    
	    // StartCoroutine runs TajmerZaZeleno up to its first yield immediately. mozeAnimacija is
	    // therefore already false for the next frame, and only one pulse starts per rise.
	    if (mozeAnimacija) {StartCoroutine("TajmerZaZeleno");}
		float popunjenost = OdnosTemp;
		// Capping at 0.998 keeps the cutoff at 0.002 or more, so a full bar never reaches a cutoff
		// of 0.
		if (popunjenost>0.998f){
		popunjenost = 0.998f;
		}
	    // The material's cutoff falls as the bar fills. A fill of 0.4 gives a cutoff of 0.6.
	    LevelCuttOfMatZeleno.SetFloat("_Cutoff", 1f - popunjenost);
		PodesiKocku(true);
		}
		else {
		// The bar has caught up, so another pulse is allowed on the next rise.
		mozeAnimacija=true;
		float popunjenost = OdnosTemp;
		if (popunjenost>0.998f){
		popunjenost = 0.998f;
		}
	    LevelCuttOfMatZeleno.SetFloat("_Cutoff", 1f - popunjenost);
		PodesiKocku(false);
		}
    }
    
    /// <summary>
    /// Set false by TajmerZaZeleno and restored once the bar settles or by ZaustaviAnimaciju.
    /// </summary>
    bool mozeAnimacija = true;
    /// <summary>
    /// Stops the pulse by name and clears its animator flag, so a new pulse can start.
    /// </summary>
    void ZaustaviAnimaciju(){
    	
    	StopCoroutine("TajmerZaZeleno");
    	levelAnim.SetBool("AnimacijaAktivna",false);
	    	mozeAnimacija = true;
    }
    
    
    /// <summary>
    /// Holds AnimacijaAktivna true for one second. It does not reset mozeAnimacija; Update does
    /// that once the bar settles.
    /// </summary>
    IEnumerator TajmerZaZeleno(){
    	mozeAnimacija = false;
    	levelAnim.SetBool("AnimacijaAktivna",true);
    	yield return new WaitForSeconds(1f);
    	levelAnim.SetBool("AnimacijaAktivna",false);
    }
    
    
     /// <summary>
     /// Shows only slot arg in the normal and growth level-up icon rows. Both rows share the slot
     /// numbering, and arg must be below each array's length.
     /// </summary>
     void PodesiIkonicuLevelUpGore(int arg)
    {
    	for (int k = 0; k<IkoniceLevelUp1.Length; k++)
     	{
     		IkoniceLevelUp1[k].SetActive(false);
     	}
     	IkoniceLevelUp1[arg].SetActive(true);
     	
     	
     	for (int k = 0; k<IkoniceLevelUpRaste1.Length; k++)
     	{
     		IkoniceLevelUpRaste1[k].SetActive(false);
     	}
     	IkoniceLevelUpRaste1[arg].SetActive(true);
     	
    }
    void PodesiIkonicuLevelUpDole(int arg)
    {
    	for (int k = 0; k<IkoniceLevelUp2.Length; k++)
     	{
     		IkoniceLevelUp2[k].SetActive(false);
     	}
     	IkoniceLevelUp2[arg].SetActive(true);
     	
     	
     	for (int k = 0; k<IkoniceLevelUpRaste2.Length; k++)
     	{
     		IkoniceLevelUpRaste2[k].SetActive(false);
     	}
     	IkoniceLevelUpRaste2[arg].SetActive(true);
     	
    }
    
    /// <summary>
    /// Shows only slot arg in the first info icon row, hiding every other slot.
    /// </summary>
    void PodesiIkonicuLevelInfoGore(int arg)
    {
    	for (int k = 0; k<IkoniceInfo1.Length; k++)
     	{
     		IkoniceInfo1[k].SetActive(false);
     	}
     	IkoniceInfo1[arg].SetActive(true);
    }
    void PodesiIkonicuLevelInfoDole(int arg)
    {
    	for (int k = 0; k<IkoniceInfo2.Length; k++)
     	{
     		IkoniceInfo2[k].SetActive(false);
     	}
     	IkoniceInfo2[arg].SetActive(true);
    }
    
    
}
