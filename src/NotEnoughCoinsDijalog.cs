/*
 * Tells the player they lack coins and offers a way to the coin shop. Closing by Escape or by the
 * X button clears Frizider7Potions.shopIzFrizidera. GoDugme opens the coin shop and then closes
 * the dialogs, leaving that flag as it is.
 */
using UnityEngine;

public class NotEnoughCoinsDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	string rez2dKamera= string.Empty;

	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;

	string pom = string.Empty;

	void Start () 
	{
	
	}

	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog=true;
	}
	
	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog=false;
	}
	
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				// Escape takes the same path as xDugmeNotEnough, clearing the flag before closing,
				// but it plays no click sound.
				Frizider7Potions.shopIzFrizidera=false;
				kontrolaDijaloga.UgasiDijaloge();
			}
		}
		
		
		
		if(Input.GetMouseButtonDown(0))
		{
			
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKameraUp=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera==rez2dKameraUp)
			{
				KlikNa2DObjekat(rez2dKameraUp);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
		
		
	}
	
	
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		// The sound plays before the name is checked, so a matched press and release on any
		// object, or on nothing, still plays sound 0.
		kojiZvuk.PustiZvuk(0); 

		if (imeObjekta== "xDugmeNotEnough")
		{
			Frizider7Potions.shopIzFrizidera=false;

			kontrolaDijaloga.UgasiDijaloge();
			
		}
		
		else if (imeObjekta== "GoDugme")
		{
			kontrolaProtoka.UpaliShopZaCoins();
			kontrolaDijaloga.UgasiDijaloge();
		}
		
	}
	
	
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{
			pom=arg;
			if(GameObject.Find(pom)!=null&&GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null&&GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				
			}
		}
	}
	
	
	/// <summary>
	/// A miss returns an empty string. Two misses in a row compare equal, so KlikNa2DObjekat still
	/// runs, with an empty name.
	/// </summary>
	string RaycastFunct2DCamera(Vector3  tach)
	{
		RaycastHit hit;
		
		Ray myRay=HudCamera.ScreenPointToRay(tach + Vector3.forward * (Kamera.distCamera-0.48f));
		
		if (Physics.Raycast(myRay, out hit, 30))
		{
			
			return hit.transform.name;
		}
		
		else
			return string.Empty;
	}
	
}
