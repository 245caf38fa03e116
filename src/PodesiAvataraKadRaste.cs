/*
 * Each time the object is enabled, reapplies the saved look. For glasses, hats and outfits, only
 * the element at the saved index is activated and the rest are deactivated. Skin and eye textures
 * are loaded by their saved index.
 */
using UnityEngine;

public class PodesiAvataraKadRaste : MonoBehaviour {


	public GameObject[] naocareObjekti;
	public GameObject[] kapeObjekti;
	public GameObject[] odelaObjekti;

	public	Material skinMaterijal;
	public	Material okoMaterijal;
	// Use this for initialization
	void OnEnable () {
		PodesiStajling();
		
	}

	void PodesiStajling()
	{

 
		// The default of -1 matches no index, so with nothing saved every accessory is hidden; an
		// index past the end of an array also hides them all.
		int kojeNaocare = PlayerPrefs.GetInt("KojeNaocare",-1);
		int kojeKape = PlayerPrefs.GetInt("kojeKape",-1);
		int kojeOdelo = PlayerPrefs.GetInt("kojeOdelo",-1);

		int kojiSkin = PlayerPrefs.GetInt("kojiSkin",0);
		int kojeOko = PlayerPrefs.GetInt("kojeOko",0);

        for (int i = 0; i < naocareObjekti.Length; i++)
        {
            if(i == kojeNaocare)
                naocareObjekti[i].SetActive(true);
            else
                naocareObjekti[i].SetActive(false);
        }

        for (int i = 0; i < kapeObjekti.Length; i++)
        {
            if (i == kojeKape)
                kapeObjekti[i].SetActive(true);
            else
                kapeObjekti[i].SetActive(false);
        }

        for (int i = 0; i < odelaObjekti.Length; i++)
        {
            if (i == kojeOdelo)
                odelaObjekti[i].SetActive(true);
            else
                odelaObjekti[i].SetActive(false);
        }

           // The texture is set on the material asset itself, so every renderer sharing that
           // material changes. A missing resource yields null, which clears the texture.
           skinMaterijal.mainTexture = Resources.Load("Skins/TextureSkin/" + kojiSkin) as Texture2D;

           okoMaterijal.mainTexture = Resources.Load("Skins/OciTeksture/" + kojeOko) as Texture2D;

	}

}
