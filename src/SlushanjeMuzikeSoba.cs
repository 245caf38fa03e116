/*
 * Runs the music-listening screen. Five AudioSources form a looping playlist: when a song ends the
 * next one starts, and the last wraps back to the first. PustiPesmu is the single entry point for
 * playing, switching and toggling a song, and it keeps pustenaPesma and pesmaJePustena in step
 * with the play and stop buttons, the highlighted title and the avatar's dance. While the screen
 * is enabled, a repeating call pays 5 coins every 15 seconds. OnDisable stops the audio and resets
 * state, so the next visit starts a new random song.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

public class SlushanjeMuzikeSoba : MonoBehaviour {


    public Transform PandaModel;
    public Transform Velicina3DModela;
	public xmlParser xml;
	public KontrolaEnergija energija;
    public KontrolaZvuka kojiZvuk;
		public ScreenShotKontroler slikaj;
	public GameObject soundOfIco;
	public GameObject playDugme;
	public GameObject stopDugme;
	public GameObject[] ikonicePlay;
	public GameObject[] ikoniceStop;
	public Color crnaBoja;
	public Color zlatnaBoja;
    public Camera HudCamera;
    private string rez2dKamera;
	public GameObject[] imenaPesama;
	public TextMesh trenutnaPesmaText;
	public AudioSource[] pesmeAudio;
	public Animator playlistAnim,avatarAnim;
	/// <summary>
	/// True while the playlist panel is raised; Back, a tap on empty space and picking a song lower
	/// it.
	/// </summary>
	bool playlistaPrikazana;
	/// <summary>
	/// True while pustenaPesma is playing and false after a stop, so the next PustiPesmu on that
	/// song starts it instead of stopping it.
	/// </summary>
	bool pesmaJePustena;
	/// <summary>
	/// Index 0 to 4 of the current song, or -1 before the first song starts and after OnDisable.
	/// </summary>
	private int pustenaPesma = -1;
	/// <summary>
	/// Offset 0, 1 or 2 added to PrvaAnimacijaIgranje to pick the avatar's dance.
	/// </summary>
	private int brojAnim =0;
    /// <summary>
    /// Base value of the BrojAnimacije parameter; the dances use 52, 53 and 54.
    /// </summary>
    private int PrvaAnimacijaIgranje = 52;

	/// <summary>
	/// Text keys by song index: song 0 uses key 2 and song 4 uses key 6.
	/// </summary>
	private int[] brojkeZatxt = new int[] {2,3,4,5,6};
    public KontrolaAnimacija animacije;
    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;

    public GameObject novcic;
    public GameObject zvezdiceEfekat;
    private Komunikacija kom;

    private string pom = string.Empty;

    void PodesiVelicinuPande(){
        int velicinaPande = PlayerPrefs.GetInt("VelicinaPande",1);
        // Stored size level defaults to 1; only values 1 to 6 move the model and set a scale,
        // while rotation is reset for any value.
        if(velicinaPande == 1){
            PandaModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel1;
        }else if(velicinaPande == 2){
            PandaModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel2;
        }else if(velicinaPande == 3){
            PandaModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel3;
        }else if(velicinaPande == 4){
            PandaModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
        }else if(velicinaPande == 5){
            PandaModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel5;
        }else if(velicinaPande == 6){
            PandaModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
        }
        Velicina3DModela.eulerAngles = Vector3.zero;
    }
    void OnEnable() {
        // kom is assigned only when the object is found, so a failed lookup keeps the value from
        // an earlier visit.
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        if (kom != null)
        {
            kom.LogujFlurryDogadjaj("SlusanjeMuzikeEkran");
        }
        kojiZvuk.ZaustaviSveZvuke();
        PodesiVelicinuPande();
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        // The avatar starts on the base dance value before the first song picks an offset.
        avatarAnim.SetInteger("BrojAnimacije",PrvaAnimacijaIgranje);
        // MuzikaOn 1, which is also the default, means sound on; any other value, such as the 2
        // written by ToggleSound, means muted.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            SettingsEkran.muzika = true;
        }
        else
        {
            SettingsEkran.muzika = false;
        }   if (SettingsEkran.muzika)
	{
            soundOfIco.SetActive(false);
            // AudioListener.volume mutes or restores all game audio at once, not only the songs.
            AudioListener.volume = 1;
		}
		else
	{
            soundOfIco.SetActive(true);
            AudioListener.volume = 0;
		}
	    // Range(0,5) picks a song index from 0 to 4; pustenaPesma is -1 here, so PustiPesmu takes
	    // its first branch and starts that song.
	    PustiPesmu(UnityEngine.Random.Range(0,5));
        // First coin after 15 seconds, then one every 15 seconds until OnDisable cancels the
        // repeat.
        InvokeRepeating("DodajNovcice",15f,15f);
    }
    void DodajNovcice(){
        // Each reward runs as its own coroutine; the 0.7 passed in is the delay before the coin is
        // collected.
        StartCoroutine("DajNovcic",0.7f);
    }
    IEnumerator DajNovcic(float time)
    {
        // Shows the coin with sound 24 and waits time seconds, then spawns the star effect, hides
        // the coin, parks its first child at x 100 and adds 5 coins.
        novcic.SetActive(true);
        kojiZvuk.PustiZvuk(24);
        yield return new WaitForSeconds(time);
        Instantiate(zvezdiceEfekat);
        novcic.SetActive(false);
        novcic.transform.GetChild(0).position = new Vector3(100,0,0);
        CoinsKontroler.brojKoina += 5;
    }
    void OnDisable() {
        // Cancelling the repeat stops further rewards, and stopping each source ends the music;
        // resetting pustenaPesma to -1 makes the song picked by the next OnEnable count as new.
        CancelInvoke("DodajNovcice");
        if(novcic != null)
            novcic.SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            pesmeAudio[i].Stop();
        }
        pesmaJePustena = false;
        pustenaPesma = -1;
        playlistaPrikazana = false;
        // Playlist is lowered so it starts hidden on the next visit.
        playlistAnim.SetBool("playlistPodignut",false);
    }
    void PustiPesmu(int song)
    {
        // Three cases: a different song stops every source and starts the new one; the same song
        // while stopped starts it again; the same song while playing stops it. For example, with
        // song 2 playing, PustiPesmu(2) stops it, and a second PustiPesmu(2) starts it from the
        // beginning because Stop rewound it.
        if (song != pustenaPesma)
        {
            // The pending auto-advance is cancelled before a new one is scheduled for this clip's
            // length, so only one timer runs.
            StopCoroutine("PustiSledecuPesmu");
            for (int i = 0; i < 5; i++)
            {
                pesmeAudio[i].Stop();
            }
            pesmeAudio[song].Play();
            PustioPesmu(song);
            pustenaPesma = song;
            pesmaJePustena = true;
            // When the clip's length has elapsed, PustiSledecuPesmu moves on to the next index.
            StartCoroutine("PustiSledecuPesmu", pesmeAudio[song].clip.length);
        }
        else if (pesmaJePustena == false)
        {
            StopCoroutine("PustiSledecuPesmu");
            pesmeAudio[song].Play();
            PustioPesmu(song);
            pustenaPesma = song;
            pesmaJePustena = true;
            StartCoroutine("PustiSledecuPesmu", pesmeAudio[song].clip.length);
        }
        else if (pesmaJePustena)
        {
            StopirajPesmu(song);
        }
    }
    void PustioPesmu(int song)
    {
        // Each call moves brojAnim to a different value among 0, 1 and 2: from 0 to 1 or 2, from 2
        // to 0 or 1, and from 1 to 0 or 2 with equal odds, so consecutive songs never reuse the
        // same dance.
        if (brojAnim == 0)
        {
            brojAnim = UnityEngine.Random.Range(1, 3);
        }
        else if (brojAnim == 2)
        {
            brojAnim = UnityEngine.Random.Range(0, 2);
        }
        else
        {
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                brojAnim = 0;
            }
            else
            {
                brojAnim = 2;
            }
        }
        avatarAnim.enabled=true;
        avatarAnim.SetInteger("BrojAnimacije", PrvaAnimacijaIgranje + brojAnim);
        stopDugme.SetActive(true);
        playDugme.SetActive(false);
        // Title comes from the XML text table, using the song's key from brojkeZatxt.
        trenutnaPesmaText.text = xml.VratiMiTekst2(brojkeZatxt[song]).ToString();
        // The playing song's title turns gold, shifts to x 0.362 and shows its play icon; every
        // other title turns black at x 0 with its icon hidden, and each keeps its y.
        for(int i=0;i<5;i++){
            if(i == song){
                imenaPesama[i].GetComponent<TextMesh>().color = zlatnaBoja;
                imenaPesama[i].transform.localPosition = new Vector3(0.362f, (imenaPesama[i].transform.localPosition).y, 0f);
                ikonicePlay[i].SetActive(true);
            }else{
                imenaPesama[i].GetComponent<TextMesh>().color = crnaBoja;
                imenaPesama[i].transform.localPosition = new Vector3(0.0f, (imenaPesama[i].transform.localPosition).y, 0f);
                ikonicePlay[i].SetActive(false);
            }
        }
    }
    IEnumerator PustiSledecuPesmu(float vremeTrajanja)
    {
        // Waits the whole clip length, then advances one index and wraps 4 to 0; the next index
        // always differs from the current one, so PustiPesmu takes its first branch.
        yield return new WaitForSeconds(vremeTrajanja);
        int pom = pustenaPesma + 1;
        if (pom == 5)
        {
            pom = 0;
        }
        PustiPesmu(pom);
    }
	void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                // Back closes an open playlist first and only leaves for the living room when the
                // playlist is already closed.
                if (playlistaPrikazana)
                {
                    playlistaPrikazana = false;
                    playlistAnim.SetBool("playlistPodignut", false);
                }
                else
                    kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
            }
        }

        if (Input.GetMouseButtonDown(0))
        { // pocetak pipova
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta( rez2dKamera , 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string temp = RaycastFunct2DCamera(Input.mousePosition);
            // Any matching press and release is passed on without a Dugme check, including two
            // misses with empty names, which lets a tap on empty space close the playlist.
            if (rez2dKamera == temp )
            {
                KlikNa2DObjekat(temp);
            }
			AnimacijaDugmeta( rez2dKamera , 1);


        }
    }

	void TogglePlaylist(){
        Debug.Log("toggle playlist");
		// Flips the panel state and the Animator's playlistPodignut flag together, keeping the two
		// matched.
		if (playlistaPrikazana)
        {
            playlistaPrikazana = false;
            playlistAnim.SetBool("playlistPodignut", false);
		}
		else
        {
            playlistaPrikazana = true;
            playlistAnim.SetBool("playlistPodignut", true);
		}
	}
	void StopirajPesmu(int song)
	{
        // Cancels auto-advance so a stopped song does not jump to the next one when its length
        // elapses.
        StopCoroutine("PustiSledecuPesmu");
        animacije.PKMIdle();
		stopDugme.SetActive(false);
		playDugme.SetActive(true);
		pesmaJePustena = false;
		pesmeAudio[song].Stop();
		ikonicePlay[song].SetActive(false);
        imenaPesama[song].transform.localPosition = new Vector3(0.0f, (imenaPesama[song].transform.localPosition).y, 0f);
	}
	void NastaviPesmu(int song)
    {
        pesmaJePustena = true;
        PustiPesmu(song);
        ikonicePlay[song].SetActive(true);
		imenaPesama[song].transform.localPosition = new Vector3(0.0f, (imenaPesama[song].transform.localPosition).y, 0f);
	}
	void ToggleSound()
  {
		// Flips music on or off, writes 1 or 2 to MuzikaOn so OnEnable restores the choice later,
		// and mutes or restores all audio through AudioListener.volume.
		if (SettingsEkran.muzika)
		{
        SettingsEkran.muzika = false;
        PlayerPrefs.SetInt("MuzikaOn", 2);
        soundOfIco.SetActive(true);
        AudioListener.volume = 0;
        	}
			else
		{
        SettingsEkran.muzika = true;
        PlayerPrefs.SetInt("MuzikaOn", 1);
        soundOfIco.SetActive(false);
        AudioListener.volume = 1;
        	}

	}
    void KlikNa2DObjekat(string imeObjekta)
    {
        Debug.Log(imeObjekta );
        if (imeObjekta == "BackDugme")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
        }
        else if (imeObjekta == "PlaylistDugme")
        {
            kojiZvuk.PustiZvuk(0);
            TogglePlaylist();
        }
        else if (imeObjekta == "PreviousDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // Previous wraps from 0 to 4 and next wraps from 4 to 0; since the index differs from
            // the current one, either always starts a new song.
            int pom = pustenaPesma - 1;
            if (pom == -1)
            {
                pom = 4;
            }
            PustiPesmu(pom);

        }
        else if (imeObjekta == "NextDugme")
        {
            kojiZvuk.PustiZvuk(0);
            int pom = pustenaPesma + 1;
            if (pom == 5)
            {
                pom = 0;
            }
            PustiPesmu(pom);
        }
        else if (imeObjekta == "StopDugme")
        {
            kojiZvuk.PustiZvuk(0);
            StopirajPesmu(pustenaPesma);
        }
        else if (imeObjekta == "PlayDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // Only reachable while stopped, because PustioPesmu hides the play button; PustiPesmu
            // then restarts the current song.
            PustiPesmu(pustenaPesma);
            stopDugme.SetActive(true);
            playDugme.SetActive(false);
        }
        else if (imeObjekta.Contains("PesmaDugme"))
        {
            kojiZvuk.PustiZvuk(0);
            // Song buttons are named PesmaDugme followed by the index; the 10-character prefix is
            // cut off, so PesmaDugme3 parses to 3. Tapping the song already playing stops it.
            int pom = int.Parse(imeObjekta.Substring(10));
            Debug.Log("pom je " + pom);
            PustiPesmu(pom);
            playlistaPrikazana = false;
            playlistAnim.SetBool("playlistPodignut", false);
        }
        else if (imeObjekta == "MuteDugme")
        {
			kojiZvuk.PustiZvuk(0);
            ToggleSound();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
			kojiZvuk.PustiZvuk(0);
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        } else if (imeObjekta == "ScreenshotDugme")
        {
			// Screenshot plays sound 58 instead of the usual click.
			kojiZvuk.PustiZvuk(58);
			slikaj.Slikaj();
        }
        else if (imeObjekta == string.Empty && playlistaPrikazana)
        {
            playlistaPrikazana = false;
            playlistAnim.SetBool("playlistPodignut", false);
        }
    }
    void AnimacijaDugmeta(string arg, int on)
    { // Animacija dugmeta da se spusta kad se klikne na njega
        // An on value of 0 presses the named button and remembers its name in pom; other values
        // release the remembered one.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // 30-unit ray from the HUD camera; a miss returns an empty string.
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
