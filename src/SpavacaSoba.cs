/*
 * Runs the bedroom screen of a pet game. On enable it restores the pet's saved size, decides from
 * the saved "OstavljenDaSpava" flag and the sleep energy whether the pet is still asleep, and
 * refreshes the potion count and the new-item badges. Update turns each press and release into one
 * of four things: a HUD button click, a tap on a 3D body part, a horizontal swipe that changes
 * room, or a hold that makes the head follow the finger. The lamp and the Zaspi/ZaspiSam
 * coroutines put the pet to sleep, and ProbudiPandu and ProbudiAvataraKadaSeNaspava wake it. All
 * of them share the spavaAvatar, UgasenoSvetlo and OnemoguciKlik flags and store the sleep state
 * in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class SpavacaSoba : MonoBehaviour
{

  public KontrolaAnimacija animacije;
  public Transform Panda3DModel;
  public Transform Velicina3DModela;
  public Camera HudCamera;
  public Camera MainCamera;
  public KontrolaEnergija energije;
  public KontrolaZvuka zvuci;
  public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
  public ScreenShotKontroler slikaj;
  public EveryPlayKontrola everyPlay;
  public DugmiciSredina pozDugmica;

  /// <summary>
  /// Looked up in OnEnable and again before the potion is logged. It stays null when no
  /// "Komunikacija" object exists, so every use checks it first.
  /// </summary>
  private Komunikacija kom;

  public GameObject AktivnoDugmeZaSobu;
  public GameObject zvezdiceSpavanje;
  public GameObject[] UgasitiSenkeKadaSpava;

  /// <summary>
  /// Names of the objects the HUD and main-camera rays hit at press time, or an empty string when
  /// nothing was hit. They are kept until release so that release can compare them with what it
  /// hits.
  /// </summary>
  private string rez2dKamera;
  private string rez3dKamera;

  private bool PoceoSwipePrazno;
  private bool OnemoguciKlik;
  /// <summary>
  /// Whether the lamp is off. KlikNaLampu chooses between dimming and restoring the light from this
  /// flag.
  /// </summary>
  private bool UgasenoSvetlo;

  private Vector3 PozicijaMisPocetna;
  private Vector3 PozicijaMisKrajnja;
  private Vector3 PozicijaKlika;
  /// <summary>
  /// Screen width, read once in Start. Every swipe threshold is a fifth of it, so a 1080-pixel-wide
  /// screen needs a move of more than 216 pixels.
  /// </summary>
  private float Sirina;
  /// <summary>
  /// True from a press on the head or on empty space until the next release. While it is set,
  /// Update steers the head, and the delayed swipe checks read it to tell a hold from a tap.
  /// </summary>
  private bool drziPristisnuto;
  
  /// <summary>
  /// Restored from PlayerPrefs on each enable by ProveriSpavanje. It is static, so other classes
  /// can read it without a reference.
  /// </summary>
  public static bool spavaAvatar;
  public static bool FriziderIzSpavaceSobe;
  public TextMesh potionDugmeText;
  /// <summary>
  /// Reset on every enable and set just before the dress-up screen opens from here.
  /// </summary>
  public static bool DressUpIzSpavace;
  public GameObject notifDresUp;
  public GameObject notifDecor;
  public GameObject[] lampeAnim;

  /// <summary>
  /// UpaliBubble gives fixed roles to indexes 0 to 4, so it needs at least five entries.
  /// UgasiBublove skips null entries.
  /// </summary>
  public GameObject[] bubles;
  /// <summary>
  /// Name of the last pressed HUD object. Release un-presses this object even when the finger has
  /// moved off it.
  /// </summary>
  private string pom = string.Empty;
  /// <summary>
  /// Set once a hold on empty space outlasts 0.3 s without becoming a swipe. The next release
  /// clears it and returns the pet to idle.
  /// </summary>
  private bool pratiGlavom;
  public Animator avatarAnim;
  public Transform pozicijaUsta;
  private bool pauza = false;
  public PozicijePandePoSobama pozPandePoSobama;
  /// <summary>
  /// Four counts mirrored with PlayerPrefsX under "kolicinaNamirnicaPotions". Slot 2 is the potion
  /// shown on the button and spent here.
  /// </summary>
  private int[] kolicinaNamirnicaPotions = new int[4];

  /// <summary>
  /// Reads the saved size, 1 to 6 (default 1), and applies the matching bedroom position and scale.
  /// Any other value leaves position and scale untouched, but the rotation is still zeroed.
  /// </summary>
  private void PodesiVelicinuPande(){
    int podesenaVelicina = PlayerPrefs.GetInt("VelicinaPande", 1);
    switch (podesenaVelicina){
      case 1:
        Panda3DModel.position = PozicijePandePoSobama.PozSpavacaSobaVel1;
        Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel1;
        break;
      case 2:
        Panda3DModel.position = PozicijePandePoSobama.PozSpavacaSobaVel2;
        Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel2;
        break;
      case 3:
        Panda3DModel.position = PozicijePandePoSobama.PozSpavacaSobaVel3;
        Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel3;
        break;
      case 4:
        Panda3DModel.position = PozicijePandePoSobama.PozSpavacaSobaVel4;
        Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
        break;
      case 5:
        Panda3DModel.position = PozicijePandePoSobama.PozSpavacaSobaVel5;
        Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel5;
        break;
      case 6:
        Panda3DModel.position = PozicijePandePoSobama.PozSpavacaSobaVel6;
        Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
        break;
      default:
        break;
    }
    Velicina3DModela.eulerAngles = Vector3.zero;
  }

  private void OnEnable()
  {
    if (GameObject.Find("Komunikacija") != null)
      kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
    // Per-visit flags are cleared before ProveriSpavanje, which may set UgasenoSvetlo again from
    // the saved sleep state.
    UgasiBublove();
    DressUpIzSpavace = false;
    OnemoguciKlik = false;
    UgasenoSvetlo = false;
    drziPristisnuto = false;
    PodesiVelicinuPande();
    AktivnoDugmeZaSobu.SetActive(true);
    ProveriSpavanje();
    kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
    PodesiBrojPotiona();
    PodesiNotifikacijeNovihStvariDressUp();
    PodesiNotifikacijeNovihStvariDecorSpavaca();
    // On the first visit while the pet is tired, the key is stored and the lamp hint animations
    // are shown. KlikNaLampu and drinking a potion hide them again.
    if (!PlayerPrefs.HasKey("prviputspavaca") && KontrolaEnergija.umoranJe ){
      PlayerPrefs.SetString("prviputspavaca", "sss");
      for (int t = 0; t < lampeAnim.Length; t++)
      {
        lampeAnim[t].SetActive(true);
      }
    }
    // The button layout is deferred by 0.05 s through PodesiDugmice instead of being done in this
    // call.
    StartCoroutine("PodesiDugmice");
  }

  private IEnumerator PodesiDugmice() {
    yield return new WaitForSeconds(0.05f);
    pozDugmica.PodesiDugmice();
  }

  private void OnDisable()
  {
    UgasiBublove();
    RenderSettings.ambientLight = Color.white;
    zvezdiceSpavanje.SetActive(false);
    // Both sleep coroutines are stopped by name, which works because they are only ever started by
    // name. Unsaved potion counts are written out before the screen goes away.
    StopCoroutine("Zaspi");
    StopCoroutine("ZaspiSam");
    PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
    PlayerPrefs.Save();
    if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy){
      AktivnoDugmeZaSobu.SetActive(false);
    }
  }

  private void Awake()
  {
  }

  private void Start()
  {
    Sirina = Screen.width;
    pauza = true;
  }

  /// <summary>
  /// There are three outcomes. If the pet was left asleep and sleep energy has reached 100, it
  /// wakes with NaspavaoSe but keeps the dim light and the stars. If energy is below 100, it keeps
  /// sleeping and a bubble is shown. If it was awake, it gets full light and an idle animation,
  /// unless a level-up is pending, in which case only the level-up animation plays and light and
  /// shadows are left as they are.
  /// </summary>
  private void ProveriSpavanje(){
    if (PlayerPrefs.GetString("OstavljenDaSpava") == "da") {
      spavaAvatar = true;
    } else {
      spavaAvatar = false;
    }
    if (spavaAvatar){
      if (energije.VratiEnergijuSpavaca() >= 100) {
        RenderSettings.ambientLight = Color.gray;
        spavaAvatar = false;
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        UgasenoSvetlo = true;
        animacije.NaspavaoSe();
      } else {
        RenderSettings.ambientLight = Color.gray;
        spavaAvatar = true;
        UgasenoSvetlo = true;        
        animacije.SpavaLoop();
        UpaliBubble();
      }
      zvezdiceSpavanje.SetActive(true);
      for (int i = 0; i < UgasitiSenkeKadaSpava.Length; i++){        
        UgasitiSenkeKadaSpava[i].SetActive(false);
      }
    } else if(!LevelUpEkran.posleLevelUp){
      zvezdiceSpavanje.SetActive(false);
      for (int i = 0; i < UgasitiSenkeKadaSpava.Length; i++){        
        UgasitiSenkeKadaSpava[i].SetActive(true);
      }
      RenderSettings.ambientLight = Color.white;
      PustiAnimacijuAkojeEnergijaSobePuna();

    } else if(LevelUpEkran.posleLevelUp){
      // The flag is cleared first, so the level-up animation plays only once per level-up.
      LevelUpEkran.posleLevelUp = false;
      animacije.LevelUpAnim();
    }
  }

  /// <summary>
  /// The RadujeSe one-shot flag wins and is consumed. Otherwise an energy of exactly 100 plays
  /// "promenaSobe". Below that the bedroom idle plays, and an energy under 5 with no pishkiMuSe
  /// starts the self-sleep countdown. For example, 3 leads to ZaspiSam, 50 gives plain idle, and
  /// pishkiMuSe shows bubble 1.
  /// </summary>
  private void PustiAnimacijuAkojeEnergijaSobePuna(){
    if(KontrolaAnimacija.RadujeSe){
      KontrolaAnimacija.RadujeSe = false;
      animacije.RadujeSeAnim();
    } else if(energije.VratiEnergijuSpavaca() == 100){
      animacije.PustiIdle("promenaSobe");  
    } else{
      animacije.PustiIdle("SpavacaSoba - Idle");
      if(energije.VratiEnergijuSpavaca() < 5 && !KontrolaEnergija.pishkiMuSe){
        StartCoroutine("ZaspiSam");
      }else if (KontrolaEnergija.pishkiMuSe){
        kontrolaProtokaKrozEkrane.UpaliBubble(1);
      }
    }
  }

  /// <summary>
  /// Public hook that reloads the potion count and refreshes its label.
  /// </summary>
  public void PodesiPosleVidea(){
    PodesiBrojPotiona();
  }

  /// <summary>
  /// Replaces the local array with the stored one, so any change not yet saved is lost. The potion
  /// branch in KlikNa2DObjekat saves before it calls this.
  /// </summary>
  private void PodesiBrojPotiona(){
    kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
    potionDugmeText.text = kolicinaNamirnicaPotions[2].ToString();
    PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
  }

  private void Update()
  {
    //Klik na back android
    if (Input.GetKeyUp(KeyCode.Escape))
    {
      // While the Chartboost flag is set, Escape asks the communication object to close it.
      // Otherwise, unless a dialog is open, the energy state is saved through
      // ZapamtiNaIzlazuIzIgre.
      if (Komunikacija.Chartboost)
      {
        if (GameObject.Find("Komunikacija") != null)
        {
          GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
        }
      }else{
        if (!KontrolaDijaloga.aktivanDijalog)
        {
          Debug.Log("ugasi igricu iz Kuhinje");
          energije.ZapamtiNaIzlazuIzIgre();
        }
      }
    }

    //SWIPE START
    if (Input.GetMouseButtonDown(0))
    {
      // Any new press cancels the pet's self-sleep countdown, and the click block ZaspiSam set
      // before Zaspi started.
      StopCoroutine("ZaspiSam");
      // While the pet sleeps, the click block set by Zaspi stays in place.
      if (!spavaAvatar) OnemoguciKlik = false;
      animacije.UgasiSlushanje();
      PozicijaMisPocetna = Input.mousePosition;
      rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
      rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
      // A HUD hit takes priority; the 3D result then matters only for the release comparison.
      if (rez2dKamera == string.Empty)
      {
        // A press on the head starts ProveriSwipeGlave, which decides after 0.2 s whether this was
        // a slap swipe or a tap. A sick pet ignores presses on the head and on empty space.
        if (rez3dKamera == "GlavaKol" && !OnemoguciKlik && !KontrolaEnergija.bolestanJe)
        {
          StartCoroutine("ProveriSwipeGlave");
          drziPristisnuto = true;
        } else if (rez3dKamera == string.Empty && !KontrolaEnergija.bolestanJe)
        {
          
          StartCoroutine("ProveriSwipePrazno");          
          drziPristisnuto = true;
        }
      }else{
        AnimacijaDugmeta(rez2dKamera, 0);
      }         
    } 
    else if (Input.GetMouseButtonUp(0))

    {
      PozicijaMisKrajnja = Input.mousePosition;
      string rez2dKameraPosle = RaycastFunct2DCamera(Input.mousePosition);      
      string rez3dKameraPosle = RaycastFunct3DCamera(Input.mousePosition);
      drziPristisnuto = false;
      // A click counts only when press and release hit the same object name. A press on
      // KuhinjaSobaDugme released elsewhere changes no room, but the button is still released
      // visually.
      if (rez2dKamera == string.Empty && !OnemoguciKlik)
      {
        if (PoceoSwipePrazno)
        {          
          ZavrshiSwipePrazno();
        }else if(pratiGlavom && !KontrolaEnergija.bolestanJe){
          pratiGlavom = false;
          animacije.PustiIdle("PratioGlavom");
        }else if (rez3dKamera == rez3dKameraPosle)
        {
          KlikNa3DObjekat(rez3dKameraPosle);
        }
      }else{
        if (rez2dKamera == rez2dKameraPosle)
        {
          KlikNa2DObjekat(rez2dKameraPosle);
        }
        AnimacijaDugmeta(rez2dKamera, 1);
      }           
    }
    // The head-follow offset is the pointer in HUD world space minus the mouth position, divided
    // by 1.5 with x negated. A pointer 3 units right of and 1.5 units above the mouth gives -2
    // horizontally and 1 vertically.
    if (drziPristisnuto && !KontrolaEnergija.bolestanJe)
    {
      Vector2 pocetnaTacka = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
      Vector3 trenutnaKord = HudCamera.ScreenToWorldPoint(Input.mousePosition);
      Vector2 trenutna = new Vector2(trenutnaKord.x, trenutnaKord.y);
      float x = trenutna.x - pocetnaTacka.x;
      float y = trenutna.y - pocetnaTacka.y;
      avatarAnim.SetFloat("PozicijaGlaveVodoravno", x / -1.5f);
      avatarAnim.SetFloat("PozicijaGlaveUspravno", y / 1.5f);
    }
    //SWIPE END
  }

  /// <summary>
  /// After 0.3 s the current pointer is compared with the press point. A move past the threshold is
  /// handled as a room swipe at once, even if the finger was already lifted. A finger that is still
  /// down without a swipe switches the pet to head-following with animation 71.
  /// </summary>
  private IEnumerator ProveriSwipePrazno()
  {
    yield return new WaitForSeconds(0.3f);
    PozicijaMisKrajnja = Input.mousePosition;
    if (IspitivanjeSvajpa())
    {
      ZavrshiSwipePrazno();
    }else if (drziPristisnuto)
    {
      pratiGlavom = true;
      animacije.ZaustaviCekanje(0);
      avatarAnim.SetInteger("BrojAnimacije", 71);
      Debug.Log("Drzi Pritisnuto na Prazno");
    }
    Debug.Log("ProveriSwipePrazno");
  }

  /// <summary>
  /// Only horizontal swipes change room; a vertical one passes IspitivanjeSvajpa and does nothing.
  /// Start x minus end x above width/5 (a swipe to the left) goes to the living room, and the
  /// opposite goes to the bathroom. Both wake the pet first.
  /// </summary>
  private void ZavrshiSwipePrazno()
  {
   PoceoSwipePrazno = false;
    PozicijaMisKrajnja = Input.mousePosition;
    if (IspitivanjeSvajpa())
    {
      if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
      {
        Debug.Log("Swipe Prazno LEVO");
        zvuci.PustiLoop(86);
        ProbudiPandu();
        kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
      } else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
      {
        Debug.Log("Swipe Prazno DESNO");
        zvuci.PustiLoop(86);
        ProbudiPandu();
        kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
      }
    }
  }

  /// <summary>
  /// After 0.2 s a horizontal swipe and a tap already released get the same reaction. A sleeping
  /// pet is interrupted for 3 s and then returned to the sleep loop; an awake pet gets KlikNaGlavu.
  /// A vertical swipe or a finger still held does nothing here.
  /// </summary>
  private IEnumerator ProveriSwipeGlave()
  {
    yield return new WaitForSeconds(0.2f);
    PozicijaMisKrajnja = Input.mousePosition;
    if (IspitivanjeSvajpa())
    {
      if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
      {
        Debug.Log("Swipe SAMAR LEVO");
        if (spavaAvatar)
        {
          animacije.PrekidSpavanja();
          yield return new WaitForSeconds(3);
          animacije.SpavaLoop();
        }
        else
        {          
          animacije.KlikNaGlavu();          
        }         
      } else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
      {
        Debug.Log("Swipe SAMAR DESNO");
        if (spavaAvatar)
        {
          animacije.PrekidSpavanja();
          yield return new WaitForSeconds(3);
          animacije.SpavaLoop();
        }
        else
        {          
          animacije.KlikNaGlavu();
        }        
      }
    } else if (!drziPristisnuto) {
      if (spavaAvatar) {
        animacije.PrekidSpavanja();
        yield return new WaitForSeconds(3);
        animacije.SpavaLoop();
      } else {        
        animacije.KlikNaGlavu();
      }
    }
  }

  /// <summary>
  /// Blocked while the animation controller forbids clicks or the pet is sick. The arms react only
  /// while the pet is awake; the propeller cap reacts in either state.
  /// </summary>
  private void KlikNa3DObjekat(string imeObjekta)
  {
    PRISATORGameJUCall.GetInstance().logi("SpavacaSoba KlikNa3DObjekat imeObjekta:" + imeObjekta);
    if (!KontrolaAnimacija.zabranaKlika && !KontrolaEnergija.bolestanJe)
    {
      
      if (imeObjekta == "RukaLevaKol" && !spavaAvatar)
      {        
        animacije.KlikNaLevuRuku();
      }else if (imeObjekta == "RukaDesnaKol" && !spavaAvatar)
      {        
        animacije.KlikNaDesnuRuku();
      }else if (imeObjekta == "Kapa_5_Propeler")
      {
        animacije.PropelerKapaAnimacija();
      }
    }
  }

  /// <summary>
  /// Dispatches on the hit object's name. Buttons that leave for another room or for dress-up first
  /// call ProbudiPandu, so the saved sleep flag is cleared. Overlays such as level info, settings
  /// and shops leave it set.
  /// </summary>
  private void KlikNa2DObjekat(string imeObjekta)
  {
    PRISATORGameJUCall.GetInstance().logi("SpavacaSoba KlikNa2DObjekat 11 imeObjekta:" + imeObjekta);
    if (imeObjekta == "KuhinjaSobaDugme")
    {
      zvuci.PustiZvuk(0);      
      ProbudiPandu();
      kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();

    } else if (imeObjekta == "KupatiloSobaDugme")
    {
      zvuci.PustiZvuk(0);
      ProbudiPandu();
      kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
    } else if (imeObjekta == "DnevnaSobaDugme")
    {
      zvuci.PustiZvuk(0);
      ProbudiPandu();
      kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
    }else if (imeObjekta == "LevelDugme"){
      zvuci.PustiZvuk(0);
      kontrolaProtokaKrozEkrane.UpaliLevelInfo();      
    }
    else if (imeObjekta == "ScreenshotDugme")
    {

      zvuci.PustiZvuk(58);
      TakeScreenshot();
    }else if (imeObjekta == "SlikajSeDugme")
    {
      zvuci.PustiZvuk(0);
      kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
    }else if (imeObjekta == "CoinsHolderDugme")
    {
      zvuci.PustiZvuk(0);
      kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
    }else if (imeObjekta == "SettingsDugme")
    {
      zvuci.PustiZvuk(0);
      kontrolaProtokaKrozEkrane.UpaliSettings();
    }else if (imeObjekta == "MiniGamesDugme")
    {
      zvuci.PustiZvuk(0);
      kontrolaProtokaKrozEkrane.UpaliMiniGames();
    }else if (imeObjekta == "DressUpDugme")
    {
      zvuci.PustiZvuk(0);
      ProbudiPandu();
      DressUpIzSpavace = true;
      kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
    }else if (imeObjekta == "DecorDugme")
    {      
      zvuci.PustiZvuk(0);
      kontrolaProtokaKrozEkrane.UpaliDecorSobuSpavacu();      
    }else if (imeObjekta == "WatchVideosDugme")
    {      
      zvuci.PustiZvuk(0);
      animacije.PustiIdle("everyPlayRecord");
      animacije.UgasiSlushanje();
    }else if (imeObjekta == "RecordVideosDugme")
    {
      zvuci.PustiZvuk(0);
      everyPlay.SnimanjeDugme();
    }else if (imeObjekta == "BuyShopDugme")
    {      
      zvuci.PustiZvuk(0);
      kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
    }else if (imeObjekta == "FreeShopDugme")
    {      
      zvuci.PustiZvuk(0);
      kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
    }else if (imeObjekta == "LampaCol")
    {      
      // The lamp sound plays even when zabranaKlika blocks the toggle.
      zvuci.PustiZvuk(62);
      if(!KontrolaAnimacija.zabranaKlika){        
        Debug.Log("Kliknuo na lampu");
        KlikNaLampu();
      }
    }else if (imeObjekta == "PotionsDugme")
    {            
      // With at least one potion, it is spent, saved, converted into sleep energy, and the lamp
      // hints are hidden. With none, the fridge opens instead. Either way the label is reloaded
      // afterwards, so 2 becomes a saved and shown 1.
      if (kolicinaNamirnicaPotions[2] > 0)
      {
        if (GameObject.Find("Komunikacija") != null)
        {
          kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        if (kom != null)
        {
          kom.LogujFlurryDogadjaj("PopioPotionEnergyIzSpavaceSobe");
        }
        zvuci.PustiZvuk(59);
        Debug.Log("popij");
        kolicinaNamirnicaPotions[2]--;
        PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
        energije.PopioPotionEnergijaSpavanje();
        for (int t = 0; t < lampeAnim.Length; t++)
        {
          lampeAnim[t].SetActive(false);
        }
      }else{
        zvuci.PustiZvuk(0);        
        FriziderIzSpavaceSobe = true;
        kontrolaProtokaKrozEkrane.UpaliFrizider();
      }
      PodesiBrojPotiona();
    }else if (imeObjekta == "NoAdsDugme")
    {
      if(kom != null){
        kom.KupiInApp("RemoveAds");
      }      
    }else if (imeObjekta == "AdChoiceDugme")
    {
    }else if (imeObjekta == "NativeAdlDugme")
    {
      // OtvorenNativeAd runs after a 1 s delay, through Invoke by name.
      Invoke("OtvorenNativeAd", 1f);
    }else if (imeObjekta == "CloseNativeAd")
    {            
      // The promo buttons only close the bubbles.
      UgasiBublove();
    }else if (imeObjekta == "OscarDugme")
    {           
      UgasiBublove();
    }else if (imeObjekta == "MashaDugme")
    {      
      UgasiBublove();
    }else if (imeObjekta == "EmmaDugme")
    {      
      UgasiBublove();
    }else if (imeObjekta == "LadyDogDugme")
    {      
      UgasiBublove();
    }
  }

  private void OtvorenNativeAd(){
    UgasiBublove();
    AdMobNativeAd._instanca.UcitajPonovoNativeAd();
  }

  private void TakeScreenshot()
  {
    slikaj.Slikaj();
  }

  /// <summary>
  /// Only clears the bubbles and the sleep flags; it changes no light or animation. It is called
  /// just before the pet leaves this room.
  /// </summary>
  private void ProbudiPandu(){
    UgasiBublove();
    spavaAvatar = false;
    PlayerPrefs.SetString("OstavljenDaSpava", "ne");
  }

  /// <summary>
  /// Public wake-up for a rested pet. An energy below 10 plays NijeSeNaspavao, so 9 gives the tired
  /// wake and 10 the rested one. UgasenoSvetlo is left true, so the next lamp click turns the light
  /// on.
  /// </summary>
  public void ProbudiAvataraKadaSeNaspava(){
    UgasiBublove();
    StopCoroutine("Zaspi");
    OnemoguciKlik = false;
    spavaAvatar = false;
    UgasenoSvetlo = true;
    PlayerPrefs.SetString("OstavljenDaSpava", "ne");
    if(energije.VratiEnergijuSpavaca() < 10){
      animacije.NijeSeNaspavao();      
    }else{
      animacije.NaspavaoSe();
    }    
  }

  /// <summary>
  /// If the light is on, an energy below 100 without pishkiMuSe starts Zaspi and requests an
  /// interstitial. Otherwise the room is only dimmed, and bubble 1 is shown if pishkiMuSe is set
  /// and no bubble is active. If the light is off, light and shadows are restored, and a sleeping
  /// pet is woken with the same threshold of 10.
  /// </summary>
  private void KlikNaLampu()
  {
    if (!UgasenoSvetlo)
    {
      if (energije.VratiEnergijuSpavaca() < 100 && !KontrolaEnergija.pishkiMuSe)
      {
        StartCoroutine("Zaspi");
        PozoviReklame();
      }else{
        RenderSettings.ambientLight = Color.gray;
        UgasenoSvetlo = true;
        if(KontrolaEnergija.pishkiMuSe && !KontrolaProtokaKrozEkrane.aktivanBubble){
          kontrolaProtokaKrozEkrane.UpaliBubble(1);
        }
      }      
    }else{
      RenderSettings.ambientLight = Color.white;
      UgasenoSvetlo = false;
      zvezdiceSpavanje.SetActive(false);
      for (int i = 0; i < UgasitiSenkeKadaSpava.Length; i++){        
        UgasitiSenkeKadaSpava[i].SetActive(true);
      }
      if (spavaAvatar)
      {
        StopCoroutine("Zaspi");
        OnemoguciKlik = false;
        spavaAvatar = false;
        if(energije.VratiEnergijuSpavaca() < 10){
          animacije.NijeSeNaspavao();      
        }else{
          animacije.NaspavaoSe();
        }
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
      }
    }
    // The key exists only after the first tired visit. From then on, any lamp click hides the hint
    // animations.
    if (PlayerPrefs.HasKey("prviputspavaca")){
      for (int t = 0; t < lampeAnim.Length; t++)
      {
        lampeAnim[t].SetActive(false);
      }
    }    
  }

  /// <summary>
  /// Dims the room, sets the sleep flags and stores "da" right away, so a restart resumes sleep
  /// through ProveriSpavanje. Clicks stay blocked for the 3.1 s wind-up, and then sound loop 35,
  /// the sleep loop and a bubble start.
  /// </summary>
  private IEnumerator Zaspi()
  {
    RenderSettings.ambientLight = Color.gray;
    zvezdiceSpavanje.SetActive(true);
    for (int i = 0; i < UgasitiSenkeKadaSpava.Length; i++){        
        UgasitiSenkeKadaSpava[i].SetActive(false);
    }
    UgasenoSvetlo = true;
    spavaAvatar = true;
    OnemoguciKlik = true;
    PlayerPrefs.SetString("OstavljenDaSpava", "da");
    animacije.PripremaSpavanja();
    yield return new WaitForSeconds(3.1f);
    zvuci.PustiLoop(35);
    animacije.SpavaLoop();
    OnemoguciKlik = false;
    UpaliBubble();    
  }

  /// <summary>
  /// After 2 s, which any press cancels through Update, clicks are blocked and the pet turns off
  /// the lamp itself. Another 2 s later Zaspi starts, so sleep begins 4 s after the countdown
  /// starts.
  /// </summary>
  private IEnumerator ZaspiSam()
  { 
    yield return new WaitForSeconds(2);
    OnemoguciKlik = true;
    animacije.SamGasiSvetlo();
    yield return new WaitForSeconds(2);
    StartCoroutine("Zaspi");
  }
  
  private void UgasiBublove(){  
    for (int i = 0; i < bubles.Length; i++)
    {
      if (bubles[i] != null){
        bubles[i].SetActive(false);
      }    
    }
  }

  /// <summary>
  /// A native ad counts as ready only when the flag is set and its title, call-to-action and body
  /// are all non-empty.
  /// </summary>
  private bool ProveriDaLiImaNativeInterstitial()
  {
    if (Komunikacija.imaNativeAdDreaming && !string.IsNullOrEmpty(Komunikacija.adtitleFaceDreaming) &&
      !string.IsNullOrEmpty(Komunikacija.adCalltoActionFaceDreaming) && !string.IsNullOrEmpty(Komunikacija.adBodyDreaming))
    {
      return true;
    }
    return false;
  }

  /// <summary>
  /// Shows at most one bubble. The native-ad bubble wins when an ad is ready, nothing has been
  /// bought and Chartboost is not showing. Otherwise the first promo whose "ima" flag is false is
  /// shown, in a fixed order. If all flags are set, no bubble appears.
  /// </summary>
  private void UpaliBubble(){
    UgasiBublove();
    if (ProveriDaLiImaNativeInterstitial() && !PlayerPrefs.HasKey("KupljenInApp") && !Komunikacija.Chartboost)
    {
      bubles[0].SetActive(true);
    }else if(!Komunikacija.imaOscar){
      bubles[1].SetActive(true);
    }else if (!Komunikacija.imaMasha){
      bubles[2].SetActive(true);
    }else if (!Komunikacija.imaEmma){
      bubles[3].SetActive(true);
    }else if (!Komunikacija.imaLadyDog){
      bubles[4].SetActive(true);
    }
  }

  /// <summary>
  /// Passes "Spavanje" as the SendMessage argument. Nothing is sent when the object is missing.
  /// </summary>
  private void PozoviReklame(){    
    if (GameObject.Find("Komunikacija") != null)
    {
      GameObject.Find("Komunikacija").SendMessage("InterstitialReklame", "Spavanje");
    }
  }

  private void OnApplicationPause(bool arg)
  {
    if (pauza){
      if (arg)
      {
      }else{
      }
    }
  }

  /// <summary>
  /// The badge count goes into the TextMesh of child index 1, so the badge needs at least two
  /// children.
  /// </summary>
  private void PodesiNotifikacijeNovihStvariDressUp()
  {
    if (pozPandePoSobama.VratiNoveStvariDressUp() > 0){
      notifDresUp.SetActive(true);
      notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDressUp().ToString();
    }else{
      notifDresUp.SetActive(false);
    }
  }

  private void PodesiNotifikacijeNovihStvariDecorSpavaca(){
    if (pozPandePoSobama.VratiNoveStvariDecorSpavaca() > 0)
    {
      notifDecor.SetActive(true);
      notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDecorSpavaca().ToString();
    }else{
      notifDecor.SetActive(false);
    }
  }

  /// <summary>
  /// True when either axis moved past a fifth of the screen width. The vertical test also uses the
  /// width, so on a 1080-pixel screen a 300-pixel upward drag counts.
  /// </summary>
  private bool IspitivanjeSvajpa(){
    if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
    {
      return true;
    } else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
    {      
      return true;
    } else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5)
    {      
      return true;
    } else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5)
    {
      return true;
    }
    return false;
  }

  /// <summary>
  /// An on value of 0 remembers the name and sets "dugmePritisnuto". Any other value clears it on
  /// the remembered object, which is looked up again by name.
  /// </summary>
  private void AnimacijaDugmeta(string arg, int on)
  {    
    if(on == 0){
      pom = arg;
      if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
        GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
      }
    }else{
      if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
        GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
      }
    }    
  }

  /// <summary>
  /// Casts up to 30 units from the HUD camera and returns the hit object's name, or an empty string
  /// on a miss. RaycastFunct3DCamera does the same from the main camera.
  /// </summary>
  private string RaycastFunct2DCamera(Vector3 tach)
  {    
    RaycastHit hit;
    Ray raySpavaca = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
    if (Physics.Raycast(raySpavaca, out hit, 30))
    {
      return hit.transform.name;
    }

    return string.Empty;
  }

  private string RaycastFunct3DCamera(Vector3 tach)
  {
    RaycastHit hit;
    Ray raySpavaca = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
    if (Physics.Raycast(raySpavaca, out hit, 30))
    {
      return hit.transform.name;
    }
    return string.Empty;
  }
}
