/*
 * Runs the bathroom step of the tutorial. If PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba is
 * unset, enabling plays a timed peeing sequence and then brings out the sink and shelf for tooth
 * brushing. If it is set, enabling only shows the bedroom button. Pisanje sets the spustiZavesu
 * and podigniZavesu flags, and Update moves the curtain from them. Update also turns a press and a
 * release on the same object into a click, checking the HUD camera first.
 */
using UnityEngine;
using System.Collections;

public class KupatiloSobaTut : MonoBehaviour {

	public KontrolaAnimacijaTut animacije;
	public Transform Panda3DModel;
	public Transform Velicina3DModela;
	public Camera HudCamera, MainCamera;
	public KontrolaEnergijaTut energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public GameObject AktivnoDugmeZaSobu;
	public GameObject LavaboAnim, PolicaAnim;
	public Transform zavesa;

	private string rez2dKamera, rez3dKamera;
	private bool OnemoguciKlik, drziPristisnuto, pisaTrenutno, spustiZavesu, podigniZavesu;
	private Vector3 pocPozZavesa, krajnjaPozZavesa;
	private float Sirina;
	private string pom = string.Empty;

	/// <summary>
	/// Puts the panda in the size-1 bathroom position, rotation and scale from
	/// PozicijePandePoSobama; Pisanje calls this again to undo its temporary pose.
	/// </summary>
	private void PodesiVelicinuPande(){
		Panda3DModel.position = PozicijePandePoSobama.PozKupatiloVel1;
		Velicina3DModela.eulerAngles = PozicijePandePoSobama.RotKupatiloVel1;
		Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel1;
	}

	void OnEnable () {
		pisaTrenutno = false; spustiZavesu = false; podigniZavesu = false;
		RenderSettings.ambientLight = Color.white;
		PodesiVelicinuPande ();
		// pocPozZavesa is captured in Awake, before the first OnEnable, so this puts the curtain back
		// at its raised scene position.
		zavesa.position = pocPozZavesa;
		krajnjaPozZavesa = new Vector3 (0, -0.9f, 0);
		AktivnoDugmeZaSobu.SetActive (true);
		
		if ( !PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba ) {
			UpaliPisanje ();
		} else {
			kontrolaProtokaKrozEkrane.UpaliDugmeSpavaca();
		}
	}

	void OnDisable(){
		pisaTrenutno = false;
		// Both coroutines were started by name, so stopping them by name ends them if the room is
		// left partway through.
		StopCoroutine ("Kaki");
		StopCoroutine ("Pisanje");
		if(AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy){
			AktivnoDugmeZaSobu.SetActive (false);
		}
		if (LavaboAnim != null) {
			LavaboAnim.SetActive(false);
		}
		if (PolicaAnim != null) {
			PolicaAnim.SetActive(false);
		}
		zavesa.position = pocPozZavesa;
	}

	void Awake(){
		Sirina = Screen.width;
		// Captured before the curtain can move, so it serves as the raised position for Update and
		// for both resets.
		pocPozZavesa = zavesa.position;
	}


	void UpaliPrljaveZube(){
		LavaboAnim.SetActive (true);
		PolicaAnim.SetActive (true);
		kontrolaProtokaKrozEkrane.UpaliSveZaPranjeZuba ();
	}

	void UpaliPisanje(){
		StartCoroutine ("Pisanje");
	}

	/// <summary>
	/// After 0.05 s the panda moves to a fixed spot at SkaleVel4 and the curtain starts lowering.
	/// 5.04 s later the pose is restored and the curtain raised, and UpaliSveZaPrljaveZube waits
	/// 1.8 s more, so the sink appears about 6.89 s after the start.
	/// </summary>
	IEnumerator Pisanje(){

		Debug.Log("********** Poceo PISANJE ************* ");

		yield return new WaitForSeconds(0.05f);
		Panda3DModel.position = new Vector3 (0.504f, -0.24f, 1.2f);
		Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
		spustiZavesu = true;
		podigniZavesu = false;
		animacije.ZaustaviCekanja ();
		animacije.Pisanje ();
		pisaTrenutno = true;
		energije.Pishkio ();
		yield return new WaitForSeconds (5.04f);
		PodesiVelicinuPande ();
		spustiZavesu = false;
		podigniZavesu = true;
		pisaTrenutno = false;
		animacije.OlaksaoSe ();
		StartCoroutine ("UpaliSveZaPrljaveZube");
	}

	IEnumerator UpaliSveZaPrljaveZube(){
		animacije.ZaustaviCekanja ();
		yield return new WaitForSeconds (1.8f);
		UpaliPrljaveZube ();
	}

	void Update () {

		// MoveTowards never overshoots, so at 1 unit per second a 0.9-unit travel takes about 0.9
		// s; loop sound 15 is requested on every frame of movement.
		if (spustiZavesu && !podigniZavesu) {
				zavesa.position = Vector3.MoveTowards (zavesa.position, krajnjaPozZavesa, Time.deltaTime * 1f);
				zvuci.PustiLoop (15);
		} else if (!spustiZavesu && podigniZavesu) {
				zavesa.position = Vector3.MoveTowards (zavesa.position, pocPozZavesa, Time.deltaTime * 1f);
				zvuci.PustiLoop (15);
		}

		// Within 0.01 of an end, the matching flag is cleared, which stops the movement and the
		// sound above.
		if (Vector3.Distance (zavesa.position, krajnjaPozZavesa) < 0.01f) {
				spustiZavesu = false;
		} else if (Vector3.Distance (zavesa.position, pocPozZavesa) < 0.01f) {
				podigniZavesu = false;
		}

		// With Komunikacija.Chartboost set, Escape sends SkloniChartboost to the object named
		// Komunikacija; otherwise it skips the tutorial unless a dialog is open.
		if(Input.GetKeyUp (KeyCode.Escape)){
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else {
				if(!KontrolaDijaloga.aktivanDijalog){
					kontrolaProtokaKrozEkrane.PreskociTutorijal();
				}
			}
		}

		if(Input.GetMouseButtonDown(0) && !OnemoguciKlik){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition); rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			if(rez2dKamera == string.Empty){
				//nije kliknut 2d
			} else {
				AnimacijaDugmeta(rez2dKamera, 0); //trenutno je kliknut 2d
			}
		} else if(Input.GetMouseButtonUp(0) && !OnemoguciKlik){
			string rezMouseUp = RaycastFunct2DCamera(Input.mousePosition); string rezMouseUp3d = RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;
			// A 3D click needs no HUD hit at press and the same 3D name at release; a 2D click
			// needs the same HUD name and no peeing in progress, and the pressed look is cleared
			// either way.
			if(rez2dKamera == string.Empty){
				if(rez3dKamera == rezMouseUp3d){
					KlikNa3DObjekat(rezMouseUp3d);
				}
			} else {
				if(rez2dKamera == rezMouseUp && !pisaTrenutno){
					KlikNa2DObjekat(rezMouseUp); 
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}

	private void KlikNa3DObjekat(string imeObjekta){
		if(!KontrolaAnimacija.zabranaKlika && !KontrolaEnergija.bolestanJe){ //proveravamo da li je zabranjen neki tip objekta;
		}
	}

	/// <summary>
	/// Sound 62 plays for every 2D click, even on names matched by no branch.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta){ 
		zvuci.PustiZvuk (62);
		if(imeObjekta == "SpavacaSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
		} else if(imeObjekta == "SkipDugme"){
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		} else if(imeObjekta == "ZubiCol" && !pisaTrenutno && !PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba){ //ako klikne na lavabo postavi tutorijal pranja zuba da bude aktivan
			Debug.Log("Upali Pranje Zuba");
			kontrolaProtokaKrozEkrane.PranjeZubaSoba();
		}
	}
		
	/// <summary>
	/// pom keeps the name from the press, so the release resets that same button; GameObject.Find
	/// skips inactive objects.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on){
		if(on == 0){ //metoda dobija on == 0 kada se klikne na dugme
			pom = arg;
			if( GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null ){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		} else if( GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null ){ //a 1 kada se odkloni klik
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	/// <summary>
	/// Returns the name of the first collider hit within 30 units, or string.Empty, which Update
	/// treats as no hit.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach){ //metoda kojom dobijemo ime objekta koji se nalazi na zakljucano kameri
		RaycastHit rezHit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		//bio problem sa 3d i 2d kamerama, jer ako se stavi kamera na 0 prikazuje se samo 6 objekata, a ako ka na 4.71 samo pozadinske boje
		//pa sam knjizio negde ovaj kod forvard*4.71 i eureka, uspeo sam 
		if(Physics.Raycast (ray, out rezHit, 30f )){ 
			return rezHit.transform.name;
		}
		return string.Empty;
	}

	private string RaycastFunct3DCamera(Vector3 tach){ //metoda kojom dobijemo ime objekta koji se nalazi na zakljucana kamera
		RaycastHit rezHit;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);

		if(Physics.Raycast (ray, out rezHit, 30f )){
			return rezHit.transform.name;
		}
		return string.Empty;
	}
}
