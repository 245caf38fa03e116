/*
 * Shows a native ad, either as a dialog or full screen depending on nativeDialog, and pauses the
 * game while it is up. OnEnable mutes sound through Komunikacija, sets Komunikacija.Chartboost,
 * fills text and images from Komunikacija and AdMobNativeAd, logs a shown event and registers the
 * clickable objects. Then, 0.1 s later, it sets Time.timeScale to 0. Invoke and WaitForSeconds run
 * on scaled time, so each exit path sets timeScale back to 1 before scheduling its delayed close.
 * Closing asks AdMobNativeAd to load another ad and hides the object, and OnDisable then restores
 * time, the flag and the sound.
 */
using GoogleMobileAds.Api;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class native_ad_calculations : MonoBehaviour
{
    // Stored if this native ad is a dialog ad or a full screen native ad
    public bool nativeDialog;

    // Canvas holding the native ad. Used for resizing things.
    public RectTransform canvasRect;

    // Max height of the large image within the native ad
    private float screenMaxHeight;

    // Objects of the native ad
    public RawImage native_ad_largeImage_source;
    /// <summary>
    /// native_ad_largeImage is the displayed, resized image. native_ad_largeImage_source holds the
    /// same texture and is read only for its size.
    /// </summary>
    public RawImage native_ad_largeImage;
    public Image native_ad_logoImage;
    public RectTransform native_ad_contentWrapper;
    public Text native_ad_headline;
    public Text native_ad_description;
    public Text native_ad_callToAction;

    public GameObject ctaButton;
    public GameObject iconButton;
    public GameObject adChoiceButton;

    public Camera NativeAdCamera;

    string rez2dKamera;

    void Start()
    {

    }

    void OnEnable()
    {
        
        // Stop music during video ad
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UgasiZvukZaVideoReklame("sss");
        }

        // The static flag stays true while this ad is enabled, and OnDisable clears it.
        Komunikacija.Chartboost = true;

        // Sets fields with values obtained from Ad Mob
         PodesiNativeAd();

        // Log analytics for native ad shown
        if (nativeDialog)
        {
        
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("native_interstitial_dialog_prikazan");
            }

        }
        else
        {
          
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("native_interstitial_fullscreen_prikazan");
            }

        }
        // If registration fails, time is restored and the ad hides at once, so OnDisable undoes
        // the mute and the flag. The pause is never scheduled.
        if (!AdMobNativeAd._instanca.RegistrujObjekteZaKLik(ctaButton, iconButton, adChoiceButton))
        {
            Time.timeScale = 1f;
            this.gameObject.SetActive(false);
            return;
        }
        // Cancelling first ensures that only one pause is pending per enable.
        CancelInvoke("PodesiTimeSkale");
        Invoke("PodesiTimeSkale", 0.1f);
       
    }

    void PodesiTimeSkale()
    {
        // Update still runs while paused, and its input handling does not depend on scaled time,
        // so clicks and Escape keep working.
        Time.timeScale = 0;
    }

    void OnDisable()
    {
        Time.timeScale = 1f;
        
        Komunikacija.Chartboost = false;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UpaliZvukZaVideoReklame("sss");
        }
    }

    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            // Time is restored and the pending pause cancelled before the coroutine starts.
            // Otherwise its 0.1 s wait could never end if the pause had already taken effect.
            Time.timeScale = 1f;
            CancelInvoke("PodesiTimeSkale");
            StartCoroutine("UgasiNativeNaBackDugme");
        }
        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            Debug.Log("Klikce na: " + rez2dKamera+" : "+ Time.timeScale);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2d = RaycastFunct2DCamera(Input.mousePosition);
            Debug.Log("Klikce na 2: " + rez2d + " : " + Time.timeScale);
            // Only ctaButton and iconButton, matched by object name on both press and release,
            // count as clicks here.
            if (rez2dKamera == rez2d)
            {
                if (rez2d == "ctaButton")
                {
                    Time.timeScale = 1f;
                    OtvoriNativeAD("");
                }
                else if (rez2d == "iconButton")
                {
                    Time.timeScale = 1f;
                    OtvoriNativeAD("");
                }
            }
        }
    }

    private IEnumerator UgasiNativeNaBackDugme()
    {

        yield return new WaitForSeconds(0.1f);
        SkloniNativeAD("sss");

    }

    private void PodesiNativeAd()
    {
        // Sets the fields

        native_ad_headline.text = Komunikacija.adtitleFaceDreaming;
        native_ad_callToAction.text = Komunikacija.adCalltoActionFaceDreaming;
        native_ad_description.text = Komunikacija.adBodyDreaming;

        Texture2D imageIcone = AdMobNativeAd._instanca.ReturnIconImage();
        if (imageIcone != null)
        {
            native_ad_logoImage.gameObject.SetActive(true);
            // The sprite covers the whole icon texture with a centred pivot. With no icon, the
            // logo object is hidden.
            native_ad_logoImage.sprite = Sprite.Create(imageIcone, new Rect(0, 0, imageIcone.width, imageIcone.height), new Vector2(0.5f, 0.5f));
        }
        else
        {
            native_ad_logoImage.gameObject.SetActive(false);
        }
        
        Texture2D image = AdMobNativeAd._instanca.ReturnBigImage();

        if (image != null)
        {
            for (int i = 0; i < 3; i++)
            {
                native_ad_largeImage_source.texture = image;
                native_ad_largeImage.texture = image;
            }

        }

        // Sizing runs 0.1 s later on scaled time and reads the image size from
        // native_ad_largeImage_source.
        Invoke("setNativeAdBounds", 0.1f);
    }

    private void setNativeAdBounds()
    {

        
        // This largeImage box is 4:3, so we must figure out the aspect ratio of the incoming 
        // image and grow and shrink the larger image to fit within that
        // Also sets the text Y positions based on the image size

        if (nativeDialog)
        {
            screenMaxHeight = 500;
            // In the dialog layout the image spans the canvas width, and its height follows the
            // aspect ratio, capped at 500. With a canvas width of 800, a 1200×600 image has aspect
            // 2 and height 400, while a 600×1200 image gives 1600, cut to 500.
            float imageAspectRatio = (float) native_ad_largeImage_source.mainTexture.width / (float) native_ad_largeImage_source.mainTexture.height;

            float imageHeight = canvasRect.rect.width / imageAspectRatio;

            Debug.Log("Native Ad Large Image Height: " + imageHeight);

            if (imageHeight > screenMaxHeight)
            {
                imageHeight = screenMaxHeight;
                Debug.Log("Veca slika od ocekivane: " + imageHeight);
            }


            // sizeDelta is set before the offsets because offsetMin and offsetMax rewrite its x
            // part. Set afterwards, it would undo the 20-unit side insets.
            native_ad_largeImage.GetComponent<RectTransform>().sizeDelta = new Vector2(0, imageHeight);
            native_ad_largeImage.GetComponent<RectTransform>().offsetMax = new Vector2(-20, native_ad_largeImage.GetComponent<RectTransform>().offsetMax.y);
            native_ad_largeImage.GetComponent<RectTransform>().offsetMin = new Vector2(20, native_ad_largeImage.GetComponent<RectTransform>().offsetMin.y);
            native_ad_headline.GetComponent<RectTransform>().sizeDelta = new Vector2(canvasRect.rect.width - 60, native_ad_headline.GetComponent<RectTransform>().sizeDelta.y);
            // Moving the content wrapper's top edge down by the image height places the text below
            // the image.
            native_ad_contentWrapper.offsetMax = new Vector2(0, -imageHeight);
        }
        else
        {
            // In full screen the image may take up to 40% of the canvas height, for example 768 on
            // a canvas 1920 tall.
            screenMaxHeight = canvasRect.rect.height * 40 / 100;
            Debug.Log("Screen Max Height: " + screenMaxHeight);

            float imageAspectRatio = (float)native_ad_largeImage_source.mainTexture.width / (float)native_ad_largeImage_source.mainTexture.height;

            float imageHeight = 0;
            float imageWidth = 0;

            // Images wider than tall fill the canvas width; square and taller ones start from the
            // texture's pixel height. Either way, if the height exceeds the cap, it is set to the
            // cap and the width is rescaled by the aspect ratio. For example, an 800×1000 texture
            // (aspect 0.8) with a cap of 768 ends at 614.4×768.
            if (native_ad_largeImage_source.mainTexture.height < native_ad_largeImage_source.mainTexture.width)
            {
                // Landscape mode, so we measure the width instead of the height

                imageHeight = canvasRect.rect.width / imageAspectRatio;

                imageWidth = canvasRect.rect.width;
                if (imageHeight > screenMaxHeight)
                {
                    imageHeight = screenMaxHeight;
                    imageWidth = imageHeight * imageAspectRatio;
                    Debug.Log("Veca slika od ocekivane: " + imageHeight);
                }

                Debug.Log("Native Ad Large Landscape: " + imageHeight);
            }
            else
            {
                // Portrait mode, we measure the height

                imageHeight = native_ad_largeImage_source.mainTexture.height;

                imageWidth = imageHeight * imageAspectRatio;
                if (imageHeight > screenMaxHeight)
                {
                    imageHeight = screenMaxHeight;
                    imageWidth = imageHeight * imageAspectRatio;
                    Debug.Log("Veca slika od ocekivane: " + imageHeight);
                }

                Debug.Log("Native Ad Large Portrait: " + imageHeight);
            }
       
            native_ad_largeImage.GetComponent<RectTransform>().sizeDelta = new Vector2(imageWidth, imageHeight);
            native_ad_headline.GetComponent<RectTransform>().sizeDelta = new Vector2(canvasRect.rect.width - 60, native_ad_headline.GetComponent<RectTransform>().sizeDelta.y);
            native_ad_contentWrapper.offsetMax = new Vector2(0, -imageHeight);
        }
        
    }

    public void OtvoriNativeAD(string arg)
    {
       
        // Log analytics for tracking click of native ad
        if (nativeDialog)
        {
            
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("native_interstitial_dialog_click");
            }

        }
        else
        {
          
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("native_interstitial_fullscreen_click");
            }
        }

       
        // The pending pause is cancelled so time keeps running through the 1 s delay. A second
        // click within that second replaces the earlier scheduled close instead of adding another.
        CancelInvoke("PodesiTimeSkale");
        CancelInvoke("OtvorenNativeAd");
        Invoke("OtvorenNativeAd", 1f);
    }

    /// <summary>
    /// Runs 1 s after a click. Hiding the object triggers OnDisable, which restores time, the
    /// Chartboost flag and sound.
    /// </summary>
    void OtvorenNativeAd()
    {
        Debug.Log("OtvorenNativeAd NI");
        // Supporting delayed load after used ad,
        // So another ad can be shown right away

        AdMobNativeAd._instanca.UcitajPonovoNativeAd();

        // Ugasi native dijalog da se nebi nasla dva odjednom!
        if (this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(false);
        }
    }

    public void OtvoriAdChoice(string arg)
    {
        // This only logs; it takes no action on the ad.
        Debug.Log("OtvoriAdChoice Native");
    }


    // Sa game objektom
    public void SkloniNativeAD(string arg)
    {
        // Time is restored first so that the 0.1 s Invoke of ZatvoriEkran can fire.
        Time.timeScale = 1f;
        Debug.Log("Skloni native ad NI");
        // Supporting delayed load after used ad,
        // So another ad can be shown right away

        AdMobNativeAd._instanca.UcitajPonovoNativeAd();
        Invoke("ZatvoriEkran", 0.1f);
    }

    void ZatvoriEkran()
    {
        // Ugasi native dijalog da se nebi nasla dva odjednom!
        if (this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(false);
        }
    }

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Rays come from NativeAdCamera and reach up to 30 units. The hit object's name is
        // returned, or an empty string on a miss.
        Ray ray = NativeAdCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (UnityEngine.Physics.Raycast(ray, out hit, 30))
        {

            return hit.transform.name;

            // your mouse is over an object with a collider attached!
        }
        else
        {
            return string.Empty;
            // no collider has been selected!
        }
    }
}
