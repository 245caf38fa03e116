/*
 * Shows a two-step dialog that starts with the first text visible and the close button hidden. The
 * first Escape, X or OK press switches to the second text and reveals closeDugme. The next one
 * deactivates the dialog. izlazUslov records which step is showing.
 */
using UnityEngine;

public class PreVezbanjaDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	string rez2dKamera= string.Empty;

	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	/// <summary>
	/// Needs at least two entries. Index 0 is the first-step text and index 1 is the second.
	/// </summary>
	public GameObject[] tekstovi;
	public GameObject closeDugme;

	bool izlazUslov=false;

	string pom = string.Empty;

	void Start () 
	{
	
	}
	
	void OnEnable()
	{

		// Resetting here makes every reopening start from the first step, even if the dialog was
		// closed from the second.
		izlazUslov=false;
		tekstovi[0].SetActive(true);
		tekstovi[1].SetActive(false);
		closeDugme.SetActive(false);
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
			else if(!izlazUslov)
			{
				izlazUslov=true;
				tekstovi[0].SetActive(false);
				tekstovi[1].SetActive(true);
				closeDugme.SetActive(true);

			}
			else if(izlazUslov)
			{
				this.gameObject.SetActive(false);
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
		// The click sound plays for any matched press and release, including ones on no named
		// button.
		kojiZvuk.PustiZvuk(0); 
		
		if (imeObjekta== "xDugmePreVezbanja")
		{
			if(!izlazUslov)
			{
				izlazUslov=true;
				tekstovi[0].SetActive(false);
				tekstovi[1].SetActive(true);
				closeDugme.SetActive(true);
			}
			else if(izlazUslov)
			{
				this.gameObject.SetActive(false);
			}
		}
		
		else if (imeObjekta== "OKDugme")
		{
			// OKDugme behaves exactly like xDugmePreVezbanja: it advances on the first click and
			// closes on the second.
			if(!izlazUslov)
			{
				izlazUslov=true;
				tekstovi[0].SetActive(false);
				tekstovi[1].SetActive(true);
				closeDugme.SetActive(true);
			}
			else if(izlazUslov)
			{
				this.gameObject.SetActive(false);
			}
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
		
		Ray myRay=HudCamera.ScreenPointToRay(tach + Vector3.forward * (Kamera.distCamera-0.48f));
		
		if (Physics.Raycast(myRay, out hit, 30))
		{
			
			return hit.transform.name;
		}
		
		else
			return string.Empty;
	}
	

}
