/*
 * Sequences the tutorial rooms and prompts. Start hides the shared room objects and speech
 * bubbles, then opens room index 0 and shows bubble 0 two seconds later. Each public method,
 * called by other tutorial scripts, switches ekrani3d and hudEkrani to the same index, or turns on
 * the next bubble, hand hint or idle animation while hiding earlier bubbles. PreskociTutorijal
 * leaves the tutorial by showing the loader object.
 */
using UnityEngine;
using System.Collections;

public class KontrolaProtokaKrozEkraneTut : MonoBehaviour {

	public KontrolaEkrana3D ekrani3d; 
	public KontrolaEkranaHUDTut hudEkrani;

    public KontrolaAnimacijaTut animacije;

    public KontrolaZvuka kojiZvuk;
	
	public GameObject[] ZajednickoZaSobe;
    public GameObject[] SpeechBubbles;

    public GameObject dodatneAnimacijeDnevnaSoba;

    Komunikacija kom;

	public GameObject lodaer;

    public GameObject rukaKuhinja;
    public GameObject rukaKupatilo;

	void Start () {

        // Komunikacija is optional. If it is absent, kom stays null and PreskociTutorijal skips
        // the ad and event calls.
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

        // The static flag is reset on every scene start so it does not carry over from an earlier
        // run.
        PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba = false;

        // Restoring timeScale lets the WaitForSeconds delays in this and other tutorial coroutines
        // advance.
        Time.timeScale = 1;
		
		Screen.orientation = ScreenOrientation.Portrait;

		for (int i = 0; i < ZajednickoZaSobe.Length; i++)
		{
		    ZajednickoZaSobe[i].SetActive(false);
		}

        for (int i = 0; i < SpeechBubbles.Length; i++)
        {
            SpeechBubbles[i].SetActive(false);
        }

        UpaliSobuDnevnu();
	}


    public void PreskociTutorijal()
    {
        if (kom != null)
        {
            kom.InterstitialReklame("TutorijalSkip");
        }


        if (kom != null)
        {
            kom.LogujFlurryDogadjaj("Tutorijal: Skip");
        }

        // The PrikazaoReward key is written before sounds stop and the loader appears.
        PlayerPrefs.SetString("PrikazaoReward", "sadsa");

        kojiZvuk.ZaustaviSveZvuke();

        lodaer.SetActive(true);
    }

    public void PranjeZubaSoba()
    {
        dodatneAnimacijeDnevnaSoba.SetActive(true);

        // Both controllers always receive the same index, which keeps the 3D and HUD screens in
        // step; 4 is the tooth-brushing screen.
        ekrani3d.PromeniSobu(4);
        hudEkrani.PromeniSobu(4);
    }

    public void StopirajKorutinuMazenjeDnevna()
    {
        // The string form only stops a coroutine started by name, which is how UpaliSobuDnevnu
        // starts it.
        StopCoroutine("UpaliBubblesDnevna");
    }

    IEnumerator UpaliBubblesDnevna()
    {
        yield return new WaitForSeconds(2.0f);

        SpeechBubbles[0].SetActive(true);

        dodatneAnimacijeDnevnaSoba.SetActive(true);
    }

    public void UpaliSobuDnevnu()
    {
        // Bubble order across the methods: 0 here, 1 UpaliDugmeKuhinja, 2 UpaliSobuKuhinju, 3
        // UpaliDugmeKupatilo, 4 UpaliSveZaPranjeZuba, 5 UpaliDugmeSpavaca. SpeechBubbles therefore
        // needs six entries and ZajednickoZaSobe four.
        ZajednickoZaSobe[0].SetActive(true);

        StartCoroutine("UpaliBubblesDnevna");

        ekrani3d.PromeniSobu(0);
        hudEkrani.PromeniSobu(0);
    }

    public void UpaliSobuKuhinju()
    {
        rukaKuhinja.SetActive(false);
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(true);

        dodatneAnimacijeDnevnaSoba.SetActive(false);

        ekrani3d.PromeniSobu(1);
        hudEkrani.PromeniSobu(1);
    }

    public void UpaliSobuKupatilo()
    {
        rukaKupatilo.SetActive(false);

        dodatneAnimacijeDnevnaSoba.SetActive(false);

        ekrani3d.PromeniSobu(2);
        hudEkrani.PromeniSobu(2);
    }

    public void UpaliSobuSpavacu()
    {
        dodatneAnimacijeDnevnaSoba.SetActive(false);

        ekrani3d.PromeniSobu(3);
        hudEkrani.PromeniSobu(3);
    }

    public void UpaliDugmeKuhinja()
    {
        // Shared room objects are only turned off in Start, so each one enabled here stays on for
        // the rest of the tutorial.
        ZajednickoZaSobe[1].SetActive(true);


        rukaKuhinja.SetActive(true);

        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(true);
        animacije.PustiIdle("GladanPanda");
    }

    public void UpaliDugmeKupatilo()
    {
        ZajednickoZaSobe[2].SetActive(true);


        rukaKupatilo.SetActive(true);

        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(false);
        SpeechBubbles[3].SetActive(true);
        animacije.PustiIdle("PiskiMuSe");
    }

    public void UpaliSveZaPranjeZuba()
    {
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(false);
        SpeechBubbles[3].SetActive(false);

        SpeechBubbles[4].SetActive(true);
        animacije.PustiIdle("PrljaviZubi");
    }

    public void UpaliDugmeSpavaca()
    {
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(false);
        SpeechBubbles[3].SetActive(false);
        SpeechBubbles[4].SetActive(false);

        ZajednickoZaSobe[3].SetActive(true);

        SpeechBubbles[5].SetActive(true);
        animacije.PustiIdle("UmoranPanda");
    }
	
}
