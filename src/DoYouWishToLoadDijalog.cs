/*
 * Runs the dialog that asks whether to load a game. A tap counts only when the mouse press and
 * release raycast through the HUD camera to the same named object. The close button re-enables
 * Intro and hides this dialog. The load button calls _LoadFromCloud on the GPlaySkripta component
 * of GplaySkripta, then hides the dialog. Any button that has an Animator gets "dugmePritisnuto"
 * set on press and cleared on release.
 */
using UnityEngine;


public class DoYouWishToLoadDijalog:MonoBehaviour{

public Transform GplaySkripta;

public GameObject Intro;

public Camera HudCamera;

/// <summary>
/// Name of the object hit on press, kept until release for the same-object check.
/// </summary>
string rez2dKamera = string.Empty;

/// <summary>
/// Button pressed last; release clears the flag on this object, even if the pointer has moved off
/// it.
/// </summary>
string pom = string.Empty;

	void Start()
	{
		MelvoNorCall.GetInstance().logi("DoYouWishToLoadDijalog Start 111： ");
	}

	void Quit()
	{
		MelvoNorCall.GetInstance().logi("DoYouWishToLoadDijalog Quit 111： ");
		Intro.SetActive(true);
		this.gameObject.SetActive(false);
	}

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
			
			// If press and release both miss, both names are empty and the click goes through, but
			// an empty name matches no button.
			if (rez2dKamera == rez2d)
			{
				KlikNa2DObjekat(rez2d);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		MelvoNorCall.GetInstance().logi("DoYouWishToLoadDijalog KlikNa2DObjekat   imeObjekta "+imeObjekta);

		if (imeObjekta == "xDugmeLoad")
		{
			Quit();
		}
		else
		if (imeObjekta == "LoadDugme")
		{
			GplaySkripta.GetComponent<GPlaySkripta>()._LoadFromCloud();// ovde je plugin za cuvanje, ovo dugme za Loadovanje

			this.gameObject.SetActive(false);
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
    {
      	RaycastHit hit;
       	Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
       	
        // Only hits within 30 units count; a miss returns an empty string.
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
