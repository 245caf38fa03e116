/*
 * Runs a dialog whose YesDugme sends RazneFunkcije with the argument RateUS to the Komunikacija
 * object and then closes the dialogs. NoDugme and X close the dialogs directly. Enabling it sets
 * Time.timeScale to 0.
 */
using UnityEngine;

public class Rate2Dijalog : MonoBehaviour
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
		KontrolaDijaloga.aktivanDijalog=true;

		// With timeScale at 0, time-scaled updates stop, but Update itself still runs each frame,
		// so the input below is still read.
		Time.timeScale=0;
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
			
			
			
			// rez2dKamera holds the press result across frames until the release frame compares
			// against it.
			if(rez2dKamera==rez2dKameraUp)
			{
				KlikNa2DObjekat(rez2dKameraUp);
				
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
		
		
	}
	
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		SYXGameJUCall.GetInstance().logi("Rate2Dijalog KlikNa2DObjekat imeObjekta:"+imeObjekta);
		kojiZvuk.PustiZvuk(0); 
		
		if (imeObjekta== "xDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();

		}

		else if (imeObjekta== "YesDugme")
		{
			// The message is sent only if an object named Komunikacija exists. The dialogs close
			// either way.
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
			}

			kontrolaDijaloga.UgasiDijaloge();
		}

		else if (imeObjekta== "NoDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}

	}
	
	
	
	/// <summary>
	/// Stores the pressed name in pom when on is 0, so the release clears dugmePritisnuto on the
	/// same object. Objects without an Animator are skipped.
	/// </summary>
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
		
		Ray myRay=HudCamera.ScreenPointToRay(tach + Vector3.forward * (Kamera.distCamera-0.48f));


		if (Physics.Raycast(myRay, out hit, 30))
		{
			return hit.transform.name;
		}
		
		else
			return string.Empty;
	}
}
