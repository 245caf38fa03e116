/*
 * Runs a dialog with SadDugme, NormalDugme, HappyDugme and X buttons. Sad, Normal and X close the
 * dialogs, while HappyDugme asks kontrolaProtoka to open Rate2Dijalog. Every matched click is
 * logged with the object's name and plays sound 0.
 */
using UnityEngine;

public class Rate1Dijalog : MonoBehaviour
{

	public Camera HudCamera;
	string rez2dKamera= string.Empty;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public KontrolaDijaloga kontrolaDijaloga;

	string pom= string.Empty;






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
			
			
			
			// Press and release must hit the same object name. The check is a plain string
			// equality.
			if(rez2dKamera==rez2dKameraUp)
			{
				KlikNa2DObjekat(rez2dKameraUp);
				
			}
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
		
		
	}
	
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		// The name is logged before any branch, so unmatched names, such as the empty string from
		// a miss, still appear in the log.
		SYXGameJUCall.GetInstance().logi("Rate1Dijalog KlikNa2DObjekat imeObjekta:"+imeObjekta);
		kojiZvuk.PustiZvuk(0); 

		if (imeObjekta== "xDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}
		
		else if (imeObjekta== "SadDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();

		}

		else if (imeObjekta== "NormalDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}

		else if (imeObjekta== "HappyDugme")
		{
			// Unlike the other three buttons, this branch does not call UgasiDijaloge.
			kontrolaProtoka.UpaliRate2Dijalog();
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
		
		// Returns the hit object's transform name within 30 units, or an empty string when nothing
		// is hit.
		if (Physics.Raycast(HudCamera.ScreenPointToRay(tach + Vector3.forward * (Kamera.distCamera-0.48f)), out hit, 30))
		{
			
			return hit.transform.name;
		}
		
		else
			return string.Empty;
	}
}
