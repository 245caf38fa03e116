using UnityEngine;

/// <summary>
/// Tooth-brushing tutorial screen; hides the listed buttons while open and restores them when
/// closed.
/// </summary>
public class PranjeZubaSobaTut : MonoBehaviour {

	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public KontrolaZvuka kojiZvuk;
	public Camera HudCamera;
	public GameObject[] DugmiciUgasiti;

	private string rez2dKamera;
	private string pom = string.Empty;
	/// <summary>
	/// Static so it survives scene switches; the bathroom screen reads it to skip the toilet
	/// sequence after brushing.
	/// </summary>
	public static bool PalimKupatiloPoslePranjaZuba = false;

	void OnEnable () {
		// Stops the curtain loop and other sounds still playing from the bathroom.
		kojiZvuk.ZaustaviSveZvuke();
		for(int i = 0; i < DugmiciUgasiti.Length; i++){
			DugmiciUgasiti[i].SetActive(false);
		}
	}
	
	void OnDisable(){
		for(int i = 0; i < DugmiciUgasiti.Length; i++){
			DugmiciUgasiti[i].SetActive(true);
		}
	}

	void Update(){
		
		if(Input.GetKeyUp (KeyCode.Escape)){
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else {
				// Escape goes back to the bathroom, as the close button does.
				for(int i = 0; i < DugmiciUgasiti.Length; i++){
					DugmiciUgasiti[i].SetActive(true);
				}
				PalimKupatiloPoslePranjaZuba = true;
				kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
			}
		}
		
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0); //trenutno je kliknut 2d
		} else if(Input.GetMouseButtonUp(0)){
			string rezMouseUp = RaycastFunct2DCamera(Input.mousePosition);
			// Only objects whose name contains "Dugme" count as buttons, and the press must start
			// and end on the same one.
			if(rezMouseUp.Contains("Dugme") && rez2dKamera == rezMouseUp){
				KlikNa2DObjekat(rezMouseUp); 
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta){ 
		kojiZvuk.PustiZvuk (0);
		if(imeObjekta == "CloseDugme"){
			for(int i = 0; i < DugmiciUgasiti.Length; i++){
				DugmiciUgasiti[i].SetActive(true);
			}
			PalimKupatiloPoslePranjaZuba = true;
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		}
	}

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

}
