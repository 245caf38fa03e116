/*
 * Restyles the tutorial's panda and rooms from saved choices, in Start, in this order: accessories
 * and skin, then the living room, kitchen, bathroom and bedroom. Each step reads selection indices
 * from PlayerPrefs and shows the object at that index in each array while hiding the rest. It then
 * puts textures, loaded from Resources paths ending in the index, onto materials, with tiling from
 * the Decor static arrays. Because these are material assets, every renderer using them shows the
 * change.
 */
using UnityEngine;

public class PozicijePandePoSobamaTut : MonoBehaviour {
	
	public Material ZidMat;
	public Material PodoviMat;
	public Material TepihMat;
	
	public GameObject[] konzoleGamesDnevna;
	public GameObject[] konzoleVezbanjeDnevna;
	public GameObject[] dodaciZaZidove;

	public GameObject[] naocareObjekti;
	public GameObject[] kapeObjekti;
	public GameObject[] odelaObjekti;
	public Material skinMaterijal, okoMaterijal;

	public GameObject[] frizideri;
	public GameObject[] prozori;
	public Material zidKuhinja, stoKuhinja;

	public Color[] bojeOgledala;
	public Material OgledaloRam;
	public Material ZidKupatiloMat, PodKupatiloMat, ZidPlociceKupatiloMat, TepihKupatiloMat, ZavesaKupatiloMat,StakloZidMat, StakloPlociceMat;

	public GameObject[] Lampe;
	public GameObject[] Kreveti;
	public Material ZidSpavacaMat, PosteljinaSpavacaMat;

	/// <summary>
	/// Start runs once, so PlayerPrefs changes made later show only when the component starts
	/// again.
	/// </summary>
	void Start () {
		PodesiStajling ();
		PodesiDnevnuSobu ();
		PodesiKuhinjuSobu ();
		PodesiKupatiloSobu ();
		PodesiSpavacuSobu();
	}

	void PodesiSpavacuSobu(){
		int kojiZidSpavaca = PlayerPrefs.GetInt ("SelektovanZidSpavaca", 0);
		int kojiPosteljina = PlayerPrefs.GetInt ("SelektovanaPosteljina", 0);
		int kojaLampa = PlayerPrefs.GetInt ("SelektovanaLampa", 0);
		int kojiKrevet = PlayerPrefs.GetInt ("SelektovanKrevet", 0);
		
		// An index past the array end leaves every lamp hidden rather than failing; the same holds
		// for the other show-one loops.
		for(int i = 0; i < Lampe.Length; i++){
			if(i == kojaLampa){
				Lampe[i].SetActive(true);
			} else {
				Lampe[i].SetActive(false);
			}
		}
		
		for(int i = 0; i < Kreveti.Length; i++){
			if(i == kojiKrevet){
				Kreveti[i].SetActive(true);
			} else {
				Kreveti[i].SetActive(false);
			}
		}
		
		ZidSpavacaMat.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/PaterniZid/"+kojiZidSpavaca) as Texture2D;
		// The X tiling value is used for both axes here and for the bedding; the kitchen and
		// living room read separate Y arrays.
		ZidSpavacaMat.mainTextureScale = new Vector2(DecorSpavacaSoba.TilingXZid[kojiZidSpavaca], DecorSpavacaSoba.TilingXZid[kojiZidSpavaca]);
		
		PosteljinaSpavacaMat.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Posteljina/"+kojiPosteljina) as Texture2D;
		PosteljinaSpavacaMat.mainTextureScale = new Vector2(DecorSpavacaSoba.TilingXPosteljine[kojiPosteljina], DecorSpavacaSoba.TilingXPosteljine[kojiPosteljina]);
	}

	void PodesiKupatiloSobu(){
		int kojiZid = PlayerPrefs.GetInt ("SelektovanZidKupatilo", 0);
		int kojeOgledalo = PlayerPrefs.GetInt ("SelektovanOgledaloKupatilo", 0);
		int kojiPod = PlayerPrefs.GetInt ("SelektovanPodKupatilo", 0);
		int kojiTepih = PlayerPrefs.GetInt ("SelektovanTepihKupatilo", 0);
		int kojiZavesa = PlayerPrefs.GetInt ("SelektovanaZavesaKupatilo", 0);

		TepihKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniTepisi/" + kojiTepih) as Texture2D;
		TepihKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXTepisi[kojiTepih], DecorKupatiloSoba.TilingXTepisi[kojiTepih]);

		// Wall indices 20 and 21 load from the bathroom wall folder, every other index from the
		// kitchen wall folder; tiling comes from DecorKupatiloSoba.TilingXZid either way, and
		// StakloZidMat gets the same texture and tiling as the wall.
		if (kojiZid == 20 || kojiZid == 21) {
			ZidKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniZid/" + kojiZid) as Texture2D;
			ZidKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZid[kojiZid], DecorKupatiloSoba.TilingXZid[kojiZid]);
			StakloZidMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniZid/" + kojiZid) as Texture2D;
			StakloZidMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZid[kojiZid], DecorKupatiloSoba.TilingXZid[kojiZid]);
		} else {
			ZidKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kuhinja/PaterniZid/" + kojiZid) as Texture2D;
			ZidKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZid[kojiZid], DecorKupatiloSoba.TilingXZid[kojiZid]);
			StakloZidMat.mainTexture = Resources.Load ("MenjanjeSoba/Kuhinja/PaterniZid/" + kojiZid) as Texture2D;
			StakloZidMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZid[kojiZid], DecorKupatiloSoba.TilingXZid[kojiZid]);
		}
		
		// kojiPod picks one tile texture for the wall tiles, the floor and the glass tiles; the
		// wall and glass tiles use TilingXZidPlocice, the floor TilingXPodovi. For example,
		// kojiPod 2 loads PaterniPlocice/2 three times.
		ZidPlociceKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniPlocice/" + kojiPod) as Texture2D;
		ZidPlociceKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZidPlocice[kojiPod], DecorKupatiloSoba.TilingXZidPlocice[kojiPod]);
		
		PodKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniPlocice/" + kojiPod) as Texture2D;
		PodKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXPodovi[kojiPod], DecorKupatiloSoba.TilingXPodovi[kojiPod]);
		
		ZavesaKupatiloMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniZavesa/" + kojiZavesa) as Texture2D;
		ZavesaKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZavese[kojiZavesa], DecorKupatiloSoba.TilingXZavese[kojiZavesa]);
		
		StakloPlociceMat.mainTexture = Resources.Load ("MenjanjeSoba/Kupatilo/PaterniPlocice/" + kojiPod) as Texture2D;
		StakloPlociceMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZidPlocice[kojiPod], DecorKupatiloSoba.TilingXZidPlocice[kojiPod]);
		
		// Unlike the show-one loops, this indexes bojeOgledala directly, so the saved mirror index
		// must lie inside it.
		OgledaloRam.color = bojeOgledala [kojeOgledalo];
	}

	void PodesiKuhinjuSobu(){
		int kojiZid = PlayerPrefs.GetInt ("SelektovanZidKuhinja", 0);
		int kojiSto = PlayerPrefs.GetInt ("SelektovanStoKuhinja", 0);
		int kojiFrizider = PlayerPrefs.GetInt ("SelektovanFriziderKuhinja", 0);
		int kojiProzor = PlayerPrefs.GetInt ("SelektovanProzorKuhinja", 0);

		// Kitchen wall and table read separate X and Y tiling; for example, kojiZid 3 uses
		// TilingXZid[3] by TilingYZid[3].
		zidKuhinja.mainTexture = Resources.Load ("MenjanjeSoba/Kuhinja/PaterniZid/" + kojiZid) as Texture2D;
		zidKuhinja.mainTextureScale = new Vector2(DecorKuhinjaSoba.TilingXZid[kojiZid], DecorKuhinjaSoba.TilingYZid[kojiZid]);

		stoKuhinja.mainTexture = Resources.Load ("MenjanjeSoba/Kuhinja/Stoljanjaci/" + kojiSto) as Texture2D;
		stoKuhinja.mainTextureScale = new Vector2(DecorKuhinjaSoba.TilingXSto[kojiSto], DecorKuhinjaSoba.TilingYSto[kojiSto]);

		for(int i = 0; i < frizideri.Length; i++){
			if(i == kojiFrizider){
				frizideri[i].SetActive(true);
			} else {
				frizideri[i].SetActive(false);
			}
		}

		for(int i = 0; i < prozori.Length; i++){
			if(i == kojiProzor){
				prozori[i].SetActive(true);
			} else {
				prozori[i].SetActive(false);
			}
		}
	}

	void PodesiStajling(){
		// The accessories default to -1, which no loop index equals, so with nothing saved no
		// glasses, hat or outfit shows; skin and eyes default to texture 0.
		int kojeNaocareIndeks = PlayerPrefs.GetInt ("KojeNaocare", -1);
		int kojeKapeIndeks = PlayerPrefs.GetInt ("kojeKape", -1);
		int kojeOdeloIndeks = PlayerPrefs.GetInt ("kojeOdelo", -1);
		int kojiSkin = PlayerPrefs.GetInt ("kojiSkin", 0);
		int kojeOko = PlayerPrefs.GetInt ("kojeOko", 0);
		
		for(int i = 0; i < naocareObjekti.Length; i++){
			if(i == kojeNaocareIndeks){
				naocareObjekti[i].SetActive(true);
			} else {
				naocareObjekti[i].SetActive(false);
			}
		}
		for(int i = 0; i < kapeObjekti.Length; i++){
			if(i == kojeKapeIndeks){
				kapeObjekti[i].SetActive(true);
			} else {
				kapeObjekti[i].SetActive(false);
			}
		}
		for(int i = 0; i < odelaObjekti.Length; i++){
			if(i == kojeOdeloIndeks){
				odelaObjekti[i].SetActive(true);
			} else {
				odelaObjekti[i].SetActive(false);
			}
		}
		// Resources.Load returns null for a missing path, and the as cast keeps it null, so an
		// unknown index leaves the material without a texture.
		skinMaterijal.mainTexture = Resources.Load ("Skins/TextureSkin/" + kojiSkin) as Texture2D;
		okoMaterijal.mainTexture = Resources.Load ("Skins/OciTeksture/" + kojeOko) as Texture2D;
	}

	void PodesiDnevnuSobu(){
		int kojiZid = PlayerPrefs.GetInt ("SelektovanZidDnevna", 0);
		int kojiPod = PlayerPrefs.GetInt ("SelektovanPodDnevna", 0);
		int kojiTepih = PlayerPrefs.GetInt ("SelektovanTepihDnevna", 0);

		int kojaKonzolaGames = PlayerPrefs.GetInt ("SelektovanKonzolaGames", 0);
		int kojaKonzolaVezbanje = PlayerPrefs.GetInt ("SelektovanKonzolaVezbanje", 0);
		
		// Only the texture is set for the living-room wall; its tiling stays as the material had
		// it.
		ZidMat.mainTexture = Resources.Load ("MenjanjeSoba/Dnevna/PaterniZid/" + kojiZid) as Texture2D;

		// All wall extras are hidden first, then the one at the wall index is shown, so kojiZid
		// must be below dodaciZaZidove.Length.
		for (int i = 0; i < dodaciZaZidove.Length; i++) {
			dodaciZaZidove[i].SetActive(false);
		}
		dodaciZaZidove [kojiZid].SetActive (true);


		for(int i = 0; i < konzoleGamesDnevna.Length; i++){
			if(i == kojaKonzolaGames){
				konzoleGamesDnevna[i].SetActive(true);
			} else {
				konzoleGamesDnevna[i].SetActive(false);
			}
		}
		
		for(int i = 0; i < konzoleVezbanjeDnevna.Length; i++){
			if(i == kojaKonzolaVezbanje){
				konzoleVezbanjeDnevna[i].SetActive(true);
			} else {
				konzoleVezbanjeDnevna[i].SetActive(false);
			}
		}

		PodoviMat.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniPodDnevna/"+kojiPod) as Texture2D;
		PodoviMat.mainTextureScale = new Vector2(DecorDnevnaSoba.TilingXPodovi[kojiPod], DecorDnevnaSoba.TilingYPodovi[kojiPod]);
		
		TepihMat.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniTepihDnevna/"+kojiTepih) as Texture2D;
		TepihMat.mainTextureScale = new Vector2(DecorDnevnaSoba.TilingXTepisi[kojiTepih], DecorDnevnaSoba.TilingYTepisi[kojiTepih]);

		// Start calls this second, so the unload comes after the accessory and living-room
		// textures are assigned but before the kitchen, bathroom and bedroom ones load.
		Resources.UnloadUnusedAssets ();
	}
}
