/*
 * Runs the watch-out minigame. Each round PustiLevoVeliki or PustiDesnoVeliki enables one left and
 * one right part of Delovi, and Levo and Desno slide toward each other at a speed that grows with
 * the score. A tap on either half of the screen makes that side jump, and half a second later
 * ProveriSkok compares x positions and awards two points once per round. KrajJedne messages
 * schedule Nova, which picks a new random layout. A Poginuo message saves coins and the high score
 * and then shows the end screen, while Kraj, Poentirao and the click counters gate all these
 * paths.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class KontrolaWatchOut : MonoBehaviour {

	public AudioSource NovcicSound, GameOver, Jump, dugme;
	public SpriteRenderer Belo, Sivo, Belo2, Sivo2;
	/// <summary>
	/// Scales every movement step. At the starting Brzina of 0.06, 0.06 * 50 gives 3 world units
	/// per second.
	/// </summary>
	private float Mnozi = 50;
	public GameObject PrvaPozadina, DrugaPozadina;
	public Color[] Boje;
	public TextMesh Brojka, BrojkaCoins, BrojkaCoinsFinal;
	/// <summary>
	/// Current score, which rises by two per scored round. At death it is shown as coins and added
	/// to the saved coin total.
	/// </summary>
	private int broj;
	private float Brzina = 0.06f; 
	public Transform Levo, Desno;
	public GameObject[] Delovi;
	/// <summary>
	/// Jumps taken this round on each side, each either 0 or 1. Taps are accepted until both reach
	/// 1, and Nova resets them.
	/// </summary>
	private int BrojKlikaLevo = 0, BrojKlikaDesno = 0;
	/// <summary>
	/// LevoVeliki records which pair of Delovi this round uses. Kraj is set on death and stops
	/// scoring, new rounds and position resets.
	/// </summary>
	private bool LevoVeliki, prva = true, Kraj;
	public GameObject KrajEkran;
	public TextMesh ScoreText, HighscoreText;
	private int BojaPoRedu;
	private string rez, pom = string.Empty;
	private bool Pauza = false;
	/// <summary>
	/// Set by the first successful check of a round, so that a second pending ProveriSkok cannot
	/// score again.
	/// </summary>
	private bool Poentirao;
	public GameObject PauzaEkran, HUD;
    private Komunikacija kom;
	public GameObject novcic, Levo1, Levo2, Desno1, Desno2, zvezdice;

	// Use this for initialization
	void Start ()
	{
        // Picks the first layout with an even chance, the same way every later round does in Nova.
        if (Random.Range(0, 100) < 50)
        {
            PustiLevoVeliki();
        }
        else
        {
            PustiDesnoVeliki();
        }

        if(GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

    }
	
	/// <summary>
	/// Moves Belo to the next colour in Boje. It is called when the score is a multiple of five,
	/// which with steps of two means 10, 20, 30 and so on.
	/// </summary>
	public void PromeniBoju ()
	{
		BojaPoRedu++;
		Belo.color = Boje[BojaPoRedu];
	}
	
	/// <summary>
	/// TriggerMali sends this when a collider whose name contains Veliki enters it. The score is
	/// added to the stored coin total, and the higher of the score and the saved HighScoreWatch is
	/// shown and reported to Komunikacija.
	/// </summary>
	public void Poginuo ()
	{
		HUD.SetActive(false);
		Debug.Log("Kraj");
		GameOver.Play();
		Kraj = true;
		ScoreText.text = broj.ToString();
		BrojkaCoinsFinal.text = broj.ToString();
		
		// A missing key reads as 0, so the first game stores just its own score.
		int brojKoina = PlayerPrefs.GetInt("brojKoina");
		int sum = brojKoina + broj;
		PlayerPrefs.SetInt("brojKoina",sum);
	
		if (PlayerPrefs.HasKey("HighScoreWatch")) 
		{
			int rekord = PlayerPrefs.GetInt("HighScoreWatch");
			
			// A tie keeps the old record, which is then reported unchanged.
			if(rekord < broj)
			{
				HighscoreText.text = broj.ToString();
				PlayerPrefs.SetInt("HighScoreWatch", broj);

                if (GameObject.Find("Komunikacija"))
                {
                    GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", broj, SendMessageOptions.DontRequireReceiver);
                }
            }
			else
			{
				HighscoreText.text =  rekord.ToString();

                if (GameObject.Find("Komunikacija"))
                {
                    GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", rekord, SendMessageOptions.DontRequireReceiver);
                }
			}
		}
	
		else
		{
			HighscoreText.text = broj.ToString();
			PlayerPrefs.SetInt("HighScoreWatch", broj);

            if (GameObject.Find("Komunikacija"))
            {
                GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", broj, SendMessageOptions.DontRequireReceiver);
            }
        }
		
		// UpaliZadnji shows the end screen after one second of scaled game time.
		StartCoroutine("UpaliZadnji");

		// Removes one object with this name, as Instantiate names a clone, if one is still in the
		// scene.
		if(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)") != null)
		{
			Destroy(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)"));
		}
	}
	
	IEnumerator UpaliZadnji() {
		yield return new WaitForSeconds(1f);
		KrajEkran.SetActive(true);
	}
	
	/// <summary>
	/// Runs 0.5 s after a tap; a point is given only if the left figure has already passed the
	/// right one on the x axis, and once a round even when both sides jump.
	/// </summary>
	IEnumerator ProveriSkok ()
	{
		yield return new WaitForSeconds(0.5f);
		if(!Kraj)
		{
			// Uses whichever of Levo1/Levo2 and Desno1/Desno2 is active, and scores if the left
			// one's x is now greater than the right one's. For example, 0.4 against -0.2 scores.
			bool poen = false;
			if(Levo1.activeInHierarchy == true)
			{
				if(Desno1.activeInHierarchy == true) 
				{
					if(Levo1.transform.position.x > Desno1.transform.position.x)
					{
						poen = true;
					}
				}
				else
				{
					if(Levo1.transform.position.x > Desno2.transform.position.x)
					{
						poen = true;
					}
				}
			}
			else if(Desno1.activeInHierarchy == true)
			{
				if(Levo2.transform.position.x > Desno1.transform.position.x)
				{
					poen = true;
				}
			}
			else 
			{
				if(Levo2.transform.position.x > Desno2.transform.position.x)
				{
					poen = true;
				}
			}

			// Only the first success per round counts. The coin is toggled off and on so it is
			// re-enabled even if already active, and Novcic is restarted so the stars appear 0.7 s
			// after this point.
			if(poen && !Poentirao)
			{
				Poentirao = true;
				novcic.SetActive(false);
				novcic.SetActive(true);
				StopCoroutine("Novcic");
				StartCoroutine("Novcic");
				NovcicSound.Play();
				// Two points per pass. From 8 to 10, 10 % 5 == 0 changes the colour, and because
				// 10 is not below 10, Brzina grows by 0.002. From 6 to 8 it grows by 0.003.
				broj++;
				broj++;
				if(broj % 5 == 0)
				{
					PromeniBoju();
				}
				if(broj < 10)
				{
					Brzina = Brzina + 0.003f;
				}
				else if(broj < 20)
				{
					Brzina = Brzina + 0.002f;
				}
				else
				{
					Brzina = Brzina + 0.002f;
				}
				
				Brojka.text = broj.ToString();
				BrojkaCoins.text = broj.ToString();
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	/// <summary>
	/// After 0.7 s, spawns zvezdice at the coin's first child and hides the coin.
	/// </summary>
	IEnumerator Novcic()
	{
		yield return new WaitForSeconds(0.7f);
		GameObject zvez = Instantiate(zvezdice);
		zvez.transform.position = novcic.transform.GetChild(0).transform.position;
		novcic.SetActive(false);
	}
	
	/// <summary>
	/// When the app goes to the background during play, this opens the pause screen and freezes
	/// time. The checks keep it from firing after death or while already paused.
	/// </summary>
	void OnApplicationPause(bool paused) {
		if(paused == true && !Kraj && !PauzaEkran.activeInHierarchy)
		{
			Debug.Log("pauza");
			Pauza = true;
			Time.timeScale = 0;
			PauzaEkran.SetActive(true);
			HUD.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// While this static flag on Komunikacija is set, both taps and movement are frozen.
		if(Komunikacija.Chartboost)
		{
			return;
		}

		// A tap is taken only while at least one side still has its jump, the game is running and
		// the pause screen is closed.
		if (Input.GetMouseButtonDown (0) && (BrojKlikaLevo != 1 || BrojKlikaDesno != 1) && !Kraj && !PauzaEkran.activeInHierarchy)
		{
					// The pause button only animates on press; pausing happens on release below.
					rez = RaycastFunct(Input.mousePosition);
					if (rez == "PauzaDugme")
					{
                        AnimacijaDugmeta(rez, 0);
                    }
					else if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 0)
					{
						if(BrojKlikaLevo == 0)
						{
							Jump.Play();
							KlikLevo();
							BrojKlikaLevo++;
							// On the round's first jump any leftover check is stopped before a new
							// one starts. The second jump runs another check alongside it, and
							// Poentirao keeps both from scoring.
							if(BrojKlikaDesno + BrojKlikaLevo == 1)
							{
								StopCoroutine("ProveriSkok");
							}
							StartCoroutine("ProveriSkok");
						}
					}
					else
					{
						if(BrojKlikaDesno == 0)
						{
							Jump.Play();
							KlikDesno();
							BrojKlikaDesno++;
							if(BrojKlikaDesno + BrojKlikaLevo == 1)
							{
								StopCoroutine("ProveriSkok");
							}
							StartCoroutine("ProveriSkok");
						}
					}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// Release is handled even after death. AnimacijaDugmeta(rez, 1) releases the button
			// stored at press time, whatever rez is now.
			rez = RaycastFunct(Input.mousePosition);
			if(rez == "PauzaDugme")
			{
				Debug.Log("pauza");
				dugme.Play();
				Pauza = true;
				Time.timeScale = 0;
				PauzaEkran.SetActive(true);
				HUD.SetActive(false);
			}
			AnimacijaDugmeta(rez, 1);
		}
		
		// After death only the side chosen by LevoVeliki keeps sliding.
		if (!PauzaEkran.activeInHierarchy) 
		{
			if(!Kraj)
			{
				// MoveTowards toward a far target at x = ±1000 gives a constant-speed slide: Levo
				// moves toward +x and Desno toward -x.
				Levo.transform.position = Vector3.MoveTowards(Levo.transform.position, new Vector3(1000, Levo.transform.position.y, 0), Brzina * Time.deltaTime * Mnozi);
				Desno.transform.position = Vector3.MoveTowards(Desno.transform.position, new Vector3(-1000, Desno.transform.position.y, 0), Brzina * Time.deltaTime * Mnozi);
			}
			else if(LevoVeliki)
			{
				Levo.transform.position = Vector3.MoveTowards(Levo.transform.position, new Vector3(1000, Levo.transform.position.y, 0), Brzina * Time.deltaTime * Mnozi);
			}
			else
			{
				Desno.transform.position = Vector3.MoveTowards(Desno.transform.position, new Vector3(-1000, Desno.transform.position.y, 0), Brzina * Time.deltaTime * Mnozi);
			}
		}

	}
	
	/// <summary>
	/// Restarts play without a reload. Kraj must be cleared first, because VratiPozicije does
	/// nothing while Kraj is set.
	/// </summary>
	public void PocniOpet ()
	{
		Kraj = false;
		VratiPozicije();
		broj = 0;
		Brojka.text = "0";
		BrojKlikaLevo = 0;
		BrojKlikaDesno = 0;
		Poentirao = false;
	}
	
	/// <summary>
	/// Plays Skok on whichever left part is active: Delovi[0] when LevoVeliki is true, otherwise
	/// Delovi[1].
	/// </summary>
	public void KlikLevo ()
	{
		Debug.Log("KlikLevo");
		if(LevoVeliki)
		{
			Delovi[0].GetComponent<Animation>().Play("Skok");
		}
		else
		{
			Delovi[1].GetComponent<Animation>().Play("Skok");
		}
	}
	
	/// <summary>
	/// Reached by messages from ZavrshioSkok and SkriptaOpet. Stopping Nova first leaves only one
	/// pending round change when messages repeat.
	/// </summary>
	public void KrajJedne ()
	{
		StopCoroutine("Nova");

		if(!Kraj)
		{
			StartCoroutine("Nova");
		}
	}

	IEnumerator Nova()
	{
		// The gap before the next round shrinks with the score: 0.5 s below 5, 0.4 s below 10, 0.3
		// s below 20, then 0.2 s. With broj at 12 it waits 0.3 s.
		if(broj < 5)
		{
			yield return new WaitForSeconds(0.5f);
		}
		else if(broj < 10)
		{
			yield return new WaitForSeconds(0.4f);
		}
		else if(broj < 20)
		{
			yield return new WaitForSeconds(0.3f);
		}
		else 
		{
			yield return new WaitForSeconds(0.2f);
		}
		// Checked again because death may have come during the wait.
		if(!Kraj)
		{
			// Click counters and the pass are cleared here, which lets both sides jump and score
			// again in the new round.
			BrojKlikaLevo = 0;
			BrojKlikaDesno = 0;
			Poentirao = false;
			if(Random.Range(0, 100) < 50)
			{
				PustiLevoVeliki();
			}
			else
			{
				PustiDesnoVeliki();
			}
		}
	}
	
	/// <summary>
	/// Right-side counterpart of KlikLevo: Delovi[3] when LevoVeliki is true, otherwise Delovi[2].
	/// </summary>
	public void KlikDesno ()
	{
		if(LevoVeliki)
		{
			Delovi[3].GetComponent<Animation>().Play("Skok");
		}
		else
		{
			Delovi[2].GetComponent<Animation>().Play("Skok");
		}
	}
	
	/// <summary>
	/// Puts the four parts back at local x = ±2.55, and both Levo and Desno at (-10, 1.01). It is
	/// skipped once Kraj is set, so the death scene keeps its positions.
	/// </summary>
	public void VratiPozicije()
	{
		if (!Kraj)
		{
			Delovi[0].transform.localPosition = new Vector3(-2.55f, 0, 0);
			Delovi[1].transform.localPosition = new Vector3(-2.55f, 0, 0);
			Delovi[2].transform.localPosition = new Vector3(2.55f, 0, 0);
			Delovi[3].transform.localPosition = new Vector3(2.55f, 0, 0);
			
			Levo.transform.localPosition = new Vector3(-10f, 1.01f, 0);
			Desno.transform.localPosition = new Vector3(-10f, 1.01f, 0);
		}

	}
	
	/// <summary>
	/// Enables parts 1 and 2 and disables 0 and 3. PustiLevoVeliki does the opposite, so one left
	/// and one right part are active.
	/// </summary>
	public void PustiDesnoVeliki()
	{
		LevoVeliki = false;
		VratiPozicije();
		Delovi[0].SetActive(false);
		Delovi[1].SetActive(true);
		Delovi[2].SetActive(true);
		Delovi[3].SetActive(false);
	}
	
	public void PustiLevoVeliki ()
	{
		LevoVeliki = true;
		VratiPozicije();
		Delovi[0].SetActive(true);
		Delovi[1].SetActive(false);
		Delovi[2].SetActive(false);
		Delovi[3].SetActive(true);
	}

	/// <summary>
	/// When on is 0 this presses: it stores the name in pom and sets dugmePritisnuto. Any other
	/// value releases the object named in pom, whatever arg is.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if(GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the camera ray through the
	/// tap, or an empty string if nothing is hit.
	/// </summary>
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
