/*
 * Shows the panda's info card: its editable name, a size text, a layout that depends on the level,
 * and the worn accessories and textures. OnEnable loads all of these from PlayerPrefs and
 * xmlParser, scales the labels, arranges the screen and starts looping sound 84. OnDisable stops
 * that sound, refreshes the size text, restores the default name if the stored one is empty and
 * closes the on-screen keyboard. Update handles Escape and raycast taps on the close, name and
 * achievements buttons. While a keyboard object exists, Update also copies each acceptable entry
 * into the label and the "imePande" preference on every frame.
 */
using UnityEngine;
using System.Text;

public class LevelInfoEkran : MonoBehaviour {

	public Camera HudCamera;
	string rez2dKamera;
	string pom = string.Empty;
    int trenutniNivo;
    public GameObject[] zaGasenje;
    public GameObject upaliti;

	string ime_kar = " ";
	string novoIme = string.Empty;
	TouchScreenKeyboard keyboard;
	public TextMesh ime_karaktera_tekst;
    public TextMesh velicinaPande;
	float Vreme;
	string prethodnoIme;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public LevelKontroler levelKontroler;
	public KontrolaZvuka kojiZvuk;
	public xmlParser xmlParser;
	public TextMesh textVelicinePande;
    bool upaljenaTastatura = false;

    public GameObject[] naocareObjekti;
    public GameObject[] kapeObjekti;
    public GameObject[] odelaObjekti;
    public Material skinMaterijal;
    public Material okoMaterijal;
	
	void Start () {
	}
	
	void OnDisable() {
		this.kojiZvuk.ZaustaviJedanZvuk(84);
        PodesiTekstVelicinePande();
		string ime = PlayerPrefs.GetString("imePande", "Panda");
		if (ime.Length == 0) PlayerPrefs.SetString("imePande", "Panda");
		// UgasiTastaturu dereferences keyboard, so it is called only after the null and active
		// checks.
		if (this.keyboard != null && this.keyboard.active) UgasiTastaturu();
	}

	/// <summary>
	/// keyboard stays null until UpaliTastaturu runs, so callers must make sure a keyboard has been
	/// opened.
	/// </summary>
	public void UgasiTastaturu(){
		this.keyboard.active = false;
	}
	
	private void OnEnable() {
        PodesiTekstVelicinePande();
		ime_kar = PlayerPrefs.GetString("imePande", "Panda");
		ime_karaktera_tekst.text = ime_kar;
		// The same factor is applied to both the name label and the size label, so the two stay in
		// proportion.
		float velicina = this.xmlParser.VratiVelicinu(160);
        Debug.Log("Velicina teksta je " + velicina);
        this.ime_karaktera_tekst.transform.localScale = new Vector3(velicina, velicina, velicina);
        this.velicinaPande.transform.localScale = new Vector3(velicina, velicina, velicina);
		PodesiEkran();
        PodesiStajling();
		this.kojiZvuk.PustiLoop(84);
	}
	
    void PodesiTekstVelicinePande()
    {
        // Preference values 1 to 6 map to these text ids by position; for example, VelicinaPande 3
        // reads text 163, and the default of 1 reads 161.
        int[] mogPoruke = new int[] { 161, 162, 163, 164, 165, 166};

        int brojPoruke = PlayerPrefs.GetInt("VelicinaPande", 1);

        textVelicinePande.text = this.xmlParser.VratiMiTekst2(mogPoruke[brojPoruke - 1]);
    }

    void PodesiEkran(){
		RenderSettings.ambientLight = Color.white;
        // At or above the level cap, the objects in zaGasenje are hidden and upaliti is shown;
        // below the cap, nothing is switched here.
        if (LevelKontroler.level >= LevelKontroler.maksimalniLevel)
        {
            Debug.Log("Podesi za velike Nivoe");
            for(int t=0; t<this.zaGasenje.Length; t++) this.zaGasenje[t].SetActive(false);
            this.upaliti.SetActive(true);
        }
        this.levelKontroler.PodesiJezikLevelUpInfoEkrana();
    }
	
	
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)){
			if (Komunikacija.Chartboost) {if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");}
            else {this.kontrolaProtoka.UpaliPrethodnuSobu();}
        }
	
		if ( Input.GetMouseButtonDown( 0 )){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp( 0 )){
			var curr = RaycastFunct2DCamera(Input.mousePosition);
			if (this.rez2dKamera == curr) KlikNa2DObjekat(curr);
			AnimacijaDugmeta(rez2dKamera, 1);
		}
		
		if (TouchScreenKeyboard.isSupported)
		{
			if(keyboard != null){
				// Accepts 1 to 13 characters; empty or longer input leaves the label and the saved
				// name at their last accepted value. Because this runs every frame, the name is
				// saved while the player types.
				if (keyboard.text.Length < 14 && keyboard.text.Length != 0){
					novoIme = keyboard.text;
					ime_karaktera_tekst.text = novoIme;
					PlayerPrefs.SetString("imePande", this.ime_karaktera_tekst.text);
				}
			}
		}
	}
	
	void UpaliTastaturu(){
		string ime = PlayerPrefs.GetString("imePande", "Panda");
		// Asks the platform to hide its own input field; the label updated in Update shows the
		// text instead.
		TouchScreenKeyboard.hideInput = true;  		
		// The keyboard starts with the saved name; the arguments turn off autocorrection,
		// multiline and secure entry and ask for the alert appearance.
		keyboard = TouchScreenKeyboard.Open(ime, TouchScreenKeyboardType.Default, false, false, false, true);
	}
	
	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "xDugmeLevelInfo")
		{
			this.kojiZvuk.PustiZvuk(62);
			this.kontrolaProtoka.UpaliPrethodnuSobu();
		}
		else if(imeObjekta == "IzaberiImeDugme")
		{
			this.kojiZvuk.PustiZvuk(62);
			// On platforms without a touch keyboard, this button only plays the sound.
			if (TouchScreenKeyboard.isSupported)
			{
				UpaliTastaturu();
			}
		}
		else if(imeObjekta == "ShowAchivementsDugme"){
			this.kojiZvuk.PustiZvuk(62);
			if(GameObject.Find("GooglePlay") != null) {GameObject.Find("GooglePlay").SendMessage("PrikaziAchivmente");}
		}		
	}

    void PodesiStajling()
    {
        // Each wardrobe slot stores the index of the worn item. The default of -1 matches no
        // index, so every object in that group is hidden. The same pattern repeats for hats and
        // outfits.
        int koji = PlayerPrefs.GetInt("KojeNaocare", -1);
        for(int t=0; t<this.naocareObjekti.Length; t++){
            if (t == koji) this.naocareObjekti[t].SetActive(true);
            else this.naocareObjekti[t].SetActive(false);
        }

        koji = PlayerPrefs.GetInt("kojeKape", -1);
        for (int t = 0; t < this.kapeObjekti.Length; t++)
        {
            if (t == koji) this.kapeObjekti[t].SetActive(true);
            else this.kapeObjekti[t].SetActive(false);
        }

        koji = PlayerPrefs.GetInt("kojeOdelo", -1);
        for (int t = 0; t < this.odelaObjekti.Length; t++)
        {
            if (t == koji) this.odelaObjekti[t].SetActive(true);
            else this.odelaObjekti[t].SetActive(false);
        }

        int kojiSkin = PlayerPrefs.GetInt("kojiSkin", 0);
        int kojeOci = PlayerPrefs.GetInt("kojeOko", 0);
        // Textures are loaded by index from Resources; for example, kojiSkin 2 loads
        // "Skins/TextureSkin/2". The change is made on these Material objects, so every renderer
        // that uses them shows the new texture.
        this.skinMaterijal.mainTexture = Resources.Load("Skins/TextureSkin/" + kojiSkin.ToString()) as Texture2D;
        this.okoMaterijal.mainTexture = Resources.Load("Skins/OciTeksture/" + kojeOci.ToString()) as Texture2D;
    }
	
	void AnimacijaDugmeta(string arg, int on){
		if(on == 0) {	
			this.pom = arg;
			if(GameObject.Find(pom) != null) { if(GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true); }
		}
		else {
			if(GameObject.Find(pom) != null) { if(GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false); }
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach){	
		RaycastHit hit;
		Vector3 forwardMouse = Vector3.forward * 4.71F;
		Ray ray = HudCamera.ScreenPointToRay(tach+forwardMouse);
		
		// Returns the hit object's name, or an empty string when nothing lies within 30 units.
		if (Physics.Raycast(ray, out hit, 30F))
		return hit.transform.name;
		else return string.Empty;
	}
}
