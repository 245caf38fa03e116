/*
 * Runs a timed tap game on a grid of elements, each in one of two color states. Tapping an element
 * flips it, and the round is won once every active element shares one state. OnEnable picks two
 * colors, builds a board whose size and coin reward depend on the difficulty tezina, and starts
 * the countdown. Each won round raises tezina, adds a second (up to 10) and builds a new board.
 * When time runs out, the score, high score and coins are stored in PlayerPrefs and the end screen
 * is shown.
 */
using UnityEngine;
using System.Collections;

public class TapTheColorKontroler : MonoBehaviour 
{

    /// <summary>
    /// Taps are raycast from this camera, not from the main one.
    /// </summary>
    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit at press, compared with the one hit at release.
    /// </summary>
    private string rez2dKamera;
    public AudioSource pozMuzika;
    public AudioSource tapSound;
    public AudioSource kadPogine;
    public AudioSource zvukDugme;
    /// <summary>
    /// The two working colors: boje[0] paints the plavo state and boje[1] the crveno state.
    /// </summary>
    public Color32[] boje;
    public Color32[] PaletaBoja;
    /// <summary>
    /// Element transforms indexed by the number in their "Zaba" names; each must carry a
    /// StanjeElementa.
    /// </summary>
    public Transform[] holder;
    /// <summary>
    /// Set when time runs out; taps then only cancel the round check and no longer flip elements.
    /// </summary>
    private bool krajIgre;
    public GameObject pauzaObjekat;
    /// <summary>
    /// Set in Start and never cleared in this class, so resuming the app offers the pause screen
    /// unless a result screen is up.
    /// </summary>
    private bool pauza;
    public TextMesh scoreHudTXT;
    public TextMesh coinHudTXT;
    public TextMesh ukupnoTXT;
    public TextMesh scoreKrajTXT;
    public TextMesh highScoreKrajTXT;
    private int brojNovcica;
    private int score;
    private int brojRunde;
    /// <summary>
    /// Board width and height in columns and rows; their product is the number of active elements a
    /// win requires.
    /// </summary>
    private int sirina = 3;
    private int visina = 4;
    /// <summary>
    /// Difficulty level that chooses board size and coin reward; after 8 it is re-rolled into 2–6.
    /// </summary>
    private int tezina = 1;
    public TextMesh timerText;
    public Transform timerSkale;
    private bool radiTimer;
    public GameObject krajIgreEkran;
    public GameObject revievEkran;
    /// <summary>
    /// Remaining seconds, capped at 10 when time is added.
    /// </summary>
    private float timer = 10;
    /// <summary>
    /// Bar width to remove per remaining second, so the bar empties as the timer reaches zero.
    /// </summary>
    private float korakLoadera;
    /// <summary>
    /// Multiplies the countdown rate; it grows by 0.1 each time tezina reaches 8.
    /// </summary>
    private float faktorUbrzanja = 1;
    private string pom = string.Empty;
    /// <summary>
    /// Makes the game-over bookkeeping in StelujTimer run only once.
    /// </summary>
    private bool poginuoJeFinal;

    
	// Use this for initialization
	void Start () 
    {

       scoreHudTXT.text = 0.ToString();
       coinHudTXT.text = 0.ToString();
       ukupnoTXT.text = 0.ToString();
       pauza = true;

       // Sends "ProveriVideoReklame" with "minigames" to the Komunikacija object, but only if that
       // object exists in the scene.
       if (GameObject.Find("Komunikacija") != null)
       {
           GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
       }


	}

    /// <summary>
    /// Only resumes the countdown; it does not hide pauzaObjekat.
    /// </summary>
    public void Odpauziraj()
    {

    
        radiTimer = true;

    }

    /// <summary>
    /// In Unity, OnEnable runs before Start on the first activation, so Start zeroes the HUD texts
    /// after this setup. tezina and score are not reset here.
    /// </summary>
    void OnEnable()
    {

        brojRunde = 0;
        IzaberiBoje();
        PodesiElementeIBoje();
        UkljuciTimer();




    }

    void PodesiElementeIBoje()
    {

        // Stops any round check still pending from an earlier tap, so it cannot judge the board
        // being rebuilt.
        StopCoroutine("ProveriKraj");

        // Integer Random.Range excludes its upper bound. So level 1 is always 1×2, level 2 is 2
        // wide and 1–2 high, and level 3 is 2–3 wide and 2–4 high. Levels 4–5 are 3 wide and 2–4
        // high, level 6 is 3×3 or 3×4, and level 7 and above are 3×4.
        if (tezina == 1)
        {

            sirina = UnityEngine.Random.Range(1, 2);
            visina = UnityEngine.Random.Range(2, 3);

        }
        else if (tezina == 2)
        {

            sirina = UnityEngine.Random.Range(2, 3);
            visina = UnityEngine.Random.Range(1, 3);
            // Levels above 1 award coins when their board is built: 3 for levels 2–4, 4 for levels
            // 5–7 and 5 for level 8.
            brojNovcica+=3;
            coinHudTXT.text = brojNovcica.ToString();
            
        }
        else if (tezina == 3)
        {

            sirina = UnityEngine.Random.Range(2, 4);
            visina = UnityEngine.Random.Range(2, 5);
            brojNovcica+=3;
            coinHudTXT.text = brojNovcica.ToString();
        }
        else if (tezina == 4)
        {

            sirina = UnityEngine.Random.Range(3, 4);
            visina = UnityEngine.Random.Range(2, 5);
            brojNovcica+=3;
            coinHudTXT.text = brojNovcica.ToString();
        }
        else if (tezina == 5)
        {

            sirina = UnityEngine.Random.Range(3, 4);
            visina = UnityEngine.Random.Range(2, 5);
            brojNovcica += 4;
            coinHudTXT.text = brojNovcica.ToString();
        }
        else if (tezina == 6)
        {

            sirina = UnityEngine.Random.Range(3, 4);
            visina = UnityEngine.Random.Range(3, 5);
            brojNovcica += 4;
            coinHudTXT.text = brojNovcica.ToString();
        }
        else if (tezina == 7)
        {

            sirina = UnityEngine.Random.Range(3, 4);
            visina = UnityEngine.Random.Range(4, 5);
            brojNovcica += 4;
            coinHudTXT.text = brojNovcica.ToString();
        }
        else
        {

            sirina = UnityEngine.Random.Range(3, 4);
            visina = UnityEngine.Random.Range(4, 5);
            brojNovcica += 5;
            coinHudTXT.text = brojNovcica.ToString();
            // At level 8 a new color pair is also drawn.
            IzaberiBoje();


        }



        // Elements must be enabled before PodesiBoje runs, because it counts only active ones.
        PodesiElemente(sirina, visina);
        PodesiBoje(sirina * visina);
    }

    /// <summary>
    /// Draws two palette indices and forces them apart. On a clash the second index moves up one,
    /// or down one when it is the last index; for example, with 5 colors, 4 and 4 become 4 and 3.
    /// PaletaBoja needs at least two entries and boje at least two slots.
    /// </summary>
    void IzaberiBoje()
    {

        int boja1 = UnityEngine.Random.Range(0, PaletaBoja.Length);
        int boja2 = UnityEngine.Random.Range(0, PaletaBoja.Length);
        if(boja2 == boja1)
        {
            if(boja2 == PaletaBoja.Length-1)
            {
                boja2--;

            }
            else
            {
                boja2++;
            }
           
        }

        boje[0] = PaletaBoja[boja1];
        boje[1] = PaletaBoja[boja2];
    
    }	
	// Update is called once per frame
	void Update () 
    {
        //-------------------------------------cekovanje
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While Komunikacija.Chartboost is set, Escape sends "SkloniChartboost" to the
            // Komunikacija object. Otherwise Escape opens the pause screen and stops the timer,
            // unless a pause, review or end screen is already showing.
            if(Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if(!pauzaObjekat.activeSelf && !revievEkran.activeSelf && !krajIgreEkran.activeSelf)
            {

                pauzaObjekat.SetActive(true);
                radiTimer = false;
            }
        }
        //-------------------------------------cekovanje
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
            // Elements react on press rather than release, while buttons wait for release.
            if (rez2dKamera.Contains("Zaba"))
            {
                IxleNexJUCall.GetInstance().logi ("TapTheColorKontroler Update 32222 this.rez2dKamera:" + rez2dKamera);
             
//------------------------------------------novi metod
                   KlikNa2DObjekatDole(rez2dKamera);

            }
         //-------------------------------------cekovanje
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezIspod = RaycastFunct2DCamera(Input.mousePosition);
            // A button click counts only when the press and the release hit the same object.
            if (rez2dKamera == rezIspod)
            {
                
                IxleNexJUCall.GetInstance().logi ("TapTheColorKontroler Update 332 text:" + rezIspod);
                KlikNa2DObjekat(rezIspod);
            }

            // Clears the pressed flag on the object remembered at press, wherever the release
            // lands.
            AnimacijaDugmeta(rez2dKamera, 1);

        }
 
        // The countdown advances every frame, after input is handled.
        StelujTimer();

	}



    /// <summary>
    /// Parses the element index from the name after its first four characters; for example, "Zaba7"
    /// selects holder[7].
    /// </summary>
    void KlikNa2DObjekatDole(string imeObjekta)
    {

        if (imeObjekta.Contains("Zaba"))
        {
            int indeks = int.Parse(imeObjekta.Substring(4));

            if (!krajIgre)
            {
                KlikNaElement(indeks);
            }
            else
            {
                StopCoroutine("ProveriKraj");

            }

        }

    }

    /// <summary>
    /// Only "PauzaDugme" is handled: it plays the button sound, shows the pause screen and stops
    /// the timer.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "PauzaDugme")
        {
            zvukDugme.Play();
            pauzaObjekat.SetActive(true);
            radiTimer = false;
        }

    }


    /// <summary>
    /// When the app resumes (paused is false), the pause screen is shown and the timer stopped,
    /// unless the end or review screen is active.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (!paused && pauza)
        {
            if(!krajIgreEkran.activeInHierarchy && !revievEkran.activeInHierarchy)
            {
                pauzaObjekat.SetActive(true);
                radiTimer = false;

            }


        }

    }



    /// <summary>
    /// Flips one element: it plays the tap animation, swaps the state and recolors the element,
    /// scores the tap, then schedules the round check.
    /// </summary>
    void KlikNaElement(int koji)
    {
    
        this.holder[koji].GetChild(0).GetComponent<Animation>().Stop("ZabaIdle");
        this.holder[koji].GetChild(0).GetComponent<Animation>().Play("KlikNaZabu 1");

        if(this.holder[koji].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa())
        {
            // A plavo element becomes crveno. boje[1] is passed as the delayed color for children
            // 0–2, and boje[0] colors children 3–6 at once; the other branch mirrors this.
            this.holder[koji].GetComponent<StanjeElementa>().PodesiBojuElemnta(boje[1], boje[0]);
            this.holder[koji].GetComponent<StanjeElementa>().PodesiStanje("crveno");
           
        }
        else
        {
            this.holder[koji].GetComponent<StanjeElementa>().PodesiBojuElemnta(boje[0],boje[1]);
            this.holder[koji].GetComponent<StanjeElementa>().PodesiStanje("plavo");
            
        }



        this.tapSound.Play();
        // Each tap scores 1 plus a third of the remaining time, truncated: with score 10 and timer
        // 7.5 the new score is (int)13.5 = 13.
        this.score = (int)(this.score + 1 + timer / 3);
        scoreHudTXT.text = score.ToString();


        // Restarting the check means only the latest tap's check stays pending, so rapid taps are
        // judged once, after the last animation.
        StopCoroutine("ProveriKraj");
        StartCoroutine("ProveriKraj", koji);

        

    }



    /// <summary>
    /// Waits for the tap animation to finish, then takes the state of the first active element,
    /// falling back to holder[0]. It counts the active elements sharing that state. If the count
    /// equals sirina × visina the round is won; otherwise the tapped element returns to its idle
    /// animation.
    /// </summary>
    IEnumerator ProveriKraj(int koji)
    {
        
         yield return new WaitForSeconds(this.holder[koji].GetChild(0).GetComponent<Animation>().GetClip("KlikNaZabu 1").length);
        bool plavoStanje = holder[0].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa();
            for (int i = 0; i < holder.Length; i++)
         {
             if (holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan())
             {
                 plavoStanje = holder[i].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa();

                 break;
             }

         }

         int brojIstih = 0;
         for (int i = 0; i < holder.Length; i++)
         {
             if (holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan() && holder[i].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa() == plavoStanje)
             {
                 brojIstih += 1;
             }

         }

         if (brojIstih == (this.sirina * this.visina))
         {
             this.tezina += 1;
             this.brojRunde += 1;

             // Trace: clearing level 7 makes tezina 8, so faktorUbrzanja rises by 0.1 and level
             // 8's 3×4 board is built. Clearing level 8 makes tezina 9, which is re-rolled into
             // 2–6, so each later climb back to 8 speeds up the timer again.
             if (tezina % 8 == 0)
             {
                 faktorUbrzanja += 0.1f;

             }

             if (tezina > 8)
             {
                 tezina = UnityEngine.Random.Range(2, 7);

             }
             

             PodesiElementeIBoje();
             Debug.Log("Svi su isti KRAJ IGRE "+ tezina);

             // Adds one second; the countdown resumes 0.2 s later.
             PovecajVreme(1);

         }
         else
         {
         this.holder[koji].GetChild(0).GetComponent<Animation>().Play("ZabaIdle");
         }
 
        

  }

    /// <summary>
    /// Logs each transform with its index, for debugging.
    /// </summary>
    void StampajNiz(Transform[] niz)
    {

        for (int i = 0; i < niz.Length; i++)
        {
            Debug.Log("El: " + i + " : " + niz[i]);

        }



    }



    /// <summary>
    /// Gives a random subset of the active elements one state and the rest the other, with the
    /// subset size kol drawn from 1 to n−1. The active elements are copied into red and shuffled in
    /// place (Fisher–Yates, since Range(i, Length) picks from i to the end). A coin flip then
    /// decides whether the first kol elements get plavo or crveno.
    /// </summary>
    void PodesiBoje(int brojElemanata)
    {

          int kol = UnityEngine.Random.Range(1, brojElemanata);

          // red has exactly brojElemanata slots, so the number of active holders must equal sirina
          // × visina.
          Transform[] red = new Transform[brojElemanata];
          int k=0;
          for (int i = 0; i < holder.Length; i++)
          {
              if(holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan())
              {
                 red[k]= holder[i];
                  k+=1;
              }
              
          }
          for (int i = 0; i < red.Length; i++)
        {
            var temp = red[i];
             var randomIndex = UnityEngine.Random.Range(i, red.Length);
             red[i] = red[randomIndex];
             red[randomIndex] = temp;
        }

         int nekaCifra = UnityEngine.Random.Range(0, 100);

         for (int i = 0; i < red.Length; i++)
         {
             if (nekaCifra < 50)
             {
                 if (i < kol)
                 {

                     red[i].GetComponent<StanjeElementa>().PodesiStanje("plavo");
                     red[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[0]);
                 }
                 else
                 {
                     red[i].GetComponent<StanjeElementa>().PodesiStanje("crveno");
                     red[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[1]);

                 }
             }
             else
             {
                 if (i < kol)
                 {

                     red[i].GetComponent<StanjeElementa>().PodesiStanje("crveno");
                     red[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[1]);
                 }
                 else
                 {
                     red[i].GetComponent<StanjeElementa>().PodesiStanje("plavo");
                     red[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[0]);

                 }

             }
         }

        // If every active element still shares holder[0]'s state, holder[0] is flipped so that the
        // board never starts solved.
        bool plavoStanje;

        if (holder[0].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa())
        {
            plavoStanje = true;
        }
        else
        {
            plavoStanje = false;

        }



         int brojIstih = 0;
         for (int i = 0; i < holder.Length; i++)
         {
             if (holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan() && holder[i].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa() == plavoStanje)
             {
                 brojIstih+=1;
             }

         }

         if (brojIstih == (this.sirina * this.visina))
         {
             if (plavoStanje)
             {
                 holder[0].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[1]);
                 holder[0].GetComponent<StanjeElementa>().PodesiStanje("crveno");
             }
             else
             {
                 holder[0].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[0]);
                 holder[0].GetComponent<StanjeElementa>().PodesiStanje("plavo");

             }

         }



    }



     /// <summary>
     /// Disables all elements, then enables visina rows of sirina columns and positions the
     /// columns. Boards with fewer than three rows use rows 1..visina instead of starting at row 0;
     /// for example, a 2×2 board lights rows 1 and 2 of columns 0 and 1.
     /// </summary>
     void PodesiElemente(int sirina,int visina)
    {
        
        float posZaUloz = 0;
        float posKol = 0;

        UgasiSveElemente();


        if(visina<3)
        {
            for (int i = 1; i < visina + 1; i++)
            {
                UpaliOdredjenBrojElemenata(i, sirina);
            }

        }
        else
        {
            for (int i = 0; i < visina; i++)
            {
                UpaliOdredjenBrojElemenata(i, sirina);
            }


        }


        // With two columns, they sit at x = ±1. Otherwise column 0 goes to −1.62 and column 1 to
        // 0, which also places the single column of a one-wide board at 0.
        if(sirina ==2)
        {
            this.transform.GetChild(0).localPosition = new Vector3(-1f,0,0);
            this.transform.GetChild(1).localPosition = new Vector3(1f,0,0);


        }else
        {
            this.transform.GetChild(0).localPosition = new Vector3(-1.62f, 0, 0);
            this.transform.GetChild(1).localPosition = new Vector3(0f, 0, 0);

        }



    }



    /// <summary>
    /// Enables the element in row red of each used column; a one-wide board uses only column 1.
    /// </summary>
    void UpaliOdredjenBrojElemenata(int red, int kolikoEl)
    {

        if (kolikoEl == 1)
        {
            for (int i = 1; i < kolikoEl + 1; i++)
            {
                this.transform.GetChild(i).GetChild(red).gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < kolikoEl; i++)
            {
                this.transform.GetChild(i).GetChild(red).gameObject.SetActive(true);
            }

        }

    }



    /// <summary>
    /// Deactivating the active holders also clears their aktivanElement flags, through
    /// StanjeElementa.OnDisable.
    /// </summary>
    void UgasiSveElemente()
    {
        for (int i = 0; i < holder.Length; i++)
        {
            holder[i].gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// While radiTimer is set, drains timer by deltaTime × faktorUbrzanja and shrinks the bar
    /// toward zero. The step korakLoadera is the bar width divided by the time left, and the Lerp
    /// by deltaTime removes that step times deltaTime. For example, width 24.3, timer 10 and
    /// deltaTime 0.02 give a step of about 2.43 and a new width of about 24.25.
    /// </summary>
    void StelujTimer()
    {
        if (radiTimer)
        {

            this.timer -= Time.deltaTime*faktorUbrzanja;
            this.korakLoadera = this.timerSkale.localScale.x / timer;

            if (timer < 0)
            {
               
                // If the timer is switched back on after the game ended, later ticks stop here, so
                // coins and scores are not saved twice.
                if(poginuoJeFinal)
                {
                    return;
                }
                poginuoJeFinal = true;
                radiTimer = false;


                 krajIgre = true;
             
                this.kadPogine.Play();
                 this.krajIgreEkran.SetActive(true);
                
                // Adds this run's coins to the stored total; ukupnoTXT shows only this run's
                // coins.
                int upisano = PlayerPrefs.GetInt("brojKoina");
                int noviUpis = upisano + brojNovcica;
                PlayerPrefs.SetInt("brojKoina",noviUpis);
                this.ukupnoTXT.text = brojNovcica.ToString();

                this.scoreKrajTXT.text = score.ToString();

                // The stored high score is replaced only when beaten, and is shown either way.
                if (PlayerPrefs.GetInt("scoreTapTheColor", 0) < score)
                {
                    PlayerPrefs.SetInt("scoreTapTheColor", score);

                }
                this.highScoreKrajTXT.text = PlayerPrefs.GetInt("scoreTapTheColor", 0).ToString();

                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("ScoreZaTapTheColor", score);

                }


              
                 

            }
           
            // Execution continues after the game-over block, so the final frame still updates the
            // label and the bar.
            timerText.text = Mathf.RoundToInt(timer).ToString();
            float staraSirina = this.timerSkale.localScale.x;
            float ciljnaSirina = this.timerSkale.localScale.x - korakLoadera;

            float novaSirina = Mathf.Lerp(staraSirina, ciljnaSirina, Time.deltaTime);
            this.timerSkale.localScale = new Vector3(novaSirina, 1, 1);
        }
        

    }

    public void OdgledaoTapTheColorVideo()
    {
        PoginuoSigurno();
    }

    /// <summary>
    /// Ends the run from the review screen. It hides that screen, stores coins and high score as
    /// the timeout path does, and shows the end screen.
    /// </summary>
    public void PoginuoSigurno()
    {
        
        revievEkran.SetActive(false);
        int upisano = PlayerPrefs.GetInt("brojKoina");
        int noviUpis = upisano + brojNovcica;
        PlayerPrefs.SetInt("brojKoina", noviUpis);
        this.ukupnoTXT.text = brojNovcica.ToString();

        this.scoreKrajTXT.text = score.ToString();

        if (PlayerPrefs.GetInt("scoreTapTheColor", 0) < score)
        {
            PlayerPrefs.SetInt("scoreTapTheColor", score);

        }
        this.highScoreKrajTXT.text = PlayerPrefs.GetInt("scoreTapTheColor", 0).ToString();

        this.krajIgreEkran.SetActive(true);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ScoreZaTapTheColor", score);

        }

    }


    /// <summary>
    /// Resets the bar to its full width of 24.3 and starts the countdown from the current timer
    /// value, which this method does not reset.
    /// </summary>
    void UkljuciTimer()
    {
        this.timerSkale.localScale = new Vector3(24.3f, 1,1);
        this.krajIgre = false;
        this.radiTimer = true;
        this.timerText.text = timer.ToString();
       this.korakLoadera = this.timerSkale.localScale.x / timer;

    }

    /// <summary>
    /// Adds time to the countdown, capped at 10 s, and widens the bar by time × korakLoadera,
    /// clamped to 0–24.3. The timer is stopped here and restarted by NastaviTimer 0.2 s later;
    /// stopping that coroutine first keeps only one restart pending. For example, timer 6.2 plus 1
    /// gives 7.2, while 9.5 plus 1 is capped at 10.
    /// </summary>
    void PovecajVreme(float time)
    {
        this.radiTimer = false;
        this.timer += time;
        if (this.timer > 10.0f)
        {
            this.timer = 10.0f;

        }
        timerText.text = Mathf.RoundToInt(timer).ToString();
        float staraSirina = this.timerSkale.localScale.x;
        float novaSirina = staraSirina + time * this.korakLoadera;
        novaSirina = Mathf.Clamp(novaSirina, 0, 24.3f);
        this.timerSkale.localScale = new Vector3(novaSirina, 1, 1);

        StopCoroutine("NastaviTimer");
        StartCoroutine("NastaviTimer");



    }

    IEnumerator NastaviTimer()
    {
        yield return new WaitForSeconds(0.2f);
        this.radiTimer = true;

    }
  

    /// <summary>
    /// With on equal to 0, stores the pressed name in pom and sets its Animator bool
    /// "dugmePritisnuto". Any other value clears the bool on the stored name, not on arg.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }


    /// <summary>
    /// Returns the name of the nearest collider hit within 30 units along the HudCamera ray through
    /// the screen point, or an empty string on a miss.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        var ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }


        return string.Empty;
    }

}
