/*
 * Runs the living-room tutorial screen. Each frame it reads the Escape key and the left mouse
 * button, casts rays through the HUD camera and the main camera, and turns the names of the hit
 * objects into button presses or petting of the 3D panda. A press records what was under the
 * pointer on each camera. The release compares those names with what is under the pointer then, so
 * a click counts only if it starts and ends on the same object. Petting starts through the
 * animation and energy controllers and ends on release, and screen changes go through the tutorial
 * flow controller.
 */
using UnityEngine;
using System.Collections;

public class DnevnaSobaTut : MonoBehaviour {
	public Transform Panda3DModel;
	public Transform pozicijaUsta;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public KontrolaEnergijaTut energije;
	public KontrolaAnimacijaTut animacije;
	public KontrolaZvuka zvuci;
	public GameObject AktivnoDugmeZaSobu;
	/// <summary>
	/// While true, Update ignores both press and release; OnEnable clears it each time the room is
	/// shown.
	/// </summary>
	bool OnemoguciKlik = false;
	/// <summary>
	/// Cleared on every release; the swipe coroutines read it to learn whether the button is still
	/// held after their wait.
	/// </summary>
	bool drziPristisnuto;
	/// <summary>
	/// Set while petting runs, so the next release ends petting instead of being handled as a 3D
	/// click.
	/// </summary>
	bool PoceoStomak = false;
	bool PoceoSwipePrazno = false;
	bool pratiGlavom = false;
	
	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;
	
	/// <summary>
	/// Names of the objects hit on press, kept for comparison on release; an empty string means the
	/// ray hit nothing.
	/// </summary>
	string rez2dKamera;
	string rez3dKamera;
	/// <summary>
	/// Screen width in pixels, read in Start; a fifth of it is the swipe threshold on both axes.
	/// </summary>
	float Sirina;
	/// <summary>
	/// Name of the button whose pressed animation was switched on, so the release switches off the
	/// same object.
	/// </summary>
	string pom=string.Empty;
	public GameObject BubbleMazenja;
	float poceoGolicanje;
	float zavrsioGolicanje;
	bool pauza=true;
	
	// Use this for initialization
	void Start () 
	{
		Sirina = Screen.width;
		pauza=true;
		animacije.helloAnim();
	}
	
	void OnEnable()
	{
		// Puts the panda back at the origin and re-enables input whenever the room becomes active.
		Panda3DModel.position = Vector3.zero;
		OnemoguciKlik = false;
		RenderSettings.ambientLight = Color.white;
		AktivnoDugmeZaSobu.SetActive(true);
	}
	
	void OnDisable()
	{
		// The null check covers the case where the button object is already destroyed, which Unity
		// reports as null.
		if(AktivnoDugmeZaSobu!=null)
		{
			if(AktivnoDugmeZaSobu.activeInHierarchy==true)
			{
				AktivnoDugmeZaSobu.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Escape first dismisses the Chartboost overlay if Komunikacija flags it as shown;
		// otherwise it skips the tutorial, but not while a dialog is open.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost==true)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if(!KontrolaDijaloga.aktivanDijalog){
				kontrolaProtokaKrozEkrane.PreskociTutorijal();
			}
		}
		
		
		
		if(Input.GetMouseButtonDown(0)&&!OnemoguciKlik)
		{
			PozicijaMisPocetna = Input.mousePosition;
			// Both rays are cast on press, but a HUD hit takes priority, so the 3D result matters
			// only when the HUD ray hit nothing.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			if(rez2dKamera==string.Empty)
			{
				// Belly and head both start the same petting, and only while the panda is not
				// sick.
				if(rez3dKamera=="StomakKol" && !KontrolaEnergija.bolestanJe ) // Pocinje mazenje
				{
					PoceoStomakGolicanje();
				}
				else if(rez3dKamera=="GlavaKol" && !KontrolaEnergija.bolestanJe) 
				{
					PoceoStomakGolicanje();
				}
			}
			else
			{
				// Mode 0 shows the pressed state and stores the button name in pom.
				AnimacijaDugmeta(rez2dKamera,0);
			}
		}
		else if(Input.GetMouseButtonUp(0)&&!OnemoguciKlik)
		{
			
			//=========================================================
			//=========================================================
			// Gledamo da li je klik pusten na istom objektu 
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dP = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dP = RaycastFunct3DCamera(Input.mousePosition);
			// The release is compared against the names recorded at press time.
			drziPristisnuto=false;
			// Ako je stomak golicanje svakako zavrsi (stomak ili glava) 
			if(rez2dKamera==string.Empty)
			{
				// Petting that began on press ends on release, wherever the pointer is now.
				if(PoceoStomak==true)
				{
					
					ZavrsiStomakGolicanje();
				}
				else if(rez3dKamera==rez3dP)
				{
					KlikNa3DObjekat(rez3dP);
				}
				
			}
			else
			{
				// The button action fires only if the release lands on the same HUD object as the
				// press, but the pressed animation is switched off in either case.
				if(rez2dKamera==rez2dP)
				{
					KlikNa2DObjekat(rez2dP);				
				}
				AnimacijaDugmeta(rez2dKamera,1);				
			}
			
			//=========================================================
			//=========================================================
		}
	}
	
	// ===================================================
	// ===================================================
	IEnumerator ProveriSwipeStomaka()
	{
		// After 0.3 s it samples the pointer again; if the move was not a swipe and the button is
		// still held, petting starts.
		yield return new WaitForSeconds(0.3f);
		PozicijaMisKrajnja = Input.mousePosition;
		if(IspitivanjeSvajpa())
		{
			// Ovo je samo da se preskoci else-if
		}
		else if (drziPristisnuto==true)
		{
			// drziPristisnuto mora da bude true da bi se znalo da korisnik nije pustio klik tokom koriutine 
			PoceoStomakGolicanje();
		}
	}
	// ===================================================
	IEnumerator ProveriSwipeGlave()
	{
		// Same check as the belly version, with a 0.2 s wait.
		yield return new WaitForSeconds(0.2f);
		PozicijaMisKrajnja = Input.mousePosition;
		if(IspitivanjeSvajpa())
		{
			// Ovo je samo da se preskoci else-if
		}
		else if (drziPristisnuto==true)
		{
			// drziPristisnuto mora da bude true da bi se znalo da korisnik nije pustio klik tokom koriutine 
			PoceoStomakGolicanje();
		}
	}
	
	// ===================================================
	// ===================================================
	void PoceoStomakGolicanje()
	{
		// Stops the flow controller's petting coroutine, then starts the petting animation and the
		// energy fill, and hides the petting hint bubble.
		kontrolaProtokaKrozEkrane.StopirajKorutinuMazenjeDnevna();
		Debug.Log ("Poceo stomak ili glava mazenje");
		PoceoStomak = true;
		animacije.PoceoGolicanje();
		// Mazenje starts its fill only once, so repeated petting adds no more energy.
		energije.Mazenje();
		BubbleMazenja.SetActive(false);
	}

	void ZavrsiStomakGolicanje()
	{
		Debug.Log ("Zavrshio stomak ili glava mazenje");
		
		PoceoStomak = false;
		// Ending only stops the petting loop in the animation controller; an energy fill already
		// started keeps running.
		animacije.ZavrshioGolicanje();
	}
	
	// ===================================================
	// ===================================================
	// ===================================================
	// ===================================================
	void KlikNa3DObjekat(string imeObjekta)
	{
		if(!KontrolaAnimacija.zabranaKlika && imeObjekta=="StomakKol" && !KontrolaEnergija.bolestanJe)
		{
		}
	}
	
	// ===================================================
	void KlikNa2DObjekat(string imeObjekta)
	{
		// Sound 62 plays for every HUD hit before the name is checked; any name other than the two
		// below gets only the sound.
		zvuci.PustiZvuk(62);
		if(imeObjekta=="KuhinjaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
		}
		else if(imeObjekta=="SkipDugme")
		{
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		}
		
		
	}
	
	void OnApplicationPause(bool arg)
	{
		if(pauza==true)
		{
			if(arg==true)
			{
			}
			if(arg==false)
			{
			}
		}
	}
	
	// ===================================================
	bool IspitivanjeSvajpa()
	{
		// Returns true when the pointer moved more than a fifth of the screen width along either
		// axis; the vertical test also uses the width. Example: on a 1000-pixel-wide screen a
		// 250-pixel drop in y counts, while a 150-pixel move in both x and y does not.
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
		{
			return true; // swipe left
		}
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
		{
			return true; // swipe right
		}
		if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5)
		{
			return true;
		}
		if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5)
		{
			return true;
		}
		return false;
	}
	
	// ===================================================
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0)
		{
			// The release (on = 1) ignores arg and uses this stored name.
			pom = arg;
			// GameObject.Find returns only active objects; if the button is not found or has no
			// Animator, nothing happens.
			if(GameObject.Find(pom)!=null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);	
				}
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);	
				}
			}
		}
	}
	
	
	// ===================================================
	string  RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// The screen point is shifted 4.71 units forward along z before the ray is built. The ray
		// is tested up to 30 units and yields the name of the hit transform, or an empty string if
		// nothing is hit.
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward*4.71f));
		
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	string  RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Same offset and range as the HUD cast, but through the main camera.
		Ray ray = MainCamera.ScreenPointToRay(tach + (Vector3.forward*4.71f));
		
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
