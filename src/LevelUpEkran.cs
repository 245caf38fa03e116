/*
 * Runs the level-up screen. On enable it stops the avatar's listening and waiting animations and
 * its petting, blocks taps for a delay, plays sounds and checks two milestone levels for
 * achievement messages. Once OmoguciKlik has run, a tap on one of the named objects wakes the
 * panda (for most groups), finishes the level-up through SredePosleLevelUp and opens the matching
 * decor or dress-up room. Disabling the screen sends the "LevelUp" request to the Komunikacija
 * object.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkran : MonoBehaviour 
{
	public KontrolaAnimacija animacije;
	public LevelKontroler levelKontrola;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	bool mozeKlik = false;
	public DnevnaSoba dnevnaSoba;
	public Camera HudCamera;
	string rez2dKamera;
	string pom = string.Empty;
	public static bool posleLevelUp = false;

	void OnEnable(){
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		dnevnaSoba.PrekiniMazenjeZbogLevelUp();
		this.mozeKlik = false;
		// The static RasteSad flag is used up here; when it is set, the tap lock lasts 8 s instead
		// of 4 s and a second sound follows.
		if (KontrolaProtokaKrozEkrane.RasteSad){
			KontrolaProtokaKrozEkrane.RasteSad = false;
			Invoke("OmoguciKlik", 8.0F);
			// The bool argument decides whether sound 12 plays after sound 17.
			StartCoroutine("PustiZvuk", true);
		} else {
			Invoke("OmoguciKlik", 4.0F);
			StartCoroutine("PustiZvuk", false);
		}
        ProveriZaAchivement();
	}

	void OnDisable()
	{
		if(GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("InterstitialReklame", "LevelUp");
	}
	
	IEnumerator PustiZvuk(bool drugiZvuk){
		// Sound 17 plays 0.1 s after enable; sound 12, when requested, plays about 5.1 s after
		// enable, before the 8 s lock ends.
		yield return new WaitForSeconds(0.1F);
		this.kojiZvuk.PustiZvuk(17);
		if (drugiZvuk) {
			yield return new WaitForSeconds(5F);
			this.kojiZvuk.PustiZvuk(12);
		}
	}
	
	void OmoguciKlik(){
		Debug.Log("sad moze");
		this.mozeKlik = true;
	}
	
	void Update () 
	{
		if ( Input.GetMouseButtonDown( 0 ))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp( 0 ))
		{
			var curr = RaycastFunct2DCamera(Input.mousePosition);
			// Taps are ignored until OmoguciKlik sets mozeKlik, but the press animations still
			// run.
			if (this.rez2dKamera == curr && mozeKlik == true)
				this.KlikNa2DObjekat(curr);
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
    void ProbudiPandu()
    {
        SpavacaSoba.spavaAvatar = false;
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
    }
	void KlikNa2DObjekat(string imeObjekta)
	{
		this.kojiZvuk.PustiZvuk(0);
		// Object names fall into groups by room. Each branch calls SredePosleLevelUp, which
		// switches to the previous room, and only then opens the group's own room.
		if(imeObjekta == "0.ZidDnevna" || imeObjekta == "1.KonzolaGames" || imeObjekta == "2.KonzolaVezbanje") {
            ProbudiPandu(); 
            SredePosleLevelUp();
            this.kontrolaProtoka.UpaliDecorSobuDnevnu();
		}
		else if(imeObjekta == "3.KuhinjaSet" || imeObjekta == "4.Prozor" || imeObjekta == "5.Frizider") {
            ProbudiPandu();
            SredePosleLevelUp(); 
            this.kontrolaProtoka.UpaliDecorSobuKuhinju();
		}
		else if(imeObjekta == "6.KupatiloSet" || imeObjekta == "7.Ogledalo") {
            ProbudiPandu();
            SredePosleLevelUp(); 
            this.kontrolaProtoka.UpaliDecorSobuKupatilo();
		}
		else if(imeObjekta == "8.SpavacaSet" || imeObjekta == "9.Krevet" || imeObjekta == "10.Lampe") { 
            SredePosleLevelUp();
            this.kontrolaProtoka.UpaliDecorSobuSpavacu();
		}
		else if(imeObjekta == "11.Kape" || imeObjekta == "12.Naocare" || imeObjekta == "13.Skinovi" || imeObjekta == "14.Odela" || imeObjekta == "15.Oci") {
            ProbudiPandu();
            SredePosleLevelUp(); 
            this.kontrolaProtoka.UpaliDressUpSobu();
        }
		else {
            // Any other name, including the empty string from a tap that hits nothing, only
            // finishes the level-up.
            SredePosleLevelUp();
        }
	}

	/// <summary>
	/// This is the shared ending for every accepted tap: it sets posleLevelUp, plays sound 0, calls
	/// OmoguciPovecanjeLevela and returns to the previous room; KlikNa2DObjekat has already played
	/// sound 0 once before this.
	/// </summary>
	void SredePosleLevelUp()
	{
		posleLevelUp = true;
		this.kojiZvuk.PustiZvuk(0);
		this.levelKontrola.OmoguciPovecanjeLevela();
		this.kontrolaProtoka.UpaliPrethodnuSobu();
	}

    void ProveriZaAchivement()
    {
        // Only levels 23 and 51 send a message, and only when Komunikacija.ImaNet is set and an
        // object named "brojacAchivement" exists; other levels do nothing.
        if (LevelKontroler.level == 23)
        {
            if (Komunikacija.ImaNet)
            {
                if (GameObject.Find("brojacAchivement") != null) GameObject.Find("brojacAchivement").SendMessage("OtkljucajTrampolinu");
            }
        }
        else if (LevelKontroler.level == 51)
        {
            if (Komunikacija.ImaNet)
            {
                if (GameObject.Find("brojacAchivement") != null) GameObject.Find("brojacAchivement").SendMessage("OtkljucajKosDnevna");
            }
        }
    }
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0) {	
			this.pom = arg;
			if(GameObject.Find(this.pom) != null) { if(GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true); }
		}
		else {
			if(GameObject.Find(this.pom) != null) { if(GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false); }
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{	
		RaycastHit hit;
		Vector3 forwardMouse = Vector3.forward * 4.71F;
		Ray ray = HudCamera.ScreenPointToRay(tach+forwardMouse);
		
		if (Physics.Raycast(ray, out hit, 30F))	return hit.transform.name;
		else return string.Empty;
	}
}
