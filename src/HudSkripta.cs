/*
 * Handles HUD button taps by raycasting from the main camera. A press remembers the hit object's
 * name and sets its Animator pressed flag, and a release clears that flag. A click on "PauzaDugme"
 * while Pudla.Mrtav is false plays the button sound and sends "Pauziraj" to the "kobeGlavni"
 * object.
 */
using UnityEngine;

public class HudSkripta : MonoBehaviour {

	string rez;
	public AudioSource dugme;
	string pom = string.Empty;
	// Use this for initialization

	void Start() {
	
	}

	void Update()
	{
	

		// While the static Komunikacija.Chartboost flag is set, all taps are ignored.
		if(Komunikacija.Chartboost)
		{
			return;
		}

		//-------------------------------------cekovanje
		if (Input.GetMouseButtonDown(0))
	    {
			rez = RaycastFunct(Input.mousePosition);
	        if (rez != string.Empty)
	        {
	            AnimacijaDugmeta(rez, 0);
	        }

		}
		else if (Input.GetMouseButtonUp(0))
		{
			if (rez != string.Empty)
			{

				// The ray is cast again at release, so only a press and a release on the same
				// object count as a click.
				string rezisp = RaycastFunct(Input.mousePosition);
				
				Debug.Log(rezisp);
				if (rez == rezisp)
				{
					if (rezisp == "PauzaDugme" && !Pudla.Mrtav)
					{
						dugme.Play();
						GameObject.Find("kobeGlavni").SendMessage("Pauziraj");
					 
					}


				}


			}




			// This runs whether or not the click counted, and clears the pressed flag on the
			// object remembered at press.
			AnimacijaDugmeta(rez, 1);
			//-------------------------------------cekovanje

		}



	}

    private void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }


    private string RaycastFunct(Vector3 tach)
    {

        RaycastHit hit;

        var ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }


        return string.Empty;
    }

	

}
