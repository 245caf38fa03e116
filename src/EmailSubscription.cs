/*
 * Collects a name and email, checks them locally and posts them to a subscription endpoint, adding
 * 200 saved coins on success. Update turns a press and release that raycast through HudCamera to
 * the same object into a click, hides error markers once a rejected field is edited, and raises
 * the form while a field has focus. On SendDugme, KlikNa2DObjekat copies the inputs into ime and
 * email and starts SubscribujWWW, which sends them. The visible loader and disabled fields form a
 * busy state that OnEnable, OnDisable, a failed request and resuming from pause clear.
 */
using UnityEngine;using System.Collections;using UnityEngine.EventSystems;using System.Net.Mail;using System;using System.Text.RegularExpressions;using System.Text;using System.Globalization;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EmailSubscription : MonoBehaviour {

	public InputField nameField;
	public InputField emailField;
	public GameObject errorName;
	public GameObject errorEmail;

	public Camera HudCamera;
	string rez2dKamera;
	public KontrolaZvuka kojiZvuk;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	Komunikacija kom;
	EventSystem system;
	Vector3 startPanelPos;
	/// <summary>
	/// Lets EndEditName and EndEditEmail move focus only once, so the two handlers do not bounce
	/// focus back and forth; PodesiNaPocetku, sacekajMalo and OnDisable reset it.
	/// </summary>
	bool prebacio = false;
	public Transform panel;
	public GameObject introTekst;

	public Transform forma;
	bool podesiPozicijuForme = false;
	public GameObject loader;

	/// <summary>
	/// Set when a submit rejects a field; with duzinaName or duzinaEmail holding the field length
	/// at that moment, they let Update hide the error marker when the length changes.
	/// </summary>
	bool proveriErrorIme;
	bool proveriErrorEmail;
	int duzinaName = 0;
	int duzinaEmail = 0;
	bool invalid;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		loader.SetActive(false);
		nameField.enabled = true;
		emailField.enabled = true;
		if (GameObject.Find("Komunikacija") != null) {
			kom = GameObject.Find("Komunikacija").GetComponent("Komunikacija") as Komunikacija;
		}
		// These write the class fields declared beside SubscribujWWW, not locals.
		ime = string.Empty;
		email = string.Empty;

		errorName.SetActive(false);
		duzinaName = 0;
		errorEmail.SetActive(false); 
		duzinaEmail = 0;

		StartCoroutine("PodesiNaPocetku");

		if (kom != null) {
			kom.LogujFlurryDogadjaj ("Subrscribe: EkranOtvoren");
		}
	}

	IEnumerator PodesiNaPocetku(){

		yield return new WaitForSeconds(0.05f);

		forma.position = new Vector3(100f, -1.58f, 0f);
		panel.position = new Vector3(100f, -1.1f, 90f);
		introTekst.SetActive(true);
		prebacio = false;

	}

	void OnDisable(){
		loader.SetActive(false);
		nameField.enabled = true;
		emailField.enabled = true;
		prebacio = false;
		// sacekajMalo is started by name, and StopCoroutine(string) stops only coroutines started
		// that way.
		StopCoroutine("sacekajMalo");
	}

	public void EndEditName(){
		if (!prebacio) {
			emailField.Select ();
			emailField.ActivateInputField ();
			prebacio = true;
		}
	}

	public void EndEditEmail(){
		if (!prebacio) {
			nameField.Select();
			nameField.ActivateInputField();
			prebacio = true;
		}
	}
		

		
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				kontrolaProtoka.UpaliShopZaCoins ();	
			}
		}


		// A click counts only when press and release hit the same object name. rez2dKamera keeps
		// the pressed name after release, and the form-lowering check below reads it. Two misses
		// both give an empty string, which reaches KlikNa2DObjekat but matches no branch.
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0)) {
			string rezLok = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rezLok){
				KlikNa2DObjekat(rezLok);
			} 
			AnimacijaDugmeta(rez2dKamera,1);
		}

		//TESTRAM IME I EMAIL  pocetak

		if (nameField.text.Length == 0) {
			nameField.placeholder.enabled = true;
		} else if(nameField.text.Length != duzinaName && proveriErrorIme){
			nameField.placeholder.enabled = false;
			proveriErrorIme = false;
			errorName.SetActive(false);
			duzinaName = 0;
		}

		if (emailField.text.Length == 0) {
			emailField.placeholder.enabled = true;
		} else if(emailField.text.Length != duzinaEmail && proveriErrorEmail){
			emailField.placeholder.enabled = false;
			proveriErrorEmail = false;
			errorEmail.SetActive(false);
			duzinaEmail = 0;
		}

		//TESTRAM IME I EMAIL  kraj


		//ANIMIRANJE FORME I RUBRIKA pocetak

		if (nameField.isFocused || emailField.isFocused) {
			if (!podesiPozicijuForme) {
				podesiPozicijuForme = true;
				introTekst.SetActive (false);
				forma.position = new Vector3(100f, 2.9f, 0f);
				panel.position = new Vector3(panel.position.x, 3.4f, panel.position.z);
				StopCoroutine ("sacekajMalo");
			}
		} else if (rez2dKamera != "SendDugme" && rez2dKamera != "xDugmeSubscribe" && !nameField.isFocused && !emailField.isFocused) {
			if (podesiPozicijuForme) {
				StartCoroutine ("sacekajMalo");
				podesiPozicijuForme = false;
			} 
		} 
		//ANIMIRANJE FORME I RUBRIKA kraj
	}
		

	IEnumerator sacekajMalo(){
		yield return new WaitForSeconds(0.5f);

		forma.position = new Vector3(100f, -1.58f, 0f);
		panel.position = new Vector3(100f, -1.1f, 90f);
		introTekst.SetActive(true);
		prebacio = false;
	}
		
	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta.Equals ("xDugmeSubscribe")) {
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliShopZaCoins();	
		}

		else if (imeObjekta.Equals("namePolje")) {
		
		}

		else if (imeObjekta.Equals("EmailDugme")) {
			
		}
			
		else if (imeObjekta.Equals ("SendDugme")) {
			if (Komunikacija.ImaNet) {
				bool isValidName = false, isValidEmail = false;
				ime = nameField.text;
				email = emailField.text;

				// Rejects only names made entirely of numeric characters; an empty name counts as
				// such, so "" and "42" fail while "ab1" passes.
				if (!IsAllNumbers (ime)) {////stavio da nije sve brojevi
					Debug.Log ("************* Dobro je IME *********");
					isValidName = true;
					errorName.SetActive (false);
				} else {
					Debug.Log ("************* NIJE Dobro IME *********");
					proveriErrorIme = true;
					duzinaName = nameField.text.Length;
					isValidName = false;
					errorName.SetActive (true);
				}

				if (IsValidEmail (email) && VerifyEmailAddress(email)) { 
					isValidEmail = true;
					errorEmail.SetActive (false);
					Debug.Log ("************* Dobar je Email *********");
				} else {
					proveriErrorEmail = true;
					duzinaEmail = emailField.text.Length;
					isValidEmail = false;
					errorEmail.SetActive (true);
					Debug.Log ("************* NIJE DOBAR Email *********");
				}

				if (isValidEmail && isValidName) {
					errorName.SetActive (false);
					errorEmail.SetActive (false);

					loader.SetActive (true);
					nameField.enabled = false;
					emailField.enabled = false;
					duzinaName = 0;
					duzinaEmail = 0;
					proveriErrorIme = false;
					proveriErrorEmail = false;
					StartCoroutine (SubscribujWWW ());
				}
			} else {
				if (kom != null) {
					kom.Toastuj ("nemanet");
				}
			}
		}
			
		}
		string ime = string.Empty, email = string.Empty, pom = string.Empty;
		IEnumerator SubscribujWWW() {


		WWWForm form = new WWWForm();
		form.headers["Method"] = "POST";
		form.headers["Accept"] = "applicaton/json";
		// The saved language, "Engleski" by default, picks the list; a value not in this chain
		// uses DEFAULT_LIST_ID.
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		string kojaLista = string.Empty;
		if(jezik == "Arapski"){
			kojaLista = "ARABIC_LIST_ID";
		} else if(jezik == "Engleski"){
			kojaLista = "ENGLISH_LIST_ID";
		}else if(jezik == "Francuski"){
			kojaLista = "FRENCH_LIST_ID";
		}else if(jezik == "Portugalski"){
			kojaLista = "PORTUGUESE_LIST_ID";
		}else if(jezik == "Ruski"){
			kojaLista = "RUSSIAN_LIST_ID";
		}else if(jezik == "Spanski"){
			kojaLista = "SPANISH_LIST_ID";
		}else if(jezik == "Srpski"){
			kojaLista = "SERBIAN_LIST_ID";
		}else if(jezik == "Turski"){
			kojaLista = "TURKISH_LIST_ID";
		}else if(jezik == "Vijetnamski"){
			kojaLista = "VIETNAMESE_LIST_ID";
		}else{
			kojaLista = "DEFAULT_LIST_ID";
		}

		form.AddField("name", ime);
		form.AddField("email", email);
		form.AddField("Igrica", "MyTalkingPanda");
		form.AddField("list", kojaLista);

		// Supplying form.data makes WWW send a POST; the coroutine resumes when the request
		// completes.
		WWW w = new WWW("http://newsletter.example/subscribe", form.data, form.headers);
		yield return w;
		if (w.error != null){
			if(kom != null){
				kom.LogujFlurryDogadjaj ("Subrscribe: SubrscribeGreska");
			}
			Debug.Log("NIJE Uspeno Subscribovao");
			loader.SetActive(false);
			nameField.enabled = true;
			emailField.enabled = true;
				//Dogodila se Greska
			
		} else{
			Debug.Log(" Uspeno Subscribovao");
			// Adds 200 to the saved brojKoina and stores "ss" under emailSubscribe, then asks
			// CoinsKontroler to refresh. The loader and disabled fields are not reset here;
			// OnDisable and OnEnable do that.
			int brojKoina = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", brojKoina + 200);
			PlayerPrefs.SetString("emailSubscribe", "ss");
			if(GameObject.Find("CoinsKontroler") != null){
				GameObject.Find("CoinsKontroler").SendMessage("OsveziBrojKoina");
			}
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Subrscribe: SubrscribeUspesan");
			}
			kontrolaProtoka.UpaliShopZaCoins();	
			kontrolaProtoka.UpaliSubscribeDijalog();

				//Uspersna Registracija
		}
	}


	bool IsNumber(string str)
	{
		// Handle nulls if that is a possibility 
		if (String.IsNullOrEmpty(str)) 
		{ 
			// handle gracefully 
			return false;
		}
		for (int i = 0; i < str.Length; i++) 
		{ 
			if (!Char.IsNumber(str[i])) 
			{ 
				return false;
			} 
		}
		return true;
	}

	/// <summary>
	/// Counts numeric characters against the length, so "12a" gives 2 of 3 and returns false. Null
	/// or empty returns true, where IsNumber returns false.
	/// </summary>
	bool IsAllNumbers(string str)
	{
		int brojac = 0;
		// Handle nulls if that is a possibility 
		if (String.IsNullOrEmpty(str)) 
		{ 
			// handle gracefully 
			Debug.Log("Nul");
			return true;
		}
		for (int i = 0; i < str.Length; i++) 
		{ 
			if (Char.IsNumber(str[i])) 
			{ 
				brojac++;
			} 
		}
		if (brojac == str.Length) {
			return true;
		}
		return false;
	}




	/// <summary>
	/// invalid is reset first because DomainMapper sets it from inside Regex.Replace. Everything
	/// after the first @ is converted to its ASCII form before the pattern match, and a domain that
	/// IdnMapping rejects makes this return false.
	/// </summary>
	public bool IsValidEmail(string strIn)
	{
		invalid = false;
		if (String.IsNullOrEmpty(strIn))
			return false;

		// Use IdnMapping class to convert Unicode domain names. 
		strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper);
		if (invalid)
			return false;

		// Return true if strIn is in valid e-mail format. 
		return Regex.IsMatch(strIn,
			@"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
			@"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$",
			RegexOptions.IgnoreCase);
	}

	/// <summary>
	/// Group 1 is the @ and group 2 the domain; their concatenation replaces the match. If GetAscii
	/// throws ArgumentException, the domain is left unchanged and invalid reports the failure.
	/// </summary>
	string DomainMapper(Match match)
	{
		// IdnMapping class with default property values.
		IdnMapping idn = new IdnMapping();

		string domainName = match.Groups[2].Value;
		try
		{
			domainName = idn.GetAscii(domainName);
		}
		catch (ArgumentException)
		{
			invalid = true;
		}
		return match.Groups[1].Value + domainName;
	}




	bool VerifyEmailAddress(string address)
	{	
		string[] deloviAdrese = address.Split(Convert.ToChar("@"));
		if (deloviAdrese[0].Length < 1 || IsAllNumbers(deloviAdrese[0]) ) {
			return false;
		}
		if (deloviAdrese.Length == 2) {
			string[] domenDeo = deloviAdrese[1].Split(Convert.ToChar("."));
			if (domenDeo.Length >= 2) {
					if(domenDeo[domenDeo.Length-1].Length == 0 || domenDeo[0].Length <1 || domenDeo[1].Length <1 || IsNumber(domenDeo[1])){
						return false;
					}
					return true;
			} else {
				return false;
			}
		}	
		return false;
	}

	/// <summary>
	/// arg is false on resume; the busy state is cleared then, even if a request is still pending.
	/// </summary>
	void OnApplicationPause(bool arg){
		if (!arg) {
			loader.SetActive(false);
			nameField.enabled = true;
			emailField.enabled = true;
		}
	}


	///Animacija dugmeta
	void AnimacijaDugmeta(string arg, int on){
		// On press, pom records the hit name and that object's Animator gets dugmePritisnuto true.
		// On release the object named in pom is cleared, so the pressed button releases even if
		// the pointer moved away.
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			}
		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach2D){
		RaycastHit objekat;
		Ray zrak = HudCamera.ScreenPointToRay(tach2D+Vector3.forward*4.71f); //4.71
		if (Physics.Raycast (zrak, out objekat, 30f)) {
			return objekat.transform.name;
		}
		return string.Empty;
	}
}
