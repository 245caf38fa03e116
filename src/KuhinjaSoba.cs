/*
 * Runs the kitchen room: it reads taps and drags through a HUD camera and a 3D camera, routes HUD
 * button clicks to screen changes, and lets the player drag food onto the panda's mouth. Update
 * raycasts on press and on release and decides between a button click, a food drag, a head tap, a
 * swipe or a 3D click. It keeps its gesture state in fields between the two events. Eating changes
 * several energies and can trigger sounds, potions, size changes and achievement messages.
 * OnEnable refreshes the model size, animation, notifications and buttons each time the room
 * opens, and OnDisable saves prefs and returns any food still being dragged.
 */
using UnityEngine;
using System.Collections;

public class KuhinjaSoba : MonoBehaviour
{
	public KontrolaAnimacija animacije;
	public Transform Panda3DModel;
	public Transform Velicina3DModela;
	public Camera HudCamera;
	public Camera MainCamera;
	public GameObject efekatHrana;
	
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaHraneNova kontrolaHrane;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;
	public DugmiciSredina pozDugmica;
	public Animator[] tanjiriAnim;
	
	public GameObject AktivnoDugmeZaSobu;
	
	private float granica=1.0f;
	/// <summary>
	/// Object names hit by the HUD and main cameras when the button went down; the release logic
	/// compares them with the names hit on release, so a click only counts when both match.
	/// </summary>
	string rez2dKamera;
	string rez3dKamera;
	bool PoceoSwipe;
	bool PoceoSwipePrazno;
	bool PoceoGlava;
	
	/// <summary>
	/// Press and release screen positions; swipe tests compare their difference with a fifth of the
	/// screen width.
	/// </summary>
	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;
	/// <summary>
	/// Screen width read once in Start; for example, 1080 pixels gives a swipe threshold of 216.
	/// </summary>
	float Sirina;
	/// <summary>
	/// True while a food item is being dragged; the item, its start position and its latest
	/// distance to the mouth are kept in the next two fields and in hranaJedna.
	/// </summary>
	bool poceoHrana;
	Vector3 pocetnaPozHrana;
	float razdaljinaOdUsta;
	
	/// <summary>
	/// Set just before opening dress-up from the kitchen, and cleared again whenever this room is
	/// enabled.
	/// </summary>
	public static bool DressUpIzKuhinje=false;
	
	Transform hranaJedna;
	public Transform pozicijaUsta;
	public Animator avatarAnim;
	
	/// <summary>
	/// Makes sure the refusal animation plays at most once per drag; ZavrshioJeHranu clears it.
	/// </summary>
	bool neceDaJede;
	bool prekoGranice;
	float brzinaKretanja;
	
	public GameObject friziderDugme;
	
	public GameObject notifDresUp;
	public GameObject notifDecor;
	
	private Komunikacija kom;
	
	public PozicijePandePoSobama velicinaPande;
	
	
	/// <summary>
	/// Name of the button pressed last, kept so the release can clear the same button's pressed
	/// animation.
	/// </summary>
	string pom=string.Empty;
	
	/// <summary>
	/// Sizes 1 to 3 use SkaleVel4 and sizes 4 to 6 use SkaleVel6, with 1 as the default when the
	/// pref is missing. Any other stored value leaves the scale unchanged but still resets the
	/// position and rotation.
	/// </summary>
	void PodesiVelicinuPande()
	{
		int velicina=PlayerPrefs.GetInt("VelicinaPande",1);
		if(velicina==1){
			Panda3DModel.position=Vector3.zero;
			Velicina3DModela.localScale=PozicijePandePoSobama.SkaleVel4;
			
		} else if(velicina==2){
			Panda3DModel.position=Vector3.zero;
			Velicina3DModela.localScale=PozicijePandePoSobama.SkaleVel4;
			
		} else if(velicina==3){
			Panda3DModel.position=Vector3.zero;
			Velicina3DModela.localScale=PozicijePandePoSobama.SkaleVel4;
			
		}else if(velicina==4){
			Panda3DModel.position=Vector3.zero;
			Velicina3DModela.localScale=PozicijePandePoSobama.SkaleVel6;
			
		}else if(velicina==5){
			Panda3DModel.position=Vector3.zero;
			Velicina3DModela.localScale=PozicijePandePoSobama.SkaleVel6;
			
		}else if(velicina==6){
			Panda3DModel.position=Vector3.zero;
			Velicina3DModela.localScale=PozicijePandePoSobama.SkaleVel6;
			
		}
		Velicina3DModela.eulerAngles=Vector3.zero;
	}
	void OnEnable()
	{
		DressUpIzKuhinje=false;
		RenderSettings.ambientLight=Color.white;
		PodesiVelicinuPande();
		AktivnoDugmeZaSobu.SetActive(true);
		// After a level-up, the level-up animation replaces the normal entry animation and the
		// flag is consumed so it plays once.
		if(!LevelUpEkran.posleLevelUp){
			
			PustiAnimacijuAkojeEnergijaSobePuna ();
			
		} else {
			LevelUpEkran.posleLevelUp=false;
			animacije.LevelUpAnim();
		}
		
		
		PodesiNotifikacijeNovihStvariDressUp();
		PodesiNotifikacijeNovihStvariDecorKuhinja();
		// On the first visit the key is missing, so a marker is stored and the fridge button
		// starts blinking until PotionsDugme is clicked.
		if(!PlayerPrefs.HasKey("prviputkuhinja"))
		{
			PlayerPrefs.SetString("prviputkuhinja","sss");
			friziderDugme.GetComponent<Animator>().SetBool("treperiDugme",true);
		}
		
		StartCoroutine("PodesiDugmice");
		
		// kom stays at its previous value when no Komunikacija object exists, so every later use
		// checks it for null.
		if(GameObject.Find("Komunikacija")!=null){
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		if(kom!=null){
			kom.LogujFlurryDogadjaj("UsaoUTeretanu");
		}
	}
	
	/// <summary>
	/// Waits 0.05 seconds before positioning the buttons.
	/// </summary>
	IEnumerator PodesiDugmice()
		{
			yield return new WaitForSeconds(0.05f);
			pozDugmica.PodesiDugmice();
		}
	
	void OnDisable()
	{
		PlayerPrefs.Save();
		// If the room closes in the middle of a drag, the food goes back to its starting spot so
		// it is not left under the finger.
		if(poceoHrana){
			poceoHrana=false;
			hranaJedna.position=pocetnaPozHrana;
		}
		StopCoroutine("ZvukNaHranu");
		StopCoroutine("IspitajDaLiJeKlik");
		if(AktivnoDugmeZaSobu!=null && AktivnoDugmeZaSobu.activeInHierarchy){
			AktivnoDugmeZaSobu.SetActive(false);
		}
	}
	
	void Start ()
	{
		Sirina=Screen.width;
	}
	
	void PustiAnimacijuAkojeEnergijaSobePuna ()
	{
		// RadujeSe is a one-shot flag that is consumed here. Without it, a kitchen energy of
		// exactly 100 picks the "promenaSobe" idle and any other value picks the kitchen idle.
		if(KontrolaAnimacija.RadujeSe){
				KontrolaAnimacija.RadujeSe=false;
				animacije.RadujeSeAnim( );
			} else if(energije.VratiEnergijuKuhinja()==100)
			{
				animacije.PustiIdle("promenaSobe");
			} else {
				animacije.PustiIdle("KuhinjaSoba - Idle");
			}
	}
	
	void Update()
	{
		// Back key: first dismisses the Chartboost overlay if it is up; otherwise, when no dialog
		// is open, the energies are stored for leaving the game.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else if(!KontrolaDijaloga.aktivanDijalog){
				Debug.Log("ugasi igricu iz Kuhinje");
				energije.ZapamtiNaIzlazuIzIgre();
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			animacije.UgasiSlushanje();
			PozicijaMisPocetna=Input.mousePosition;
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			
			// Gestures on the panda start only when no HUD object was hit and the panda is not
			// sick. A HUD hit whose name contains "Hrana" starts a food drag instead.
			if(rez2dKamera==string.Empty && !KontrolaEnergija.bolestanJe){
				if(rez3dKamera=="GlavaKol"){
					PoceoGlava=true;
				} else if(rez3dKamera=="GlavaKol"){
					PoceoSwipe=true;
				} else if(rez3dKamera==string.Empty){
					PoceoSwipePrazno=true;
				}
				
			} else if(rez2dKamera.Contains("Hrana")){
				hranaJedna=GameObject.Find(rez2dKamera).transform;
				pocetnaPozHrana=hranaJedna.position;
				poceoHrana=true;
				
				PoceoJeHranu();
			}
		}
		
		
		if(poceoHrana){
			
			// The food follows the finger at depth 10 in front of the HUD camera.
			hranaJedna.position=HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
			
			Vector2 pozUsta=new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector3 pomHranaPoz=HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 pozHrana=new Vector2(pomHranaPoz.x,pomHranaPoz.y);
			float xRazlika=pozHrana.x-pozUsta.x;
			float yRazlika=pozHrana.y-pozUsta.y;
			
			razdaljinaOdUsta=Vector2.Distance(pozUsta,pozHrana);
			
			// Head tilt follows the food's offset from the mouth divided by 1.5. For example, food
			// 0.75 units right and 0.3 units above gives -0.5 horizontally and 0.2 vertically.
			avatarAnim.SetFloat("PozicijaGlaveVodoravno",xRazlika/-1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno",yRazlika/1.5f);
			
			// Refusal checks run every frame of the drag, but neceDaJede lets only the first match
			// play the animation. Potions are never refused here.
			if(energije.VratiEnergijuKuhinja()>=100 && !neceDaJede && !hranaJedna.name.Contains("HranaPotions")){
				
				neceDaJede=true;
				animacije.NeceViseDajede();
				
			} else if(energije.VratiEnergijuKupatilo()<=5 && !neceDaJede && !hranaJedna.name.Contains("HranaPotions")){
				
				kontrolaProtokaKrozEkrane.UpaliBubble(2);
				neceDaJede=true;
				animacije.NeceViseDajede();
				
			} else if(KontrolaEnergija.bolestanJe && !neceDaJede && !hranaJedna.name.Contains("HranaPotions")){
				
				neceDaJede=true;
				animacije.NeceViseDajede();
				
			}
			
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			PozicijaMisKrajnja=Input.mousePosition;
			
			string rez2dKameraIzlaz=RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKameraIzlaz=RaycastFunct3DCamera(Input.mousePosition);
			
			// On release a food drag takes priority. Next come the panda gestures, and a HUD click
			// counts only when the same object is under the finger at press and release.
			// rez2dKamera here is still the value from the press.
			if(poceoHrana){
				ZavrshioJeHranu();
				poceoHrana=false;
			} else if(rez2dKamera==string.Empty && !KontrolaEnergija.bolestanJe){
				if(PoceoSwipe){
					ZavrshiSwipe();
				} else if(PoceoSwipePrazno){
					ZavrshiSwipePrazno();
				} else if(PoceoGlava){
					Glava();
				} else if(rez3dKamera==rez3dKameraIzlaz){
					KlikNa3DObjekat(rez3dKameraIzlaz);
				}
			} else if(rez2dKamera==rez2dKameraIzlaz){
				KlikNa2DObjekat(rez2dKameraIzlaz);
			}
			
			// Clears the pressed look of the button stored at press time, whatever is under the
			// finger now.
			AnimacijaDugmeta(rez2dKamera,1);
			
			
			
		}
	}
	
	/// <summary>
	/// Releasing on empty space after a horizontal swipe longer than a fifth of the width changes
	/// rooms. Leftward goes to the bathroom and rightward to the living room.
	/// </summary>
	void ZavrshiSwipePrazno()
	{
		PoceoSwipePrazno=false;
			PozicijaMisKrajnja=Input.mousePosition;
			
			if(IspitivanjeSvajpa()){
				
				
				if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x>Sirina/5)
				{
					Debug.Log("Swipe Prazno LEVO");
					zvuci.PustiLoop(86);
					kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
					
				} else if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x<-Sirina/5)
				{
					Debug.Log("Swipe Prazno DESNO");
					zvuci.PustiLoop(86);
					kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
				}
			}
	}
	
	/// <summary>
	/// Stops the waiting animation and sets animation number 37 while the food is held; the held
	/// item and its origin are read again from the pressed name.
	/// </summary>
	void PoceoJeHranu()
	{
		animacije.ZaustaviCekanje(0);
		avatarAnim.SetInteger("BrojAnimacije",37);
		
		Debug.Log("PoceoJeHranu "+GameObject.Find(rez2dKamera).gameObject.name);
		hranaJedna=GameObject.Find(rez2dKamera).transform;
		pocetnaPozHrana=hranaJedna.position;
	}
	
	void ZavrshioJeHranu()
	{
		Debug.Log("razdaljina je: "+razdaljinaOdUsta);
		// The food counts as delivered only within 0.85 world units of the mouth. Otherwise it
		// snaps back and the idle animation resumes.
		if(razdaljinaOdUsta<0.85f){
			
				// Potions are always consumed. They are returned to their start position before
				// being hidden, and the food control is told which one was used.
				if(hranaJedna.name.Contains("HranaPotions")){
				
					PojeoHranuSaImenom(hranaJedna.name);	
					hranaJedna.position=pocetnaPozHrana;
					animacije.JedeKrace();
					Debug.Log("PojeoJeHranu generishi drugu ako ima");
					hranaJedna.gameObject.SetActive(false);		
					kontrolaHrane.PojeoHranu(hranaJedna.name);
									
				} else if(energije.VratiEnergijuKuhinja()<100 && energije.VratiEnergijuKupatilo()>5 && !KontrolaEnergija.bolestanJe ) {


					// Ordinary food is eaten only if kitchen energy is below 100, bathroom energy
					// is above 5 and the panda is not sick. It also costs 2 bathroom, 3
					// teeth-cleanliness and 1 cleanliness energy, and shows the eating effect at
					// the food's origin.
					PojeoHranuSaImenom(hranaJedna.name);	
					hranaJedna.position=pocetnaPozHrana;
					animacije.JedeKrace();
					
					Debug.Log("PojeoJeHranu generishi drugu ako ima "+pocetnaPozHrana);
					efekatHrana.SetActive(true);
					efekatHrana.transform.position=pocetnaPozHrana;
					zvuci.PustiZvuk(8);
					hranaJedna.gameObject.SetActive(false);		
					kontrolaHrane.PojeoHranu(hranaJedna.name);
					energije.SmanjiEnergijuKupatilo(2);
					energije.SmanjiEnergijuCistoceZuba(3);
					energije.SmanjiEnergijuCistoce(1);
					
				} else if(energije.VratiEnergijuKupatilo()<=5 && !KontrolaEnergija.bolestanJe ){
					
					Debug.Log("NECE DA JEDE PISKI MU SE");
					kontrolaProtokaKrozEkrane.UgasiSveBubblove();
					animacije.PustiIdle("hrana");
					hranaJedna.position=pocetnaPozHrana;
					
				} else {
					Debug.Log("nije gladan");
					hranaJedna.position=pocetnaPozHrana;
				}
			
		}else{
			animacije.PustiIdle("hrana");
			hranaJedna.position=pocetnaPozHrana;
			Debug.Log("NijePojeoHranu");
				
		}
		neceDaJede=false;
	}
	
	/// <summary>
	/// The category match uses Contains, so any food whose name includes a category gets sound 9
	/// and 10 kitchen energy. Potions are told apart by exact name, so only "HranaPotions0" to
	/// "HranaPotions3" take effect.
	/// </summary>
	void PojeoHranuSaImenom(string ime){
		
		
		
		
		
		if(ime.Contains("HranaDrinks") || ime.Contains("HranaFast") || ime.Contains("HranaFruits") || ime.Contains("HranaMeals") || ime.Contains("HranaSweet") || ime.Contains("HranaVeggies")){
			
			zvuci.PustiZvuk(9);

		} else if(ime.Contains("HranaPotions0")){
			zvuci.PustiZvuk(59);
		} else if(ime.Contains("HranaPotions1")){
			zvuci.PustiZvuk(59);
		} else if(ime.Contains("HranaPotions2")){
			zvuci.PustiZvuk(59);
		} else if(ime.Contains("HranaPotions3")){
			zvuci.PustiZvuk(59);
		}
		
		Debug.Log ("PojeoHranuSaImenom "+ime);
		if(ime.Contains("HranaDrinks") || ime.Contains("HranaFast") || ime.Contains("HranaFruits") || ime.Contains("HranaMeals") || ime.Contains("HranaSweet") || ime.Contains("HranaVeggies")){
			
			energije.DodajEnergijuKuhinja(10);
			
		} else if(ime=="HranaPotions2"){
			
			energije.PopioPotionEnergijaSpavanje();
			if(kom!=null){
				kom.LogujFlurryDogadjaj("PopioEnergyPotionKuhinja");
			}
			
		} else if(ime=="HranaPotions1"){
			
			energije.PopioPotionHungry();
			if(kom!=null){
				kom.LogujFlurryDogadjaj("PopioHungryPotionKuhinja");
			}
		} else if(ime=="HranaPotions0"){
			
			energije.PopioPotionHealth();
			if(kom!=null){
				kom.LogujFlurryDogadjaj("PopioHealthPotionKuhinja");
			}
		} else if(ime=="HranaPotions3"){
			
			energije.PopioPotionSize();
			SmanjiPanduPotion();
			if(kom!=null){
				kom.LogujFlurryDogadjaj("PopioSizePotionKuhinja");
			}
		}
		
		
		// Achievement messages are sent only when Komunikacija.ImaNet is set and an object named
		// "brojacAchivement" exists. Only the listed exact food names send one.
		if(Komunikacija.ImaNet){
			if(ime=="HranaFast3"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null)GameObject.Find("brojacAchivement").SendMessage("HotDog");
			
			}else if(ime=="HranaFast2"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null)GameObject.Find("brojacAchivement").SendMessage("FrenchFries");
			
			} else if(ime=="HranaFruits1"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null)GameObject.Find("brojacAchivement").SendMessage("Bananas");
			
			} else if(ime=="HranaSweet0"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null)GameObject.Find("brojacAchivement").SendMessage("IceCream");
			
			} else if(ime=="HranaMeals1"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null)GameObject.Find("brojacAchivement").SendMessage("Chicken");
			
			} else if(ime=="HranaMeals4"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null)GameObject.Find("brojacAchivement").SendMessage("Fishes");
			
			} else if(ime=="HranaVeggies1"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null)GameObject.Find("brojacAchivement").SendMessage("Tomatos");
			
			} else if(ime=="HranaDrinks1"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null)GameObject.Find("brojacAchivement").SendMessage("Juice");
			
			} else if(ime=="HranaDrinks6"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null)GameObject.Find("brojacAchivement").SendMessage("ChocolateMilk");
			
			}
		}
	}
	
	/// <summary>
	/// Writes size 1 to prefs before both resizes, because PodesiVelicinuPande reads the size back
	/// from prefs.
	/// </summary>
	void SmanjiPanduPotion()
	{
		PlayerPrefs.SetInt("VelicinaPande",1);	
		velicinaPande.PodesiVelicinuPande();
		PodesiVelicinuPande();
	}
	
	void KlikNa3DObjekat(string imeObjekta)
	{
		Debug.Log("Kuhinja Soba klika na : "+imeObjekta);
		
		if(imeObjekta=="Kapa_5_Propeler"){
			animacije.PropelerKapaAnimacija();
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		// The click sound is chosen first: 62 for arrows, 58 for the screenshot button and 0 for
		// every other object, including names that match no button below.
		if(imeObjekta!="ScreenshotDugme" && !imeObjekta.Contains("Strelica")){
			zvuci.PustiZvuk(0);
		} else if(imeObjekta.Contains("Strelica")){
		
			zvuci.PustiZvuk(62);
		} else {
			zvuci.PustiZvuk(58);
		}
		
		if(imeObjekta=="DnevnaSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		} else if(imeObjekta=="KupatiloSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		} else if(imeObjekta=="SpavacaSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
		} else if(imeObjekta=="LevelDugme"){
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
		} else if(imeObjekta=="ScreenshotDugme"){
			TakeScreenshot();
		} else if(imeObjekta=="SlikajSeDugme"){
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
		} else if(imeObjekta=="CoinsHolderDugme"){
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		} else if(imeObjekta=="SettingsDugme"){
			kontrolaProtokaKrozEkrane.UpaliSettings();
		} else if(imeObjekta=="DressUpDugme"){
			// The flag must be set before switching rooms so the dress-up screen can tell it was
			// opened from the kitchen.
			DressUpIzKuhinje=true;
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
		} else if(imeObjekta=="DecorDugme"){

			kontrolaProtokaKrozEkrane.UpaliDecorSobuKuhinju();
		} else if(imeObjekta=="WatchVideosDugme"){
			
			animacije.UgasiSlushanje();
		} else if(imeObjekta=="BuyShopDugme"){
			Debug.Log ("klik na hud: BuyShopDugme ");
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame(); //dugme buy vodi na strnaciu za kupovinu pune igre
		} else if(imeObjekta=="FreeShopDugme"){
			Debug.Log ("klik na hud: FreeShopDugme ");
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		} else if(imeObjekta=="RecordVideosDugme"){
			
			animacije.UgasiSlushanje();
			animacije.PustiIdle("everyPlayRecord");
			everyPlay.SnimanjeDugme();
		} else if(imeObjekta=="PotionsDugme"){
			
			friziderDugme.GetComponent<Animator>().SetBool("treperiDugme",false);
			
			kontrolaProtokaKrozEkrane.UpaliFrizider();
		} else if(imeObjekta=="StrelicaLevoDugme"){
			
			PomeriLevo();
		} else if(imeObjekta=="StrelicaDesnoDugme"){
			
			PomeriDesno();
		} else if(imeObjekta=="NoAdsDugme"){
			
			if(kom!=null){
				kom.KupiInApp("RemoveAds");
			}
		}
	}
	
	/// <summary>
	/// Starts the left slide on every plate animator, then has the food control shift its items to
	/// match.
	/// </summary>
	void PomeriLevo()
	{
		for(int i=0;i<tanjiriAnim.Length;i++){
			tanjiriAnim[i].SetTrigger("idiLevo");
			
		}
		kontrolaHrane.StrelicaLevo();
	}
	/// <summary>
	/// Mirror of PomeriLevo with the "idiDesno" trigger.
	/// </summary>
	void PomeriDesno()
	{
		for(int i=0;i<tanjiriAnim.Length;i++){
			
			tanjiriAnim[i].SetTrigger("idiDesno");
		}
		kontrolaHrane.StrelicaDesno();
		
	}
	
	void TakeScreenshot()
	{
		slikaj.Slikaj();
	}
	
	/// <summary>
	/// A head press ends in a head tap for a plain tap or a horizontal swipe. A purely vertical
	/// swipe beyond the threshold does nothing.
	/// </summary>
	public void Glava()
	{
		if(!IspitivanjeSvajpa()){
			animacije.KlikNaGlavu();
		}else	if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x>Sirina/5)
		{
			animacije.KlikNaGlavu();
		} else if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x<-Sirina/5)
		{
			animacije.KlikNaGlavu();
		} 
		PoceoGlava=false;
		
	}
	
	/// <summary>
	/// A horizontal swipe that started on the head counts as a head tap. Other swipes, including
	/// vertical ones, only write a log line.
	/// </summary>
	public void ZavrshiSwipe()
	{
		PozicijaMisKrajnja=Input.mousePosition;
		PoceoSwipe=false;
		if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x>Sirina/5)
			{
				if(rez3dKamera=="GlavaKol"){
					animacije.KlikNaGlavu();
				} else {
					Debug.Log("Animacija:SwipeLevo");
				}
			} else if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x<-Sirina/5)
			{
				if(rez3dKamera=="GlavaKol"){
					animacije.KlikNaGlavu();
				} else {
					Debug.Log("Animacija:SwipeDesno");
				}
			} else if(PozicijaMisPocetna.y-PozicijaMisKrajnja.y>Sirina/5)
			{
				Debug.Log("SWIPE DOLE");			
			}else if(PozicijaMisPocetna.y-PozicijaMisKrajnja.y<-Sirina/5)
			{
				Debug.Log("SWIPE GORE");
			}
	}
	
	/// <summary>
	/// Shows the dress-up badge with its count from velicinaPande in the TextMesh of child 1, and
	/// hides it when the count is 0.
	/// </summary>
	void PodesiNotifikacijeNovihStvariDressUp()
	{
		if(velicinaPande.VratiNoveStvariDressUp()>0){
			notifDresUp.SetActive(true);
			notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text=velicinaPande.VratiNoveStvariDressUp().ToString();
		} else {
			notifDresUp.SetActive(false);
		}
	}
	/// <summary>
	/// Same badge logic for new kitchen decor items.
	/// </summary>
	void PodesiNotifikacijeNovihStvariDecorKuhinja()
	{
		if(velicinaPande.VratiNoveStvariDecorKuhinja()>0){
			notifDecor.SetActive(true);
			notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text=velicinaPande.VratiNoveStvariDecorKuhinja().ToString();
		} else {
			notifDecor.SetActive(false);
		}
	}
	
	/// <summary>
	/// on 0 stores the pressed name and sets dugmePritisnuto; any other value clears it on the
	/// object stored earlier. Objects without an Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0){
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		} else {
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
		
	}
	
	/// <summary>
	/// Casts a ray from the HUD camera up to 30 units and returns the name of the first hit, or an
	/// empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit HitZaKlik;
		Ray ClickScreenPoint = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
        if (Physics.Raycast(ClickScreenPoint, out HitZaKlik, 30.0f))
		{
			return HitZaKlik.transform.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Same cast from the main camera, used for the panda and scene objects.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit HitZaKlik;
		Ray ClickScreenPoint = MainCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
        if (Physics.Raycast(ClickScreenPoint, out HitZaKlik, 30.0f))
		{
			return HitZaKlik.transform.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// True when the finger moved more than a fifth of the screen width along either axis. The
	/// vertical test also uses the width; for example, with a width of 1080, an upward move of 250
	/// pixels passes.
	/// </summary>
	bool IspitivanjeSvajpa()
	{
		if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x>Sirina/5)
			{
				return true;
			} else if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x<-Sirina/5)
			{
				return true;			
			} else if(PozicijaMisPocetna.y-PozicijaMisKrajnja.y>Sirina/5)
			{
				return true;			
			}else if(PozicijaMisPocetna.y-PozicijaMisKrajnja.y<-Sirina/5)
			{
				return true;
			}
			return false;
	}
	
}
