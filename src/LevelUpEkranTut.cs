/*
 * Rewards the end of the tutorial: each enable hides the bedroom and shared room objects, adds
 * coins and plays sound 17, then after 4 s one click shows the loader.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkranTut : MonoBehaviour {
	private bool mozeKlik;
	public GameObject spavacaSoba, zajednickoZaSobe, lodaer;
	private Komunikacija kom;
	public KontrolaZvuka kojiZvuk;


	void OnEnable(){
		spavacaSoba.SetActive (false);
		zajednickoZaSobe.SetActive (false);
		int zlatniNovcici = PlayerPrefs.GetInt ("brojKoina");
		// A missing key reads as 0, so the first enable stores 100 and each later enable adds 100
		// more.
		zlatniNovcici += 100;
		PlayerPrefs.SetInt ("brojKoina", zlatniNovcici);
		if (kom == null) {
						GameObject komObjekat = GameObject.Find ("Komunikacija");
						if (komObjekat != null) {
							kom = komObjekat.GetComponent<Komunikacija> ();
						}
		}

		StartCoroutine ("PustiZvuk");
		mozeKlik = false;
		Invoke ("OmoguciKlik", 4.0f);
	}

	IEnumerator PustiZvuk(){
		yield return new WaitForSeconds (.2f);
		kojiZvuk.PustiZvuk (17);	
	}

	void OmoguciKlik(){
		Debug.Log ("sad moze");
		mozeKlik = true;
	}

	void Update(){
		if (Input.GetMouseButtonUp (0) && mozeKlik) {
			// Cleared at once so only the first click after the delay counts.
			mozeKlik = false;
			kojiZvuk.PustiZvuk(0);
			if(kom != null){
			kom.LogujFlurryDogadjaj("Tutorijal: ZavrsioTutorijal");
			}
			lodaer.SetActive(true);
		}
	}
}
