/*
 * Shows a grid of language flags, highlights the stored language and lets a tap change it. On
 * enable, ProveriJezik reads the "jezik" preference and marks the matching flag. In Update, a tap
 * is found by raycasting on press and on release, and KlikNa2DObjekat then reads the flag index
 * from the object's name and hands it to PromeniJezik. PromeniJezik recolours the flags and
 * frames, moves the marker, saves the language name and asks JezikSkripta to reload its text.
 * Escape and the close button both go back through kontrolaProtoka.UpaliSettings.
 */
using UnityEngine;

public class JezikEkran : MonoBehaviour
{

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	Vector3 pocetnaSlider;
	float granicaDole;
	float granicaGore;
	Vector3	pocetnaMis;
	public Camera HudCamera;

	float vremeKlika;
	string rez2dKamera;

	public xmlParser JezikSkripta;
	public KontrolaZvuka kojiZvuk;
	public Transform Obelezivac;

	public GameObject[] zastaveDrzava;
	public GameObject[] okvirIkonica;

    /// <summary>
    /// The position in this array is the flag index, so zastaveDrzava[t], okvirIkonica[t] and
    /// ImenaLok[t] must all describe the same language; the preference stores the name itself.
    /// </summary>
    private string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski"};

	public Color Providna;
	public Color Neprovidna;

	public static int brojJezika = 0;

	void OnEnable()
	{
		ProveriJezik();
	}

	void ProveriJezik()
	{
		string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
		// Stays -1 when the stored name matches no entry, so no flag gets the opaque colour and
		// the marker stays where it was.
		int brojJez = -1;
		for(int t = 0; t < this.zastaveDrzava.Length; t++)
		{
			if(this.ImenaLok[t] == trenutniJezik) brojJez = t;
		}
		for(int t=0; t<this.zastaveDrzava.Length; t++)
		{
			if(t == brojJez){
				this.zastaveDrzava[t].GetComponent<SpriteRenderer>().color = this.Neprovidna;
				this.Obelezivac.parent = this.zastaveDrzava[t].transform;
				this.Obelezivac.position = this.zastaveDrzava[t].transform.position;
			}
			else {
				this.zastaveDrzava[t].GetComponent<SpriteRenderer>().color = this.Providna;
				this.okvirIkonica[t].GetComponent<SpriteRenderer>().color = this.Providna;
			}
		}
	}
	
	void PromeniJezik(int jezikBroj)
	{
		for(int t = 0; t < this.zastaveDrzava.Length; t++)
		{
			if(t == jezikBroj){
				this.zastaveDrzava[t].GetComponent<SpriteRenderer>().color = this.Neprovidna;
				this.okvirIkonica[t].GetComponent<SpriteRenderer>().color = this.Neprovidna;
				this.Obelezivac.position = this.zastaveDrzava[t].transform.position;
			}
			else {
				this.zastaveDrzava[t].GetComponent<SpriteRenderer>().color = this.Providna;
				this.okvirIkonica[t].GetComponent<SpriteRenderer>().color = this.Providna;
			}
		}
		// The name is stored, not the index, so ProveriJezik can find it again by comparing names.
		PlayerPrefs.SetString("jezik", this.ImenaLok[jezikBroj]);
		Debug.Log("Menja jezik na: " + this.ImenaLok[jezikBroj]);
		this.JezikSkripta.PromeniJezik();
	}

	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else this.kontrolaProtoka.UpaliSettings();
		}

		if ( Input.GetMouseButtonDown( 0 ))
		{
			// The name is recorded on press, and a click counts only if the release hits the same
			// object, so sliding off a button cancels the click.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp( 0 ))
		{
			var curr = RaycastFunct2DCamera(Input.mousePosition);
			if (this.rez2dKamera == curr)
				this.KlikNa2DObjekat(curr);
			// Uses the name from the press, so the pressed button's animation is released even if
			// the finger moved elsewhere.
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta.Contains("JezikDugme"))
		{
			this.kojiZvuk.PustiZvuk(0);
			// Takes the characters after the ten-letter prefix "JezikDugme"; for example
			// "JezikDugme3" gives flag index 3.
			int brojzastave = int.Parse(imeObjekta.Substring(10));
			PromeniJezik(brojzastave);
		}
		else if(imeObjekta == "xDugme")
		{
			this.kojiZvuk.PustiZvuk(0);
			this.kontrolaProtoka.UpaliSettings();
		}
	}

	string pom = string.Empty;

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
		
		// Returns the hit object's name, or an empty string when nothing lies within 30 units; an
		// empty name matches neither branch of KlikNa2DObjekat.
		if (Physics.Raycast(ray, out hit, 30F))	return hit.transform.name;
		else return string.Empty;
	}
}
