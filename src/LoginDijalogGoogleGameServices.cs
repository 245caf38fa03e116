/*
 * Runs the sign-in dialog. Start calls Quit, so on first activation the dialog hides itself and
 * shows Intro. Start runs only once per component in Unity, so a later activation stays visible.
 * The sign-in button flags GPlaySkripta to load after login and calls LogujSe(false). The public
 * methods ImaLoadIgre and GreskaKodLogovanja move on to the load prompt or the error dialog. Taps
 * use raycast press and release matching, with an Animator flag as press feedback.
 */
using UnityEngine;


public class LoginDijalogGoogleGameServices:MonoBehaviour{

public Transform GplaySkripta;

public GameObject Intro;

public Camera HudCamera;

string rez2dKamera = string.Empty;

public GameObject DoYouWishToLoadDijalog;
public GameObject GreskaKodLogovanjaIliLoadovanja;

	void Start()
	{
		// Hides the dialog on its first Start; later showings are left to other code.
		Quit();
	}

	public void Quit()
	{
		Debug.Log("skloniDijalog");
		
		Intro.SetActive(true);
		this.gameObject.SetActive(false);
	}

	string pom = string.Empty;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else
		if (Input.GetMouseButtonUp(0))
		{
			string rez2d = RaycastFunct2DCamera(Input.mousePosition);
			
			if (rez2dKamera == rez2d)
			{
				KlikNa2DObjekat(rez2d);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "xDugmeLogin")
		{
			Quit();
		}
		else
		if (imeObjekta == "SignInDugme")
		{
			// Set before LogujSe so that the flag is already in place when login runs.
			GplaySkripta.GetComponent<GPlaySkripta>().loadujIgruPoLoginu = true;
			GplaySkripta.GetComponent<GPlaySkripta>().LogujSe(false);
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
    {
      	RaycastHit hit;
       	Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
       	
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
	
    private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	/// <summary>
	/// Swaps this dialog for the load prompt.
	/// </summary>
	public void ImaLoadIgre()
	{
		Debug.Log("Login Dijalog GGS ImaLoadIgre");
		
		DoYouWishToLoadDijalog.SetActive(true);
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Swaps this dialog for the dialog shown when login or load fails.
	/// </summary>
	public void GreskaKodLogovanja()
	{
		Debug.Log("Login Dijalog GGS GreskaKodLogovanja");
		
		GreskaKodLogovanjaIliLoadovanja.SetActive(true);
		this.gameObject.SetActive(false);
	}
}
