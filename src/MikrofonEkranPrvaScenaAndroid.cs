using UnityEngine;
using System.Collections;
using System;
using ArabicSupport;
public class MikrofonEkranPrvaScenaAndroid : MonoBehaviour
{
	public Camera hudCamera;
	public AudioSource dugme;
	public GameObject loader;
	public TextMesh titleText;
	public xmlParserPrvaScena xmlParser;
	private string rez=string.Empty;
	private string pom=string.Empty;

	void OnEnable()
	{
		string umetak=xmlParser.VratiMiTekst2(187);
		string sablonNaslova = xmlParser.VratiMiTekst2(185);
		string naslov = sablonNaslova.Replace("###",umetak);
		string jezikA = PlayerPrefs.GetString("jezik","Engleski");
		
		if(jezikA=="Arapski")
		{	
			naslov = xmlParser.PrimeniArabicFixer(naslov);
			titleText.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			
		}else if(jezikA=="Tajlandski")
		{	
			titleText.transform.localScale = new Vector3(0.75f,0.75f,0.75f);
		}
		else 
		{
			titleText.transform.localScale = Vector3.one;		
		}
		
		
		titleText.text = naslov;	
	}

	public void OsveziTekstove()
	{
		string umetak=xmlParser.VratiMiTekst2(187);
		string sablonNaslova = xmlParser.VratiMiTekst2(185);
		string naslov = sablonNaslova.Replace("###",umetak);
		string jezikA = PlayerPrefs.GetString("jezik","Engleski");
		
		if(jezikA=="Arapski")
		{	
			naslov = xmlParser.PrimeniArabicFixer(naslov);
			titleText.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			
		}else if(jezikA=="Tajlandski")
		{	
			titleText.transform.localScale = new Vector3(0.75f,0.75f,0.75f);
		}
		else 
		{
			titleText.transform.localScale = Vector3.one;		
		}
		
		
		titleText.text = naslov;	
	}
	void Update () 
	{
		if (Input.GetMouseButtonDown(0)) 
		{	// kada se prvi put dodirne ekran
			rez = RaycastFunct(Input.mousePosition);	
			if(rez!=string.Empty)
			{	
				AnimacijaDugmeta(rez,0);
			}	
		} 
		else if(Input.GetMouseButtonUp (0)) 
		{
			if(rez != string.Empty)
			{
				string rez2 = RaycastFunct(Input.mousePosition);	
				if (rez == rez2) 
				{
				
					if (rez2 == "OkDugme" || rez2 == "xDugme")
					{
						StartCoroutine("UcitajScenu");
					}
					
				}		
				AnimacijaDugmeta(rez,1);	
			}	
		}
		
		
	}
	IEnumerator UcitajScenu()
	{
		if (GameObject.Find ("Komunikacija") != null) 
		{
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PozoviPermisijuMicrophone ();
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
