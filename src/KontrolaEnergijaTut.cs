/*
 * Holds the tutorial's four room energy values on a 0–100 scale and shows them on the room
 * buttons, easing each displayed value toward its target every frame. Awake starts every room at
 * 10 and trenutnaVrednostCistoceZuba at 0. Tutorial steps call Mazenje, PojeoHranuTut, Pishkio and
 * SpavaTut, which raise a value in timed coroutine steps. The first two of these then tell the
 * flow controller to enable the next room's button. Other public methods add to, subtract from or
 * set the values and clamp them to 0–100.
 */
using UnityEngine;
using System.Collections;

public class KontrolaEnergijaTut : MonoBehaviour
{
	public KontrolaProtokaKrozEkraneTut otvoriSobu;
	private int energijaDnevnaSoba = 100;
	private int energijaKuhinjaSoba = 100;
	/// <summary>
	/// These initial values are replaced in Awake before anything else in this class reads them.
	/// </summary>
	private int energijaKupatiloSoba = 20;
	private int energijaSpavacaSoba = 100;
	private int trenutnaVrednostCistoceZuba = 25;
	/// <summary>
	/// Displayed values that Update eases toward the targets; the starting value of -1 differs from
	/// every target, so easing begins on the first frame.
	/// </summary>
	private float trenutnaVrednostDnevna = -1.0f;
	private float trenutnaVrednostKuhinja = -1.0f;
	private float trenutnaVrednostKupatilo = -1.0f;
	private float trenutnaVrednostSpavaca = -1.0f;
	/// <summary>
	/// Fraction of the remaining gap closed each frame, so the easing speed depends on the frame
	/// rate. Example: easing from -1 toward 10, the first frame shows -1 + 0.1 × 11 = 0.1.
	/// </summary>
	private float brzinaLerpa = 0.1f;


	public GameObject srce;
	bool poceoMazenje = false;
	/// <summary>
	/// While true, Update eases srce's scale toward skale; PovecajDnevnuZa1 sets it and
	/// PrestaniSrce clears it.
	/// </summary>
	bool lerpujSrce = false;
	float skale;
	public DugmeSoba dnevnaDugme;
	public DugmeSoba kuhinjaDugme;
	public DugmeSoba kupatiloDugme;
	public DugmeSoba spavacaDugme;


	/// <summary>
	/// True until Start runs; OnApplicationPause logs only after that.
	/// </summary>
	bool palimIgru = true;

	void Awake()
	{
		
		energijaDnevnaSoba = 10;
		energijaKuhinjaSoba = 10;
		energijaKupatiloSoba = 10;
		energijaSpavacaSoba = 10;
		trenutnaVrednostCistoceZuba = 0;
		dnevnaDugme.PodesiProgress (energijaDnevnaSoba);
		kuhinjaDugme.PodesiProgress (energijaKuhinjaSoba);
		// The bathroom button shows energijaKupatiloSoba plus trenutnaVrednostCistoceZuba as a
		// single value.
		kupatiloDugme.PodesiProgress (energijaKupatiloSoba+trenutnaVrednostCistoceZuba);
		spavacaDugme.PodesiProgress (energijaSpavacaSoba);
	}

	// Use this for initialization
	void Start ()
	{
		palimIgru = false;
	}
	// ===================================================
	// ===================================================
	// ===================================================
	public void Mazenje()
	{
		// The guard lets petting start the fill only once, because poceoMazenje is not reset
		// anywhere in this class.
		if (poceoMazenje == false) 
		{
			poceoMazenje = true;
			StartCoroutine ("DodajEnergijuDnevnaza3sec");
		}
	}

	IEnumerator DodajEnergijuDnevnaza3sec()
	{
		// Adds a third of the gap each second using integer division, then forces 100. Example:
		// from 10 the gap of 90 adds 30 three times to reach 100; from 11 the gap of 89 adds 29
		// three times to reach 98 before the jump to 100. One second later the kitchen button is
		// enabled.
		int razlika = 100 - energijaDnevnaSoba;

		for(int i=0;i<3 ;i++)
		{
			energijaDnevnaSoba+=(razlika/3);
			ProveriEnergijuDnevna ();
			yield return new WaitForSeconds (1.0f);
		}
		energijaDnevnaSoba=100;
		ProveriEnergijuDnevna();
		yield return new WaitForSeconds (1.0f);
		otvoriSobu.UpaliDugmeKuhinja();
							
	}
	

	//pozove se u kuhinji kada pojede hranu
	public void PojeoHranuTut()
	{
		StartCoroutine ("DodajEnergijuKuhinjaza1sec");
	}
	
	
	IEnumerator DodajEnergijuKuhinjaza1sec()
	{
		// Waits 2 s, sets the kitchen value to 100, and 1 s later enables the bathroom button.
		yield return new WaitForSeconds (2.0f);
		energijaKuhinjaSoba=100;
		ProveriEnergijuKuhinja();
		yield return new WaitForSeconds (1.0f);
		otvoriSobu.UpaliDugmeKupatilo();
	}
	

	public void Pishkio()
	{
		StartCoroutine("PovecavajPostpeneo");
	}

	IEnumerator PovecavajPostpeneo()
	{
		// Four steps of a fifth of the gap to 75, then the value is forced to 75. Example: from 10
		// the gap of 65 adds 13 four times to reach 62, then jumps to 75.
		int razlika = 75-energijaKupatiloSoba;
		
		for(int i=0;i<4 ;i++)
		{
			energijaKupatiloSoba+=(razlika/5);
			ProveriEnergijuKupatilo ();
			yield return new WaitForSeconds (1.0f);
		}
		energijaKupatiloSoba=75;
		ProveriEnergijuKupatilo();
	}

	public void SpavaTut()
	{
		StartCoroutine("PovecavajPostpeneoSpavanjeTUT");
	}

	IEnumerator PovecavajPostpeneoSpavanjeTUT()
	{
		// Five steps of a fifth of the gap; the final assignment of 100 is not followed by a
		// check. Example: from 10 the gap of 90 adds 18 five times and reaches 100 inside the
		// loop.
		int razlika = 100-energijaSpavacaSoba;
		
		for(int i=0;i<5 ;i++)
		{
			energijaSpavacaSoba+=(razlika/5);
			ProveriEnergijuSpavanje ();
			yield return new WaitForSeconds (1.0f);
		}
		energijaSpavacaSoba=100;
	}

	//===============================================
	//===============================================
	void ProveriEnergijuDnevna()
	{
		if(energijaDnevnaSoba < 10)
		{
		}
	}
	//===============================================
	void ProveriEnergijuKuhinja()
	{
		if(energijaKuhinjaSoba < 10)
		{
		}
	}
	//===============================================
	void ProveriEnergijuKupatilo()
	{

		if(energijaKupatiloSoba < 5)
		{
		}

		if(energijaKupatiloSoba < 30)
		{
			if (PlayerPrefs.HasKey ("Pisa") == false)
			{
			}
		} 

	}
	//===============================================
	void ProveriEnergijuSpavanje()
	{
		if(energijaSpavacaSoba < 10)
		{

		}

		// At full energy while SpavacaSoba reports the avatar asleep, this sends
		// ProbudiAvataraKadaSeNaspava to the active object named 3SobaSpavaca2d, if it is found.
		if( energijaSpavacaSoba >= 100 && SpavacaSoba.spavaAvatar == true)
		{
		 
			Debug.Log ("Probudi Pandu");
			if(GameObject.Find ("3SobaSpavaca2d")!=null)
			{
				GameObject.Find ("3SobaSpavaca2d").SendMessage("ProbudiAvataraKadaSeNaspava");
			}
			

		}
	}
	//===============================================
	void ProveriEnergijuCistoceZuba()
	{
		if(trenutnaVrednostCistoceZuba < 5)
		{
		}
		Debug.Log ("Vrednost Cistoce Zuba " + trenutnaVrednostCistoceZuba);
	}

	//===============================================
	//===============================================
	void ProveriDnevnuSobu()
	{
	
	}
	
	
	//===============================================
	void ProveriKuhinju()
	{
		
	}
	//===============================================
	void ProveriKupatilo()
	{
		
	}
	//===============================================
	void ProveriSpavacu()
	{
		
	}
	//===============================================
	void ProveriCistocu()
	{
		
	}
	//===============================================
	void ProveriCistocuZuba()
	{

	}



	//===============================================
	//===============================================
	void Tajmer()
	{

	}

	void SmanjiDnevnuZa1()
	{

		if(energijaDnevnaSoba > 0)
		{
			energijaDnevnaSoba--;
		}
		ProveriEnergijuDnevna();
	}

	public void PrestaniSrce()
	{
		lerpujSrce = false;
	}

	/// <summary>
	/// Adds 3 per call, caps the value at 100, and sets the heart's target scale to energy/100
	/// before starting its easing. Example: 98 becomes 101, is capped to 100, and gives a scale of
	/// 1.
	/// </summary>
	void PovecajDnevnuZa1()
	{
		if(energijaDnevnaSoba < 100)
		{
			energijaDnevnaSoba+= 3;
		}
		if(energijaDnevnaSoba >= 100)
		{
			energijaDnevnaSoba = 100;
		}
		skale = energijaDnevnaSoba / 100.0f;

		if(skale <= 1)
		{
			lerpujSrce = true;
		}
		ProveriEnergijuDnevna();
	}

	void SmanjiKuhinjuZa1()
	{
		if(energijaKuhinjaSoba > 0)
		{
			energijaKuhinjaSoba--;
		}
		ProveriEnergijuKuhinja();
	}

	void SmanjiSpavacuZa1()
	{
		if(energijaSpavacaSoba > 0)
		{
			energijaSpavacaSoba--;
		}
		ProveriEnergijuSpavanje();
	}

	void PovecajSpavacuZa1()
	{
		if(energijaSpavacaSoba < 100)
		{
			energijaSpavacaSoba += 1;
		}
		ProveriEnergijuSpavanje();

	}

	// Update is called once per frame
	void Update ()
	{
		if(lerpujSrce==true)
		{
			// Lerping by Time.deltaTime covers that fraction of the remaining gap each frame, so
			// the scale approaches skale without an exact final step.
			srce.transform.localScale = Vector3.Lerp(srce.transform.localScale,new Vector3(skale,skale,skale), Time.deltaTime);
		}

		if (Mathf.Abs (trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f) 
		{
			trenutnaVrednostDnevna= Mathf.Lerp (trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
			dnevnaDugme.PodesiProgress (trenutnaVrednostDnevna);
		}

		if (Mathf.Abs (trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f) 
		{
			trenutnaVrednostKuhinja = Mathf.Lerp (trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
			kuhinjaDugme.PodesiProgress (trenutnaVrednostKuhinja);
		}
		// The bathroom display target is the same sum that Awake shows.
		if (Mathf.Abs (trenutnaVrednostKupatilo - (energijaKupatiloSoba+trenutnaVrednostCistoceZuba)) > 0.01f) 
		{
			trenutnaVrednostKupatilo= Mathf.Lerp (trenutnaVrednostKupatilo, energijaKupatiloSoba+trenutnaVrednostCistoceZuba, brzinaLerpa);
			kupatiloDugme.PodesiProgress (trenutnaVrednostKupatilo);
		}
		if (Mathf.Abs (trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f) 
		{
			trenutnaVrednostSpavaca = Mathf.Lerp (trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
			spavacaDugme.PodesiProgress (trenutnaVrednostSpavaca);
		}

	}
	//===============================================
	// ===================================================
	// ======================= 
	public void DodajEnergijuDnevna(int en)
	{
		energijaDnevnaSoba += en;
		if(energijaDnevnaSoba > 100)
		{
			energijaDnevnaSoba = 100;
		}
		ProveriEnergijuDnevna ();
	}
	//======================= 
	public void DodajEnergijuKuhinja(int en)
	{
		energijaKuhinjaSoba += en;
		if(energijaKuhinjaSoba > 100)
		{
			energijaKuhinjaSoba = 100;
		}
		ProveriEnergijuKuhinja ();
	}
	
	//=======================
	public void OpraniZubi()
	{
		// Update then raises the bathroom display by 25 above energijaKupatiloSoba.
		trenutnaVrednostCistoceZuba = 25;
	}
	
	//=======================
	public void DodajEnergijuSpavanje(int en)
	{
		Debug.Log ("dodaje " + en);
		energijaSpavacaSoba += en;
		if(energijaSpavacaSoba > 100)
		{
			energijaSpavacaSoba = 100;
		}
		ProveriEnergijuSpavanje ();
	}
	//======================= 
	public void SmanjiEnergijuSpavanje(int en)
	{
		// Subtraction is clamped at 0, just as additions are capped at 100.
		energijaSpavacaSoba -= en;
		if(energijaSpavacaSoba < 0)
		{
			energijaSpavacaSoba = 0;
		}
		ProveriEnergijuSpavanje ();
	}
	
	// ===================================================
	// ======================= 
	public void PopioPotionEnergijaSpavanje()
	{
		// Potions set the value straight to 100; only the displayed value eases toward it in
		// Update.
		energijaSpavacaSoba =100;
		ProveriEnergijuSpavanje ();
	}
	public void PopioPotionHungry()
	{
		energijaKuhinjaSoba =100;
		ProveriEnergijuKuhinja ();
		
	}
	
	void OnApplicationPause (bool paused)
	{
		if(palimIgru==false)
		{
			if(paused==true)
			{
				Debug.Log("Ide na pauzu");
			}
			if(paused==false)
			{
				Debug.Log("Vraca se sa pauze");
			}
		}
	}
	
}
