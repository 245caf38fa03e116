/*
 * Runs the coin shop screen. Each time the screen is enabled, it lays out the reward buttons in a
 * scrollable column based on saved PlayerPrefs keys and Komunikacija's static flags. Unless a
 * purchase is recorded, it also polls video-ad availability once a second until the screen is
 * disabled. Update turns mouse input into vertical drags of sliderHolder and into taps, naming the
 * tapped object by a raycast from HudCamera, and KlikNa2DObjekat acts on that name. A social
 * button also sets a flag, which the resume coroutine turns into a reward sound before laying the
 * buttons out again.
 */
using UnityEngine;
using System.Collections;

public class ShopZaCoinsEkran : MonoBehaviour
{
    /// <summary>
    /// PodesiDugmice fills these slots from the top down, one per shown button, so the array needs
    /// as many entries as buttons shown at once, up to eleven.
    /// </summary>
    public Vector3[] PozicijeDugmica;
    /// <summary>
    /// Indexed by fixed button number; PodesiDugmice places indices 0, 2 to 9, 11 and 12, so the
    /// array needs at least 13 entries.
    /// </summary>
    public Transform[] Dugmici;
    public Transform sliderHolder;
    private Vector3 pocetnaSlider;
    /// <summary>
    /// Upper clamp for the column's local y while dragging; PodesiDugmice overwrites it on every
    /// layout, and OnEnable lays out before the first Update.
    /// </summary>
    private float granicaGore = 2.4f;
    /// <summary>
    /// Lower clamp for the dragged column's local y.
    /// </summary>
    private float granicaDole = 0;
    private Vector3 pocetnaMis;
    /// <summary>
    /// Time of the last press; the release compares against it to tell a tap from a drag.
    /// </summary>
    private float vremeKlika;
    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit on press; a release counts as a tap only if it hits the same name.
    /// </summary>
    private string rez2dKamera;
    /// <summary>
    /// Name whose Animator got the pressed state, kept so the release clears the same button.
    /// </summary>
    private string pom = string.Empty;
    private bool minigames;
    private bool blokirajSlide;
    /// <summary>
    /// Set by the other-games button so the next Escape asks Komunikacija to run SkloniBee7 before
    /// any room change.
    /// </summary>
    private bool aktivanBee7;
    private bool facebookInvite;
    public static bool miniGamesIzShopa;
    private Komunikacija kom;
    public TextMesh dobitakVideoTXT;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public TextMesh cenaRemoveAdsTXT;
    /// <summary>
    /// True when the last layout was made while Komunikacija.imaVideoReklame was false;
    /// ProveravajVideoReklame compares the two so it lays out again only when availability changes.
    /// </summary>
    private bool podesioEkrane;
    /// <summary>
    /// Each of these social flags is set on tap and cleared by the resume coroutine, which plays
    /// the reward sound for one of them per run.
    /// </summary>
    private bool facelike;
    private bool companylike;
    private bool share;
    private bool followonvk;
    private bool youtube;
    private bool followTwitter;
    private bool twitshare;
    public void ZatvorenBee7NaXDugme()
    {
        // With the flag cleared, the next Escape falls through to room navigation.
        aktivanBee7 = false;
    }
    public void PodesiCenu()
    {
        // Shows the saved price text when the key exists; otherwise shows a fixed default.
        if (PlayerPrefs.HasKey("CenaRemoveAds"))
        {
            cenaRemoveAdsTXT.text = PlayerPrefs.GetString("CenaRemoveAds");
        }
        else
        {
            cenaRemoveAdsTXT.text = "$1.99";
        }
    }



    void Start()
    {
        PRISATORGameJUCall.GetInstance().logi("ShopZaCoinsEkran  Start");

        aktivanBee7 = false;
       
        podesioEkrane = false;
        blokirajSlide = false;
        // The column starts at the world origin before the first layout.
        sliderHolder.position = Vector3.zero;
        PodesiDugmice();
    }

    void OnDisable()
    {
        // Stops the polling that OnEnable started and puts the column back at the origin, so the
        // next enable starts from the top.
        sliderHolder.position = Vector3.zero;
        CancelInvoke("ProveravajVideoReklame");
    }

     void OnEnable()
    {

        // Once this key is set, PodesiDugmice keeps button 11 hidden on every layout that follows.
        PlayerPrefs.SetString("emailSubscribe", "sss");
        PodesiCenu();
        dobitakVideoTXT.text = "+" + Komunikacija.dobitakVideo;
        PodesiCoinSliku();
        sliderHolder.position = Vector3.zero;
        // Cleared so the first poll can act: if no video ads are available, it sets the flag and
        // lays the buttons out once more.
        podesioEkrane = false;
        blokirajSlide = false;
        PodesiDugmice();
        // Komunikacija is looked up by name on each enable; when it is absent, kom keeps its
        // earlier value (null on first enable), and calls through kom are skipped while it is
        // null.
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        if (!Komunikacija.kupioInapp)
        {
            // Polls every second, starting at once, and only while no in-app purchase is recorded.
            InvokeRepeating("ProveravajVideoReklame", 0, 1f);
        }
        PodesiIkoniceZaMiniGamesDugme();
    }
    public void PodesiDugmicePosleProvere()
    {
		 PRISATORGameJUCall.GetInstance().logi("ShopZaCoinsEkran  PodesiDugmicePosleProvere");

        PodesiDugmice();
    }
    void ProveravajVideoReklame()
    {
        // If ads appeared after a layout made without them, the flag is cleared and the video
        // button is shown. If ads vanished while the flag is clear, the flag is set and the button
        // is hidden. Any other combination leaves the layout alone.
        if (Komunikacija.imaVideoReklame && podesioEkrane)
        {
            podesioEkrane = false;
            PodesiDugmice();
        }
        else if (!Komunikacija.imaVideoReklame && !podesioEkrane)
        {
            podesioEkrane = true;
            PodesiDugmice();
        }
        if (kom != null)
        {
            // Asks Komunikacija to check availability again on every tick, so the flag can change
            // before the next one.
            kom.ProveriVideoReklame("ostalo");
        }

    }
    public void PodesavamAkoImaInstalirane()
    {
		 PRISATORGameJUCall.GetInstance().logi("ShopZaCoinsEkran  PodesavamAkoImaInstalirane");

        // Marks every social service as present, which lets PodesiDugmice show each social button
        // until its done key exists, and marks video ads as available.
        PlayerPrefs.SetString("ImaFacebook", "sadsad");
        PlayerPrefs.SetString("ImaTwitter", "sadsad");
        PlayerPrefs.SetString("ImaVK", "sadsad");
        PlayerPrefs.SetString("ImaYoutube", "sadsad");
        PlayerPrefs.SetString("ImaInstagram", "sadsad");
        PlayerPrefs.SetString("ImaTumblr", "sadsad");
        Komunikacija.imaVideoReklame = true;
    }
    void PodesiDugmice()
    {
		 PRISATORGameJUCall.GetInstance().logi("ShopZaCoinsEkran  PodesiDugmice");

        // mesto is the next free slot in PozicijeDugmica. ugaseni counts hidden buttons among 0,
        // 12, 7, 8, 2, 3, 6, 5 and 4, and that count sets how far the column may scroll.
        int mesto = 0;
        int ugaseni = 0;
        // This range applies when nothing counted is hidden; the end of the method narrows it.
        granicaGore = 5;
        blokirajSlide = false;
        // The order of these checks is the order of the buttons from the top; each shown button
        // takes the next slot.
        if (Komunikacija.imaVideoReklame && !Komunikacija.kupioInapp)
        {
            Dugmici[0].gameObject.SetActive(true);
            Dugmici[0].position = PozicijeDugmica[mesto];
             mesto = mesto + 1;
           
        }
        else
        {
            Dugmici[0].gameObject.SetActive(false);
            ugaseni = ugaseni + 1;
        }
        if (!Komunikacija.kupioInapp)
        {
            Dugmici[12].gameObject.SetActive(true);
            Dugmici[12].position = PozicijeDugmica[mesto];
            mesto = mesto + 1;
        }
        else
        {
            Dugmici[12].gameObject.SetActive(false);
            ugaseni = ugaseni + 1;
        }
        // Hiding this button does not add to ugaseni.
        if (!PlayerPrefs.HasKey("emailSubscribe"))
        {
            Dugmici[11].gameObject.SetActive(true);
            Dugmici[11].position = PozicijeDugmica[mesto];
            mesto = mesto + 1;

        }
        else
        {
            Dugmici[11].gameObject.SetActive(false);

        }
        // A social button is hidden once its done key is saved, or when its service was not marked
        // present by PodesavamAkoImaInstalirane.
        if (PlayerPrefs.HasKey("vk") || !PlayerPrefs.HasKey("ImaVK"))
        {
            Dugmici[7].gameObject.SetActive(false);
            ugaseni = ugaseni + 1;
        }
        else
        {
            Dugmici[7].gameObject.SetActive(true);
            Dugmici[7].position = PozicijeDugmica[mesto];
            mesto = mesto + 1;
        }
        if (PlayerPrefs.HasKey("youtube") || !PlayerPrefs.HasKey("ImaYoutube"))
        {
            Dugmici[8].gameObject.SetActive(false);
            ugaseni = ugaseni + 1;
        }
        else
        {
            Dugmici[8].gameObject.SetActive(true);
            Dugmici[8].position = PozicijeDugmica[mesto];
            mesto = mesto + 1;
        }
        if (PlayerPrefs.HasKey("LikeCompany") || !PlayerPrefs.HasKey("ImaFacebook"))
        {
            Dugmici[2].gameObject.SetActive(false);
            ugaseni = ugaseni + 1;
        }
        else
        {
            Dugmici[2].gameObject.SetActive(true);
            Dugmici[2].position = PozicijeDugmica[mesto];
            mesto = mesto + 1;
        }
        if (PlayerPrefs.HasKey("LikeGame") || !PlayerPrefs.HasKey("ImaFacebook"))
        {
            Dugmici[3].gameObject.SetActive(false);
            ugaseni = ugaseni + 1;
        }
        else
        {
            Dugmici[3].gameObject.SetActive(true);
            Dugmici[3].position = PozicijeDugmica[mesto];
            mesto = mesto + 1;
        }
        // Share needs no presence key, only the absence of its done key.
        if (PlayerPrefs.HasKey("Share"))
        {
            Dugmici[6].gameObject.SetActive(false);
            ugaseni = ugaseni + 1;
        }
        else
        {
            Dugmici[6].gameObject.SetActive(true);
            Dugmici[6].position = PozicijeDugmica[mesto];
            mesto = mesto + 1;
        }
        if (PlayerPrefs.HasKey("FollowOnTwitter") || !PlayerPrefs.HasKey("ImaTwitter"))
        {
            Dugmici[5].gameObject.SetActive(false);
            ugaseni = ugaseni + 1;
        }
        else
        {
            Dugmici[5].gameObject.SetActive(true);
            Dugmici[5].position = PozicijeDugmica[mesto];
            mesto = mesto + 1;
        }
     
        if (PlayerPrefs.HasKey("Tweet") || !PlayerPrefs.HasKey("ImaTwitter"))
        {
            Dugmici[4].gameObject.SetActive(false);
            ugaseni = ugaseni + 1;
        }
        else
        {
            Dugmici[4].gameObject.SetActive(true);
            Dugmici[4].position = PozicijeDugmica[mesto];
            mesto = mesto + 1;
        }

        // As with button 11, hiding this one is not counted.
        if (!minigames)
        {
            Dugmici[9].gameObject.SetActive(true);
            Dugmici[9].position = PozicijeDugmica[mesto];
            mesto = mesto + 1;
        }
        else
        {
            Dugmici[9].gameObject.SetActive(false);
        }
        Debug.Log("Ugaseni " + ugaseni);
        // With more than three counted buttons hidden, the column can't scroll. Example: a
        // recorded purchase hides 0 and 12, so ugaseni is 2 and, if every social button shows,
        // granicaGore becomes 2.4; with nothing hidden it stays 5.
        if (ugaseni > 3)
        {
            blokirajSlide = true;
        }
        else if (ugaseni == 1)
        {
            granicaGore = 3.6f;
        }
        else if (ugaseni == 2)
        {
            granicaGore = 2.4f;
        }
        else if (ugaseni == 3)
        {
            granicaGore = 1;
        }

    }
    void Update()
    {
        // Escape works in priority order: close the view flagged by Komunikacija.Chartboost, then
        // the SkloniBee7 view, then return to the fridge or the PKM room that opened the shop
        // (clearing that flag), and otherwise go to the previous room unless a dialog is active.
        if (Input.GetKeyUp(KeyCode.Escape))
        {

            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else if (aktivanBee7)
            {
                aktivanBee7 = false;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniBee7");
            }
            else if (Frizider7Potions.shopIzFrizidera)
            {
                Frizider7Potions.shopIzFrizidera = false;
                kontrolaProtoka.UpaliFrizider();
            }
            else
			if (PapirKamenMakazeSoba.shopIzPKM)
			{
				PapirKamenMakazeSoba.shopIzPKM = false;
				kontrolaProtoka.UpaliPKMSobu();
			}
			else
			if (!KontrolaDijaloga.aktivanDijalog)
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
        }
        if (Input.GetMouseButtonDown(0))
        {
            // On press, the code stores what was hit, where the column and pointer were, and the
            // time, then plays the button's pressed animation.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            pocetnaSlider = sliderHolder.localPosition;
            pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            vremeKlika = Time.time;
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButton(0))
        {
            if (!blokirajSlide)
            {
                // The drag follows the pointer's vertical world movement. Example: with the column
                // at y 1 and the pointer moved up 0.5 units, the new y is 1.5, clamped between
                // granicaDole and granicaGore.
                float diff = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
                float posSliderY = pocetnaSlider.y + diff;
                float nov = Mathf.Clamp(posSliderY, granicaDole, granicaGore);
                sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, nov, sliderHolder.localPosition.z);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // A release counts as a tap only if it hits the same name as the press within 0.14 s:
            // a press at 1.00 s released at 1.10 s counts, but one released at 1.20 s does not.
            // Press and release over nothing both give an empty name, which also reaches
            // KlikNa2DObjekat.
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez2dKameraUp)
            {
                if (Time.time - vremeKlika < 0.14f)
                {
                    KlikNa2DObjekat(rez2dKameraUp);
                }
            }
            // The release animation runs whether or not the tap counted.
            AnimacijaDugmeta(rez2dKamera, 1);
        }

    }
    /// <summary>
    /// Handles a tap by object name. Each social button saves its key and lays the buttons out again,
    /// which hides it, and adds 100 coins to the saved balance at once, without waiting for the
    /// outside action to finish.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
		 PRISATORGameJUCall.GetInstance().logi("ShopZaCoinsEkran  KlikNa2DObjekat imeObjekta:"+imeObjekta);
        // The click sound plays for every tap, even when the name matches no branch below.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme")
        {

			// Closing returns to where the shop was opened from, in the same order as Escape but
			// without checking outside views or dialogs.
			if (Frizider7Potions.shopIzFrizidera)
			{
				Frizider7Potions.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider();
			}
			else
			if (PapirKamenMakazeSoba.shopIzPKM)
			{
				PapirKamenMakazeSoba.shopIzPKM = false;
				kontrolaProtoka.UpaliPKMSobu();
			}
			else
			{
	            kontrolaProtoka.UpaliPrethodnuSobu();
			}
        }
        else if (imeObjekta == "item0Video" && Komunikacija.imaVideoReklame)
        {
            Debug.Log(" VideoReklame ");
            if (kom != null)
            {
                kom.PustiVideoReklame("ostalo");
            }
        }
        else if (imeObjekta == "item1InviteFriends")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("Invite");
            }
        }
        else if (imeObjekta == "item2LikeCompany")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("LikeCompany");
            }
            // The resume coroutine reads this flag for the reward sound, and PodesiDugmice checks
            // the saved key to hide this button.
            companylike = true;
            PlayerPrefs.SetString("LikeCompany", "ss");
            PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + 100);
            PodesiDugmice();
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("SHOP: LikeCompany");
            }

        }
        else if (imeObjekta == "item3LikeGame")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("LikeGame");
            }
            facelike = true;
            // This saved key hides button 3 on the layout that follows.
            PlayerPrefs.SetString("LikeGame", "ss");
            PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + 100);
            PodesiDugmice();
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("SHOP: LikeGame");
            }

        }
        else if (imeObjekta == "item5FollowTwitter")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("FollowOnTwitter");
            }
            followTwitter = true;
            // This key hides button 5, and only button 5; Tweet has its own key.
            PlayerPrefs.SetString("FollowOnTwitter", "ss");
            PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + 100);
            PodesiDugmice();
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("SHOP: FollowOnTwitter");
            }
        }
        else if (imeObjekta == "item4Tweet")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("Tweet");
            }
            twitshare = true;
            PlayerPrefs.SetString("Tweet", "ss");
            PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + 100);
            PodesiDugmice();
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("SHOP: Tweet");
            }

        }
        else if (imeObjekta == "item6Share")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("Share");
            }
            share = true;
            // The Share key hides button 6; the logged event name differs from the key.
            PlayerPrefs.SetString("Share", "ss");
            PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + 100);
            PodesiDugmice();
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("SHOP: DefaultShare");
            }

        }
        else if (imeObjekta == "item7FollowVK")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("FollowOnVK");
            }
            followonvk = true;
            // Saved under vk, the key PodesiDugmice checks for button 7.
            PlayerPrefs.SetString("vk", "ss");
            PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + 100);
            PodesiDugmice();
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("SHOP: FollowOnVK");
            }

        }
        else if (imeObjekta == "item8YouTube")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("YouTube");
            }
            youtube = true;
            // The youtube key is what hides button 8.
            PlayerPrefs.SetString("youtube", "ss");
            PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + 100);
            PodesiDugmice();
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("SHOP: YouTubeSubscribe");
            }

        }
        else if (imeObjekta == "item9PlayGames")
        {
            // The static flag is set before the screen switch, so it is already true when the
            // mini-games screen is turned on.
            miniGamesIzShopa = true;            
            kontrolaProtoka.UpaliMiniGames();
        }
        else if (imeObjekta == "item11SubscribeEkran")
        {
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("SHOP: EmailSubscribe");
            }
            kontrolaProtoka.UpaliSubscribeEkran();
        }
        else if (imeObjekta == "item10PlayGames2")
        {
            // Lets the next Escape close the outside view first.
            aktivanBee7 = true;
            if (kom != null)
            {
                kom.RazneFunkcije("TryAnotherGames");
            }
        }
        else if (imeObjekta == "item12NoAds")
        {
            if (kom != null)
            {
                // Nothing changes here after the request; the buttons update only when
                // OsveziShopPosleKupovine or a resume lays them out again.
                kom.KupiInApp("sdad");
            }
            

            
        }
    }

    public void OsveziShopPosleKupovine()
    {
        // Reuses the resume coroutine: a reward sound for any pending flag, then a fresh layout.
        StartCoroutine("PodesiDugmicePosleVracanjauIgru");
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {

        }
        else
        {
            // Only resuming starts the refresh; pausing does nothing.
            StartCoroutine("PodesiDugmicePosleVracanjauIgru");
        }
    }
    IEnumerator PodesiDugmicePosleVracanjauIgru()
    {
		 PRISATORGameJUCall.GetInstance().logi("ShopZaCoinsEkran  PodesiDugmicePosleVracanjauIgru ");

        sliderHolder.position = Vector3.zero;
        // Half-second wait before checking flags and laying out again.
        yield return new WaitForSeconds(0.5f);
        // Because this is an else-if chain, only the first set flag is cleared and sounded per
        // run; the others wait for the next resume or refresh. Example: with companylike and share
        // both set, one sound plays now and share's plays on the next run.
        if (companylike)
        {
            companylike = false;
            // nova nagrada
            kojiZvuk.PustiZvuk(24);
            // Also deletes this saved key; it is the only flag branch that touches PlayerPrefs.
            PlayerPrefs.DeleteKey("PoceoCompanyLike");
        }
        else if (facelike)
        {
            facelike = false;
            
            kojiZvuk.PustiZvuk(24);
        }
        else if (share)
        {
            share = false;
            kojiZvuk.PustiZvuk(24);
        }
        else if (followonvk)
        {
            followonvk = false;
            kojiZvuk.PustiZvuk(24);
        }
        else if (youtube)
        {
            youtube = false;
            kojiZvuk.PustiZvuk(24);
        }
        else if (twitshare)
        {
            twitshare = false;
            kojiZvuk.PustiZvuk(24);
        }
        else if (followTwitter)
        {
            followTwitter = false;
            kojiZvuk.PustiZvuk(24);
        }
        // The layout runs every time, whether or not any flag was set.
        PodesiDugmice();
    }


    public GameObject coin;
    public GameObject coin2;
    private float pozX;
    /// <summary>
    /// Kept across calls, so a language that sets only pozX reuses whatever pozY already holds,
    /// either this start value or one left by an earlier call.
    /// </summary>
    private float pozY = -0.183f;
    
    void PodesiCoinSliku()
    {
        // The saved language defaults to Engleski; an unlisted name keeps both previous offsets.
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        if (jezik == "Arapski")
        {
            pozX = 0.259f;
            pozY = -0.173f;
        }
        else if (jezik == "Danski")
        {
            pozX = 0.342f;
        }
        else if (jezik == "Engleski")
        {
            pozX = 0.776f;
        }
        else if (jezik == "Francuski")
        {
            pozX = 0.650f;
            pozY = -0.105f;
        }
        else if (jezik == "Holandski")
        {
            pozX = 0.776f;
        }
        else if (jezik == "Hrvatski")
        {
            pozX = 0;
        }
        else if (jezik == "Indonezanski")
        {
            pozX = 0.319f;
            pozY = -0.148f;
        }
        else if (jezik == "Italijanski")
        {
            pozX = 0.732f;
        }
        else if (jezik == "Malezijski")
        {
            pozX = 0.700f;
            pozY = -0.194f;
        }
        else if (jezik == "Nemacki")
        {
            pozX = 0.776f;
        }
        else if (jezik == "Poljski")
        {
            pozX = 0;
            pozY = -0.134f;
        }
        else if (jezik == "Portugalski")
        {
            pozX = 0.230f;
            pozY = -0.117f;
        }
        else if (jezik == "Ruski")
        {
            pozX = 0.435f;
            pozY = -0.160f;
        }
        else if (jezik == "Spanski")
        {
            pozX = 0.152f;
            pozY = -0.137f;
        }
        else if (jezik == "Srpski")
        {
            pozX = 0;
        }
        else if (jezik == "Tajlandski")
        {
            pozX = 0.041f;
            pozY = -0.182f;
        }
        else if (jezik == "Turski")
        {
            pozX = 0.540f;
            pozY = -0.129f;
        }
        else if (jezik == "Vijetnamski")
        {
            pozX = -0.220f;
            pozY = -0.075f;
        }
        else if (jezik == "Kineski")
        {
            pozX = -0.124f;
            pozY = -0.196f;
        }
        else if (jezik == "Norveski")
        {
            pozX = 0.295f;
            pozY = -0.149f;
        }

        // Both coin images get the same offsets, and coin2 takes its z from coin.
        coin.transform.localPosition = new Vector3(pozX, pozY, coin.transform.localPosition.z);
        coin2.transform.localPosition = new Vector3(pozX, pozY, coin.transform.localPosition.z);
    }

    public GameObject[] ikoniceMiniGamesDugme;
    void PodesiIkoniceZaMiniGamesDugme()
    {
        // Only the icon whose index equals the saved choice (0 by default) is shown; an index
        // outside the array hides them all.
        int selektovan = PlayerPrefs.GetInt("SelektovanKonzolaGames", 0);
        for (int i = 0; i < ikoniceMiniGamesDugme.Length; i++)
        {
            if (i == selektovan)
                ikoniceMiniGamesDugme[i].SetActive(true);
            else
                ikoniceMiniGamesDugme[i].SetActive(false);
        }
    }
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // The press stores the name so the release, called with on = 1, clears the same button
            // even if the pointer has moved off it.
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);


        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);

        }
    }

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        // Casts from the HUD camera through the pointer, up to 30 units; the hit transform's name
        // identifies the button, and an empty string means nothing was hit.
        Ray raycast = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        RaycastHit raycastHit;
        if (Physics.Raycast(raycast, out raycastHit, 30f))
            return raycastHit.transform.name;
        return string.Empty;
    }
}
