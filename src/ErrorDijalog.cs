/*
 * Runs an error dialog that closes on Escape, on the close button or on the OK button. Each of the
 * three re-enables loader and hides the dialog. Buttons use the same raycast press and release
 * matching as the other dialogs, and a button with an Animator is shown pressed until release.
 */
using UnityEngine;


public class ErrorDijalog:MonoBehaviour{

public Camera HudCamera;

string rez2dKamera = string.Empty;
public GameObject loader;

string pom = string.Empty;

	void Start()
	{

	}

	void Update()
	{
		// Escape is checked before the mouse, so it works while no button is held.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			loader.SetActive(true);
			this.gameObject.SetActive(false);;
		}


		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else
		if (Input.GetMouseButtonUp(0))
		{
			string rez2d = RaycastFunct2DCamera(Input.mousePosition);
			
			// The click counts only if the release lands on the object the press hit.
			if (rez2dKamera == rez2d)
			{
				KlikNa2DObjekat(rez2d);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		// Both buttons lead to the same result and return to loader.
		if (imeObjekta == "xDugmeError")
		{
			loader.SetActive(true);
			this.gameObject.SetActive(false);
		}
		else
		if (imeObjekta == "OkDugme")
		{
			loader.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
    {
      	RaycastHit hit;
       	Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
       	
        // A miss within 30 units gives an empty name, which matches no button.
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
}
