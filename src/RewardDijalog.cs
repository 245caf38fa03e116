/*
 * Shows a dialog with X and OK buttons that both close the dialogs. Enabling it plays sound 24,
 * and disabling it puts Time.timeScale back to 1.
 */
using UnityEngine;

public class RewardDijalog : MonoBehaviour
{
	public Camera HudCamera;
	string rez2dKamera= string.Empty;
	
	public KontrolaZvuka kojiZvuk;

	public KontrolaDijaloga kontrolaDijaloga;
	string pom= string.Empty;

	void Start ()
	{
	
	}

	void OnEnable()
	{
		kojiZvuk.PustiZvuk (24);
		KontrolaDijaloga.aktivanDijalog=true;
	}
	
	// odradjuje kad se this.gameObject.SetActive(false); dijalog
	void OnDisable()
	{
		// Restoring here means any pause in effect, such as the timeScale of 0 set by
		// Rate2Dijalog.OnEnable, ends whenever this dialog is disabled, by any path.
		Time.timeScale=1;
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
			
			
			
			// A click needs press and release on the same name. A release on another object only
			// undoes the pressed animation.
			if(rez2dKamera==rez2dKameraUp)
			{
				KlikNa2DObjekat(rez2dKameraUp);
				
			}
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
		
		
	}
	
	
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		// Sound 0 plays on every matched click, before the name is checked.
		kojiZvuk.PustiZvuk(0); 
		
		if (imeObjekta== "xDugmeRewardDijalog")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}
		
		else if (imeObjekta== "OKDugme")
		{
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
	
	
	string RaycastFunct2DCamera(Vector3  tach)
	{
		
		RaycastHit hit;
		
		// The ray starts from HudCamera at the pointer position. Hits farther than 30 units count
		// as misses and give an empty string.
		Ray myRay=HudCamera.ScreenPointToRay(tach + Vector3.forward * (Kamera.distCamera-0.48f));
		
		if (Physics.Raycast(myRay, out hit, 30))
		{
			
			return hit.transform.name;
		}
		
		else
			return string.Empty;
	}
}
