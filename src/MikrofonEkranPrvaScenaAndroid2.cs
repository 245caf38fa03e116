using UnityEngine;
using System.Collections;

public class MikrofonEkranPrvaScenaAndroid2 : MonoBehaviour {
	public Camera hudCamera;
	public AudioSource dugme;
	public GameObject loader;
	private string rez=string.Empty;
	private string pom=string.Empty;
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update()
	{
		if (Input.GetMouseButtonDown(0)) {	// kada se prvi put dodirne ekran
			rez = RaycastFunct(Input.mousePosition);	
			if(rez!=string.Empty)
			{	
				AnimacijaDugmeta(rez,0);
			}	
		} else if(Input.GetMouseButtonUp (0)) {
			if(rez != string.Empty)
			{
				string rez2 = RaycastFunct(Input.mousePosition);	
				if (rez == rez2) 
				{
					if (rez2 == "OkDugme") {
						StartCoroutine ("UcitajScenu");
					} else if (rez2 == "xDugme") {
						StartCoroutine ("UcitajScenuBezPoziva");
					}
				}		
				AnimacijaDugmeta(rez,1);	
			}	
		}
	}
	IEnumerator UcitajScenuBezPoziva()
	{
		yield return new WaitForSeconds(0.1f);
		PokreniScenu();
		this.gameObject.SetActive(false);
	}
	IEnumerator UcitajScenu()
	{
		if (GameObject.Find ("Komunikacija") != null) 
		{
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().GoToSettingsMicrophone ();
		}
		yield return new WaitForSeconds(0.1f);
		
		yield return new WaitForSeconds(0.5f);
		PokreniScenu();
		this.gameObject.SetActive(false);
	}
	void PokreniScenu()
	{  
		Debug.Log("***************** PALIM LOADER IZ ECLIPSA***************");
		loader.SetActive(true);		
	}	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Vector3 dodaj=tach+Vector3.forward*4.71f;
		Ray ray = hudCamera.ScreenPointToRay(dodaj);
		
		if(Physics.Raycast(ray, out hit, 30.0f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
