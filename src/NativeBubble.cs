/*
 * Fills a small native ad bubble from the ad data held by Komunikacija and AdMobNativeAd. The
 * title and call-to-action text are trimmed to 25 and 18 characters, and the icon falls back to
 * the large image when there is none. The install, icon and ad-choice objects are then registered
 * for clicks. If registration fails, the bubble hides itself; if there is no AdMobNativeAd
 * instance, only the texts are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class NativeBubble : MonoBehaviour {

    public TextMesh callToActionTXT;
    public TextMesh titleTXT;
    public UnityEngine.UI.RawImage ikonica;
    public GameObject installDugme;
    public GameObject adChoiceDugme;
	// Use this for initialization
	void OnEnable ()
    {
        Debug.Log("Setuje tekst title na "+Komunikacija.adtitleFaceDreaming);
        Debug.Log("Setuje tekst callToAction na "+Komunikacija.adCalltoActionFaceDreaming);
            titleTXT.text = TrimText(Komunikacija.adtitleFaceDreaming, 25);
            callToActionTXT.text = TrimText(Komunikacija.adCalltoActionFaceDreaming, 18);
            if (AdMobNativeAd._instanca != null)
            {
                Texture2D imageIcone = AdMobNativeAd._instanca.ReturnIconImage();
                if (imageIcone != null)
                {
                    ikonica.texture = imageIcone;
                }
                else
                {
                    Texture2D image = AdMobNativeAd._instanca.ReturnBigImage();
                    if (image != null)
                    {
                        ikonica.texture = image;
                    }
                }

                if (!AdMobNativeAd._instanca.RegistrujObjekteZaKLik(installDugme, ikonica.gameObject, adChoiceDugme))
                {
                    this.gameObject.SetActive(false);
                    return;
                }

            }
    }

    void OnDisable()
    {
    }

    string TrimText(string text, int length)
    {
        if(string.IsNullOrEmpty(text) )
        {
            return text;
        }
        // Text shorter than the limit comes back whole. Text at or above the limit is cut to the
        // limit and gets "..." appended, so an 18-character call to action becomes 21 characters.
        if(text.Length < length)
        {
            return text;
        }

        string newText = text.Substring(0, length);
        Debug.Log(newText);
        newText = newText.Insert(newText.Length, "...");
        return newText;
    }
}
