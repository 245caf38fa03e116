/*
 * Plays panda animations by writing an entry's number into the Animator's integer parameter, then
 * schedules an idle return and an optional delayed sound with coroutines started by name. Public
 * actions stop any pending idle return and play a fixed index into niz_animacija. When an entry
 * with vraca_se_u_idle finishes, Cekaj calls PustiIdle with the last idle mood, and per-mood
 * counters cycle through its variants. Petting alternates entries 2 and 3 through Invoke and a
 * coroutine until ZavrshioGolicanje cancels both. Because StopCoroutine by string only stops
 * coroutines started by string, every start and stop here uses the method name.
 */
using UnityEngine;
using System.Collections;

public class KontrolaAnimacijaTut : MonoBehaviour
{
	/// <summary>
	/// One configurable entry: the Animator value to set, how long it runs before the idle return,
	/// an optional sound with its delay, and whether replaying the same entry first resets the
	/// parameter.
	/// </summary>
	[System.Serializable]
	public class Animacija
	{
		public string ime_animacije;
		public int brojka_animacije;
		public float duzina_animacije;
		public bool ima_zvuk;
		public int broj_zvuka;
		public float kashnjenje_zvuka;
		public bool istaAnimacijaVisePuta=true;
		public bool blokirajKlik = true;
		public bool vraca_se_u_idle = true;
	};

	public Animacija[] niz_animacija;
	public Animator avatarAnimator;
	public KontrolaZvuka pustiZvuk;
	int brojIdleStandardan;
	int brojIdlePiski;
	int brojIdleGladan;
	int brojIdleUmoran;
	/// <summary>
	/// Index of the last entry played; PustiAnimaciju compares against it to detect a replay.
	/// </summary>
	int trenutnaAnimacija = 0;
	int brojIdlePrljaviZubi;
	/// <summary>
	/// The sound delay is passed through this field because StartCoroutine by name takes only one
	/// argument, which is used for the sound number.
	/// </summary>
	float kashnjenje = 0;
	public GameObject trideSve;
	string imePromenljiveAnimatora = "BrojAnimacije";
	/// <summary>
	/// Mood that Cekaj passes to PustiIdle when an animation finishes; razno falls to the default
	/// branch.
	/// </summary>
	string kojiIdle = "razno";

	void Start ()
	{
		Debug.Log ("***** Kontrola Animacije Start ******* ");
	}

	public void ZaustaviCekanja()
	{
		// Stops pending idle returns now and once more 0.05 s later through ZaustaviOpet.
		StopCoroutine ("Cekaj");
		StartCoroutine ("ZaustaviOpet");
	}

	IEnumerator ZaustaviOpet()
	{
		
		yield return new WaitForSeconds (0.05f);
		StopCoroutine ("Cekaj");
	}
	//======================================
	public void PustiAnimacijuBre(int anim)
	{
		StartCoroutine ("PustiAnimaciju",anim);
	}
	
	IEnumerator PustiAnimaciju(int anim)
	{
		// When the same index is replayed and istaAnimacijaVisePuta is set, the parameter is first
		// set to 0 and the coroutine waits briefly, so the value changes before the same number is
		// written again.
		if (anim == trenutnaAnimacija && niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta == true) 
		{
			avatarAnimator.SetInteger (imePromenljiveAnimatora, 0);
			yield return new WaitForSeconds (0.001f);
		}
		trenutnaAnimacija = anim;
		PustiPravuAnimaciju (anim);
	}
	//======================================
	void PustiPravuAnimaciju(int anim)
	{
		Debug.Log ("pusta animaciju: " + anim + " Zabrana Klika: ");
		// The Animator receives the entry's brojka_animacije, not its array index.
		avatarAnimator.SetInteger (imePromenljiveAnimatora, niz_animacija [anim].brojka_animacije);
		if (niz_animacija [anim].vraca_se_u_idle == true) 
		{
			Debug.Log ("animacija " + anim + " zove cekaj");
			// Only entries that return to idle restart the Cekaj timer.
			StopCoroutine("Cekaj");
			StartCoroutine ("Cekaj", niz_animacija [anim].duzina_animacije);
		}

		// Any pending sound from the previous animation is cancelled, even when the new entry has
		// no sound.
		StopCoroutine ("PustiZvukSaKashnjenjem");
		if (niz_animacija [anim].ima_zvuk == true) 
		{
			kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
			StartCoroutine ("PustiZvukSaKashnjenjem", niz_animacija [anim].broj_zvuka);
		}
	}

	IEnumerator Cekaj(float duzina)
	{
		Debug.Log ("*********** ceka ******  " + duzina);
		yield return new WaitForSeconds (duzina);
		PustiIdle(kojiIdle);
	}

	IEnumerator PustiZvukSaKashnjenjem(int zvuk)
	{
		
		yield return new WaitForSeconds (kashnjenje);
		// The delay is reset after use, and the sound plays only while trideSve is active.
		kashnjenje = 0;
		if(trideSve.activeInHierarchy==true)
		{
			pustiZvuk.PustiZvuk(zvuk);
		}
	}

	public void PustiIdle(string odakle)
	{

		// PrekinuoTus only resets the hungry counter; it matches none of the moods below, so it
		// also plays the default idle.
		if(odakle=="PrekinuoTus")
		{
			brojIdleGladan=0;
		}

		if(odakle=="PiskiMuSe")
		{
			Debug.Log("Broj IDle Piski " + brojIdlePiski);
			kojiIdle = "PiskiMuSe";
			// Counter trace for PiskiMuSe starting at 0: 0→8, 1→8, 2→9, 3→8, 4→10 with reset, then
			// the increment gives 1, so later cycles play 8, 9, 8, 10.
			if(brojIdlePiski == 2)
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(9);
			}
			else if(brojIdlePiski == 4)
			{
				pustiZvuk.ZaustaviJedanZvuk(2);
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(10);
				brojIdlePiski=0;
			}
			else
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(8);
				
			}
			brojIdlePiski++;

		}
		else if(odakle=="GladanPanda")
		{
			kojiIdle = "GladanPanda";
			// Same pattern as PiskiMuSe: the first cycle plays 4, 4, 6, 4, 5 and later cycles play
			// 4, 6, 4, 5.
			if(brojIdleGladan == 2)
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(6);
			}
			else if(brojIdleGladan == 4)
			{
				brojIdleGladan=0;
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(5);
			}
			else
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(4);
			}
			brojIdleGladan++;
			Debug.Log("zove idle gladan " + brojIdleGladan);
		}
		else if(odakle=="PrljaviZubi")
		{
			kojiIdle = "PrljaviZubi";
			Debug.Log("zove idle prljavi zubi " + brojIdlePrljaviZubi);
			// From 0 the counter plays entry 0 three times, then 13 at count 3, and restarts at 1,
			// giving 0, 0, 13 afterwards.
			if(brojIdlePrljaviZubi == 3)
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(13);
				brojIdlePrljaviZubi=0;
			}
			else
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(0);
			}
			brojIdlePrljaviZubi++;
			
		}
		else if (odakle == "UmoranPanda")
		{
			Debug.Log("zove idle umoran " + brojIdleUmoran);
			kojiIdle = "UmoranPanda";
			// From 0 it plays 14, 14, 15, then the reset and increment leave the counter at 1, so
			// 14 and 15 alternate.
			if(brojIdleUmoran == 2)
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(15);	
				Debug.Log("zove idle umoran 1");
				brojIdleUmoran=0;	
			}
			else
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(14);	
				Debug.Log("zove idle umoran 2");
			}

			brojIdleUmoran++;


		}
		else if (odakle == "SmorenPanda")
		{
			// kojiIdle is not changed here, so the next idle return uses the previous mood.
			Debug.Log("zove idle smoren ");
			StopCoroutine("Cekaj");
			PustiAnimacijuBre(20);	
			
		}
		else
		{
			// Any other name, including razno, sets the mood to razno and plays entry 0.
			kojiIdle = "razno";
			StopCoroutine("Cekaj");
			PustiAnimacijuBre(0);
			brojIdleStandardan++;
			Debug.Log("zove idle brojIdleSlusanje ");
		}
	}
	//======================================
	public void helloAnim()
	{
		Debug.Log("helloAnim");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(1);
		brojIdleStandardan=0;
	}
	
	//======================================
	// ===================================================
	// Stomak golicanje
	
	public void PoceoGolicanje()
	{

		StopCoroutine("Cekaj");
		Debug.Log("PoceoGolicanje");
		PustiAnimacijuBre(2);
		// Plays entry 2, then entry 3 after 3 s. MazenjeExtended1 goes back to 2 after 2 more
		// seconds and schedules 3 again, so the loop runs until ZavrshioGolicanje.
		Invoke("PustiMazenjeEx1", 3.0f);
	}
	
	void PustiMazenjeEx1()
	{
		Debug.Log("Mazenje Extended");
		CancelInvoke("PustiMazenjeEx1");
		PustiAnimacijuBre(3); 
		StartCoroutine("MazenjeExtended1");
	}
	
	IEnumerator MazenjeExtended1()
	{
		yield return new WaitForSeconds(2.0f);
		PustiAnimacijuBre(2);
		Invoke("PustiMazenjeEx1", 3.0f);
	}
	
	//======================================
	public void ZavrshioGolicanje()
	{
		// Cancels both halves of the petting loop and stops sounds 20 and 18; it starts no
		// animation itself.
		CancelInvoke("PustiMazenjeEx1");
		StopCoroutine("MazenjeExtended1");
		brojIdleStandardan=0;
		pustiZvuk.ZaustaviJedanZvuk(20);
		pustiZvuk.ZaustaviJedanZvuk(18);
	}

	//======================================
	public void JedeKrace()
	{
		Debug.Log("JedeKrace");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(7);
		brojIdleStandardan=0;
	}

	//======================================
	public void Pisanje()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(11);
		brojIdleStandardan=0;
	}
	//======================================
	// ===================================================
	// Olaksa se
	public void OlaksaoSe()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(12);
		brojIdleStandardan=0;
		// Setting the counter to 3 makes the next PrljaviZubi idle play entry 13.
		brojIdlePrljaviZubi = 3;
	}
	//======================================
	// ===================================================
	// Spavanje
	public void NaspavaoSe()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(18);
		brojIdleStandardan=0;
	}
	
	public void SpavaLoop()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(17);
		brojIdleStandardan=0;
	}
	
	public void PripremaSpavanja()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(16);
		brojIdleStandardan=0;
	}
}
