/*
 * Runs the mini-games menu screen: a list dragged vertically with the mouse, taps on named objects
 * under the HUD camera, and the Escape key. Update raycasts on press and on release. A press and
 * release on the same object less than 0.14 s apart counts as a tap and goes to KlikNa2DObjekat.
 * That plays a sound and, after 0.1 s, starts a game through UpaliIgru, opens the coin shop or
 * leaves the screen. The press stores the button name in pom so the release can reset that
 * button's animator.
 */
using UnityEngine;
using System.Collections;
using System;

public class MiniGamesEkran : MonoBehaviour {

	public Transform sliderHolder;
	
	Vector3 pocetnaSlider;
	
	float granicaGore = 7f;
	/// <summary>
	/// Never assigned, so it stays 0 and the list's local y is clamped between 0 and 7.
	/// </summary>
	float granicaDole;
	
	Vector3 pocetnaMis;
	float vremeKlika;
	public Camera HudCamera;
	string rez2dKamera;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kojiZvuk;

	string	imeIgre = string.Empty;

	string pom = string.Empty;
	Komunikacija     kom;


	// Use this for initialization
	void Start ()
	{
		// Runs once per install: the key is written before the message is sent, so later starts
		// skip the block.
		if (!PlayerPrefs.HasKey("LogujSeJednom")) {
			PlayerPrefs.SetString("LogujSeJednom", "sss");
			if  (GameObject.Find("GooglePlay") !=null)
			{
				GameObject.Find("GooglePlay").SendMessage("LogujSe",false);
			}
		}
	}



	void OnEnable ()
	{	
		
		if (!PlayerPrefs.HasKey("minigamesposletut")) {
			PlayerPrefs.SetString("minigamesposletut", "sss");
		}

		// Looked up again on every enable; if the object is absent, kom keeps its previous value
		// (null at first) and UpaliIgru skips the event logging.
		if (GameObject.Find("Komunikacija") !=null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

	}

	// Update is called once per frame
	void Update ()
	{

		// While the static Komunikacija flag is set, Escape only sends that object its close
		// message. Otherwise it leaves the way the close button does: back to the coin shop,
		// clearing the flag, if this screen was opened from there, else to the previous room.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if (Komunikacija.Chartboost){
				if (GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else {
				if (ShopZaCoinsEkran.miniGamesIzShopa){
					ShopZaCoinsEkran.miniGamesIzShopa = false;
					kontrolaProtoka.UpaliShopZaCoins();
					
				} else {
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
			}
		}


		if(Input.GetMouseButtonDown(0))		
		{
			// The press records the hit name, the list's start position, the pointer's world
			// position and the time; the drag branch below works from these.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
			AnimacijaDugmeta (rez2dKamera, 0);
		}
		else if(Input.GetMouseButton(0))
		{
			// The list moves one to one with the pointer's world y. Example: pressing at world y
			// 1.0 with the list at 3.0, then dragging to y 6.0, gives 3.0 + 5.0 = 8.0, clamped to
			// 7.
			float deltaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
			float novaPoz = Mathf.Clamp(pocetnaSlider.y + deltaMis, granicaDole, granicaGore);
				sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, novaPoz, sliderHolder.localPosition.z);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			// Press and release must hit the same object less than 0.14 s apart, so a drag that
			// starts on a button does not open it. An empty name on both sides also passes, and
			// KlikNa2DObjekat then only plays the sound.
			if (rez2dKamera == rez2dKamera2 && (Time.time - vremeKlika) < 0.14f)
			{
				KlikNa2DObjekat(rez2dKamera2);
			} 
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	


	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		StartCoroutine("UpaliSaZakaznjenjem" ,imeObjekta);
	}
	
	/// <summary>
	/// Igra is checked first, so any name containing it starts a game. imeIgre is stored so
	/// UpaliMiniIgruPoslePotion can repeat the choice.
	/// </summary>
	IEnumerator UpaliSaZakaznjenjem(string imeObjekta)
	{
		
		yield return new WaitForSeconds(0.1f);
		if (imeObjekta.Contains("Igra"))
		{
			UpaliIgru(imeObjekta);			
			imeIgre = imeObjekta;

		} else 	if (imeObjekta.Contains("CoinsHolderDugme"))
			{
				kontrolaProtoka.UpaliShopZaCoins();

			} else if (imeObjekta == "xMiniDugme")
			{
				if (ShopZaCoinsEkran.miniGamesIzShopa){
					ShopZaCoinsEkran.miniGamesIzShopa = false;
					kontrolaProtoka.UpaliShopZaCoins();
					
				} else {
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
			}	

	}

	void UpaliIgru(string igra)
	{
		PRISATORGameJUCall.GetInstance().logi("MiniGamesEkran  UpaliIgru igra:"+igra);
		// The game number is the text after the first four characters: Igra7 gives 7 and Igra12
		// gives 12. Numbers of 11 and above go to the Android side instead of loading a scene.
		int indeks = int.Parse(igra.Substring(4));
		if (indeks < 11){
			
			Resources.UnloadUnusedAssets();
			Komunikacija.moguNotifikacije = false;

			// When tired, no game starts; the flag set below marks that the tired dialog was
			// opened from here.
			if (!KontrolaEnergija.umoranJe){
				
				// Each built-in game sets izMiniIgrica, logs an entry event when kom exists and
				// loads its scene. Games 3, 4, 5, 7 and 8 also send a counter message first. Game
				// 9 switches room instead of loading a scene, and a number below 11 that matches
				// no branch does nothing beyond the asset unload.
				if (indeks == 1){

					
					KontrolaProtokaKrozEkrane.izMiniIgrica = true;
					
					if (kom != null)
					{
						kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Iks Oks");
					}
					
					Application.LoadLevel("4.IksOks");
					
				} else if (indeks == 2)
				{
					KontrolaProtokaKrozEkrane.izMiniIgrica = true;
					
					if (kom != null)
					{
						kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Jelly Smash");
					}
					
					Application.LoadLevel("2.Smash");	
					
				} else if (indeks == 3){		
					
					KontrolaProtokaKrozEkrane.izMiniIgrica = true;
					
					if (kom != null)
					{
						kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz CatchTheFood");
					}


					if (GameObject.Find("brojacAchivement") != null){
						GameObject.Find("brojacAchivement").SendMessage("PovecajCatchFood");
					}
					

					Application.LoadLevel("9.PandaMajmuni");
					
				} else if (indeks == 4){

					KontrolaProtokaKrozEkrane.izMiniIgrica = true;
					
					if (kom != null)
					{
						kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Jumping");
					}


					if (GameObject.Find("brojacAchivement") != null){
						GameObject.Find("brojacAchivement").SendMessage("PovecajJump");
					}

					Application.LoadLevel("8.Jump");
					
				} 
				else if (indeks == 5){
					
					KontrolaProtokaKrozEkrane.izMiniIgrica = true;
					
					if (kom != null)
					{
						kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Spikes");
					}
					if (GameObject.Find("brojacAchivement") != null){
						GameObject.Find("brojacAchivement").SendMessage("PovecajSpikes");
					}
					Application.LoadLevel("5.Spikes");
					
				} else if (indeks == 6){
					
					KontrolaProtokaKrozEkrane.izMiniIgrica = true;
					
					if (kom != null)
					{
						kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Flappy");
					}
					
					Application.LoadLevel("3.Flappy");
					
				} else if (indeks == 7){

					KontrolaProtokaKrozEkrane.izMiniIgrica = true;
					
					if (kom != null)
					{
						kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz PandavsElly");
					}


					if (GameObject.Find("brojacAchivement") != null){
						GameObject.Find("brojacAchivement").SendMessage("PovecajWatchOut");
					}
					
					Application.LoadLevel("7.WatchOut");
					
				} else if (indeks == 8){

					KontrolaProtokaKrozEkrane.izMiniIgrica = true;
					
					if (kom != null)
					{
						kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Snake");
					}



					if (GameObject.Find("brojacAchivement") != null){
						GameObject.Find("brojacAchivement").SendMessage("PovecajSnake");
					}


					Application.LoadLevel("6.Snake");
					
				} else if (indeks == 9)
				{
					KontrolaProtokaKrozEkrane.izMiniIgrica = true;
					
					kontrolaProtoka.UpaliPKMSobu();
					
				} else if (indeks == 10)
				{
					KontrolaProtokaKrozEkrane.izMiniIgrica = true;
					
					if (kom != null)
					{
						kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz TapTheColor");
					}
					
					Application.LoadLevel("10.TapTheColor");
					
				}
				
				
			} else {
				KontrolaProtokaKrozEkrane.toTiredIzMiniGames = true;
				kontrolaProtoka.UpaliToTiredDijalog();
			}
			
			
			
		} else {
			Debug.Log("upali externu igricu " + indeks);
			OtvoriExternuIgru(indeks.ToString());
		}






	}


	void OtvoriExternuIgru(string ind)	{		
		// Calls the Java method OtvoriIgricu on the current activity, passing the number as a
		// string. The using blocks release both Java references. This works only in an Android
		// player.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using(AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity")) {				
				obj.Call("OtvoriIgricu", new object[1]{ind});
				
			}		
		}
	}


	/// <summary>
	/// Repeats the last game tapped; imeIgre is set only when a tapped name contains Igra.
	/// </summary>
	public void UpaliMiniIgruPoslePotion(){
		UpaliIgru(imeIgre);
	}
	

	/// <summary>
	/// on 0 means press, any other value means release. Release ignores arg and resets the object
	/// saved in pom, so a button still springs back if the pointer moves off it before release.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{		
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null){
				if (GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			} 
		} else {
			if (GameObject.Find(pom) != null){
				if (GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			} 
		}
	}



	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);//isto kao sa HudCamera.transform.forward)  bez ovog plusa nece hitovati u ugao ekrana		
		// Returns the name of the first object hit within 30 units, or an empty string if nothing
		// is hit.
		if (Physics.Raycast(ray, out hit,30f)){									
			return hit.transform.name;
		} 			
		else {			
			return string.Empty;
		}
	}

}
