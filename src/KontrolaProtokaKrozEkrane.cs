/*
 * Routes the game between rooms, full-screen panels and dialogs. Room methods set the shared room
 * objects, record the index in the static kojaSoba, and pass it to both KontrolaEkrana3D and
 * KontrolaEkranaHUD. Panel methods first hide all rooms with UgasiSobe and then open one
 * KontrolaFullScreenEkrana panel. Start picks the first view from static flags and PlayerPrefs,
 * and may open one dialog with game time frozen. Reward dialogs add directly to
 * CoinsKontroler.brojKoina, which then animates and stores the new balance.
 */
using UnityEngine;
using System;

public class KontrolaProtokaKrozEkrane : MonoBehaviour
{

    public KontrolaEkrana3D ekrani3d;
    public KontrolaEkranaHUD hudEkrani;
    public KontrolaFullScreenEkrana fullscreenEkrani;
    public KontrolaDijaloga dijalozi;
    public KontrolaAnimacija animacije;
    public KontrolaZvuka kojiZvuk;
    public KontrolaBubbles kontrolaBubbles;

    public GameObject ZajednickoZaSobe;
    public GameObject dodatneAnimacijeDnevnaSoba;
    public GameObject miniGamesDugme;
    public static bool aktivanBubble;

    /// <summary>
    /// Only the methods that assign it change it (values 0 to 3, 9, 10, 13 and 14). Views 4 to 8,
    /// 11 and 12 leave it alone, so UpaliPrethodnuSobu reopens the last of those rooms.
    /// prethodnaSoba takes the old value each time but is not read in this class.
    /// </summary>
    public static int kojaSoba;
    public static int prethodnaSoba;
    public static bool RasteSad;

    /// <summary>
    /// Static, so a value set before this scene loads is still there when Start reads and clears
    /// it.
    /// </summary>
    public static bool izMiniIgrica = false;

    public static bool toTiredIzMiniGames;

    public GameObject[] ugasiUTeretatni;
    public DugmiciSredina podesiDugmiceDnevna;
    public GameObject teretanaSoba;
    public TextMesh rewardText;
    public GameObject[] rewardObjekti;
    public GameObject SpavacaSobaObjekat;

    private void Awake()
    {
        // When the PrvuiPutPodesiVreme key is missing, StaroVremeIzlaz is seeded with the current
        // time as a ToBinary number in a string. Start parses it back with Convert.ToInt64 and
        // DateTime.FromBinary.
        if (!PlayerPrefs.HasKey("PrvuiPutPodesiVreme"))
        {
            PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
            PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString());
        }
    }
    void Start()
    {
        GPlaySkripta.mozeDisable = true;
        RasteSad = false;
        aktivanBubble = false;
        toTiredIzMiniGames = false;
        Screen.orientation = ScreenOrientation.Portrait;
        Komunikacija.moguNotifikacije = true;
        prethodnaSoba = 0;
        LevelKontroler.level = PlayerPrefs.GetInt("TrenutniLevel", 1);

        DateTime trenutniDatum = DateTime.Now;
        var staroVremeBinarno = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));
        DateTime staroVremeIzlaz = DateTime.FromBinary(staroVremeBinarno);
        TimeSpan razlikaUVremenu = trenutniDatum.Subtract(staroVremeIzlaz);
        // Whole days, truncated: 9 days 23 hours gives 9, which is below the 10 needed for the
        // reward.
        int razlika = (int)razlikaUVremenu.TotalDays;

        Debug.Log("_______________________Sesija je _______________________" + PlayerPrefs.GetInt("Sesija"));
        Debug.Log("_______________________Da li treba volume ekran_______________________ " + Komunikacija.upaliVolumeEkran);
        Debug.Log("_______________________Razlika u danima je_______________________ " + razlika);
        Debug.Log("_______________________Vracam se iz mini igrica_______________________ " + izMiniIgrica);

       // Returning from mini games skips every startup dialog and reopens the mini games panel
       // after unloading unused assets.
       if (izMiniIgrica == true)
        {
            Resources.UnloadUnusedAssets();
            izMiniIgrica = false;
            UpaliMiniGames();
        }
        else
        {
            if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
            {
                SpavacaSoba.spavaAvatar = true;
                UpaliSobuSpavacu();
            }
            else
            {
                UpaliSobuDnevnu();
                // At most one dialog opens, checked in this order. Each sets Time.timeScale to 0,
                // so scaled timers such as CoinsKontroler's 0.01 s steps and WaitForSeconds stop
                // until time is restored.
                if (razlika >= 10)
                {
                    UpaliRewardDijalog("notif");
                    Time.timeScale = 0;
                }
                else if (PlayerPrefs.GetInt("Sesija") == 4)
                {
                    UpaliRate1Dijalog();
                    // Moving Sesija to 5 stops this branch from matching again at the next start.
                    PlayerPrefs.SetInt("Sesija", 5);
                    Time.timeScale = 0;
                }
                else if (Komunikacija.upaliVolumeEkran && !PlayerPrefs.HasKey("PrikazaoVolumeDijalog"))
                {
                    // The key is written before the dialog is shown, so the volume dialog appears
                    // at most once while the key stays stored.
                    PlayerPrefs.SetString("PrikazaoVolumeDijalog", "ssss");
                    UpaliVolumeDijalog();
                    Time.timeScale = 0;
                }
            }
            // Runs whenever the game is not returning from mini games, including the
            // OstavljenDaSpava path; the message is sent only if the object exists in the scene.
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "sss");
            }
        }
        // Cleared on every path, so the volume check only sees a value set since the previous
        // Start.
        Komunikacija.upaliVolumeEkran = false;
    }
    void UgasiZaTeretanu()
    {
        // Used for room 14: switches podesiDugmiceDnevna to PodesiDugmiceTeretana and hides every
        // ugasiUTeretatni object.
        podesiDugmiceDnevna.PodesiDugmiceTeretana();
        for (int i = 0; i < ugasiUTeretatni.Length; i++)
        {
            ugasiUTeretatni[i].SetActive(false);
        }

    }
    void UpaliPosleTeretane()
    {
        // Reverses UgasiZaTeretanu by reapplying PodesiDugmice and re-enabling every
        // ugasiUTeretatni entry. With Komunikacija.kupioInapp set, entry 10 is hidden again, so
        // the array then needs at least 11 entries.
        podesiDugmiceDnevna.PodesiDugmice();
        for (int i = 0; i < ugasiUTeretatni.Length; i++)
        {
            ugasiUTeretatni[i].SetActive(true);
        }
        if (Komunikacija.kupioInapp)
        {
            ugasiUTeretatni[10].SetActive(false); //ugasi suncobran dugme
        }
        
    }
    public void TeretanaSoba()
    {
        // Unlike the four main rooms, this leaves miniGamesDugme and any open full-screen panel as
        // they are; PranjeZubaSoba does the same.
        animacije.UgasiSlushanje();
	    animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive(true);
        UgasiZaTeretanu();
        dodatneAnimacijeDnevnaSoba.SetActive(false);
        prethodnaSoba = kojaSoba;
        kojaSoba = 14;
        ekrani3d.PromeniSobu(14);
        hudEkrani.PromeniSobu(14);
    }
    public void PranjeZubaSoba()
    {
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive(true);
        dodatneAnimacijeDnevnaSoba.SetActive(true);
        prethodnaSoba = kojaSoba;
        kojaSoba = 13;
        ekrani3d.PromeniSobu(13);
        hudEkrani.PromeniSobu(13);
    }

	public void UpaliSobuDnevnu()
	{
		// Rooms 0 to 3 share one sequence: close panels, show ZajednickoZaSobe, restore the
		// objects hidden for room 14, then record and pass the index. Only room 0 also shows
		// dodatneAnimacijeDnevnaSoba and miniGamesDugme.
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
        UpaliPosleTeretane();
        dodatneAnimacijeDnevnaSoba.SetActive(true);
		miniGamesDugme.SetActive(true);
		prethodnaSoba = kojaSoba;
		kojaSoba = 0;
		ekrani3d.PromeniSobu(0);
		hudEkrani.PromeniSobu(0);
	}
	public void UpaliSobuKuhinju()
	{
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
        UpaliPosleTeretane();
        dodatneAnimacijeDnevnaSoba.SetActive(false);
		miniGamesDugme.SetActive(false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 1;
		ekrani3d.PromeniSobu(1);
		hudEkrani.PromeniSobu(1);
	}
	public void UpaliSobuKupatilo()
	{
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
        UpaliPosleTeretane();
        dodatneAnimacijeDnevnaSoba.SetActive(false);
		miniGamesDugme.SetActive(false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 2;
		ekrani3d.PromeniSobu(2);
		hudEkrani.PromeniSobu(2);
	}
	public void UpaliSobuSpavacu()
	{
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
        UpaliPosleTeretane();
        dodatneAnimacijeDnevnaSoba.SetActive(false);
		miniGamesDugme.SetActive(false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 3;
		ekrani3d.PromeniSobu(3);
		hudEkrani.PromeniSobu(3);
	}

	public void UpaliDecorSobuDnevnu()
	{
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        // Views 4 to 8, 11 and 12 hide ZajednickoZaSobe and pass an index to both screen
        // controllers without touching kojaSoba; only view 4 keeps dodatneAnimacijeDnevnaSoba on.
        ZajednickoZaSobe.SetActive(false);
		dodatneAnimacijeDnevnaSoba.SetActive(true);
        ekrani3d.PromeniSobu(4);
		hudEkrani.PromeniSobu(4);
	}
	public void UpaliDecorSobuKuhinju()
	{
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive(false);
		dodatneAnimacijeDnevnaSoba.SetActive(false);
        ekrani3d.PromeniSobu(5);
		hudEkrani.PromeniSobu(5);
	}
	public void UpaliDecorSobuKupatilo()
	{
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive(false);
		dodatneAnimacijeDnevnaSoba.SetActive(false);
        ekrani3d.PromeniSobu(6);
		hudEkrani.PromeniSobu(6);
	}
	public void UpaliDecorSobuSpavacu()
	{
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive(false);
		dodatneAnimacijeDnevnaSoba.SetActive(false);
        ekrani3d.PromeniSobu(7);
		hudEkrani.PromeniSobu(7);
	}
	public void UpaliDressUpSobu()
	{
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive(false);
		dodatneAnimacijeDnevnaSoba.SetActive(false);
		ekrani3d.PromeniSobu(8);
		hudEkrani.PromeniSobu(8);
	}

	public void UpaliSlushanjeMuzikeSobu()
	{
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive(false);
		dodatneAnimacijeDnevnaSoba.SetActive(false);
		// Rooms 9 and 10 hide ZajednickoZaSobe like the views, but they do record themselves in
		// kojaSoba.
		prethodnaSoba = kojaSoba;
		kojaSoba = 9;
		ekrani3d.PromeniSobu(9);
		hudEkrani.PromeniSobu(9);
	}
	public void UpaliSviranjeKlaviraSobu()
	{
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive(false);
		dodatneAnimacijeDnevnaSoba.SetActive(false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 10;
		ekrani3d.PromeniSobu(10);
		hudEkrani.PromeniSobu(10);
	}
	public void UpaliPKMSobu()
	{
        animacije.UgasiSlushanje();
        // This view alone passes 0 to ZaustaviCekanje; every other caller here passes 1.
        animacije.ZaustaviCekanje(0);
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(false);
		dodatneAnimacijeDnevnaSoba.SetActive(false);
		ekrani3d.PromeniSobu(11);
		hudEkrani.PromeniSobu(11);
	}
	public void UpaliSlikanjeKameromSobu()
	{
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        fullscreenEkrani.UgasiSveEkrane();
        ZajednickoZaSobe.SetActive(false);
		dodatneAnimacijeDnevnaSoba.SetActive(false);
		ekrani3d.PromeniSobu(12);
		hudEkrani.PromeniSobu(12);
	}
	void UgasiSobe()
	{
		// Hides every room-level object, including sve3D through UgasiSve, before a panel opens.
		// It leaves kojaSoba unchanged, so UpaliPrethodnuSobu can bring the room back.
		ZajednickoZaSobe.SetActive(false);
		dodatneAnimacijeDnevnaSoba.SetActive(false);
		ekrani3d.UgasiSve();
		hudEkrani.UgasiSve();
	}
	public void UpaliPrethodnuSobu()
	{
		fullscreenEkrani.UgasiSveEkrane();
        // Rebuilds the room from kojaSoba alone. ZajednickoZaSobe is switched on for rooms below
        // 4, 13 and 14 but never switched off here, so for rooms 9 and 10 it keeps the hidden
        // state UgasiSobe left.
        if (kojaSoba < 4 || kojaSoba == 13 || kojaSoba == 14)
        {
            ZajednickoZaSobe.SetActive(true);
        }
        if (kojaSoba == 14)
        {
            UgasiZaTeretanu();
        }
        else
        {
            UpaliPosleTeretane();
        }

        if (kojaSoba == 0 || kojaSoba == 4)
        {
            dodatneAnimacijeDnevnaSoba.SetActive(true); //0,4
        }
        else
        {
            dodatneAnimacijeDnevnaSoba.SetActive(false);

        }
        // Rooms 1, 2, 3 and 14 hide miniGamesDugme; every other index, including 9, 10 and 13,
        // shows it.
        if (kojaSoba == 1 || kojaSoba == 2 || kojaSoba == 3 || kojaSoba == 14)
        {
            miniGamesDugme.SetActive(false);
        }
        else
        {
            miniGamesDugme.SetActive(true);
        }
		ekrani3d.PromeniSobu(kojaSoba);
		hudEkrani.PromeniSobu(kojaSoba);
	}
	/// <summary>
	/// Each panel method calls UgasiSobe first, then asks KontrolaFullScreenEkrana for one panel
	/// index, which also stops animations and clears bubbles.
	/// </summary>
	public void UpaliSaveGameEkran()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(14);
	}
	public void UpaliLoadGameEkran()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(13);
	}
	public void UpaliSettings()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(0);
	}
	public void UpaliHowToPlay()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(1);
	}
	public void UpaliLeagalandSupport()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(5);
	}
	public void UpaliPrivacy()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(10);
	}
	public void UpaliCredits()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(11);
	}

	public void UpaliSavePandsEkran()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(16);
	}
	public void UpaliSubscribeEkran()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(18);
	}
	public void UpaliShare()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(7);
	}
	public void UpaliLevelUp()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(2);
		// The level, mini games and coin shop panels also call UpaliPosleTeretane, which
		// re-enables the objects room 14 hid while the rooms stay off.
		UpaliPosleTeretane();
	}
	public void UpaliLevelUpRaste()
	{
		RasteSad = true;
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(17);
		UpaliPosleTeretane();
	}
	public void UpaliLevelUpNovi()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(12);
		UpaliPosleTeretane();
	}
	public void UpaliLevelInfo()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(3);
		UpaliPosleTeretane();
	}
	public void UpaliMiniGames()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(4);
		UpaliPosleTeretane();
	}
	public void UpaliFrizider()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(9);
	}
	public void UpaliShopZaCoins()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(6);
		UpaliPosleTeretane();
	}
	public void UpaliBuyFullGame()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(15);
	}
	public void UpaliOdabirJezika()
	{
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(8);
	}
	public void GreskaUSnimanjuNaClaud()
	{

	}
	public void ProveriNetIliClaud()
	{
		
	}
	public void UspesnoSnimljenoNaClaud()
	{
		
	}
	public void UpaliSpecialOffer()
	{
		
		// Dialogs are opened by index through KontrolaDijaloga. For dialog 6 this class sets
		// rewardObjekti and rewardText beforehand.
		dijalozi.PrikaziDijalog(7);
	}
    public void UpaliTryThese()
    {

        dijalozi.PrikaziDijalog(10);
    }
    public void UpaliRate1Dijalog()
	{
		dijalozi.PrikaziDijalog(0);
	}
	public void UpaliRate2Dijalog()
	{
		dijalozi.PrikaziDijalog(1);
	}
	public void UpaliToTiredDijalog()
	{
		dijalozi.PrikaziDijalog(2);
	}
	public void UpaliNotEnoughCoinsDijalog()
	{
		dijalozi.PrikaziDijalog(3);
	}
	public void UpaliLockedUntilLevelDijalog()
	{
		dijalozi.PrikaziDijalog(4);
	}
	public void UpaliWatchVideoDijalog()
	{
		dijalozi.PrikaziDijalog(5);
	}
    public void UpaliMikrofonEkranIOS()
    {
        dijalozi.PrikaziDijalog(9);
    }
	public void UpaliVolumeDijalog()
	{
		dijalozi.PrikaziDijalog(8);
	}
	public void UpaliRewardDijalog(string odakle)
	{
       // Setup runs before dialog 6 opens. An odakle other than the three handled values leaves
       // the previous icon and text in place.
       PodesiRewardDijalog(odakle);
       dijalozi.PrikaziDijalog(6);
	}
	void PodesiRewardDijalog(string odakle)
	{
		// rewardObjekti[0] and [1] are shown one at a time: [1] for PotionVideo, [0] for coin
		// rewards.
		if (odakle == "PotionVideo")
		{
			rewardObjekti[0].SetActive(false);
			rewardObjekti[1].SetActive(true);
			rewardText.text = "+1";
			// Reads the stored int array, adds one to entry 0, and writes the whole array back.
			int[] trenutneNamnice = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
			trenutneNamnice[0]++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", trenutneNamnice);
            if (SpavacaSobaObjekat.activeInHierarchy)
            {
                SpavacaSobaObjekat.GetComponent<SpavacaSoba>().PodesiPosleVidea();

            }
        }
		else if (odakle == "Video")
		{
			rewardObjekti[0].SetActive(true);
			rewardObjekti[1].SetActive(false);
			// Coins go straight into the static balance without a save here; CoinsKontroler's
			// Update then counts the display up and writes the balance with SetInt.
			rewardText.text = "+" + Komunikacija.dobitakVideo;
			// The amount comes from Komunikacija.dobitakVideo.
			CoinsKontroler.brojKoina += Komunikacija.dobitakVideo;
		}
		else if (odakle == "notif")
		{
			rewardObjekti[0].SetActive(true);
			rewardObjekti[1].SetActive(false);
			int reward = 500;
			rewardText.text = "+" + reward.ToString();
			CoinsKontroler.brojKoina += reward;
		}
	}

	public void PodesiRewardBee7(int arg)
	{
			// Only sets the dialog to show a coin reward of arg, without changing the balance.
			// UpaliRewardDijalogBee7 then opens dialog 6 with these contents.
			rewardObjekti[0].SetActive(true);
			rewardObjekti[1].SetActive(false);
			rewardText.text = "+" + arg.ToString();
	}
	public void UpaliRewardDijalogBee7()
	{

		dijalozi.PrikaziDijalog(6);
	}

    public void UpaliRewardDijalogGames(string kolicina)
    {
        dijalozi.PrikaziDijalog(11);
    }

	public void UpaliPermisujuNotifikacijeDijalog()
	{
		 // The dialog opens only while NotifDijalogPrikazan is absent; no code in this class
		 // writes that key.
		 if(!PlayerPrefs.HasKey("NotifDijalogPrikazan"))
		{
			 StartCoroutine("UpaliDijalog");
		}

	}
	System.Collections.IEnumerator UpaliDijalog()
	{
		// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the dialog waits until
		// time runs again.
		yield return new WaitForSeconds(1);
		dijalozi.PrikaziDijalog(17);
	}

	public void UpaliBolestanDijalog()
	{
		
		dijalozi.PrikaziDijalog(18);
	}
	public void UpaliPosleVezbanjaDijalog()
	{
		
		dijalozi.PrikaziDijalog(19);
	}
	public void UpaliPreVezbanjaDijalog()
	{
		
		dijalozi.PrikaziDijalog(20);
	}
    public void UpaliSubscribeDijalog()
    {
        dijalozi.PrikaziDijalog(21);
    }
	public void UgasiSveBubblove()
	{
		kontrolaBubbles.UgasiSveBubbles();
	}
	public void UpaliBubble(int arg)
	{
		kontrolaBubbles.UpaliBubble(arg);
	}
	public void UpaliZvukReward()
	{
		kojiZvuk.PustiZvuk(24); //pusti zvuk novcica
	}




}
