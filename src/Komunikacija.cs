/*
 * Bridges Unity and the hosting Android activity, kept alive across scenes. PozoviEclipse calls a
 * Java method by name on UnityPlayer.currentActivity with one string. The public one-string
 * methods below set the static flags that other scripts read, such as ImaNet, kupioInapp and
 * imaVideoReklame. Start restores saved state, sends startup requests and schedules a fallback:
 * after 3 seconds the game loads by itself unless PodesiJezik or UpaliIgru has already set
 * poceoUcitavanjeScene. Interstitial ads are skipped after a purchase and limited to one per 30
 * seconds. Each resume after Start repeats the internet, installed-app and download checks and
 * restores sound.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using UnityEngine.Analytics;

public class Komunikacija : MonoBehaviour
{
    //Ovde cu cuvati da nema neta prilikom pokretanja
    public static bool ImaNet;
    /// <summary>
    /// Set by ChartboostPrikazan and cleared by ChartboostSklonjen; both ignore their string
    /// argument.
    /// </summary>
    public static bool Chartboost;
    /// <summary>
    /// Mirrors the saved NotificationOn value in ProveraDozvola. A missing key counts as allowed.
    /// </summary>
    public static bool notifDozvojene = true;
    /// <summary>
    /// Cleared by calls that hand control to the native side (ads, video, sharing, RazneFunkcije,
    /// OnemoguciResume). Set back to true by UpaliIgru.
    /// </summary>
    public static bool moguNotifikacije = true;

    public static int dobitakVideo = 200;

    public static bool imaVideoReklame;
    public static bool imaAdMobVideo;
    /// <summary>
    /// Recomputed on every UpaliIgru call. It is true only when the argument is "pali" and the
    /// stored Sesija is not 1.
    /// </summary>
    public static bool upaliVolumeEkran = false;
    /// <summary>
    /// Raised by PustiVideoReklame and UgasiZvukZaVideoReklame. Lowered by UpaliZvukZaVideoReklame
    /// and OdgledaoVideoReklame.
    /// </summary>
    public static bool blokirajSlusanjeZbogVidea = false;
    public static bool kupioInapp = false;
    public GameObject xmlObjekat;
    /// <summary>
    /// Once true, the 3-second fallback in UcitajGlavnuScenuIzUnity does nothing.
    /// </summary>
    private bool poceoUcitavanjeScene = false;
    public static bool test = false;
    public static bool notifTest = false;
    public GameObject continueDugme;
    public GameObject loadeCeo;
    public GameObject loaderTutorijal;
	public GameObject loaderGlavnaScena;
	public GameObject loaderIntro;
    /// <summary>
    /// Scratch value for the session counter in PodesiNaPocetku.
    /// </summary>
    private int pom;
    /// <summary>
    /// Set by KupiInApp and reset to false on each resume.
    /// </summary>
    private bool pozvanInApp = false;
    /// <summary>
    /// Starts at -60 so the first ad request passes the 30-second limit: at startup, 0 - (-60) =
    /// 60, which is at least 30. Being static, it keeps its value for the whole process.
    /// </summary>
    static float vremePrikazaReklame = -60;
    public GameObject nativeAdReklama;
    public GameObject mikrofonEkranAndroid;
    public GameObject mikrofonEkranAndroid2;
    
    //LINKOVI ZA KROSPROMOCIJE NA ANDROIDU
    public static string OscarUrl = "https://play.google.com/store/apps/details?id=com.example.petone";
    public static string MashaUrl = "https://play.google.com/store/apps/details?id=com.example.pettwo";
    public static string EmmaUrl = "https://play.google.com/store/apps/details?id=com.example.petthree";
    public static string LadyDogUrl = "https://play.google.com/store/apps/details?id=com.example.petfour";
    public static bool imaOscar;
    public static bool imaMasha;
    public static bool imaEmma;
    public static bool imaLadyDog;
    public GPlaySkripta saljiSkor;
    /// <summary>
    /// Set in Start, so OnApplicationPause ignores any pause events that arrive earlier.
    /// </summary>
    private bool pokrenut = false;

    //Nativni reklame
    public static bool imaNativeAdDreaming;
    /// <summary>
    /// ProveriDaLiImaNativeInterstitial accepts the native ad only when imaNativeAdDreaming is true
    /// and all three texts are non-empty.
    /// </summary>
    public static string adtitleFaceDreaming = string.Empty; public static string adCalltoActionFaceDreaming = string.Empty; public static string adBodyDreaming = string.Empty;



    public void ChartboostPrikazan(string pom)
    {
        Chartboost = true;
    }

    public void ChartboostSklonjen(string pom)
    {
        Chartboost = false;
    }

    public void SkloniChartboost()
    {
        Debug.Log("Skloni ChartBoost iz Unitija");
        // The second argument is passed to Java as is and is not inspected here.
        PozoviEclipse("SkloniChartboost","ss");
    }


    // Use this for initialization
    void Awake()
    {
        // Keeps this object and its loader references through scene changes, so its methods and
        // statics stay reachable after the main scene loads.
        DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
        IxleNexJUCall.GetInstance().logi("Komunikacija Start ");
        // Test mode wipes every saved preference on each launch. PodesiNaPocetku then finds no
        // PrviPut key, treats the launch as a first run and seeds 10000 coins.
        if (test)
        {
            ImaNet = true;
            PlayerPrefs.DeleteAll();
        }

        // Only the presence of the key matters, not its value.
        if (PlayerPrefs.HasKey("KupljenInApp"))
        {
            kupioInapp = true;
        }
        else
        {
            kupioInapp = false;
        }

        ObrishiStareNotifikacije();

        // Range(0, 100) returns 0 to 99, and 50 of those values are below 50. So each launch has
        // an even chance of setting or removing IzborKovcega.
        if (UnityEngine.Random.Range(0, 100) < 50)
            PlayerPrefs.SetString("IzborKovcega", "sss");
        else
            PlayerPrefs.DeleteKey("IzborKovcega");

        // Stops the screen from dimming while the game runs.
        UnityEngine.Screen.sleepTimeout = SleepTimeout.NeverSleep;
        pokrenut = true;

        ProveriDownload2();

        PozoviEclipse("PokrenutUnity","sss");
        // Fallback start. If the native side has already called PodesiJezik or UpaliIgru, the flag
        // check makes this a no-op.
        Invoke("UcitajGlavnuScenuIzUnity",3);
    }


    void UcitajGlavnuScenuIzUnity()
    {
        if (!poceoUcitavanjeScene)
        {
            Debug.Log("***************** Ucitavam scenu iz Unity *************** ");
            // A stored language is never overwritten. Only a first launch with no language gets
            // "Kineski".
            if (!PlayerPrefs.HasKey("jezik"))
                PlayerPrefs.SetString("jezik", "Kineski");
            xmlObjekat.SetActive(true);
            // The argument is not "pali", so upaliVolumeEkran stays false on this path.
            UpaliIgru("sadsa");
            loaderIntro.SetActive(true);
        }
    }

    public void PodesiJezik(string jezik)
    {
        // Claims the start before the fallback fires. It only enables xmlObjekat and does not run
        // UpaliIgru or show loaderIntro.
        poceoUcitavanjeScene = true;
        Debug.Log("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** " + jezik);
        if (!PlayerPrefs.HasKey("jezik"))
            PlayerPrefs.SetString("jezik", jezik);
        xmlObjekat.SetActive(true);

    }


    public void UpaliIgru(string pom)
    {
        poceoUcitavanjeScene = true;
        moguNotifikacije = true;

        //Podesavanje zvuka za pocetnu igricu
        PodesiNaPocetku();


        upaliVolumeEkran = false;
        // Sesija has already been incremented in PodesiNaPocetku. On the first launch it becomes
        // 1, so the screen stays off; from the second launch (2, 3, then 4) it turns on.
        if (pom == "pali")
        {
            if (PlayerPrefs.GetInt("Sesija") != 1)
                upaliVolumeEkran = true;
            else
                upaliVolumeEkran = false;

        }
        else
        {
            upaliVolumeEkran = false;
        }
    }

    public void PodesiPosleLoadera()
    {
        // The tutorijal111 key is written before the tutorial loader is shown. So the tutorial
        // appears once ever, and every later call shows the main-scene loader.
        loaderIntro.SetActive(false);
        if (!PlayerPrefs.HasKey("tutorijal111"))
        {
            Debug.Log("***************** PALIM TUTORIJAL***************");
            PlayerPrefs.SetString("tutorijal111", "sss");
            loaderTutorijal.SetActive(true);
        }
        else
        {
            Debug.Log("***************** PALIM LOADER ***************");
            loaderGlavnaScena.SetActive(true);
        }
    }

    public void UpaliContinueDugmePosleLoadera()
    {
        // Swaps the whole loader out for the continue button.
        loadeCeo.SetActive(false);
        continueDugme.SetActive(true);
    }

    private void PodesiNaPocetku()
    {
        Debug.Log("***************** PODESSAVAM NA POCETKU ***************");


        // The counter saturates at 4: 0→1, 1→2, 2→3, 3→4, and 4 stays 4. UpaliIgru only
        // distinguishes 1 from the rest.
        pom = PlayerPrefs.GetInt("Sesija", 0);
        if (pom != 4)
            pom = pom + 1;
        PlayerPrefs.SetInt("Sesija", pom);
        // First-run defaults are written once, guarded by the PrviPut key. Later launches keep
        // whatever the game has saved since.
        if (!PlayerPrefs.HasKey("PrviPut"))
        {
            PlayerPrefs.SetString("PrviPut", "sad");

            PlayerPrefs.SetInt("VelicinaPande", 1);
            PlayerPrefs.SetInt("TrenutniLevel", 1);

            // A four-slot array with only index 2 set to 1.
            int[] dopuni = new int[4];
            dopuni[2] = 1;

            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", dopuni);

			if (!test)
            PlayerPrefs.SetInt("brojKoina", 500);
			else
			PlayerPrefs.SetInt("brojKoina", 10000);
            PlayerPrefs.SetInt("NotificationOn", 1);
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        }

        // These three calls only send requests. Within this class, ImaNet and the Ima* keys change
        // only when ProverioNet or the PodesavamAko methods are called.
        ProveraInterneta();
        ProveraDozvola();
        PodesiShopInstalirane();
    }


    void ProveraDozvola()
    {
        // NotificationOn defaults to 1, so an unset preference means notifications are allowed.
        if (PlayerPrefs.GetInt("NotificationOn", 1) == 1)
            notifDozvojene = true;
        else
            notifDozvojene = false;


        // MuzikaOn defaults to 1, so sound is on unless it was explicitly saved as off.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
            AudioListener.volume = 1;
        else
            AudioListener.volume = 0;

        // The default of 2 makes a missing WidgetOn key take the "UgasiHead" branch. Only a stored
        // 1 turns the head on.
        if (PlayerPrefs.GetInt("WidgetOn", 2) == 1) ///2 jesu upravo da donde da je 2 on ode na false!!!!
        {
            PodesiChatHead("UpaliHead");
        }
        else
        {
            PodesiChatHead("UgasiHead");
        }


    }

    public void PodesiChatHead(string arg)
    {
        Debug.Log("Podesavanje ChatHead " + arg);
        PozoviEclipse("PodesiChatHead", arg);
    }
    public void ProveraInterneta()
    {
        PozoviEclipse("ProveriInternet","ssss");
    }

    public void ProverioNet(string arg)
    {
        // Any reply other than exactly "ima", including null, sets ImaNet to false.
        if (arg == "ima")
        {
            ImaNet = true;
            Debug.Log(" IMA INTERNET ");
        }
        else
        {
            ImaNet = false;
            Debug.Log(" NEMA INTERNET ");
        }
    }

    public void Toastuj(string arg)
    {
        PozoviEclipse("ToastujPoruku", arg);
    }


    public void OsveziGaleriju(string arg)
    {
        // The first gallery refresh ever also triggers a storage permission check, which clears
        // moguNotifikacije through RazneFunkcije. The marker key prevents repeats.
        if (!PlayerPrefs.HasKey("pitaoZaWriteExtPermisiju"))
        {
            PlayerPrefs.SetString("pitaoZaWriteExtPermisiju", "aaa");
            RazneFunkcije("ProveriPermisijuExternalStorage");

        }
        PozoviEclipse("OsveziGaleriju", arg );
         
    }



    public void CenaRemoveAds(string arg)
    {
        // A null or empty price is ignored, so the previously stored price stays.
        if (!string.IsNullOrEmpty(arg))
            PlayerPrefs.SetString("CenaRemoveAds", arg);

    }



    public void KupiInApp(string arg)
    {
        pozvanInApp = true;
        PozoviEclipse("KupiInApp", arg);
    }

    public void KupioInApp(string arg)
    {
        // Stores the purchase first, then refreshes whichever of the three screens currently
        // exist. Screens that are not found are skipped.
        PlayerPrefs.SetString("KupljenInApp", "sss");
        kupioInapp = true;
        if (GameObject.Find("DugmiciEnergije") != null)
        {
            GameObject.Find("DugmiciEnergije").GetComponent<DugmiciSredina>().ProveriDaLiJeIgraKupljena();
        }
        if (GameObject.Find("0.DnevnaSoba2D") != null)
        {
            GameObject.Find("0.DnevnaSoba2D").GetComponent<DnevnaSoba>().UgasiKovcegKadKupisIgru();
        }

        if (GameObject.Find("6ShopZaCoinsEkran") != null)
        {
            GameObject.Find("6ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().OsveziShopPosleKupovine();
        }
    }

    public void PrikazanaReklameVreme(string arg)
    {

        // Takes the timestamp from unscaled real time, so pausing or slowing game time does not
        // shorten the interval.
        vremePrikazaReklame = Time.realtimeSinceStartup;
     
        Debug.Log("vremePrikazaReklame2: " + vremePrikazaReklame);
    }
    bool OgranicenjeZaReklame()
    {
        float trenutnoVreme = Time.realtimeSinceStartup;
        Debug.Log("trenutnoVreme: " + trenutnoVreme);
        Debug.Log("razliak: " + (trenutnoVreme - vremePrikazaReklame));
        Debug.Log("vremePrikazaReklame: " + vremePrikazaReklame);
        // Example: an ad shown at 100 s blocks a request at 120 s (difference 20). A request at
        // 131 s (difference 31) goes through.
        if ((trenutnoVreme - vremePrikazaReklame) < 30)
        {
            return false;
        }
        return true;
    }


    bool ProveriDaLiImaNativeInterstitial()
    {

        if (imaNativeAdDreaming && !string.IsNullOrEmpty(adtitleFaceDreaming) && !string.IsNullOrEmpty(adCalltoActionFaceDreaming) &&
                   !string.IsNullOrEmpty(adBodyDreaming))
        {
            return true;
        }
        return false;
    }


    public void InterstitialReklame(string arg)
    {
        Debug.Log("Reklame iz Unitija sa arg: " + arg);
        bool daLiImaNativeInter = ProveriDaLiImaNativeInterstitial();

        // A throttled request returns before the purchase check and leaves the timestamp
        // unchanged.
        if (!OgranicenjeZaReklame())
        {
            Debug.Log("Zabranjen poziv reklame 30 sek");
            return;
        }


        Debug.Log("Reklame Unity mini games : ");
        // Buyers get no ad and no timestamp update. Otherwise the native ad object is preferred
        // when its texts are ready, and Java is asked only as a fallback.
        if (!kupioInapp)
        {
			moguNotifikacije = false;
            if (daLiImaNativeInter)
            {

                nativeAdReklama.SetActive(true);
                
            }
            else
            {
                PozoviEclipse("Reklame", arg);    
            }

            // Restarts the 30-second window for either kind of ad.
            PrikazanaReklameVreme("sss");
        }

    }




    public static bool CheckMicPermision()
    {
        // A missing key counts as no microphone permission.
        return PlayerPrefs.GetInt("DozvolaMikrofon", 0) == 1;
    }

    public void ImaPermisiju(string arg)
    {
        Debug.Log("ImaPermisiju: " + arg);
        // Grant stores 1 and denial deletes the key. Either way the intro loader is shown, so the
        // game continues regardless of the answer.
        if (arg == "microphone")
        {
            PlayerPrefs.SetInt("DozvolaMikrofon", 1);
            loaderIntro.SetActive(true);
        }
    }

    public void NemaPermisiju(string arg)
    {
        Debug.Log("NemaPermisiju: " + arg);
        
        if (arg == "microphone")
        {
            PlayerPrefs.DeleteKey("DozvolaMikrofon");
            loaderIntro.SetActive(true);
        }
    }

    public void PrikaziPrviDijalog(string arg)
    {
       Debug.Log("PrikaziPrviDijalog: " + arg);
        // Other permission names are ignored, and the comparison is case-sensitive.
        if (arg == "microphone")
        {
            mikrofonEkranAndroid.SetActive(true);
        }
    }

    public void PrikaziDrugiDijalog(string arg)
    {
        Debug.Log("PrikaziDrugiDijalog: " + arg);
        if (arg == "microphone")
        {
            mikrofonEkranAndroid2.SetActive(true);
        }
    }

    public void PozoviPermisijuExternalStorage()
    {
        RazneFunkcije("PozoviPermisijuExternalStorage");
    }

    public void PozoviPermisijuMicrophone()
    {
        RazneFunkcije("PozoviPermisijuMicrophone");
    }

    public void GoToSettingsExternalStorage()
    {
        RazneFunkcije("GoToSettingsExternalStorage");
    }

    public void GoToSettingsMicrophone()
    {
        RazneFunkcije("GoToSettingsMicrophone");
    }

    public void ProveriPermisijuExternalStorage()
    {
        RazneFunkcije("ProveriPermisijuExternalStorage");
    }
    public void PozoviPermisijuCamera()
    {
        RazneFunkcije("PozoviPermisijuCamera");
    }

    public void PodesiShopInstalirane()
    {
        PozoviEclipse("ProveriInstaliraneAplikacije","sss");
    }



    public void PodesavamAkoNemaInstalirane(string arg)
    {
        // Names must match exactly, including case: "facebook" matches nothing because the check
        // expects "Facebook". Unknown names change no keys.
        if(arg == "Facebook")
        PlayerPrefs.DeleteKey("ImaFacebook");
        if(arg == "Twitter")
        PlayerPrefs.DeleteKey("ImaTwitter");
        if(arg == "vkontakte")
        PlayerPrefs.DeleteKey("ImaVK");
        if(arg == "youtube")
        PlayerPrefs.DeleteKey("ImaYoutube");
        if (arg == "instagram")
        PlayerPrefs.DeleteKey("ImaInstagram");
        if (arg == "tumblr")
        PlayerPrefs.DeleteKey("ImaTumblr");
    }

    /// <summary>
    /// Counterpart of PodesavamAkoNemaInstalirane. Only whether the Ima* key exists matters, not
    /// the stored text.
    /// </summary>
    public void PodesavamAkoImaInstalirane(string arg)
    {
        if(arg == "Facebook")
        PlayerPrefs.SetString("ImaFacebook","sadsad");
        if(arg == "Twitter")
        PlayerPrefs.SetString("ImaTwitter", "sadsad");
        if(arg == "vkontakte")
        PlayerPrefs.SetString("ImaVK", "sadsad");
        if(arg == "youtube")
        PlayerPrefs.SetString("ImaYoutube", "sadsad");
        if (arg == "instagram")
        PlayerPrefs.SetString("ImaInstagram", "sadsad");
        if (arg == "tumblr")
        PlayerPrefs.SetString("ImaTumblr", "sadsad");
    }

    public void PodesiIkoniceNakonProvere(string arg)
    {
        if (GameObject.Find("6ShopZaCoinsEkran") != null)
            GameObject.Find("6ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");

        
    }

    public void PrivacyPolicy()
    {
        PozoviEclipse("PrivacyPolicy","sss");
    }

    public void OtvoriFAQ()
    {
        string podaciSl = string.Empty;
        // Converts the stored language name to a locale code. A missing key reads as "Engleski",
        // and any unlisted name falls to "en_US".
        switch (PlayerPrefs.GetString("jezik","Engleski"))
        {
            case "Engleski":
                podaciSl = ("en_US");
                break;
            case "Francuski":
                podaciSl = ("fr_FR");
                break;
            case "Spanski":
                podaciSl = ("es_ES");
                break;
            case "Ruski":
                podaciSl = ("ru_RU");
                break;
            case "Portugalski":
                podaciSl = ("pt_PT");
                break;
            case "Nemacki":
                podaciSl = ("de_DE");
                break;
            case "Arapski":
                podaciSl = ("ar_SA");
                break;
            case "Holandski":
                podaciSl = ("nl_NL");
                break;
            case "Turski":
                podaciSl = ("tr_TR");
                break;
            case "Danski":
                podaciSl = ("da_DK");
                break;
            case "Italijanski":
                podaciSl = ("it_IT");
                break;
            case "Vijetnamski":
                podaciSl = ("vi_VN");
                break;
            case "Malezijski":
                podaciSl = ("ms_MY");
                break;
            case "Indonezanski":
                podaciSl = ("id_ID");
                break;
            case "Tajlandski":
                podaciSl = ("th_TH");
                break;
            case "Poljski":
                podaciSl = ("pl_PL");
                break;
            case "Srpski":
                podaciSl = ("sr_RS");
                break;
            case "Hrvatski":
                podaciSl = ("hr_HR");
                break;
            case "Kineski":
                podaciSl = ("zh_CN");
                break;
            case "Norveski":
                podaciSl = ("no_NO");
                break;
            default:
                podaciSl = ("en_US");
                break;
        }
        PozoviEclipse("OtvoriFAQ",podaciSl);
    }

    public void RazneFunkcije(string arg)
    {
        // Every RazneFunkcije request also clears moguNotifikacije.
        moguNotifikacije = false;
        PozoviEclipse("RazneFunkcije", arg);
    }

    public void ProveriVideoReklame(string arg)
    {
        // After a purchase the native side is not asked, and the video flag is cleared directly as
        // if the reply were "nema".
        if (!kupioInapp)
        {
            Debug.Log("Proveravam video reklame " + arg);
            PozoviEclipse("ProveraVideoReklama", arg);
        }
        else
        {
            ProverioVideoReklame("nema");
        }
           
    }

    public void ImaSamoAdMobVideo(string arg)
    {
        if (arg == "ima")
        {
            imaAdMobVideo = true;
        }
        else
        {
            imaAdMobVideo = false;
        }
    }

    public void ProverioVideoReklame(string arg)
    {
        if (arg == "ima")
        {
            imaVideoReklame = true;
        }
        else
        {
            imaVideoReklame = false;
        }
    }

    public void PustiVideoReklame(string arg)
    {
		moguNotifikacije = false;
        blokirajSlusanjeZbogVidea = true;
        PozoviEclipse("PustiVideoReklame", arg);
    }

    public void UgasiZvukZaVideoReklame(string arg)
    {
        blokirajSlusanjeZbogVidea = true;
        // Mutes only when SettingsEkran.muzika is true. Otherwise the volume is left as it is.
        if (SettingsEkran.muzika)
        {
            AudioListener.volume = 0;
        }
    }

    public void UpaliZvukZaVideoReklame(string arg)
    {
        blokirajSlusanjeZbogVidea = false;

        // Restores sound from the saved MuzikaOn value, not from SettingsEkran.muzika. It also
        // runs on every resume through OnApplicationPause.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            AudioListener.volume = 1;
        }
    }

    public void OdgledaoVideoReklame(string arg)
    {
        blokirajSlusanjeZbogVidea = false;

        // Sends the video reward to the first branch whose build index equals
        // Application.loadedLevel and whose target object exists. In any other scene only the
        // blocking flag is cleared and no reward message is sent.
        if (Application.loadedLevel == (int)ScenePrefabs.ScenaIzbeglicaTutorijal && GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalog", "Video");
        }
        else if (Application.loadedLevel == (int)ScenePrefabs.ScenaMajmuni && GameObject.Find("EkraniMajmuni") != null)
        {
            GameObject.Find("EkraniMajmuni").SendMessage("OdgledaoVideoMajmuni");
        }
        else if (Application.loadedLevel == (int)ScenePrefabs.ScenaWinter && GameObject.Find("SveRibe") != null)
        {
            GameObject.Find("SveRibe").SendMessage("OdgledaoVideoSpikes");
        }
        else if (Application.loadedLevel == (int)ScenePrefabs.ScenaFlappy && GameObject.Find("Kontrola") != null)
        {
            GameObject.Find("Kontrola").SendMessage("OdgledaoFlappyVideo");
        }
        else if(Application.loadedLevel == (int)ScenePrefabs.ScenaJazavac && GameObject.Find("kobeGlavni") != null)
        {
            GameObject.Find("kobeGlavni").SendMessage("Ozivi");
        }
        else if (Application.loadedLevel == (int)ScenePrefabs.ScenaZmija && GameObject.Find("KontrolaProtokaKrozEkraneZmija") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkraneZmija").SendMessage("Ozivi");
        }

    }

    public void OnemoguciResume()
    {
        moguNotifikacije = false;
       PozoviEclipse("OnemoguciResume", "sss");
    }

    public void ProveriDownload()
    {
        PozoviEclipse("ProveriDownload","sadsadsa");
    }

    public void ProveriDownload2()
    {
        PozoviEclipse("ProveriDownload2","sadsadsa");
    }

    public void ImaOscar(string arg)
    {
        imaOscar = true;
    }

    public void NemaOscar(string arg)
    {
        imaOscar = false;
    }
    public void ImaMasha(string arg)
    {
        imaMasha = true;
    }

    public void NemaMasha(string arg)
    {
        imaMasha = false;
    }
    public void ImaEmma(string arg)
    {
        imaEmma = true;
    }

    public void NemaEmma(string arg)
    {
        imaEmma = false;
    }
    public void ImaLadyDog(string arg)
    {
        imaLadyDog = true;
    }

    public void NemaLadyDog(string arg)
    {
        imaLadyDog = false;
    }


    public void ObrishiStareNotifikacije()
    {
        PozoviEclipse("BrisiSveNotifikacije", "sss");
    }

    public void ScoreZaSmash(int arg)
    {
        Debug.Log("SkorZaSmash: " + arg);
        // Each ScoreZa method casts its leaderboard enum to int and forwards the score to
        // saljiSkor, which must be assigned for any of them to work.
        saljiSkor.PublishScore((int)GPlaySkripta.leaderboards.Smash, arg);
    }
    public void ScoreZaFlappy(int arg)
    {
        Debug.Log("ScoreZaFlappy: " + arg);
        saljiSkor.PublishScore((int)GPlaySkripta.leaderboards.Flappy, arg);
    }
    public void ScoreZaSpikes(int arg)
    {
        Debug.Log("ScoreZaSpikes: " + arg);
        saljiSkor.PublishScore((int)GPlaySkripta.leaderboards.Spikes, arg);
    }
    public void ScoreZaSnakes(int arg)
    {
        Debug.Log("ScoreZaSnakes: " + arg);
        saljiSkor.PublishScore((int)GPlaySkripta.leaderboards.Snakes, arg);
    }

    public void ScoreZaWatchOut(int arg)
    {
        Debug.Log("ScoreZaWatchOut: " + arg);
        saljiSkor.PublishScore((int)GPlaySkripta.leaderboards.WatchOut, arg);
    }

    public void ScoreZaJump(int arg)
    {
        Debug.Log("ScoreZaJump: " + arg);
        saljiSkor.PublishScore((int)GPlaySkripta.leaderboards.JumpOut, arg);
    }

    public void ScoreZaMajmune(int arg)
    {
        Debug.Log("ScoreZaMajmune: " + arg);
        saljiSkor.PublishScore((int)GPlaySkripta.leaderboards.Majmuni, arg);
    }
    public void ScoreZaTapTheColor(int arg)
    {
        Debug.Log("ScoreZaTapTheColor: " + arg);
        saljiSkor.PublishScore((int)GPlaySkripta.leaderboards.TapTheColor, arg);
    }

    public void Invajtovao(string pom)
    {
        // A missing counter reads as 0. The fifth invite exactly sets the Invite key, and every
        // invite adds 300 to CoinsKontroler.brojKoina.
        int brojInvajtova = PlayerPrefs.GetInt("brojacInvajtova");
        brojInvajtova = brojInvajtova + 1;
        PlayerPrefs.SetInt("brojacInvajtova", brojInvajtova);
        if (brojInvajtova == 5)
            PlayerPrefs.SetString("Invite", "ss");
        CoinsKontroler.brojKoina = CoinsKontroler.brojKoina + 300;
    }

    public void InstagramShareSlike(string arg)
    {
        moguNotifikacije = false;
        PozoviEclipse("ShareSlikeIN",arg);
    }

    public void TwitterShareSlike(string arg)
    {
        moguNotifikacije = false;
        PozoviEclipse("ShareSlikeTW",arg);
    }

    public void FaceShareSlike(string arg)
    {
        moguNotifikacije = false;
        PozoviEclipse("ShareSlikeFB",arg);
    }

    public void TumbrlShareSlike(string arg)
    {
        moguNotifikacije = false;
        PozoviEclipse("ShareSlikeTU",arg);
    }

    public void DefaultShareSlike(string arg)
    {
        moguNotifikacije = false;
        PozoviEclipse("ShareSlikeDefault", arg);
    }

            /////////////////////BEE7////////////////////////////////////////
    public void SkloniBee7()
    {
        Debug.Log("Skloni SkloniBee7 iz Unitija");
       
    }

    public void OsveziNovciceBee7(string arg)
    {
       
    }

	public void onRewardBee7(string arg)
	{
       
	}


	public void ImaPonudaBee7(string arg)
	{
        
	}

	public void NemaPonudaBee7(string arg)
	{
    
	}

	public void ZatvorenBeeSeven(string arg)
	{
        
	}

    public void ProveriUpdate()
    {
        PozoviEclipse("ProveriUpdate", "sss");
    }

    public void ProverioUpdate()
    {
        // The object name is matched exactly as written here.
        if (GameObject.Find("SofrwareCheck") != null)
            GameObject.Find("SofrwareCheck").SendMessage("ImaUpdate");
    }

    public void LogujFlurryDogadjaj(string dog)
    {
        // Writes the event name to the Unity log and does nothing else.
        Debug.Log("flurry iz Unity: " + dog);
    }
    public void LogujUnityAnalytics(string dog)
    {
        // Sends the event name with an empty parameter dictionary.
        Analytics.CustomEvent(dog, new Dictionary<string, object>());
    }

    public void UcitajReklameMiniIgrice(string arg)
    {

    }


    void PozoviEclipse(string imeFunkcije, string parametar)
    {
        // Both Java wrappers are disposed by using. Call invokes the instance method named
        // imeFunkcije on the current activity with one string argument.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                obj.Call(imeFunkcije, new object[1] { parametar });
            }
        }
    }


    void OnApplicationPause(bool arg)
    {
        if (pokrenut)
        {
            // A false argument means the app is resuming. The checks are repeated because
            // installed apps, connectivity and sound state may have changed while it was in the
            // background.
            if (arg == false)
            {
                ProveraInterneta();
                PodesiShopInstalirane();
                ProveriDownload2();
                pozvanInApp = false;
                UpaliZvukZaVideoReklame("asdas");
            }
        }
       
    }
}
