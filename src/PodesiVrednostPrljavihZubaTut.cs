/*
 * On each enable, hides every object in komadici and then shows the first ten, so the array needs
 * at least ten entries.
 */
using UnityEngine;

public class PodesiVrednostPrljavihZubaTut : MonoBehaviour {

	public GameObject[] komadici;
	
	void OnEnable(){
		UpaliKomadice(10);
	}

	private void UpaliKomadice(int arg){
		UgasiSveKomadice();
		for(int i = 0; i < arg; i++){
			komadici[i].SetActive(true);
		}
	}

	private void UgasiSveKomadice(){
		for(int i = 0; i < komadici.Length; i++){
			komadici[i].SetActive(false);
		}
	}
}
