/*
 * Shows a dialog with a close button and a PlayGamesDugme that opens the mini games. It has no
 * KontrolaDijaloga and hides itself by deactivating its own GameObject. That deactivation runs
 * OnDisable and clears the shared dialog flag.
 */
using UnityEngine;

public class PosleVezbanjaDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	string rez2dKamera= string.Empty;

	public KontrolaZvuka kojiZvuk;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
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
				// Escape closes the dialog the same way as the X button, but without its click
				// sound.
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
			// A click fires only on release, and only when the released-on name equals the
			// pressed-on name stored in rez2dKamera.
			if(rez2dKamera==rez2dKameraUp)
			{
				KlikNa2DObjekat(rez2dKameraUp);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}


	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0); 
		
		if (imeObjekta== "xDugmePosleVezbanja")
		{
			this.gameObject.SetActive(false);
		}

		else if (imeObjekta== "PlayGamesDugme")
		{
			kontrolaProtoka.UpaliMiniGames();
			this.gameObject.SetActive(false);
		}


		
	
		
	}
	
	
	
	/// <summary>
	/// When on is 0, arg is stored in pom and the button is pressed. Any other value releases the
	/// button stored in pom and ignores arg.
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
